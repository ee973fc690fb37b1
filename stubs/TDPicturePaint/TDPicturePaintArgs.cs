// Stand-in for the TDPicturePaint library, which can't be had: written from the calls of MiveTix.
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

namespace TDPicturePaint
{
    public class TDPicturePaintArgs
    {
        public Size DisplaySize { get; }
        public long Duration { get; }
        public int FileType { get; }
        public TDDrawImage Image { get; set; }
        public byte[] ImageByteArray { get; }
        public TDDrawImageFormat ImageFormat { get; }
        public TDDrawMode ImageMode { get; }
        public TDFileMemory Memory { get; }
        public bool UseAnimation { get; set; }
        public bool UseGif { get; set; }
        public bool UseImage { get; set; }
        public bool UseSound { get; set; }
        public bool UseVideo { get; set; }
        public void InstallAnimation(string PlayerUrl, object P2, object P3, TDFileMemory PlayerMemory, long PlayerDuration, Size PlayerSize) { }
        public void InstallImage(byte[] ImageOriginalByteArray) { }
        public void InstallMemory(int P1, string PlayerUrl, object P3, object P4, TDFileMemory PlayerMemory, long PlayerDuration, Size PlayerSize) { }
        public TDFileMemory MakeMemory(byte[] PlayerByteArray) { throw new NotImplementedException(); }
    }
}
