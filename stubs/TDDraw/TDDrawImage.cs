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
    public class TDDrawImage
    {
        public TDDrawImage(int Width, int Height, bool P3) { }
        public TDDrawImage(int Width, int Height, uint PlayerBackColor) { }
        public int Height { get; }
        public long SLargeByteSize { get; }
        public Size Size { get; }
        public int Width { get; }
        public static TDDrawImage FromByteArray(byte[] Array, ref TDDrawImageFormat Format) { throw new NotImplementedException(); }
        public static TDDrawImage FromByteArray(byte[] ImageByteArray) { throw new NotImplementedException(); }
        public static TDDrawImage FromFile(bool P1, string P2) { throw new NotImplementedException(); }
        public static TDDrawImage FromFile(string FilePath, ref byte[] Array, ref TDDrawImageFormat Format) { throw new NotImplementedException(); }
        public static TDDrawImage FromStream(MemoryStream P1) { throw new NotImplementedException(); }
        public static TDDrawImage FromStream(bool P1, MemoryStream P2) { throw new NotImplementedException(); }
        public TDDrawMode GetDrawMode() { throw new NotImplementedException(); }
        public byte[] ToArrayImage(ImageFormat P1) { throw new NotImplementedException(); }
        public byte[] ToArrayJPGImage(int Value) { throw new NotImplementedException(); }
    }
}
