// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDraw
{
    /// <summary>A font of the letter library; keeps one TDDrawLetterItem per letter.</summary>
    [Serializable]
    public class TDDrawLetterFont
    {
        internal Dictionary<char, TDDrawLetterItem> MyLetters = new Dictionary<char, TDDrawLetterItem>();

        internal TDDrawLetterFont(Font Font)
        {
            this.Font = Font;
        }
        public Font Font { get; }
        /// <summary>Number of texts using the font; TDDrawLetterLibrary.Update drops fonts at 0.</summary>
        public int Reference { get; set; }

        public TDDrawLetterItem MakeLetter(TDDrawLetterLibrary Library, char Letter)
        {
            TDDrawLetterItem Item;
            if (!MyLetters.TryGetValue(Letter, out Item))
            {
                Item = new TDDrawLetterItem(this, Letter);
                MyLetters[Letter] = Item;
            }
            Item.Reference++;
            return Item;
        }
        public TDDrawLetterItem[] MakeLetterArray(TDDrawLetterLibrary Library, char[] Letters)
        {
            if (Letters == null) return new TDDrawLetterItem[0];
            return Array.ConvertAll(Letters, Letter => MakeLetter(Library, Letter));
        }
    }
}
