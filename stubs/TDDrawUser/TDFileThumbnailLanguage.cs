// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.

namespace TDDrawUser
{
    /// <summary>Language of the file dialog's texts ("de" German, anything else English).</summary>
    public static class TDFileThumbnailLanguage
    {
        public static string TwoLetterISOLanguageName { get; set; }
    }
}
