using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SampleData;
using Xunit;

namespace QuantCommands.Tests
{
    /// <summary>
    /// The quant application commands on a batch in a temp folder. One class, so the tests run one
    /// after the other: the analysis context holds one open batch.
    /// </summary>
    public sealed class QuantCommandsTests : IDisposable
    {
        private readonly string m_folder;
        private readonly List<SampleFolder> m_samples = new List<SampleFolder>();

        public QuantCommandsTests()
        {
            m_folder = Path.Combine(Path.GetTempPath(), "QuantCommandsTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            m_samples.ForEach(sample => sample.Dispose());
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ABatchIsCreatedSavedAndOpenedAndASampleAttributeIsChangedAndUndone()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short created = (short)new CmdNewBatchTable(context, m_folder, "test.batch.xml").Execute();
                new SampleRowId(created, 0).AddRowTo(context.BatchDataSet);
                context.BatchDataSet.Batch.FindByBatchIDSampleID(created, 0).DataFileName = "Std1.d";
                new CmdSaveBatchTable(context, created).Execute();
                new CmdCloseBatchTable(context, created).Execute();
                Assert.Equal(0, context.BatchFiles.Count);
            }

            using (AppCommandContext context = new AppCommandContext())
            {
                CmdOpenBatchTable open = new CmdOpenBatchTable(context, m_folder, "test.batch.xml");
                short batchId = (short)open.Execute();
                Assert.Equal(batchId, BatchAnalysisContext.CurrentBatch.BatchID);
                // The command's description (and audit entry) names the file that was opened.
                string path = context.BatchDataSet.GetFullBatchFilePath(batchId);
                Assert.Contains(path, open.ActionString);
                Assert.Equal(path, BatchFile.GetFullBatchPath(Path.Combine(m_folder, BatchDataSet.QuantResultsDir), "test.batch.xml"));
                QuantitationDataSet.BatchRow sample = context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, 0);
                Assert.NotNull(sample);

                new CmdSetSampleAttribute(context, batchId, 0, "SampleName", "Std1").Execute();
                Assert.Equal("Std1", sample.SampleName);

                context.Undo();
                Assert.True(sample.IsSampleNameNull());
            }
        }

        private sealed class AcquiredCompound : IAcquisitionCompound
        {
            public string Name { get { return "Co"; } }
            public bool IsISTD { get { return false; } }
            public double PrecursorIonMZ { get { return 59.0; } }
            public List<double> ProductIonMZs { get { return new List<double>(); } }
            public IScanElement GetScanElement(double mz) { return null; }
        }

