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
    public class TDCheckedControl : TDDrawControl
    {
        public delegate void ChangedHandler(TDCheckedControl Sender, bool Checked);
        public TDCheckedControl(bool P1, bool Checked, TDControlStyle P3, string P4, string P5) { }
        public event TDCheckedControl.ChangedHandler ChangedEvent;
        public bool Checked { get; set; }
    }
}
