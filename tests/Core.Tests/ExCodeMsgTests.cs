/*
 * Checks that ExCodeMsg gives the description of the current language and that an unknown code
 * still yields a text naming the code. The assembly attribute runs tests one at a time because
 * these managers are process-wide.
 */
using Core.Ex;
using Core.Language;
using Xunit;

// LanguageManager, ExCodeMsg, ExManager and log4net are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    public class ExCodeMsgTests
    {
        [Fact]
        public void GetExDesc_GivesTheTextOfTheCurrentLanguage_AndAFallbackForAnUnknownCode()
        {
            ExCodeMsg.PutExDesc("T100", "旧", "Old");
            // The second PutExDesc for T100 replaces the first pair, which the asserts below
            // prove.
            ExCodeMsg.PutExDesc("T100", "超时", "Timeout");
            try
            {
                LanguageManager.Instance.CurLangage = LanguageManager.LanguageEnum.Chinese;
                Assert.Equal("超时", ExCodeMsg.GetExDesc("T100"));
                LanguageManager.Instance.CurLangage = LanguageManager.LanguageEnum.English;
                Assert.Equal("Timeout", ExCodeMsg.GetExDesc("T100"));
                Assert.Contains("T404", ExCodeMsg.GetExDesc("T404"));
            }
            finally
            {
                // Resetting to English keeps later tests, which expect English descriptions,
                // independent of this one.
                LanguageManager.Instance.CurLangage = LanguageManager.LanguageEnum.English;
            }
        }
    }
}
