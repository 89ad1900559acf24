using System.Globalization;
using System.Threading;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace DataAnalysisUI.Tests
{
    public class MassRangeTextTests
    {
        [Fact]
        public void TypedMassesBecomeRangesOfTheExpansionModeAndFollowAModeChange()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // "start-end" is a min/max range; a single mass is widened by the m/z mode's width.
                RangeCollection ranges = UIControlUtilities.CreateRangeCollection("100-200,300", 0.5, 0, 0, SingleMzExpansionMode.SymmetricMz);
                Assert.Equal(2, ranges.Count);
                MinMaxRange minMax = Assert.IsType<MinMaxRange>(ranges[0]);
                Assert.Equal(100, minMax.Min);
                Assert.Equal(200, minMax.Max);
                CenterWidthRange centered = Assert.IsType<CenterWidthRange>(ranges[1]);
                Assert.Equal(300, centered.Center);
                Assert.Equal(0.5, centered.Width);

                // Switching to the ppm mode turns the centred range into a ppm range of twice the
                // ppm width; the min/max range stays.
                UIControlUtilities.UpdateMassesOnExpansionModeChange(ranges, SingleMzExpansionMode.SymmetricPpm, 0.5, 10, 0, 0);
                Assert.IsType<MinMaxRange>(ranges[0]);
                CenterWidthPpmRange ppm = Assert.IsType<CenterWidthPpmRange>(ranges[1]);
                Assert.Equal(300, ppm.Center);
                Assert.Equal(20, ppm.WidthPpm);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
