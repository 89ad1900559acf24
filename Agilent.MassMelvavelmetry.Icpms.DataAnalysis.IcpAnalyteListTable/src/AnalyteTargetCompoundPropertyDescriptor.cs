/*
 * Column descriptor that the analyte view creates for each TargetCompound column it shows. The row
 * path resolves the grid row to a DataRow, and the DataColumn supplies the value, type and
 * read-only flag. It differs from the global-table descriptor in one way: a non-null
 * IntegrationParameters value is not shown raw but replaced by a fixed display string from
 * MethodTableConfiguration. Writes go straight into the resolved row's column.
 */
using System;
using System.Text;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// グリッドセルの値を表示の値の表示　属性
	/// </summary>
	/// <remarks>
	/// 取得と入力のイベントはこちらに記述。
	/// </remarks>
	internal class AnalyteTargetCompoundPropertyDescriptor
		: AnalyteListTablePropertyDescriptor
	{
		private AnalyteRowPath m_rowPath;
		private DataColumn m_column;
		private string m_name;
		internal AnalyteTargetCompoundPropertyDescriptor(
			AnalyteRowPath rowPath,
			DataColumn column)
			: base(column.ColumnName, null)
		{
			m_rowPath = rowPath;
			m_column = column;
			// Builds the name from the row path name plus "_" plus the column name, so path "X"
			// and column "Y" give "X_Y". An empty path name leaves the bare column name.
			// InitProperties uses this name to skip duplicates.
			StringBuilder builder = new StringBuilder(m_rowPath.RowPathName);
			if (0 < builder.Length)
			{
				builder.Append('_');
			}
			builder.Append(m_column.ColumnName);
			m_name = builder.ToString();
		}
		internal AnalyteRowPath RowPath
		{
			get { return m_rowPath; }
		}
		internal override string BandName
		{
			get { return m_rowPath.BandName; }
		}
		internal override string ColumnName
		{
			get { return m_column.ColumnName; }
		}
		internal override string GroupName
		{
			get { return m_rowPath.GroupName; }
		}
		internal override string GroupCaption
		{
			get { return m_rowPath.GroupCaption; }
		}
		#region - Methods -

		internal DataRow GetRow(DataRowView rowView)
		{
			return m_rowPath.GetRow(rowView) as DataRow;
		}
		#endregion

		#region AnalyteListTablePropertyDescriptor Members

		public override string Name { get { return m_name; } }

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}

		public override Type PropertyType
		{
			get { return m_column.DataType; }
		}

		public override bool IsReadOnly
		{
			get { return m_column.ReadOnly; }
		}
		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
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
					//IntegrationParameters
					if (m_column.ColumnName == TargetCompound.IntegrationParameters)
					{
						if (dataRow[m_column.ColumnName] is DBNull)
						{
							return dataRow[m_column.ColumnName];
						}
						else
						{
							return MethodTableConfiguration.DisplayIntegrationParam;
						}
					}

					return dataRow[m_column.ColumnName];
				}
				// When the row is unresolved, bool columns read false; every other type gets the
				// lookup result itself.
				if (row == null || row is NotFoundValue)
					if (typeof(bool) == this.PropertyType)
					{
						return false;
					}
				return row;
			}
			catch (DataException)
			{
				// A DataException, for example from a deleted row, is shown as DBNull.
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			object row = m_rowPath.GetRow(component as DataRowView);
			// Values are written only when the path resolves to a DataRow; other edits are
			// ignored.
			if (row is DataRow)
			{
				DataRow dataRow = (DataRow)row;
				dataRow[m_column.ColumnName] = value;
			}
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
