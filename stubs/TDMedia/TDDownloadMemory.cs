// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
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

namespace TDMedia
{
    public class TDDownloadMemory
    {
        public bool Cancel { get; }
        public bool Complete { get; }
        public long Position { get; }
        public long Size { get; }
        public static TDDownloadMemory FromByteArray(byte[] PlayerByteArray) { throw new NotImplementedException(); }
        public bool SaveToFile(string LocalObject1) { throw new NotImplementedException(); }
        public byte[] ToArray() { throw new NotImplementedException(); }
    }
}
