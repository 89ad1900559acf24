// Stand-in for the Infragistics.Win.UltraWinToolbars tools: buttons, state buttons, popup menus, combo boxes, text
// boxes and labels. A tool added to the manager's Tools is the shared ("root") tool of its key; a tool of the same key
// placed on a toolbar or in a popup menu is an instance of it that shares the root's SharedProps (caption, image,
// enabled ...) and keeps its own InstanceProps (separator, display style, width). Each instance is shown as a
// WinForms ToolStripItem (menu item, button, combo box, text box, label).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Appearances of a tool drawn with small images: everywhere, on toolbars only, on menus only.</summary>
    public class AppearancesSmall
    {
        private Appearance m_appearance, m_onToolbar, m_onMenu;

        public Appearance Appearance { get { return m_appearance ?? (m_appearance = new Appearance()); } }
        public Appearance AppearanceOnToolbar { get { return m_onToolbar ?? (m_onToolbar = new Appearance()); } }
        public Appearance AppearanceOnMenu { get { return m_onMenu ?? (m_onMenu = new Appearance()); } }

        /// <summary>Merges (in order of priority) the appearance for a place into <paramref name="data"/>.</summary>
        internal void MergeInto(AppearanceData data, bool onMenu)
        {
            Appearance specific = onMenu ? m_onMenu : m_onToolbar;
            if (specific != null) data.MergeFrom(specific);
            if (m_appearance != null) data.MergeFrom(m_appearance);
        }
    }

    /// <summary>The properties every instance of a tool shares with the tool of that key in the manager.</summary>
    public class SharedProps
    {
        private string m_caption, m_toolTipText, m_category;
        private bool m_enabled = true, m_visible = true, m_spring, m_showInCustomizer = true;
        private Shortcut m_shortcut;
        private readonly AppearancesSmall m_appearancesSmall = new AppearancesSmall();

        /// <summary>The root tool and its instances, which show these properties.</summary>
        internal readonly List<ToolBase> Users = new List<ToolBase>();

        internal SharedProps(ToolBase owner) { Users.Add(owner); }

        public string Caption { get { return m_caption ?? string.Empty; } set { if (m_caption != value) { m_caption = value; Changed(); } } }
        public string ToolTipText { get { return m_toolTipText ?? string.Empty; } set { if (m_toolTipText != value) { m_toolTipText = value; Changed(); } } }
        public string Category { get { return m_category; } set { m_category = value; } }
        public bool Enabled { get { return m_enabled; } set { if (m_enabled != value) { m_enabled = value; Changed(); } } }
        public bool Visible { get { return m_visible; } set { if (m_visible != value) { m_visible = value; Changed(); } } }
        public Shortcut Shortcut { get { return m_shortcut; } set { if (m_shortcut != value) { m_shortcut = value; Changed(); } } }
        public bool Spring { get { return m_spring; } set { m_spring = value; } }
        public bool ShowInCustomizer { get { return m_showInCustomizer; } set { m_showInCustomizer = value; } }
        public AppearancesSmall AppearancesSmall { get { return m_appearancesSmall; } }

        /// <summary>Shows the current values on every item of every tool sharing them.</summary>
        internal void Changed()
        {
            foreach (ToolBase tool in Users.ToArray()) tool.RefreshItems();
        }
    }

    /// <summary>The properties of one placement of a tool (on a toolbar or in a menu).</summary>
    public class InstanceProps
    {
        private readonly ToolBase m_tool;
        private ToolDisplayStyle m_displayStyle;
        private bool m_isFirstInGroup;
        private int m_width, m_minWidth, m_maxWidth;
        private readonly AppearancesSmall m_appearancesSmall = new AppearancesSmall();

        internal InstanceProps(ToolBase tool) { m_tool = tool; }

        public ToolDisplayStyle DisplayStyle { get { return m_displayStyle; } set { m_displayStyle = value; m_tool.RefreshItems(); } }

        /// <summary>Whether a separator goes before this tool.</summary>
        public bool IsFirstInGroup
        {
            get { return m_isFirstInGroup; }
            set
            {
                if (m_isFirstInGroup == value) return;
                m_isFirstInGroup = value;
                if (m_tool.OwningToolbar != null) m_tool.OwningToolbar.RebuildItems();
            }
        }

        public int Width { get { return m_width; } set { m_width = value; m_tool.RefreshItems(); } }
        public int MinWidth { get { return m_minWidth; } set { m_minWidth = value; m_tool.RefreshItems(); } }
        public int MaxWidth { get { return m_maxWidth; } set { m_maxWidth = value; m_tool.RefreshItems(); } }
        public DefaultableBoolean Spring { get; set; }
        public AppearancesSmall AppearancesSmall { get { return m_appearancesSmall; } }

        /// <summary>The width the item is given, 0 for its natural width.</summary>
        internal int EffectiveWidth(int natural)
        {
            int w = m_width > 0 ? m_width : natural;
            if (m_minWidth > 0 && w < m_minWidth) w = m_minWidth;
            if (m_maxWidth > 0 && w > m_maxWidth) w = m_maxWidth;
            return w;
        }
    }

    /// <summary>A toolbar or menu tool.</summary>
    public abstract class ToolBase
    {
        private readonly string m_key;
        private SharedProps m_sharedProps;
        private readonly InstanceProps m_instanceProps;
        private ToolBase m_root;
        private readonly List<ToolStripItem> m_items = new List<ToolStripItem>();
        private readonly HashSet<ToolStripItem> m_coloredItems = new HashSet<ToolStripItem>();

        protected ToolBase(string key)
        {
            if (key == null) throw new ArgumentNullException("key");
            m_key = key;
            m_sharedProps = new SharedProps(this);
            m_instanceProps = new InstanceProps(this);
        }

        public string Key { get { return m_key; } }
        public SharedProps SharedProps { get { return m_sharedProps; } }

        /// <summary>The properties of this placement; null for the tool in the manager's Tools, which has no placement.</summary>
        public InstanceProps InstanceProps { get { return IsRoot ? null : m_instanceProps; } }

        /// <summary>The toolbar this instance is on, or null (menus, the manager's Tools).</summary>
        public UltraToolbar OwningToolbar { get { return Collection != null ? Collection.Toolbar : null; } }

        public UltraToolbarsManager ToolbarsManager { get { return Collection != null ? Collection.Manager : null; } }

        /// <summary>Screen bounds of the first shown item of this tool, or empty.</summary>
        public Rectangle Bounds
        {
            get
            {
                foreach (ToolStripItem item in m_items)
                {
                    if (item.Owner != null && item.Visible && !item.Owner.IsDisposed) return item.Owner.RectangleToScreen(item.Bounds);
                }
                return Rectangle.Empty;
            }
        }

        /// <summary>The collection holding this tool.</summary>
        internal ToolsCollection Collection { get; set; }
        internal bool IsRoot { get { return Collection != null && Collection.IsRoot; } }

        /// <summary>The manager's tool of this key, whose shared state this instance shows.</summary>
        internal ToolBase RootTool { get { return m_root ?? this; } }

        /// <summary>Makes this tool an instance of <paramref name="root"/>: it takes the root's shared properties.</summary>
        internal void LinkTo(ToolBase root)
        {
            if (root == null || root == this || root == m_root) return;
            Unlink();
            m_root = root;
            m_sharedProps.Users.Remove(this);
            m_sharedProps = root.SharedProps;
            m_sharedProps.Users.Add(this);
        }

        internal void Unlink()
        {
            if (m_root == null) return;
            m_sharedProps.Users.Remove(this);
            m_sharedProps = new SharedProps(this);
            m_root = null;
        }

        /// <summary>A new instance of this tool (same type and key) to place elsewhere.</summary>
        internal virtual ToolBase CreateInstance()
        {
            return (ToolBase)Activator.CreateInstance(GetType(), m_key);
        }

        /// <summary>The item showing this tool on a toolbar (<paramref name="onMenu"/> false) or in a menu.</summary>
        internal ToolStripItem CreateItem(bool onMenu)
        {
            ToolStripItem item = CreateItemCore(onMenu);
            item.Tag = this;
            item.MouseEnter += delegate { if (ToolbarsManager != null) ToolbarsManager.ActiveToolInternal = this; };
            item.MouseLeave += delegate { if (ToolbarsManager != null && ToolbarsManager.ActiveToolInternal == this) ToolbarsManager.ActiveToolInternal = null; };
            m_items.Add(item);
            UpdateItem(item);
            return item;
        }

        /// <summary>Forgets <paramref name="item"/> (its strip is being rebuilt).</summary>
        internal void ReleaseItem(ToolStripItem item)
        {
            m_items.Remove(item);
            m_coloredItems.Remove(item);
        }

        internal IList<ToolStripItem> Items { get { return m_items; } }

        protected abstract ToolStripItem CreateItemCore(bool onMenu);

        internal void RefreshItems()
        {
            foreach (ToolStripItem item in m_items.ToArray())
            {
                if (item.IsDisposed) ReleaseItem(item);
                else UpdateItem(item);
            }
        }

        /// <summary>Shows the shared and instance properties on <paramref name="item"/>.</summary>
        internal virtual void UpdateItem(ToolStripItem item)
        {
            bool onMenu = item.Owner is ToolStripDropDown || item.Owner is MenuStrip;
            SharedProps shared = SharedProps;
            // The text of a hosted combo or text box is its value, not the caption.
            if (!(item is ToolStripControlHost)) Set(item.Text, shared.Caption, v => item.Text = v);
            Set(item.ToolTipText ?? string.Empty, shared.ToolTipText, v => item.ToolTipText = v);
            if (item.Enabled != shared.Enabled) item.Enabled = shared.Enabled;
            if (item.Available != shared.Visible)
            {
                item.Available = shared.Visible;
                // Mono lays out only the item's last parent: none for an item not yet placed (it stayed on no strip
                // and in no overflow), the overflow menu for one in the overflow (which moved it over the strip's
                // first tools). The toolbar places its tools again.
                if (item.Owner != null && !(item.Owner is ToolStripDropDown)) item.Owner.PerformLayout();
            }

            AppearanceData data = new AppearanceData();
            m_instanceProps.AppearancesSmall.MergeInto(data, onMenu);
            shared.AppearancesSmall.MergeInto(data, onMenu);
            UltraToolbarsManager manager = ToolbarsManager ?? RootTool.ToolbarsManager;
            Image image = Appearance.ResolveImage(data.Image, manager != null ? manager.ImageListSmall : null);
            if (item.Image != image) item.Image = image;
            if (item.ForeColor != (data.ForeColor.IsEmpty ? SystemColors.ControlText : data.ForeColor))
                item.ForeColor = data.ForeColor.IsEmpty ? SystemColors.ControlText : data.ForeColor;
            if (!data.BackColor.IsEmpty)
            {
                if (item.BackColor != data.BackColor) item.BackColor = data.BackColor;
                m_coloredItems.Add(item);
            }
            else if (m_coloredItems.Remove(item))
            {
                item.ResetBackColor();
            }
            bool bold = data.FontData.Bold == DefaultableBoolean.True;
            if (item.Font.Bold != bold) item.Font = new Font(item.Font, bold ? item.Font.Style | FontStyle.Bold : item.Font.Style & ~FontStyle.Bold);

            ToolStripItemDisplayStyle style = ToolStripItemDisplayStyle.ImageAndText;
            if (!onMenu)
            {
                switch (m_instanceProps.DisplayStyle)
                {
                    case ToolDisplayStyle.TextOnly: style = ToolStripItemDisplayStyle.Text; break;
                    case ToolDisplayStyle.ImageOnly: style = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text; break;
                    case ToolDisplayStyle.Default: style = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text; break;
                }
            }
            if (item.DisplayStyle != style) item.DisplayStyle = style;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                string keys = shared.Shortcut == Shortcut.None ? null : TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shared.Shortcut);
                if (menuItem.ShortcutKeyDisplayString != keys) menuItem.ShortcutKeyDisplayString = keys;
                menuItem.ShowShortcutKeys = keys != null;
            }
        }

        private static void Set(string current, string value, Action<string> set)
        {
            if (current != value) set(value);
        }
    }

    /// <summary>A button that raises ToolClick.</summary>
    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            ToolStripItem item = onMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate { if (ToolbarsManager != null) ToolbarsManager.FireToolClick(this); };
            return item;
        }
    }

    /// <summary>A button that stays pressed (checked) until clicked again, or until another of its option set is checked.</summary>
    public class StateButtonTool : ToolBase
    {
        private bool m_checked;
        private StateButtonMenuDisplayStyle m_menuDisplayStyle;

        public StateButtonTool(string key) : base(key) { }

        /// <summary>Shared by every instance of the tool.</summary>
        public bool Checked
        {
            get { return ((StateButtonTool)RootTool).m_checked; }
            set
            {
                StateButtonTool root = (StateButtonTool)RootTool;
                if (root.m_checked == value) return;
                root.m_checked = value;
                UltraToolbarsManager manager = root.ToolbarsManager ?? ToolbarsManager;
                if (value && manager != null) manager.OptionSets.UncheckOthers(root);
                SharedProps.Changed();
            }
        }

        public StateButtonMenuDisplayStyle MenuDisplayStyle
        {
            get { return ((StateButtonTool)RootTool).m_menuDisplayStyle; }
            set { ((StateButtonTool)RootTool).m_menuDisplayStyle = value; SharedProps.Changed(); }
        }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            ToolStripItem item = onMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate
            {
                UltraToolbarsManager manager = ToolbarsManager;
                if (manager == null) return;
                // A checked button of an option set that must keep one button down stays checked.
                if (!(Checked && manager.OptionSets.MustStayChecked((StateButtonTool)RootTool))) Checked = !Checked;
                manager.FireToolClick(this);
            };
            return item;
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && menuItem.Checked != Checked) menuItem.Checked = Checked;
            ToolStripButton button = item as ToolStripButton;
            if (button != null && button.Checked != Checked) button.Checked = Checked;
        }
    }

    /// <summary>A menu of tools that drops down from a menu bar, toolbar or another menu.</summary>
    public class PopupMenuTool : ToolBase
    {
        private ToolsCollection m_tools;

        public PopupMenuTool(string key) : base(key) { }

        /// <summary>The tools of the menu; every instance shows the tools of the manager's tool of this key.</summary>
        public ToolsCollection Tools
        {
            get
            {
                PopupMenuTool root = RootTool as PopupMenuTool;
                if (root != null && root != this) return root.Tools;
                return m_tools ?? (m_tools = new ToolsCollection(this));
            }
        }

        /// <summary>Shows the menu at the mouse pointer (as a context menu).</summary>
        public void ShowPopup()
        {
            ShowPopup(Control.MousePosition);
        }

        /// <summary>Shows the menu with its top-left corner at <paramref name="screenLocation"/>.</summary>
        public void ShowPopup(Point screenLocation)
        {
            UltraToolbarsManager manager = ToolbarsManager;
            if (manager == null) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += delegate(object s, CancelEventArgs e) { e.Cancel = !manager.FillDropDown(this, menu); };
            menu.Opening += delegate(object s, CancelEventArgs e) { if (e.Cancel) menu.BeginInvoke((MethodInvoker)menu.Dispose); };
            menu.Closed += delegate
            {
                manager.FireAfterToolCloseup(this);
                menu.BeginInvoke((MethodInvoker)delegate { manager.ReleaseDropDown(menu); menu.Dispose(); });
            };
            menu.Items.Add(new ToolStripSeparator());    // placeholder so that the menu opens and fills itself
            menu.Show(screenLocation);
        }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            ToolStripDropDownItem item = onMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());   // placeholder: the menu is filled when it opens
            item.DropDown.Opening += delegate(object s, CancelEventArgs e)
            {
                UltraToolbarsManager manager = ToolbarsManager;
                e.Cancel = manager == null || !manager.FillDropDown(this, item.DropDown);
            };
            item.DropDown.Closed += delegate { if (ToolbarsManager != null) ToolbarsManager.FireAfterToolCloseup(this); };
            return item;
        }
    }

    /// <summary>A drop-down list of the items of a value list.</summary>
    public class ComboBoxTool : ToolBase
    {
        private ValueList m_valueList;
        private bool m_updating;

        public ComboBoxTool(string key) : base(key) { }

        /// <summary>The items; shared by every instance of the tool.</summary>
        public ValueList ValueList
        {
            get
            {
                ComboBoxTool root = (ComboBoxTool)RootTool;
                if (root.m_valueList == null)
                {
                    root.m_valueList = new ValueList();
                    root.m_valueList.ItemsChanged += delegate { root.SharedProps.Changed(); };
                }
                return root.m_valueList;
            }
        }

        public int SelectedIndex
        {
            get { return ValueList.SelectedIndex; }
            set
            {
                if (ValueList.SelectedIndex == value) return;
                ValueList.SelectedIndex = value;
                SharedProps.Changed();
            }
        }

        /// <summary>The selected ValueListItem, or null.</summary>
        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? ValueList.ValueListItems[i] : null; }
            set
            {
                ValueListItem item = value as ValueListItem;
                SelectedIndex = item != null ? ValueList.ValueListItems.IndexOf(item) : -1;
            }
        }

        /// <summary>Empties the list and clears the selection.</summary>
        public void Reset()
        {
            ValueList.ValueListItems.Clear();
            SelectedIndex = -1;
            SharedProps.Changed();
        }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            ToolStripComboBox item = new ToolStripComboBox();
            item.DropDownStyle = ComboBoxStyle.DropDownList;
            item.SelectedIndexChanged += delegate
            {
                if (m_updating || SelectedIndex == item.SelectedIndex) return;
                SelectedIndex = item.SelectedIndex;
                if (ToolbarsManager != null) ToolbarsManager.FireToolValueChanged(this);
            };
            item.DropDown += delegate
            {
                ValueList.DropDownOwner = item.ComboBox;
                if (ToolbarsManager != null) ToolbarsManager.FireBeforeToolDropdown(new BeforeToolDropdownEventArgs(this));
            };
            item.DropDownClosed += delegate
            {
                ValueList.DropDownOwner = null;
                if (ToolbarsManager != null) ToolbarsManager.FireAfterToolCloseup(this);
            };
            return item;
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            ToolStripComboBox combo = item as ToolStripComboBox;
            if (combo == null) return;
            m_updating = true;
            try
            {
                ValueListItemsCollection items = ValueList.ValueListItems;
                bool same = combo.Items.Count == items.Count;
                for (int i = 0; same && i < items.Count; i++) same = combo.Items[i] == (object)items[i];
                if (!same)
                {
                    combo.Items.Clear();
                    foreach (ValueListItem v in items) combo.Items.Add(v);
                }
                if (combo.SelectedIndex != SelectedIndex) combo.SelectedIndex = SelectedIndex;
                int width = InstanceProps != null ? InstanceProps.EffectiveWidth(0) : 0;
                if (width > 0 && combo.Width != width) combo.Width = width;
            }
            finally
            {
                m_updating = false;
            }
        }
    }

    /// <summary>A text box on a toolbar.</summary>
    public class TextBoxTool : ToolBase
    {
        private string m_text = string.Empty;
        private bool m_readOnly;
        private bool m_updating;

        public TextBoxTool(string key) : base(key) { }

        /// <summary>The text; shared by every instance of the tool.</summary>
        public string Text
        {
            get { return ((TextBoxTool)RootTool).m_text; }
            set
            {
                TextBoxTool root = (TextBoxTool)RootTool;
                if (root.m_text == (value ?? string.Empty)) return;
                root.m_text = value ?? string.Empty;
                SharedProps.Changed();
            }
        }

        public bool ReadOnly
        {
            get { return ((TextBoxTool)RootTool).m_readOnly; }
            set { ((TextBoxTool)RootTool).m_readOnly = value; SharedProps.Changed(); }
        }

        /// <summary>Whether one of the tool's text boxes has the focus.</summary>
        public bool IsInEditMode
        {
            get
            {
                foreach (ToolBase tool in SharedProps.Users)
                {
                    foreach (ToolStripItem item in tool.Items)
                    {
                        ToolStripTextBox box = item as ToolStripTextBox;
                        if (box != null && box.Focused) return true;
                    }
                }
                return false;
            }
        }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            ToolStripTextBox item = new ToolStripTextBox();
            item.TextChanged += delegate
            {
                if (m_updating || Text == item.Text) return;
                Text = item.Text;
                if (ToolbarsManager != null) ToolbarsManager.FireToolValueChanged(this);
            };
            item.KeyDown += delegate(object s, KeyEventArgs e)
            {
                if (ToolbarsManager != null) ToolbarsManager.FireToolKeyDown(new ToolKeyEventArgs(this, e.KeyData));
            };
            item.Leave += delegate
            {
                if (ToolbarsManager != null) ToolbarsManager.FireBeforeToolExitEditMode(new BeforeToolExitEditModeEventArgs(this));
            };
            return item;
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            ToolStripTextBox box = item as ToolStripTextBox;
            if (box == null) return;
            m_updating = true;
            try
            {
                if (box.Text != Text) box.Text = Text;
                if (box.ReadOnly != ReadOnly) box.ReadOnly = ReadOnly;
                int width = InstanceProps != null ? InstanceProps.EffectiveWidth(0) : 0;
                if (width > 0 && box.Width != width) box.Width = width;
            }
            finally
            {
                m_updating = false;
            }
        }
    }

    /// <summary>A caption on a toolbar.</summary>
    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }

        protected override ToolStripItem CreateItemCore(bool onMenu)
        {
            return new ToolStripLabel();
        }
    }
}
