using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SampleData;
using Xunit;
using DA = Agilent.MassMelvavelmetry.DataAnalysis.DataAccess;

namespace DataAccess.Tests
{
    public class DataAccessTests
    {
        private static RangeCollection Ranges(IRange range)
        {
            RangeCollection ranges = new RangeCollection();
            ranges.InitializeUnitsAndPrecision(range.DataUnit, range.DataValueType, range.PrecisionType, range.PrecisionDigits);
            ranges.Add(range);
            return ranges;
        }

        [Fact]
        public void ReadsAnExtractedIonChromatogramInTheUnitsAskedFor()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                PSetUnits units = new PSetUnits();
                units.ChromXValueUnitType = DataUnit.Seconds;
                data.SetUnitValue(units);
                PSetExtractChrom request = new PSetExtractChrom();
                request.ChromatogramType = ChromType.ExtractedIon;
                request.IncludeMassRanges = Ranges(new MinMaxRange(55.55, 56.5));

                IChromatogram[] chromatograms = data.ReadChromatogram(request);

                IChromatogram eic = Assert.Single(chromatograms);
                Assert.Equal(3, eic.Count);
                Assert.Equal(new[] { 6.0, 12.0, 18.0 }, new[] { eic.XYStore.GetX(0), eic.XYStore.GetX(1), eic.XYStore.GetX(2) }, new Tolerance());
                Assert.Equal(new[] { 100.0, 200.0, 300.0 }, new[] { eic.XYStore.GetY(0), eic.XYStore.GetY(1), eic.XYStore.GetY(2) });
                Assert.Equal(DataUnit.Seconds, eic.DataUnits.XUnit);
                Assert.Equal("Fe", ((IIcpMsChromatogram)eic).Element);
            }
        }

        [Fact]
        public void AveragesTheScansOfATuneStepIntoASpectrumWithOnePeakPerMass()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                PSetExtractSpectrum request = new PSetExtractSpectrum();
                request.ScanRange = Ranges(data.GetTimeSegmentDetails(1, out int scans));

                ISpectrum spectrum = Assert.Single(data.ReadSpectrum(request));

                Assert.Equal(3, scans);
                Assert.Equal(2, spectrum.Count);
                Assert.Equal(56.0, spectrum.XYStore.GetX(0));
                Assert.Equal(200.0, spectrum.XYStore.GetY(0));
                Assert.Equal(20.0, spectrum.XYStore.GetY(1));
                Assert.Equal(3, ((IMassSpectrum)spectrum).Description.MSDetails.NumScanForExtractSpectrum);
                IIcpMsPeak cu = (IIcpMsPeak)spectrum.PeakList[1];
                Assert.Equal("Cu", cu.Label);
                Assert.Equal(0.2, cu.AccumulationTime, 6);
                Assert.Equal(IonDetectorMode.Pulse, cu.IonDetectorMode);
                Assert.Equal("Fe", data.GetElementNameCollection(1)[56.0]);
            }
        }

        [Fact]
        public void SubtractsADesignatedBackgroundSpectrum()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                ISpectrum background = data.ReadSpectrum(SpecType.MassSpectrum, new[] { 1 })[0];
                PSetExtractSpectrum request = new PSetExtractSpectrum();
                request.ScanIds = new List<int> { 3 };

                ISpectrum spectrum = Assert.Single(data.ReadSpectrum(request, new[] { background }));

                Assert.Equal(200.0, spectrum.XYStore.GetY(0));
                Assert.Equal(20.0, spectrum.XYStore.GetY(1));
                Assert.Equal(200.0, ((IIcpMsPeak)spectrum.PeakList[0]).Height);
            }
        }

        [Fact]
        public void KeepsTheRejectionFlagsItPersists()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            {
                using (DA access = new DA())
                {
                    IDataAccess data = access;
                    data.OpenDataFile(sample.Path);
                    DataTable flags = data.ScanRejectionFlagValueTable;
                    Assert.Equal(6, flags.Rows.Count);
                    flags.Rows[3]["RejectionFlag"] = true;
                    data.PersistScanRejectionFlagValueTable();
                }
                using (DA access = new DA())
                {
                    IDataAccess data = access;
                    data.OpenDataFile(sample.Path);
                    Assert.True((bool)data.ScanRejectionFlagValueTable.Rows[3]["RejectionFlag"]);
                    ISpectrum scan2 = data.ReadSpectrum(SpecType.MassSpectrum, new[] { 2 })[0];
                    Assert.False(((IIcpMsPeak)scan2.PeakList[0]).RejectionFlag);
                    Assert.True(((IIcpMsPeak)scan2.PeakList[1]).RejectionFlag);
                }
            }
        }

        [Fact]
        public void OpeningAMissingSampleOrScanFileFails()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            {
                IDataAccess data = access;
                Assert.Throws<DirectoryNotFoundException>(() => data.OpenDataFile(sample.Path + "x"));
                File.Delete(sample.File("MSScan.bin"));
                Assert.Throws<FileNotFoundException>(() => data.OpenDataFile(sample.Path));
                Assert.Throws<InvalidOperationException>(() => data.GetTimeSegmentRanges());
            }
        }

        private sealed class Format : INumericFormat
        {
            public string GetFormat(NumericColumnCategory category) { return "F2"; }
        }

        private static IRange Minutes(double start, double end)
        {
            MinMaxRange range = new MinMaxRange(start, end);
            range.DataUnit = DataUnit.Minutes;
            return range;
        }

        private static double[][] Points(IFXData chromatogram)
        {
            double[][] points = { new double[chromatogram.Count], new double[chromatogram.Count] };
            for (int i = 0; i < chromatogram.Count; i++)
            {
                points[0][i] = chromatogram.XYStore.GetX(i);
                points[1][i] = chromatogram.XYStore.GetY(i);
            }
            return points;
        }

        [Fact]
        public void TheQuantReaderReadsTheSameTicAndSpectrumFromTheSameFolder()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            using (QuantDataAccess quant = new QuantDataAccess(new Format()))
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                quant.OpenDataFile(sample.Path);
                foreach (IDataAccess reader in new IDataAccess[] { data, quant })
                {
                    PSetExtractChrom tic = new PSetExtractChrom();
                    tic.ChromatogramType = ChromType.TotalIon;
                    tic.ScanRange = Minutes(0.0, 1.0);
                    PSetExtractSpectrum request = new PSetExtractSpectrum();
                    request.ScanRange = Ranges(Minutes(0.15, 0.35));

                    double[][] chromatogram = Points(Assert.Single(reader.ReadChromatogram(tic)));
                    double[][] spectrum = Points(Assert.Single(reader.ReadSpectrum(request)));

                    Assert.Equal(new[] { 0.1, 0.2, 0.3 }, chromatogram[0], new Tolerance());
                    Assert.Equal(new[] { 110.0, 220.0, 330.0 }, chromatogram[1]);
                    Assert.Equal(new[] { 56.0, 63.0 }, spectrum[0]);
                    Assert.Equal(new[] { 250.0, 25.0 }, spectrum[1]);
                }
            }
        }

        /// <summary>A chromatogram peak with the result attributes an integrator gives it.</summary>
        private sealed class Peak : ChromPeak, IResultAttributes, IConvertibleValueContainer
        {
            internal readonly Dictionary<ResultAttribute, object> Values = new Dictionary<ResultAttribute, object>();
            public List<ResultAttribute> ValuedAttributes { get { return new List<ResultAttribute>(Values.Keys); } }
            bool IResultAttributes.HasValue(ResultAttribute attribute) { return Values.ContainsKey(attribute); }
            public void ClearValues(ResultAttribute attribute) { Values.Remove(attribute); }
            public void ClearAllValues() { Values.Clear(); }
            public object Value(ResultAttribute attribute) { return Values[attribute]; }
            public string ValueString(ResultAttribute attribute) { return Values[attribute].ToString(); }
            public object RoundedValue(ResultAttribute attribute) { return Values[attribute]; }
            public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { return true; }
            public bool UpdatePrecision() { return true; }
        }

        /// <summary>
        /// Scans at 0.1 to 0.5 min (Fe 10, 20, 100, 40, 80) and three peaks, the middle one at 0.3 min
        /// (0.25 to 0.35, width 0.2, baseline ends 0.35 and 0.45 as attributes); the peaks beside it
        /// have no attributes: the first ends at 0.15, the last starts at 0.55.
        /// </summary>
        private static Chromatogram ThreePeaks()
        {
            ChromPeakList<Peak> peaks = new ChromPeakList<Peak>();
            peaks.Add(new Peak { StartX = 0.05, CenterX = 0.1, EndX = 0.15 });
            Peak peak = new Peak { StartX = 0.25, CenterX = 0.3, EndX = 0.35, Width = 0.2 };
            peak.Values[ResultAttribute.StartX] = 0.25;
            peak.Values[ResultAttribute.EndX] = 0.35;
            peak.Values[ResultAttribute.Base1End] = 0.35;
            peak.Values[ResultAttribute.Base2Start] = 0.45;
            peaks.Add(peak);
            peaks.Add(new Peak { StartX = 0.55, CenterX = 0.6, EndX = 0.65 });
            Chromatogram chromatogram = new Chromatogram();
            chromatogram.PeakList = peaks;
            return chromatogram;
        }

        [Theory]
        [InlineData(BackgroundSourceType.PeakStart)]
        [InlineData(BackgroundSourceType.PeakEnd)]
        public void SubtractsTheBackgroundBesideAPeakUpToTheNeighbouringPeak(BackgroundSourceType source)
        {
            double[][] counts = { new double[] { 10, 1 }, new double[] { 20, 1 }, new double[] { 100, 1 }, new double[] { 40, 1 }, new double[] { 80, 1 } };
            using (SampleFolder sample = new SampleFolder().WriteIcpData(new[] { 0.1, 0.2, 0.3, 0.4, 0.5 }, counts))
            using (DA access = new DA())
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                PSetPeakSpectrumExtraction apse = new PSetPeakSpectrumExtraction();
                apse.UseApexScan = true;
                apse.MsBackgroundSource = source;

                ISpectrum spectrum = Assert.Single(data.ReadSpectrum(apse, new PSetExtractSpectrum(), ThreePeaks(), null, 1));

                // Apex scan 100 less the mean of the scans at 0.2 and 0.3 (left) or 0.4 and 0.5 (right).
                Assert.Equal(40.0, spectrum.XYStore.GetY(0));
            }
        }

        [Fact]
        public void ASpectrumReadByScanAfterAPeakSpectrumHasNoPeakId()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            using (DA access = new DA())
            {
                IDataAccess data = access;
                data.OpenDataFile(sample.Path);
                PSetPeakSpectrumExtraction apse = new PSetPeakSpectrumExtraction();
                apse.UseApexScan = true;
                Func<ISpectrum>[] reads = { () => data.ReadSpectrum(SpecType.MassSpectrum, new[] { 1 })[0], () => data.ReadSpectrum(0, false) };
                foreach (Func<ISpectrum> read in reads)
                {
                    Assert.Equal(1, Assert.Single(data.ReadSpectrum(apse, new PSetExtractSpectrum(), ThreePeaks(), null, 1)).PeakId);

                    Assert.Equal(0, read().PeakId);
                }
            }
        }

        private sealed class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double value) { return 0; }
        }
    }
}
