using System.Diagnostics;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// BatchAnalysisContext opens and closes the batch to work on and keeps track of the current
    /// batch (the quant twin of the ICP analysis context).
    /// </summary>
    public static class BatchAnalysisContext
    {
        private const string CatError = "[ERROR] BatchAnalysis.BatchAnalysisContext";

        // the current batch
        private static Batch theCurrentBatch;

        /// <summary>
        /// Open the analysis context for a batch. A batch already open is replaced without being
        /// disposed; call CloseBatch first to release it.
        /// </summary>
        /// <param name="commandContext">The quant command context.</param>
        /// <param name="batchId">The batch ID.</param>
        /// <returns>The batch now active.</returns>
        public static Batch OpenBatch(AppCommandContext commandContext, short batchId)
        {
            theCurrentBatch = new Batch(commandContext, commandContext.BatchDataSet, batchId);
            return theCurrentBatch;
        }

        /// <summary>
        /// Access the current batch; throws when no batch is open.
        /// </summary>
        public static Batch GetActiveBatch()
        {
            if (null == theCurrentBatch)
            {
                Trace.WriteLineIf(AppTrace.TraceError, "No active batch", CatError);
                throw new System.ApplicationException(ExceptionMessages.BatchNotFound);
            }

            return theCurrentBatch;
        }

        /// <summary>
        /// The current batch, or null before the first OpenBatch and after CloseBatch.
        /// </summary>
        public static Batch CurrentBatch
        {
            get { return theCurrentBatch; }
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

            theCurrentBatch = null;
        }

        /// <summary>
        /// Get the compound with the given ID from the current batch/sample.
        /// </summary>
        public static Compound GetCompound(TargetCompoundRowId rowId)
        {
            ValidateRowId(rowId);
            ValidateActiveBatch(rowId.BatchId);
            try
            {
                return theCurrentBatch.GetSample(rowId.SampleId).GetCompound(rowId.CompoundId);
            }
            catch (System.Exception ex)
            {
                string error = string.Format(CultureInfo.InvariantCulture,
                    "Cannot find target compound for BatchId={0}, SampleId={1}, CompoundId={2}",
                    rowId.BatchId, rowId.SampleId, rowId.CompoundId);
                Trace.WriteLineIf(AppTrace.TraceError, error, CatError);
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound, ex);
            }
        }

        /// <summary>
        /// Get the qualifier with the given ID from the current batch/sample.
        /// </summary>
        public static QualifierIon GetQualifier(TargetQualifierRowId rowId)
        {
            ValidateRowId(rowId);
            ValidateActiveBatch(rowId.BatchId);
            try
            {
                Compound compound = theCurrentBatch.GetSample(rowId.SampleId).GetCompound(rowId.CompoundId);
                return compound.GetQualifier(rowId.QualifierId);
            }
            catch (System.Exception ex)
            {
                string error = string.Format(CultureInfo.InvariantCulture,
                    "Cannot find target qualifier for BatchId={0}, SampleId={1}, CompoundId={2}, QualifierId={3}",
                    rowId.BatchId, rowId.SampleId, rowId.CompoundId, rowId.QualifierId);
                Trace.WriteLineIf(AppTrace.TraceError, error, CatError);
                throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound, ex);
            }
        }

        /// <summary>
        /// Only a null row id is refused; the ids inside it are checked by the lookups.
        /// </summary>
        public static void ValidateRowId(RowIdBase rowId)
        {
            if (null == rowId)
            {
                Trace.WriteLineIf(AppTrace.TraceError, "Null RowId", CatError);
                throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
            }
        }

        /// <summary>
        /// Refuses a batch id that is not the open batch, so ids are never resolved against the
        /// wrong batch.
        /// </summary>
        public static void ValidateActiveBatch(short batchId)
        {
            if (null == theCurrentBatch || theCurrentBatch.BatchID != batchId)
            {
                Trace.WriteLineIf(AppTrace.TraceError, "Batch " + batchId + " is not the active batch", CatError);
                throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
            }
        }
    }
}
