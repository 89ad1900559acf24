// Stand-in for the Infragistics.Win.UltraWinDock panes: a control pane (a keyed, captioned pane holding one control),
// group panes arranging child panes side by side or one above the other, and the dock areas (groups docked at a side
// of the host or floating in their own window), with the collections the parts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>A pane of a dock manager: a control pane or a group of panes.</summary>
    public abstract class DockablePaneBase
    {
        private readonly PaneSettings m_settings = new PaneSettings();
        private Size m_size = new Size(100, 100);
        private bool m_closed;

        public string Key { get; set; }
        public PaneSettings Settings { get { return m_settings; } }

        /// <summary>The group holding this pane, or null.</summary>
        public DockableGroupPane Parent { get; internal set; }

        /// <summary>The pane's size, used to share a group's space among its panes (and kept up to date while shown).</summary>
        public Size Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        internal Size SizeSilently { set { m_size = value; } }

        /// <summary>The dock area this pane is in, or null.</summary>
        internal DockAreaPane Area
        {
            get
            {
                DockablePaneBase pane = this;
                while (pane.Parent != null) pane = pane.Parent;
                return pane as DockAreaPane;
            }
        }

        /// <summary>The manager of this pane's dock area, or (control panes) the manager listing it.</summary>
        internal virtual UltraDockManager Manager
        {
            get
            {
                DockAreaPane area = Area;
                return area != null ? area.OwnerManager : null;
            }
        }

        public DockedState DockedState
        {
            get
            {
                DockAreaPane area = Area;
                return area != null && area.DockedLocation == DockedLocation.Floating ? DockedState.Floating : DockedState.Docked;
            }
        }

        /// <summary>Whether the pane is closed (not shown); a change is reported with PropertyChanged and PaneHidden.</summary>
        public bool Closed
        {
            get { return m_closed; }
            set
            {
                if (m_closed == value) return;
                m_closed = value;
                UltraDockManager manager = Manager;
                if (manager != null) manager.OnPaneClosedChanged(this);
            }
        }

        public void Close() { Closed = true; }

        /// <summary>Opens the pane (placing it at the right of the host if it is in no dock area).</summary>
        public void Show()
        {
            UltraDockManager manager = Manager;
            if (Parent == null && manager != null) manager.PlaceUnplacedPane(this);
            Closed = false;
        }

        /// <summary>Docks a floating pane back at a side of the host (where it last was docked, else at the right).</summary>
        public void Dock(bool dockAsTab)
        {
            UltraDockManager manager = Manager;
            if (manager == null) throw new InvalidOperationException("The pane does not belong to a dock manager.");
            manager.DockPane(this);
        }

        /// <summary>Docks the pane in a new dock area at the outer edge of <paramref name="side"/>.</summary>
        public void Dock(DockedSide side)
        {
            UltraDockManager manager = Manager;
            if (manager == null) throw new InvalidOperationException("The pane does not belong to a dock manager.");
            manager.DockPane(this, side);
        }

        /// <summary>Fixes an auto-hidden pane in place (auto-hidden panes are shown pinned by the stand-in).</summary>
        public void Pin()
        {
            DockableControlPane controlPane = this as DockableControlPane;
            if (controlPane != null) controlPane.Pinned = true;
        }

        /// <summary>Whether this pane or a pane in it has a control to show.</summary>
        internal abstract bool IsShown { get; }

        /// <summary>Removes the pane from its group.</summary>
        internal void Detach()
        {
            if (Parent != null) Parent.Panes.RemoveSilently(this);
        }
    }

    /// <summary>A captioned pane holding one control.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        private Control m_control;
        private string m_text;

        public DockableControlPane(string key) : this(key, null) { }

        public DockableControlPane(string key, Control control)
        {
            Key = key;
            Control = control;
            Pinned = true;
        }

        /// <summary>The designer's form: the ids of the pane and of its floating and docked places.</summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
        {
            Id = id;
            Pinned = true;
        }

        internal Guid Id { get; private set; }

        /// <summary>The manager listing the pane in its ControlPanes.</summary>
        internal UltraDockManager ListedBy { get; set; }

        internal override UltraDockManager Manager { get { return base.Manager ?? ListedBy; } }

        public string Text
        {
            get { return m_text ?? Key ?? string.Empty; }
            set
            {
                m_text = value;
                UltraDockManager manager = Manager;
                if (manager != null) manager.OnPaneTextChanged(this);
            }
        }

        /// <summary>The control shown in the pane; a disposed control is dropped.</summary>
        public Control Control
        {
            get { return m_control; }
            set
            {
                if (m_control == value) return;
                if (m_control != null) m_control.Disposed -= OnControlDisposed;
                m_control = value;
                if (m_control != null) m_control.Disposed += OnControlDisposed;
                UltraDockManager manager = Manager;
                if (manager != null) manager.OnLayoutChanged();
            }
        }

        private void OnControlDisposed(object sender, EventArgs e)
        {
            Control = null;
        }

        public bool Pinned { get; set; }
        public Size FlyoutSize { get; set; }
        public Size MinimumSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }

        /// <summary>Shows the pane and gives its control the focus.</summary>
        public void Activate()
        {
            if (Closed) Show();
            UltraDockManager manager = Manager;
            if (manager != null) manager.ActivatePane(this);
        }

        /// <summary>Moves the pane into <paramref name="group"/> at <paramref name="index"/>.</summary>
        public void RepositionToGroup(DockableGroupPane group, int index)
        {
            UltraDockManager manager = Manager;
            Detach();
            group.Panes.Insert(index, this);
            if (ListedBy == null && manager != null) manager.ControlPanes.Add(this);
            if (manager != null) manager.OnLayoutChanged();
        }

        internal override bool IsShown
        {
            get { return !Closed && m_control != null && !m_control.IsDisposed; }
        }
    }

    /// <summary>A group of panes shown one above the other or side by side.</summary>
    public class DockableGroupPane : DockablePaneBase
    {
        private readonly DockablePanesCollection m_panes;
        private ChildPaneStyle m_childPaneStyle;

        public DockableGroupPane()
        {
            m_panes = new DockablePanesCollection(this);
        }

        public DockablePanesCollection Panes { get { return m_panes; } }

        public ChildPaneStyle ChildPaneStyle
        {
            get { return m_childPaneStyle; }
            set { m_childPaneStyle = value; if (Manager != null) Manager.OnLayoutChanged(); }
        }

        public int SelectedTabIndex { get; set; }

        internal override bool IsShown
        {
            get
            {
                foreach (DockablePaneBase pane in m_panes)
                {
                    if (pane.IsShown) return true;
                }
                return false;
            }
        }
    }

    /// <summary>A group docked at a side of the host, or floating in its own window.</summary>
    public class DockAreaPane : DockableGroupPane
    {
        public DockAreaPane(DockedLocation location) : this(location, Guid.NewGuid()) { }

        public DockAreaPane(DockedLocation location, Guid id)
        {
            DockedLocation = location;
            Id = id;
            Size = new Size(200, 200);
        }

        public DockedLocation DockedLocation { get; internal set; }
        internal Guid Id { get; private set; }
        /// <summary>The id of the area this one is docked before (the designer's ordering).</summary>
        public Guid DockedBefore { get; set; }
        /// <summary>Screen location of the area's window while floating.</summary>
        public Point FloatingLocation { get; set; }
        public Size UnfilledSize { get; set; }

        internal UltraDockManager OwnerManager { get; set; }
    }

    /// <summary>The panes of a group.</summary>
    public class DockablePanesCollection : IEnumerable
    {
        private readonly List<DockablePaneBase> m_list = new List<DockablePaneBase>();
        private readonly DockableGroupPane m_group;

        internal DockablePanesCollection(DockableGroupPane group) { m_group = group; }

        public int Count { get { return m_list.Count; } }
        public DockablePaneBase this[int index] { get { return m_list[index]; } }

        /// <summary>The pane of <paramref name="key"/> in this group or its subgroups, or null.</summary>
        public DockablePaneBase this[string key]
        {
            get
            {
                foreach (DockablePaneBase pane in m_list)
                {
                    if (pane.Key == key) return pane;
                    DockableGroupPane group = pane as DockableGroupPane;
                    DockablePaneBase found = group != null ? group.Panes[key] : null;
                    if (found != null) return found;
                }
                return null;
            }
        }

        public int IndexOf(DockablePaneBase pane) { return m_list.IndexOf(pane); }

        public void Add(DockablePaneBase pane) { Insert(m_list.Count, pane); }

        public void AddRange(DockablePaneBase[] panes)
        {
            foreach (DockablePaneBase pane in panes) Add(pane);
        }

        public void Insert(int index, DockablePaneBase pane)
        {
            if (pane == null) throw new ArgumentNullException("pane");
            pane.Detach();
            if (index > m_list.Count) index = m_list.Count;
            m_list.Insert(index, pane);
            pane.Parent = m_group;
            UltraDockManager manager = m_group.Manager;
            if (manager != null) manager.OnPanesAdded(pane);
        }

        public void Remove(DockablePaneBase pane)
        {
            RemoveSilently(pane);
            UltraDockManager manager = m_group.Manager;
            if (manager != null) manager.OnLayoutChanged();
        }

        internal void RemoveSilently(DockablePaneBase pane)
        {
            if (m_list.Remove(pane)) pane.Parent = null;
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>The dock areas of a manager, outermost first.</summary>
    public class DockAreasCollection : IEnumerable
    {
        private readonly List<DockAreaPane> m_list = new List<DockAreaPane>();
        private readonly UltraDockManager m_manager;

        internal DockAreasCollection(UltraDockManager manager) { m_manager = manager; }

        public int Count { get { return m_list.Count; } }
        public DockAreaPane this[int index] { get { return m_list[index]; } }
        public int IndexOf(DockAreaPane area) { return m_list.IndexOf(area); }

        public void Add(DockAreaPane area) { Insert(area, m_list.Count); }

        public void AddRange(DockAreaPane[] areas)
        {
            foreach (DockAreaPane area in areas) Add(area);
        }

        /// <summary>Puts <paramref name="area"/> at <paramref name="index"/> (0: outermost).</summary>
        public void Insert(DockAreaPane area, int index)
        {
            if (area.OwnerManager != null) area.OwnerManager.DockAreas.Remove(area);
            if (index > m_list.Count) index = m_list.Count;
            m_list.Insert(index, area);
            area.OwnerManager = m_manager;
            m_manager.OnPanesAdded(area);
        }

        public void Remove(DockAreaPane area)
        {
            if (!m_list.Remove(area)) return;
            area.OwnerManager = null;
            m_manager.OnLayoutChanged();
        }

        internal void Clear()
        {
            foreach (DockAreaPane area in m_list) area.OwnerManager = null;
            m_list.Clear();
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>All control panes of a manager, by key.</summary>
    public class DockableControlPanesCollection : IEnumerable
    {
        private readonly List<DockableControlPane> m_list = new List<DockableControlPane>();
        private readonly UltraDockManager m_manager;

        internal DockableControlPanesCollection(UltraDockManager manager) { m_manager = manager; }

        public int Count { get { return m_list.Count; } }
        public DockableControlPane this[int index] { get { return m_list[index]; } }

        /// <summary>The pane of <paramref name="key"/>, or null.</summary>
        public DockableControlPane this[string key]
        {
            get { return key == null ? null : m_list.Find(p => p.Key == key); }
        }

        public bool Exists(string key) { return this[key] != null; }
        public bool Contains(DockableControlPane pane) { return m_list.Contains(pane); }

        /// <summary>Lists <paramref name="pane"/> in the manager (it is shown once it is in a dock area).</summary>
        public void Add(DockableControlPane pane)
        {
            if (m_list.Contains(pane)) return;
            if (pane.Key != null && Exists(pane.Key)) throw new ArgumentException("A pane with key '" + pane.Key + "' already exists.");
            m_list.Add(pane);
            pane.ListedBy = m_manager;
        }

        /// <summary>Removes the pane of <paramref name="key"/> from the manager and from its group.</summary>
        public void Remove(string key)
        {
            DockableControlPane pane = this[key];
            if (pane != null) Remove(pane);
        }

        public void Remove(DockableControlPane pane)
        {
            int index = m_list.IndexOf(pane);
            if (index >= 0) RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            DockableControlPane pane = m_list[index];
            m_list.RemoveAt(index);
            pane.ListedBy = null;
            pane.Detach();
            m_manager.OnLayoutChanged();
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }
}
