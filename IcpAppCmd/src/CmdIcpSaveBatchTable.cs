/*
 * Saves the batch table for the stored batch ID, then increments the active batch's data version
 * and saves its QC dataset if one exists. The batch ID only selects the table to save. The version
 * bump and the QC save act on whatever batch BatchAnalysisContext reports as active.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpSaveBatchTable.
    /// </summary>
    [CommandClass("IcpSaveBatchTable")]
    public sealed class CmdIcpSaveBatchTable : IcpAppCommandBase
    {
		#region Fileds, Constructors
        /// <summary>
        /// Target batch ID.
        /// </summary>
        private short batchId;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="id">target batchID.</param>
        [CommandEntry()]
        public CmdIcpSaveBatchTable(AppCommandContext context, short id)
            : base(context)
        {
            this.batchId = id;
        }
        #endregion

        /// <summary>
        /// Get command type.
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.InformationModelUpdate;
            }
        }

        /// <summary>
        /// Do this command.
        /// </summary>
        /// <returns>obj value.</returns>
        public override object Do()
        {
            this.Context.BatchDataSet.SaveBatchTable(this.batchId);
            // The version is incremented only after SaveBatchTable returns. If the save throws,
            // the version and the QC data are left untouched.
            BatchAnalysisContext.GetActiveBatch().BatchAttributes.DataVersion++;

            QCDataSetWrapper qcWrapper = BatchAnalysisContext.GetActiveBatch().BatchQCDataSetWrapper;
            // A null wrapper means the active batch has no QC dataset, so only the batch table is
            // saved.
            if (qcWrapper != null)
            {
                qcWrapper.Save();
            }

            return null;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>batchID.</returns>
        public override object[] GetParameters()
        {
            // Reports the batch ID, which matches the constructor's arguments apart from the
            // context.
            return new object[] { this.batchId };
        }
    }
}
