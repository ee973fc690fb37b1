// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;

namespace TDDraw
{
    /// <summary>State of the font dialog.</summary>
    [Serializable]
    public class TDFontArgs
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);

        /// <summary>Name, size and style, e.g. "Arial, 9pt, Bold".</summary>
        public string GetFontString()
        {
            if (Font == null) return string.Empty;
            string Text = Font.Name + ", " + Font.SizeInPoints.ToString("0.#") + "pt";
            return Font.Style == FontStyle.Regular ? Text : Text + ", " + Font.Style;
        }
    }
}
