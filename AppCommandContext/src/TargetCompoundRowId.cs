/*
 * Identifies one TargetCompound row by batch, sample and compound id, with equality and hashing
 * over all three, and adds, removes or finds that row in a DataSetBase. Each dataset access holds
 * the dataset's LockObject; adding and removing also run between BeginChange and EndChange, with
 * EndChange in finally.
 */
#pragma warning disable 1591
using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    #region Serializable Row ID classes

    /// <summary>
    /// Represent an unique identifier of a TargetCompound row
    /// </summary>
    public sealed class TargetCompoundRowId : RowIdBase
    {
        /// <summary>
        /// The compound id completes the key; batch and sample come from RowIdBase.
        /// </summary>
        private short compoundId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="batch">batch id</param>
        /// <param name="sample">sample id</param>
        /// <param name="compound">compound id</param>
        public TargetCompoundRowId(short batch, short sample, short compound)
            : base(batch, sample)
        {
            compoundId = compound;
        }

        /// <summary>
        /// Compound Id
        /// </summary>
        public short CompoundId
        {
            get { return compoundId; }
        }

        /// <summary>
        /// Returns true if two batch, sample, compound ids produces the same family object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // Exact type match, so a SampleRowId or TargetQualifierRowId with the same batch and
            // sample never compares equal.
            if (typeof(TargetCompoundRowId) != obj.GetType())
            {
                return false;
            }

            TargetCompoundRowId targetCompoundRowIdObj = (TargetCompoundRowId)obj;

            return BatchId == targetCompoundRowIdObj.BatchId
                && SampleId == targetCompoundRowIdObj.SampleId
                && compoundId == targetCompoundRowIdObj.compoundId;
        }

        /// <summary>
        /// Hash code of targetCompoundRowId
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Packs batch, sample and compound in 10-bit steps: batch 1, sample 2, compound 3
            // gives 1048576 + 2048 + 3 = 1050627. Sample or compound values of 1024 or more
            // overlap the next field, which only causes hash collisions since Equals still
            // compares all three ids.
            return (BatchId << 20) + (SampleId << 10) + CompoundId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetCompoundRow row = dataset.TargetCompound.NewTargetCompoundRow();
                    row.BatchID = BatchId;
                    row.SampleID = SampleId;
                    row.CompoundID = compoundId;
                    // Called after the three key columns are set and before the row joins the
                    // table, so it works on a row that already carries its key.
                    MethodDataSet.InitTargetCompoundRow(row);
                    dataset.TargetCompound.AddTargetCompoundRow(row);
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
                    QuantitationDataSet.TargetCompoundRow row = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, compoundId);
                    if (null == row)
                    {
                        // A missing row throws; the finally block still ends the change.
                        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
                    }
                    dataset.TargetCompound.RemoveTargetCompoundRow(row);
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
                // Null when no row has this key.
                foundRow = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, compoundId);
            }
            return foundRow;
        }
    }

    #endregion Serializable Row ID classes
}
