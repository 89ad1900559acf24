using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools;
using SampleData;
using Xunit;

namespace QuantTools.Tests
{
    public class ComponentPerceptionTests
    {
        private static MSChromatogram Chromatogram(double[] x, float[] y)
        {
            MSChromatogram chrom = new MSChromatogram();
            ((IFXArrayStore)chrom.XYStore).SetData(x, y, -1, null);
            return chrom;
        }

        [Fact]
        public void ChromPeakFinderFindsAGaussianAtItsApex()
        {
            // Apex 4.23 min, sigma 0.1 min, height 1000 on a baseline of 5, sampled every 0.05 min.
            double[] x = new double[201];
            float[] y = new float[201];
            Random noise = new Random(1);
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = i * 0.05;
                y[i] = (float)(5 + noise.NextDouble() + 1000 * Math.Exp(-Math.Pow(x[i] - 4.23, 2) / 0.02));
            }
            IPeakList peaks;
            new FindPeaksMsMsChrom().FindPeaks(Chromatogram(x, y), new FindPeaksMsMsChromParameters(), out peaks);

            IChromPeak peak = (IChromPeak)Assert.Single(peaks);
            Assert.Equal(4.23, peak.CenterX, 2);
            Assert.Equal(1000 * 0.1 * Math.Sqrt(2 * Math.PI), peak.Area, 2.0);
        }

        [Fact]
        public void CoelutingIonsFormOneComponentWithTheirAbundanceRatio()
        {
            ChromData chromData = new ChromData(new TwoComponents());
            ComponentPerceptionParams cpParams = new ComponentPerceptionParams(3.0, 6.0);
            List<Component> components = chromData.PerceiveComponents(cpParams);
            chromData.DeconvolveSpectra(components, cpParams);

            Assert.Equal(2, components.Count);
            Assert.Equal(4.0, components[0].AssignedRT, 3);
            Assert.Equal(new double[] { 50, 80 }, components[0].Spectrum.MZValues);
            Assert.Equal(new double[] { 100, 40 }, components[0].Spectrum.NormalizedAbundances, new Tolerance(0.5));
            Assert.Equal(5.0, components[1].AssignedRT, 3);
            Assert.Equal(new double[] { 65 }, components[1].Spectrum.MZValues);
        }

        /// <summary>
        /// Unit-mass MS data from 3 to 6 min, one scan every 0.01 min: ions 50 (height 1000) and
        /// 80 (height 400) elute at 4.0 min, ion 65 (height 600) at 5.0 min, each with a sigma of
        /// 0.03 min, over a small fixed noise on those masses.
        /// </summary>
        private sealed class TwoComponents : IMSDataAccess
        {
            private static readonly double[] apexes = { 4.0, 4.0, 5.0 };
            private static readonly int[] masses = { 50, 80, 65 };
            private static readonly double[] heights = { 1000, 400, 600 };

            private static double Abundance(int scan, int mz)
            {
                double time = 3.0 + 0.01 * scan, sum = 0;
                for (int c = 0; c < masses.Length; c++)
                {
                    if (masses[c] == mz)
                    {
                        sum += heights[c] * Math.Exp(-Math.Pow(time - apexes[c], 2) / (2 * 0.03 * 0.03)) + ((scan * 7919 + mz * 104729) % 1000) / 1000.0;
                    }
                }
                return sum;
            }

            public IChromatogram GetEIC(double mzLow, double mzHigh, double rtLow, double rtHigh, IonPolarity polarity, double mzOfInterest)
            {
                List<double> x = new List<double>();
                List<float> y = new List<float>();
                for (int scan = 0; scan <= 300; scan++)
                {
                    double time = 3.0 + 0.01 * scan, sum = 0;
                    if (time < rtLow || time > rtHigh) continue;
                    for (int mz = (int)Math.Ceiling(mzLow); mz <= mzHigh; mz++) sum += Abundance(scan, mz);
                    x.Add(time);
                    y.Add((float)sum);
                }
                return Chromatogram(x.ToArray(), y.ToArray());
            }

            public ISpectrum GetSpectrum(double rtLow, double rtHigh, IonPolarity polarity, double mzOfInterest)
            {
                double[] x = new double[61];
                float[] y = new float[61];
                for (int mz = 40; mz <= 100; mz++)
                {
                    x[mz - 40] = mz;
                    for (int scan = 0; scan <= 300; scan++)
                    {
                        double time = 3.0 + 0.01 * scan;
                        if (time >= rtLow && time <= rtHigh) y[mz - 40] += (float)Abundance(scan, mz);
                    }
                }
                MassSpectrum spectrum = new MassSpectrum();
                ((IFXArrayStore)spectrum.XYStore).SetData(x, y, -1, null);
                return spectrum;
            }

            public IChromatogram GetTIC(double rtLow, double rtHigh) { throw new NotSupportedException(); }
            public IBDAFileInformation FileInformation { get { return new ScanFileInformation(SampleDataPath, SeparationTechnique.GC, true); } }
            public string SampleDataPath { get { return "TwoComponents.d"; } }
        }
    }
}
