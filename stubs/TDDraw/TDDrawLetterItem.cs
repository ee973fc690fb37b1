// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;

namespace TDDraw
{
    /// <summary>One letter of a letter font, measured once.</summary>
    [Serializable]
    public class TDDrawLetterItem
    {
        internal TDDrawLetterItem(TDDrawLetterFont Font, char Letter)
        {
            this.Font = Font;
            this.Letter = Letter;
            Width = TDDrawLetterLibrary.MeasureWidth(Font.Font, Letter.ToString());
            Height = TDDrawLetterLibrary.MeasureHeight(Font.Font);
        }
        public TDDrawLetterFont Font { get; }
        public char Letter { get; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>Number of texts using the letter; TDDrawLetterLibrary.Update drops letters at 0.</summary>
        public int Reference { get; set; }
    }
}
