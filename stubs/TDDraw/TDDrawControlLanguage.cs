// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>
    /// UI texts of the controls and dialogs, rebuilt in the chosen language on the next read after
    /// TwoLetterISOLanguageName changes.
    /// </summary>
    public static class TDDrawControlLanguage
    {
        public const int Help = 0;
        public const int Option = 1;
        public const int Close = 2;
        public const int Cancel = 3;
        public const int Error = 4;
        public const int Information = 5;
        public const int Question = 6;
        public const int Font = 7;
        public const int FileExtension = 8;

        private static string MyTwoLetterISOLanguageName = "en";
        private static string[] MyControlText;

        public static string TwoLetterISOLanguageName
        {
            get { return MyTwoLetterISOLanguageName; }
            set { MyTwoLetterISOLanguageName = value; MyControlText = null; }
        }

        public static string[] ControlText
        {
            get
            {
                if (MyControlText == null)
                {
                    MyControlText = MyTwoLetterISOLanguageName == "de"
                        ? new[] { "Hilfe", "Optionen", "Schließen", "Abbrechen", "Fehler", "Information", "Frage", "Schrift", "Dateiendungen" }
                        : new[] { "Help", "Options", "Close", "Cancel", "Error", "Information", "Question", "Font", "File extensions" };
                }
                return MyControlText;
            }
        }
    }
}
