using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// A data row for the Script.
	/// </summary>
	internal class ScriptDataRow : MarshalByRefObject, IDataRow
	{
		#region private members
		/// <summary>
		/// Wraps a single row. Values are read live from it, so later edits to the row show
		/// through.
		/// </summary>
		private DataRow m_row;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes an instance of the ScriptDataRow.
		/// </summary>
		internal ScriptDataRow(DataRow row)
		{
			m_row = row;
		}
		#endregion

		#region IDataRow members
		bool IDataRow.IsNull(string column)
		{
			// Throws if the column does not exist in the row's table.
			return m_row.IsNull(column);
		}
		object IDataRow.this[string column]
		{
			get
			{
				return m_row[column];
			}
		}
		#endregion
	}
}
