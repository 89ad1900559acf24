using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpAnalysis.Tests;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace ReportGraphics.Tests
{
    /// <summary>
    /// The batch folder of IcpBatchFolder analyzed and saved through the ICP commands (021), as
    /// the Analyze menu and Save do, and the batch's results copied under a report name into its
    /// QuantResults folder, where the report dialog leaves the file the generator reads. Its
    /// compounds are numbered from 0, as the method setup numbers them (45Sc 0, 63Cu 2): the
    /// report positions the navigator on a sample through compound 0. After the analysis the
    /// calibration rows stay with the first sample alone, the one sample where the method setup
    /// keeps a calibration (GetCalibStorageSample).
    /// </summary>
    internal sealed class AnalyzedBatch : IDisposable
    {
        internal const string ReportFile = "S-999report.report.xml";

        internal readonly IcpBatchFolder Batch = new IcpBatchFolder();

        internal AnalyzedBatch()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = (short)context.Execute(new CmdIcpOpenBatchTable(context, Batch.Folder, IcpBatchFolder.BatchFile, false));
                foreach (QuantitationDataSet.TargetCompoundRow compound in context.BatchDataSet.TargetCompound.Select("CompoundID=1"))
                {
                    compound.CompoundID = 0;
                }
                foreach (QuantitationDataSet.TargetCompoundRow compound in context.BatchDataSet.TargetCompound.Select("ISTDCompoundID=1"))
                {
                    compound.ISTDCompoundID = 0;
                }
                // As a batch made from a method and its imported samples holds them (see IcpPanes'
                // PaneHost): the analysis flag, and each sample folder relative to the batch folder.
                foreach (QuantitationDataSet.BatchRow row in context.BatchDataSet.Batch)
                {
                    row.ExecuteAnalysisFlag = true;
                    row.DataPathName = ".";
                }
                context.Execute(new CmdIcpAnalyze(context, batchId, -1, false, true));
                foreach (QuantitationDataSet.CalibrationRow calibration in context.BatchDataSet.Calibration.Select("SampleID>1"))
                {
                    calibration.Delete();
                }
                context.Execute(new CmdIcpSaveBatchTable(context, batchId));
                context.Execute(new CmdIcpCloseBatchTable(context, batchId));
            }
            BatchAnalysisContext.CloseBatch();
            string results = Path.Combine(Batch.Folder, BatchDataSet.QuantResultsDir);
            File.Copy(Path.Combine(results, IcpBatchFolder.BatchFile), Path.Combine(results, ReportFile));
            File.Copy(Path.Combine(results, IcpBatchFolder.BatchFile.Replace(".batch.xml", ".qc.xml")), Path.Combine(results, ReportFile.Replace(".report.xml", ".qc.xml")));
        }

        internal string Output
        {
            get { return Path.Combine(Batch.Root, "REPORTDATA_AllSamples"); }
        }

        public void Dispose()
        {
            Batch.Dispose();
        }
    }
}
