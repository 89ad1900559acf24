/*
 * Shows whether a target compound row is a target or a qualifier, derived from its QualifierFlag
 * column. The row is resolved through the row path, and the flag becomes the name of the matching
 * TargetQualifierType member. A null flag, or a row that is not a TargetCompoundRow, shows DBNull.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Target Qualifier のプロパティ
    /// </summary>
	internal class TargetQualifierPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
        internal const string ColName = "TargetQualifier";
		private AnalyteRowPath m_rowPath;
		internal TargetQualifierPropertyDescriptor(AnalyteRowPath rowPath)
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
				object row = m_rowPath.GetRow(component as DataRowView);
				if (row is DataRow)
				{
					DataRow dataRow = (DataRow)row;
					// The resolved row must be a typed TargetCompoundRow; any other DataRow shows
					// DBNull.
					QuantitationDataSet.TargetCompoundRow tc = dataRow as QuantitationDataSet.TargetCompoundRow;
					if (tc == null)
					{
						return DBNull.Value;
					}
					else
					{
						// A null flag is checked first because reading QualifierFlag on a null
						// field throws.
						if (tc.IsQualifierFlagNull())
						{
							return DBNull.Value;
						}
						// false maps to "Target" and true to "Qualifier", using the enum member
						// names.
						if (!tc.QualifierFlag)
						{
							return TargetQualifierType.Target.ToString();
						}
						return TargetQualifierType.Qualifier.ToString();
					}
				}
				// PropertyType is string, so for an unresolved row this returns the lookup result
				// itself, either null or the NotFoundValue.
				if (row == null || row is NotFoundValue)
					if (typeof(bool) == this.PropertyType)
					{
						return false;
					}
				return row;
			}
			catch (DataException)
			{
				// A DataException while resolving or reading, such as a deleted row, shows as
				// DBNull.
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotImplementedException();
		}
		#endregion
	}
}
