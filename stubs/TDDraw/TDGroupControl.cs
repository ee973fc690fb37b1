// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Group frame drawn behind its controls. Its title sits at the left of the first line, so the
    /// new control is as wide as Left plus the title and one line high; the caller sets the final
    /// height or stretches it. BorderPadding.Top/Bottom are the frame margins. A click on the
    /// title raises ClickEvent.
    /// </summary>
    public class TDGroupControl : TDDrawControl
    {
        public delegate void ClickHandler(TDGroupControl Sender);

        private const int Border = 4;
        private string MyTitle;
        private uint MyColor;
        private Size MyTitleSize;
        private bool MyHover;
        private bool MyPress;

        public TDGroupControl(bool P1, int Left, string Text, string TipText, TDDrawColorStyle Style, uint Color)
        {
            MyTitle = Text ?? "";
            MyColor = Color;
            this.TipText = TipText;
            TextColor = 0xFF000000;
            BorderPadding = new Padding(Left, Border, Border, Border);
            MyTitleSize = new Size(Left + TextRenderer.MeasureText(MyTitle, DefaultFont).Width + Border, Math.Max(DefaultFont.Height, 20) + 8 + 2 * Border);
            Width = MyTitleSize.Width;
            Height = MyTitleSize.Height;
        }

        public event TDGroupControl.ClickHandler ClickEvent;
        public uint TextColor { get; set; }

        protected override void OnPaint()
        {
            FillBackground(0xFFF4F4F4);
            FillRectangleRoundAlpha(0, 0, MyTitleSize.Width, MyTitleSize.Height, 6, 6, MyColor & 0x60FFFFFF);
            DrawRectangleRound(0, 0, Width, Height, 6, 6, MyColor);
            int Y = (MyTitleSize.Height - DefaultFont.Height) / 2;
            DrawTextLine(DefaultFont, MyTitle, BorderPadding.Left, Y, Enabled ? TextColor : 0xFFA0A0A0);
            if (MyHover) DrawLineX(BorderPadding.Left, Y + DefaultFont.Height, MyTitleSize.Width - BorderPadding.Left - Border, TextColor);
        }

        protected override void OnMouseMove(bool Activated)
        {
            bool Hover = OnTitle();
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
            MyPress = Button == MouseButtons.Left && OnTitle();
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            bool Click = MyPress && OnTitle();
            MyPress = false;
            if (Click && ClickEvent != null) ClickEvent(this);
        }

        private bool OnTitle()
        {
            return MyMouseLocation.X >= 0 && MyMouseLocation.Y >= 0 && MyMouseLocation.X < MyTitleSize.Width && MyMouseLocation.Y < MyTitleSize.Height;
        }
    }
}
