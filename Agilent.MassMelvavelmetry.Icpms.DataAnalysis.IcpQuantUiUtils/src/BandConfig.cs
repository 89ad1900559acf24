/*
 * Keeps one grid band's layout: its caption, hidden flag, a ColumnConfig for each column, and a
 * map from visible column name to display index. SetDefault fills that state from a DataTable and
 * GridConfiguration, ReadFromBand captures it from a live UltraGridBand, UpdateColumns pushes it
 * back onto a band, and SaveToConfigFile persists the visible order. Every ordering operation
 * sorts names by their stored index through CompareColumnOrder, so the indexes only need to be
 * distinct, not contiguous. Clear and Dispose release the owned ColumnConfig instances, and
 * Dispose leaves the object unusable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Icpms = Agilent.MassMelvavelmetry.Icpms;
using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Represents an UltraGridBand
	/// </summary>
	public sealed class BandConfig
	{
		#region Instance Variables

		/// <summary>
		/// Trace categories, each prefixed so enter, finish and verbose messages from this class
		/// can be told apart in trace output.
		/// </summary>
		private const string CatBase = "BandConfig";
		private const string CatEnter = "[ENTER] " + CatBase;
		private const string CatFinish = "[FINISH] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;

		private string m_name; // a BandConfig is very short lived and m_name is duplicated in the table, so do not need to intern() m_name.
		private bool m_hidden;
		private string m_caption;

		// The column orders stored in this variable are displayed orders instead of physical positions in the data table.
		// Key: column name (not column id in the lazz world), Value: displayed order
		private Dictionary<string, int> m_visibleColumns;
		/// <summary>
		/// Column configs keyed by column name, filled by SetDefault, AddColumn and CopyFrom; this
		/// band owns them and disposes them in Clear.
		/// </summary>
		private Dictionary<string, ColumnConfig> m_columnConfigs;

		#endregion

		#region Constructors

		public BandConfig(string name)
		{
			Icpms.ObjectTrack.Created(this);
			// This assert is because Peak_PeakQualifier belongs to more than one band and we never configured more than one of them
			// Until we add such configuration we should stop a call to this method with Peak_PeakQualifier
			System.Diagnostics.Debug.Assert(Quantitative.SchemaConsts.RelationFkPeakPeakQualifier != name);
			m_name = name;
			this.m_visibleColumns = new Dictionary<string, int>();
			this.m_columnConfigs = new Dictionary<string, ColumnConfig>();
		}
		/// <summary>
		/// Runs only for instances never passed to Dispose, because Dispose suppresses
		/// finalization.
		/// </summary>
		~BandConfig()
		{
			Icpms.ObjectTrack.Finalized(this);
		}
		#endregion
		/// <summary>
		/// Clear runs first so each ColumnConfig is disposed before the dictionaries are dropped;
		/// afterwards most members dereference the null dictionaries, so the instance must not be
		/// used again.
		/// </summary>
		internal void Dispose()
		{
			Icpms.ObjectTrack.Disposed(this);
			this.Clear();
			if (this.m_visibleColumns != null)
			{
				this.m_visibleColumns = null;
			}
			if (this.m_columnConfigs != null)
			{
				this.m_columnConfigs = null;
			}
			GC.SuppressFinalize(this);
		}
		#region Public Properties

		public string Name
		{
			get { return m_name; }
		}

		public bool Hidden
		{
			get { return m_hidden; }
			set { m_hidden = value; }
		}

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value; }
		}

		public int VisibleColumnCount
		{
			get { return m_visibleColumns.Count; }
		}

		/// <summary>
		/// Throws KeyNotFoundException for a name with no config; check with Contains first.
		/// </summary>
		public ColumnConfig this[string key]
		{
			get { return m_columnConfigs[key]; }
		}

		public IEnumerable<ColumnConfig> ColumnConfigs
		{
			get { return m_columnConfigs.Values; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds this band's caption, per-column configs and visible-column order from the table
		/// and the configuration. The stored orders are array indexes, so {"A","B"} maps A to 0 and
		/// B to 1.
		/// </summary>
		/// <summary>The band's default columns, in the table's own order.</summary>
		public void SetDefault(string configSectionName, GridConfigBase gridConfig, System.Data.DataTable table, bool readConfig)
		{
			SetDefault(configSectionName, gridConfig, table, readConfig, null);
		}

		/// <summary>
		/// Columns are added with Dictionary.Add, so calling this twice without Clear throws
		/// ArgumentException on the first repeated column name; only the visible map is reset here.
		/// With readConfig the configured list is read, with defaultVisibleColumnsOrder passed as
		/// its default; otherwise the default array is used directly, and null leaves no column
		/// visible.
		/// </summary>
		public void SetDefault(string configSectionName, GridConfigBase gridConfig, System.Data.DataTable table, bool readConfig, string[] defaultVisibleColumnsOrder)
		{
			this.m_caption = GridConfiguration.GetTableCaption(configSectionName, m_name);

			if (table != null)
			{
				foreach (System.Data.DataColumn column in table.Columns)
				{
					ColumnConfig columnConfig = new ColumnConfig(column.ColumnName);
                    columnConfig.SetDefault(configSectionName, m_name, column);
                    m_columnConfigs.Add(column.ColumnName, columnConfig);
				}
			}

			m_visibleColumns.Clear();
			string[] columnNames = readConfig ? GridConfiguration.GetVisibleColumns(configSectionName, m_name, defaultVisibleColumnsOrder) : defaultVisibleColumnsOrder;
			if (columnNames != null)
			{
				for (int i = 0; i < columnNames.Length; i++)
				{
					// A name listed twice in the array makes Add throw ArgumentException.
					m_visibleColumns.Add(columnNames[i], i);
				}
			}
		}

		/// <summary>
		/// Copies this configuration onto a live band: caption and hidden flag, then each column's
		/// caption, hidden state and header VisiblePosition. Existing groups and each column's
		/// group and sort comparer are removed.
		/// </summary>
		public void UpdateColumns(GridConfigBase gridConfig, Infragistics.Win.UltraWinGrid.UltraGridBand band)
		{
			this.TraceEnter("UpdateColumns");

			if (ts.TraceVerbose)
			{
				StringBuilder message = new StringBuilder();
				message.AppendFormat("Band: {0}", band.Key);
				message.AppendFormat(", Hidden: {0}", this.m_hidden);
				message.AppendFormat(", Caption: {0}", this.m_caption);
				message.AppendFormat(", VisibleColumns: {0}", this.m_visibleColumns.Count);
				System.Diagnostics.Trace.WriteLine(message.ToString(), CatVerbose);
			}

			band.Groups.Clear();
			band.Hidden = m_hidden;
			band.Header.Caption = m_caption;

			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
			{
				// Grid-wide attributes are applied first so that the band-specific caption and
				// hidden settings below override them.
				gridConfig.UpdateColumnAttributes(column);
                column.SortComparer = null;
                column.Group = null;
                // A band column with no ColumnConfig keeps whatever hidden state it had after
                // UpdateColumnAttributes.
                if (this.m_columnConfigs.ContainsKey(column.Key))
                {
                    ColumnConfig columnConfig = m_columnConfigs[column.Key];
                    column.Header.Caption = columnConfig.Caption;
                    if (columnConfig.Hidden)
                        column.Hidden = true;
                    else
                    {
                        // A column not hidden by its config is shown only if it appears in the
                        // visible map.
                        column.Hidden = !this.m_visibleColumns.ContainsKey(column.Key);
                    }
                }
			}

			// Positions are the list indexes after sorting, so a name missing from the band still
			// takes up its slot: with A, B, C sorted and B absent, A gets 0 and C gets 2.
			List<string> keys = new List<string>();
			keys.AddRange(m_visibleColumns.Keys);
			keys.Sort(this.CompareColumnOrder);
			for (int i = keys.Count - 1; 0 <= i; i--)
			{
				if (band.Columns.Exists(keys[i]))
				{
					band.Columns[keys[i]].Header.VisiblePosition = i;
				}
			}

			this.TraceFinish("UpdateColumns");
		}

		public bool Contains(string columnName)
		{
			return m_columnConfigs.ContainsKey(columnName);
		}

		public void AddColumn(string columnName, ColumnConfig config)
		{
			m_columnConfigs.Add(columnName, config);
		}

		public bool IsColumnVisible(string column)
		{
			return m_visibleColumns.ContainsKey(column);
		}

		public bool IsColumnHidden(string column)
		{
			// An unknown column counts as not hidden.
			return m_columnConfigs.ContainsKey(column) && m_columnConfigs[column].Hidden;
		}

		/// <summary>
		/// Reverse of UpdateColumns: takes the band caption and its non-hidden columns, sorts them
		/// by VisiblePosition and renumbers them from 0, so positions 3, 7, 9 become 0, 1, 2. The
		/// hidden flag and the column configs are left unchanged.
		/// </summary>
		public void ReadFromBand(Infragistics.Win.UltraWinGrid.UltraGridBand band)
		{
			this.TraceEnter("ReadFromBand");

			this.m_caption = band.Header.Caption;

			List<Infragistics.Win.UltraWinGrid.UltraGridColumn> items = new List<Infragistics.Win.UltraWinGrid.UltraGridColumn>();

			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
			{
				if (!column.Hidden)
				{
					items.Add(column);
				}
			}

			if (ts.TraceVerbose)
			{
				StringBuilder message = new StringBuilder();
				message.AppendFormat("Band: {0}, Visible Columns: ", band.Key);
				for (int i = 0; i < items.Count; i++)
				{
					if (0 < i)
					{
						message.Append(", ");
					}
					message.Append(items[i].Key);
				}
				System.Diagnostics.Trace.WriteLine(message.ToString(), CatVerbose);
			}

			items.Sort(CompareColumnsWithVisiblePosition);

			this.m_visibleColumns.Clear();
			for (int i = 0; i < items.Count; i++)
			{
				this.m_visibleColumns.Add(items[i].Key, i);
			}

			if (ts.TraceVerbose)
			{
				StringBuilder message = new StringBuilder();
				message.AppendFormat("Visible Column Count: {0}, Order: ", m_visibleColumns.Count);
				// Looks up the key for each index in turn, so the trace lists columns in display
				// order even though the dictionary is unordered.
				for (int i = 0; i < items.Count; i++)
				{
					foreach (string key in this.m_visibleColumns.Keys)
					{
						if (this.m_visibleColumns[key] == i)
						{
							message.Append(key);
							message.Append(", ");
							break;
						}
					}
				}
				System.Diagnostics.Trace.WriteLine(message.ToString(), CatVerbose);
			}
			this.TraceFinish("ReadFromBand");
		}

		/// <summary>
		/// Persists only the visible column names, sorted by their stored index; captions and
		/// hidden flags are not written.
		/// </summary>
		public void SaveToConfigFile(string configSectionName)
		{
			List<string> keys = new List<string>();
			keys.AddRange(this.m_visibleColumns.Keys);
			keys.Sort(this.CompareColumnOrder);
			GridConfiguration.SetVisibleColumns(configSectionName, this.m_name, keys);
		}

		#endregion

		#region Public Copy Delete Delete All operations

		/// <summary>
		/// Creates a new ColumnConfig for every source entry, so the two bands never share
		/// instances, and Clear disposes this band's old configs first. The band name is not
		/// copied.
		/// </summary>
		public void CopyFrom(BandConfig config)
		{
			Clear();
			this.m_hidden = config.m_hidden;
			this.m_caption = config.m_caption;
			foreach(string keys in config.m_visibleColumns.Keys) 
			{
				this.m_visibleColumns.Add(keys, config.m_visibleColumns[keys]);
			}
			foreach(ColumnConfig columnConfig in config.m_columnConfigs.Values) 
			{
				ColumnConfig columnConfig2 = new ColumnConfig(columnConfig.Name);
				columnConfig2.CopyFrom(columnConfig);
				this.m_columnConfigs.Add(columnConfig2.Name, columnConfig2);
			}
		}

        /// <summary>
        /// Checks for null so a call after Dispose does nothing instead of throwing.
        /// </summary>
        public void Clear()
		{
			if (m_visibleColumns != null)
			{
				m_visibleColumns.Clear();
			}
			if (m_columnConfigs != null)
			{
                foreach (ColumnConfig column in m_columnConfigs.Values)
                {
                    column.Dispose();
                }
				m_columnConfigs.Clear();
			}
		}

		#endregion

		#region Related to Visible Columns

		/// <summary>
		/// returns the names of all visible columns
		/// </summary>
		/// <returns>an array of visible column names</returns>
		public string[] GetVisibleColumnNames()
		{
			List<string> keys = new List<string>();
			keys.AddRange(m_visibleColumns.Keys);
			keys.Sort(this.CompareColumnOrder);
			return keys.ToArray();
		}

		/// <summary>
		/// sets a new list of visible columns
		/// </summary>
		/// <param name="columnNames">column names</param>
		public void SetVisibleColumnNames(IEnumerable<string> columnNames)
		{
			// Duplicate names are skipped, and the index only advances for names that are added,
			// so {"A","B","A","C"} gives A 0, B 1, C 2. Null leaves the map empty.
			this.m_visibleColumns.Clear();
			if (columnNames != null)
			{
				int index = 0;
				foreach (string column in columnNames)
				{
					if ( ! this.m_visibleColumns.ContainsKey(column))
					{
						this.m_visibleColumns.Add(column, index++);
					}
				}
			}
		}

		/// <summary>
		/// returns the column name in the specified position
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string GetVisibleColumnName(int index)
		{
			// Linear search over the map; returns null when no column holds that index.
			foreach (KeyValuePair<string, int> p in m_visibleColumns)
			{
				if (index == p.Value)
				{
					return p.Key;
				}
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Returns null for a column with no config.
		/// </summary>
		public string GetColumnCaption(string columnName)
		{
			if (this.m_columnConfigs.ContainsKey(columnName))
			{
				return this.m_columnConfigs[columnName].Caption;
			}
			return null;
		}

		/// <summary>
		/// The remaining indexes are not renumbered: hiding B from A 0, B 1, C 2 leaves A 0, C 2.
		/// Sorting still works, but GetVisibleColumnName(1) then returns null.
		/// </summary>
		public void HideColumn(string columnName)
		{
			if (this.m_visibleColumns.ContainsKey(columnName))
			{
			    this.m_visibleColumns.Remove(columnName);
			}
		}

		/// <summary>
		/// Rebuilds the list from the map's keys, inserts the name after columnNameAfter or appends
		/// it when that is null, and renumbers through SetVisibleColumnNames. If columnNameAfter is
		/// not in the list, the column is not added.
		/// </summary>
		public void ShowColumn(string columnName, string columnNameAfter)
		{
			List<string> keys = new List<string>(m_visibleColumns.Keys);
			if (columnNameAfter == null)
			{
				keys.Add(columnName);
			}
			else
			{
                for (int i = 0; i < keys.Count; i++)
                {
                    if (keys[i] == columnNameAfter)
                    {
                        keys.Insert(i + 1, columnName);
                        break;
                    }
                }
				
			}
			this.SetVisibleColumnNames(keys);
		}

        /// <summary>
        /// An index at or past the count appends the name; a negative index makes List.Insert throw
        /// ArgumentOutOfRangeException. A name already visible stays at its first position, because
        /// SetVisibleColumnNames drops the repeat.
        /// </summary>
        public void ShowColumn(string columnName, int insertIndex)
        {
            List<string> keys = new List<string>(m_visibleColumns.Keys);
            if (insertIndex < keys.Count)
            {
                keys.Insert(insertIndex, columnName);
            }
            else
            {
                keys.Add(columnName);
            }
            this.SetVisibleColumnNames(keys);
        }

        /// <summary>
        /// Throws KeyNotFoundException unless both names are visible, so it may only sort keys
        /// taken from m_visibleColumns.
        /// </summary>
        public int CompareColumnOrder(string c1, string c2) { return this.m_visibleColumns[c1] - this.m_visibleColumns[c2]; }

        /// <summary>
        /// Orders columns by header VisiblePosition, ascending.
        /// </summary>
        public static int CompareColumnsWithVisiblePosition(Infragistics.Win.UltraWinGrid.UltraGridColumn c1, Infragistics.Win.UltraWinGrid.UltraGridColumn c2)
		{
			return c1.Header.VisiblePosition - c2.Header.VisiblePosition;
		}
		#region Utility

		/// <summary>
		/// Writes only when ts.TraceInfo is set; TraceFinish below follows the same rule.
		/// </summary>
		private void TraceEnter(string methodName)
		{
			if (!ts.TraceInfo)
			{
				return;
			}
			StringBuilder message = new StringBuilder("BandConfig.");
			message.Append(methodName);
			System.Diagnostics.Trace.WriteLine(message.ToString(), CatEnter);
		}

		private void TraceFinish(string methodName)
		{
			if (!ts.TraceInfo)
			{
				return;
			}
			StringBuilder message = new StringBuilder("BandConfig.");
			message.Append(methodName);
			System.Diagnostics.Trace.WriteLine(message.ToString(), CatFinish);
		}

		#endregion
	}
}
