using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.IO;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Command to open Batch Table DataSet.
    /// </summary>
    [CommandClass("IcpOpenBatchTable")]
    public sealed class CmdIcpOpenBatchTable : IcpAppCommandBase
    {
        #region constructor

        /// <summary>
        /// Constructor for class CmdIcpOpenBatchTable.
        /// </summary>
        /// <param name="context">AppCommandContext object</param>
        /// <param name="batchDataPath">file path to table.xml (or alias for database)</param>
        /// <param name="batchFileName">file name of table.xml</param>
        /// <param name="isReadOnly">flag indicating if the table is open as readonly</param>
        [CommandEntryAttribute()]
        public CmdIcpOpenBatchTable(AppCommandContext context, string batchDataPath, string batchFileName, bool isReadOnly)
            : base(context)
        {
            // Path.GetFullPath resolves a relative path against the process working directory at
            // construction time, so the stored and replayed path is absolute; it throws for a
            // null, empty or malformed path before the command ever runs.
            dataPath = Path.GetFullPath(batchDataPath);
            fileName = batchFileName;
            readOnly = isReadOnly;
            dontChkQC = false;
        }

        /// <summary>
        /// Constructor for class CmdIcpOpenBatchTable.
        /// </summary>
        /// <param name="context">AppCommandContext object</param>
        /// <param name="batchDataPath">file path to table.xml (or alias for database)</param>
        /// <param name="batchFileName">file name of table.xml</param>
        /// <param name="isReadOnly">flag indicating if the table is open as readonly</param>
        /// <param name="dontCheckQCDataSetExiatance">flag of dont check QCDataSet exiatance.</param>
        public CmdIcpOpenBatchTable(AppCommandContext context, string batchDataPath, string batchFileName, bool isReadOnly, bool dontCheckQCDataSetExiatance)
            : base(context)
        {
            dataPath = Path.GetFullPath(batchDataPath);
            fileName = batchFileName;
            readOnly = isReadOnly;
            // Only this overload can skip the QC data set check; the other constructors always
            // leave it enabled.
            dontChkQC = dontCheckQCDataSetExiatance;
        }

        /// <summary>
        /// Constructor for class CmdIcpOpenBatchTable by Custom Command Server.
        /// </summary>
        /// <param name="context">AppCommandContext object</param>
        /// <param name="batchDataPath">file path to table.xml (or alias for database)</param>
        /// <param name="batchFileName">file name of table.xml</param>
        public CmdIcpOpenBatchTable(AppCommandContext context, string batchDataPath, string batchFileName)
            : this(context, batchDataPath, batchFileName, false)
        { }

        #endregion

        /// <summary>
        /// Gets, the type of the command.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Gets an indicator of whether the command can be undone
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Override implementaion to open batch
        /// </summary>
        public override object Do()
        {
            // The analysis-mode guard runs only when the chromatography option is absent; with it
            // installed, batches of any mode are opened without this check.
            if (!OptionUtils.IsChromatoInstalled())
            {
                string batch_path = Path.Combine(dataPath, BatchDataSet.QuantResultsDir);
                batch_path = Path.Combine(batch_path, fileName);
                // in case of chromato but current is elementsd

                if (Icpms.DataAnalysis.MethodSetupSession.GetAnalysisModeofBatch(batch_path) == AnalysisMode.Chromatogram.ToString())
                {
                    // Throwing before OpenBatchTable means a chromatography batch is never loaded
                    // into the batch data set on an install that lacks the option.
                    throw new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException(string.Format(Properties.Resources.Msg_CannotOpenBatchChrom, batch_path));
                }

            }
            // The returned ID is used for every later step here, for the caller's result, and to
            // index BatchFiles.
            short batchId = Context.BatchDataSet.OpenBatchTable(dataPath, fileName, readOnly);
            BatchAnalysisContext.OpenBatch(Context, batchId, dontChkQC);

            // State is compared as strings, so both sides go through ToString before matching
            // Processed or Outdated.
            BatchAttributes attr = Context.BatchDataSet.BatchFiles[batchId].BatchAttributes;
            // Outlier flags are recomputed only for batches that already hold results; new or
            // unprocessed batches skip this work.
            if ((BatchState.DataAnalyzed.ToString() == attr.BatchState.ToString()) || (BatchState.ActiveAnalysis.ToString() == attr.BatchState.ToString()))
            {
                // The global SQ parameters stay open only for UpdateAll, and the finally block
                // closes them even when UpdateAll throws.
                try
                {
                    IcpOutlierDetector.GetInstance(Context.BatchDataSet).OpenSQGlaobParam();
                    IcpOutlierDetector.GetInstance(Context.BatchDataSet).UpdateAll();
                }
                finally
                {
                    IcpOutlierDetector.GetInstance(Context.BatchDataSet).CloseSQGlaobParam();
                }
            }
            // The data access cache is cleared after every open so that nothing cached from an
            // earlier batch is read for this one.
            IcpDataAccess.ClearCache();

            return batchId;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>CmdIcpOpenBatchTable parameters, target batch datapath, batchFilename, readonly, dontchkQC.</returns>
        public override object[] GetParameters()
        {
            // The order here follows the five-argument constructor minus the context, so a replay
            // sees the same arguments.
            return new object[] { dataPath, fileName, readOnly, dontChkQC };
        }

        #region Private Fields
        /// <summary>
        /// Data path.
        /// </summary>
        private string dataPath;

        /// <summary>
        /// File name.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Indicator of if batch table is read-only.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Do not check QCDataSet exiatance. *See Mantis #9165
        /// </summary>
        private bool dontChkQC;
        #endregion
    }
}
