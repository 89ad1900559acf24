/*
 * Identifies one Batch table row by its batch and sample ids, compares and hashes by those two
 * ids, and adds, removes or looks up the matching Batch row of a DataSetBase. Every dataset access
 * takes the dataset's LockObject, and the two changing methods also wrap their work in BeginChange
 * and EndChange.
 */
#pragma warning disable 1591

using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    #region Serializable Row ID classes

    [Serializable]
    public sealed class SampleRowId : RowIdBase
    {
        public SampleRowId(short batch, short sample)
            : base(batch, sample)
        {
        }

        public SampleRowId(SampleRowId sampleRowId)
            : base(sampleRowId)
        {
        }

        /// <summary>
        /// Returns true if two batch, sample ids produces the same family object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // The exact type test means an id of another RowIdBase subclass, such as a
            // TargetCompoundRowId with the same batch and sample, is never equal to this one.
            if (typeof(SampleRowId) != obj.GetType())
            {
                return false;
            }
            SampleRowId sampleRowIdObj = (SampleRowId)obj;

            return BatchId == sampleRowIdObj.BatchId
                && SampleId == sampleRowIdObj.SampleId;
        }

        /// <summary>
        /// Hash code of sampleRowId
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The batch id goes into the upper 16 bits and the sample id is added below it; batch
            // 1, sample 3 gives 65536 + 3 = 65539.
            return (BatchId << 16) + SampleId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                // EndChange sits in finally so it always pairs with BeginChange, even when
                // creating or adding the row throws.
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.BatchRow row = dataset.Batch.NewBatchRow();
                    row[SchemaConsts.BatchBatchID] = BatchId;
                    row[SchemaConsts.BatchSampleID] = SampleId;
                    dataset.Batch.AddBatchRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.BatchRow row = dataset.Batch.FindByBatchIDSampleID(BatchId, SampleId);
                    if (null == row)
                    {
                        // A missing row is an error here, not a no-op; EndChange still runs
                        // through finally as the exception leaves.
                        throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
                    }
                    dataset.Batch.RemoveBatchRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override DataRow FindRow(DataSetBase dataset)
        {
            DataRow foundRow;
            lock (dataset.LockObject)
            {
                // Returns null when no row matches; only the lock is taken, since nothing is
                // changed.
                foundRow = dataset.Batch.FindByBatchIDSampleID(BatchId, SampleId);
            }
            return foundRow;
        }
    }

    #endregion Serializable Row ID classes
}
