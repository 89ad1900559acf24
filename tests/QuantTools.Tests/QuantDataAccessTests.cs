using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SampleData;
using Xunit;

namespace QuantTools.Tests
{
    public class QuantDataAccessTests
    {
        private sealed class Format : INumericFormat
        {
            public string GetFormat(NumericColumnCategory category) { return "F2"; }
        }

        // Four scans in two cycles; each profile spectrum runs from m/z 100 to 104 in steps of 1.
        private static SampleFolder WriteSample()
        {
            SampleFolder sample = new SampleFolder();
            sample.Write(
                new double[] { 0.1, 0.2, 0.3, 0.4 },
                new int[] { 1, 1, 2, 2 },
                new double[] { 10, 20, 30, 40 },
                100.0, 1.0,
                new float[][]
                {
                    new float[] { 1, 2, 3, 4, 5 },
                    new float[] { 3, 4, 5, 6, 7 },
                    new float[] { 0, 0, 9, 0, 0 },
                    new float[] { 1, 1, 1, 1, 1 },
                });
            return sample;
        }

        private static IChromatogram Read(string path, PSetExtractChrom pset)
        {
            pset.ScanRange = new MinMaxRange(0.0, 1.0);
            using (QuantDataAccess access = new QuantDataAccess(new Format()))
            {
                access.OpenDataFile(path);
                return access.ReadChromatogram(pset)[0];
            }
        }

        [Fact]
        public void TicSumsTheScansOfEachCycleAtTheirMeanTime()
        {
            using (SampleFolder sample = WriteSample())
            {
                IFXArrayStore store = (IFXArrayStore)Read(sample.Path, new PSetExtractChrom()).XYStore;

                Assert.Equal(new double[] { 0.15, 0.35 }, store.GetXArray(), new Tolerance(1e-9));
                Assert.Equal(new float[] { 30, 70 }, store.GetYArray());
            }
        }

        [Fact]
        public void EicSumsTheAbundancesInsideTheMassRange()
        {
            using (SampleFolder sample = WriteSample())
            {
                PSetExtractChrom pset = new PSetExtractChrom();
                pset.ChromatogramType = ChromType.EIC;
                pset.MSScanTypeFilter = MSScanType.Scan;
                pset.IncludeMassRanges = new RangeCollection();
                pset.IncludeMassRanges.Add(new AsymmetricRange(102.0, 0.3, 0.3));
                IChromatogram eic = Read(sample.Path, pset);

                Assert.Equal(new float[] { 3 + 5, 9 + 1 }, ((IFXArrayStore)eic.XYStore).GetYArray());
                Assert.StartsWith("+ EIC (102.00) Scan ", eic.Title);
            }
        }

        [Fact]
        public void SpectrumAveragesTheScansOfTheTimeRange()
        {
            using (SampleFolder sample = WriteSample())
            using (QuantDataAccess access = new QuantDataAccess(new Format()))
            {
                access.OpenDataFile(sample.Path);
                PSetExtractSpectrum request = new PSetExtractSpectrum();
                request.ScanRange = new RangeCollection();
                request.ScanRange.Add(new MinMaxRange(0.05, 0.25));
                request.MassRange = new MinMaxRange(101.0, 103.0);
                IFXArrayStore store = (IFXArrayStore)access.ReadSpectrum(request)[0].XYStore;

                Assert.Equal(new double[] { 101, 102, 103 }, store.GetXArray());
                Assert.Equal(new float[] { 3, 4, 5 }, store.GetYArray());
            }
        }
    }

    internal sealed class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
        private readonly double epsilon;
        internal Tolerance(double epsilon) { this.epsilon = epsilon; }
        public bool Equals(double a, double b) { return System.Math.Abs(a - b) <= epsilon; }
        public int GetHashCode(double value) { return 0; }
    }
}
