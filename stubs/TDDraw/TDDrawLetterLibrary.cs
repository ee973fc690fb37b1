// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TDDraw
{
    /// <summary>The fonts and letters a document uses, shared by its texts.</summary>
    [Serializable]
    public class TDDrawLetterLibrary
    {
        private Dictionary<string, TDDrawLetterFont> MyFonts = new Dictionary<string, TDDrawLetterFont>();
        private static Graphics MyMeasure;
        private static readonly StringFormat MyFormat = MakeFormat();

        public TDDrawLetterFont MakeFont(Font Font)
        {
            string Key = Font.Name + "|" + Font.SizeInPoints + "|" + (int)Font.Style;
            TDDrawLetterFont Item;
            if (!MyFonts.TryGetValue(Key, out Item))
            {
                Item = new TDDrawLetterFont((Font)Font.Clone());
                MyFonts[Key] = Item;
            }
            Item.Reference++;
            return Item;
        }

        /// <summary>All letters of the library drawn side by side, one row per font; null when it holds none.</summary>
        public TDDrawImage MakeImage()
        {
            List<TDDrawLetterFont> Fonts = MyFonts.Values.Where(f => f.MyLetters.Count > 0).ToList();
            if (Fonts.Count == 0) return null;
            int Width = Fonts.Max(f => f.MyLetters.Values.Sum(l => l.Width + 1));
            int Height = Fonts.Sum(f => f.MyLetters.Values.Max(l => l.Height));
            TDDrawImage Image = new TDDrawImage(Width, Height, false);
            using (Graphics g = Graphics.FromImage(Image.Bitmap))
            {
                int y = 0;
                foreach (TDDrawLetterFont Font in Fonts)
                {
                    int x = 0;
                    foreach (TDDrawLetterItem Letter in Font.MyLetters.Values)
                    {
                        g.DrawString(Letter.Letter.ToString(), Font.Font, Brushes.Black, x, y, Format);
                        x += Letter.Width + 1;
                    }
                    y += Font.MyLetters.Values.Max(l => l.Height);
                }
            }
            return Image;
        }

        /// <summary>Drops the fonts and letters no text refers to any more.</summary>
        public void Update()
        {
            foreach (string Key in MyFonts.Keys.ToList())
            {
                TDDrawLetterFont Font = MyFonts[Key];
                if (Font.Reference <= 0) { MyFonts.Remove(Key); continue; }
                foreach (char Letter in Font.MyLetters.Keys.ToList())
                {
                    if (Font.MyLetters[Letter].Reference <= 0) Font.MyLetters.Remove(Letter);
                }
            }
        }

        /// <summary>Layout format used to measure and draw all text.</summary>
        internal static StringFormat Format => MyFormat;
        private static StringFormat MakeFormat()
        {
            StringFormat Format = (StringFormat)StringFormat.GenericTypographic.Clone();
            Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return Format;
        }
        internal static int MeasureWidth(Font Font, string Text)
        {
            if (string.IsNullOrEmpty(Text)) return 0;
            lock (Format)
            {
                if (MyMeasure == null) MyMeasure = Graphics.FromImage(new Bitmap(1, 1));
                return (int)Math.Ceiling(MyMeasure.MeasureString(Text, Font, PointF.Empty, Format).Width);
            }
        }
        internal static int MeasureHeight(Font Font) => (int)Math.Ceiling(Font.GetHeight());
    }
}
