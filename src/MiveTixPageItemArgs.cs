/*
 * Pairs a help page item with its main help object and reports whether a language letter and
 * language entries exist.
 */
namespace MiveTix
{
    using TDDrawUser;
    using TDTextWriter;

    public class MiveTixPageItemArgs
    {
        public TDHelpPageItem Item;
        public TDHelpMain Main;
        public bool HasLanguage
        {
            get
            {
                // Main must be non-null; a null letter returns false before the dictionary is
                // read.
                if(this.Main.LanguageLetter == null)
                {
                    return false;
                }
                if(this.Main.LanguageDictionary.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
