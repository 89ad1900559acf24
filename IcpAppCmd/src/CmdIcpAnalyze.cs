using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Analyze command is Application Command for Quantitate of all samples.
    /// </summary>
    [CommandClassAttribute("QuantIcpAnalyze")]
    public class CmdIcpAnalyze : IcpAppCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Command Context</param>
        /// <param name="batchId">batch ID</param>
        /// <param name="sampleId">sample ID</param>
        /// <param name="specificOrder">instruct calculation minimally</param>
        /// <param name="force">perform quantitate regardlss of dirty state indicator</param>
        public CmdIcpAnalyze(AppCommandContext context, short batchId, short sampleId, bool specificOrder, bool force)
            : base(context)
        {
            m_batchId = batchId;
            m_sampleId = sampleId;
            m_specificOrder = specificOrder;
            m_force = force;
        }

        /// <summary>
        /// Gets the command type of this command.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Quantitates specific calculations running in deferred mode.
        /// </summary>
        public override object Do()
        {
            //Mantis 4651 & 4639
            if (!AnalyzeChecker)
            {
                // The command quits with no analysis when no batch data set is loaded, when the
                // Batch select fails, or when the only matching batch row has no data file name.
                Trace.WriteLineIf(ts.TraceVerbose, "Analyze is canceled...", CatVerbose);

                return null;
            }
            
            Batch activeBatch = BatchAnalysisContext.GetActiveBatch();
            if (m_force)
            {
                // Forcing is set before UpdateAnalysisOption so that the refreshed options include
                // it.
                activeBatch.SetForceAnalyzeInAnalyze();
            }
            activeBatch.UpdateAnalysisOption();

            // Auto updates are turned off here and the detector updates once, after all the
            // analysis steps have run.
            IcpOutlierDetector.GetInstance(this.Context.BatchDataSet).DisableAutoUpdates();
            if (activeBatch.DoSQ)
            {
                // The SQ global parameters are opened only when SQ runs, and the finally block
                // closes them under the same condition.
                IcpOutlierDetector.GetInstance(this.Context.BatchDataSet).OpenSQGlaobParam();
            }

            this.Context.PrepareForQuantitation(this.m_batchId);
            BatchAnalysisContext.ValidateActiveBatch(this.m_batchId);

            // The third flag is set when either IR or ID is enabled, since both are handled by a
            // single isotope pass.
            activeBatch.IcpNotifyAnalysisStart(activeBatch.DoFQ, activeBatch.DoSQ, activeBatch.DoIR || activeBatch.DoID);
            activeBatch.AnalysisStep = 0;

            try
            {
                bool isChromato = activeBatch.GetAnalysisMode() == Icpms.DataAnalysis.AnalysisMode.Chromatogram.ToString();
                if (activeBatch.DoFQ)
                {
                    // Chromatography batches take the shared Analyze path and every other mode
                    // takes the ICP-specific one; the same choice appears in the non-FQ branch.
                    if (isChromato)
                        activeBatch.Analyze(this.m_sampleId, false, this.m_specificOrder);
                    else
                    activeBatch.IcpAnalyze(this.m_sampleId, false, this.m_specificOrder);
                }

                if (!activeBatch.DoFQ)
                {
                    // With FQ off, a base pass still runs first when SQ, ID or IR is on; the true
                    // argument selects that reduced mode, and specific ordering is never passed on
                    // this path.
                    if (activeBatch.DoSQ || activeBatch.DoID || activeBatch.DoIR)
                    {
                        if (isChromato)
                            activeBatch.Analyze(this.m_sampleId, true, false);
                        else
                        activeBatch.IcpAnalyze(this.m_sampleId, true, false);
                    }
                }
                // SQ IR ID no change
                if (activeBatch.DoSQ)
                {
                    activeBatch.IcpSQAnalyze(this.m_sampleId, this.m_specificOrder);
                }

                if (activeBatch.DoID || activeBatch.DoIR)
                {
                    activeBatch.IcpIsotopeAnalyze(this.m_sampleId, this.m_specificOrder);
                }

                // The QC error check needs both the QC option and a loaded QC data set, so a batch
                // opened without one skips it.
                if (activeBatch.DoQC && activeBatch.BatchQCDataSetWrapper != null)
                {
                    IcpQCErrorDetector.CreateErrorDetector(activeBatch.DataSet, activeBatch.BatchQCDataSetWrapper, this.Context.BatchFiles[activeBatch.BatchID].DataPath).UpdateAll();
                }

                // The outlier cache is cleared before UpdateAll, which keeps outlier states from a
                // previous analysis from surviving a re-analysis.
                IcpOutlierDetector.GetInstance(this.Context.BatchDataSet).ClearCache();
                IcpOutlierDetector.GetInstance(this.Context.BatchDataSet).UpdateAll();
                //Mantis [378] Sampling Order Outlier State y doesn't clear up after re-analyze
                activeBatch.ClearAnalyzeDirtyInAnalyze();
            }
            finally
            {
                // The SQ factor cache is released along with the global parameters, including when
                // analysis throws.
                if (activeBatch.DoSQ)
                {
                    IcpOutlierDetector.GetInstance(this.Context.BatchDataSet).CloseSQGlaobParam();
                    activeBatch.ClearSQFactorCache();
                }

                activeBatch.IcpNotifyAnalysisEnd();
            }

            // This is reached only when analysis succeeds; an exception leaves the batch without
            // the end-of-quantitation call.
            this.Context.EndOfBatchQuantitation(this.m_batchId);

            return null;
        }

        #region Private Methods and Properties

        /// <summary>
        /// Determine if the active batch or the dataset object matches the given batch ID.
        /// </summary>
        private bool AnalyzeChecker
        {
            get
            {
                BatchDataSet quantBatchSet = this.Context.BatchDataSet;
                if (quantBatchSet == null)
                {
                    return false;
                }
                QuantitationDataSet.BatchRow[] thisBatch = null;
                try
                {
                    // The select filter is built from a short, so only a numeric ID reaches the
                    // expression.
                    thisBatch = (QuantitationDataSet.BatchRow[])quantBatchSet.Batch.Select(string.Format("BatchID={0}", this.m_batchId));
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
                }

                // This is null only when the select threw and the exception was logged in the
                // catch above.
                if (thisBatch == null)
                {
                    return false;
                }
                // No match (length 0) and more than one match both still return true; only a lone
                // row with no data file name is rejected.
                if (thisBatch.Length == 1 && thisBatch[0].IsDataFileNameNull())
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>CmdIcpAnalyze parameters, BatchId, SampleId, specificOrder, force.</returns>
        public override object[] GetParameters()
        {
            return new object[] { this.m_batchId, this.m_sampleId, this.m_specificOrder, this.m_force };
        }

        #region Private Fields

        /// <summary>
        /// Specific information for Trace used as base of category
        /// </summary>
        private const string CatBase = "CmdIcpAnalyze";

        /// <summary>
        /// Message category filter for Error
        /// </summary>
        private const string CatError = "[Error]" + CatBase;

        /// <summary>
        /// Message category filter for Verbose
        /// </summary>
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// batch ID
        /// </summary>
        private short m_batchId;

        /// <summary>
        /// sample ID
        /// </summary>
        private short m_sampleId;

        /// <summary>
        /// instruct calculation minimally
        /// </summary>
        private bool m_specificOrder;

        /// <summary>
        /// perform quantitate regardlss of dirty state indicator
        /// </summary>
        private bool m_force;
        #endregion
    }
}
