/*
 * Creates a new batch table as a method command that reports itself not reversible. Do passes the
 * resolved data path, file name and audit trail flag to the batch data set and returns whatever
 * NewBatchTable returns. The action string shows the combined batch path.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This is a non undoable command to create a new batch of Quant data
    /// </summary>
    [CommandClass("QuantNewBatchTable")]
    public sealed class CmdNewBatchTable : AppCommandBase
    {
        private string dataPath;
        private string fileName;
        private bool auditTrail;

        /// <summary>
        /// This non-entry constructor fixes the audit trail flag to false.
        /// </summary>
        public CmdNewBatchTable(AppCommandContext context, string batchDataPath, string batchFileName)
            : base(context)
        {
            // Only the directory is resolved to a full path. The file name is kept as passed, and
            // BatchFile.GetFullBatchPath combines the two for display.
            this.dataPath = System.IO.Path.GetFullPath(batchDataPath);
            this.fileName = batchFileName;
            this.auditTrail = false;
        }

        [CommandEntry]
        public CmdNewBatchTable(AppCommandContext context, string batchDataPath, string batchFileName, bool auditTrail)
            : base(context)
        {
            this.dataPath = System.IO.Path.GetFullPath(batchDataPath);
            this.fileName = batchFileName;
            this.auditTrail = auditTrail;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override bool Reversible { get { return false; } }
        

        public override object Do()
        {
            // Create Batch file
            return this.Context.BatchDataSet.NewBatchTable(this.dataPath, this.fileName, this.auditTrail);
        }

        public override object[] GetParameters()
        {
            return new object[] {dataPath, fileName, auditTrail};
        }


        public override string GetActionString()
        {
            string batchFullPath = BatchFile.GetFullBatchPath(dataPath, fileName);

            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdNewBatch, batchFullPath);
        }
    }
}
