// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>A one-line text, vertically centred, grey while disabled. TipText is its tip.</summary>
    public class TDLabelControl : TDDrawControl
    {
        public TDLabelControl(bool P1, TDControlStyle Style, string Text, string TipText)
        {
            this.Text = Text ?? "";
            this.TipText = TipText;
            Width = TextRenderer.MeasureText(this.Text, DefaultFont).Width + 8;
            Height = Math.Max(DefaultFont.Height, 20) + 8;
        }

        private string MyText = "";
        /// <summary>Never null, as the native window takes it as its caption.</summary>
        public override string Text { get { return MyText; } set { MyText = value ?? ""; } }

        protected override void OnPaint()
        {
            FillBackground(0xFFF4F4F4);
            DrawTextLine(DefaultFont, Text ?? "", 4, (Height - DefaultFont.Height) / 2, Enabled ? 0xFF000000 : 0xFFA0A0A0);
        }
    }
}
