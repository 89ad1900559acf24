/*
 * Connects the batch to an optional script hook. The static constructor asks ComponentManager once
 * for an IScriptableBatch, and each Batch then calls that shared hook, or itself when none is
 * registered. The batch's own _On methods are empty, so in that case the calls do nothing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    using System;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms;

    using Agilent.MassMelvavelmetry.DataAnalysis;

    public partial class Batch: IScriptableBatch
    {
        private AppCommandContext m_commandContext;
        private static IScriptableBatch sBatchScript = null;
        static Batch()
        {
            sBatchScript = (IScriptableBatch)ComponentManager.GetInterface(typeof(IScriptableBatch));
        }

        private IScriptableBatch scriptableBatch;
        private Batch() 
        {
            // All instances share one registered hook; without one, a batch routes the calls to
            // its own empty handlers.
            this.scriptableBatch = sBatchScript == null ? this : sBatchScript;
        }

        #region IScriptableBatch
        public void _OnBatchLoaded(QuantitationDataSet dataSet, Int16 batchId)
        {
        }
        public void _OnBatchAnalysisStarting(QuantitationDataSet dataSet, Int16 batchId)
        {
        }
        public void _OnBatchAnalyzed(QuantitationDataSet dataSet, Int16 batchId)
        {
        }
        #endregion

        #region Internal Call Scriptable
        internal void OnBatchLoaded_()
        {
            this.scriptableBatch._OnBatchLoaded(this.DataSet,this.BatchID);
        }

        void OnBatchAnalysisStarting_()
        {
            this.scriptableBatch._OnBatchAnalysisStarting(this.DataSet, this.BatchID);
        }

        void OnBatchAnalyzed_()
        {
            this.scriptableBatch._OnBatchAnalyzed(this.DataSet, this.BatchID);
        }
        #endregion
    }
}
