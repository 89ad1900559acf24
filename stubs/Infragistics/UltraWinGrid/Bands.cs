// Stand-in for the Infragistics UltraGrid bands: UltraGridBand (one per list level of the data source: the root list
// and each child relation), its groups, sorted columns and column filters (FilterCondition, whose MeetsCriteria the
// parts override), and the keyed collections of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>One level of the bound data: the columns of its list items and how its rows are shown.</summary>
    public class UltraGridBand
    {
        private readonly string m_key;
        private readonly ColumnsCollection m_columns;
        private readonly GroupsCollection m_groups;
        private readonly SortedColumnsCollection m_sortedColumns;
        private readonly ColumnFiltersCollection m_columnFilters;
        private readonly BandHeader m_header;
        private UltraGridOverride m_override;
        private UltraGridLayout m_layout;
        private UltraGridBand m_parentBand;
        private bool m_hidden;
        private bool m_groupHeadersVisible = true;
        private bool m_headerVisible;
        private int m_colHeaderLines = 1;
        private List<UltraGridColumn> m_displayedColumns;

        /// <summary>A band described ahead of binding (designer code); it is matched to the bound band of the same key or index.</summary>
        public UltraGridBand(string key, int parentIndex)
        {
            m_key = key ?? string.Empty;
            m_columns = new ColumnsCollection(this);
            m_groups = new GroupsCollection(this);
            m_sortedColumns = new SortedColumnsCollection(this);
            m_columnFilters = new ColumnFiltersCollection(this);
            m_header = new BandHeader(this);
            ParentIndex = parentIndex;
        }

        internal int ParentIndex { get; private set; }

        public string Key { get { return m_key; } }

        public int Index { get { return m_layout != null ? m_layout.Bands.IndexOf(this) : 0; } }

        public UltraGridLayout Layout { get { return m_layout; } }

        internal void Attach(UltraGridLayout layout, UltraGridBand parentBand, PropertyDescriptor[] accessors)
        {
            m_layout = layout;
            m_parentBand = parentBand;
            Accessors = accessors;
        }

        /// <summary>The band whose rows hold this band's rows; null for the root band.</summary>
        internal UltraGridBand ParentBand { get { return m_parentBand; } }

        /// <summary>The chain of list properties leading from the root list to this band's lists (ITypedList accessors).</summary>
        internal PropertyDescriptor[] Accessors { get; private set; }

        /// <summary>Depth below the root band.</summary>
        internal int Level
        {
            get
            {
                int level = 0;
                for (UltraGridBand b = m_parentBand; b != null; b = b.m_parentBand) level++;
                return level;
            }
        }

        public ColumnsCollection Columns { get { return m_columns; } }
        public GroupsCollection Groups { get { return m_groups; } }
        public SortedColumnsCollection SortedColumns { get { return m_sortedColumns; } }
        public ColumnFiltersCollection ColumnFilters { get { return m_columnFilters; } }
        public BandHeader Header { get { return m_header; } }

        /// <summary>Settings of this band that take precedence over the layout's.</summary>
        public UltraGridOverride Override { get { return m_override ?? (m_override = new UltraGridOverride(this)); } }
        internal bool HasOverride { get { return m_override != null; } }

        public bool Hidden
        {
            get { return m_hidden; }
            set { if (m_hidden != value) { m_hidden = value; OnLayoutChanged(); } }
        }

        /// <summary>Whether the captions of the band's groups are shown above the column headers.</summary>
        public bool GroupHeadersVisible
        {
            get { return m_groupHeadersVisible; }
            set { m_groupHeadersVisible = value; OnLayoutChanged(); }
        }

        /// <summary>Whether the band's caption is shown above its headers.</summary>
        public bool HeaderVisible
        {
            get { return m_headerVisible; }
            set { m_headerVisible = value; OnLayoutChanged(); }
        }

        /// <summary>Lines of text a column header has room for.</summary>
        public int ColHeaderLines
        {
            get { return m_colHeaderLines; }
            set { m_colHeaderLines = Math.Max(1, value); OnLayoutChanged(); }
        }

        public bool UseRowLayout { get; set; }

        /// <summary>Column whose value is shown as tip while scrolling.</summary>
        public string ScrollTipField { get; set; }

        /// <summary>Removes every sort column of the band.</summary>
        public void ResetSortedColumns()
        {
            m_sortedColumns.Clear();
        }

        /// <summary>The left-most displayed column, or null.</summary>
        public UltraGridColumn GetFirstVisibleCol(ColScrollRegion colScrollRegion, bool includeAllColsInGroup)
        {
            List<UltraGridColumn> shown = DisplayedColumns;
            return shown.Count > 0 ? shown[0] : null;
        }

        /// <summary>All rows of this band (data rows, or group-by rows), through every parent row.</summary>
        public IEnumerable GetRowEnumerator(GridRowType rowType)
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            if (m_layout == null || m_layout.Grid == null) return result;
            foreach (UltraGridRow row in m_layout.Grid.AllRowsOfBand(this, false, rowType == GridRowType.GroupByRow)) result.Add(row);
            return result;
        }

        internal IEnumerable<UltraGridRow> AllRows(bool displayedOnly)
        {
            if (m_layout == null || m_layout.Grid == null) return new UltraGridRow[0];
            return m_layout.Grid.AllRowsOfBand(this, displayedOnly, false);
        }

        /// <summary>The columns shown, left to right: by group (when the band has groups) and visible position.</summary>
        internal List<UltraGridColumn> DisplayedColumns
        {
            get
            {
                if (m_displayedColumns != null) return m_displayedColumns;
                List<UltraGridColumn> shown = new List<UltraGridColumn>();
                if (m_groups.Count > 0)
                {
                    foreach (UltraGridGroup group in m_groups.InDisplayOrder())
                    {
                        if (group.Hidden) continue;
                        foreach (UltraGridColumn c in group.Columns.InDisplayOrder()) if (!c.Hidden && !c.IsChaptered) shown.Add(c);
                    }
                }
                else
                {
                    List<UltraGridColumn> all = m_columns.ToList();
                    List<UltraGridColumn> order = new List<UltraGridColumn>(all);
                    order.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                        ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : all.IndexOf(a).CompareTo(all.IndexOf(b)));
                    foreach (UltraGridColumn c in order) if (!c.Hidden && !c.IsChaptered) shown.Add(c);
                }
                // Fixed columns (or columns of fixed groups) come first when the layout uses fixed headers.
                if (m_layout != null && m_layout.UseFixedHeaders)
                {
                    List<UltraGridColumn> fixedCols = shown.FindAll(IsFixed);
                    if (fixedCols.Count > 0)
                    {
                        shown.RemoveAll(IsFixed);
                        shown.InsertRange(0, fixedCols);
                    }
                }
                m_displayedColumns = shown;
                return shown;
            }
        }

        internal bool IsFixed(UltraGridColumn column)
        {
            if (m_layout == null || !m_layout.UseFixedHeaders) return false;
            return column.Group != null && m_groups.Count > 0 ? column.Group.Header.Fixed : column.Header.Fixed;
        }

        internal bool ShowsGroupHeaders { get { return m_groups.Count > 0 && m_groupHeadersVisible; } }

        /// <summary>Height of one data row.</summary>
        internal int RowHeight
        {
            get
            {
                int h = HasOverride ? m_override.DefaultRowHeight : 0;
                if (h <= 0 && m_layout != null) h = m_layout.Override.DefaultRowHeight;
                int min = HasOverride ? m_override.MinRowHeight : 0;
                if (min <= 0 && m_layout != null) min = m_layout.Override.MinRowHeight;
                if (h <= 0)
                {
                    int fontHeight = m_layout != null && m_layout.Grid != null ? m_layout.Grid.Font.Height : 13;
                    int padding = ResolveCellPadding();
                    h = fontHeight + 4 + 2 * padding;
                }
                return Math.Max(h, Math.Max(min, 8));
            }
        }

        internal int ResolveCellPadding()
        {
            int p = HasOverride ? m_override.CellPadding : -1;
            if (p < 0 && m_layout != null) p = m_layout.Override.CellPadding;
            return Math.Max(p, 0);
        }

        internal int HeaderLineHeight(HeaderBase header)
        {
            return header is ColumnHeader ? ColumnHeaderLineHeight : FontHeight + 6;
        }

        /// <summary>Height of the column headers (ColHeaderLines lines of text).</summary>
        internal int ColumnHeaderLineHeight { get { return FontHeight * m_colHeaderLines + 6; } }

        private int FontHeight { get { return m_layout != null && m_layout.Grid != null ? m_layout.Grid.Font.Height : 13; } }

        /// <summary>A layout setting changed: the grid lays out and paints again.</summary>
        internal void OnLayoutChanged()
        {
            m_displayedColumns = null;
            if (m_layout != null && m_layout.Grid != null) m_layout.Grid.OnLayoutChanged();
        }

        /// <summary>Sort or filter settings changed: the rows of the band are ordered/filtered again.</summary>
        internal void OnRowsOrderChanged()
        {
            if (m_layout != null && m_layout.Grid != null) m_layout.Grid.OnBandRowsOrderChanged(this);
        }

        /// <summary>Takes the settings of a band described ahead of binding.</summary>
        internal void TakeSettingsFrom(UltraGridBand template)
        {
            foreach (UltraGridColumn tc in template.Columns.ToList())
            {
                UltraGridColumn existing = m_columns.Find(tc.Key);
                if (existing == tc) continue;
                if (existing != null)
                {
                    m_columns.Remove(existing);
                    tc.Bind(existing.PropertyDescriptor);
                }
                m_columns.Add(tc, true);
            }
            foreach (UltraGridGroup g in template.Groups.InDisplayOrder()) m_groups.AddExisting(g);
            m_hidden = template.m_hidden;
            m_groupHeadersVisible = template.m_groupHeadersVisible;
            m_headerVisible = template.m_headerVisible;
            m_colHeaderLines = template.m_colHeaderLines;
            if (template.m_override != null) m_override = template.m_override.CloneFor(this);
            foreach (SortedColumnsCollection.Entry e in template.m_sortedColumns.Entries) m_sortedColumns.Add(e.Column, e.Descending, e.GroupBy);
        }

        public override string ToString() { return m_key; }
    }

    /// <summary>The bands of a layout, by key or index.</summary>
    public class BandsCollection : IEnumerable
    {
        private readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();

        internal BandsCollection() { }

        public int Count { get { return m_bands.Count; } }
        public UltraGridBand this[int index] { get { return m_bands[index]; } }

        public UltraGridBand this[string key]
        {
            get
            {
                UltraGridBand band = Find(key);
                if (band == null) throw new ArgumentException("Key not found: " + key, "key");
                return band;
            }
        }

        public bool Exists(string key) { return Find(key) != null; }

        /// <summary>Keeps <paramref name="band"/> to be matched to the bound band of the same key (or index).</summary>
        public void Add(UltraGridBand band)
        {
            if (band != null && !m_bands.Contains(band)) m_bands.Add(band);
        }

        public int IndexOf(UltraGridBand band) { return m_bands.IndexOf(band); }

        public IEnumerator GetEnumerator() { return m_bands.GetEnumerator(); }

        internal UltraGridBand Find(string key)
        {
            if (key == null) return null;
            foreach (UltraGridBand b in m_bands) if (string.Equals(b.Key, key, StringComparison.Ordinal)) return b;
            foreach (UltraGridBand b in m_bands) if (string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)) return b;
            return null;
        }

        internal void Clear() { m_bands.Clear(); }
        internal void AddInternal(UltraGridBand band) { m_bands.Add(band); }
        internal List<UltraGridBand> ToList() { return new List<UltraGridBand>(m_bands); }
    }

    /// <summary>A set of columns shown under one caption.</summary>
    public class UltraGridGroup
    {
        private readonly string m_key;
        private readonly GroupHeader m_header;
        private readonly GroupColumnsCollection m_columns;
        private UltraGridBand m_band;
        private bool m_hidden;
        private Appearance m_cellAppearance;

        internal UltraGridGroup(UltraGridBand band, string key)
        {
            m_band = band;
            m_key = key ?? string.Empty;
            m_header = new GroupHeader(this);
            m_columns = new GroupColumnsCollection(this);
        }

        public string Key { get { return m_key; } }
        public GroupHeader Header { get { return m_header; } }
        public GroupColumnsCollection Columns { get { return m_columns; } }
        public UltraGridBand Band { get { return m_band; } }
        internal void SetBand(UltraGridBand band) { m_band = band; }

        public bool Hidden
        {
            get { return m_hidden; }
            set { if (m_hidden != value) { m_hidden = value; Changed(); } }
        }

        /// <summary>Sum of the widths of the group's displayed columns; setting it spreads the change over them.</summary>
        public int Width
        {
            get
            {
                int width = 0;
                foreach (UltraGridColumn c in m_columns.InDisplayOrder()) if (!c.Hidden) width += c.Width;
                return width;
            }
            set
            {
                List<UltraGridColumn> shown = m_columns.InDisplayOrder().FindAll(c => !c.Hidden);
                if (shown.Count == 0) return;
                int current = Width;
                if (current <= 0) { foreach (UltraGridColumn c in shown) c.Width = value / shown.Count; return; }
                int left = value;
                for (int i = 0; i < shown.Count; i++)
                {
                    int w = i == shown.Count - 1 ? left : (int)Math.Round(shown[i].Width * (double)value / current);
                    shown[i].Width = Math.Max(w, 1);
                    left -= w;
                }
            }
        }

        public Appearance CellAppearance
        {
            get { return m_cellAppearance ?? (m_cellAppearance = new Appearance()); }
            set { m_cellAppearance = value; Changed(); }
        }

        internal Appearance CellAppearanceOrNull { get { return m_cellAppearance; } }

        internal void Changed() { if (m_band != null) m_band.OnLayoutChanged(); }

        public override string ToString() { return m_key; }
    }

    /// <summary>The groups of a band, by key.</summary>
    public class GroupsCollection : IEnumerable
    {
        private readonly UltraGridBand m_band;
        private readonly List<UltraGridGroup> m_groups = new List<UltraGridGroup>();

        internal GroupsCollection(UltraGridBand band) { m_band = band; }

        public int Count { get { return m_groups.Count; } }
        public UltraGridGroup this[int index] { get { return m_groups[index]; } }

        public UltraGridGroup this[string key]
        {
            get
            {
                UltraGridGroup g = Find(key);
                if (g == null) throw new ArgumentException("Key not found: " + key, "key");
                return g;
            }
        }

        public bool Exists(string key) { return Find(key) != null; }

        public UltraGridGroup Add(string key)
        {
            return Add(key, key);
        }

        public UltraGridGroup Add(string key, string caption)
        {
            if (Exists(key)) throw new ArgumentException("A group with key '" + key + "' already exists.", "key");
            UltraGridGroup g = new UltraGridGroup(m_band, key);
            g.Header.SetVisiblePositionDirect(m_groups.Count);
            if (caption != null) g.Header.Caption = caption;
            m_groups.Add(g);
            m_band.OnLayoutChanged();
            return g;
        }

        /// <summary>Removes every group (the columns stay, without a group).</summary>
        public void Clear()
        {
            foreach (UltraGridColumn c in m_band.Columns.ToList()) if (c.Group != null) c.Group = null;
            m_groups.Clear();
            m_band.OnLayoutChanged();
        }

        // A snapshot: the code adds groups while it goes through them.
        public IEnumerator GetEnumerator() { return m_groups.ToArray().GetEnumerator(); }

        internal void AddExisting(UltraGridGroup group)
        {
            if (Exists(group.Key)) return;
            group.SetBand(m_band);
            m_groups.Add(group);
        }

        internal List<UltraGridGroup> InDisplayOrder()
        {
            List<UltraGridGroup> order = new List<UltraGridGroup>(m_groups);
            order.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : m_groups.IndexOf(a).CompareTo(m_groups.IndexOf(b)));
            return order;
        }

        internal void MoveTo(UltraGridGroup group, int position)
        {
            List<UltraGridGroup> order = InDisplayOrder();
            order.Remove(group);
            position = Math.Max(0, Math.Min(position, order.Count));
            order.Insert(position, group);
            for (int i = 0; i < order.Count; i++) order[i].Header.SetVisiblePositionDirect(i);
        }

        private UltraGridGroup Find(string key)
        {
            if (key == null) return null;
            foreach (UltraGridGroup g in m_groups) if (string.Equals(g.Key, key, StringComparison.Ordinal)) return g;
            foreach (UltraGridGroup g in m_groups) if (string.Equals(g.Key, key, StringComparison.OrdinalIgnoreCase)) return g;
            return null;
        }
    }

    /// <summary>The columns of a group.</summary>
    public class GroupColumnsCollection : IEnumerable
    {
        private readonly UltraGridGroup m_group;
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

        internal GroupColumnsCollection(UltraGridGroup group) { m_group = group; }

        public int Count { get { return m_columns.Count; } }
        public UltraGridColumn this[int index] { get { return InDisplayOrder()[index]; } }
        public ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(InDisplayOrder()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal void AddInternal(UltraGridColumn column)
        {
            if (m_columns.Contains(column)) return;
            m_columns.Add(column);
        }

        internal void RemoveInternal(UltraGridColumn column) { m_columns.Remove(column); }

        internal List<UltraGridColumn> InDisplayOrder()
        {
            List<UltraGridColumn> order = new List<UltraGridColumn>(m_columns);
            order.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : m_columns.IndexOf(a).CompareTo(m_columns.IndexOf(b)));
            return order;
        }
    }

    /// <summary>The columns the rows of a band are sorted (and, in OutlookGroupBy view, grouped) by, in order.</summary>
    public class SortedColumnsCollection : IEnumerable
    {
        internal sealed class Entry
        {
            internal UltraGridColumn Column;
            internal bool Descending;
            internal bool GroupBy;
        }

        private readonly UltraGridBand m_band;
        private readonly List<Entry> m_entries = new List<Entry>();

        internal SortedColumnsCollection(UltraGridBand band) { m_band = band; }

        public int Count { get { return m_entries.Count; } }
        public UltraGridColumn this[int index] { get { return m_entries[index].Column; } }

        /// <summary>Sorts by <paramref name="column"/> after the columns already sorted by.</summary>
        public int Add(UltraGridColumn column, bool descending)
        {
            return Add(column, descending, false);
        }

        /// <summary>Sorts (and with <paramref name="groupBy"/> groups) by <paramref name="column"/>.</summary>
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            if (column == null) throw new ArgumentNullException("column");
            Entry e = m_entries.Find(x => x.Column == column);
            if (e == null)
            {
                e = new Entry { Column = column };
                // Group-by columns come before the plain sort columns.
                int at = groupBy ? m_entries.FindIndex(x => !x.GroupBy) : -1;
                if (at < 0) m_entries.Add(e); else m_entries.Insert(at, e);
            }
            e.Descending = descending;
            e.GroupBy = groupBy;
            m_band.OnRowsOrderChanged();
            return m_entries.IndexOf(e);
        }

        /// <summary>Sorts by the band's column of key <paramref name="key"/>.</summary>
        public int Add(string key, bool descending)
        {
            return Add(key, descending, false);
        }

        public int Add(string key, bool descending, bool groupBy)
        {
            UltraGridColumn column = m_band.Columns.Find(key);
            if (column == null) throw new ArgumentException("Key not found: " + key, "key");
            return Add(column, descending, groupBy);
        }

        public void Clear()
        {
            if (m_entries.Count == 0) return;
            m_entries.Clear();
            m_band.OnRowsOrderChanged();
        }

        public void RemoveAt(int index)
        {
            m_entries.RemoveAt(index);
            m_band.OnRowsOrderChanged();
        }

        public IEnumerator GetEnumerator()
        {
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (Entry e in m_entries) columns.Add(e.Column);
            return columns.GetEnumerator();
        }

        internal List<Entry> Entries { get { return new List<Entry>(m_entries); } }

        internal void Remove(UltraGridColumn column)
        {
            if (m_entries.RemoveAll(x => x.Column == column) > 0) m_band.OnRowsOrderChanged();
        }

        internal void SetDirection(UltraGridColumn column, bool descending)
        {
            Entry e = m_entries.Find(x => x.Column == column);
            if (e == null) { Add(column, descending, false); return; }
            e.Descending = descending;
            m_band.OnRowsOrderChanged();
        }

        internal SortIndicator IndicatorOf(UltraGridColumn column, bool disabled)
        {
            Entry e = m_entries.Find(x => x.Column == column);
            if (e != null) return e.Descending ? SortIndicator.Descending : SortIndicator.Ascending;
            return disabled ? SortIndicator.Disabled : SortIndicator.None;
        }

        /// <summary>Copy holding the same columns, for a proposed sort passed to BeforeSortChange.</summary>
        internal SortedColumnsCollection CloneDetached()
        {
            SortedColumnsCollection copy = new SortedColumnsCollection(m_band);
            foreach (Entry e in m_entries) copy.m_entries.Add(new Entry { Column = e.Column, Descending = e.Descending, GroupBy = e.GroupBy });
            return copy;
        }

        internal void ReplaceWith(SortedColumnsCollection other)
        {
            m_entries.Clear();
            foreach (Entry e in other.m_entries) m_entries.Add(new Entry { Column = e.Column, Descending = e.Descending, GroupBy = e.GroupBy });
            m_band.OnRowsOrderChanged();
        }

        internal void AddDetached(UltraGridColumn column, bool descending)
        {
            m_entries.Add(new Entry { Column = column, Descending = descending });
        }

        internal void ReplaceEntries(List<Entry> entries)
        {
            m_entries.Clear();
            foreach (Entry e in entries) m_entries.Add(new Entry { Column = e.Column, Descending = e.Descending, GroupBy = e.GroupBy });
        }

        /// <summary>Moves the last entry to <paramref name="index"/>.</summary>
        internal void MoveLastTo(int index)
        {
            if (m_entries.Count == 0) return;
            Entry last = m_entries[m_entries.Count - 1];
            m_entries.RemoveAt(m_entries.Count - 1);
            m_entries.Insert(Math.Max(0, Math.Min(index, m_entries.Count)), last);
        }
    }

    /// <summary>A condition a row must meet to stay shown; Custom conditions decide in <see cref="MeetsCriteria"/>.</summary>
    public class FilterCondition
    {
        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            Column = column;
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        public UltraGridColumn Column { get; private set; }
        public FilterComparisionOperator ComparisionOperator { get; private set; }
        public object CompareValue { get; private set; }

        /// <summary>Whether <paramref name="row"/> passes: by the operator on the row's value of the filtered column.</summary>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            if (row == null || Column == null || ComparisionOperator == FilterComparisionOperator.Custom) return true;
            UltraGridColumn column = row.Band != null ? row.Band.Columns.Find(Column.Key) : null;
            object value = column != null ? row.GetCellValue(column) : null;
            bool equal = Equals(value, CompareValue) || (value != null && CompareValue != null && string.Equals(value.ToString(), CompareValue.ToString()));
            return ComparisionOperator == FilterComparisionOperator.Equals ? equal : !equal;
        }
    }

    /// <summary>The conditions of a column filter; a row is shown only when it meets all of them.</summary>
    public class FilterConditionsCollection : IEnumerable
    {
        private readonly ColumnFilter m_filter;
        private readonly List<FilterCondition> m_conditions = new List<FilterCondition>();

        internal FilterConditionsCollection(ColumnFilter filter) { m_filter = filter; }

        public int Count { get { return m_conditions.Count; } }
        public FilterCondition this[int index] { get { return m_conditions[index]; } }

        public int Add(FilterCondition condition)
        {
            m_conditions.Add(condition);
            m_filter.Changed();
            return m_conditions.Count - 1;
        }

        public void Clear()
        {
            if (m_conditions.Count == 0) return;
            m_conditions.Clear();
            m_filter.Changed();
        }

        public IEnumerator GetEnumerator() { return m_conditions.GetEnumerator(); }

        internal bool Passes(UltraGridRow row)
        {
            foreach (FilterCondition c in m_conditions) if (!c.MeetsCriteria(row)) return false;
            return true;
        }
    }

    /// <summary>The filter conditions put on one column.</summary>
    public class ColumnFilter
    {
        private readonly ColumnFiltersCollection m_owner;
        private readonly FilterConditionsCollection m_conditions;

        internal ColumnFilter(ColumnFiltersCollection owner, string key)
        {
            m_owner = owner;
            Key = key;
            m_conditions = new FilterConditionsCollection(this);
        }

        internal string Key { get; private set; }

        public FilterConditionsCollection FilterConditions { get { return m_conditions; } }

        internal void Changed() { m_owner.Changed(); }
    }

    /// <summary>The column filters of a band, by column key (created when first asked for).</summary>
    public class ColumnFiltersCollection : IEnumerable
    {
        private readonly UltraGridBand m_band;
        private readonly List<ColumnFilter> m_filters = new List<ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBand band) { m_band = band; }

        public int Count { get { return m_filters.Count; } }

        public ColumnFilter this[string key]
        {
            get
            {
                ColumnFilter f = m_filters.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (f == null)
                {
                    f = new ColumnFilter(this, key);
                    m_filters.Add(f);
                }
                return f;
            }
        }

        public ColumnFilter this[UltraGridColumn column] { get { return this[column.Key]; } }

        public ColumnFilter this[int index] { get { return m_filters[index]; } }

        /// <summary>Whether the band has a column of this key (every column can be filtered).</summary>
        public bool Exists(string key)
        {
            return m_band.Columns.Exists(key) || m_filters.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Removes the conditions of every column filter.</summary>
        public void ClearAllFilters()
        {
            foreach (ColumnFilter f in m_filters) f.FilterConditions.Clear();
        }

        public IEnumerator GetEnumerator() { return m_filters.GetEnumerator(); }

        internal bool Passes(UltraGridRow row)
        {
            foreach (ColumnFilter f in m_filters) if (!f.FilterConditions.Passes(row)) return false;
            return true;
        }

        internal bool HasConditions { get { return m_filters.Exists(f => f.FilterConditions.Count > 0); } }

        internal void Changed() { m_band.OnRowsOrderChanged(); }
    }
}
