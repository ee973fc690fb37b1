// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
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

namespace TDDraw
{
    public class TDColumnItem
    {
        public TDColumnItem(TDColumnStyleFlags P1, string P2, object P3) { }
        public TDColumnItem(TDColumnStyleFlags P1, string P2, string P3, object P4) { }
        public TDColumnItem(int P1, object P2) { }
        public TDHorizontalAlignment ImageHorizontalAlignment { get; set; }
        public TDVerticalAlignment ImageVerticalAlignment { get; set; }
    }
}
