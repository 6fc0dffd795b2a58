/*
 * Checks how clsSIData turns the thread's UI culture into a resource language name and a
 * right-to-left flag. WithUICulture swaps CurrentUICulture, creates a fresh clsSIData, runs the
 * check, and restores the saved culture in finally so later tests on the thread are unaffected.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace SystemInfoFxControls.Tests
{
    public class LanguageTests
    {
        // Runs the check with the thread's UI culture set to the given name, and puts it back.
        private static T WithUICulture<T>(string cultureName, System.Func<clsSIData, T> check)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
                // The instance is created after the swap, so anything it reads, whether at
                // construction or in the call, sees the test culture.
                return check(new clsSIData());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        /// <summary>
        /// Cases cover exact matches, regional mappings such as zh-HK to zh-TW, zh-SG to zh-CN and
        /// nn-NO to nb-NO, and the en-US fallback for sk-SK and the invariant culture "".
        /// </summary>
        [Theory]
        [InlineData("fr-FR", "fr-FR")]
        [InlineData("pt-BR", "pt-BR")]
        [InlineData("pt-PT", "pt-PT")]
        [InlineData("zh-TW", "zh-TW")]
        [InlineData("zh-HK", "zh-TW")]
        [InlineData("zh-SG", "zh-CN")]
        [InlineData("nn-NO", "nb-NO")]
        [InlineData("sk-SK", "en-US")]
        [InlineData("", "en-US")]
        public void MapsUICultureToResourceLanguage(string uiCulture, string expected)
        {
            Assert.Equal(expected, WithUICulture(uiCulture, data => data.getAslLanguage()));
        }

        /// <summary>
        /// Arabic and Hebrew cultures must report right-to-left; German must not.
        /// </summary>
        [Theory]
        [InlineData("ar-SA", true)]
        [InlineData("he-IL", true)]
        [InlineData("de-DE", false)]
        public void TellsRightToLeftLanguages(string uiCulture, bool expected)
        {
            Assert.Equal(expected, WithUICulture(uiCulture, data => data.isBidirectionalLanguage()));
        }
    }
}
