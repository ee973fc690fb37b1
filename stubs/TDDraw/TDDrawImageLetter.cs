// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDraw
{
    /// <summary>
    /// A rich text laid out in lines, ready to be drawn with TDDrawControl.DrawImageLetter. Install
    /// takes the arrays a TDDrawTextLetterMemory describes (see there); lines wrap at spaces to the
    /// given width (0 = no wrapping); a word longer than a line is cut, and the line ends with the
    /// separator letter of its font when separators are given.
    /// </summary>
    [Serializable]
    public class TDDrawImageLetter
    {
        private TDDrawLetterItem[] MyLetters = new TDDrawLetterItem[0];
        private uint[] MyColors = new uint[0];
        private bool[] MyBreaks = new bool[0];
        private TDDrawLetterItem[] MySeparators = new TDDrawLetterItem[0];
        private int MyWidth;
        private int MyAlignment;
        private List<Line> MyLines = new List<Line>();

        /// <summary>A laid-out line: its letters Start..End-1, size, and the separator letter that ends it or null.</summary>
        [Serializable]
        private struct Line
        {
            public int Start, End, Width, Height;
            public TDDrawLetterItem Separator;
        }

        public TDDrawImageLetter(TDDrawLetterLibrary Library) { }
        /// <summary>True when the text holds a line break.</summary>
        public bool HasMultiLine { get; private set; }
        /// <summary>Width of the widest line.</summary>
        public int TextWidth { get; private set; }
        /// <summary>Height of all lines.</summary>
        public int TextHeight { get; private set; }
        /// <summary>Drawn size over laid-out size (the display zoom of the document).</summary>
        internal float Zoom { get; set; } = 1;

        /// <summary>
        /// Takes the letters: for letter i, type TypeArray[i] (1 = line break), letter
        /// LetterArray[FontArray[i]][IndexArray[i]], colour ColorArray[ColorIDArray[i]];
        /// SeparatorLetterArray (one per font) may be null. Width 0 lays out without wrapping;
        /// Alignment 0 = left, 1 = centre, 2 = right.
        /// </summary>
        private void Install(TDDrawLetterItem[][] LetterArray, TDDrawLetterItem[] SeparatorLetterArray, uint[] ColorArray, int[] TypeArray, int[] FontArray, int[] ColorIDArray, int[] IndexArray, int Count, int Width, int Alignment)
        {
            if (LetterArray == null || FontArray == null || IndexArray == null || ColorIDArray == null) Count = 0;
            else Count = Math.Max(0, Math.Min(Count, Math.Min(FontArray.Length, Math.Min(IndexArray.Length, ColorIDArray.Length))));
            MyLetters = new TDDrawLetterItem[Count];
            MyColors = new uint[Count];
            MyBreaks = new bool[Count];
            MySeparators = new TDDrawLetterItem[Count];
            for (int i = 0; i < Count; i++)
            {
                int Font = FontArray[i];
                TDDrawLetterItem[] Letters = Font >= 0 && Font < LetterArray.Length ? LetterArray[Font] : null;
                int Index = IndexArray[i];
                MyBreaks[i] = TypeArray != null && i < TypeArray.Length && TypeArray[i] == 1;
                MyLetters[i] = Letters != null && Index >= 0 && Index < Letters.Length ? Letters[Index] : null;
                // A line break is never drawn; a letter of its font gives an empty line its height.
                if (MyBreaks[i] && MyLetters[i] == null && Letters != null && Letters.Length > 0) MyLetters[i] = Letters[0];
                MyColors[i] = ColorArray != null && ColorIDArray[i] >= 0 && ColorIDArray[i] < ColorArray.Length ? ColorArray[ColorIDArray[i]] : 0xFF000000;
                MySeparators[i] = SeparatorLetterArray != null && Font >= 0 && Font < SeparatorLetterArray.Length ? SeparatorLetterArray[Font] : null;
            }
            MyWidth = Width;
            MyAlignment = Alignment;
            Layout();
        }

        /// <summary>Takes the letters of the text (its Letter/Info arrays, see Install) and lays them out at the width.</summary>
        public void Update(TDDrawUser.TDHelpText Text, int Width)
        {
            Install(Text.LetterArray, Text.SeparatorLetterArray, Text.ColorArray, Text.InfoTypeArray, Text.InfoFontArray, Text.InfoColorArray, Text.InfoIndexArray, Text.TextLength, Width, Text.TextAlignment);
        }

        /// <summary>Lays the text out again without wrapping.</summary>
        public void SetSingleLine()
        {
            MyWidth = 0;
            Layout();
        }

        private void Layout()
        {
            MyLines.Clear();
            HasMultiLine = false;
            int Start = 0, X = 0, Space = -1, LastHeight = 0;
            for (int i = 0; i <= MyLetters.Length; i++)
            {
                if (i == MyLetters.Length || MyBreaks[i])
                {
                    AddLine(Start, i, null, ref LastHeight, i < MyLetters.Length ? MyLetters[i] : null);
                    if (i < MyLetters.Length) HasMultiLine = true;
                    Start = i + 1; X = 0; Space = -1;
                    continue;
                }
                int LetterWidth = MyLetters[i]?.Width ?? 0;
                if (MyWidth > 0 && X + LetterWidth > MyWidth && i > Start && MyLetters[i]?.Letter != ' ')
                {
                    if (Space > Start)
                    {
                        AddLine(Start, Space, null, ref LastHeight, null);
                        Start = Space + 1;
                    }
                    else
                    {
                        TDDrawLetterItem Separator = MySeparators[i - 1];
                        int End = i;
                        // The separator takes the room of the letters it follows.
                        while (Separator != null && End - 1 > Start && Width(Start, End) + Separator.Width > MyWidth) End--;
                        AddLine(Start, End, Separator, ref LastHeight, null);
                        Start = End;
                    }
                    X = Width(Start, i);
                    Space = -1;
                }
                if (MyLetters[i]?.Letter == ' ') Space = i;
                X += LetterWidth;
            }
            TextWidth = 0;
            TextHeight = 0;
            foreach (var Line in MyLines)
            {
                TextWidth = Math.Max(TextWidth, Line.Width);
                TextHeight += Line.Height;
            }
        }

        private int Width(int Start, int End)
        {
            int Result = 0;
            for (int i = Start; i < End; i++) Result += MyLetters[i]?.Width ?? 0;
            return Result;
        }

        private void AddLine(int Start, int End, TDDrawLetterItem Separator, ref int LastHeight, TDDrawLetterItem Break)
        {
            int Height = Separator?.Height ?? 0;
            for (int i = Start; i < End; i++) Height = Math.Max(Height, MyLetters[i]?.Height ?? 0);
            if (Height == 0) Height = Break?.Height ?? LastHeight;
            LastHeight = Height;
            MyLines.Add(new Line { Start = Start, End = End, Width = Width(Start, End) + (Separator?.Width ?? 0), Height = Height, Separator = Separator });
        }

        /// <summary>Draws the text at (PosX, PosY) inside Clip, in its own colours or all in Shadow.</summary>
        internal void Draw(Graphics Graphics, int PosX, int PosY, Rectangle Clip, uint? Shadow)
        {
            Graphics.SetClip(Clip);
            Graphics.TranslateTransform(PosX, PosY);
            Graphics.ScaleTransform(Zoom, Zoom);
            int Y = 0;
            foreach (var Line in MyLines)
            {
                int X = (MyAlignment == 1 ? (TextWidth - Line.Width) / 2 : MyAlignment == 2 ? TextWidth - Line.Width : 0);
                for (int i = Line.Start; i <= Line.End; i++)
                {
                    TDDrawLetterItem Letter = i < Line.End ? MyLetters[i] : Line.Separator;
                    if (Letter == null) continue;
                    uint Color = Shadow ?? (i < Line.End ? MyColors[i] : MyColors[Math.Max(Line.Start, Line.End - 1)]);
                    using (SolidBrush Brush = new SolidBrush(System.Drawing.Color.FromArgb(unchecked((int)Color))))
                    {
                        Graphics.DrawString(Letter.Letter.ToString(), Letter.Font.Font, Brush, X, Y + Line.Height - Letter.Height, TDDrawLetterLibrary.Format);
                    }
                    X += Letter.Width;
                }
                Y += Line.Height;
            }
            Graphics.ResetTransform();
            Graphics.ResetClip();
        }
    }
}
