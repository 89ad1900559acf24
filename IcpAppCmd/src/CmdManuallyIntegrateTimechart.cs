using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the ManuallyIntegrateTimechart command. 
    /// </summary>
    [CommandClass("ManuallyIntegrateTimechart")]
    public sealed class CmdManuallyIntegrateTimechart : IcpAppCommandBase
    {

        /// <summary>
        /// Batch, sample and compound together name one compound result; GetParameters splits them
        /// back out in constructor order.
        /// </summary>
        private TargetCompoundRowId m_compoundRowId;
        private double m_xStart;
        private double m_xEnd;
        private int m_numCorrection;

        /// <summary>
        /// The constructor of the ManuallyIntegrateTimechart command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="batchId">the batch Id to spicify the sample</param>
        /// <param name="sampleId">the sample Id to spicify the time chart data source</param>
        /// <param name="compoundId">the compound Id to spicify the rsult of the compound</param>
        /// <param name="xStart">the start point for the data</param>
        /// <param name="xEnd">the end point for the data</param>
        /// <param name="numCorrection">the number of the masses correct</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdManuallyIntegrateTimechart(AppCommandContext context, short batchId, short sampleId, short compoundId, Double xStart,
            Double xEnd, int numCorrection)
            : base(context)
        {
            // Construct the Command
            m_compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            m_xStart = xStart;
            m_xEnd = xEnd;
            m_numCorrection = numCorrection;
        }

        /// <summary>
        /// The type of the ManuallyIntegrateTimechart command. 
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
            Batch activeBatch = BatchAnalysisContext.GetActiveBatch();
            
            try
            {
                // Manual integration is opened before the batch is marked dirty, and the finally
                // block always closes it, even when the compound lookup throws.
                activeBatch.BeginManualIntegration();
                // The batch named by the row id is marked dirty, but the manual integration runs
                // on the active batch.
                Context.SetBatchDirty(m_compoundRowId.BatchId, true);
                Compound compound = BatchAnalysisContext.GetCompound(m_compoundRowId);
                compound.IcpManualIntegrateTimechart(m_xStart, m_xEnd, m_numCorrection);
                return null;
            }
            finally
            {
                activeBatch.EndManualIntegration();
            }
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {m_compoundRowId.BatchId, m_compoundRowId.SampleId, m_compoundRowId.CompoundId, m_xStart, m_xEnd, m_numCorrection};
            return pars; // the constructor parameters
        }

    }
}
