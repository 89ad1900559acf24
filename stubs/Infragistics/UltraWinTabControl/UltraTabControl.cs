// Stand-in for Infragistics.Win.UltraWinTabControl: a WinForms control with an owner-drawn row of keyed tabs at the
// top, each showing its tab page control below; hidden tabs drop out of the row, and selecting a tab (by mouse or
// code) raises SelectedTabChanging first, which may cancel it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>Look of the tabs.</summary>
    public enum UltraTabControlStyle
    {
        Default = 0,
        Office2003,
        Office2007,
        VisualStudio2005,
        PropertyPage,
        Flat,
    }

    /// <summary>The selected tab is about to change to <see cref="Tab"/>; Cancel keeps the current one.</summary>
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    /// <summary>The page shown under a tab.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls shown on every tab page (kept out of sight here, as the parts put none on it).</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>A tab of the control.</summary>
    public class UltraTab
    {
        private string m_text;
        private bool m_visible = true;
        private UltraTabPageControl m_page;

        public string Key { get; set; }
        public string Text { get { return m_text ?? Key ?? string.Empty; } set { m_text = value; Invalidate(); } }
        /// <summary>Designer marker that makes resources be read for this tab; it has no effect here.</summary>
        public string ForceApplyResources { get; set; }
        public UltraTabControl TabControl { get; internal set; }
        public int Index { get { return TabControl != null ? TabControl.Tabs.IndexOf(this) : -1; } }

        public UltraTabPageControl TabPage
        {
            get { return m_page; }
            set
            {
                m_page = value;
                if (m_page != null) m_page.Tab = this;
                if (TabControl != null) TabControl.UpdatePages();
            }
        }

        /// <summary>Whether the tab is in the row; hiding the selected tab selects another.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value) return;
                m_visible = value;
                if (TabControl != null) TabControl.OnTabVisibleChanged(this);
            }
        }

        public bool Selected
        {
            get { return TabControl != null && TabControl.SelectedTab == this; }
            set { if (value && TabControl != null) TabControl.SelectedTab = this; }
        }

        private void Invalidate()
        {
            if (TabControl != null) TabControl.Invalidate();
        }
    }

    /// <summary>The tabs of a tab control.</summary>
    public class UltraTabsCollection : IEnumerable
    {
        private readonly List<UltraTab> m_list = new List<UltraTab>();
        private readonly UltraTabControl m_control;

        internal UltraTabsCollection(UltraTabControl control) { m_control = control; }

        public int Count { get { return m_list.Count; } }
        public UltraTab this[int index] { get { return m_list[index]; } }

        public UltraTab this[string key]
        {
            get
            {
                UltraTab tab = m_list.Find(t => t.Key == key);
                if (tab == null) throw new KeyNotFoundException("No tab with key '" + key + "'.");
                return tab;
            }
        }

        public bool Exists(string key) { return m_list.Exists(t => t.Key == key); }
        public int IndexOf(UltraTab tab) { return m_list.IndexOf(tab); }

        public UltraTab Add(UltraTab tab)
        {
            m_list.Add(tab);
            tab.TabControl = m_control;
            m_control.OnTabsChanged();
            return tab;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs) Add(tab);
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>A row of tabs over the page of the selected tab.</summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int TabHeight = 22;
        private readonly UltraTabsCollection m_tabs;
        private UltraTab m_selectedTab;
        private UltraTabSharedControlsPage m_sharedPage;

        public UltraTabControl()
        {
            m_tabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        /// <summary>The area under the tabs, where the pages are docked.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(1, TabHeight + 1, Math.Max(0, Width - 2), Math.Max(0, Height - TabHeight - 2)); }
        }

        public UltraTabsCollection Tabs { get { return m_tabs; } }
        public UltraTabControlStyle Style { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return m_sharedPage; }
            set
            {
                m_sharedPage = value;
                if (m_sharedPage != null) m_sharedPage.Visible = false;
            }
        }

        public event SelectedTabChangingEventHandler SelectedTabChanging;

        protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
        {
            if (SelectedTabChanging != null) SelectedTabChanging(this, e);
        }

        /// <summary>The selected tab; changing it raises SelectedTabChanging, which may cancel.</summary>
        public UltraTab SelectedTab
        {
            get { return m_selectedTab; }
            set
            {
                if (m_selectedTab == value) return;
                if (value != null)
                {
                    SelectedTabChangingEventArgs e = new SelectedTabChangingEventArgs(value);
                    OnSelectedTabChanging(e);
                    if (e.Cancel) return;
                }
                m_selectedTab = value;
                UpdatePages();
                Invalidate();
            }
        }

        public void BeginInit() { }
        public void EndInit() { OnTabsChanged(); }

        internal void OnTabsChanged()
        {
            if (m_selectedTab == null || !m_selectedTab.Visible) SelectedTab = FirstVisibleTab();
            UpdatePages();
            Invalidate();
        }

        internal void OnTabVisibleChanged(UltraTab tab)
        {
            if (!tab.Visible && tab == m_selectedTab) SelectedTab = FirstVisibleTab();
            else if (tab.Visible && (m_selectedTab == null || !m_selectedTab.Visible)) SelectedTab = tab;
            UpdatePages();
            Invalidate();
        }

        private UltraTab FirstVisibleTab()
        {
            foreach (UltraTab tab in m_tabs)
            {
                if (tab.Visible) return tab;
            }
            return null;
        }

        /// <summary>Shows the selected tab's page, filling the area under the tabs, and hides the others.</summary>
        internal void UpdatePages()
        {
            foreach (UltraTab tab in m_tabs)
            {
                UltraTabPageControl page = tab.TabPage;
                if (page == null) continue;
                if (page.Parent != this) Controls.Add(page);
                page.Dock = DockStyle.Fill;
                bool show = tab == m_selectedTab && tab.Visible;
                if (page.Visible != show) page.Visible = show;
                if (show) page.BringToFront();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is UltraTabPageControl && e.Control != (m_selectedTab != null ? m_selectedTab.TabPage : null)) e.Control.Visible = false;
            if (e.Control is UltraTabSharedControlsPage) e.Control.Visible = false;
        }

        private List<KeyValuePair<UltraTab, Rectangle>> TabRects(Graphics g)
        {
            List<KeyValuePair<UltraTab, Rectangle>> rects = new List<KeyValuePair<UltraTab, Rectangle>>();
            int x = 2;
            foreach (UltraTab tab in m_tabs)
            {
                if (!tab.Visible) continue;
                int width = TextRenderer.MeasureText(g, tab.Text, Font).Width + 16;
                rects.Add(new KeyValuePair<UltraTab, Rectangle>(tab, new Rectangle(x, 2, width, TabHeight - 1)));
                x += width;
            }
            return rects;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            using (Graphics g = CreateGraphics())
            {
                foreach (KeyValuePair<UltraTab, Rectangle> pair in TabRects(g))
                {
                    if (pair.Value.Contains(e.Location)) { SelectedTab = pair.Key; break; }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.DrawRectangle(SystemPens.ControlDark, 0, TabHeight, Width - 1, Height - TabHeight - 1);
            foreach (KeyValuePair<UltraTab, Rectangle> pair in TabRects(g))
            {
                Rectangle r = pair.Value;
                bool selected = pair.Key == m_selectedTab;
                if (selected) r = new Rectangle(r.X, r.Y - 2, r.Width, r.Height + 3);
                using (Brush brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control)) g.FillRectangle(brush, r);
                g.DrawLines(SystemPens.ControlDark, new[] { new Point(r.Left, r.Bottom - 1), new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1) });
                TextRenderer.DrawText(g, pair.Key.Text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            base.OnPaint(e);
        }
    }
}
