// Stand-in for the TDTextWriter library, which can't be had: written from the calls of MiveTix.
using System.Globalization;

namespace TDTextWriter
{
    /// <summary>Language of the text editor ("de" German, anything else English).</summary>
    public static class TDTextWriterLanguage
    {
        private static string MyLanguage;
        private static string[] MyText;
        public static string TwoLetterISOLanguageName
        {
            get { return MyLanguage ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
            set { MyLanguage = value; MyText = null; }
        }
        /// <summary>Texts of the text editor: 0 title, 1 font, 2 colour, 3 OK, 4 cancel.</summary>
        public static string[] TextWriterWindowText
        {
            get { return MyText ?? (MyText = TwoLetterISOLanguageName == "de" ? new[] { "Text", "Schrift...", "Farbe...", "OK", "Abbrechen" } : new[] { "Text", "Font...", "Color...", "OK", "Cancel" }); }
        }
    }
}
