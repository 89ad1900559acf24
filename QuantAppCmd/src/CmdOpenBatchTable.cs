/*
 * Opens an existing batch table, optionally read-only, as a method command that reports itself not
 * reversible. Do opens the table in the batch data set and registers the resulting batch id with
 * the analysis context. When the batch state is DataAnalyzed or ActiveAnalysis, it also calls
 * UpdateAll on the outlier detector, then returns the id.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This is a non undoable command to open a batch of Quant data
    /// </summary>
    [CommandClass("QuantOpenBatchTable")]
    public sealed class CmdOpenBatchTable : AppCommandBase
    {
        private string dataPath;
        private string fileName;
        private bool readOnly;

        /// <summary>
        /// Delegates to the entry constructor with isReadOnly set to false.
        /// </summary>
        public CmdOpenBatchTable(AppCommandContext context, string batchDataPath, string batchFileName)
            : this(context, batchDataPath, batchFileName, false)
        {
        }

        [CommandEntry]
        public CmdOpenBatchTable(AppCommandContext context, string batchDataPath, string batchFileName
        , bool isReadOnly)
            : base(context)
        {
            this.dataPath = System.IO.Path.GetFullPath(batchDataPath);
            this.fileName = batchFileName;
            this.readOnly = isReadOnly;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override bool Reversible { get { return false; } }
        
        public override object Do()
        {
            // Open Batch file
            short batchId = this.Context.BatchDataSet.OpenBatchTable(this.dataPath, this.fileName, this.readOnly);
            // Uses the id just returned, so the analysis context can only be told after the table
            // is open.
            BatchAnalysisContext.OpenBatch( this.Context, batchId);

            // Example: a batch in DataAnalyzed state gets UpdateAll, while any state other than
            // these two skips it.
            if (BatchState.DataAnalyzed == this.Context.BatchDataSet.BatchFiles[batchId].BatchAttributes.BatchState ||
                BatchState.ActiveAnalysis == this.Context.BatchDataSet.BatchFiles[batchId].BatchAttributes.BatchState)
            {
                OutlierDetector.GetInstance(this.Context.BatchDataSet).UpdateAll();
            }

            return batchId;
        }
        
        public override object[] GetParameters()
        {
            return new object[] {dataPath, fileName, readOnly};
        }

        public override string GetActionString()
        {
            string batchFullPath = BatchFile.GetFullBatchPath(dataPath, fileName);

            // Read-only opens use their own template so the action text shows the mode.
            if (!this.readOnly)
            {
                return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdOpenBatch, batchFullPath);
            }
            else
            {
                return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdOpenBatchReadOnly, batchFullPath);
            }
        }
    }
}
