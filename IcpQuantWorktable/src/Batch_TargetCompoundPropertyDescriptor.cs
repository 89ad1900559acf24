/*
 * Exposes one column of a target compound row as an extra property of a batch row view, so a grid
 * bound to batch rows can show per-compound values side by side. GetValue goes from the batch row
 * to its data set and selects the TargetCompound row with the same batch, sample, MZ, compound
 * name and tune step. It then reads the wrapped descriptor's column from that row. The wrapped
 * descriptor supplies the column name, type and read-only flag.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class Batch_TargetCompoundPropertyDescriptor : PropertyDescriptor
	{
        private TargetCompoundKey m_key;
        private PropertyDescriptor m_desc;
        private string m_descName;
        /// <summary>
        /// The property name joins MZ, compound name, tune step and wrapped column name. For
        /// example, MZ 75, "As", tune step 1 and column "Conc" give "75_As_1_Conc". This keeps the
        /// name distinct for each compound and column pair.
        /// </summary>
        public Batch_TargetCompoundPropertyDescriptor(TargetCompoundKey key, PropertyDescriptor desc) :
            base(key.MZ.ToString() + '_' + key.CompoundName + '_' + key.TuneStep + '_' + desc.Name, null)
        {
            m_key = key;
            m_desc = desc;
            m_descName = desc.Name;
        }

        internal TargetCompoundKey TargetCompoundKey
        {
            get { return m_key; }
        }
        /// <summary>
        /// The caption is only the wrapped column's name, so several compounds can share a caption
        /// while ColumnKey tells them apart.
        /// </summary>
        public string ColumnCaption
        {
            get { return m_descName; }
        }
        public string ColumnKey
        {
            // Rebuilds the same string that the constructor passed as the base name.
            get { return m_key.MZ.ToString() + '_' + m_key.CompoundName + '_' + m_key.TuneStep + '_' + m_desc.Name; }
        }

        #region PropertyDescriptor 멤버

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        public override object GetValue(object component)
        {
            DataRowView rowView = component as DataRowView;
            if (null == rowView)
            {
                return DBNull.Value;
            }
            QuantitationDataSet.BatchRow batchRow
                = rowView.Row as QuantitationDataSet.BatchRow;
            if (null == batchRow)
            {
                return DBNull.Value;
            }
            QuantitationDataSet dataSet = (batchRow.Table.DataSet) as QuantitationDataSet;
            QuantitationDataSet.TargetCompoundDataTable table = dataSet.TargetCompound;
            // The filter is formatted with the invariant culture so that MZ and the IDs are
            // written the way DataTable expressions parse them, whatever the UI culture is.
            string filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND CompoundName='{3}' AND TuneStep={4}";
            // Doubling single quotes keeps a name such as "a'b" valid inside the quoted literal
            // ("a''b"). A null name becomes empty.
            string compoundName = (m_key.CompoundName ?? string.Empty).Replace("'", "''");
            QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])
                table.Select(string.Format(CultureInfo.InvariantCulture, filter, batchRow.BatchID, batchRow.SampleID,
                m_key.MZ, compoundName, m_key.TuneStep));
            if (null == rows)
            {
                return DBNull.Value;
            }
            if (0 == rows.Length)
            {
                return DBNull.Value;
            }
            // More than one matching row is ambiguous, so no value is shown.
            if (1 < rows.Length)
            {
                return DBNull.Value;
            }
            QuantitationDataSet.TargetCompoundRow row = rows[0];
            if (row.IsNull(m_desc.Name))
            {
                return DBNull.Value;
            }
            // The column is read by the wrapped descriptor's name, so TargetCompound must have a
            // column with that name.
            return row[m_desc.Name];
        }

        public override bool IsReadOnly
        {
            get { return m_desc.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return m_desc.PropertyType; }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        #endregion
	}
}
