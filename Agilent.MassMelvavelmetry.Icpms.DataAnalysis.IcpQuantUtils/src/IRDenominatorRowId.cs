/*
 * Identifies one row of the IRDenominator table in a QuantitationDataSet by batch, sample,
 * compound and denominator ids, and can add, remove or find that row. Batch and sample ids come
 * from RowIdBase; this class adds the compound and denominator keys. Each table operation casts
 * the dataset to QuantitationDataSet and runs inside a lock on its LockObject, so access to the
 * table from different threads is serialised.
 */
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class IRDenominatorRowId : RowIdBase
    {
        private short m_compoundId;
        private short m_denominatorId;

        public IRDenominatorRowId(short batch, short sample, short compound, short denominator)
            : base(batch, sample)
        {
            m_compoundId = compound;
            m_denominatorId = denominator;
        }

        public short CompoundId
        {
            get { return m_compoundId; }
        }

        public short DenominatorId
        {
            get { return m_denominatorId; }
        }

        /// <summary>
        /// Equal only to another IRDenominatorRowId whose four ids all match; null or any other
        /// runtime type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj) { return false; }
            if (typeof(IRDenominatorRowId) != obj.GetType()) { return false; }

            IRDenominatorRowId castObj = (IRDenominatorRowId)obj;

            return BatchId == castObj.BatchId &&
                SampleId == castObj.SampleId &&
                CompoundId == castObj.CompoundId &&
                DenominatorId == castObj.DenominatorId;
        }

        /// <summary>
        /// Packs the four ids into one int by shifting. For example, batch 1, sample 2, compound 3
        /// and denominator 4 give 16777216 + 131072 + 768 + 4 = 16909060. Ids above 255 spill into
        /// the neighbouring field, so different ids can share a hash; Equals still tells them
        /// apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (BatchId << 24) + (SampleId << 16) + (CompoundId << 8) + DenominatorId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                // The cast requires a QuantitationDataSet; any other DataSetBase throws
                // InvalidCastException.
                QuantitationDataSet.IRDenominatorRow row = ((QuantitationDataSet)dataset).IRDenominator.NewIRDenominatorRow();
                // All four key columns are filled before the row is added to the table, so the
                // table never receives a row without its key.
                row.BatchID = BatchId;
                row.SampleID = SampleId;
                row.CompoundID = CompoundId;
                row.DenominatorID = DenominatorId;

                InitIRDenominatorRow(row);

                ((QuantitationDataSet)dataset).IRDenominator.AddIRDenominatorRow(row);
            }
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                QuantitationDataSet.IRDenominatorRow row = ((QuantitationDataSet)dataset).IRDenominator.FindByBatchIDSampleIDCompoundIDDenominatorID(
                    BatchId, SampleId, CompoundId, DenominatorId);
                // Removal requires the row to exist; a missing key raises
                // ApplicationCommandException instead of returning quietly.
                if (null == row) { throw new ApplicationCommandException(Resources.ExceptionMessages_IRDenomitorNotFound); }

                ((QuantitationDataSet)dataset).IRDenominator.RemoveIRDenominatorRow(row);
            }
        }

        public override DataRow FindRow(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                // Returns null when no row has this key, which lets callers test for presence
                // without catching an exception.
                return ((QuantitationDataSet)dataset).IRDenominator.FindByBatchIDSampleIDCompoundIDDenominatorID(
                    BatchId, SampleId, CompoundId, DenominatorId);
            }
        }

        private static void InitIRDenominatorRow(QuantitationDataSet.IRDenominatorRow row)
        {
        }
    }
}
