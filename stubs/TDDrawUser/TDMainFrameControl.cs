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
    public class TDMainFrameControl : TDDrawControl
    {
        public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
        public delegate void ClipboardHandle();
        public delegate void CloseHandle();
        public delegate void OpenHandle();
        public delegate void ToolClickHandle(bool Down, TDMainToolItem Item, int ID);
        public TDMainFrameControl(bool P1, bool P2, bool P3, bool P4, int P5) { }
        public event TDMainFrameControl.ClickHandle ClickEvent;
        public event TDMainFrameControl.ClipboardHandle ClipboardEvent;
        public event TDMainFrameControl.CloseHandle CloseEvent;
        public event TDMainFrameControl.OpenHandle OpenEvent;
        public event TDMainFrameControl.ToolClickHandle ToolClickEvent;
        public TDMainInfoArgs InfoArgs { get; }
        public uint MainColor { get; set; }
        public TDDrawControl MainControl { get; set; }
        public TDDrawImage MainImage { get; set; }
        public TDDrawMode MainImageMode { get; set; }
        public int ScrollMainPosX { get; set; }
        public int ScrollMainPosY { get; set; }
        public TDDrawControl SpliterControl { get; set; }
        public double SpliterFactor { get; set; }
        public double SpliterFactorLast { get; set; }
        public TDDrawImage ToolImage { get; set; }
        public Size ToolImageSize { get; set; }
        public bool UseButtonApply { get; set; }
        public void AddToolEmpty() { }
        public TDMainToolItem AddToolImageButton(bool P1, bool P2, int P3, int P4, string P5) { throw new NotImplementedException(); }
        public TDMainToolItem AddToolImageTextButton(bool P1, bool P2, int P3, int P4, string LanguageNeutral, uint P6, string P7) { throw new NotImplementedException(); }
        public void UpdateBorder() { }
        public void UpdateScroll() { }
        public void UpdateSlider() { }
        public void UpdateToolClip() { }
        public void UpdateToolImageText(TDMainToolItem ToolLanugage, string Text) { }
        public void UpdateToolWidth() { }
    }
}
