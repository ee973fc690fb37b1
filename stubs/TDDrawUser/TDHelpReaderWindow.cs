// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>The program's help: shows the help file and topic asked for in a plain modal form.</summary>
    public static class TDHelpReaderWindow
    {
        /// <summary>ProgramName is the program, FileName the help file beside it, Topic the topic (null for the start page).</summary>
        public static void ShowDialog(string ProgramName, string FileName, string Topic)
        {
            string FilePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), FileName ?? "");
            ShowText(ProgramName, FilePath + Environment.NewLine + (Topic ?? "") + (File.Exists(FilePath) ? "" : Environment.NewLine + Environment.NewLine + "(" + TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Error] + ": " + FileName + ")"));
        }

        /// <summary>A modal form with a read-only text and a Close button.</summary>
        internal static void ShowText(string Title, string Text)
        {
            using (Form Window = new Form { Text = Title, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, ClientSize = new Size(480, 260) })
            {
                Button Close = new Button { Text = TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Close], Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                Window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = Text });
                Window.Controls.Add(Close);
                Window.AcceptButton = Close;
                Window.ActiveControl = Close;
                Window.ShowDialog();
            }
        }
    }
}
