using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools;
using Xunit;

namespace QuantTools.Tests
{
    public class IntegratorTests
    {
        /// <summary>Points every step minutes from 0 to end, with a random noise below 0.5 added.</summary>
        private static MSChromatogram Chromatogram(double end, double step, Func<double, double> signal)
        {
            int n = (int)Math.Round(end / step) + 1;
            double[] x = new double[n];
            float[] y = new float[n];
            Random noise = new Random(1);
            for (int i = 0; i < n; i++)
            {
                x[i] = i * step;
                y[i] = (float)(signal(x[i]) + noise.NextDouble() / 2);
            }
            MSChromatogram chrom = new MSChromatogram();
            ((IFXArrayStore)chrom.XYStore).SetData(x, y, -1, null);
            return chrom;
        }

        private static double Gauss(double x, double apex, double sigma, double height)
        {
            return height * Math.Exp(-(x - apex) * (x - apex) / (2 * sigma * sigma));
        }

        [Fact]
        public void IntegratorMeasuresAPeakAboveASlopedBaseline()
        {
            // Apex 2.0 min, sigma 0.05 min, height 1000 on a baseline of 100 + 10 per minute.
            MSChromatogram chrom = Chromatogram(4.0, 0.01, x => 100 + 10 * x + Gauss(x, 2.0, 0.05, 1000));

            IChromPeakList peaks = IntegratorFactory.GetIntegrator(IntegratorType.General).FindPeaks(chrom);

            IChromPeak peak = (IChromPeak)Assert.Single(peaks);
            Assert.Equal(2.0, peak.CenterX, 2);
            Assert.InRange(peak.Height, 990, 1010);
            Assert.InRange(peak.Area, 1000 * 0.05 * Math.Sqrt(2 * Math.PI) * 0.98, 1000 * 0.05 * Math.Sqrt(2 * Math.PI) * 1.01);
            Assert.InRange(peak.StartBaselineY - (100 + 10 * peak.StartX), -0.5, 1.0);
            Assert.InRange(peak.EndBaselineY - (100 + 10 * peak.EndX), -0.5, 1.0);
            Assert.Equal("BB", peak.BaselineType);
        }

        [Fact]
        public void CompoundPeakFilterHidesTheSmallPeak()
        {
            MSChromatogram chrom = Chromatogram(4.0, 0.01, x => 50 + Gauss(x, 1.5, 0.05, 1000) + Gauss(x, 2.5, 0.05, 30));
            QuantitationDataSet.TargetCompoundRow compound = new QuantitationDataSet().TargetCompound.NewTargetCompoundRow();
            compound.PeakFilterThreshold = PeakFilterType.PeakHeightPctThreshold.ToString();
            compound.PeakFilterThresholdValue = 5.0;
            compound.ThresholdNumberOfPeaks = 10;

            IChromPeakList peaks = IntegratorFactory.GetIntegrator(compound).FindPeaks(chrom);

            Assert.Equal(1.5, ((IChromPeak)Assert.Single(peaks)).CenterX, 2);
            ((IPeakHiding)peaks).ShowAll();
            Assert.Equal(2, peaks.Count);
        }

        [Fact]
        public void PeakToPeakSignalToNoiseOfAPeakBetweenNoiseRegions()
        {
            // Baseline alternating 10 and 12 (peak-to-peak 2); a triangle of 100 from 4.5 to 5.5 min.
            double[] x = new double[101];
            float[] y = new float[101];
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = i * 0.1;
                y[i] = (float)((i % 2 == 0 ? 10 : 12) + 100 * Math.Max(0, 1 - Math.Abs(x[i] - 5) / 0.5));
            }
            MSChromatogram chrom = new MSChromatogram();
            ((IFXArrayStore)chrom.XYStore).SetData(x, y, -1, null);
            IPeakList peaks;
            new FindPeaksMsMsChrom().FindPeaks(chrom, new FindPeaksMsMsChromParameters(), out peaks);
            chrom.PeakList = peaks;
            PSetSignalToNoise snr = new PSetSignalToNoise();
            snr.NoiseTypeDefinition = NoiseType.PeakToPeak;

            ChromData.ComputeSignalToNoise(chrom, snr);

            IChromPeak peak = (IChromPeak)Assert.Single(peaks);
            Assert.Equal(98, peak.Height, 3);
            Assert.Equal(49, peak.SignalToNoise, 3);
        }
    }
}
