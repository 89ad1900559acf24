using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Command class to service application command for quantitation of one sample
    /// </summary>
    [CommandClass("IcpQuantitate")]
    public class CmdIcpQuantitate : IcpAppCommandBase
    {
        /// <summary>
        /// Create command object
        /// </summary>
        /// <param name="context">Command context</param>
        /// <param name="batchId">batch Id</param>
        /// <param name="sampleId">sample Id</param>
        /// <param name="compoundId">compound Id</param>
        [CommandEntry()]
        public CmdIcpQuantitate(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            m_compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }

        /// <summary>
        /// Gets the command type of this command.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Do specific calculations running in deferred mode.
        /// </summary>
        public override object Do()
        {
            // A negative sample ID makes the command do nothing and return null.
            if (0 <= m_compoundRowId.SampleId)
            {
                return QuantitateCompound(m_compoundRowId);
            }
            return null;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>CmdIcpQuantitate parameters, BatchId, SampleId, CompoundId.</returns>
        public override object[] GetParameters()
        {
            return new object[] { m_compoundRowId.BatchId, m_compoundRowId.SampleId, m_compoundRowId.CompoundId };
        }

        #region Private Methods

        /// <summary>
        /// Execute calculations for a compound.
        /// </summary>
        /// <param name="compoundRowId">commpound Row ID</param>
        private object QuantitateCompound(TargetCompoundRowId compoundRowId)
        {
            short batchId = compoundRowId.BatchId;
            // The batch is prepared and checked as active before its Batch object is fetched, the
            // same order CmdIcpAnalyze uses.
            this.Context.PrepareForQuantitation(batchId);
            BatchAnalysisContext.ValidateActiveBatch(batchId);

            Batch activeBatch = BatchAnalysisContext.GetActiveBatch();
            // The batch's analysis mode chooses between the shared and the ICP-specific
            // quantitation, as it does for a full analyze.
            if (activeBatch.GetAnalysisMode() == Icpms.DataAnalysis.AnalysisMode.Chromatogram.ToString())
            {
                activeBatch.Quantitate(compoundRowId.SampleId, compoundRowId.CompoundId);
            }
            else
            {
                activeBatch.IcpQuantitate(compoundRowId.SampleId, compoundRowId.CompoundId);
            }

            this.Context.EndOfBatchQuantitation(batchId);

            return null;
        }

        #endregion
        #region Private Fields
        private TargetCompoundRowId m_compoundRowId;
        #endregion
    }
}
