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
    public class TDDrawDevice
    {
        public Cursor Cursor { get; set; }
        public TDDrawControl MainControl { get; set; }
        public Size MaximumSize { get; set; }
        public Size MinimumSize { get; set; }
        public TDDrawControl MouseControl { get; }
        public Region Region { get; set; }
        public bool UseClipboardViewer { get; set; }
        public bool UseModal { get; set; }
        public FormWindowState WindowState { get; }
        public void CloseWindow() { }
        public Point PointToScreen(int X, int Y) { throw new NotImplementedException(); }
        public void ResizeWindow(int P1, int P2, int Width, int Height) { }
        public void SetDialogResult(DialogResult P1) { }
        public void UpdateMouseMove() { }
    }
}
