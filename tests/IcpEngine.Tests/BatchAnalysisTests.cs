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

        [Fact]
        public void AnalyzingTheBatchCalibratesOnTheStandardsAndGivesTheSampleConcentration()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                BatchDataSet ds = context.BatchDataSet;
                short batchId = (short)ds.NewBatchTable(m_folder, "test.batch.xml", false);
                // 63Cu alone, calibrated on 1 and 3 ppb.
                double[] levels = { 1.0, 3.0 };
                IcpBatch.AddCalibratedSample(ds, batchId, 1, "CalStd", "1", null, 1000.0, levels);
                IcpBatch.AddCalibratedSample(ds, batchId, 2, "CalStd", "2", null, 3000.0, levels);
                IcpBatch.AddCalibratedSample(ds, batchId, 3, "Sample", null, null, 2000.0, levels);

                // The batch's QC file puts the CalStd sample type in the calibration category.
                QCConfigDataSet qc = new QCConfigDataSet();
                QCConfigDataSet.QCGroupRow group = qc.QCGroup.NewQCGroupRow();
                group.GroupID = 0;
                group.GroupName = "";
                qc.QCGroup.AddQCGroupRow(group);
                QCConfigDataSet.QCSampleRow calStd = qc.QCSample.NewQCSampleRow();
                calStd.GroupID = 0;
                calStd.QCSampleID = 0;
                calStd.ShortName = calStd.FullName = "CalStd";
                calStd.Suffix = "CS";
                calStd.Category = "Calib";
                calStd.CountAsSample = false;
                qc.QCSample.AddQCSampleRow(calStd);
                qc.WriteXml(QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(ds.BatchFiles[batchId].BatchFilePath));

                Batch batch = BatchAnalysisContext.OpenBatch(context, batchId);
                batch.IcpAnalyze(-1, false, false);

                QuantitationDataSet.PeakRow peak = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(batchId, 3, 2, 0);
                Assert.Equal(2.0, peak.CalculatedConcentration, 6);
            }
        }
    }
}
