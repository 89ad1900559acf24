// Stand-in for the Infragistics.Win value lists: the data value / display text pairs a grid column or a combo tool
// offers in its drop-down, and the keyed set of them a grid layout holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win
{
    /// <summary>What a drop-down owner asks of its list.</summary>
    public interface IValueList
    {
        bool IsDroppedDown { get; }
        void CloseUp();
    }

    /// <summary>One entry of a value list: the value stored and the text shown for it.</summary>
    public class ValueListItem
    {
        private Appearance m_appearance;

        public ValueListItem() { }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }

        /// <summary>The text shown; the data value's text when none was given.</summary>
        public string DisplayText
        {
            get { return m_displayText ?? (DataValue != null ? DataValue.ToString() : string.Empty); }
            set { m_displayText = value; }
        }
        private string m_displayText;

        public Appearance Appearance { get { return m_appearance ?? (m_appearance = new Appearance()); } }
        public object Tag { get; set; }

        public override string ToString() { return DisplayText; }
    }

    /// <summary>The items of a value list.</summary>
    public class ValueListItemsCollection : IEnumerable
    {
        private readonly List<ValueListItem> m_items = new List<ValueListItem>();
        private readonly ValueList m_owner;

        internal ValueListItemsCollection(ValueList owner) { m_owner = owner; }

        public int Count { get { return m_items.Count; } }
        public ValueListItem this[int index] { get { return m_items[index]; } }

        /// <summary>Adds <paramref name="dataValue"/> (or, when it is one, the item itself).</summary>
        public ValueListItem Add(object dataValue)
        {
            ValueListItem item = dataValue as ValueListItem ?? new ValueListItem(dataValue, null);
            return Insert(m_items.Count, item);
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            return Insert(m_items.Count, new ValueListItem(dataValue, displayText));
        }

        public ValueListItem Add(ValueListItem item)
        {
            return Insert(m_items.Count, item);
        }

        public ValueListItem Insert(int index, ValueListItem item)
        {
            m_items.Insert(index, item);
            m_owner.OnItemsChanged();
            return item;
        }

        // Takes an item, or the data value of an item (IcpToolsBase passes either through an object).
        public void Remove(object item)
        {
            int index = item is ValueListItem ? m_items.IndexOf((ValueListItem)item)
                                              : m_items.FindIndex(i => Equals(i.DataValue, item));
            if (index >= 0) RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            m_items.RemoveAt(index);
            m_owner.OnItemRemoved(index);
            m_owner.OnItemsChanged();
        }

        public void Clear()
        {
            m_items.Clear();
            m_owner.SelectedIndex = -1;
            m_owner.OnItemsChanged();
        }

        public int IndexOf(ValueListItem item) { return m_items.IndexOf(item); }

        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }

        internal void Sort(Comparison<ValueListItem> comparison)
        {
            List<ValueListItem> sorted = new List<ValueListItem>(m_items);
            sorted.Sort(comparison);    // stable enough for display; equal texts keep no guaranteed order
            m_items.Clear();
            m_items.AddRange(sorted);
        }
    }

    /// <summary>A list of value/text pairs shown in a drop-down (grid cells, combo tools).</summary>
    public class ValueList : Component, IValueList
    {
        private readonly ValueListItemsCollection m_items;
        private int m_selectedIndex = -1;
        private ValueListSortStyle m_sortStyle;
        private bool m_sorting;

        public ValueList()
        {
            m_items = new ValueListItemsCollection(this);
        }

        internal ValueList(string key) : this() { Key = key; }

        internal string Key { get; private set; }

        /// <summary>True once the value list has been disposed.</summary>
        public bool Disposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            Disposed = true;
            base.Dispose(disposing);
        }

        public ValueListItemsCollection ValueListItems { get { return m_items; } }

        /// <summary>Index of the selected item; -1 when none (also after the items change under it).</summary>
        public int SelectedIndex
        {
            get { return m_selectedIndex < m_items.Count ? m_selectedIndex : -1; }
            set { m_selectedIndex = value >= 0 && value < m_items.Count ? value : -1; }
        }

        /// <summary>Keeps the items sorted by display text.</summary>
        public ValueListSortStyle SortStyle
        {
            get { return m_sortStyle; }
            set { m_sortStyle = value; OnItemsChanged(); }
        }

        /// <summary>The first item whose data value equals <paramref name="dataValue"/>, or null.</summary>
        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in m_items)
            {
                if (Equals(item.DataValue, dataValue)) return item;
            }
            if (dataValue == null || dataValue == DBNull.Value) return null;
            // A typed cell value still finds an item stored under another numeric/enum type of the same value.
            foreach (ValueListItem item in m_items)
            {
                if (item.DataValue != null && item.DataValue.GetType() != dataValue.GetType() &&
                    string.Equals(Convert.ToString(item.DataValue), Convert.ToString(dataValue))) return item;
            }
            return null;
        }

        /// <summary>Index of the first item whose display text is <paramref name="text"/> (ignoring case), or -1.</summary>
        public int FindStringExact(string text)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (string.Equals(m_items[i].DisplayText, text, StringComparison.CurrentCultureIgnoreCase)) return i;
            }
            return -1;
        }

        /// <summary>The display text shown for <paramref name="dataValue"/>; null when no item has it.</summary>
        internal string GetText(object dataValue)
        {
            ValueListItem item = FindByDataValue(dataValue);
            return item != null ? item.DisplayText : null;
        }

        /// <summary>Whether a drop-down showing this list is open.</summary>
        bool IValueList.IsDroppedDown { get { return DropDownOwner != null && DropDownOwner.DroppedDown; } }

        /// <summary>Closes the drop-down showing this list.</summary>
        void IValueList.CloseUp()
        {
            if (DropDownOwner != null) DropDownOwner.DroppedDown = false;
        }

        /// <summary>The combo box currently showing this list, set by the control that drops it down.</summary>
        internal System.Windows.Forms.ComboBox DropDownOwner { get; set; }

        /// <summary>Raised after the items changed (used by controls showing the list).</summary>
        internal event EventHandler ItemsChanged;

        /// <summary>Keeps the selection on the same item when an item before it goes.</summary>
        internal void OnItemRemoved(int index)
        {
            if (m_selectedIndex == index) m_selectedIndex = -1;
            else if (m_selectedIndex > index) m_selectedIndex--;
        }

        internal void OnItemsChanged()
        {
            if (m_sorting) return;
            if (m_sortStyle != ValueListSortStyle.None)
            {
                m_sorting = true;
                int sign = m_sortStyle == ValueListSortStyle.Descending ? -1 : 1;
                m_items.Sort((a, b) => sign * string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture));
                m_sorting = false;
            }
            EventHandler handler = ItemsChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>The value lists of a grid layout, by key.</summary>
    public class ValueListsCollection : IEnumerable
    {
        private readonly List<ValueList> m_lists = new List<ValueList>();

        public ValueList Add(string key)
        {
            if (Exists(key)) throw new ArgumentException("A value list with key '" + key + "' already exists.", "key");
            ValueList list = new ValueList(key);
            m_lists.Add(list);
            return list;
        }

        public bool Exists(string key) { return Find(key) != null; }

        public ValueList this[string key]
        {
            get
            {
                ValueList list = Find(key);
                if (list == null) throw new ArgumentException("No value list with key '" + key + "'.", "key");
                return list;
            }
        }

        public int Count { get { return m_lists.Count; } }
        public IEnumerator GetEnumerator() { return m_lists.GetEnumerator(); }

        private ValueList Find(string key)
        {
            return m_lists.Find(l => string.Equals(l.Key, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
