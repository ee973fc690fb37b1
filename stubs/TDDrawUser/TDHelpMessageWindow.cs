// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.IO;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>The command-line help: how to start the program with a file and the switches it knows.</summary>
    public class TDHelpMessageWindow
    {
        private string MyText;

        public string FileExtension { get; set; }
        public string FileName { get; set; }
        public bool UseFilePath { get; set; }

        public void Install()
        {
            string Program = Path.GetFileName(Application.ExecutablePath);
            MyText = Program + (UseFilePath ? " [" + FileName + "]" : "") + " [Help] [MultiLanguage=Save|xx]" + Environment.NewLine + Environment.NewLine
                + (UseFilePath ? FileName + ": " + TDDrawControlLanguage.ControlText[TDDrawControlLanguage.FileExtension] + " " + FileExtension + Environment.NewLine : "")
                + "Help: " + TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Help] + Environment.NewLine
                + "MultiLanguage=Save: de,en XML" + Environment.NewLine
                + "MultiLanguage=xx: xx (de, en) from MultiLanguage.xml";
        }

        /// <summary>Shows the text until the user closes it.</summary>
        public void Show()
        {
            if (MyText == null) Install();
            TDHelpReaderWindow.ShowText(Application.ProductName, MyText);
        }
    }
}
