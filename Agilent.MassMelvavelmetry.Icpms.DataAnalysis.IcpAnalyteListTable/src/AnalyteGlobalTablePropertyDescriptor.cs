/*
 * Exposes one DataColumn of a table row as a grid cell property. The row path turns the grid's
 * DataRowView into the source row, and the DataColumn supplies the value, the type and the
 * read-only flag. Band, group and caption come from the row path, and the display caption is
 * looked up by band and column name. Reads and writes both go through the row path's GetRow. A
 * cell whose row can't be resolved reads as the lookup result, and edits to it are dropped.
 */
using System;
using System.Text;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using QuantitativeSchema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// グリッドの行の属性
	/// </summary>
	internal class AnalyteGlobalTablePropertyDescriptor
		: AnalyteListTablePropertyDescriptor
	{		
		private AnalyteRowPath m_rowPath;
		private DataColumn m_column;
		private string m_name;
		internal AnalyteGlobalTablePropertyDescriptor(
			AnalyteRowPath rowPath,
			DataColumn column)
			: base(column.ColumnName, null)
		{
			m_rowPath = rowPath;
			m_column = column;
			// Name is the row path name and the column name joined by an underscore, so path "X"
			// and column "Y" give "X_Y", and an empty path name gives just "Y". Descriptors for
			// the same column on paths with different names therefore get different names.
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

		public override string DisplayName
		{
			get { return MethodTableConfiguration.GetColumnCaption(this.BandName, this.ColumnName); }
		}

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
				// GetRow may return a DataRow, null or a NotFoundValue, and only a DataRow is read
				// by column name.
				object row = m_rowPath.GetRow(component as DataRowView);
				if (row is DataRow)
				{
					DataRow dataRow = (DataRow)row;
					return dataRow[m_column.ColumnName];
				}
				// When the row is unresolved, a bool column reads false so the cell still gets a
				// bool. Any other type gets the lookup result itself, which is null or the
				// NotFoundValue.
				if ( row == null || row is NotFoundValue )
					if (typeof(bool) == this.PropertyType)
					{
						return false;
					}
				return row;
			}
			catch (DataException)
			{
				// A DataException while resolving or reading, such as touching a deleted row,
				// shows as DBNull.
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			object row = m_rowPath.GetRow(component as DataRowView);
			// The value is written only when the path resolves to a DataRow; otherwise it is
			// dropped without an error.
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
