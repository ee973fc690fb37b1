// Stand-in for the TDTextWriter library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TDDraw;

namespace TDTextWriter
{
    /// <summary>
    /// The text editor: a form with a rich text box; Font and Color set the font and colour of the
    /// selected letters (or of the letters typed next). OK writes the text into Args.Memory with
    /// each letter's font and colour, at most FontMax fonts and ColorMax colours (0: no limit).
    /// </summary>
    public static class TDFontTextLetterWindow
    {
        public static bool ShowDialog(TDFontTextLetterArgs TextArgs)
        {
            string[] Text = TDTextWriterLanguage.TextWriterWindowText;
            TDDrawTextLetterMemory Memory = TextArgs.Memory;
            Font Font = TextArgs.FontArgs?.Font ?? SystemFonts.DefaultFont;
            uint Color = TextArgs.ColorArgs?.Color ?? 0xFF000000u;
            using (Form Form = new Form { Text = Text[0], ClientSize = new Size(480, 320), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                RichTextBox Box = new RichTextBox { Dock = DockStyle.Fill, DetectUrls = false, Font = Font, ForeColor = System.Drawing.Color.FromArgb((int)Color), Text = GetText(Memory) };
                // Each run of letters in the same font and colour gets them back once the box is shown.
                Form.Load += (Sender, Event) =>
                {
                    for (int i = 0, Start = 0; Memory != null && i < Memory.LetterCount; i++)
                    {
                        if (i + 1 < Memory.LetterCount && Memory.FontIDArray[i + 1] == Memory.FontIDArray[Start] && Memory.ColorIDArray[i + 1] == Memory.ColorIDArray[Start]) continue;
                        Box.Select(Start, i + 1 - Start);
                        Box.SelectionFont = Memory.FontArray[Memory.FontIDArray[Start]];
                        Box.SelectionColor = System.Drawing.Color.FromArgb((int)Memory.ColorArray[Memory.ColorIDArray[Start]]);
                        Start = i + 1;
                    }
                    Box.Select(0, 0);
                };
                FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button Cancel = new Button { Text = Text[4], DialogResult = DialogResult.Cancel };
                Button OK = new Button { Text = Text[3], DialogResult = DialogResult.OK };
                Button FontButton = new Button { Text = Text[1], AutoSize = true };
                Button ColorButton = new Button { Text = Text[2], AutoSize = true };
                FontButton.Click += (Sender, Event) =>
                {
                    using (FontDialog Dialog = new FontDialog { Font = Box.SelectionFont ?? Box.Font })
                        if (Dialog.ShowDialog(Form) == DialogResult.OK) Box.SelectionFont = Dialog.Font;
                };
                ColorButton.Click += (Sender, Event) =>
                {
                    using (ColorDialog Dialog = new ColorDialog { Color = Box.SelectionColor })
                        if (Dialog.ShowDialog(Form) == DialogResult.OK) Box.SelectionColor = Dialog.Color;
                };
                Buttons.Controls.AddRange(new Control[] { Cancel, OK, ColorButton, FontButton });
                Form.Controls.AddRange(new Control[] { Box, Buttons });
                Form.CancelButton = Cancel;
                if (Form.ShowDialog() != DialogResult.OK) return false;
                string Letters = Box.Text.Replace("\r\n", "\n");
                List<Font> Fonts = new List<Font>();
                List<uint> Colors = new List<uint>();
                int[] FontID = new int[Letters.Length], ColorID = new int[Letters.Length];
                for (int i = 0; i < Letters.Length; i++)
                {
                    Box.Select(i, 1);
                    FontID[i] = GetIndex(Fonts, Box.SelectionFont ?? Box.Font, TextArgs.FontMax);
                    ColorID[i] = GetIndex(Colors, (uint)Box.SelectionColor.ToArgb(), TextArgs.ColorMax);
                }
                TextArgs.Memory = MakeMemory(Letters, Fonts.ToArray(), FontID, Colors.ToArray(), ColorID);
                TextArgs.RestoreList = null;
            }
            return true;
        }

        /// <summary>Index of Value in List, added when new; beyond Max entries the last one is used.</summary>
        private static int GetIndex<T>(List<T> List, T Value, int Max)
        {
            int Index = List.IndexOf(Value);
            if (Index >= 0) return Index;
            if (Max > 0 && List.Count >= Max) return List.Count - 1;
            List.Add(Value);
            return List.Count - 1;
        }

        /// <summary>The plain text of a letter memory ('\n' for line breaks).</summary>
        private static string GetText(TDDrawTextLetterMemory Memory)
        {
            StringBuilder Text = new StringBuilder();
            for (int i = 0; Memory != null && i < Memory.LetterCount; i++)
            {
                if (Memory.LetterTypeIDArray?[i] == 1) Text.Append('\n');
                else Text.Append(Memory.FontLetterArray[Memory.FontIDArray[i]][Memory.LetterIDArray[i]]);
            }
            return Text.ToString();
        }

        /// <summary>A letter memory of the text in one font and colour.</summary>
        private static TDDrawTextLetterMemory MakeMemory(string Text, Font Font, uint Color)
        {
            return MakeMemory(Text, new[] { Font }, new int[Text.Length], new[] { Color }, new int[Text.Length]);
        }

        /// <summary>
        /// A letter memory: per letter its type (0 letter, 1 line break), font, colour and its
        /// index among its font's distinct letters.
        /// </summary>
        private static TDDrawTextLetterMemory MakeMemory(string Text, Font[] Fonts, int[] FontID, uint[] Colors, int[] ColorID)
        {
            List<char>[] Letters = new List<char>[Math.Max(1, Fonts.Length)];
            for (int i = 0; i < Letters.Length; i++) Letters[i] = new List<char>();
            int Count = Text.Length;
            int[] Type = new int[Count], LetterID = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                if (Text[i] == '\n') { Type[i] = 1; LetterID[i] = -1; continue; }
                List<char> List = Letters[FontID[i]];
                int Index = List.IndexOf(Text[i]);
                if (Index < 0) { Index = List.Count; List.Add(Text[i]); }
                LetterID[i] = Index;
            }
            return new TDDrawTextLetterMemory
            {
                FontArray = Fonts, FontLetterArray = Array.ConvertAll(Letters, List => List.ToArray()), ColorArray = Colors, LetterCount = Count,
                LetterTypeIDArray = Type, FontIDArray = FontID, ColorIDArray = ColorID, LetterIDArray = LetterID
            };
        }
    }
}
