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
    public class TDPanelControl : TDDrawControl
    {
        public void AddControl(bool P1, TDDrawControl Control, Point Location, Size Size) { }
        public void AddControl(bool P1, TDHorizontalAlignment Horizontal, TDVerticalAlignment Vertical, int X, int Y, TDDrawControl Control, Size Size) { }
        public void AddControl(bool P1, TDHorizontalAlignment Horizontal1, TDVerticalAlignment Vertical1, TDHorizontalAlignment Horizontal2, TDVerticalAlignment Vertical2, int X1, int Y1, int X2, int Y2, TDDrawControl Control, Size Size) { }
        public void AddControl(bool P1, int Left, int Top, int Right, int Bottom, TDDrawControl Control) { }
        public void AddControl(bool P1, int Right, TDDrawControl Control, Point Location, int Height) { }
        public void UpdatePanel() { }
    }
}
