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
    public class TDScroll
    {
        public int MaxX { get; set; }
        public int MaxY { get; set; }
        public int PosX { get; set; }
        public int PosY { get; set; }
        public void AutoRun(int P1, int P2, int Width, int Height, Point MouseLocation, int P6, int P7) { }
        public void AutoStop() { }
    }
}
