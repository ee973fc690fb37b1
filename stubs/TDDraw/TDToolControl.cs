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
    public class TDToolControl : TDDrawControl
    {
        public delegate void ItemGroupSelectHandler(bool Down, int Index, TDToolItem Item);
        public delegate void ItemValueChangedHandler(TDToolItem Item, object Value);
        public TDToolControl(bool P1, int P2) { }
        public event TDToolControl.ItemGroupSelectHandler ItemGroupSelect;
        public event TDToolControl.ItemValueChangedHandler ItemValueChanged;
        public TDDrawImage SymbolImage { get; set; }
        public Size SymbolSize { get; set; }
        public void AddEmptyField(bool P1, int P2) { }
        public TDToolItem AddImageField(bool P1, bool P2, bool P3, bool P4, TDToolAction P5, int ImageIndex, sbyte P7, int P8, int P9, string P10, object P11) { throw new NotImplementedException(); }
        public TDToolItem AddImageField(bool P1, bool P2, bool P3, bool P4, TDToolAction P5, int ImageIndex, sbyte P7, int P8, string P9, object P10) { throw new NotImplementedException(); }
        public TDToolItem AddValueTextField(bool P1, bool P2, bool P3, bool P4, TDToolAction P5, TDToolValue P6, sbyte P7, sbyte P8, string P9, object P10) { throw new NotImplementedException(); }
        public void UpdateValue(TDToolItem Item, object Value) { }
        public void UpdateValue(TDToolItem P1, int Width) { }
    }
}
