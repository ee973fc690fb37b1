/*
 * Checks that a memory-window column heading follows the global language code: German for "de",
 * English for another code such as "fr". The code is restored afterwards, because the static
 * language setting is shared with every other test.
 */
using MiveTix;
using Xunit;

namespace MiveTix.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void GermanTextsForDeAndEnglishOtherwise()
        {
            string saved = MiveTixLanguage.TwoLetterISOLanguageName;
            try
            {
                MiveTixLanguage.TwoLetterISOLanguageName = "de";
                Assert.Equal("Anzahl", MiveTixLanguage.HelpWriterMemoryWindowText[MiveTixLanguage.HelpWriterMemoryWindowColumnCount]);
                MiveTixLanguage.TwoLetterISOLanguageName = "fr";
                Assert.Equal("Count", MiveTixLanguage.HelpWriterMemoryWindowText[MiveTixLanguage.HelpWriterMemoryWindowColumnCount]);
            }
            finally
            {
                MiveTixLanguage.TwoLetterISOLanguageName = saved;
            }
        }
    }
}
