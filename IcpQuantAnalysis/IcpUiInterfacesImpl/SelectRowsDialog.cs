/*
 * Collects the caller's settings for a row-picking dialog: table, columns, filter, initial
 * selection, title, label, help id, multi-select, and batch or method data set. ShowDialog opens a
 * SelectDataRowsDialog over a filtered DataView of that table and stores the key identifiers of
 * the rows the user confirms. Columns and the initial selection are applied in the dialog's Load
 * handler, so they must be set before ShowDialog. Afterwards, SelectionCount and the Get…Id
 * accessors read the stored identifiers by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Implements the ISelectRowsDialog interface.
	/// </summary>
	internal class SelectRowsDialog : ISelectRowsDialog
	{
		private UiStateImpl m_state;
		/// <summary>
		/// Defaults to the batch table until the Table property is set.
		/// </summary>
		private string m_tableName = SchemaConsts.BatchTableName;
		/// <summary>
		/// Snapshot of a row's key columns, stored so the results outlive the dialog and its
		/// DataView; any key column absent from the row's table becomes -1, for example PeakId is
		/// -1 for a batch-table row.
		/// </summary>
		private struct RowId
		{
			internal short BatchId;
			internal short SampleId;
			internal short CompoundId;
			internal short QualifierId;
			internal short PeakId;
			internal short LevelId;

			internal RowId(DataRow row)
			{
				// Unboxing to short needs the column value to be a boxed Int16; a DBNull value
				// throws InvalidCastException.
				BatchId = (row.Table.Columns.Contains(SchemaConsts.BatchBatchID)) ?
					(short)row[SchemaConsts.BatchBatchID] : (short)-1;
				SampleId = (row.Table.Columns.Contains(SchemaConsts.BatchSampleID)) ?
					(short)row[SchemaConsts.BatchSampleID] : (short)-1;
				CompoundId = (row.Table.Columns.Contains(SchemaConsts.TargetCompoundCompoundID)) ?
					(short)row[SchemaConsts.TargetCompoundCompoundID] : (short)-1;
				QualifierId = (row.Table.Columns.Contains(SchemaConsts.TargetQualifierQualifierID)) ?
					(short)row[SchemaConsts.TargetQualifierQualifierID] : (short)-1;
				PeakId = (row.Table.Columns.Contains(SchemaConsts.PeakPeakID)) ?
					(short)row[SchemaConsts.PeakPeakID] : (short)-1;
				LevelId = (row.Table.Columns.Contains(SchemaConsts.CalibrationLevelID)) ?
					(short)row[SchemaConsts.CalibrationLevelID] : (short)-1;
			}
		}
		/// <summary>
		/// Results of the last confirmed selection; the Get…Id accessors index into this list.
		/// </summary>
		private List<SelectRowsDialog.RowId> m_rows = new List<SelectRowsDialog.RowId>();
		private struct Column
		{
			internal string ColumnName;
			internal string Caption;
			internal string Format;
		}
		/// <summary>
		/// Copied onto the dialog in OnLoad, in the order they were added.
		/// </summary>
		private List<SelectRowsDialog.Column> m_columns = new List<SelectRowsDialog.Column>();
		private string m_rowFilter;
		private string m_initialSelectCondition;
		private string m_title;
		private string m_labelText;
		private int m_helpId;
		private bool m_methodTable;
		private bool m_multipleSelection;

		internal SelectRowsDialog(UiStateImpl state)
		{
			m_state = state;
		}

		bool ISelectRowsDialog.MethodTable
		{
			get
			{
				return m_methodTable;
			}
			set
			{
				m_methodTable = value;
			}
		}

		void ISelectRowsDialog.ClearColumns()
		{
			m_columns.Clear();
		}

		void ISelectRowsDialog.AddColumn(string columnName, string caption)
		{
			Column col;
			col.ColumnName = columnName;
			col.Caption = caption;
			// Null format for this overload; the three-argument overload passes its own.
			col.Format = null;
			m_columns.Add(col);
		}

		void ISelectRowsDialog.AddColumn(string columnName, string caption, string format)
		{
			Column col;
			col.ColumnName = columnName;
			col.Caption = caption;
			col.Format = format;
			m_columns.Add(col);
		}

		bool ISelectRowsDialog.MultipleSelection
		{
			get
			{
				return m_multipleSelection;
			}
			set
			{
				m_multipleSelection = value;
			}
		}

		string ISelectRowsDialog.RowFilter
		{
			get
			{
				return m_rowFilter;
			}
			set
			{
				m_rowFilter = value;
			}
		}

		string ISelectRowsDialog.LabelText
		{
			get
			{
				return m_labelText;
			}
			set
			{
				m_labelText = value;
			}
		}

		int ISelectRowsDialog.HelpId
		{
			get
			{
				return m_helpId;
			}
			set
			{
				m_helpId = value;
			}
		}

		DialogResult ISelectRowsDialog.ShowDialog()
		{
			// A method table can only be offered while a method is being edited; this early return
			// skips the Clear below, so the previous selection stays readable.
			if (m_methodTable && !m_state.MainForm.PresentationState.EditingMethod)
			{
				return DialogResult.Cancel;
			}
			m_rows.Clear();

			IWin32Window parent = null;
			// With no usable main form, the parent stays null and ShowDialog is called with no
			// owner.
			if (m_state != null && !m_state.MainForm.IsDisposed)
			{
				parent = m_state.MainForm;
			}
			DataSet dataSet = null;
			if (m_methodTable)
			{
				dataSet = m_state.MainForm.PresentationState.Context.MethodDataSet;
			}
			else
			{
				dataSet = m_state.MainForm.PresentationState.Context.BatchDataSet;
			}
			// m_tableName must name a table in the chosen data set; a name lookup that finds
			// nothing returns null.
			DataTable tb = dataSet.Tables[m_tableName];

			using (SelectDataRowsDialog dialog = new SelectDataRowsDialog())
			{
				// Columns and the initial selection are added once the dialog loads; see OnLoad.
				dialog.Load += new EventHandler(OnLoad);
				dialog.MultiSelect = m_multipleSelection;
				dialog.LabelText = m_labelText;
				dialog.Text = m_title;
				using (DataView view = new DataView(tb))
				{
					view.RowFilter = m_rowFilter;
					dialog.DataView = view;

					DialogResult result;
					// The help mapping exists only for the duration of the modal session.
					using (new ControlHelpMap(dialog, m_helpId))
					{
						result = dialog.ShowDialog(parent);
					}
					// Rows are recorded only on OK, and the result is passed back unchanged.
					if (DialogResult.OK == result)
					{
						foreach (DataRow row in dialog.SelectedRows)
						{
							m_rows.Add(new RowId(row));
						}
					}
					// A new delegate removes the handler because delegates compare equal by target
					// and method.
					dialog.Load -= new EventHandler(OnLoad);
					return result;
				}
			}
		}

		string ISelectRowsDialog.Title
		{
			get
			{
				return m_title;
			}
			set
			{
				m_title = value;
			}
		}

		string ISelectRowsDialog.Table
		{
			get
			{
				return m_tableName;
			}
			set
			{
				m_tableName = value;
			}
		}

		string ISelectRowsDialog.InitialSelectionCondition
		{
			get
			{
				return m_initialSelectCondition;
			}
			set
			{
				m_initialSelectCondition = value;
			}
		}

		int ISelectRowsDialog.SelectionCount
		{
			get
			{
				return m_rows.Count;
			}
		}

		/// <summary>
		/// The index must be in 0 to SelectionCount - 1; outside that range the List indexer throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		short ISelectRowsDialog.GetBatchId(int index)
		{
			return m_rows[index].BatchId;
		}

		short ISelectRowsDialog.GetSampleId(int index)
		{
			return m_rows[index].SampleId;
		}

		short ISelectRowsDialog.GetCompoundId(int index)
		{
			return m_rows[index].CompoundId;
		}

		short ISelectRowsDialog.GetQualifierId(int index)
		{
			return m_rows[index].QualifierId;
		}

		short ISelectRowsDialog.GetPeakId(int index)
		{
			return m_rows[index].PeakId;
		}

		short ISelectRowsDialog.GetLevelId(int index)
		{
			return m_rows[index].LevelId;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			SelectDataRowsDialog dlg = sender as SelectDataRowsDialog;
			// Any existing columns are removed so that only the configured ones appear.
			dlg.ClearColumns();
			foreach (Column col in m_columns)
			{
				dlg.AddColumn(col.ColumnName, col.Caption, col.Format);
			}
			if (m_initialSelectCondition != null)
			{
				// The condition is passed to SelectRows with true so matching rows start selected.
				dlg.SelectRows(m_initialSelectCondition, true);
			}
		}
	}
}
