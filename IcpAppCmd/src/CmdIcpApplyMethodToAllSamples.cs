using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Batch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Batch;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpApplyMethodToAllSamples(batchId)": the edited method (its batch-wide settings and its
    /// semi-quant settings) is applied to every sample of the batch. The open batch then drops the
    /// results of the previous method; when the method gained or lost elements it is reopened so
    /// that its samples hold the new ones. A command run on another context than the open batch's
    /// passes updateActiveBatch false.
    /// </summary>
    [CommandClass("IcpApplyMethodToAllSamples")]
    public sealed class CmdIcpApplyMethodToAllSamples : IcpAppCommandBase
    {
        private short m_batchId;
        private bool m_updateActiveBatch;

        [CommandEntry]
        public CmdIcpApplyMethodToAllSamples(AppCommandContext context, short batchId)
            : this(context, batchId, true)
        {
        }

        public CmdIcpApplyMethodToAllSamples(AppCommandContext context, short batchId, bool updateActiveBatch)
            : base(context)
        {
            m_batchId = batchId;
            m_updateActiveBatch = updateActiveBatch;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            bool elemAdded = false;
            MethodSetupSession.GetInstance(Context).IcpApplyMethodToAllSamples(m_batchId, ref elemAdded);
            foreach (QuantitationDataSet.BatchRow row in Context.BatchDataSet.Batch.Select(string.Format("BatchID={0}", m_batchId)))
            {
                MethodSetupSession.GetInstance(Context).ApplyBatchWideSettingsToSample(row);
            }
            SemiQMethodSetupSession.GetInstance(Context).IcpApplyMethodToAllSamples(m_batchId);

            Batch activeBatch = BatchAnalysisContext.CurrentBatch;
            if (m_updateActiveBatch && activeBatch != null && activeBatch.BatchID == m_batchId)
            {
                if (elemAdded)
                {
                    bool noQCDataSet = activeBatch.BatchQCDataSetWrapper == null;
                    BatchAnalysisContext.CloseBatch();
                    activeBatch = BatchAnalysisContext.OpenBatch(Context, m_batchId, noQCDataSet);
                }
                activeBatch.ClearResults();
                activeBatch.SetForceAnalyzeInClearResults();
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_batchId };
        }
    }

    /// <summary>
    /// "IcpClearResults()": the results of the open batch are cleared (its outlier flags with
    /// them), and the next analysis runs in full.
    /// </summary>
    [CommandClass("IcpClearResults")]
    public sealed class CmdIcpClearResults : IcpAppCommandBase
    {
        [CommandEntry]
        public CmdIcpClearResults(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            Batch activeBatch = BatchAnalysisContext.GetActiveBatch();
            activeBatch.ClearResults();
            activeBatch.SetForceAnalyzeInClearResults();
            IcpOutlierDetector.GetInstance(Context.BatchDataSet).ClearCache();
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { };
        }
    }
}
