// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Slider between MinValue and MaxValue; pressing or dragging moves it and raises ChangedEvent.</summary>
    public class TDSliderBarControl : TDDrawControl
    {
        public delegate void ChangedHandler(TDSliderBarControl Sender, int Value);

        private int MyMinValue;
        private int MyMaxValue;
        private bool MyDrag;

        public TDSliderBarControl(bool P1, int Value, int MinValue, int MaxValue, TDControlStyle Style, int Width, string TipText)
        {
            MyMinValue = MinValue;
            MyMaxValue = Math.Max(MinValue, MaxValue);
            this.Value = Value;
            this.TipText = TipText;
            this.Width = Width;
            Height = Math.Max(DefaultFont.Height, 20) + 8;
        }

        public event TDSliderBarControl.ChangedHandler ChangedEvent;
        public int Value { get; set; }

        protected override void OnPaint()
        {
            int Knob = Height / 2, Track = Width - Knob, X = GetKnobX();
            FillBackground(0xFFF4F4F4);
            FillRectangle(Knob / 2, Height / 2 - 2, Track, 4, Enabled ? 0xFFB8C4D0 : 0xFFD8D8D8);
            FillRectangleRound(X, Height / 4, Knob, Height / 2, 3, 3, Enabled ? 0xFF5080C0 : 0xFFB0B0B0);
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            MyDrag = Button == MouseButtons.Left && Enabled;
            if (MyDrag) MoveTo();
        }

        protected override void OnMouseMoveDown()
        {
            if (MyDrag) MoveTo();
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            MyDrag = false;
        }

        private int GetKnobX()
        {
            int Track = Width - Height / 2;
            return MyMaxValue == MyMinValue ? 0 : (int)((long)(Math.Max(MyMinValue, Math.Min(MyMaxValue, Value)) - MyMinValue) * Track / (MyMaxValue - MyMinValue));
        }

        private void MoveTo()
        {
            int Track = Math.Max(1, Width - Height / 2);
            int NewValue = MyMinValue + (int)Math.Round((double)(MyMouseLocation.X - Height / 4) * (MyMaxValue - MyMinValue) / Track);
            NewValue = Math.Max(MyMinValue, Math.Min(MyMaxValue, NewValue));
            if (NewValue == Value) return;
            Value = NewValue;
            DrawControl();
            if (ChangedEvent != null) ChangedEvent(this, Value);
        }
    }
}
