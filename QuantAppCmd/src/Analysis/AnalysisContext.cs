using System.IO;
using System.Data;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// Detailed context info for analysis
    /// </summary>
    public sealed class AnalysisContext
    {
        /// <summary>
        /// Owns a detached copy of the batch data taken when the context is built; queries on the
        /// copy never touch the live batch, while results go back only through MergeBatchDataSet.
        /// </summary>
        AppCommandContext commandContext;
        QuantitationDataSet dataset;

        internal AnalysisContext(AppCommandContext context)
        {
            commandContext = context;

            //
            // Clone the batch data for analysis
            //

            dataset = new QuantitationDataSet();

            // Wipe out all the column expressions
            foreach (DataTable table in dataset.Tables)
            {
                foreach (DataColumn col in table.Columns)
                {
                    // Expressions are cleared before loading so computed columns are not
                    // re-evaluated or rejected when values arrive from XML.
                    col.Expression = null;
                }
            }

            using (MemoryStream stream = new MemoryStream())
            {
                // The live batch is serialized to XML and read back, so the analysis dataset
                // shares no rows with it; later edits to the batch are not seen here.
                commandContext.BatchDataSet.WriteXml(stream);

                // The stream must be rewound after writing, or ReadXml would start at the end and
                // load nothing.
                stream.Position = 0;

                dataset.EnforceConstraints = false;

                // Begin/EndLoadData is a many times faster than setting
                // EnforceConstraints = false
                foreach (DataTable table in dataset.Tables)
                {
                    table.BeginLoadData();
                }

                // Constraints stay off while loading, so rows may arrive in any table order
                // without failing foreign-key checks.
                dataset.ReadXml(stream);
                // AcceptChanges marks every loaded row as unchanged, so the copy starts with no
                // pending edits of its own.
                dataset.AcceptChanges();

                foreach (DataTable table in dataset.Tables)
                {
                    table.EndLoadData();
                }

                // Turning constraints back on checks the whole loaded copy and throws if the data
                // breaks a constraint.
                dataset.EnforceConstraints = true;        
            }
        }

        /// <summary>
        /// Holds nothing to release; the dataset copy is not disposed here.
        /// </summary>
        internal void Dispose()
        {
        }

        /// <summary>
        /// Get a copy of the batch dataset for analysis.
        /// Any query on this DataSet will not affect the current dataset context.
        /// </summary>
        public QuantitationDataSet BatchDataSet
        {
            get { return dataset; }
        }

        /// <summary>
        /// Get the full path to a data file in the batch (e.g. MSD file full path)
        /// </summary>
        /// <param name="batchId">Batch ID of the data file</param>
        /// <returns>full path to the data file</returns>
        public string GetBatchFilePath(short batchId)
        {
            // Reads the live batch, not the copy, so the path follows the current batch row for
            // this ID.
            BatchFile batchFile = commandContext.BatchDataSet.BatchFiles[batchId];

            // Return path to the data file
            return Path.GetFullPath(batchFile.DataPath + "/" + batchFile.FileName);
        }

        /// <summary>
        /// Get a chromatogram of a compound
        /// </summary>
        /// <param name="batchId">Batch ID</param>
        /// <param name="sampleId">Sample ID</param>
        /// <param name="compoundId">Compound ID</param>
        /// <returns>Chromatogram</returns>
        public IChromatogram GetTargetCompoundChromatogram(short batchId, short sampleId, short compoundId)
        {
            // Each call makes its own navigator and disposes it, so no navigation state carries
            // over between calls.
            using (DataItemNavigator navigator = new DataItemNavigator(commandContext))
            {
                // Change to sample before accessing the compound
                navigator.MoveSample(batchId, sampleId);
                // A compound can only be reached after its sample is selected, so the calls must
                // run in this order.
                navigator.MoveCompound(compoundId);

                // Get the chromatogram
                return navigator.GetTargetCompoundChromatogram();
            }
        }

        /// <summary>
        /// Get a chromatogram of a qualifier
        /// </summary>
        /// <param name="batchId">Batch ID</param>
        /// <param name="sampleId">Sample ID</param>
        /// <param name="compoundId">Compound ID</param>
        /// <param name="qualifierId">Qualifier ID</param>
        /// <returns>Chromatogram</returns>
        public IChromatogram GetTargetQualifierChromatogram(short batchId, short sampleId, short compoundId, short qualifierId)
        {
            using (DataItemNavigator navigator = new DataItemNavigator(commandContext))
            {
                // Change to sample before accessing the compound
                navigator.MoveSample(batchId, sampleId);
                // Change to compound before accessing the qualifier
                navigator.MoveCompound(compoundId);
                // The qualifier is looked up under the compound already selected, so it must come
                // last.
                navigator.MoveQualifier(qualifierId);

                // Get the chromatogram
                return navigator.GetTargetQualifierChromatogram();
            }
        }

        /// <summary>
        /// Merge a dataset into the batch dataset for the given batch ID
        /// </summary>
        /// <param name="dataset">Dataset to merge</param>
        /// <param name="batchId">Batch to merge into</param>
        public void MergeBatchDataSet(QuantitationDataSet dataset, short batchId)
        {
            // Results are merged into the live batch, not into the analysis copy, so BatchDataSet
            // here does not show them.
            commandContext.BatchDataSet.MergeResults(dataset, batchId);
        }

        /// <summary>
        /// Notify the analysis start
        /// </summary>
        /// <param name="totalSteps">Total number of steps</param>
        public void NotifyAnalysisStart(int totalSteps)
        {
            // -1 marks the field that does not apply: here the current step, since only the total
            // is known.
            commandContext.OnAnalysisStart(new AnalysisEventArgs(totalSteps, -1));
        }

        /// <summary>
        /// Notify a step in analysis
        /// </summary>
        /// <param name="step">Current step</param>
        public void NotifyAnalysisStep(int step, string analysisTarget)
        {
            // -1 for the total means only the step and its target are reported.
            commandContext.OnAnalysisStep(new AnalysisEventArgs(-1, step, analysisTarget));
        }

        /// <summary>
        /// Notify the analysis end
        /// </summary>
        public void NotifyAnalysisEnd()
        {
            // Both counts are -1 since the end notice carries no progress.
            commandContext.OnAnalysisEnd(new AnalysisEventArgs(-1, -1));
        }
    }
}
