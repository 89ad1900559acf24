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

        private sealed class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double value) { return 0; }
        }
    }
}
