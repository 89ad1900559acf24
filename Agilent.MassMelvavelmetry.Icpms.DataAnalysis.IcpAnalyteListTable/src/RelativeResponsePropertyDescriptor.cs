/*
 * Shows, on each target compound row, the method relative response of its first child
 * TargetQualifier row as a double. The descriptor takes the typed TargetCompoundRow straight from
 * the DataRowView, and the row path is only used for band and group naming. Every case where no
 * value applies returns DBNull: a non-row component, a row of another table, no qualifier
 * children, or a null response.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ChildRelativeResponseのプロパティ
    /// </summary>
	internal class RelativeResponsePropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
        internal const string ColName = "ChildRelativeResponse";
		private AnalyteRowPath m_rowPath;
		internal RelativeResponsePropertyDescriptor(AnalyteRowPath rowPath)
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

		public override object GetValue(object component)
		{
			try
			{
				// The path is read directly from rowView.Row, so rows of any table other than
				// TargetCompound fall through to DBNull.
				DataRowView rowView = component as DataRowView;
				if (rowView == null)
				{
					return DBNull.Value;
				}
				// StrongType化
				DataRow row = rowView.Row;
				QuantitationDataSet.TargetCompoundRow compoundView = row as QuantitationDataSet.TargetCompoundRow;
				if (compoundView == null)
				{
					return DBNull.Value;
				}
				// TargetQualifierRowsにアクセス
				QuantitationDataSet.TargetQualifierRow[] qualifierViews = compoundView.GetTargetQualifierRows();
				// A compound with several qualifier rows shows only the response of the first row
				// GetTargetQualifierRows returns.
				if (qualifierViews.Length == 0)
				{
					return DBNull.Value;
				}
				// 本来はRF OR RE
				if (qualifierViews[0].IsMethodRelativeResponseNull())
				{
					return DBNull.Value;
				}
				// The typed getter returns a double, which matches PropertyType.
				return qualifierViews[0].MethodRelativeResponse;
			}
			catch (DataException)
			{
				// A DataException, such as reading a deleted row, yields DBNull instead of
				// propagating.
				return DBNull.Value;
			}
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override Type PropertyType
		{
			get { return typeof(double); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override void SetValue(object component, object value)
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

		#endregion
	}
}
