// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// Text field: the letters per font (LetterCharArray), colours and fonts, and per letter its
    /// kind, font, colour and index (Info*Array); drawn through DrawImageLetter with the letters of
    /// the document's letter library.
    /// </summary>
    [Serializable]
    public class TDHelpText : ITDHelpPageItem
    {
        [NonSerialized] private TDDrawImageLetter MyDrawImageLetter;
        [NonSerialized] private TDDrawLetterFont[] MyFontArray;
        [NonSerialized] private TDDrawLetterItem[][] MyLetterArray;
        [NonSerialized] private TDDrawLetterItem[] MySeparatorLetterArray;
        [NonSerialized] private TDDrawLetterLibrary MyLibrary;
        [NonSerialized] private double MyZoomFactor;
        private Font[] MyFonts;

        public uint[] ColorArray { get; set; }
        public TDDrawImageLetter DrawImageLetter { get { return MyDrawImageLetter; } set { MyDrawImageLetter = value; } }
        public TDDrawLetterFont[] FontArray { get { return MyFontArray; } set { MyFontArray = value; } }
        public int[] InfoColorArray { get; set; }
        public int[] InfoFontArray { get; set; }
        public int[] InfoIndexArray { get; set; }
        public int InfoIndexCount { get; set; }
        public int[] InfoTypeArray { get; set; }
        public Dictionary<string, TDHelpText> ItemDictionary { get; private set; }
        public int ItemHeight { get; private set; }
        public int ItemWidth { get; private set; }
        public TDDrawLetterItem[][] LetterArray { get { return MyLetterArray; } set { MyLetterArray = value; } }
        public char[][] LetterCharArray { get; set; }
        public TDDrawLetterLibrary Library { get { return MyLibrary; } set { MyLibrary = value; } }
        public char SeparatorChar { get; set; }
        public TDDrawLetterItem[] SeparatorLetterArray { get { return MySeparatorLetterArray; } set { MySeparatorLetterArray = value; } }
        public int TextAlignment { get; set; }
        public int TextLength { get; set; }
        public TDHelpPageType Type { get { return TDHelpPageType.Text; } }
        public bool UseFullscreen { get { return false; } }
        public bool UseLanguage { get; set; }
        public bool UseSeparator { get; set; }
        public bool UseSizeable { get; set; }
        public int Width { get; set; }

        /// <summary>The fonts of the text (for the text editor).</summary>
        public Font[] MakeFontArray()
        {
            if (MyFontArray == null) return MyFonts == null ? new Font[0] : (Font[])MyFonts.Clone();
            return Array.ConvertAll(MyFontArray, f => f.Font);
        }

        /// <summary>Releases the text's fonts and letters in the library.</summary>
        public void Remove() { RemoveReference(); }

        public void RemoveLanguage(string Letter) { ItemDictionary = TDHelpPageItem.RemoveKey(ItemDictionary, Letter); }

        /// <summary>Gives back the fonts and letters taken from the library (Library.Update then drops unused ones).</summary>
        public void RemoveReference()
        {
            if (MyFontArray != null) foreach (TDDrawLetterFont Font in MyFontArray) if (Font != null) Font.Reference--;
            if (MyLetterArray != null) foreach (TDDrawLetterItem[] Letters in MyLetterArray) if (Letters != null) foreach (TDDrawLetterItem Letter in Letters) Letter.Reference--;
            if (MySeparatorLetterArray != null) foreach (TDDrawLetterItem Letter in MySeparatorLetterArray) if (Letter != null) Letter.Reference--;
            MyFontArray = null;
            MyLetterArray = null;
            MySeparatorLetterArray = null;
        }

        /// <summary>Lays the letters out again (after the letters, fonts or width changed).</summary>
        public void UpdateImageLetter()
        {
            if (MyFontArray != null) MyFonts = MakeFontArray();
            Layout(Width);
        }

        internal void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (!UseLanguage) return;
            if (ItemDictionary == null) ItemDictionary = new Dictionary<string, TDHelpText>();
            TDHelpText Old;
            if (ItemDictionary.TryGetValue(Letter, out Old) && Old != this) Old.RemoveReference();
            ItemDictionary[Letter] = Copy();
            foreach (string Key in LanguageDictionary.Keys)
                if (!ItemDictionary.ContainsKey(Key)) ItemDictionary[Key] = Copy();
        }

        private TDHelpText Copy()
        {
            TDHelpText Item = (TDHelpText)MemberwiseClone();
            Item.MyFontArray = null;
            Item.MyDrawImageLetter = null;
            Item.UpdateMain(MyLibrary);
            return Item;
        }

        /// <summary>Takes the fonts and letters from the document's library again (after a paste or a load).</summary>
        internal void UpdateMain(TDDrawLetterLibrary Library)
        {
            if (Library == null || (MyLibrary == Library && MyFontArray != null)) return;
            MyLibrary = Library;
            int Count = MyFonts == null ? 0 : MyFonts.Length;
            MyFontArray = new TDDrawLetterFont[Count];
            MyLetterArray = new TDDrawLetterItem[Count][];
            MySeparatorLetterArray = UseSeparator ? new TDDrawLetterItem[Count] : null;
            for (int i = 0; i < Count; i++)
            {
                MyFontArray[i] = Library.MakeFont(MyFonts[i]);
                MyLetterArray[i] = MyFontArray[i].MakeLetterArray(Library, LetterCharArray == null || i >= LetterCharArray.Length ? null : LetterCharArray[i]);
                if (UseSeparator) MySeparatorLetterArray[i] = MyFontArray[i].MakeLetter(Library, SeparatorChar);
            }
            MyDrawImageLetter = new TDDrawImageLetter(Library);
            Layout(Width);
        }

        /// <summary>Multiplies the width and the font sizes by Factor and takes the letters of the new fonts.</summary>
        internal void UpdateFactor(double Factor)
        {
            Width = TDHelpMain.Zoom(Width, Factor);
            Font[] Fonts = Array.ConvertAll(MakeFontArray(), f => TDHelpMain.Zoom(f, Factor));
            TDDrawLetterLibrary Library = MyLibrary;
            RemoveReference();
            MyFonts = Fonts;
            UpdateMain(Library);
        }

        /// <summary>Lays the text out for a room of Width x Height; it is drawn at ZoomFactor.</summary>
        internal void UpdateSize(int Width, int Height, double ZoomFactor)
        {
            MyZoomFactor = ZoomFactor;
            Layout(UseSizeable && Width > 0 ? Width : this.Width);
        }

        private void Layout(int LayoutWidth)
        {
            if (MyDrawImageLetter == null) return;
            MyDrawImageLetter.Zoom = MyZoomFactor > 0 ? (float)MyZoomFactor : 1;
            MyDrawImageLetter.Update(this, LayoutWidth);
            ItemWidth = UseSizeable ? LayoutWidth : Width;
            ItemHeight = MyDrawImageLetter.TextHeight;
        }
    }
}
