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
    public class TDButtonControl : TDDrawControl
    {
        public delegate void ClickHandler(TDButtonControl Sender);
        public TDButtonControl(bool P1, TDDrawImage SymbolImage, Size SymbolSize, int ImageIndex) { }
        public TDButtonControl(bool P1, string P2, int P3) { }
        public TDButtonControl(bool P1, uint TextColor, uint BackColor, uint Color) { }
        public event TDButtonControl.ClickHandler ClickEvent;
        public uint ButtonColor { get; set; }
        public bool Selected { get; set; }
    }
}
