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
    public class TDGroupControl : TDDrawControl
    {
        public delegate void ClickHandler(TDGroupControl Sender);
        public TDGroupControl(bool P1, int Left, string Text, string TipText, TDDrawColorStyle Style, uint Color) { }
        public event TDGroupControl.ClickHandler ClickEvent;
        public uint TextColor { get; set; }
    }
}
