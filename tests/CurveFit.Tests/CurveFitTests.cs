using System;
using System.Globalization;
using System.Threading;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.CurveFitting.Tests
{
    public class CurveFitTests
    {
        private static readonly double[] Amounts = { 1, 2, 5, 10, 20 };

        private static double[] Responses(Func<double, double> f)
        {
            return Array.ConvertAll(Amounts, x => f(x));
        }

        [Fact]
        public void LinearCalibrationThroughKnownPointsIsExact()
        {
            var fit = new CurveFit();
            fit.Fit(Amounts, Responses(x => 3 * x + 4), CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);

            Assert.True(fit.IsSolved);
            Assert.Equal(CurveFitStatus.Success, fit.CurveFitStatus);
            Assert.Equal(3, fit.A, 10);
            Assert.Equal(4, fit.B, 10);
            Assert.Equal(1, fit.R2, 12);
            // Student t, 95 % two-sided, 3 degrees of freedom.
            Assert.Equal(3.1824, fit.TValue95, 4);
        }

        [Fact]
        public void WeightedQuadraticRecoversKnownCoefficients()
        {
            var fit = new CurveFit();
            fit.Fit(Amounts, Responses(x => 0.5 * x * x + 3 * x + 2), CurveFitType.fitQuadratic, CurveFitWeighting.weightOneOverX, CurveFitOrigin.originIgnore);

            Assert.True(fit.IsSolved);
            Assert.Equal(0.5, fit.A, 9);
            Assert.Equal(3, fit.B, 9);
            Assert.Equal(2, fit.C, 9);
        }

        [Fact]
        public void WeightedPowerFitWithIncludedOriginConverges()
        {
            var fit = new CurveFit();
            fit.Fit(Amounts, Responses(x => 2.5 * Math.Pow(x, 0.8)), CurveFitType.fitPower, CurveFitWeighting.weightOneOverX, CurveFitOrigin.originInclude);

            Assert.True(fit.IsSolved);
            Assert.Equal(2.5, fit.A, 6);
            Assert.Equal(0.8, fit.B, 6);
            Assert.Equal(1, fit.R2, 9);
            // The included origin counts once: one residual per point plus the origin.
            Assert.Equal(Amounts.Length + 1, fit.GetResiduals().Length);
            Assert.InRange(fit.OutlierIndex, 0, Amounts.Length - 1);
            Assert.True(fit.GetConfidenceIntervalA(95) >= 0);
        }

        [Fact]
        public void SecondOrderLogFitConverges()
        {
            var fit = new CurveFit();
            fit.Fit(Amounts, Responses(x => Math.Exp(1 + Math.Log(x) * (0.9 + 0.05 * Math.Log(x)))),
                CurveFitType.fitSecondOrderLog, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);

            Assert.True(fit.IsSolved);
            Assert.Equal(1, fit.A, 6);
            Assert.Equal(0.9, fit.B, 6);
            Assert.Equal(0.05, fit.C, 6);
        }

        [Fact]
        public void BendingSecondOrderLogReadsBackItsLowestLevels()
        {
            // ln y = 1 + 0.4 L - 0.05 L^2: the response of amount 2 has log roots ln 2 and 8 - ln 2.
            Func<double, double> f = x => Math.Exp(1 + Math.Log(x) * (0.4 - 0.05 * Math.Log(x)));
            var fit = new CurveFit();
            fit.Fit(Amounts, Responses(f), CurveFitType.fitSecondOrderLog, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);

            double amount = fit.EvaluateInverseFitFunction(f(2), CurveFitType.fitSecondOrderLog, CurveFitOrigin.originIgnore, fit.A, fit.B, fit.C);
            Assert.Equal(2, amount, 6);
        }

        [Fact]
        public void CalibrationWithUserOffsetPredictsConcentrationAsQuantEngineDoes()
        {
            // The offset enters the model text; it must read back the same under a comma-decimal culture.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // QuantEngine.calib_SetCalibData: a user-defined offset is passed as a fixed intercept.
                var fit = new CurveFit();
                CurveFitOrigin origin = CurveFitOrigin.UserDefinedOffset;
                fit.Fit(Amounts, Responses(x => 1000 * Math.Pow(x, 0.9) + 50.5), 50.5, CurveFitType.fitPower, CurveFitWeighting.weightEqual);
                Assert.Equal(CurveFitStatus.Success, fit.CurveFitStatus);

                // QuantEngine.qcomp_DetermineAmount: amount from the response through the inverse fit.
                double a = fit.A;
                double b = fit.IsDefinedB() ? fit.B : 0.0;
                double c = fit.IsDefinedC() ? fit.C : 0.0;
                double amount = fit.EvaluateInverseFitFunction(1000 * Math.Pow(3.3, 0.9) + 50.5, CurveFitType.fitPower, origin, a, b, c);

                Assert.Equal(50.5, c, 9);
                Assert.Equal(3.3, amount, 6);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void TooFewPointsIsNotSolvedWithNotEnoughDataPoints()
        {
            var fit = new CurveFit();
            fit.Fit(new double[] { 1, 2 }, new double[] { 2.5, 4.4 }, CurveFitType.fitPower, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);

            Assert.False(fit.IsSolved);
            Assert.Equal(CurveFitStatus.NotEnoughDataPoints, fit.CurveFitStatus);
            Assert.Throws<ArgumentException>(() => { double a = fit.A; });
        }

        [Fact]
        public void RefusedFirstFitReportsNotCalculated()
        {
            // 1/x weighting cannot take a zero-amount standard.
            var fit = new CurveFit();
            Assert.Throws<ArgumentException>(() => fit.Fit(new double[] { 0, 1, 2 }, new double[] { 1, 5, 9 },
                CurveFitType.fitPower, CurveFitWeighting.weightOneOverX, CurveFitOrigin.originIgnore));

            Assert.Equal(CurveFitStatus.notCalculated, fit.CurveFitStatus);
        }
    }
}
