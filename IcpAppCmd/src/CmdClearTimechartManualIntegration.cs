using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "ClearTimechartManualIntegration(batchId, sampleId, compoundId)": the manual integration
    /// that ManuallyIntegrateTimechart gave a time-chart compound is taken back.
    /// </summary>
    [CommandClass("ClearTimechartManualIntegration")]
    public sealed class CmdClearTimechartManualIntegration : IcpAppCommandBase
    {
        private TargetCompoundRowId m_compoundRowId;

        [CommandEntry()]
        public CmdClearTimechartManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            m_compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }

        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        public override object Do()
        {
            Batch activeBatch = BatchAnalysisContext.GetActiveBatch();
            try
            {
                activeBatch.BeginClearManualIntegration();
                Context.SetBatchDirty(m_compoundRowId.BatchId, true);
                Compound compound = BatchAnalysisContext.GetCompound(m_compoundRowId);
                compound.IcpClearTimechartManualIntegration();
                activeBatch.SetForceAnalyzeInManuallyIntegrate();
                return null;
            }
            finally
            {
                activeBatch.EndClearManualIntegration();
            }
        }

        public override object[] GetParameters()
        {
            return new object[] { m_compoundRowId.BatchId, m_compoundRowId.SampleId, m_compoundRowId.CompoundId };
        }
    }
}
