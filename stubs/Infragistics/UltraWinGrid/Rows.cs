// Stand-in for the Infragistics UltraGrid rows and cells: UltraGridRow (one list item of a band, ListObject), the
// group-by row of OutlookGroupBy view, the rows collection of a band under a parent row (read from the bound list,
// sorted with the columns' comparers, filtered through the FilterConditions), the child bands of a row, and
// UltraGridCell, whose Value reads and writes the item through the column's PropertyDescriptor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A row of the grid: one item of a band's list.</summary>
    public class UltraGridRow
    {
        private readonly UltraGrid m_grid;
        private readonly UltraGridBand m_band;
        private object m_listObject;
        private RowsCollection m_parentCollection;
        private UltraGridRow m_parentRow;
        private CellsCollection m_cells;
        private ChildBandsCollection m_childBands;
        private bool m_hidden;
        internal bool m_filteredOut;
        internal bool m_expanded;
        internal int m_index = -1;
        internal int m_visibleIndex = -1;

        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object listObject)
        {
            m_grid = grid;
            m_band = band;
            m_listObject = listObject;
        }

        internal UltraGrid Grid { get { return m_grid; } }

        /// <summary>The list item this row shows (a DataRowView for DataView sources).</summary>
        public object ListObject { get { return m_listObject; } }
        internal void SetListObject(object listObject) { m_listObject = listObject; }

        public UltraGridBand Band { get { return m_band; } }

        /// <summary>The rows collection holding this row.</summary>
        public RowsCollection ParentCollection { get { return m_parentCollection; } }

        /// <summary>The row (data or group-by row) this row is under; null for a root row.</summary>
        public UltraGridRow ParentRow { get { return m_parentRow; } }

        internal void SetParent(RowsCollection collection, UltraGridRow parentRow)
        {
            m_parentCollection = collection;
            m_parentRow = parentRow;
        }

        /// <summary>Position in <see cref="ParentCollection"/>.</summary>
        public int Index { get { if (m_parentCollection != null) m_parentCollection.EnsureBuilt(); return m_index; } }

        /// <summary>Position among the shown rows of <see cref="ParentCollection"/>; -1 when hidden or filtered out.</summary>
        public int VisibleIndex
        {
            get
            {
                if (m_parentCollection != null) m_parentCollection.EnsureBuilt();
                return m_visibleIndex;
            }
        }

        public virtual CellsCollection Cells { get { return m_cells ?? (m_cells = new CellsCollection(this)); } }

        /// <summary>The child bands (one per child relation of the band) with this row's child rows.</summary>
        public ChildBandsCollection ChildBands { get { return m_childBands ?? (m_childBands = new ChildBandsCollection(this)); } }

        internal bool HasChildBandsCreated { get { return m_childBands != null; } }

        public bool Hidden
        {
            get { return m_hidden; }
            set
            {
                if (m_hidden == value) return;
                m_hidden = value;
                if (m_parentCollection != null) m_parentCollection.RecountVisible();
                m_grid.OnLayoutChanged();
            }
        }

        /// <summary>Whether the band's filter conditions reject this row.</summary>
        public bool IsFilteredOut
        {
            get
            {
                if (m_parentCollection != null) m_parentCollection.EnsureBuilt();
                return m_filteredOut;
            }
        }

        /// <summary>Shown in the grid: not hidden and not removed by a filter.</summary>
        internal bool IsShown
        {
            get { return !m_hidden && !(m_filteredOut && m_grid.HidesFilteredRows(m_band)); }
        }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value) return;
                m_expanded = value;
                m_grid.OnLayoutChanged();
            }
        }

        public bool Selected
        {
            get { return m_grid.Selected.Rows.Contains(this); }
            set { m_grid.SetRowSelected(this, value); }
        }

        public bool Activated
        {
            get { return m_grid.ActiveRow == this; }
            set
            {
                if (value) m_grid.ActiveRow = this;
                else if (m_grid.ActiveRow == this) m_grid.ActiveRow = null;
            }
        }

        /// <summary>Makes this the active row; false when a handler refused.</summary>
        public bool Activate()
        {
            m_grid.ActiveRow = this;
            return m_grid.ActiveRow == this;
        }

        public virtual bool IsGroupByRow { get { return false; } }
        public bool IsFilterRow { get { return false; } }
        public bool IsSummaryRow { get { return false; } }

        /// <summary>The value of <paramref name="column"/> for this row.</summary>
        public object GetCellValue(UltraGridColumn column)
        {
            return Cells[column].Value;
        }

        /// <summary>A sibling row (first, last, next or previous in the parent collection), or null.</summary>
        public UltraGridRow GetSibling(SiblingRow sibling, bool spanBands)
        {
            RowsCollection rows = m_parentCollection;
            if (rows == null) return null;
            rows.EnsureBuilt();
            int count = rows.Count;
            if (count == 0) return null;
            switch (sibling)
            {
                case SiblingRow.First: return rows[0];
                case SiblingRow.Last: return rows[count - 1];
                case SiblingRow.Next: return m_index + 1 < count ? rows[m_index + 1] : null;
                case SiblingRow.Previous: return m_index > 0 ? rows[m_index - 1] : null;
            }
            return null;
        }

        /// <summary>The first or last child row over all child bands, or null.</summary>
        public UltraGridRow GetChild(ChildRow child)
        {
            List<UltraGridRow> all = new List<UltraGridRow>();
            foreach (UltraGridChildBand cb in ChildBands) foreach (UltraGridRow r in cb.Rows) all.Add(r);
            if (all.Count == 0) return null;
            return child == ChildRow.First ? all[0] : all[all.Count - 1];
        }

        /// <summary>Whether the row has child rows (<paramref name="excludeHidden"/>: shown ones only).</summary>
        public bool HasChild(bool excludeHidden)
        {
            foreach (UltraGridChildBand cb in ChildBands)
            {
                if (excludeHidden && cb.Band.Hidden) continue;
                foreach (UltraGridRow r in cb.Rows)
                {
                    if (!excludeHidden || r.IsShown) return true;
                }
            }
            return false;
        }

        /// <summary>Expands this row and every row below it.</summary>
        public void ExpandAll()
        {
            m_expanded = true;
            foreach (UltraGridChildBand cb in ChildBands) cb.Rows.ExpandAll(true);
            m_grid.OnLayoutChanged();
        }

        internal void CollapseAllInternal()
        {
            m_expanded = false;
            if (m_childBands == null) return;
            foreach (UltraGridChildBand cb in m_childBands) cb.Rows.CollapseAll(true);
        }

        /// <summary>The key the row is matched by when its list is read again.</summary>
        internal object IdentityKey
        {
            get
            {
                DataRowView view = m_listObject as DataRowView;
                return view != null ? (object)view.Row : m_listObject;
            }
        }

        /// <summary>The child lists by band key, read once through the relation property.</summary>
        internal Dictionary<UltraGridBand, IList> ChildLists = new Dictionary<UltraGridBand, IList>();

        public override string ToString() { return "Row " + m_index + " of " + (m_band != null ? m_band.Key : string.Empty); }
    }

    /// <summary>A row heading the rows that share a value of a group-by column (OutlookGroupBy view).</summary>
    public class UltraGridGroupByRow : UltraGridRow
    {
        private readonly RowsCollection m_rows;

        internal UltraGridGroupByRow(UltraGrid grid, UltraGridBand band, UltraGridColumn column, object value)
            : base(grid, band, null)
        {
            Column = column;
            Value = value;
            m_rows = new RowsCollection(grid, band, this, true);
        }

        internal UltraGridColumn Column { get; private set; }
        internal object Value { get; private set; }

        /// <summary>The rows of the group.</summary>
        public RowsCollection Rows { get { return m_rows; } }

        public override bool IsGroupByRow { get { return true; } }

        public override CellsCollection Cells { get { return null; } }

        /// <summary>Text shown on the row.</summary>
        internal string Description
        {
            get
            {
                string valueText = Value == null || Value == DBNull.Value ? string.Empty : Convert.ToString(Value, CultureInfo.CurrentCulture);
                IValueList vl = Column.ValueList;
                if (vl is ValueList)
                {
                    string t = ((ValueList)vl).GetText(Value);
                    if (t != null) valueText = t;
                }
                int count = 0;
                foreach (UltraGridRow r in m_rows) if (r.IsShown) count++;
                string mask = Grid.DisplayLayout.Override.GroupByRowDescriptionMask;
                if (string.IsNullOrEmpty(mask)) mask = "[caption]: [value] ([count])";
                return mask.Replace("[caption]", Column.Header.Caption).Replace("[value]", valueText)
                    .Replace("[count]", count.ToString(CultureInfo.CurrentCulture));
            }
        }
    }

    /// <summary>The rows of a band under one parent row (or the root rows), in display order.</summary>
    public class RowsCollection : IEnumerable
    {
        private readonly UltraGrid m_grid;
        private readonly UltraGridBand m_band;
        private readonly UltraGridRow m_parentRow;
        private readonly bool m_isGroupContent;
        private List<UltraGridRow> m_rows = new List<UltraGridRow>();
        private Dictionary<object, UltraGridRow> m_byKey = new Dictionary<object, UltraGridRow>();
        private int m_builtVersion = -1;
        private int m_visibleCount;

        internal RowsCollection(UltraGrid grid, UltraGridBand band, UltraGridRow parentRow)
            : this(grid, band, parentRow, false) { }

        internal RowsCollection(UltraGrid grid, UltraGridBand band, UltraGridRow parentRow, bool isGroupContent)
        {
            m_grid = grid;
            m_band = band;
            m_parentRow = parentRow;
            m_isGroupContent = isGroupContent;
        }

        internal UltraGridBand Band { get { return m_band ?? m_grid.RootBand; } }
        internal UltraGridRow ParentRow { get { return m_parentRow; } }

        public int Count { get { EnsureBuilt(); return m_rows.Count; } }

        public UltraGridRow this[int index] { get { EnsureBuilt(); return m_rows[index]; } }

        /// <summary>Number of shown (not hidden, not filtered-out) rows.</summary>
        public int VisibleRowCount { get { EnsureBuilt(); return m_visibleCount; } }

        /// <summary>The shown row at <paramref name="visibleIndex"/>, or null.</summary>
        public UltraGridRow GetRowAtVisibleIndex(int visibleIndex)
        {
            EnsureBuilt();
            foreach (UltraGridRow r in m_rows) if (r.m_visibleIndex == visibleIndex) return r;
            return null;
        }

        /// <summary>Expands the rows (and, when <paramref name="recursive"/>, their descendants).</summary>
        public void ExpandAll(bool recursive)
        {
            EnsureBuilt();
            foreach (UltraGridRow r in m_rows)
            {
                r.m_expanded = true;
                if (!recursive) continue;
                UltraGridGroupByRow g = r as UltraGridGroupByRow;
                if (g != null) g.Rows.ExpandAll(true);
                else foreach (UltraGridChildBand cb in r.ChildBands) cb.Rows.ExpandAll(true);
            }
            m_grid.OnLayoutChanged();
        }

        /// <summary>Collapses the rows (and, when <paramref name="recursive"/>, their descendants).</summary>
        public void CollapseAll(bool recursive)
        {
            EnsureBuilt();
            foreach (UltraGridRow r in m_rows)
            {
                if (recursive)
                {
                    UltraGridGroupByRow g = r as UltraGridGroupByRow;
                    if (g != null) g.Rows.CollapseAll(true);
                    else r.CollapseAllInternal();
                }
                r.m_expanded = false;
            }
            m_grid.OnLayoutChanged();
        }

        public IEnumerator GetEnumerator()
        {
            EnsureBuilt();
            return new List<UltraGridRow>(m_rows).GetEnumerator();
        }

        internal List<UltraGridRow> Snapshot() { EnsureBuilt(); return new List<UltraGridRow>(m_rows); }

        /// <summary>Reads the list again when the data, sort or filter changed since the last build.</summary>
        internal void EnsureBuilt()
        {
            if (m_isGroupContent)
            {
                // The rows of a group are placed by the collection holding the group row.
                if (m_parentRow != null && m_parentRow.ParentCollection != null) m_parentRow.ParentCollection.EnsureBuilt();
                return;
            }
            int version = m_grid.RowsVersion;
            if (m_builtVersion == version) return;
            m_builtVersion = version;
            Build();
        }

        /// <summary>The data row showing <paramref name="item"/>, if built.</summary>
        internal UltraGridRow FindRow(object item)
        {
            if (item == null) return null;
            DataRowView view = item as DataRowView;
            UltraGridRow row;
            return m_byKey.TryGetValue(view != null ? (object)view.Row : item, out row) ? row : null;
        }

        /// <summary>The row's data changed: its filter result is worked out again.</summary>
        internal void RefilterRow(UltraGridRow row)
        {
            UltraGridBand band = Band;
            if (band == null || !band.ColumnFilters.HasConditions) return;
            bool filtered = !m_grid.RowPassesFilters(row);
            if (filtered == row.m_filteredOut) return;
            row.m_filteredOut = filtered;
            RowsCollection holder = row.ParentCollection ?? this;
            holder.RecountVisible();
        }

        internal void SetGroupContent(List<UltraGridRow> rows)
        {
            m_rows = rows;
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].m_index = i;
                rows[i].SetParent(this, m_parentRow);
            }
            RecountVisible();
        }

        private void Build()
        {
            UltraGridBand band = Band;
            if (band == null) { m_rows = new List<UltraGridRow>(); m_byKey = new Dictionary<object, UltraGridRow>(); m_visibleCount = 0; return; }
            IList list = m_grid.GetList(band, m_parentRow);
            Dictionary<object, UltraGridRow> oldByKey = m_byKey;
            Dictionary<object, UltraGridRow> byKey = new Dictionary<object, UltraGridRow>();
            List<UltraGridRow> dataRows = new List<UltraGridRow>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    object item = list[i];
                    if (item == null) continue;
                    DataRowView view = item as DataRowView;
                    object key = view != null ? (object)view.Row : item;
                    UltraGridRow row;
                    if (byKey.ContainsKey(key)) continue;
                    if (oldByKey.TryGetValue(key, out row) && row.Band == band) row.SetListObject(item);
                    else
                    {
                        row = new UltraGridRow(m_grid, band, item);
                        row.m_expanded = m_grid.ExpandsNewRows;
                    }
                    byKey[key] = row;
                    dataRows.Add(row);
                }
            }
            m_byKey = byKey;
            m_grid.RegisterRowsOfList(list, this);

            bool filtersApply = band.ColumnFilters.HasConditions;
            foreach (UltraGridRow row in dataRows)
            {
                row.SetParent(this, m_parentRow);
                row.m_filteredOut = filtersApply && !m_grid.RowPassesFilters(row);
            }

            m_grid.SortRows(band, dataRows);

            List<SortedColumnsCollection.Entry> groupBy = m_grid.GroupByEntries(band);
            if (groupBy.Count > 0)
            {
                m_rows = Group(dataRows, groupBy, 0, m_parentRow);
            }
            else
            {
                m_rows = dataRows;
            }
            for (int i = 0; i < m_rows.Count; i++)
            {
                m_rows[i].m_index = i;
                m_rows[i].SetParent(this, m_parentRow);
            }
            RecountVisible();
            m_grid.OnRowsRebuilt(this, oldByKey, byKey);
        }

        private List<UltraGridRow> Group(List<UltraGridRow> rows, List<SortedColumnsCollection.Entry> groupBy, int level, UltraGridRow parent)
        {
            UltraGridColumn column = groupBy[level].Column;
            List<UltraGridRow> groups = new List<UltraGridRow>();
            UltraGridGroupByRow current = null;
            List<UltraGridRow> members = null;
            foreach (UltraGridRow row in rows)
            {
                object value = row.Cells[column].Value;
                if (current == null || !ValuesEqual(current.Value, value))
                {
                    if (current != null) FinishGroup(current, members, groupBy, level);
                    current = m_grid.GetGroupByRow(Band, parent, column, value);
                    current.SetParent(this, parent);
                    members = new List<UltraGridRow>();
                    groups.Add(current);
                }
                members.Add(row);
            }
            if (current != null) FinishGroup(current, members, groupBy, level);
            return groups;
        }

        private void FinishGroup(UltraGridGroupByRow group, List<UltraGridRow> members, List<SortedColumnsCollection.Entry> groupBy, int level)
        {
            List<UltraGridRow> content = level + 1 < groupBy.Count ? Group(members, groupBy, level + 1, group) : members;
            group.Rows.SetGroupContent(content);
            bool anyPasses = content.Exists(r => !r.m_filteredOut);
            group.m_filteredOut = !anyPasses;
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (b == DBNull.Value) b = null;
            return Equals(a, b);
        }

        internal void RecountVisible()
        {
            int visible = 0;
            foreach (UltraGridRow r in m_rows)
            {
                r.m_visibleIndex = r.IsShown ? visible++ : -1;
            }
            m_visibleCount = visible;
        }
    }

    /// <summary>One child band of a row, with the row's child rows in it.</summary>
    public class UltraGridChildBand
    {
        private readonly UltraGridRow m_parentRow;
        private readonly UltraGridBand m_band;
        private RowsCollection m_rows;

        internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
        {
            m_parentRow = parentRow;
            m_band = band;
        }

        public string Key { get { return m_band.Key; } }
        public UltraGridBand Band { get { return m_band; } }
        internal UltraGridRow ParentRow { get { return m_parentRow; } }

        public RowsCollection Rows
        {
            get { return m_rows ?? (m_rows = new RowsCollection(m_parentRow.Grid, m_band, m_parentRow)); }
        }
    }

    /// <summary>The child bands of a row, by relation key or index.</summary>
    public class ChildBandsCollection : IEnumerable
    {
        private readonly UltraGridRow m_row;
        private List<UltraGridChildBand> m_childBands;

        internal ChildBandsCollection(UltraGridRow row) { m_row = row; }

        private List<UltraGridChildBand> Items
        {
            get
            {
                List<UltraGridBand> bands = m_row.Grid.ChildBandsOf(m_row.Band);
                if (m_childBands == null || m_childBands.Count != bands.Count || !m_childBands.TrueForAll(cb => bands.Contains(cb.Band)))
                {
                    List<UltraGridChildBand> old = m_childBands ?? new List<UltraGridChildBand>();
                    m_childBands = new List<UltraGridChildBand>();
                    foreach (UltraGridBand b in bands)
                    {
                        UltraGridChildBand existing = old.Find(cb => cb.Band == b);
                        m_childBands.Add(existing ?? new UltraGridChildBand(m_row, b));
                    }
                }
                return m_childBands;
            }
        }

        public int Count { get { return Items.Count; } }
        public UltraGridChildBand this[int index] { get { return Items[index]; } }

        public UltraGridChildBand this[string key]
        {
            get
            {
                UltraGridChildBand cb = Items.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (cb == null) throw new ArgumentException("Key not found: " + key, "key");
                return cb;
            }
        }

        public UltraGridChildBand this[UltraGridBand band]
        {
            get
            {
                UltraGridChildBand cb = Items.Find(x => x.Band == band);
                if (cb == null) throw new ArgumentException("Not a child band of the row: " + band, "band");
                return cb;
            }
        }

        public bool Exists(string key) { return Items.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>A value proposed for a cell (multi-cell paste).</summary>
    public class CellValueHolder
    {
        internal CellValueHolder(object value) { Value = value; }
        public object Value { get; set; }
    }

    /// <summary>A cell: one column of one row.</summary>
    public class UltraGridCell
    {
        private readonly UltraGridRow m_row;
        private readonly UltraGridColumn m_column;
        private object m_unboundValue = DBNull.Value;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            m_row = row;
            m_column = column;
        }

        public UltraGridRow Row { get { return m_row; } }
        public UltraGridColumn Column { get { return m_column; } }
        public UltraGridBand Band { get { return m_row.Band; } }

        /// <summary>The value: read from (and written to) the row's list item through the column's property descriptor.
        /// Writing raises BeforeCellUpdate (which can cancel it) and AfterCellUpdate.</summary>
        public object Value
        {
            get { return RawValue; }
            set { m_row.Grid.UpdateCellValue(this, value); }
        }

        internal object RawValue
        {
            get
            {
                PropertyDescriptor pd = m_column.PropertyDescriptor;
                if (pd == null || m_row.ListObject == null) return m_unboundValue;
                try
                {
                    return pd.GetValue(m_row.ListObject) ?? DBNull.Value;
                }
                catch (DataException)
                {
                    // A deleted or detached row has no values left to show.
                    return DBNull.Value;
                }
            }
        }

        /// <summary>Writes without events (the grid's own update path).</summary>
        internal void StoreValue(object value)
        {
            PropertyDescriptor pd = m_column.PropertyDescriptor;
            if (pd == null || m_row.ListObject == null) { m_unboundValue = value; return; }
            pd.SetValue(m_row.ListObject, value);
        }

        /// <summary>The text shown in the cell.</summary>
        public string Text
        {
            get
            {
                UltraGrid grid = m_row.Grid;
                if (IsInEditMode && grid.EditText != null) return grid.EditText;
                return grid.FormatCellValue(this, RawValue);
            }
        }

        public bool Selected
        {
            get { return m_row.Grid.Selected.Cells.Contains(this); }
            set { m_row.Grid.SetCellSelected(this, value); }
        }

        public bool Activated
        {
            get { return m_row.Grid.ActiveCell == this; }
            set
            {
                if (value) m_row.Grid.ActiveCell = this;
                else if (m_row.Grid.ActiveCell == this) m_row.Grid.ActiveCell = null;
            }
        }

        /// <summary>Makes this the active cell; false when a handler refused.</summary>
        public bool Activate()
        {
            m_row.Grid.ActiveCell = this;
            return m_row.Grid.ActiveCell == this;
        }

        public bool IsInEditMode { get { return m_row.Grid.EditingCell == this; } }

        /// <summary>Whether the cell can be edited (column activation, AllowUpdate, read-only property).</summary>
        public bool CanEnterEditMode { get { return m_row.Grid.CanEdit(this); } }

        /// <summary>The editor showing the cell's value.</summary>
        public EmbeddableEditorBase EditorResolved { get { return m_row.Grid.GetEditor(this); } }

        /// <summary>The cell's element as last laid out, or null when it is not on screen.</summary>
        public UIElement GetUIElement() { return m_row.Grid.FindCellElement(this); }

        public int Height { get { return Band.RowHeight; } }

        /// <summary>Hides the cell's content.</summary>
        public bool Hidden { get; set; }

        public CellDisplayStyle CellDisplayStyle { get; set; }

        public override string ToString() { return Text; }
    }

    /// <summary>The cells of a row, by column key, column or index.</summary>
    public class CellsCollection : IEnumerable
    {
        private readonly UltraGridRow m_row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> m_cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { m_row = row; }

        public int Count { get { return m_row.Band.Columns.Count; } }

        public UltraGridCell this[int index] { get { return this[m_row.Band.Columns[index]]; } }

        public UltraGridCell this[string key] { get { return this[m_row.Band.Columns[key]]; } }

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!m_cells.TryGetValue(column, out cell))
                {
                    if (column.Band != m_row.Band) throw new ArgumentException("The column is not in the row's band.", "column");
                    cell = new UltraGridCell(m_row, column);
                    m_cells[column] = cell;
                }
                return cell;
            }
        }

        public bool Exists(string key) { return m_row.Band.Columns.Exists(key); }

        public IEnumerator GetEnumerator()
        {
            List<UltraGridCell> cells = new List<UltraGridCell>();
            foreach (UltraGridColumn c in m_row.Band.Columns) cells.Add(this[c]);
            return cells.GetEnumerator();
        }
    }
}
