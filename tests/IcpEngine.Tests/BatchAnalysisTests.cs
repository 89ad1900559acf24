using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace IcpEngine.Tests
{
    public sealed class BatchAnalysisTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "BatchAnalysisTests_" + Guid.NewGuid().ToString("N"));

        public BatchAnalysisTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            Directory.Delete(m_folder, true);
        }

        // A spectrum sample of 63Cu with the given CPS and the method's two calibration levels (1 and 3);
        // a standard names its level.
        private static void AddSample(QuantitationDataSet ds, short batchId, short sampleId, string type, string level, double cps)
        {
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = batchId;
            sample.SampleID = sampleId;
            sample.SampleName = "S" + sampleId;
            sample.SampleType = type;
            sample.DataModeOfSample = "Spectrum";
            sample.AnalysisMode = "Spectrum";
            sample.CalibrationExecutionOrder = "ByLevel";
            sample.CalibrationMethod = "External";
            sample.BkgndSubtractionMode = "Point";
            sample.Disabled = false;
            sample.VISFit = "PointToPoint";
            sample.DataFileName = "S" + sampleId + ".d";
            sample.AcqDateTime = new DateTime(2020, 1, 1, 8, sampleId, 0);
            sample.CalibrationID = 0;
            if (level != null)
                sample.LevelName = level;
            ds.Batch.AddBatchRow(sample);

            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = batchId;
            compound.SampleID = sampleId;
            compound.CompoundID = 1;
            compound.CompoundName = "Cu";
            compound.MZ = 63;
            compound.TuneStep = 1;
            compound.ISTDFlag = false;
            compound.CompoundType = "Target";
            compound.ISTDMZ = "";
            compound.FQUsedFlag = true;
            compound.CurveFit = "fitLinear";
            compound.CurveFitWeight = "weightEqual";
            compound.CurveFitOrigin = "originIgnore";
            ds.TargetCompound.AddTargetCompoundRow(compound);

            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = batchId;
            peak.SampleID = sampleId;
            peak.CompoundID = 1;
            peak.PeakID = 0;
            peak.CPS = cps;
            peak.Reject = false;
            peak.DetectorMode = "Pulse";
            ds.Peak.AddPeakRow(peak);

            double[] concs = { 1.0, 3.0 };
            for (short l = 0; l < 2; l++)
            {
                QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();
                row.BatchID = batchId;
                row.SampleID = sampleId;
                row.CalibrationID = 0;
                row.CompoundID = 1;
                row.LevelID = (short)(l + 1);
                row.LevelName = (l + 1).ToString();
                row.LevelConcentration = concs[l];
                row.LevelEnable = true;
                ds.Calibration.AddCalibrationRow(row);
            }
        }

        [Fact]
        public void AnalyzingTheBatchCalibratesOnTheStandardsAndGivesTheSampleConcentration()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                BatchDataSet ds = context.BatchDataSet;
                short batchId = (short)ds.NewBatchTable(m_folder, "test.batch.xml", false);
                AddSample(ds, batchId, 1, "CalStd", "1", 1000.0);
                AddSample(ds, batchId, 2, "CalStd", "2", 3000.0);
                AddSample(ds, batchId, 3, "Sample", null, 2000.0);

                // The batch's QC file puts the CalStd sample type in the calibration category.
                QCConfigDataSet qc = new QCConfigDataSet();
                QCConfigDataSet.QCGroupRow group = qc.QCGroup.NewQCGroupRow();
                group.GroupID = 0;
                group.GroupName = "";
                qc.QCGroup.AddQCGroupRow(group);
                QCConfigDataSet.QCSampleRow calStd = qc.QCSample.NewQCSampleRow();
                calStd.GroupID = 0;
                calStd.QCSampleID = 0;
                calStd.ShortName = "CalStd";
                calStd.Category = "Calib";
                qc.QCSample.AddQCSampleRow(calStd);
                qc.WriteXml(QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(ds.BatchFiles[batchId].BatchFilePath));

                Batch batch = BatchAnalysisContext.OpenBatch(context, batchId);
                batch.IcpAnalyze(-1, false, false);

                QuantitationDataSet.PeakRow peak = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(batchId, 3, 1, 0);
                Assert.Equal(2.0, peak.CalculatedConcentration, 6);
            }
        }
    }
}
