/*
 * Exposes one column of the semi-quant element info table to the data-bound grid as a read-only
 * property. GetValue takes the DataRowView the grid passes in and skips rows that are deleted or
 * detached. It then looks up the method element for the row's atomic number through the session
 * tied to the grid's presentation context, and picks the value to show by column name. Any
 * DataException while reading becomes DBNull. SetValue throws NotSupportedException.
 */
using System;
using System.Data;
using System.ComponentModel;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;
using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// This class is the property descriptor for the columns of the
	/// semi-quant element info table.
	/// </summary>
	internal class SQElementPropertyDescriptor : SemiQuantTablePropertyDescriptor
	{	
		/// <summary>
		/// Supplies the name, data type and read-only flag this descriptor reports; its name also
		/// selects the branch in _GetValue.
		/// </summary>
		DataColumn m_column;
		SemiQuantTableGridControl m_grid;
		
		/// <summary>
		/// The column name becomes the descriptor name, so the grid binds this property under the
		/// same name as the DataTable column.
		/// </summary>
		internal SQElementPropertyDescriptor(SemiQuantTableGridControl grid, DataColumn column) : base(column.ColumnName, null)
		{
			m_column = column;
			m_grid = grid;
		}

		internal override string BandName
		{
			// Band and group share the element info table name, so all element columns fall under
			// one band and one header group.
			get { return Consts.SQElementInfoTable;}
		}

		internal override string GroupName
		{
			get { return Consts.SQElementInfoTable; }
		}

		internal override string GroupCaption
		{
			// The caption is looked up in the grid configuration by the same table-name key.
			get { return GridConfiguration.GetColumnGroupCaption(Consts.SQElementInfoTable); }
		}

		internal override string ColumnName
		{
			get { return m_column.ColumnName; }
		}

		public override bool IsReadOnly
		{
			get { return m_column.ReadOnly; }
		}

		public override Type PropertyType
		{
			get { return m_column.DataType; }
		}

		public override object GetValue(object component)
		{
			try
			{
				// GetRow gives null for deleted or detached rows. The as-cast gives null for a row
				// that is not an element info row. Both cases show as DBNull.
				SQMethodDataSet.SQElementInfoRow row = this.GetRow(component as DataRowView)
					as SQMethodDataSet.SQElementInfoRow;
				if (null == row)
					return DBNull.Value;

				// Apart from the atomic number, cell values come from the session's element, not
				// from the row's columns; the row only supplies the lookup key.
				MethodSQElement element = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context)
					.GetMethodSQElement(row.SQAtomicNumber);

				if (null == element)
					return  DBNull.Value;

				return _GetValue(element, row);
			}
			catch (System.Data.DataException)
			{
				// A DataException raised while reading the row or doing the lookup becomes an
				// empty cell instead of reaching the grid.
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}


		private object GetRow(DataRowView rowView)
		{
			// rowView must not be null. A null here throws NullReferenceException, which the
			// DataException handler in GetValue does not catch.
			DataRow row = rowView.Row;

			if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState)
			{
				return null;
			}

			return row as object;
		}

		public override bool CanResetValue(object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void ResetValue(object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Type ComponentType
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Get corresponding value by column name
		/// </summary>
		private object _GetValue(MethodSQElement element, SQMethodDataSet.SQElementInfoRow elmRow)
		{
			// For example, the concentration column returns element.Conc and the atomic number
			// column returns the row's own value. Any other column name, even a visible one, gives
			// DBNull.
			switch (ColumnName)
			{
				case SQElementInfo.SQElementName:
					return element.ElementName;
				case SQElementInfo.SQFactorConcentration:
					return element.Conc;
				case SQElementInfo.SQFactorUnit:
					return element.Unit;
				case SQElementInfo.SQAtomicNumber:
					return elmRow.SQAtomicNumber;
				default:
					return DBNull.Value;
			}
		}
	}
}
