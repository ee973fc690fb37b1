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
    public class TDField
    {
        public TDField(bool UseAddLine, bool P2, bool P3, int Index, int TotalX, int TotalTop, int TotalWidth, int TotalHeight, int HyperlinkID) { }
        public int Bottom { get; }
        public int Height { get; set; }
        public int ID { get; set; }
        public int PosX { get; set; }
        public int PosY { get; set; }
        public int Right { get; }
        public bool Select { get; }
        public Size Size { get; }
        public int Symbol { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }
}
