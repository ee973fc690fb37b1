// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>A one-line text, vertically centred, grey while disabled. P4 is its tip.</summary>
    public class TDLabelControl : TDDrawControl
    {
        public TDLabelControl(bool P1, TDControlStyle P2, string Text, string P4)
        {
            this.Text = Text ?? "";
            TipText = P4;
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
