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
    public class TDCommandLine
    {
        public string FilePath { get; }
        public bool ContainsValue(string P1) { throw new NotImplementedException(); }
        public string GetValueString(string Name, string Default) { throw new NotImplementedException(); }
    }
}
