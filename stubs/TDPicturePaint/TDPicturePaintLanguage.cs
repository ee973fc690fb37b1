// Stand-in for the TDPicturePaint library, which can't be had: written from the calls of MiveTix.
using System.Globalization;

namespace TDPicturePaint
{
    /// <summary>Language of the picture editor ("de" German, anything else English).</summary>
    public static class TDPicturePaintLanguage
    {
        private static string MyLanguage;
        private static string[] MyText;
        public static string TwoLetterISOLanguageName
        {
            get { return MyLanguage ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
            set { MyLanguage = value; MyText = null; }
        }
        /// <summary>Texts of the picture editor: 0 title, 1 open, 2 OK, 3 cancel, 4 the file is no picture or playable media.</summary>
        public static string[] PicturePaintWindowText
        {
            get { return MyText ?? (MyText = TwoLetterISOLanguageName == "de" ? new[] { "Bild", "Öffnen...", "OK", "Abbrechen", "Die Datei ist kein Bild und nicht abspielbar." } : new[] { "Picture", "Open...", "OK", "Cancel", "The file is no picture or playable media." }); }
        }
    }
}
