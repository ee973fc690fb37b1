// Stand-in for the TDMediaPlayer library, which can't be had: written from the calls of MiveTix.
using System.Globalization;

namespace TDMediaPlayer
{
    /// <summary>Language of the media preview ("de" German, anything else English).</summary>
    public static class TDMediaLanguage
    {
        private static string MyLanguage;
        private static string[] MyText;
        public static string TwoLetterISOLanguageName
        {
            get { return MyLanguage ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
            set { MyLanguage = value; MyText = null; }
        }
        /// <summary>Texts of the media preview: 0 title, 1 close, 2 duration, 3 size, 4 the media can't be opened.</summary>
        public static string[] MediaPlayerWindowText
        {
            get { return MyText ?? (MyText = TwoLetterISOLanguageName == "de" ? new[] { "Player", "Schließen", "Spieldauer", "Größe", "Die Datei kann nicht geöffnet werden." } : new[] { "Player", "Close", "Duration", "Size", "The media can't be opened." }); }
        }
    }
}
