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
    public class TDWindowUser : Form
    {
        public TDWindowUser(string P1) { }
        public TDDrawDevice Device { get; }
        public bool KeepAlive { get; set; }
        public static Size GetReferenceWindowSize(Padding P1, Size MinSize) { throw new NotImplementedException(); }
        public static Size GetReferenceWindowSize(Size WindowSize, Size WindowMinimumSize) { throw new NotImplementedException(); }
        public static Size GetReferenceWindowSize(Size WindowSize, Size WindowMinimumSize, int P3) { throw new NotImplementedException(); }
    }
}
