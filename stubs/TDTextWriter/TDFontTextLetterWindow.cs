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
    /// The text editor: a plain form with a text box, a font and a colour. OK writes the text into
    /// Args.Memory in one font and one colour (an empty text leaves the args empty).
    /// </summary>
    public static class TDFontTextLetterWindow
    {
        public static bool ShowDialog(TDFontTextLetterArgs TextArgs)
        {
            string[] Text = TDTextWriterLanguage.TextWriterWindowText;
            TDDrawTextLetterMemory Memory = TextArgs.Memory;
            bool HasFont = Memory != null && Memory.FontArray != null && Memory.FontArray.Length > 0;
            Font Font = HasFont ? Memory.FontArray[0] : TextArgs.FontArgs?.Font ?? SystemFonts.DefaultFont;
            uint Color = Memory != null && Memory.ColorArray != null && Memory.ColorArray.Length > 0 ? Memory.ColorArray[0] : TextArgs.ColorArgs?.Color ?? 0xFF000000u;
            using (Form Form = new Form { Text = Text[0], ClientSize = new Size(480, 320), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                TextBox Box = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Font = Font,
                    ForeColor = System.Drawing.Color.FromArgb((int)Color), Text = GetText(Memory).Replace("\n", "\r\n") };
                FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button Cancel = new Button { Text = Text[4], DialogResult = DialogResult.Cancel };
                Button OK = new Button { Text = Text[3], DialogResult = DialogResult.OK };
                Button FontButton = new Button { Text = Text[1], AutoSize = true };
                Button ColorButton = new Button { Text = Text[2], AutoSize = true };
                FontButton.Click += (Sender, Event) =>
                {
                    using (FontDialog Dialog = new FontDialog { Font = Box.Font })
                        if (Dialog.ShowDialog(Form) == DialogResult.OK) Box.Font = Dialog.Font;
                };
                ColorButton.Click += (Sender, Event) =>
                {
                    using (ColorDialog Dialog = new ColorDialog { Color = Box.ForeColor })
                        if (Dialog.ShowDialog(Form) == DialogResult.OK) Box.ForeColor = Dialog.Color;
                };
                Buttons.Controls.AddRange(new Control[] { Cancel, OK, ColorButton, FontButton });
                Form.Controls.AddRange(new Control[] { Box, Buttons });
                Form.CancelButton = Cancel;
                if (Form.ShowDialog() != DialogResult.OK) return false;
                TextArgs.Memory = MakeMemory(Box.Text.Replace("\r\n", "\n"), Box.Font, (uint)Box.ForeColor.ToArgb());
                TextArgs.RestoreList = null;
            }
            return true;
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

        /// <summary>
        /// A letter memory of the text in one font and colour: per letter its type (0 letter,
        /// 1 line break), font, colour and its index among the font's distinct letters.
        /// </summary>
        private static TDDrawTextLetterMemory MakeMemory(string Text, Font Font, uint Color)
        {
            List<char> Letters = new List<char>();
            int Count = Text.Length;
            int[] Type = new int[Count], FontID = new int[Count], ColorID = new int[Count], LetterID = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                if (Text[i] == '\n') { Type[i] = 1; LetterID[i] = -1; continue; }
                int Index = Letters.IndexOf(Text[i]);
                if (Index < 0) { Index = Letters.Count; Letters.Add(Text[i]); }
                LetterID[i] = Index;
            }
            return new TDDrawTextLetterMemory
            {
                FontArray = new[] { Font }, FontLetterArray = new[] { Letters.ToArray() }, ColorArray = new[] { Color }, LetterCount = Count,
                LetterTypeIDArray = Type, FontIDArray = FontID, ColorIDArray = ColorID, LetterIDArray = LetterID
            };
        }
    }
}