        [Fact]
        public void ACompoundTakenFromTheAcquisitionKeepsItsScanType()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                QuantitationDataSet.TargetCompoundRow row = context.MethodDataSet.AddCompoundFromAcquisition(
                    new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, 0),
                    new TimeSegment(1, 0.0, 5.0), new AcquiredCompound(), 59.0, 2.5);
                Assert.Equal(ScanType.Ms1Scan.ToString(), row.ScanType);
                Assert.Equal(1, row.TimeSegment);
            }
        }

        [Fact]
        public void CalibrationFromTheCalibrationSamplesGivesTheConcentrationOfASample()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = CalibratedBatch(context);

                QuantitationDataSet.PeakRow peak = PrimaryPeak(context, batchId, 3);
                Assert.Equal(1.0, peak.RetentionTime, 2);
                Assert.Equal(15.0, peak.CalculatedConcentration, 1);
                Assert.Equal(BatchState.DataAnalyzed, context.BatchFiles[batchId].BatchAttributes.BatchState);
            }
        }

        [Fact]
        public void AManualIntegrationIsQuantitatedAndCleared()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = CalibratedBatch(context);
                double area = PrimaryPeak(context, batchId, 3).Area;

                // Only the top of the peak, above a baseline at half its height.
                new CmdManuallyIntegratePeak(context, batchId, 3, 0, 0.95, 750.0, 1.05, 750.0).Execute();
                QuantitationDataSet.PeakRow manual = PrimaryPeak(context, batchId, 3);
                Assert.True(manual.ManuallyIntegrated);
                Assert.InRange(manual.Area, 0.1 * area, 0.5 * area);
                Assert.Equal(15.0 * manual.Area / area, manual.CalculatedConcentration, 1);

                new CmdClearManualIntegration(context, batchId, 3, 0).Execute();
                QuantitationDataSet.PeakRow cleared = PrimaryPeak(context, batchId, 3);
                Assert.False(cleared.ManuallyIntegrated);
                Assert.Equal(area, cleared.Area, 6);
            }
        }

        [Fact]
        public void CleaningUpTheCalibrationTableCombinesTheReplicatesOfALevel_BesideALevelWithoutAName()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                CalibratedBatch(context);
                MethodDataSet method = context.MethodDataSet;
                method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, 0, 3),
                    CalibrationType.StandardCurve, "L1", 10.0);
                method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, 0, 4),
                    CalibrationType.StandardCurve, null, 80.0);
                // The two replicates of L1 read 1000 and 1200.
                foreach (QuantitationDataSet.CalibrationRow level in method.Calibration.Select("LevelName='L1'"))
                {
                    level.LevelResponse = level.LevelID == 0 ? 1000.0 : 1200.0;
                    level.LevelResponseFactor = 0.01;
                }

                new CmdCleanUpCalibrationTable(context, 0).Execute();
                Assert.Equal(4, method.Calibration.Select("CompoundID=0").Length);
                Assert.Equal(1100.0, ((QuantitationDataSet.CalibrationRow)method.Calibration.Select("LevelName='L1'")[0]).LevelResponse, 6);
            }
        }

        private static QuantitationDataSet.PeakRow PrimaryPeak(AppCommandContext context, short batchId, short sampleId)
        {
            return context.BatchDataSet.FindPrimaryPeak(context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, 0));
        }

        /// <summary>
        /// A batch of calibration samples of 10, 20 and 40 (peak heights 1000, 2000, 4000) and a
        /// sample of height 1500, with a method of one compound, applied, integrated and calibrated.
        /// </summary>
        private short CalibratedBatch(AppCommandContext context)
        {
            short batchId = (short)new CmdNewBatchTable(context, m_folder, "cal.batch.xml").Execute();
            AddSample(context, batchId, 0, "Calibration", "L1", 1000);
            AddSample(context, batchId, 1, "Calibration", "L2", 2000);
            AddSample(context, batchId, 2, "Calibration", "L3", 4000);
            AddSample(context, batchId, 3, "Sample", null, 1500);
            MethodDataSet method = context.MethodDataSet;
            method.BeginChange();
            QuantitationDataSet.TargetCompoundRow compound = method.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = MethodDataSet.BatchID;
            compound.SampleID = MethodDataSet.SampleID;
            compound.CompoundID = 0;
            compound.CompoundName = "A";
            compound.ISTDFlag = false;
            compound.MZ = 100.0;
            compound.RetentionTime = 1.0;
            MethodDataSet.InitTargetCompoundRow(compound);
            method.TargetCompound.AddTargetCompoundRow(compound);
            method.EndChange();
            string[] levels = { "L1", "L2", "L3" };
            for (short level = 0; level < 3; level++)
            {
                method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, 0, level),
                    CalibrationType.StandardCurve, levels[level], 10.0 * (1 << level));
            }

            new CmdStartMethodEditing(context).Execute();
            new CmdApplyMethodToAllSamples(context, batchId).Execute();
            new CmdIntegrate(context, batchId).Execute();
            new CmdCalibrate(context, batchId, false).Execute();
            return batchId;
        }

        /// <summary>
        /// A sample whose data folder holds one Gaussian peak of m/z 100 at 1 min (sigma 0.03 min,
        /// over a small baseline) in full scans of m/z 99 to 101 from 0 to 2 min.
        /// </summary>
        private void AddSample(AppCommandContext context, short batchId, short sampleId, string type, string level, double height)
        {
            SampleFolder folder = new SampleFolder();
            m_samples.Add(folder);
            int n = 201;
            double[] times = new double[n];
            int[] cycles = new int[n];
            double[] tics = new double[n];
            float[][] spectra = new float[n][];
            for (int i = 0; i < n; i++)
            {
                times[i] = 0.01 * i;
                cycles[i] = i + 1;
                float y = (float)(height * Math.Exp(-Math.Pow(times[i] - 1.0, 2) / (2 * 0.03 * 0.03)) + (i * 7919 % 100) / 100.0);
                spectra[i] = new float[] { 0f, y, 0f };
                tics[i] = y;
            }
            folder.Write(times, cycles, tics, 99.0, 1.0, spectra);

            new SampleRowId(batchId, sampleId).AddRowTo(context.BatchDataSet);
            context.BatchDataSet.BeginChange();
            QuantitationDataSet.BatchRow row = context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
            row.DataPathName = Path.GetDirectoryName(folder.Path);
            row.DataFileName = Path.GetFileName(folder.Path);
            row.SampleType = type;
            if (level != null)
            {
                row.LevelName = level;
            }
            context.BatchDataSet.EndChange();
        }
    }
}
