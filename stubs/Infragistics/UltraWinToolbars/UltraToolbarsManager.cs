// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager: the component that puts a window's menu bar
// and toolbars (WinForms MenuStrip/ToolStrips in a panel docked at the top of DockWithinContainer), owns the shared
// tools, raises the tool events (ToolClick, ToolValueChanged, BeforeToolDropdown, AfterToolCloseup,
// BeforeShortcutKeyProcessed, ToolKeyDown, BeforeToolExitEditMode), handles the tools' shortcut keys and saves and
// loads the toolbars' layout (visibility and position) in its own binary format.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Menus, toolbars and their tools for one window or control.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private const string LayoutSignature = "ToolbarsLayout/1";

        private readonly RootToolsCollection m_tools;
        private readonly UltraToolbarsCollection m_toolbars;
        private readonly OptionSetCollection m_optionSets;
        private readonly ToolbarsEventManager m_eventManager = new ToolbarsEventManager();
        private Control m_container;
        private ToolbarHost m_host;
        private ImageList m_imageListSmall;
        private ToolbarStyle m_style;
        private bool m_initializing;
        private ShortcutFilter m_shortcutFilter;

        public UltraToolbarsManager()
        {
            m_tools = new RootToolsCollection(this);
            m_toolbars = new UltraToolbarsCollection(this);
            m_optionSets = new OptionSetCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public RootToolsCollection Tools { get { return m_tools; } }
        public UltraToolbarsCollection Toolbars { get { return m_toolbars; } }
        public OptionSetCollection OptionSets { get { return m_optionSets; } }
        public ToolbarsEventManager EventManager { get { return m_eventManager; } }

        /// <summary>The tool under the mouse in a shown toolbar or menu, or null.</summary>
        public ToolBase ActiveTool { get { return ActiveToolInternal; } }
        internal ToolBase ActiveToolInternal { get; set; }

        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }

        public ToolbarStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                foreach (UltraToolbar toolbar in m_toolbars)
                {
                    if (toolbar.Strip != null) toolbar.Strip.RenderMode = RenderMode;
                }
            }
        }

        private ToolStripRenderMode RenderMode
        {
            get { return m_style == ToolbarStyle.Office2000 ? ToolStripRenderMode.System : ToolStripRenderMode.Professional; }
        }

        /// <summary>The images that an Appearance.Image index or key refers to.</summary>
        public ImageList ImageListSmall
        {
            get { return m_imageListSmall; }
            set
            {
                m_imageListSmall = value;
                foreach (ToolBase tool in m_tools) tool.SharedProps.Changed();
            }
        }

        /// <summary>The form or control the menu bar and toolbars are docked in (at the top); null shows none.</summary>
        public Control DockWithinContainer
        {
            get { return m_container; }
            set
            {
                if (m_container == value) return;
                if (m_container != null) m_container.ControlAdded -= OnContainerControlAdded;
                if (m_host != null && m_host.Parent != null) m_host.Parent.Controls.Remove(m_host);
                Form oldForm = m_container as Form;
                if (oldForm != null && m_host != null && m_host.Controls.Contains(oldForm.MainMenuStrip)) oldForm.MainMenuStrip = null;
                m_container = value;
                if (m_container != null) m_container.ControlAdded += OnContainerControlAdded;
                if (m_container != null && m_shortcutFilter == null)
                {
                    m_shortcutFilter = new ShortcutFilter(this);
                    Application.AddMessageFilter(m_shortcutFilter);
                }
                LayoutToolbars();
            }
        }

        public event EventHandler<ToolClickEventArgs> ToolClick;
        public event EventHandler<ToolEventArgs> ToolValueChanged;
        public event EventHandler<BeforeToolDropdownEventArgs> BeforeToolDropdown;
        public event EventHandler<ToolDropdownEventArgs> AfterToolCloseup;
        public event EventHandler<BeforeShortcutKeyProcessedEventArgs> BeforeShortcutKeyProcessed;
        /// <summary>A key went down in a text box tool.</summary>
        public event ToolKeyEventHandler ToolKeyDown;
        /// <summary>A text box tool is losing the focus.</summary>
        public event BeforeToolExitEditModeEventHandler BeforeToolExitEditMode;

        protected virtual void OnToolClick(ToolClickEventArgs e)
        {
            EventHandler<ToolClickEventArgs> handler = ToolClick;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnToolValueChanged(ToolEventArgs e)
        {
            EventHandler<ToolEventArgs> handler = ToolValueChanged;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            EventHandler<BeforeToolDropdownEventArgs> handler = BeforeToolDropdown;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnAfterToolCloseup(ToolDropdownEventArgs e)
        {
            EventHandler<ToolDropdownEventArgs> handler = AfterToolCloseup;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnBeforeShortcutKeyProcessed(BeforeShortcutKeyProcessedEventArgs e)
        {
            EventHandler<BeforeShortcutKeyProcessedEventArgs> handler = BeforeShortcutKeyProcessed;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnToolKeyDown(ToolKeyEventArgs e)
        {
            ToolKeyEventHandler handler = ToolKeyDown;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnBeforeToolExitEditMode(BeforeToolExitEditModeEventArgs e)
        {
            BeforeToolExitEditModeEventHandler handler = BeforeToolExitEditMode;
            if (handler != null) handler(this, e);
        }

        // The events are raised only while the event manager has them enabled.
        internal void FireToolClick(ToolBase tool)
        {
            if (m_eventManager.IsEnabled(ToolbarEventIds.ToolClick)) OnToolClick(new ToolClickEventArgs(tool));
        }

        internal void FireToolValueChanged(ToolBase tool)
        {
            if (m_eventManager.IsEnabled(ToolbarEventIds.ToolValueChanged)) OnToolValueChanged(new ToolEventArgs(tool));
        }

        internal void FireBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            if (m_eventManager.IsEnabled(ToolbarEventIds.BeforeToolDropdown)) OnBeforeToolDropdown(e);
        }

        internal void FireAfterToolCloseup(ToolBase tool)
        {
            ActiveToolInternal = null;
            if (m_eventManager.IsEnabled(ToolbarEventIds.AfterToolCloseup)) OnAfterToolCloseup(new ToolDropdownEventArgs(tool));
        }

        internal void FireToolKeyDown(ToolKeyEventArgs e)
        {
            if (m_eventManager.IsEnabled(ToolbarEventIds.ToolKeyDown)) OnToolKeyDown(e);
        }

        internal void FireBeforeToolExitEditMode(BeforeToolExitEditModeEventArgs e)
        {
            if (m_eventManager.IsEnabled(ToolbarEventIds.BeforeToolExitEditMode)) OnBeforeToolExitEditMode(e);
        }

        /// <summary>
        /// Fills the drop-down of <paramref name="popup"/> with items for its tools, after BeforeToolDropdown (whose
        /// handlers may still add tools). False when the menu is not to open (cancelled or empty).
        /// </summary>
        internal bool FillDropDown(PopupMenuTool popup, ToolStripDropDown dropDown)
        {
            BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(popup);
            FireBeforeToolDropdown(e);
            if (e.Cancel)
            {
                // The menu does not open, so it is over at once.
                FireAfterToolCloseup(popup);
                return false;
            }
            dropDown.SuspendLayout();
            ReleaseItems(dropDown.Items);
            foreach (ToolBase tool in popup.Tools)
            {
                if (dropDown.Items.Count > 0 && tool.InstanceProps != null && tool.InstanceProps.IsFirstInGroup) dropDown.Items.Add(new ToolStripSeparator());
                dropDown.Items.Add(tool.CreateItem(true));
            }
            dropDown.ResumeLayout();
            if (dropDown.Items.Count > 0) return true;
            FireAfterToolCloseup(popup);
            return false;
        }

        internal void ReleaseDropDown(ToolStripDropDown dropDown)
        {
            ReleaseItems(dropDown.Items);
        }

        /// <summary>Removes and disposes <paramref name="items"/> (and their menus' items), detaching them from their tools.</summary>
        internal static void ReleaseItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToArray())
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems) ReleaseItems(dropDownItem.DropDownItems);
                ToolBase tool = item.Tag as ToolBase;
                if (tool != null) tool.ReleaseItem(item);
                if (item.Owner == null || !item.Owner.IsDisposed) items.Remove(item);
                if (!item.IsDisposed) item.Dispose();
            }
        }

        /// <summary>Removes the placed instances of the tool <paramref name="key"/> (its shared tool was removed).</summary>
        internal void RemoveInstances(string key)
        {
            foreach (UltraToolbar toolbar in m_toolbars) RemoveInstances(toolbar.Tools, key);
            foreach (ToolBase tool in m_tools)
            {
                PopupMenuTool popup = tool as PopupMenuTool;
                if (popup != null) RemoveInstances(popup.Tools, key);
            }
        }

        private static void RemoveInstances(ToolsCollection tools, string key)
        {
            for (int i = tools.Count - 1; i >= 0; i--)
            {
                if (tools[i].Key == key) tools.RemoveAt(i);
            }
        }

        /// <summary>Shows the toolbars in the container (creating their strips), in rows by DockedRow.</summary>
        internal void LayoutToolbars()
        {
            if (m_initializing) return;
            if (m_container == null || m_container.IsDisposed)
            {
                foreach (UltraToolbar toolbar in m_toolbars) toolbar.DestroyStrip();
                return;
            }
            if (m_host == null || m_host.IsDisposed) m_host = new ToolbarHost(this);
            foreach (UltraToolbar toolbar in m_toolbars)
            {
                ToolStrip strip = toolbar.CreateStrip();
                strip.RenderMode = RenderMode;
                if (strip.Parent != m_host) m_host.Controls.Add(strip);
                strip.Visible = toolbar.Visible;
                Form form = m_container as Form;
                if (form != null && toolbar.IsMainMenuBar) form.MainMenuStrip = (MenuStrip)strip;
            }
            if (m_host.Parent != m_container)
            {
                m_container.Controls.Add(m_host);
                // The last control of the collection is docked first: the toolbars stay outermost at the top.
                m_container.Controls.SetChildIndex(m_host, m_container.Controls.Count - 1);
            }
            m_host.PerformLayout();
        }

        /// <summary>
        /// Keeps the host the container's last control, as the control's dock areas are, when the container
        /// adds another (and puts it back if the container took it away): the toolbars stay outermost at the
        /// top, and the container's first control is its own, as a control that swaps its child 0 expects.
        /// </summary>
        private void OnContainerControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control == m_host || m_host == null || m_host.IsDisposed) return;
            if (m_host.Parent != m_container) m_container.Controls.Add(m_host);
            m_container.Controls.SetChildIndex(m_host, m_container.Controls.Count - 1);
        }

        /// <summary>Places the shown strips row by row, within the host's width; the last strip of a row takes the rest of it.</summary>
        internal void ArrangeStrips(Control host)
        {
            int width = host.ClientSize.Width;
            int y = 0;
            var rows = m_toolbars.Cast<UltraToolbar>()
                .Where(t => t.Strip != null && t.Visible)
                .Select((t, i) => new { Toolbar = t, Order = i })
                .GroupBy(t => t.Toolbar.DockedRow)
                .OrderBy(g => g.Key);
            foreach (var row in rows)
            {
                var strips = row.OrderBy(t => t.Toolbar.DockedColumn).ThenBy(t => t.Order).Select(t => t.Toolbar.Strip).ToList();
                int height = strips.Max(s => MeasureStrip(s).Height);
                int x = 0;
                for (int i = 0; i < strips.Count; i++)
                {
                    int w = MeasureStrip(strips[i]).Width;
                    if (i == strips.Count - 1) w = Math.Max(w, width - x);
                    // A strip wider than the room left shows the tools that do not fit in its overflow button.
                    w = Math.Min(w, Math.Max(width - x, 0));
                    strips[i].SetBounds(x, y, w, height);
                    x += w;
                }
                y += height;
            }
            if (host.Height != y) host.Height = y;
        }

        /// <summary>The size a strip needs for its shown items on one line.</summary>
        internal static Size MeasureStrip(ToolStrip strip)
        {
            int width = strip.Padding.Horizontal + 6, height = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                if (!item.Available) continue;
                Size size = item.GetPreferredSize(Size.Empty);
                width += size.Width + item.Margin.Horizontal;
                height = Math.Max(height, size.Height + item.Margin.Vertical);
            }
            return new Size(width, Math.Max(22, height + strip.Padding.Vertical + 2));
        }

        /// <summary>Saves the toolbars' visibility and position (the stand-in's own format).</summary>
        public void SaveAsBinary(Stream stream, bool saveUserCustomizations)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(LayoutSignature);
                writer.Write(m_toolbars.Count);
                foreach (UltraToolbar toolbar in m_toolbars)
                {
                    writer.Write(toolbar.Key);
                    writer.Write(toolbar.Visible);
                    writer.Write(toolbar.DockedRow);
                    writer.Write(toolbar.DockedColumn);
                }
            }
        }

        /// <summary>Applies a layout saved by SaveAsBinary to the toolbars of the same keys; other files are ignored.</summary>
        public void LoadFromBinary(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
            {
                try
                {
                    if (reader.ReadString() != LayoutSignature) return;
                }
                catch (EndOfStreamException) { return; }
                catch (IOException) { return; }
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string key = reader.ReadString();
                    bool visible = reader.ReadBoolean();
                    int row = reader.ReadInt32();
                    int column = reader.ReadInt32();
                    if (!m_toolbars.Exists(key)) continue;
                    UltraToolbar toolbar = m_toolbars[key];
                    toolbar.Visible = visible;
                    toolbar.DockedRow = row;
                    toolbar.DockedColumn = column;
                }
            }
        }

        public void BeginInit()
        {
            m_initializing = true;
        }

        public void EndInit()
        {
            m_initializing = false;
            LayoutToolbars();
        }

        /// <summary>Clicks the enabled button or state button whose shortcut is <paramref name="keyData"/>, when the
        /// container has the focus and BeforeShortcutKeyProcessed does not cancel. True when the key was used.</summary>
        internal bool ProcessShortcut(Keys keyData)
        {
            if (m_container == null || m_container.IsDisposed || !m_container.ContainsFocus) return false;
            foreach (ToolBase tool in m_tools)
            {
                if (tool.SharedProps.Shortcut == Shortcut.None || (Keys)tool.SharedProps.Shortcut != keyData) continue;
                if (!tool.SharedProps.Enabled || !(tool is ButtonTool || tool is StateButtonTool)) continue;
                BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs(tool);
                if (m_eventManager.IsEnabled(ToolbarEventIds.BeforeShortcutKeyProcessed)) OnBeforeShortcutKeyProcessed(e);
                if (e.Cancel) return false;
                StateButtonTool state = tool as StateButtonTool;
                if (state != null && !(state.Checked && m_optionSets.MustStayChecked(state))) state.Checked = !state.Checked;
                FireToolClick(tool);
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_shortcutFilter != null)
                {
                    Application.RemoveMessageFilter(m_shortcutFilter);
                    m_shortcutFilter = null;
                }
                foreach (UltraToolbar toolbar in m_toolbars) toolbar.DestroyStrip();
                if (m_container != null) m_container.ControlAdded -= OnContainerControlAdded;
                if (m_host != null)
                {
                    if (m_host.Parent != null) m_host.Parent.Controls.Remove(m_host);
                    m_host.Dispose();
                    m_host = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>The panel at the top of the container holding the toolbars' strips.</summary>
        private sealed class ToolbarHost : Panel
        {
            private readonly UltraToolbarsManager m_manager;

            internal ToolbarHost(UltraToolbarsManager manager)
            {
                m_manager = manager;
                Dock = DockStyle.Top;
                Height = 0;
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                m_manager.ArrangeStrips(this);
                base.OnLayout(levent);
            }
        }

        /// <summary>Sees key presses before the focused control, for the tools' shortcut keys.</summary>
        private sealed class ShortcutFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            private readonly UltraToolbarsManager m_manager;

            internal ShortcutFilter(UltraToolbarsManager manager) { m_manager = manager; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) return false;
                Keys key = (Keys)(m.WParam.ToInt64() & 0xFFFF) & Keys.KeyCode;
                if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu) return false;
                return m_manager.ProcessShortcut(key | Control.ModifierKeys);
            }
        }
    }
}
