using System.Globalization;
using System.Threading;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class HelpIdsTests
    {
        [Fact]
        public void TopicFileFollowsTheUiLanguage()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("::/ZenveDex2-3-61.htm", HelpIds.GetTopicFile(HelpIds.HIDD_EXPORT_SUMMARY));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                Assert.Equal("::/ZenveDex2-3-60.htm", HelpIds.GetTopicFile(HelpIds.HIDD_EXPORT_SUMMARY));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
