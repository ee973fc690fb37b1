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
    public class TDSliderBarControl : TDDrawControl
    {
        public delegate void ChangedHandler(TDSliderBarControl Sender, int Value);
        public TDSliderBarControl(bool P1, int Value, int MinValue, int MaxValue, TDControlStyle P5, int Width, string P7) { }
        public event TDSliderBarControl.ChangedHandler ChangedEvent;
        public int Value { get; set; }
    }
}
