using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// BatchAnalysisContext opens and close the batch to work on and keeps track
    /// of the current batch.
    /// </summary>
    public static class BatchAnalysisContext
    {
        #region "Members"
        // Category path.
        private const string CatBase = "BatchAnalysis.BatchAnalysisContext";

        // For info message.
        private const string CatInfo = "[INFO] " + CatBase;

        // For error message.
        private const string CatError = "[ERROR] " + CatBase;

        // For warning message.
        private const string CatWarning = "[WARNING] " + CatBase;

        // the current batch
        private static Batch theCurrentBatch;

        // the quant command context
        private static AppCommandContext theCommandContext;
        #endregion

        /// <summary>
        /// Open the analysis context for a batch.
        /// </summary>
        /// <param name="commandContext">The quant command context.</param>
        /// <param name="batchId">The batch ID.</param>
        /// <returns>A reference to the object instance.</returns>
        public static Batch OpenBatch(AppCommandContext commandContext, short batchId)
        {
            // Stored before the batch is built so the Notify methods can reach the host while the
            // batch loads; it is never cleared, not even by CloseBatch.
            theCommandContext = commandContext;
            // Replaces any batch already open without disposing it; call CloseBatch first to
            // release the previous one.
            theCurrentBatch = new Batch(commandContext, commandContext.BatchDataSet, batchId);
            // Runs only after theCurrentBatch is assigned, so code reached from the load step can
            // already see this batch through GetActiveBatch and CurrentBatch.
            theCurrentBatch.OnBatchLoaded_();

            return theCurrentBatch;
        }

        /// <summary>
        /// Open the analysis context for a batch.
        /// </summary>
        /// <param name="commandContext">The quant command context.</param>
        /// <param name="batchId">The batch ID.</param>
        /// <param name="noCheckForQCDataSet">
        /// true if the batch is NOT supposed to have a QC dataset table.
        /// </param>
        /// <returns>A reference to the object instance.</returns>
        public static Batch OpenBatch(AppCommandContext commandContext, short batchId, bool noCheckForQCDataSet)
        {
            theCommandContext = commandContext;
            // Same order as the other overload: store the context, build the batch, then signal
            // that it is loaded.
            theCurrentBatch = new Batch(commandContext, commandContext.BatchDataSet, batchId, noCheckForQCDataSet);
            theCurrentBatch.OnBatchLoaded_();

            return theCurrentBatch;
        }

        /// <summary>
        /// Access the current batch.
        /// </summary>
        /// <returns>The current active batch.</returns>
        public static Batch GetActiveBatch()
        {
            // Callers that can cope with no batch should read CurrentBatch instead, which returns
            // null rather than throwing.
            if (null == theCurrentBatch)
            {
                if (ts.TraceError)
                {
                    Trace.WriteLine("No active batch", CatError);
                }

                // This throws ApplicationException, whereas ValidateActiveBatch throws
                // ApplicationCommandException for the same missing batch.
                throw new System.ApplicationException(Resources.Msg_NoActiveBatch);
            }

            return theCurrentBatch;
        }

        /// <summary>
        /// Gets the current active batch.
        /// </summary>
        /// <value>
        /// The current active batch.
        /// </value>
        public static Batch CurrentBatch
        {
           get
           {
               // Null before the first OpenBatch and after CloseBatch; no check is made here.
               return theCurrentBatch;
           }
        }

        /// <summary>
        /// Close the analysis context.
        /// </summary>
        public static void CloseBatch()
        {
            if (null != theCurrentBatch)
            {
                theCurrentBatch.Dispose();
            }

            // Cleared after Dispose, so a second CloseBatch call does nothing and later lookups
            // report that no batch is active.
            theCurrentBatch = null;
        }

        /// <summary>
        /// Get the compound with the given ID from the current batch/sample.
        /// </summary>
        /// <param name="rowId">The row ID.</param>
        /// <returns>The compound with the specified ID.</returns>
        public static Compound GetCompound(TargetCompoundRowId rowId)
        {
            // Both checks run outside the try, so a null row id, a missing batch or a mismatched
            // batch surfaces with its own message and is not reported as a missing compound.
            ValidateRowId(rowId);
            ValidateActiveBatch(rowId.BatchId);
            try
            {
                // Any failure in the lookup chain, whether a missing sample, a missing compound or
                // a null result along the way, is caught below and reported as a missing compound.
                return theCurrentBatch.GetSample(rowId.SampleId).GetCompound(rowId.CompoundId);
            }
            catch (System.Exception ex)
            {
                // The trace text is fixed English; the message shown to the user comes from the
                // localized resource, and the original exception is kept as the inner exception.
                string error = string.Format(
                    "Cannot find target compound for BatchId={0}, SampleId={1}, CompoundId={2}",
                    rowId.BatchId,
                    rowId.SampleId,
                    rowId.CompoundId);
                Trace.WriteLineIf(ts.TraceError, error, CatError);
                throw new ApplicationCommandException(
                    string.Format(
                    Resources.Msg_CompoundNotFound,
                    rowId.BatchId,
                    rowId.SampleId,
                    rowId.CompoundId),
                    ex);
            }
        }

        /// <summary>
        /// Get the qualifier with the given ID from the current batch/sample.
        /// </summary>
        /// <param name="rowId">The row ID.</param>
        /// <returns>The qualifier with the specified ID.</returns>
        public static QualifierIon GetQualifier(TargetQualifierRowId rowId)
        {
            ValidateRowId(rowId);
            ValidateActiveBatch(rowId.BatchId);
            try
            {
                // The sample and compound lookups share the try block, so a missing sample or
                // compound is reported as a missing qualifier with all four ids.
                Compound compound = theCurrentBatch.GetSample(rowId.SampleId).GetCompound(rowId.CompoundId);
                return compound.GetQualifier(rowId.QualifierId);
            }
            catch (System.Exception ex)
            {
                string error =
                    "Cannot find target qualifier for BatchId={0}, SampleId={1}, CompoundId={2}, QualifierId={3}";
                error = string.Format(
                    error,
                    rowId.BatchId,
                    rowId.SampleId,
                    rowId.CompoundId,
                    rowId.QualifierId);
                Trace.WriteLineIf(ts.TraceError, error, CatError);

                throw new ApplicationCommandException(
                    string.Format(
                    Resources.Msg_TargetQualifierNotFound,
                    rowId.BatchId,
                    rowId.SampleId,
                    rowId.CompoundId,
                    rowId.QualifierId),
                    ex);
            }
        }

        /// <summary>
        /// Perform verification of the given row id. Anything not specific gets checked all the way
        /// through.
        /// </summary>
        /// <param name="rowId">The row id to be validated.</param>
        public static void ValidateRowId(RowIdBase rowId)
        {
            if (null == rowId)
            {
                Trace.WriteLineIf(ts.TraceError, "Null RowId", CatError);
                // Only null is rejected; the ids inside the row are not checked here.
                throw new ApplicationCommandException(Resources.Msg_NullRowID);
            }
        }

        /// <summary>
        /// Validate the active batch.
        /// </summary>
        /// <param name="batchId">The batch ID.</param>
        public static void ValidateActiveBatch(short batchId)
        {
            if (null == theCurrentBatch)
            {
                throw new ApplicationCommandException(Resources.Msg_NoActiveBatch);
            }

            // A row that belongs to another batch is refused even when a batch is open, so ids are
            // never resolved against the wrong batch.
            if (theCurrentBatch.BatchID != batchId)
            {
                throw new ApplicationCommandException(
                    string.Format(Resources.Msg_BatchIdMismatch,
                        batchId,
                        theCurrentBatch.BatchID));
            }
        }

        /// <summary>
        /// Notify on Analysis Start.
        /// </summary>
        /// <param name="totalSteps">The total number of steps.</param>
        internal static void NotifyAnalysisStart(int totalSteps)
        {
            // The -1 marks the step as not yet set; it pairs with the -1 total sent by
            // NotifyAnalysisStep and the two -1 values sent by NotifyAnalysisEnd.
            theCommandContext.OnAnalysisStart(new AnalysisEventArgs(totalSteps, -1));
        }

        /// <summary>
        /// Notify on Analysis Step.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="analysisTarget">The analysis target.</param>
        internal static void NotifyAnalysisStep(int step, string analysisTarget)
        {
            theCommandContext.OnAnalysisStep(new AnalysisEventArgs(-1, step, analysisTarget));
        }

        /// <summary>
        /// Notify on Analysis End.
        /// </summary>
        internal static void NotifyAnalysisEnd()
        {
            theCommandContext.OnAnalysisEnd(new AnalysisEventArgs(-1, -1));
        }

        /// <summary>
        /// Notify on Large Dataset Change Start.
        /// </summary>
        internal static void NotifyLargeDataSetChangeStart()
        {
            // Signals the host before a large data change; each call should be paired with
            // NotifyLargeDataSetChangeEnd.
            theCommandContext.OnLargeDataSetChangeStart(System.EventArgs.Empty);
        }

        /// <summary>
        /// Notify on Large Dataset Change End.
        /// </summary>
        internal static void NotifyLargeDataSetChangeEnd()
        {
            theCommandContext.OnLargeDataSetChangeEnd(System.EventArgs.Empty);
        }
    }
}
