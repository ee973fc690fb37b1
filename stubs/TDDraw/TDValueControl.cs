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
    public class TDValueControl : TDDrawControl
    {
        public delegate void ChangedHandler(object Value, ref bool Error);
        public delegate void LostFocusHandler(bool NewValue, object Value);
        public delegate void PaintHandler();
        public delegate void StepHandler(bool Ended, TDValueControl Sender, object Value);
        public delegate void ValueHandler(TDValueControl Sender, object Value);
        public TDValueControl() { }
        public TDValueControl(bool P1, bool P2, bool P3, bool P4, TypeCode ValueType, object Value, object MinValue, object MaxValue, object P9, object P10) { }
        public event TDValueControl.ChangedHandler ChangedEvent;
        public event TDValueControl.LostFocusHandler LostFocusEvent;
        public event TDValueControl.PaintHandler PaintEvent;
        public event TDValueControl.StepHandler StepEvent;
        public event TDValueControl.ValueHandler ValueEvent;
        public uint BorderColor { get; set; }
        public bool Error { get; set; }
        public Font Font { get; set; }
        public Padding TextPadding { get; set; }
        public bool UseStringEmpty { get; set; }
        public object Value { get; set; }
        public void Message(TDDrawMessage Message, object Value) { }
        public void SetButtonVisible(bool P1, bool P2, bool P3, bool P4, bool P5) { }
        public void SetFocus(MouseEventArgs MouseEventArgs) { }
        public void SetValue(bool P1, bool P2, bool P3, TypeCode ValueType, object Value, object MinValue, object MaxValue, object P8, object Step) { }
    }
}
