using System;
using System.Globalization;
using System.Threading;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
    public class RangeTests : IDisposable
    {
        private readonly CultureInfo m_culture = Thread.CurrentThread.CurrentCulture;

        public RangeTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = m_culture;
        }

        private static MinMaxRange Minutes(double min, double max)
        {
            MinMaxRange range = new MinMaxRange(min, max);
            range.DataUnit = DataUnit.Minutes;
            range.DataValueType = DataValueType.RetentionTime;
            range.PrecisionType = DisplayPrecisionType.DP_FFormatPrecision;
            range.PrecisionDigits = 2;
            return range;
        }

        [Fact]
        public void RangeShowsItsValuesInItsPrecisionAndUnit()
        {
            int count;
            Assert.Equal("1.23-2.50 min", Minutes(1.23456, 2.5).ValueString(true, out count));
            Assert.Equal(2, count);
            Assert.Equal("1.23456-2.50", Minutes(1.23456, 2.5).ExtendedValueString(false, out count));
            Assert.Equal("7.00", Minutes(7, 7).ValueString(false, out count));
            Assert.Equal(1, count);
            Assert.Equal(string.Empty, new MinMaxRange().ValueString(true, out count));
            Assert.Equal(0, count);

            CenterWidthRange cw = new CenterWidthRange(100, 1);
            Assert.Equal(99.5, cw.Start);
            Assert.Equal(100.5, cw.End);
        }

        [Fact]
        public void CollectionListsRangesUpToMaxValuesWithUnits()
        {
            RangeCollection rc = new RangeCollection();
            rc.Add(Minutes(1, 2));
            rc.Add(Minutes(3, 4));
            Assert.Equal("1.00-2.00, 3.00-4.00 min", rc.ValueString(0, true));
            Assert.Equal("1.00-2.00 ... min", rc.ValueString(3, true));
        }

        [Fact]
        public void CollectionTakesPrecisionFromTheLibraryAndRefusesAnotherUnit()
        {
            RangeCollection rc = new RangeCollection();
            rc.InitializeUnitsAndPrecision(DataUnit.Daltons, DataValueType.Mass, DisplayPrecisionType.DP_FFormatPrecision, 2);
            MinMaxRange range = new MinMaxRange(100, 101);
            range.DataUnit = DataUnit.Daltons;
            range.DataValueType = DataValueType.Mass;
            range.PrecisionDigits = 2;
            rc.Add(range);

            Assert.True(rc.UpdatePrecision());
            Assert.Equal(5, rc[0].PrecisionDigits);
            Assert.Equal("100.00000-101.00000", rc.ValueString(0, false));

            Assert.Throws<InvalidOperationException>(() => rc.DataUnit = DataUnit.Minutes);
        }
    }
}
