/*
 * Identifies one TargetQualifier row by batch, sample, compound and qualifier id, with equality
 * and hashing over all four, and adds, removes or finds that row in a DataSetBase. Reads and
 * writes hold the dataset's LockObject, and the two writing methods run between BeginChange and
 * EndChange, ending the change in finally even when they throw.
 */
#pragma warning disable 1591
using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    #region Serializable Row ID classes

    /// <summary>
    /// Represents a unique identifier of a TargetQualifier row
    /// </summary>
    public sealed class TargetQualifierRowId : RowIdBase
    {
        /// <summary>
        /// Together with the inherited batch and sample ids these two fields form the four-part key
        /// of a TargetQualifier row.
        /// </summary>
        private short compoundId;
        private short qualifierId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="batch">batch id</param>
        /// <param name="sample">sample id</param>
        /// <param name="compound">compound id</param>
        /// <param name="qualifier">qualifier id</param>
        public TargetQualifierRowId(short batch, short sample, short compound, short qualifier)
            : base(batch, sample)
        {
            compoundId = compound;
            qualifierId = qualifier;
        }

        /// <summary>
        /// Returns compoundId
        /// </summary>
        public short CompoundId
        {
            get { return compoundId; }
        }

        /// <summary>
        /// Returns qualifierId
        /// </summary>
        public short QualifierId
        {
            get { return qualifierId; }
        }

        /// <summary>
        /// Returns true if two batch, sample, compound, qualifier ids produce the same object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // Requires the exact same type, so a TargetCompoundRowId sharing the first three ids
            // is not equal.
            if (typeof(TargetQualifierRowId) != obj.GetType())
            {
                return false;
            }
            TargetQualifierRowId targetQualifierRowIdObj = (TargetQualifierRowId)obj;

            return BatchId == targetQualifierRowIdObj.BatchId
                && SampleId == targetQualifierRowIdObj.SampleId
                && CompoundId == targetQualifierRowIdObj.CompoundId
                && QualifierId == targetQualifierRowIdObj.QualifierId;
        }

        /// <summary>
        /// Hash code of targetQualifierRowId
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Gives each id 8 bits: batch 1, sample 2, compound 3, qualifier 4 gives 16777216 +
            // 131072 + 768 + 4 = 16909060. Values of 256 or more spill into the next field, so
            // distinct ids can share a hash; Equals still compares all four.
            return (BatchId << 24) + (SampleId << 16) + (compoundId << 8) + qualifierId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetQualifierRow row = dataset.TargetQualifier.NewTargetQualifierRow();
                    row.BatchID = BatchId;
                    row.SampleID = SampleId;
                    row.CompoundID = compoundId;
                    row.QualifierID = qualifierId;
                    // Runs once all four key columns are set and before AddTargetQualifierRow, so
                    // it sees the row's full key.
                    MethodDataSet.InitTargetQualifierRow(row);
                    dataset.TargetQualifier.AddTargetQualifierRow(row);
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
                    QuantitationDataSet.TargetQualifierRow row = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(BatchId, SampleId, compoundId, qualifierId);
                    if (null == row)
                    {
                        // Not finding the row is reported as an ApplicationCommandException;
                        // EndChange still runs in finally.
                        throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
                    }
                    dataset.TargetQualifier.RemoveTargetQualifierRow(row);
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
                // Lookup only, so just the lock is taken; null means no row has this key.
                foundRow = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(BatchId, SampleId, compoundId, qualifierId);
            }
            return foundRow;
        }
    }

    #endregion Serializable Row ID classes
}
