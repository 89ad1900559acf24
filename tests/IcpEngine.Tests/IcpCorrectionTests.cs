using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using SampleType = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType;

namespace IcpEngine.Tests
{
    public class IcpCorrectionTests
    {
        [Fact]
        public void TheLatestBackgroundSampleIsSubtractedFromTheSample()
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            IcpBatch.AddSample(ds, 0, SampleType.Bkgnd.ToString(), 900.0, 300.0);
            IcpBatch.AddSample(ds, 1, SampleType.Bkgnd.ToString(), 1000.0, 200.0);
            IcpBatch.AddSample(ds, 2, SampleType.Sample.ToString(), 1000.0, 5000.0);
            IcpCorrection correction = new IcpCorrection(ds, 0);

            correction.DoBackgroundCorrection(2, true, BkgndSubtractionMode.Normal.ToString(), false);

            QuantitationDataSet.BatchRow sample = ds.GetSampleRow(0, 2);
            QuantitationDataSet.TargetCompoundRow cu = ds.GetCompoundRow(sample, 2);
            Assert.Equal(4800.0, cu.GetPeakRowsByFK_TargetCompound_Peak()[0].CPS);
        }
    }
}
