/*
 * Provides a read-only, computed double column named "DilutionWrapper" on the batch band, grouped
 * under the batch table's caption. GetValue combines a batch row's total sample amount, sample
 * amount and dilution into one effective dilution factor. The setter, reset and serialization
 * queries throw NotSupportedException.
 */
using System;
using System.ComponentModel;
using System.Data;

using QuantitationDataSet    = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;
using Quantitative           = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class DilutionPropertyDescriptor :
		WorktablePropertyDescriptor
	{
		#region Static Fields

		/// <summary>
		/// Column name for this property descriptor. To be returned by .ColumnName
		/// </summary>
		public static string ColName = "DilutionWrapper";
		#endregion

		private WorktableControlBase m_grid;

		public DilutionPropertyDescriptor(WorktableControlBase grid) : base(ColName, null)
		{
			this.m_grid=grid;
		}

        #region Abstract

        public override string BandName
        {
            get { return Quantitative.SchemaConsts.BatchTableName; }
        }

	    public override string ColumnName
	    {
            get { return DilutionPropertyDescriptor.ColName; }
	    }

        public override string GroupName
        {
            get { return Quantitative.SchemaConsts.BatchTableName; }
        }

        public override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(Quantitative.SchemaConsts.BatchTableName); }
        }

        #endregion

        /// <summary>
        /// Returns null for deleted or detached rows, whose values cannot be read.
        /// </summary>
        public DataRow GetRow(DataRowView rowView)
        {
            DataRow row = rowView.Row;

            // Timming issue when deleting or closing sub tree.
            if (row.RowState == DataRowState.Deleted ||
                row.RowState == DataRowState.Detached)
            {
                return null;
            }

            return row;
        }

        #region PropertyDescriptor

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        public override Type PropertyType
        {
            get { return typeof(double); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Returns DBNull when the component is not a DataRowView over a BatchRow, or when
        /// SampleType is null. When both amounts are null, the stored Dilution is returned
        /// unchanged, or DBNull if it is also null. Otherwise any null factor counts as 1, and the
        /// result is TotalSampleAmount / SampleAmount * Dilution: 10, 2 and 5 give 25, and
        /// SampleAmount 2 alone gives 0.5. A SampleAmount of 0 produces infinity under double
        /// division. A DataException raised while reading the row also yields DBNull.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.BatchRow row = (rowView != null) ? rowView.Row as QuantitationDataSet.BatchRow : null;
                if (row == null) { return DBNull.Value; }

                if (row.IsSampleTypeNull()) return System.DBNull.Value;

                if (row.IsSampleAmountNull() && row.IsTotalSampleAmountNull())
                {
                    if (row.IsDilutionNull()) { return DBNull.Value; }
                    return row.Dilution;
                }
                
                double totalSampleAmount = ((!row.IsTotalSampleAmountNull()) ? row.TotalSampleAmount : 1.0);
                double sampleAmount = ((!row.IsSampleAmountNull()) ? row.SampleAmount : 1.0);
                double dilution = ((!row.IsDilutionNull()) ? row.Dilution : 1.0);
                double result = totalSampleAmount / sampleAmount * dilution;
                return result;
            }
            catch (DataException)
            {
                return (DBNull.Value);
            }
        }

        public override void SetValue(object component, object value)
        {
            throw (new NotSupportedException());
        }

        public override void ResetValue(object component)
        {
            throw (new NotSupportedException());
        }

        #endregion
	}
}
