// Stand-in for the Infragistics.Win.UltraWinExplorerBar groups and items: keyed, ordered groups of an explorer bar,
// each with its keyed, ordered items, and the UI elements (group header, item) the bar draws them in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>A collapsible group of items.</summary>
    public class UltraExplorerBarGroup
    {
        private readonly UltraExplorerBarItemsCollection m_items;
        private readonly UltraExplorerBarGroupSettings m_settings = new UltraExplorerBarGroupSettings();
        private string m_text;
        private bool m_expanded = true;
        private GroupUIElement m_element;

        public UltraExplorerBarGroup() : this(null) { }

        public UltraExplorerBarGroup(string key)
        {
            Key = key;
            m_items = new UltraExplorerBarItemsCollection(this);
        }

        public string Key { get; private set; }
        public object Tag { get; set; }
        public UltraExplorerBarItemsCollection Items { get { return m_items; } }
        public UltraExplorerBarGroupSettings Settings { get { return m_settings; } }
        public UltraExplorerBar ExplorerBar { get; internal set; }
        public int Index { get { return ExplorerBar != null ? ExplorerBar.Groups.IndexOf(this) : -1; } }

        public string Text
        {
            get { return m_text ?? Key ?? string.Empty; }
            set { m_text = value; Invalidate(); }
        }

        /// <summary>Whether the group's items are shown; a change raises GroupExpanded or GroupCollapsed.</summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value) return;
                m_expanded = value;
                if (ExplorerBar != null) ExplorerBar.OnGroupExpandedChanged(this);
            }
        }

        public UIElement UIElement
        {
            get
            {
                if (ExplorerBar == null) return null;
                if (m_element == null) ExplorerBar.LayoutElements();
                return m_element;
            }
        }

        /// <summary>Set by the bar each time it lays out its elements.</summary>
        internal GroupUIElement Element { get { return m_element; } set { m_element = value; } }

        /// <summary>Scrolls the bar so that the group (header and as many items as fit) is shown.</summary>
        public void EnsureGroupInView()
        {
            if (ExplorerBar != null) ExplorerBar.ScrollIntoView(ExplorerBar.GetGroupBounds(this));
        }

        internal void Invalidate()
        {
            if (ExplorerBar != null) ExplorerBar.Relayout();
        }
    }

    /// <summary>An item (button, check button or separator) of a group.</summary>
    public class UltraExplorerBarItem
    {
        private readonly UltraExplorerBarItemSettings m_settings = new UltraExplorerBarItemSettings();
        private string m_text;
        private bool m_visible = true;
        private bool m_checked;
        private ItemUIElement m_element;

        public UltraExplorerBarItem() { }

        internal UltraExplorerBarItem(string key, string text)
        {
            Key = key;
            m_text = text;
        }

        public string Key { get; private set; }
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public UltraExplorerBarItemSettings Settings { get { return m_settings; } }
        public UltraExplorerBarItemsCollection ParentCollection { get; internal set; }
        public UltraExplorerBarGroup Group { get { return ParentCollection != null ? ParentCollection.Group : null; } }
        public UltraExplorerBar ExplorerBar { get { return Group != null ? Group.ExplorerBar : null; } }
        public int Index { get { return ParentCollection != null ? ParentCollection.IndexOf(this) : -1; } }

        public string Text
        {
            get { return m_text ?? string.Empty; }
            set { m_text = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; if (ExplorerBar != null) ExplorerBar.Relayout(); }
        }

        /// <summary>The check state of a check or state button item, or whether it is the bar's checked item.</summary>
        public bool Checked
        {
            get { return m_checked || (ExplorerBar != null && ExplorerBar.CheckedItem == this); }
            set
            {
                UltraExplorerBar bar = ExplorerBar;
                ItemStyle style = bar != null ? bar.ResolveStyle(this) : m_settings.Style;
                if (style == ItemStyle.CheckButton || style == ItemStyle.StateButton || bar == null)
                {
                    if (m_checked == value) return;
                    if (bar != null && !bar.RaiseItemCheckStateChanging(this)) return;
                    m_checked = value;
                    if (bar != null) bar.Invalidate();
                }
                else if (value) bar.CheckedItem = this;
                else if (bar.CheckedItem == this) bar.CheckedItem = null;
            }
        }

        /// <summary>The item's element; its Rect is empty while the item is not shown.</summary>
        public UIElement UIElement
        {
            get
            {
                if (ExplorerBar == null) return null;
                if (m_element == null) ExplorerBar.LayoutElements();
                return m_element;
            }
        }

        /// <summary>Set by the bar each time it lays out its elements.</summary>
        internal ItemUIElement Element { get { return m_element; } set { m_element = value; } }

        /// <summary>Whether the item is shown inside the bar's visible area.</summary>
        public bool IsInView
        {
            get
            {
                UltraExplorerBar bar = ExplorerBar;
                if (bar == null || !m_visible || !Group.Expanded) return false;
                return bar.ClientRectangle.Contains(bar.GetItemBounds(this));
            }
        }

        /// <summary>Scrolls the bar so that the item is shown (with its group's header when <paramref name="includeGroupHeader"/>).</summary>
        public void EnsureItemInView(bool includeGroupHeader)
        {
            UltraExplorerBar bar = ExplorerBar;
            if (bar == null) return;
            if (!Group.Expanded) Group.Expanded = true;
            if (includeGroupHeader) bar.ScrollIntoView(bar.GetGroupBounds(Group));
            bar.ScrollIntoView(bar.GetItemBounds(this));
        }

        internal void ClearOwnCheck() { m_checked = false; }
    }

    /// <summary>The groups of an explorer bar, by key and position.</summary>
    public class UltraExplorerBarGroupsCollection : IEnumerable
    {
        private readonly List<UltraExplorerBarGroup> m_list = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar m_bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar) { m_bar = bar; }

        public int Count { get { return m_list.Count; } }
        public UltraExplorerBarGroup this[int index] { get { return m_list[index]; } }

        public UltraExplorerBarGroup this[string key]
        {
            get
            {
                UltraExplorerBarGroup group = m_list.Find(g => g.Key == key);
                if (group == null) throw new KeyNotFoundException("No group with key '" + key + "'.");
                return group;
            }
        }

        public bool Exists(string key) { return key != null && m_list.Exists(g => g.Key == key); }
        public int IndexOf(UltraExplorerBarGroup group) { return m_list.IndexOf(group); }
        public int IndexOf(string key) { return m_list.FindIndex(g => g.Key == key); }

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group) { return Insert(m_list.Count, group); }
        public UltraExplorerBarGroup Add(string key) { return Add(key, key); }
        public UltraExplorerBarGroup Add(string key, string text) { return Insert(m_list.Count, key, text); }

        public UltraExplorerBarGroup Insert(int index, string key, string text)
        {
            UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);
            group.Text = text;
            return Insert(index, group);
        }

        public UltraExplorerBarGroup Insert(int index, UltraExplorerBarGroup group)
        {
            if (group.Key != null && Exists(group.Key)) throw new ArgumentException("A group with key '" + group.Key + "' already exists.");
            m_list.Insert(index, group);
            group.ExplorerBar = m_bar;
            m_bar.Relayout();
            return group;
        }

        public void Remove(UltraExplorerBarGroup group)
        {
            if (!m_list.Remove(group)) return;
            Detach(group);
            m_bar.Relayout();
        }

        public void RemoveAt(int index) { Remove(m_list[index]); }

        public void Clear()
        {
            foreach (UltraExplorerBarGroup group in m_list) Detach(group);
            m_list.Clear();
            m_bar.Relayout();
        }

        private void Detach(UltraExplorerBarGroup group)
        {
            foreach (UltraExplorerBarItem item in group.Items) m_bar.ForgetItem(item);
            group.ExplorerBar = null;
            if (group.Element != null) group.Element.Rect = Rectangle.Empty;
            group.Element = null;
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>The items of a group, by key and position.</summary>
    public class UltraExplorerBarItemsCollection : IEnumerable
    {
        private readonly List<UltraExplorerBarItem> m_list = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup m_group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { m_group = group; }

        internal UltraExplorerBarGroup Group { get { return m_group; } }
        public UltraExplorerBar ExplorerBar { get { return m_group.ExplorerBar; } }

        public int Count { get { return m_list.Count; } }
        public UltraExplorerBarItem this[int index] { get { return m_list[index]; } }

        public UltraExplorerBarItem this[string key]
        {
            get
            {
                UltraExplorerBarItem item = m_list.Find(i => i.Key == key);
                if (item == null) throw new KeyNotFoundException("No item with key '" + key + "'.");
                return item;
            }
        }

        public bool Exists(string key) { return key != null && m_list.Exists(i => i.Key == key); }
        public bool Contains(UltraExplorerBarItem item) { return item != null && m_list.Contains(item); }
        public int IndexOf(UltraExplorerBarItem item) { return m_list.IndexOf(item); }
        public int IndexOf(string key) { return m_list.FindIndex(i => i.Key == key); }

        public UltraExplorerBarItem Add(UltraExplorerBarItem item) { return Insert(m_list.Count, item); }
        public UltraExplorerBarItem Add(string key) { return Add(key, key); }
        public UltraExplorerBarItem Add(string key, string text) { return Insert(m_list.Count, key, text); }

        public UltraExplorerBarItem Insert(int index, string key) { return Insert(index, key, key); }

        public UltraExplorerBarItem Insert(int index, string key, string text)
        {
            return Insert(index, new UltraExplorerBarItem(key, text));
        }

        public UltraExplorerBarItem Insert(int index, UltraExplorerBarItem item)
        {
            if (item.Key != null && Exists(item.Key)) throw new ArgumentException("An item with key '" + item.Key + "' already exists.");
            m_list.Insert(index, item);
            item.ParentCollection = this;
            if (ExplorerBar != null) ExplorerBar.Relayout();
            return item;
        }

        public void Remove(UltraExplorerBarItem item)
        {
            int index = m_list.IndexOf(item);
            if (index >= 0) RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            UltraExplorerBarItem item = m_list[index];
            m_list.RemoveAt(index);
            UltraExplorerBar bar = ExplorerBar;
            if (bar != null) bar.ForgetItem(item);
            item.ParentCollection = null;
            if (bar != null) bar.Relayout();
        }

        public void Clear()
        {
            while (m_list.Count > 0) RemoveAt(m_list.Count - 1);
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>The whole explorer bar (root element).</summary>
    internal class ExplorerBarUIElement : UIElement
    {
        internal ExplorerBarUIElement(Control control) : base(control) { }
    }

    /// <summary>The header of a group.</summary>
    public class GroupUIElement : UIElement
    {
        internal GroupUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent) { Group = group; }
        public UltraExplorerBarGroup Group { get; private set; }
        protected override object PrimaryContext { get { return Group; } }
    }

    /// <summary>An item of a group.</summary>
    public class ItemUIElement : UIElement
    {
        internal ItemUIElement(UIElement parent, UltraExplorerBarItem item) : base(parent) { Item = item; }
        public UltraExplorerBarItem Item { get; private set; }
        protected override object PrimaryContext { get { return Item; } }
    }
}
