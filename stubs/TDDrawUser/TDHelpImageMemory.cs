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
    public class TDHelpImageMemory
    {
        public TDDrawImage DisplayImage { get; set; }
        public TDDrawMode DisplayImageMode { get; set; }
        public int DisplayItemWidth { get; set; }
        public bool Error { get; set; }
        public string FilePath { get; set; }
        public byte[] ImageByteArray { get; }
        public TDDrawMode ImageMode { get; }
        public Size ImageSize { get; }
        public int ItemCount { get; }
        public int ItemWidth { get; }
        public string Url { get; set; }
    }
}
