// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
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

namespace TDDrawUser
{
    public class TDMainDialogControl : TDDrawControl
    {
        public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
        public delegate void CloseHandle();
        public TDMainDialogControl(bool P1, bool P2, bool P3, bool P4, bool P5, bool P6) { }
        public event TDMainDialogControl.ClickHandle ClickEvent;
        public event TDMainDialogControl.CloseHandle CloseEvent;
        public Size BorderSize { get; }
        public TDDrawControl ClientControl { get; set; }
        public int ClientHeight { get; set; }
        public bool UseSizableBottom { get; set; }
        public bool UseSizableRight { get; set; }
        public bool UseSizableTop { get; set; }
        public Size GetMinimumSize(Size WindowMinimumSize) { throw new NotImplementedException(); }
    }
}
