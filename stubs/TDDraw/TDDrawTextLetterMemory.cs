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
    public class TDDrawTextLetterMemory
    {
        public uint[] ColorArray { get; set; }
        public int[] ColorIDArray { get; set; }
        public Font[] FontArray { get; set; }
        public int[] FontIDArray { get; set; }
        public char[][] FontLetterArray { get; set; }
        public int LetterCount { get; set; }
        public int[] LetterIDArray { get; set; }
        public int LetterMaxCount { get; }
        public int[] LetterTypeIDArray { get; set; }
    }
}
