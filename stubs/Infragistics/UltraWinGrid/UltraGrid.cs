// Stand-in for the Infragistics UltraGrid control (data side): binds to a DataSet, DataTable, DataView, IList or
// ITypedList, builds a band per list level (the root list and each child relation) with a column per property
// descriptor, reads the rows lazily, sorts them with the columns' comparers, filters them through the bands'
// FilterConditions, keeps the selection and the active row/cell, writes cell edits through BeforeCellUpdate
// (which the parts may cancel) and raises the grid's events and On... methods. Painting, hit-testing, mouse,
// keyboard and editing are in UltraGrid.View.cs; printing and export in GridPrinting.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A grid showing and editing the rows of a data source, band by band.</summary>
    public partial class UltraGrid : Control, ISupportInitialize
    {
        private readonly UltraGridLayout m_layout;
        private readonly Selected m_selected;
        private readonly KeyActionMappings m_keyActionMappings = new KeyActionMappings();
        private readonly GridEventManager m_eventManager = new GridEventManager();
        private readonly ColScrollRegion m_colScrollRegion;
        private readonly GridEditorOwner m_editorOwner;
        private readonly Dictionary<string, UltraGridGroupByRow> m_groupByRows = new Dictionary<string, UltraGridGroupByRow>();
        private readonly List<IBindingList> m_subscribedLists = new List<IBindingList>();
        private object m_dataSource;
        private string m_dataMember = string.Empty;
        private IList m_list;
        private RowsCollection m_rows;
        private int m_rowsVersion;
        private int m_initCount;
        private bool m_bindPending;
        private UltraGridRow m_activeRow;
        private UltraGridCell m_activeCell;
        private IUIElementDrawFilter m_drawFilter;
        private IUIElementCreationFilter m_creationFilter;
        private bool m_inSelectChange;
        private bool m_printing;
        private List<UltraGridRow> m_newRows = new List<UltraGridRow>();

        public UltraGrid()
        {
            m_layout = new UltraGridLayout(this);
            m_selected = new Selected(this);
            m_colScrollRegion = new ColScrollRegion(this);
            m_editorOwner = new GridEditorOwner(this);
            m_rows = new RowsCollection(this, null, null);
            InitializeView();
        }

        // ------------------------------------------------------------------ public surface

        /// <summary>The layout: bands, columns, overrides, view style.</summary>
        public UltraGridLayout DisplayLayout { get { return m_layout; } }

        /// <summary>The selected rows, cells and columns.</summary>
        public Selected Selected { get { return m_selected; } }

        /// <summary>The root rows.</summary>
        public RowsCollection Rows { get { return m_rows; } }

        public KeyActionMappings KeyActionMappings { get { return m_keyActionMappings; } }

        public GridEventManager EventManager { get { return m_eventManager; } }

        public ColScrollRegion ActiveColScrollRegion { get { return m_colScrollRegion; } }

        /// <summary>Called for each element drawn (cells, headers, row selectors ...).</summary>
        public IUIElementDrawFilter DrawFilter
        {
            get { return m_drawFilter; }
            set { m_drawFilter = value; Invalidate(); }
        }

        /// <summary>Called after the child elements of each element are made.</summary>
        public IUIElementCreationFilter CreationFilter
        {
            get { return m_creationFilter; }
            set { m_creationFilter = value; OnLayoutChanged(); }
        }

        /// <summary>The list the grid shows: a DataSet (its first table), DataTable, DataView, IList or IListSource.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                if (m_initCount > 0) { m_bindPending = true; return; }
                DataBind();
            }
        }

        /// <summary>The table (of a DataSet source) or list property to show; empty for the first table / the list itself.</summary>
        [DefaultValue("")]
        public string DataMember
        {
            get { return m_dataMember; }
            set
            {
                m_dataMember = value ?? string.Empty;
                if (m_initCount > 0) { m_bindPending = true; return; }
                DataBind();
            }
        }

        /// <summary>What the grid is doing (editing, printing, ...).</summary>
        public UltraGridState CurrentState
        {
            get
            {
                UltraGridState state = 0;
                if (m_editingCell != null) state |= UltraGridState.InEdit;
                if (m_activeCell != null) state |= UltraGridState.Cell;
                if (m_activeRow != null) state |= UltraGridState.Row;
                if (m_printing) state |= UltraGridState.Printing;
                if (m_dropDownOpen) state |= UltraGridState.CellDroppedDown;
                return state;
            }
        }

        void ISupportInitialize.BeginInit() { m_initCount++; }

        void ISupportInitialize.EndInit()
        {
            if (m_initCount > 0) m_initCount--;
            if (m_initCount == 0 && m_bindPending)
            {
                m_bindPending = false;
                DataBind();
            }
        }

        /// <summary>Holds painting until <see cref="EndUpdate"/>.</summary>
        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate()
        {
            if (m_updateCount > 0) m_updateCount--;
            if (m_updateCount == 0) OnLayoutChanged();
        }

        /// <summary>Binds to <see cref="DataSource"/> again: bands and columns are made anew, then InitializeLayout is raised.</summary>
        public void DataBind()
        {
            ExitEditModeCore(true, true);
            UnsubscribeLists();
            m_list = ResolveList(m_dataSource, m_dataMember);
            m_activeRow = null;
            m_activeCell = null;
            ClearSelectionSilently();
            m_groupByRows.Clear();
            m_rowsByList.Clear();
            m_rows = new RowsCollection(this, null, null);
            BuildBands(false);
            Subscribe(m_list);
            m_rowsVersion++;
            m_verticalOffset = 0;
            m_horizontalOffset = 0;
            if (m_layout.Bands.Count > 0) OnInitializeLayout(new InitializeLayoutEventArgs(m_layout));
            OnLayoutChanged();
            BindCurrencyManager();
        }

        /// <summary>The first or last root row, or null.</summary>
        public UltraGridRow GetRow(ChildRow child)
        {
            List<UltraGridRow> rows = m_rows.Snapshot();
            if (rows.Count == 0) return null;
            return child == ChildRow.First ? rows[0] : rows[rows.Count - 1];
        }

        /// <summary>The grid row a printed/exported row stands for (the stand-in prints the grid's own rows).</summary>
        public UltraGridRow GetRowFromPrintRow(UltraGridRow printRow)
        {
            return printRow;
        }

        // ------------------------------------------------------------------ active row / cell

        /// <summary>The row with the focus; setting it goes through <see cref="OnActiveRowChange"/>.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridRow ActiveRow
        {
            get { return m_activeRow; }
            set
            {
                if (value == m_activeRow) return;
                OnActiveRowChange(value, true);
            }
        }

        /// <summary>The cell with the focus; setting it raises BeforeCellDeactivate/BeforeCellActivate (either can refuse).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridCell ActiveCell
        {
            get { return m_activeCell; }
            set { SetActiveCell(value, true); }
        }

        internal bool SetActiveCell(UltraGridCell cell, bool scrollIntoView)
        {
            if (cell == m_activeCell) return true;
            if (m_activeCell != null)
            {
                CancelEventArgs deactivate = new CancelEventArgs();
                OnBeforeCellDeactivate(deactivate);
                if (deactivate.Cancel) return false;
                if (m_editingCell != null && !ExitEditModeCore(false, false)) return false;
            }
            if (cell != null)
            {
                CancelableCellEventArgs activate = new CancelableCellEventArgs(cell);
                OnBeforeCellActivate(activate);
                if (activate.Cancel) return false;
                if (cell.Row != m_activeRow)
                {
                    OnActiveRowChange(cell.Row, scrollIntoView);
                    if (m_activeRow != cell.Row) return false;
                }
            }
            m_activeCell = cell;
            if (cell != null && scrollIntoView) ScrollCellIntoView(cell);
            OnLayoutChanged();
            if (cell != null) OnAfterCellActivate();
            return true;
        }

        /// <summary>Makes <paramref name="newActiveRow"/> the active row; an override returning false without calling the base refuses.</summary>
        protected virtual bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
        {
            if (m_activeCell != null && m_activeCell.Row != newActiveRow)
            {
                if (m_editingCell != null && !ExitEditModeCore(false, false)) return false;
                m_activeCell = null;
            }
            m_activeRow = newActiveRow;
            MoveCurrencyManagerTo(newActiveRow);
            if (newActiveRow != null && scrollIntoView) ScrollRowIntoView(newActiveRow);
            OnLayoutChanged();
            if (newActiveRow != null) OnAfterRowActivate(EventArgs.Empty);
            return true;
        }

        // ------------------------------------------------------------------ selection

        internal void SetRowSelected(UltraGridRow row, bool selected)
        {
            if (selected == m_selected.Rows.Contains(row)) return;
            List<object> items = new List<object>(m_selected.Rows.List.ToList().ToArray());
            if (selected) items.Add(row); else items.Remove(row);
            ReplaceSelection(m_selected, typeof(UltraGridRow), items);
        }

        internal void SetCellSelected(UltraGridCell cell, bool selected)
        {
            if (selected == m_selected.Cells.Contains(cell)) return;
            List<object> items = new List<object>(m_selected.Cells.List.ToList().ToArray());
            if (selected) items.Add(cell); else items.Remove(cell);
            ReplaceSelection(m_selected, typeof(UltraGridCell), items);
        }

        /// <summary>Sets the selected items of one kind, raising BeforeSelectChange (which may cancel) and AfterSelectChange.</summary>
        internal bool ReplaceSelection(Selected owner, Type type, List<object> items)
        {
            return ChangeSelection(type, items, false);
        }

        /// <summary>Selects <paramref name="items"/> of <paramref name="type"/>; <paramref name="clearOthers"/> unselects the other kinds
        /// (what a click does).</summary>
        internal bool ChangeSelection(Type type, List<object> items, bool clearOthers)
        {
            Selected proposed = m_selected.CloneDetached();
            if (clearOthers)
            {
                proposed.Rows.List.Clear();
                proposed.Cells.List.Clear();
                proposed.Columns.List.Clear();
            }
            if (type == typeof(UltraGridRow)) { proposed.Rows.List.Clear(); foreach (object o in items) proposed.Rows.List.Add((UltraGridRow)o); }
            else if (type == typeof(UltraGridCell)) { proposed.Cells.List.Clear(); foreach (object o in items) proposed.Cells.List.Add((UltraGridCell)o); }
            else { proposed.Columns.List.Clear(); foreach (object o in items) proposed.Columns.List.Add((ColumnHeader)o); }

            if (SameSelection(proposed)) return true;
            if (!m_inSelectChange)
            {
                BeforeSelectChangeEventArgs before = new BeforeSelectChangeEventArgs(type, proposed);
                m_inSelectChange = true;
                try { OnBeforeSelectChange(before); }
                finally { m_inSelectChange = false; }
                if (before.Cancel) return false;
            }
            foreach (ColumnHeader h in m_selected.Columns.List.ToList()) h.Selected = false;
            m_selected.Rows.List.Clear();
            m_selected.Cells.List.Clear();
            m_selected.Columns.List.Clear();
            foreach (UltraGridRow r in proposed.Rows.List.ToList()) m_selected.Rows.List.Add(r);
            foreach (UltraGridCell c in proposed.Cells.List.ToList()) m_selected.Cells.List.Add(c);
            foreach (ColumnHeader h in proposed.Columns.List.ToList()) { m_selected.Columns.List.Add(h); h.Selected = true; }
            OnLayoutChanged();
            if (!m_inSelectChange)
            {
                m_inSelectChange = true;
                try { OnAfterSelectChange(new AfterSelectChangeEventArgs(type)); }
                finally { m_inSelectChange = false; }
            }
            return true;
        }

        private bool SameSelection(Selected proposed)
        {
            return proposed.Rows.List.ToList().SequenceEqual(m_selected.Rows.List.ToList()) &&
                proposed.Cells.List.ToList().SequenceEqual(m_selected.Cells.List.ToList()) &&
                proposed.Columns.List.ToList().SequenceEqual(m_selected.Columns.List.ToList());
        }

        private void ClearSelectionSilently()
        {
            m_selected.Rows.List.Clear();
            m_selected.Cells.List.Clear();
            m_selected.Columns.List.Clear();
        }

        // ------------------------------------------------------------------ binding

        private static IList ResolveList(object dataSource, string dataMember)
        {
            if (dataSource == null) return null;
            DataSet ds = dataSource as DataSet;
            if (ds != null)
            {
                if (!string.IsNullOrEmpty(dataMember) && ds.Tables.Contains(dataMember)) return ds.Tables[dataMember].DefaultView;
                return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null;
            }
            if (!string.IsNullOrEmpty(dataMember))
            {
                return ListBindingHelper.GetList(dataSource, dataMember) as IList;
            }
            IListSource source = dataSource as IListSource;
            if (source != null) return source.GetList();
            IList list = dataSource as IList;
            if (list != null) return list;
            IEnumerable enumerable = dataSource as IEnumerable;
            if (enumerable != null) return new ArrayList(enumerable.Cast<object>().ToList());
            return new object[] { dataSource };
        }

        /// <summary>The list-item properties of a band's lists.</summary>
        private PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] accessors)
        {
            if (m_list == null) return PropertyDescriptorCollection.Empty;
            ITypedList typed = m_list as ITypedList;
            if (typed != null) return typed.GetItemProperties(accessors != null && accessors.Length > 0 ? accessors : null);
            return ListBindingHelper.GetListItemProperties(m_list, accessors);
        }

        private string GetRootBandKey()
        {
            ITypedList typed = m_list as ITypedList;
            string name = null;
            if (typed != null)
            {
                try { name = typed.GetListName(null); } catch (NotSupportedException) { }
            }
            if (string.IsNullOrEmpty(name))
            {
                DataView view = m_list as DataView;
                if (view != null && view.Table != null) name = view.Table.TableName;
            }
            if (string.IsNullOrEmpty(name)) name = ListBindingHelper.GetListName(m_list, null);
            return string.IsNullOrEmpty(name) ? "Band 0" : name;
        }

        /// <summary>Makes the bands and columns from the list's properties; <paramref name="keepSettings"/> keeps the
        /// existing bands and columns (by key) when only the properties changed.</summary>
        private void BuildBands(bool keepSettings)
        {
            List<UltraGridBand> old = m_layout.Bands.ToList();
            m_layout.Bands.Clear();
            if (m_list == null) return;
            BuildBand(GetRootBandKey(), null, new PropertyDescriptor[0], keepSettings ? old : null, 0);
            foreach (UltraGridBand band in m_layout.Bands) m_layout.ApplyPendingLayout(band);
        }

        private void BuildBand(string key, UltraGridBand parent, PropertyDescriptor[] accessors, List<UltraGridBand> old, int depth)
        {
            UltraGridBand band = old != null ? old.Find(b => b.Key == key && (b.ParentBand == null) == (parent == null)) : null;
            bool reused = band != null;
            if (!reused)
            {
                // A band described ahead of binding is used by key, else by position.
                UltraGridBand template = m_layout.BandsSerializer.Find(key);
                if (template == null && m_layout.Bands.Count < m_layout.BandsSerializer.Count)
                    template = m_layout.BandsSerializer[m_layout.Bands.Count];
                band = new UltraGridBand(key, parent != null ? parent.Index : -1);
                band.Attach(m_layout, parent, accessors);
                m_layout.Bands.AddInternal(band);
                PropertyDescriptorCollection props0 = GetItemProperties(accessors);
                foreach (PropertyDescriptor pd in props0) band.Columns.Add(new UltraGridColumn(pd));
                if (template != null) band.TakeSettingsFrom(template);
            }
            else
            {
                band.Attach(m_layout, parent, accessors);
                m_layout.Bands.AddInternal(band);
                PropertyDescriptorCollection props1 = GetItemProperties(accessors);
                foreach (UltraGridColumn c in band.Columns.ToList())
                {
                    if (!c.IsBound) continue;
                    PropertyDescriptor pd = props1.Find(c.Key, false);
                    if (pd == null) band.Columns.Remove(c); else c.Bind(pd);
                }
                foreach (PropertyDescriptor pd in props1) if (band.Columns.Find(pd.Name) == null) band.Columns.Add(new UltraGridColumn(pd));
                band.OnLayoutChanged();
            }
            if (depth > 8) return;
            PropertyDescriptorCollection props = GetItemProperties(accessors);
            foreach (PropertyDescriptor pd in props)
            {
                if (!IsListProperty(pd)) continue;
                PropertyDescriptor[] childAccessors = new PropertyDescriptor[accessors.Length + 1];
                Array.Copy(accessors, childAccessors, accessors.Length);
                childAccessors[accessors.Length] = pd;
                BuildBand(pd.Name, band, childAccessors, old, depth + 1);
            }
        }

        private static bool IsListProperty(PropertyDescriptor pd)
        {
            Type t = pd.PropertyType;
            return t != typeof(string) && !t.IsArray && (typeof(IList).IsAssignableFrom(t) || typeof(IListSource).IsAssignableFrom(t));
        }

        /// <summary>The bands directly below <paramref name="band"/>.</summary>
        internal List<UltraGridBand> ChildBandsOf(UltraGridBand band)
        {
            List<UltraGridBand> result = new List<UltraGridBand>();
            foreach (UltraGridBand b in m_layout.Bands) if (b.ParentBand == band) result.Add(b);
            return result;
        }

        /// <summary>The list holding the rows of <paramref name="band"/> under <paramref name="parentRow"/>.</summary>
        internal IList GetList(UltraGridBand band, UltraGridRow parentRow)
        {
            if (band == null || band.ParentBand == null) return m_list;
            if (parentRow == null || parentRow.ListObject == null) return null;
            IList list;
            if (parentRow.ChildLists.TryGetValue(band, out list)) return list;
            PropertyDescriptor relation = band.Accessors[band.Accessors.Length - 1];
            object value;
            try { value = relation.GetValue(parentRow.ListObject); }
            catch (Exception ex) when (ex is ArgumentException || ex is DataException) { value = null; }
            IListSource source = value as IListSource;
            list = source != null ? source.GetList() : value as IList;
            parentRow.ChildLists[band] = list;
            Subscribe(list);
            // A child view made by the data set's own relation property belongs to nobody else.
            if (list is IDisposable && relation.GetType().Assembly == typeof(DataView).Assembly) m_childLists.Add((IDisposable)list);
            return list;
        }

        private void Subscribe(IList list)
        {
            IBindingList bl = list as IBindingList;
            if (bl == null || m_subscribedLists.Contains(bl)) return;
            bl.ListChanged += OnListChanged;
            m_subscribedLists.Add(bl);
        }

        /// <summary>Child lists (child DataViews) the grid asked the relations for; released when it binds again.</summary>
        private readonly List<IDisposable> m_childLists = new List<IDisposable>();

        private void UnsubscribeLists()
        {
            foreach (IBindingList bl in m_subscribedLists) bl.ListChanged -= OnListChanged;
            m_subscribedLists.Clear();
            foreach (IDisposable list in m_childLists) list.Dispose();
            m_childLists.Clear();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (IsDisposed) return;
            switch (e.ListChangedType)
            {
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    if (sender == m_list)
                    {
                        ExitEditModeCore(true, true);
                        BuildBands(true);
                        m_rowsVersion++;
                        OnLayoutChanged();
                    }
                    break;
                case ListChangedType.ItemChanged:
                    OnLayoutChanged();
                    break;
                default:
                    if (m_editingCell != null && e.ListChangedType == ListChangedType.Reset) ExitEditModeCore(true, true);
                    m_rowsVersion++;
                    OnLayoutChanged();
                    break;
            }
            if (sender == m_list) OnRootListChanged();
        }

        // ------------------------------------------------------------------ rows

        private readonly Dictionary<IList, RowsCollection> m_rowsByList = new Dictionary<IList, RowsCollection>();
        private List<UltraGridRow> m_changedRows = new List<UltraGridRow>();

        internal void RegisterRowsOfList(IList list, RowsCollection rows)
        {
            if (list != null) m_rowsByList[list] = rows;
        }

        /// <summary>An item's values changed: its row is filtered again and gets InitializeRow (ReInitialize).</summary>
        private void OnItemChanged(IList list, int index)
        {
            RowsCollection rows;
            if (list == null || index < 0 || index >= list.Count || !m_rowsByList.TryGetValue(list, out rows)) return;
            UltraGridRow row = rows.FindRow(list[index]);
            if (row == null) return;
            rows.RefilterRow(row);
            if (!m_changedRows.Contains(row)) m_changedRows.Add(row);
            if (!m_raisingInitializeRow) BeginInvokeInitializeRows();
        }

        /// <summary>Changes whenever the rows must be read, sorted or filtered again.</summary>
        internal int RowsVersion { get { return m_rowsVersion; } }

        internal void EnsureRows() { m_rows.EnsureBuilt(); }

        /// <summary>The band of the root rows, or null before binding.</summary>
        internal UltraGridBand RootBand { get { return m_layout.Bands.Count > 0 ? m_layout.Bands[0] : null; } }

        internal bool ExpandsNewRows { get { return false; } }

        /// <summary>The band's sort or filter changed (null: every band).</summary>
        internal void OnBandRowsOrderChanged(UltraGridBand band)
        {
            m_rowsVersion++;
            OnLayoutChanged();
        }

        internal void OnBandsVisibilityChanged()
        {
            OnLayoutChanged();
        }

        internal bool HidesFilteredRows(UltraGridBand band)
        {
            RowFilterAction action = band != null && band.HasOverride ? band.Override.RowFilterAction : RowFilterAction.Default;
            if (action == RowFilterAction.Default) action = m_layout.Override.RowFilterAction;
            return action != RowFilterAction.AppearancesOnly;
        }

        internal bool RowPassesFilters(UltraGridRow row)
        {
            return row.Band.ColumnFilters.Passes(row);
        }

        /// <summary>The group-by sort entries that apply (OutlookGroupBy view only).</summary>
        internal List<SortedColumnsCollection.Entry> GroupByEntries(UltraGridBand band)
        {
            List<SortedColumnsCollection.Entry> result = new List<SortedColumnsCollection.Entry>();
            if (m_layout.ViewStyleBand != ViewStyleBand.OutlookGroupBy) return result;
            foreach (SortedColumnsCollection.Entry e in band.SortedColumns.Entries) if (e.GroupBy) result.Add(e);
            return result;
        }

        internal UltraGridGroupByRow GetGroupByRow(UltraGridBand band, UltraGridRow parent, UltraGridColumn column, object value)
        {
            string key = band.Key + "\u0001" + (parent != null ? parent.GetHashCode().ToString(CultureInfo.InvariantCulture) : "-") + "\u0001" +
                column.Key + "\u0001" + (value == null || value == DBNull.Value ? "\u0002" : Convert.ToString(value, CultureInfo.InvariantCulture));
            UltraGridGroupByRow row;
            if (!m_groupByRows.TryGetValue(key, out row))
            {
                row = new UltraGridGroupByRow(this, band, column, value);
                GroupByRowInitialExpansionState state = band.HasOverride ? band.Override.GroupByRowInitialExpansionState : GroupByRowInitialExpansionState.Default;
                if (state == GroupByRowInitialExpansionState.Default) state = m_layout.Override.GroupByRowInitialExpansionState;
                row.m_expanded = state == GroupByRowInitialExpansionState.Expanded;
                m_groupByRows[key] = row;
            }
            return row;
        }

        /// <summary>Orders <paramref name="rows"/> by the band's sorted columns (stable; group-by columns first).</summary>
        internal void SortRows(UltraGridBand band, List<UltraGridRow> rows)
        {
            List<SortedColumnsCollection.Entry> entries = band.SortedColumns.Entries;
            if (entries.Count == 0 || rows.Count < 2) return;
            List<KeyValuePair<int, UltraGridRow>> indexed = rows.Select((r, i) => new KeyValuePair<int, UltraGridRow>(i, r)).ToList();
            indexed.Sort((a, b) =>
            {
                foreach (SortedColumnsCollection.Entry e in entries)
                {
                    int c = CompareCells(a.Value.Cells[e.Column], b.Value.Cells[e.Column]);
                    if (c != 0) return e.Descending ? -c : c;
                }
                return a.Key.CompareTo(b.Key);
            });
            rows.Clear();
            rows.AddRange(indexed.Select(p => p.Value));
        }

        private static int CompareCells(UltraGridCell x, UltraGridCell y)
        {
            IComparer comparer = x.Column.SortComparer;
            if (comparer != null) return comparer.Compare(x, y);
            return CompareValues(x.RawValue, y.RawValue);
        }

        internal static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a == DBNull.Value, bNull = b == null || b == DBNull.Value;
            if (aNull || bNull) return aNull == bNull ? 0 : (aNull ? -1 : 1);
            if (a.GetType() == b.GetType())
            {
                IComparable ca = a as IComparable;
                if (ca != null) return ca.CompareTo(b);
            }
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object o)
        {
            return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong ||
                o is float || o is double || o is decimal;
        }

        /// <summary>A rows collection was read again: selection and active row/cell drop rows that left; new rows get InitializeRow.</summary>
        internal void OnRowsRebuilt(RowsCollection collection, Dictionary<object, UltraGridRow> oldByKey, Dictionary<object, UltraGridRow> newByKey)
        {
            HashSet<UltraGridRow> kept = new HashSet<UltraGridRow>(newByKey.Values);
            foreach (UltraGridRow r in newByKey.Values) if (!oldByKey.ContainsValue(r)) m_newRows.Add(r);
            List<UltraGridRow> removed = oldByKey.Values.Where(r => !kept.Contains(r)).ToList();
            if (removed.Count > 0)
            {
                HashSet<UltraGridRow> gone = new HashSet<UltraGridRow>(removed);
                m_selected.Rows.List.Prune(r => !gone.Contains(r));
                m_selected.Cells.List.Prune(c => !gone.Contains(c.Row));
                if (m_activeRow != null && gone.Contains(m_activeRow)) { m_activeRow = null; m_activeCell = null; }
                if (m_activeCell != null && gone.Contains(m_activeCell.Row)) m_activeCell = null;
                if (m_editingCell != null && gone.Contains(m_editingCell.Row)) ExitEditModeCore(true, true);
            }
            if (m_newRows.Count > 0 && !m_raisingInitializeRow) BeginInvokeInitializeRows();
        }

        private bool m_raisingInitializeRow;
        private bool m_initializeRowsQueued;

        private void BeginInvokeInitializeRows()
        {
            if (m_initializeRowsQueued) return;
            m_initializeRowsQueued = true;
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(RaiseInitializeRows));
            else RaiseInitializeRows();
        }

        private void RaiseInitializeRows()
        {
            m_initializeRowsQueued = false;
            if (m_raisingInitializeRow) return;
            m_raisingInitializeRow = true;
            try
            {
                // A row changed by its own InitializeRow handler is not initialized again in the same pass.
                HashSet<UltraGridRow> done = new HashSet<UltraGridRow>();
                while (m_newRows.Count > 0 || m_changedRows.Count > 0)
                {
                    List<UltraGridRow> rows = m_newRows;
                    m_newRows = new List<UltraGridRow>();
                    foreach (UltraGridRow r in rows) if (done.Add(r)) OnInitializeRow(new InitializeRowEventArgs(r, false));
                    List<UltraGridRow> changed = m_changedRows;
                    m_changedRows = new List<UltraGridRow>();
                    foreach (UltraGridRow r in changed) if (done.Add(r)) OnInitializeRow(new InitializeRowEventArgs(r, true));
                }
            }
            finally
            {
                m_raisingInitializeRow = false;
            }
        }

        /// <summary>Every row of <paramref name="band"/>, through all parent rows (optionally only those shown).</summary>
        internal IEnumerable<UltraGridRow> AllRowsOfBand(UltraGridBand band, bool displayedOnly, bool groupByRows)
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            CollectRows(m_rows, band, displayedOnly, groupByRows, result);
            return result;
        }

        private void CollectRows(RowsCollection rows, UltraGridBand band, bool displayedOnly, bool groupByRows, List<UltraGridRow> result)
        {
            foreach (UltraGridRow r in rows.Snapshot())
            {
                if (displayedOnly && !r.IsShown) continue;
                UltraGridGroupByRow g = r as UltraGridGroupByRow;
                if (g != null)
                {
                    if (groupByRows && g.Band == band) result.Add(g);
                    if (!displayedOnly || g.Expanded) CollectRows(g.Rows, band, displayedOnly, groupByRows, result);
                    continue;
                }
                if (r.Band == band)
                {
                    if (!groupByRows) result.Add(r);
                    continue;
                }
                if (displayedOnly && !r.Expanded) continue;
                if (!IsAncestorBand(r.Band, band)) continue;
                foreach (UltraGridChildBand cb in r.ChildBands)
                {
                    if (cb.Band == band || IsAncestorBand(cb.Band, band)) CollectRows(cb.Rows, band, displayedOnly, groupByRows, result);
                }
            }
        }

        private static bool IsAncestorBand(UltraGridBand ancestor, UltraGridBand band)
        {
            for (UltraGridBand b = band.ParentBand; b != null; b = b.ParentBand) if (b == ancestor) return true;
            return false;
        }

        // ------------------------------------------------------------------ cell values

        /// <summary>The text shown for <paramref name="value"/> in <paramref name="cell"/>: value list text, else the column's format.</summary>
        internal string FormatCellValue(UltraGridCell cell, object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            ValueList vl = cell.Column.ValueList as ValueList;
            if (vl != null)
            {
                string text = vl.GetText(value);
                if (text != null) return text;
            }
            string format = cell.Column.Format;
            IFormattable formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(format))
            {
                try { return formattable.ToString(format, CultureInfo.CurrentCulture); }
                catch (FormatException) { }
            }
            if (value is byte[] || value is Image) return string.Empty;
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Writes <paramref name="newValue"/> to the cell: BeforeCellUpdate (a handler may cancel), the write through the
        /// property descriptor, then AfterCellUpdate. False when cancelled or refused.</summary>
        internal bool UpdateCellValue(UltraGridCell cell, object newValue)
        {
            OnCellWrittenFromOutside(cell);
            if (newValue == null && cell.Column.IsBound) newValue = DBNull.Value;
            BeforeCellUpdateEventArgs before = new BeforeCellUpdateEventArgs(cell, newValue);
            OnBeforeCellUpdate(before);
            if (before.Cancel) { OnLayoutChanged(); return false; }
            object stored = ConvertForColumn(cell.Column, newValue);
            cell.StoreValue(stored);
            if (IsAddRow(cell.Row))
            {
                CommitAddRow();
                OnAfterCellUpdate(new CellEventArgs(cell));
                return true;
            }
            IEditableObject editable = cell.Row.ListObject as IEditableObject;
            if (editable != null)
            {
                CancelableRowEventArgs rowUpdate = new CancelableRowEventArgs(cell.Row);
                OnBeforeRowUpdate(rowUpdate);
                if (rowUpdate.Cancel) editable.CancelEdit(); else editable.EndEdit();
            }
            OnAfterCellUpdate(new CellEventArgs(cell));
            OnLayoutChanged();
            return true;
        }

        /// <summary>Converts a value to the column's type where it is plainly convertible (enum/number/string), else leaves it.</summary>
        private static object ConvertForColumn(UltraGridColumn column, object value)
        {
            if (value == null || value == DBNull.Value || !column.IsBound) return value;
            Type t = column.DataType;
            if (t == typeof(object) || t.IsInstanceOfType(value)) return value;
            try
            {
                if (t.IsEnum)
                {
                    string s = value as string;
                    return s != null ? Enum.Parse(t, s, true) : Enum.ToObject(t, value);
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            catch (OverflowException) { }
            catch (ArgumentException) { }
            return value;
        }

        /// <summary>Whether the cell may be edited: column activation, AllowUpdate, a writable property.</summary>
        internal bool CanEdit(UltraGridCell cell)
        {
            if (cell == null || cell.Row.IsGroupByRow) return false;
            UltraGridColumn column = cell.Column;
            if (column.CellActivation == Activation.NoEdit || column.CellActivation == Activation.Disabled || column.CellActivation == Activation.ActivateOnly) return false;
            DefaultableBoolean allowUpdate = cell.Band.HasOverride ? cell.Band.Override.AllowUpdate : DefaultableBoolean.Default;
            if (allowUpdate == DefaultableBoolean.Default) allowUpdate = m_layout.Override.AllowUpdate;
            if (allowUpdate == DefaultableBoolean.False) return false;
            if (column.IsBound && column.PropertyDescriptor.IsReadOnly) return false;
            if (column.IsImage || column.IsChaptered) return false;
            return true;
        }

        internal EmbeddableEditorBase GetEditor(UltraGridCell cell)
        {
            return cell.Column.HasDropDown ? (EmbeddableEditorBase)m_comboEditor : m_textEditor;
        }

        // ------------------------------------------------------------------ events

        private bool EventsOn { get { return m_eventManager.AllEventsEnabled; } }

        public event EventHandler<InitializeLayoutEventArgs> InitializeLayout;
        public event EventHandler<InitializeRowEventArgs> InitializeRow;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event EventHandler<AfterColPosChangedEventArgs> AfterColPosChanged;
        public event EventHandler<BeforeColRegionScrollEventArgs> BeforeColRegionScroll;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event CancelableRowEventHandler BeforeRowUpdate;
        public event CellDataErrorEventHandler CellDataError;
        public event InitializePrintEventHandler InitializePrint;
        public event InitializePrintPreviewEventHandler InitializePrintPreview;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event EventHandler AfterCellActivate;
        public event CancelEventHandler BeforeCellDeactivate;
        public event EventHandler AfterRowActivate;
        public event CellEventHandler CellChange;
        public event ErrorEventHandler Error;
        public event EventHandler<BeforeSortChangeEventArgs> BeforeSortChange;
        public event BandEventHandler AfterSortChange;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler AfterExitEditMode;
        public event CancelableCellEventHandler BeforeCellListDropDown;
        public event CellEventHandler AfterCellListCloseUp;
        public event CellEventHandler ClickCellButton;
        public event EventHandler<DoubleClickCellEventArgs> DoubleClickCell;
        public event EventHandler<DoubleClickRowEventArgs> DoubleClickRow;
        public event EventHandler<BeforeMultiCellOperationEventArgs> BeforeMultiCellOperation;

        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { if (EventsOn && InitializeLayout != null) InitializeLayout(this, e); }
        protected virtual void OnInitializeRow(InitializeRowEventArgs e) { if (EventsOn && InitializeRow != null) InitializeRow(this, e); }
        protected virtual void OnBeforeSelectChange(BeforeSelectChangeEventArgs e) { if (EventsOn && BeforeSelectChange != null) BeforeSelectChange(this, e); }
        protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e) { if (EventsOn && AfterSelectChange != null) AfterSelectChange(this, e); }
        protected virtual void OnAfterColPosChanged(AfterColPosChangedEventArgs e) { if (EventsOn && AfterColPosChanged != null) AfterColPosChanged(this, e); }
        protected virtual void OnBeforeColRegionScroll(BeforeColRegionScrollEventArgs e) { if (EventsOn && BeforeColRegionScroll != null) BeforeColRegionScroll(this, e); }
        protected virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e) { if (EventsOn && BeforeRowsDeleted != null) BeforeRowsDeleted(this, e); }
        protected virtual void OnBeforeRowUpdate(CancelableRowEventArgs e) { if (EventsOn && BeforeRowUpdate != null) BeforeRowUpdate(this, e); }
        protected virtual void OnCellDataError(CellDataErrorEventArgs e) { if (EventsOn && CellDataError != null) CellDataError(this, e); }
        protected virtual void OnInitializePrint(CancelablePrintEventArgs e) { if (EventsOn && InitializePrint != null) InitializePrint(this, e); }
        protected virtual void OnInitializePrintPreview(CancelablePrintPreviewEventArgs e) { if (EventsOn && InitializePrintPreview != null) InitializePrintPreview(this, e); }
        protected virtual void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e) { if (EventsOn && BeforeCellUpdate != null) BeforeCellUpdate(this, e); }
        protected virtual void OnAfterCellUpdate(CellEventArgs e) { if (EventsOn && AfterCellUpdate != null) AfterCellUpdate(this, e); }
        protected virtual void OnBeforeCellActivate(CancelableCellEventArgs e) { if (EventsOn && BeforeCellActivate != null) BeforeCellActivate(this, e); }
        protected virtual void OnAfterCellActivate() { if (EventsOn && AfterCellActivate != null) AfterCellActivate(this, EventArgs.Empty); }
        protected virtual void OnBeforeCellDeactivate(CancelEventArgs e) { if (EventsOn && BeforeCellDeactivate != null) BeforeCellDeactivate(this, e); }
        protected virtual void OnAfterRowActivate(EventArgs e) { if (EventsOn && AfterRowActivate != null) AfterRowActivate(this, e); }
        protected virtual void OnCellChange(CellEventArgs e) { if (EventsOn && CellChange != null) CellChange(this, e); }
        protected virtual void OnError(ErrorEventArgs e) { if (EventsOn && Error != null) Error(this, e); }
        protected virtual void OnBeforeSortChange(BeforeSortChangeEventArgs e) { if (EventsOn && BeforeSortChange != null) BeforeSortChange(this, e); }
        protected virtual void OnAfterSortChange(BandEventArgs e) { if (EventsOn && AfterSortChange != null) AfterSortChange(this, e); }
        protected virtual void OnBeforeEnterEditMode(CancelEventArgs e) { if (EventsOn && BeforeEnterEditMode != null) BeforeEnterEditMode(this, e); }
        protected virtual void OnAfterEnterEditMode() { if (EventsOn && AfterEnterEditMode != null) AfterEnterEditMode(this, EventArgs.Empty); }
        protected virtual void OnAfterExitEditMode() { if (EventsOn && AfterExitEditMode != null) AfterExitEditMode(this, EventArgs.Empty); }
        protected virtual void OnBeforeCellListDropDown(CancelableCellEventArgs e) { if (EventsOn && BeforeCellListDropDown != null) BeforeCellListDropDown(this, e); }
        protected virtual void OnAfterCellListCloseUp(CellEventArgs e) { if (EventsOn && AfterCellListCloseUp != null) AfterCellListCloseUp(this, e); }
        protected virtual void OnClickCellButton(CellEventArgs e) { if (EventsOn && ClickCellButton != null) ClickCellButton(this, e); }
        protected virtual void OnDoubleClickCell(DoubleClickCellEventArgs e) { if (EventsOn && DoubleClickCell != null) DoubleClickCell(this, e); }
        protected virtual void OnDoubleClickRow(DoubleClickRowEventArgs e) { if (EventsOn && DoubleClickRow != null) DoubleClickRow(this, e); }
        protected virtual void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e) { if (EventsOn && BeforeMultiCellOperation != null) BeforeMultiCellOperation(this, e); }

        /// <summary>Reports an error through the Error event; the message is shown unless a handler cancels.</summary>
        internal void RaiseError(string text, MultiCellOperationErrorInfo info)
        {
            ErrorEventArgs e = new ErrorEventArgs(text, info);
            OnError(e);
            if (!e.Cancel && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(this, e.ErrorText, Resources.Customizer.GetString("DataErrorCaption", "Data Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeLists();
                DisposeView();
            }
            base.Dispose(disposing);
        }
    }
}
