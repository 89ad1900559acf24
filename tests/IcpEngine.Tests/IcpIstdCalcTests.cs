using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpEngine.Tests
{
    public class IcpIstdCalcTests
    {
        [Fact]
        public void IstdOfAnAnalyteIsItsIstdCountsOverTheIstdConcentration()
        {
            QuantitationDataSet ds = IcpBatch.MakeSample(0, "Sample", 1000.0, 5000.0);
            IcpIstdCalc calc = new IcpIstdCalc(ds, 0);

            Assert.Equal(250.0, calc.GetIstdFromAnalyteMass(63, 1, 0, 1));
        }

        [Fact]
        public void AskingForTheIstdOfAnIstdMassIsRefused()
        {
            QuantitationDataSet ds = IcpBatch.MakeSample(0, "Sample", 1000.0, 5000.0);
            IcpIstdCalc calc = new IcpIstdCalc(ds, 0);

            Assert.Throws<ApplicationCommandException>(() => calc.GetIstdFromAnalyteMass(45, 1, 0, 1));
        }
    }
}
