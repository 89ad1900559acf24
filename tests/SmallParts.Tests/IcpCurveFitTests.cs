using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace SmallParts.Tests
{
    public class IcpCurveFitTests
    {
        [Fact]
        public void BlankOffsetFitPinsTheInterceptToTheMeanBlank()
        {
            IcpCurveFit fit = new IcpCurveFit();
            fit.Fit(new double[] { 1, 2, 3 }, new double[] { 12, 22, 32 }, new double[] { 1, 1, 1 },
                new double[] { 1.5, 2.5 }, IcpCurveFitType.fitLinear);

            Assert.True(fit.IsSolved);
            Assert.Equal(10.0, fit.A, 9);
            Assert.Equal(2.0, fit.B, 9);
            Assert.Equal(0.2, fit.BEC, 9);
            // Three blank SDs above the blank response, back to concentration: (3 + 2 - 2) / 10.
            Assert.Equal(0.3, fit.CalculateDL(1.0), 9);
        }

        [Fact]
        public void QuadraticBlankOffsetFitTakesTheMeanBlankAsItsConstant()
        {
            // y = x² + 3x + 2 at x = 1, 2, 3; the blanks average 2.
            double[] amounts = { 1, 2, 3 };
            double[] responses = { 6, 12, 20 };
            double[] blanks = { 1.5, 2.5 };
            IcpCurveFit bySD = new IcpCurveFit();
            bySD.Fit(amounts, responses, new double[] { 1, 1, 1 }, blanks, IcpCurveFitType.fitQuadratic);
            IcpCurveFit byWeight = new IcpCurveFit();
            byWeight.Fit(amounts, responses, blanks, IcpCurveFitType.fitQuadratic, IcpCurveFitWeighting.weightEqual);

            foreach (IcpCurveFit fit in new[] { bySD, byWeight })
            {
                Assert.Equal(1.0, fit.A, 9);
                Assert.Equal(3.0, fit.B, 9);
                Assert.Equal(2.0, fit.C, 9);
                Assert.Equal(12.0, fit.Response(2.0), 9);
            }
        }

        [Fact]
        public void FitNamesComeFromThePartsResources()
        {
            Assert.Equal("Quadratic", EnumUtils.LocalizeEnumString(IcpCurveFitType.fitQuadratic));
            Assert.Equal("1/x", EnumUtils.LocalizeEnumString(IcpCurveFitWeighting.weightOneOverX));
            Assert.Equal("Exclude", new IcpCurveFit().GetFitName(IcpCurveFitType.fitExclude, true));
        }
    }
}
