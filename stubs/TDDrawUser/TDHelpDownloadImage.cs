// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace TDDrawUser
{
    public class TDHelpDownloadImage
    {
        public TDHelpDownloadImage(TDHelpImage ImageItem) { }
        public bool Error { get; }
        public string FilePath { get; set; }
        public TDDrawImage Image { get; }
        public TDHelpImage Item { get; }
        public TDDownloadMemory Memory { get; set; }
        public TDDrawMode Mode { get; }
        public string SavePath { get; set; }
        public string Url { get; }
        public long WaitTime { get; set; }
    }
}
