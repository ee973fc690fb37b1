// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Check box with a label; a left click toggles Checked and raises ChangedEvent.</summary>
    public class TDCheckedControl : TDDrawControl
    {
        public delegate void ChangedHandler(TDCheckedControl Sender, bool Checked);

        private string MyText;
        private bool MyHover;
        private bool MyPress;

        public TDCheckedControl(bool P1, bool Checked, TDControlStyle Style, string Text, string TipText)
        {
            this.Checked = Checked;
            MyText = Text ?? "";
            this.TipText = TipText;
            Width = DefaultFont.Height + 12 + TextRenderer.MeasureText(MyText, DefaultFont).Width;
            Height = Math.Max(DefaultFont.Height, 20) + 8;
        }

        public event TDCheckedControl.ChangedHandler ChangedEvent;
        public bool Checked { get; set; }

        protected override void OnPaint()
        {
            int Box = DefaultFont.Height, Y = (Height - Box) / 2;
            FillBackground(0xFFF4F4F4);
            FillRectangle(2, Y, Box, Box, Enabled ? 0xFFFFFFFF : 0xFFE8E8E8);
            DrawRectangle(2, Y, Box, Box, MyHover && Enabled ? 0xFF3070C0 : 0xFF808080);
            if (Checked) FillRectangle(5, Y + 3, Box - 6, Box - 6, Enabled ? 0xFF2060B0 : 0xFFA0A0A0);
            DrawTextLine(DefaultFont, MyText, Box + 8, (Height - DefaultFont.Height) / 2, Enabled ? 0xFF000000 : 0xFFA0A0A0);
        }

        protected override void OnMouseMove(bool Activated)
        {
            bool Hover = MouseInside();
            if (Hover == MyHover) return;
            MyHover = Hover;
            DrawControl();
        }

        protected override void OnMouseLeave()
        {
            MyHover = MyPress = false;
            DrawControl();
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            MyPress = Button == MouseButtons.Left && Enabled;
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            if (!MyPress || !MouseInside() || !Enabled) return;
            MyPress = false;
            Checked = !Checked;
            DrawControl();
            if (ChangedEvent != null) ChangedEvent(this, Checked);
        }
    }
}
