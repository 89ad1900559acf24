/*
 * Shows, on each target compound row, the m/z of its first child TargetQualifier row as text. It
 * reads the typed TargetCompoundRow straight from the DataRowView and does not use the row path.
 * Whenever no value applies, it returns the configured no-qualifier text instead of DBNull.
 * Typical cases are a row that is itself flagged as a qualifier, a row with no qualifier children,
 * and a null m/z. Edits to the cell are ignored.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Qualifier Mz のプロパティ
    /// </summary>
	internal class QualifierMZPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{

        internal const string ColName = "QualifierMZ";
		private AnalyteRowPath m_rowPath;
		internal QualifierMZPropertyDescriptor(AnalyteRowPath rowPath)
			: base(ColName, null)
		{
			m_rowPath = rowPath;
		}

		#region - Properties -

		internal override string BandName
		{
			get { return m_rowPath.BandName; }
		}

		internal override string ColumnName
		{
			get
			{
				return ColName;
			}
		}
		internal override string GroupName
		{
			get
			{
				return m_rowPath.GroupName;
			}
		}
		internal override string GroupCaption
		{
			get
			{
				return m_rowPath.GroupCaption;
			}
		}

		#endregion

		#region - Methods -
		internal DataRow GetRow(DataRowView rowView)
		{
			return m_rowPath.GetRow(rowView) as DataRow;
		}
		#endregion

		#region AnalyteListTablePropertyDescriptor Members

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}
		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override Type PropertyType
		{
			get { return typeof(string); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override object GetValue(object component)
		{ 
            try
            {
                // A component that is not a DataRowView, or whose row is not a TargetCompoundRow,
                // gets the no-qualifier text rather than an error.
                DataRowView rowView = component as DataRowView;
                if (rowView == null)
                {
                    return MethodTableConfiguration.GetCellTextNoQulifier;
                }
                // StrongType化
                DataRow row = rowView.Row;
                QuantitationDataSet.TargetCompoundRow compoundView = row as QuantitationDataSet.TargetCompoundRow;
                if (compoundView == null)
                {
                    return MethodTableConfiguration.GetCellTextNoQulifier;
                }
                // Qualifierの場合は表示しない
                if (compoundView.IsQualifierFlagNull() == false)
                {
                    if (compoundView.QualifierFlag == true)
                    {
                        return MethodTableConfiguration.GetCellTextNoQulifier;
                    }
                }
                // TargetQualifierRowsにアクセス
                QuantitationDataSet.TargetQualifierRow[] qualifierViews = compoundView.GetTargetQualifierRows();
                // Only the first child qualifier row is shown. A compound with three qualifiers
                // displays the m/z of whichever row GetTargetQualifierRows returns first.
                if (qualifierViews.Length == 0)
                {
                    return MethodTableConfiguration.GetCellTextNoQulifier;
                }
                if (qualifierViews[0].IsNull(TargetQualifier.QualifierMZ))
                {
                    return MethodTableConfiguration.GetCellTextNoQulifier;
                }
                // The value goes through ToString so it matches the string PropertyType; a stored
                // 115.0 is formatted in the current culture.
                return qualifierViews[0][TargetQualifier.QualifierMZ].ToString();
            }
            catch (DataException)
            {
                // A DataException, for example from a deleted row, yields DBNull even though other
                // misses return the text.
                return DBNull.Value;
            }
		}

		/// <summary>
		/// The cell value is derived from child rows, so writes are dropped.
		/// </summary>
		public override void SetValue(object component, object value){}

		#endregion
	}
}
