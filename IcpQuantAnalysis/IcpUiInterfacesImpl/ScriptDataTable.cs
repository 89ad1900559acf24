/*
 * Exposes one named table of a script data set through IDataTable. The DataTable is looked up
 * again on every access through the owning ScriptDataSetBase and is never cached. When the data
 * set or the named table is absent, the members give an empty column list, a count of zero and
 * empty selections. Returned rows are wrapped in ScriptDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Script version of a datatable.
	/// </summary>
	internal class ScriptDataTable : MarshalByRefObject, IDataTable
	{
		#region private members...
		/// <summary>
		/// Supplies the current DataSet on each access; for the method data set this is null unless
		/// a method is being edited.
		/// </summary>
		private ScriptDataSetBase m_dataset;
		private string m_name;
		#endregion

		#region protected members...
		/// <summary>
		/// The datatable for this object.
		/// </summary>
		protected DataTable Table
		{
			get
			{
				// Read fresh on every call, so a data set that is replaced, or that becomes null,
				// is picked up without rebuilding this wrapper.
				DataSet dataSet = m_dataset.DataSet;
				if (dataSet == null || !dataSet.Tables.Contains(m_name))
				{
					return null;
				}
				return dataSet.Tables[m_name];
			}
		}
		#endregion

		#region internal constructor...
		/// <summary>
		/// Initializes an instance of the ScriptDataTable.
		/// </summary>
		/// <param name="dataset">Dataset this table belongs to.</param>
		/// <param name="name">Name of the table.</param>
		internal ScriptDataTable(ScriptDataSetBase dataset, string name)
		{
			m_dataset = dataset;
			m_name = name;
		}
		#endregion

		#region IDataTable members...
		string[] IDataTable.ColumnNames
		{
			get
			{
				List<string> columns = new List<string>();
				DataTable dtb = Table;
				if (dtb != null)
				{
					for (int i = 0; i < dtb.Columns.Count; i++)
					{
						columns.Add(dtb.Columns[i].ColumnName);
					}
				}
				return columns.ToArray();
			}
		}
		int IDataTable.Count
		{
			get
			{
				DataTable dtb = Table;
				if (dtb == null)
					return 0;
				return dtb.Rows.Count;
			}
		}
		string IDataTable.Name
		{
			get
			{
				return m_name;
			}
		}
		IDataRow[] IDataTable.Select(string expression)
		{
			List<IDataRow> rows = new List<IDataRow>();
			DataTable dtb = Table;
			if (dtb != null)
			{
				// The expression uses DataTable.Select filter syntax; each call creates new
				// ScriptDataRow wrappers around the matched rows.
				DataRow[] dta = dtb.Select(expression);
				if (dta != null)
				{
					for (int i = 0; i < dta.Length; i++)
					{
						rows.Add(new ScriptDataRow(dta[i]));
					}
				}
			}
			return rows.ToArray();
		}
		IDataRow[] IDataTable.Select(string expression, string sort)
		{
			List<IDataRow> rows = new List<IDataRow>();
			DataTable dtb = Table;
			if (dtb != null)
			{
				// The sort string follows DataTable.Select, for example "Name ASC".
				DataRow[] dta = dtb.Select(expression, sort);
				if (dta != null)
				{
					for (int i = 0; i < dta.Length; i++)
					{
						rows.Add(new ScriptDataRow(dta[i]));
					}
				}
			}
			return rows.ToArray();
		}
		IDataRow IDataTable.this[int index]
		{
			get
			{
				DataTable dtb = Table;
				return new ScriptDataRow(dtb.Rows[index]);
			}
		}
		#endregion
	}
}
