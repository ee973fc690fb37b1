// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Owner-drawn push button showing a cell of a symbol strip, a text or a colour swatch. Selected
    /// draws it pressed (toggle). A left click raises ClickEvent.
    /// </summary>
    public class TDButtonControl : TDDrawControl
    {
        public delegate void ClickHandler(TDButtonControl Sender);

        private TDDrawImage MySymbolImage;
        private Size MySymbolSize;
        private int MyImageIndex = -1;
        private string MyText;
        private bool MyColorButton;
        private uint MyFaceColor = 0xFFF0F0F0;
        private uint MyFrameColor = 0xFFA0A0A0;
        private bool MyHover;
        private bool MyPress;
        private bool MySelected;

        /// <summary>A button showing cell ImageIndex of the symbol strip.</summary>
        public TDButtonControl(bool P1, TDDrawImage SymbolImage, Size SymbolSize, int ImageIndex)
        {
            MySymbolImage = SymbolImage;
            MySymbolSize = SymbolSize;
            MyImageIndex = ImageIndex;
            Width = SymbolSize.Width + 8;
            Height = SymbolSize.Height + 8;
        }

        /// <summary>A text button with TextPadding pixels on each side of the text.</summary>
        public TDButtonControl(bool P1, string Text, int TextPadding)
        {
            MyText = Text ?? "";
            Width = TextRenderer.MeasureText(MyText, DefaultFont).Width + 2 * TextPadding;
            Height = Math.Max(DefaultFont.Height, 20) + 8;
        }

        /// <summary>A colour swatch of TextColor (ButtonColor) on BackColor, framed in Color.</summary>
        public TDButtonControl(bool P1, uint TextColor, uint BackColor, uint Color)
        {
            MyColorButton = true;
            ButtonColor = TextColor;
            MyFaceColor = BackColor;
            MyFrameColor = Color;
            Height = Math.Max(DefaultFont.Height, 20) + 8;
            Width = Height * 3 / 2;
        }

        public event TDButtonControl.ClickHandler ClickEvent;
        public uint ButtonColor { get; set; }
        /// <summary>Draws the button again when it changes.</summary>
        public bool Selected
        {
            get { return MySelected; }
            set { if (MySelected == value) return; MySelected = value; DrawControl(); }
        }

        protected override void OnPaint()
        {
            int W = Width, H = Height;
            uint Face = Selected || (MyPress && MyHover) ? 0xFFC4D8F0 : (MyHover && Enabled ? 0xFFE2ECF8 : MyFaceColor);
            FillBackground(0xFFF4F4F4);
            FillRectangleRound(0, 0, W, H, 4, 4, Face);
            DrawRectangleRound(0, 0, W, H, 4, 4, Selected || MyHover ? 0xFF7090C0 : MyFrameColor);
            if (MyColorButton)
            {
                FillRectangle(6, 6, W - 12, H - 12, ButtonColor);
                DrawRectangle(6, 6, W - 12, H - 12, 0xFF606060);
            }
            else if (MyText != null)
            {
                DrawTextLine(DefaultFont, MyText, (W - TextRenderer.MeasureText(MyText, DefaultFont).Width) / 2, (H - DefaultFont.Height) / 2, Enabled ? 0xFF000000 : 0xFFA0A0A0);
            }
            else if (MySymbolImage != null)
            {
                DrawImageAlpha((W - MySymbolSize.Width) / 2, (H - MySymbolSize.Height) / 2, MySymbolSize.Width, MySymbolSize.Height, MySymbolImage, MyImageIndex * MySymbolSize.Width, 0);
            }
            if (!Enabled) FillRectangleAlpha(1, 1, W - 2, H - 2, 0xA0F4F4F4);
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
            if (Button != MouseButtons.Left || !Enabled) return;
            MyPress = true;
            DrawControl();
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            bool Click = MyPress && MouseInside() && Enabled;
            MyPress = false;
            DrawControl();
            if (Click && ClickEvent != null) ClickEvent(this);
        }

        /// <summary>A disabled button gets no mouse leave, so it drops its hover here.</summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            MyHover = MyPress = false;
            base.OnEnabledChanged(e);
        }
    }
}
