// Stand-in for Infragistics.Win.UltraWinDataSource: an in-memory table (typed columns, rows of cell values) that a
// grid binds to as an IBindingList/ITypedList; edits made through the binding raise CellDataUpdated, rows removed
// through it raise RowDeleted, and every change is reported to the bound grid with ListChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>A column of the data source.</summary>
    public class UltraDataColumn
    {
        public UltraDataColumn(string key)
        {
            Key = key;
            DataType = typeof(string);
        }

        public string Key { get; private set; }
        public Type DataType { get; set; }
        public DefaultableBoolean AllowDBNull { get; set; }
        public DefaultableBoolean ReadOnly { get; set; }
        internal UltraDataBand Band { get; set; }

        /// <summary><paramref name="value"/> in this column's type (null for no value).</summary>
        internal object Convert(object value)
        {
            if (value == null || value is DBNull) return null;
            if (DataType == null || DataType.IsInstanceOfType(value)) return value;
            Type target = Nullable.GetUnderlyingType(DataType) ?? DataType;
            string text = value as string;
            if (text != null && text.Length == 0) return null;
            return System.Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>The columns of a band.</summary>
    public class UltraDataColumnsCollection : IEnumerable
    {
        private readonly List<UltraDataColumn> m_list = new List<UltraDataColumn>();
        private readonly UltraDataBand m_band;

        internal UltraDataColumnsCollection(UltraDataBand band) { m_band = band; }

        public int Count { get { return m_list.Count; } }
        public UltraDataColumn this[int index] { get { return m_list[index]; } }

        public UltraDataColumn this[string key]
        {
            get
            {
                UltraDataColumn column = m_list.Find(c => c.Key == key);
                if (column == null) throw new KeyNotFoundException("No column with key '" + key + "'.");
                return column;
            }
        }

        public bool Exists(string key) { return m_list.Exists(c => c.Key == key); }
        public int IndexOf(UltraDataColumn column) { return m_list.IndexOf(column); }

        public UltraDataColumn Add(string key) { return Add(new UltraDataColumn(key)); }

        public UltraDataColumn Add(UltraDataColumn column)
        {
            if (Exists(column.Key)) throw new ArgumentException("A column with key '" + column.Key + "' already exists.");
            m_list.Add(column);
            column.Band = m_band;
            m_band.Owner.OnColumnsChanged();
            return column;
        }

        /// <summary>Adds columns (UltraDataColumn objects or keys).</summary>
        public void AddRange(object[] columns)
        {
            foreach (object column in columns)
            {
                UltraDataColumn dataColumn = column as UltraDataColumn;
                if (dataColumn != null) Add(dataColumn);
                else Add(System.Convert.ToString(column, CultureInfo.InvariantCulture));
            }
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>The (single) band of a data source: its columns.</summary>
    public class UltraDataBand
    {
        private readonly UltraDataColumnsCollection m_columns;

        internal UltraDataBand(UltraDataSource owner)
        {
            Owner = owner;
            m_columns = new UltraDataColumnsCollection(this);
        }

        public string Key { get { return "Band 0"; } }
        public UltraDataColumnsCollection Columns { get { return m_columns; } }
        internal UltraDataSource Owner { get; private set; }
    }

    /// <summary>A row of cell values.</summary>
    public class UltraDataRow
    {
        private readonly UltraDataSource m_owner;
        private readonly Dictionary<UltraDataColumn, object> m_values = new Dictionary<UltraDataColumn, object>();

        internal UltraDataRow(UltraDataSource owner) { m_owner = owner; }

        public int Index { get { return m_owner.Rows.IndexOf(this); } }

        public object GetCellValue(string columnKey) { return GetCellValue(m_owner.Band.Columns[columnKey]); }

        public object GetCellValue(UltraDataColumn column)
        {
            object value;
            return m_values.TryGetValue(column, out value) ? value : null;
        }

        public void SetCellValue(string columnKey, object value) { SetCellValue(m_owner.Band.Columns[columnKey], value); }

        public void SetCellValue(UltraDataColumn column, object value)
        {
            m_values[column] = column.Convert(value);
            m_owner.OnRowChanged(this);
        }

        /// <summary>Sets a value of a row not yet in the rows (no change notification).</summary>
        internal void SetCellValueSilently(UltraDataColumn column, object value)
        {
            m_values[column] = column.Convert(value);
        }
    }

    /// <summary>The rows of a data source.</summary>
    public class UltraDataRowsCollection : IEnumerable
    {
        private readonly List<UltraDataRow> m_list = new List<UltraDataRow>();
        private readonly UltraDataSource m_owner;

        internal UltraDataRowsCollection(UltraDataSource owner) { m_owner = owner; }

        public int Count { get { return m_list.Count; } }
        public UltraDataRow this[int index] { get { return m_list[index]; } }
        public int IndexOf(UltraDataRow row) { return m_list.IndexOf(row); }

        /// <summary>Adds a row with <paramref name="cellValues"/> in column order.</summary>
        public UltraDataRow Add(object[] cellValues) { return Add(true, cellValues); }

        public UltraDataRow Add(bool raiseItemAddedEvents, object[] cellValues)
        {
            UltraDataRow row = new UltraDataRow(m_owner);
            UltraDataColumnsCollection columns = m_owner.Band.Columns;
            for (int i = 0; cellValues != null && i < cellValues.Length && i < columns.Count; i++)
                row.SetCellValueSilently(columns[i], cellValues[i]);
            m_list.Add(row);
            m_owner.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_list.Count - 1));
            return row;
        }

        public void RemoveAt(int index)
        {
            UltraDataRow row = m_list[index];
            m_list.RemoveAt(index);
            m_owner.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        public void Clear()
        {
            m_list.Clear();
            m_owner.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        internal UltraDataRow[] ToArray() { return m_list.ToArray(); }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>A cell's value was changed through the binding (an edit in a bound grid).</summary>
    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue)
        {
            Row = row;
            Column = column;
            NewValue = newValue;
        }

        public UltraDataRow Row { get; private set; }
        public UltraDataColumn Column { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

    /// <summary>A row was removed through the binding (deleted in a bound grid).</summary>
    public class RowDeletedEventArgs : EventArgs
    {
        public RowDeletedEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; private set; }
    }

    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);

    /// <summary>An in-memory table a grid can bind to.</summary>
    public class UltraDataSource : Component, IBindingList, ITypedList, ISupportInitialize
    {
        private readonly UltraDataBand m_band;
        private readonly UltraDataRowsCollection m_rows;
        private PropertyDescriptorCollection m_properties;

        public UltraDataSource()
        {
            m_band = new UltraDataBand(this);
            m_rows = new UltraDataRowsCollection(this);
        }

        public UltraDataSource(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UltraDataBand Band { get { return m_band; } }
        public UltraDataRowsCollection Rows { get { return m_rows; } }

        public event CellDataUpdatedEventHandler CellDataUpdated;
        public event RowDeletedEventHandler RowDeleted;
        public event ListChangedEventHandler ListChanged;

        internal void OnColumnsChanged()
        {
            m_properties = null;
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));
        }

        internal void OnRowChanged(UltraDataRow row)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, m_rows.IndexOf(row)));
        }

        internal void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null) ListChanged(this, e);
        }

        /// <summary>Writes a cell edited through the binding and raises CellDataUpdated.</summary>
        internal void SetValueFromBinding(UltraDataRow row, UltraDataColumn column, object value)
        {
            row.SetCellValue(column, value);
            if (CellDataUpdated != null) CellDataUpdated(this, new CellDataUpdatedEventArgs(row, column, row.GetCellValue(column)));
        }

        public void BeginInit() { }
        public void EndInit() { OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); }

        // ITypedList: one property per column.
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (m_properties == null)
            {
                List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                foreach (UltraDataColumn column in m_band.Columns) list.Add(new ColumnDescriptor(this, column));
                m_properties = new PropertyDescriptorCollection(list.ToArray());
            }
            return m_properties;
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors) { return m_band.Key; }

        // IList over the rows; a row removed through it raises RowDeleted.
        int IList.Add(object value) { throw new NotSupportedException(); }
        void IList.Clear() { m_rows.Clear(); }
        bool IList.Contains(object value) { return value is UltraDataRow && m_rows.IndexOf((UltraDataRow)value) >= 0; }
        int IList.IndexOf(object value) { return value is UltraDataRow ? m_rows.IndexOf((UltraDataRow)value) : -1; }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { int i = ((IList)this).IndexOf(value); if (i >= 0) ((IList)this).RemoveAt(i); }

        void IList.RemoveAt(int index)
        {
            UltraDataRow row = m_rows[index];
            m_rows.RemoveAt(index);
            if (RowDeleted != null) RowDeleted(this, new RowDeletedEventArgs(row));
        }

        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        object IList.this[int index] { get { return m_rows[index]; } set { throw new NotSupportedException(); } }
        void ICollection.CopyTo(Array array, int index) { Array.Copy(m_rows.ToArray(), 0, array, index, m_rows.Count); }
        int ICollection.Count { get { return m_rows.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        IEnumerator IEnumerable.GetEnumerator() { return m_rows.GetEnumerator(); }

        // IBindingList: change notification only (no sorting or searching).
        object IBindingList.AddNew() { return m_rows.Add(null); }
        bool IBindingList.AllowEdit { get { return true; } }
        bool IBindingList.AllowNew { get { return true; } }
        bool IBindingList.AllowRemove { get { return true; } }
        bool IBindingList.SupportsChangeNotification { get { return true; } }
        bool IBindingList.SupportsSearching { get { return false; } }
        bool IBindingList.SupportsSorting { get { return false; } }
        bool IBindingList.IsSorted { get { return false; } }
        PropertyDescriptor IBindingList.SortProperty { get { return null; } }
        ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveSort() { }

        /// <summary>The binding's view of a column.</summary>
        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly UltraDataSource m_owner;
            private readonly UltraDataColumn m_column;

            internal ColumnDescriptor(UltraDataSource owner, UltraDataColumn column) : base(column.Key, null)
            {
                m_owner = owner;
                m_column = column;
            }

            public override Type ComponentType { get { return typeof(UltraDataRow); } }
            public override bool IsReadOnly { get { return m_column.ReadOnly == DefaultableBoolean.True; } }
            public override Type PropertyType { get { return m_column.DataType ?? typeof(object); } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override object GetValue(object component)
            {
                UltraDataRow row = component as UltraDataRow;
                return row != null ? row.GetCellValue(m_column) : null;
            }

            public override void SetValue(object component, object value)
            {
                UltraDataRow row = component as UltraDataRow;
                if (row != null) m_owner.SetValueFromBinding(row, m_column, value);
            }
        }
    }
}
