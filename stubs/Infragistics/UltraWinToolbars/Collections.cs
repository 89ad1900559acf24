// Stand-in for the Infragistics.Win.UltraWinToolbars collections and toolbars: the manager's shared tools, the tools
// of a toolbar or popup menu, the toolbars (each shown as a WinForms ToolStrip, the main menu bar as a MenuStrip) and
// the option sets that make state buttons exclusive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>An ordered, keyed set of tools: the manager's shared tools, or the tools of a toolbar or popup menu.</summary>
    public class ToolsCollection : IEnumerable
    {
        private readonly List<ToolBase> m_list = new List<ToolBase>();
        private readonly UltraToolbarsManager m_manager;
        private readonly UltraToolbar m_toolbar;
        private readonly PopupMenuTool m_popup;

        internal ToolsCollection(UltraToolbarsManager manager) { m_manager = manager; }
        internal ToolsCollection(UltraToolbar toolbar) { m_toolbar = toolbar; }
        internal ToolsCollection(PopupMenuTool popup) { m_popup = popup; }

        /// <summary>The manager's own tools, whose shared properties the placed instances use.</summary>
        internal bool IsRoot { get { return m_manager != null; } }
        internal UltraToolbar Toolbar { get { return m_toolbar; } }

        internal UltraToolbarsManager Manager
        {
            get
            {
                if (m_manager != null) return m_manager;
                if (m_toolbar != null) return m_toolbar.ToolbarsManager;
                return m_popup != null ? m_popup.ToolbarsManager : null;
            }
        }

        public UltraToolbarsManager ToolbarsManager { get { return Manager; } }

        public int Count { get { return m_list.Count; } }
        public ToolBase this[int index] { get { return m_list[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = Find(key);
                if (tool == null) throw new KeyNotFoundException("No tool with key '" + key + "'.");
                return tool;
            }
        }

        public bool Exists(string key) { return Find(key) != null; }

        public int IndexOf(ToolBase tool) { return m_list.IndexOf(tool); }

        internal ToolBase Find(string key)
        {
            foreach (ToolBase tool in m_list)
            {
                if (tool.Key == key) return tool;
            }
            return null;
        }

        public void Add(ToolBase tool) { Insert(m_list.Count, tool); }

        /// <summary>Places an instance of the manager's tool <paramref name="key"/> at the end.</summary>
        public ToolBase AddTool(string key) { return InsertTool(m_list.Count, key); }

        /// <summary>Places an instance of the manager's tool <paramref name="key"/> at <paramref name="index"/>.</summary>
        public ToolBase InsertTool(int index, string key)
        {
            UltraToolbarsManager manager = Manager;
            if (manager == null) throw new InvalidOperationException("The collection does not belong to a toolbars manager yet.");
            ToolBase tool = manager.Tools[key].CreateInstance();
            Insert(index, tool);
            return tool;
        }

        public void Insert(int index, ToolBase tool)
        {
            if (tool == null) throw new ArgumentNullException("tool");
            if (tool.Collection != null) throw new InvalidOperationException("The tool '" + tool.Key + "' is already in a collection.");
            if (IsRoot)
            {
                if (Exists(tool.Key)) throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.");
            }
            else
            {
                UltraToolbarsManager manager = Manager;
                ToolBase root = manager != null ? manager.Tools.Find(tool.Key) : null;
                if (root != null) tool.LinkTo(root);
            }
            m_list.Insert(index, tool);
            tool.Collection = this;
            OnChanged();
        }

        public void Remove(ToolBase tool)
        {
            int index = m_list.IndexOf(tool);
            if (index >= 0) RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            ToolBase tool = m_list[index];
            m_list.RemoveAt(index);
            tool.Collection = null;
            tool.Unlink();
            if (IsRoot) m_manager.RemoveInstances(tool.Key);
            OnChanged();
        }

        public void Clear()
        {
            while (m_list.Count > 0) RemoveAt(m_list.Count - 1);
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }

        private void OnChanged()
        {
            if (m_toolbar != null) m_toolbar.RebuildItems();
        }
    }

    /// <summary>The manager's own tools: one shared tool per key.</summary>
    public class RootToolsCollection : ToolsCollection
    {
        internal RootToolsCollection(UltraToolbarsManager manager) : base(manager) { }
    }

    /// <summary>A toolbar (or the main menu bar) of a toolbars manager.</summary>
    public class UltraToolbar
    {
        private readonly string m_key;
        private readonly ToolsCollection m_tools;
        private string m_text;
        private bool m_visible = true;
        private bool m_isMainMenuBar;
        private int m_dockedRow, m_dockedColumn;
        private ToolStrip m_strip;
        private ToolbarUIElement m_element;

        public UltraToolbar(string key)
        {
            m_key = key;
            m_tools = new ToolsCollection(this);
        }

        public string Key { get { return m_key; } }
        public ToolsCollection Tools { get { return m_tools; } }
        public UltraToolbarsManager ToolbarsManager { get; internal set; }

        public string Text
        {
            get { return m_text ?? m_key; }
            set { m_text = value; if (m_strip != null) m_strip.Text = Text; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Relayout(); }
        }

        public int DockedRow { get { return m_dockedRow; } set { m_dockedRow = value; Relayout(); } }
        public int DockedColumn { get { return m_dockedColumn; } set { m_dockedColumn = value; Relayout(); } }

        /// <summary>Whether the toolbar is the window's menu bar (shown as a MenuStrip).</summary>
        public bool IsMainMenuBar
        {
            get { return m_isMainMenuBar; }
            set
            {
                if (m_isMainMenuBar == value) return;
                m_isMainMenuBar = value;
                if (m_strip != null) { DestroyStrip(); if (ToolbarsManager != null) ToolbarsManager.LayoutToolbars(); }
            }
        }

        /// <summary>The element of the shown toolbar (null while it is not shown); invalidating it refreshes its tools.</summary>
        public UIElement UIElement
        {
            get
            {
                if (m_strip == null) return null;
                if (m_element == null) m_element = new ToolbarUIElement(m_strip);
                m_element.Rect = m_strip.ClientRectangle;
                return m_element;
            }
        }

        internal ToolStrip Strip { get { return m_strip; } }

        internal ToolStrip CreateStrip()
        {
            if (m_strip != null && !m_strip.IsDisposed) return m_strip;
            if (m_strip != null) DestroyStrip();
            m_strip = m_isMainMenuBar ? (ToolStrip)new MenuBarStrip(this) : new ToolbarStrip(this);
            m_strip.Dock = DockStyle.None;
            m_strip.AutoSize = false;
            m_strip.Text = Text;
            m_strip.GripStyle = ToolStripGripStyle.Hidden;
            m_strip.ImageScalingSize = new Size(16, 16);
            RebuildItems();
            return m_strip;
        }

        internal void DestroyStrip()
        {
            if (m_strip == null) return;
            UltraToolbarsManager.ReleaseItems(m_strip.Items);
            if (!m_strip.IsDisposed)
            {
                if (m_strip.Parent != null) m_strip.Parent.Controls.Remove(m_strip);
                m_strip.Dispose();
            }
            m_strip = null;
            m_element = null;
        }

        /// <summary>Makes new items for the tools (after the tools or their grouping changed).</summary>
        internal void RebuildItems()
        {
            if (m_strip == null || m_strip.IsDisposed) return;
            m_strip.SuspendLayout();
            UltraToolbarsManager.ReleaseItems(m_strip.Items);
            bool onMenu = m_isMainMenuBar;
            foreach (ToolBase tool in m_tools)
            {
                if (m_strip.Items.Count > 0 && tool.InstanceProps.IsFirstInGroup) m_strip.Items.Add(new ToolStripSeparator());
                m_strip.Items.Add(tool.CreateItem(onMenu));
            }
            m_strip.ResumeLayout();
            Relayout();
        }

        /// <summary>Shows the current tool properties on the items.</summary>
        internal void RefreshItems()
        {
            foreach (ToolBase tool in m_tools) tool.RefreshItems();
        }

        private void Relayout()
        {
            if (ToolbarsManager != null) ToolbarsManager.LayoutToolbars();
        }
    }

    /// <summary>The rectangle of a shown toolbar.</summary>
    internal class ToolbarUIElement : UIElement
    {
        internal ToolbarUIElement(Control strip) : base(strip) { }
    }

    /// <summary>The ToolStrip of a toolbar: invalidating it (as tool state code does after a change) refreshes its tools.</summary>
    internal class ToolbarStrip : ToolStrip
    {
        private readonly UltraToolbar m_toolbar;
        private bool m_refreshing;

        private Size m_lastPreferred;

        internal ToolbarStrip(UltraToolbar toolbar) { m_toolbar = toolbar; }

        /// <summary>A strip whose tools need another size is placed again first, then lays its tools out in the room it is given
        /// (laid out in the old room, a tool that had grown went to the overflow and stayed drawn on the strip).</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            Size preferred = UltraToolbarsManager.MeasureStrip(this);
            if (preferred != m_lastPreferred && Parent != null)
            {
                m_lastPreferred = preferred;
                Parent.PerformLayout();
            }
            base.OnLayout(e);
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (m_refreshing) return;
            m_refreshing = true;
            try { m_toolbar.RefreshItems(); }
            finally { m_refreshing = false; }
        }
    }

    /// <summary>The MenuStrip of the main menu bar.</summary>
    internal class MenuBarStrip : MenuStrip
    {
        private readonly UltraToolbar m_toolbar;
        private bool m_refreshing;

        private Size m_lastPreferred;

        internal MenuBarStrip(UltraToolbar toolbar) { m_toolbar = toolbar; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Size preferred = UltraToolbarsManager.MeasureStrip(this);
            if (preferred != m_lastPreferred && Parent != null)
            {
                m_lastPreferred = preferred;
                Parent.PerformLayout();
            }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (m_refreshing) return;
            m_refreshing = true;
            try { m_toolbar.RefreshItems(); }
            finally { m_refreshing = false; }
        }
    }

    /// <summary>The toolbars of a manager, by key.</summary>
    public class UltraToolbarsCollection : IEnumerable
    {
        private readonly List<UltraToolbar> m_list = new List<UltraToolbar>();
        private readonly UltraToolbarsManager m_manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager) { m_manager = manager; }

        public int Count { get { return m_list.Count; } }
        public UltraToolbar this[int index] { get { return m_list[index]; } }

        public UltraToolbar this[string key]
        {
            get
            {
                foreach (UltraToolbar toolbar in m_list)
                {
                    if (toolbar.Key == key) return toolbar;
                }
                throw new KeyNotFoundException("No toolbar with key '" + key + "'.");
            }
        }

        public bool Exists(string key)
        {
            return m_list.Exists(t => t.Key == key);
        }

        public void Add(UltraToolbar toolbar)
        {
            if (Exists(toolbar.Key)) throw new ArgumentException("A toolbar with key '" + toolbar.Key + "' already exists.");
            m_list.Add(toolbar);
            toolbar.ToolbarsManager = m_manager;
            m_manager.LayoutToolbars();
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>A set of state buttons of which at most one is checked.</summary>
    public class OptionSet
    {
        private readonly OptionSetToolsCollection m_tools = new OptionSetToolsCollection();

        internal OptionSet(bool allowAllUp, string key)
        {
            AllowAllUp = allowAllUp;
            Key = key;
        }

        public string Key { get; private set; }
        /// <summary>False: one button of the set always stays checked.</summary>
        public bool AllowAllUp { get; set; }
        public OptionSetToolsCollection Tools { get { return m_tools; } }
    }

    /// <summary>The keys of the tools of an option set.</summary>
    public class OptionSetToolsCollection : IEnumerable
    {
        private readonly List<string> m_keys = new List<string>();

        public int Count { get { return m_keys.Count; } }
        public bool Exists(string key) { return m_keys.Contains(key); }

        public void AddTool(string key)
        {
            if (!m_keys.Contains(key)) m_keys.Add(key);
        }

        public IEnumerator GetEnumerator() { return m_keys.ToArray().GetEnumerator(); }
    }

    /// <summary>The option sets of a manager, by key.</summary>
    public class OptionSetCollection : IEnumerable
    {
        private readonly List<OptionSet> m_list = new List<OptionSet>();
        private readonly UltraToolbarsManager m_manager;

        internal OptionSetCollection(UltraToolbarsManager manager) { m_manager = manager; }

        public int Count { get { return m_list.Count; } }

        public OptionSet this[string key]
        {
            get
            {
                OptionSet set = m_list.Find(s => s.Key == key);
                if (set == null) throw new KeyNotFoundException("No option set with key '" + key + "'.");
                return set;
            }
        }

        public bool Exists(string key) { return m_list.Exists(s => s.Key == key); }

        public OptionSet Add(bool allowAllUp, string key)
        {
            if (Exists(key)) throw new ArgumentException("An option set with key '" + key + "' already exists.");
            OptionSet set = new OptionSet(allowAllUp, key);
            m_list.Add(set);
            return set;
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }

        /// <summary>Unchecks the other buttons of every set <paramref name="tool"/> belongs to.</summary>
        internal void UncheckOthers(StateButtonTool tool)
        {
            foreach (OptionSet set in m_list)
            {
                if (!set.Tools.Exists(tool.Key)) continue;
                foreach (string key in set.Tools)
                {
                    StateButtonTool other = key == tool.Key ? null : m_manager.Tools.Find(key) as StateButtonTool;
                    if (other != null) other.Checked = false;
                }
            }
        }

        /// <summary>Whether <paramref name="tool"/> is in a set that must keep one button checked.</summary>
        internal bool MustStayChecked(StateButtonTool tool)
        {
            return m_list.Exists(s => !s.AllowAllUp && s.Tools.Exists(tool.Key));
        }
    }
}
