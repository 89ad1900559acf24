using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the ImportStdFromBatch command. 
    /// </summary>
    [CommandClass("ImportStdFromBatch")]
    public sealed class CmdImportStdFromBatch : IcpAppCommandBase
    {
        private string pathName;
        private short m_batchId;
        private bool m_askForOverwrite;

        /// <summary>
        /// The constructor of the ImportStdFromBatch command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="path">The path string.</param>
        /// <param name="batchId">The batch ID</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdImportStdFromBatch(AppCommandContext context, string path, short batchId)
            : base(context)
        {
            // Construct the Command
            pathName = path;
            m_batchId = batchId;
            // The short overload asks before overwriting by default.
            m_askForOverwrite = true;
        }
        /// <summary>
        /// The constructor of the ImportStdFromBatch command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="path">The path string.</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="askForOverwrite">the flag of ask for overwrite</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdImportStdFromBatch(AppCommandContext context, string path, short batchId, bool askForOverwrite)
            : base(context)
        {
            // Construct the Command
            pathName = path;
            m_batchId = batchId;
            m_askForOverwrite = askForOverwrite;
        }

        /// <summary>
        /// The type of the ImportStdFromBatch command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {

            List<string> seqCopySamples = new List<string>();
            List<string> seqCopyPathNames = new List<string>();
            Dictionary<string, short> stdLevels = null;

            AddSampleExecutor task = new AddSampleExecutor(this.Context, m_batchId);
            BatchFile batch = Context.BatchFiles[m_batchId];
            // A random file under the temp folder holds a snapshot of the method, taken before
            // anything is changed.
            string bkMethodStore = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            
            // The source prefix comes from the active batch's DataPath, not from m_batchId, so the
            // two can point at different batches.
            string m_MethodName = Context.BatchDataSet.BatchFiles[BatchAnalysisContext.GetActiveBatch().BatchID].DataPath;

            // backup qs ref
            QuantitationDataSet.IRDenominatorDataTable backup = IcpAppCmdTools.CacheIRDenominator(
                MethodSetupSession.GetInstance(Context).MethodDataSet);

            // The snapshot is saved before StartAdding, so the finally block can reload it even if
            // adding fails part way.
            MethodSetupSession.GetInstance(Context).MethodDataSet.SaveAs(bkMethodStore);
            try
            {
                task.StartAdding(false);
                string[] cleanPaths = MethodSetupSession.GetInstance(Context).FindStdFiles(pathName, m_askForOverwrite);

                foreach (string stdPath in cleanPaths)
                {
                    // Plain string concatenation with no separator, so each found name has to
                    // carry its own leading separator or the DataPath must end with one.
                    seqCopySamples.Add(m_MethodName + stdPath);
                }

                // stdLevels starts as null and is filled through the ref argument; AddSample
                // receives whatever the copy step leaves in it.
                string[] tmpCopied = MethodSetupSession.GetInstance(Context).SeqCopySamplesToBatch(seqCopySamples.ToArray(), m_batchId, ref stdLevels);

                foreach (string copiedName in tmpCopied)
                {
                    // The copied names are resolved against the target batch's DataPath, which is
                    // not the source path used for copying.
                    seqCopyPathNames.Add(Path.Combine(batch.DataPath, copiedName));
                }

                task.AddSample(seqCopyPathNames, stdLevels);
            }
            finally
            {
                // EndAdding always runs, even when finding, copying or adding throws.
                task.EndAdding(false);
                if (File.Exists(bkMethodStore))
                {
                    // The method is reloaded from the snapshot, which undoes any method changes
                    // made while adding samples; the IR denominators are then put back on top of
                    // it.
                    MethodSetupSession.GetInstance(Context).MethodDataSet.ImportFromFile(bkMethodStore);
                    IcpAppCmdTools.ResotoreIRDenominator(MethodSetupSession.GetInstance(Context).
                        MethodDataSet, backup);
                    // The snapshot is deleted only when it exists, so a failed SaveAs leaves no
                    // file behind to delete.
                    File.Delete(bkMethodStore);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {pathName, m_batchId, m_askForOverwrite};
            return pars; // the constructor parameters
        }

        private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            // Find the row in batch table that contains the method information
            QuantitationDataSet.BatchRow[] batches = (QuantitationDataSet.BatchRow[])batch.Batch.Select();
            // Should only be one row in batch table that describes the source of method
            if (batches.Length == 0)
            {
                return null;
            }
            return batches[0];
        }
    }
}
