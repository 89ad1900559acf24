// Stand-in for Infragistics.Win.UltraWinDock.UltraDockManager: lays the panes of its dock areas out in the host
// control with WinForms panels, splitters and SplitContainers (each docked area at its side, the last one filling
// the rest; floating areas in tool windows), gives each pane a caption with a close button (double-click floats or
// docks it), shows, hides, docks and activates panes from code, raises PropertyChanged/PaneHidden/
// AfterToggleDockState, and saves and loads the layout as XML in its own format.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>Dockable, closable panes of controls in a host form.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private const string LayoutElement = "DockLayout";

        private readonly DockAreasCollection m_dockAreas;
        private readonly DockableControlPanesCollection m_controlPanes;
        private readonly PaneSettings m_defaultPaneSettings = new PaneSettings();
        private readonly List<Control> m_hostControls = new List<Control>();
        private readonly List<Form> m_floatingForms = new List<Form>();
        private readonly Dictionary<DockableControlPane, PaneFrame> m_frames = new Dictionary<DockableControlPane, PaneFrame>();
        private readonly Dictionary<DockableControlPane, DockAreaPane> m_lastDockedArea = new Dictionary<DockableControlPane, DockAreaPane>();
        private Control m_hostControl;
        private DockableControlPane m_activePane;
        private bool m_visible = true;
        private int m_updateCount;
        private bool m_building;

        public UltraDockManager()
        {
            m_dockAreas = new DockAreasCollection(this);
            m_controlPanes = new DockableControlPanesCollection(this);
            LayoutStyle = DockAreaLayoutStyle.FillContainer;
        }

        public UltraDockManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DockAreasCollection DockAreas { get { return m_dockAreas; } }
        public DockableControlPanesCollection ControlPanes { get { return m_controlPanes; } }
        public PaneSettings DefaultPaneSettings { get { return m_defaultPaneSettings; } }
        public DragWindowStyle DragWindowStyle { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowPinButton { get; set; }
        public bool AllowDrop { get; set; }

        public WindowStyle WindowStyle
        {
            get { return m_windowStyle; }
            set { m_windowStyle = value; OnLayoutChanged(); }
        }
        private WindowStyle m_windowStyle;

        /// <summary>The control (usually the form) the panes are laid out in.</summary>
        public Control HostControl
        {
            get { return m_hostControl; }
            set
            {
                if (m_hostControl == value) return;
                ClearHost();
                m_hostControl = value;
                OnLayoutChanged();
            }
        }

        /// <summary>Whether the panes are shown.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value) return;
                m_visible = value;
                OnLayoutChanged();
            }
        }

        /// <summary>The pane whose control has the focus, else the pane last activated.</summary>
        public DockableControlPane ActivePane
        {
            get
            {
                foreach (DockableControlPane pane in m_controlPanes)
                {
                    if (pane.IsShown && pane.Control.ContainsFocus) return pane;
                }
                return m_activePane != null && m_controlPanes.Contains(m_activePane) ? m_activePane : null;
            }
        }

        public event EventHandler<Infragistics.Win.PropertyChangedEventArgs> PropertyChanged;
        public event EventHandler<PaneHiddenEventArgs> PaneHidden;
        public event EventHandler<PaneEventArgs> AfterToggleDockState;

        protected virtual void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        protected virtual void OnPaneHidden(PaneHiddenEventArgs e)
        {
            if (PaneHidden != null) PaneHidden(this, e);
        }

        protected virtual void OnAfterToggleDockState(PaneEventArgs e)
        {
            if (AfterToggleDockState != null) AfterToggleDockState(this, e);
        }

        public void BeginUpdate() { m_updateCount++; }

        public void EndUpdate()
        {
            if (m_updateCount > 0) m_updateCount--;
            OnLayoutChanged();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        // Notifications from the panes and collections.

        internal void OnPanesAdded(DockablePaneBase pane)
        {
            if (pane.Manager != this) return;
            Register(pane);
            OnLayoutChanged();
        }

        /// <summary>Lists the control panes in <paramref name="pane"/> (once its area belongs to this manager).</summary>
        private void Register(DockablePaneBase pane)
        {
            DockableControlPane controlPane = pane as DockableControlPane;
            if (controlPane != null)
            {
                if (!m_controlPanes.Contains(controlPane))
                {
                    DockableControlPane other = m_controlPanes[controlPane.Key];
                    if (other != null) m_controlPanes.Remove(other);
                    m_controlPanes.Add(controlPane);
                }
                if (controlPane.DockedState == DockedState.Docked) m_lastDockedArea[controlPane] = controlPane.Area;
                return;
            }
            DockableGroupPane group = pane as DockableGroupPane;
            if (group != null)
                foreach (DockablePaneBase child in group.Panes) Register(child);
        }

        internal void OnPaneClosedChanged(DockablePaneBase pane)
        {
            OnLayoutChanged();
            OnPropertyChanged(new Infragistics.Win.PropertyChangedEventArgs(new PropChangeInfo(pane, PropertyIds.Closed, null)));
            if (pane.Closed) OnPaneHidden(new PaneHiddenEventArgs(pane));
        }

        internal void OnPaneTextChanged(DockableControlPane pane)
        {
            PaneFrame frame;
            if (m_frames.TryGetValue(pane, out frame)) frame.Caption = pane.Text;
            Form floating = frame != null ? frame.FindForm() : null;
            if (floating != null && m_floatingForms.Contains(floating)) floating.Text = pane.Text;
        }

        /// <summary>Puts a listed pane that is in no dock area into a new area at the right.</summary>
        internal void PlaceUnplacedPane(DockablePaneBase pane)
        {
            DockAreaPane area = new DockAreaPane(DockedLocation.DockedRight);
            area.Panes.Add(pane);
            m_dockAreas.Add(area);
        }

        /// <summary>Docks a floating pane where it last was docked (else in a new area at the right).</summary>
        internal void DockPane(DockablePaneBase pane)
        {
            if (pane.DockedState == DockedState.Docked && pane.Parent != null) return;
            DockableControlPane controlPane = pane as DockableControlPane;
            DockAreaPane target;
            if (controlPane == null || !m_lastDockedArea.TryGetValue(controlPane, out target) || target.OwnerManager != this || target.DockedLocation == DockedLocation.Floating)
            {
                target = new DockAreaPane(DockedLocation.DockedRight);
                m_dockAreas.Add(target);
            }
            BeginUpdate();
            try { target.Panes.Add(pane); }
            finally { EndUpdate(); }
            OnAfterToggleDockState(new PaneEventArgs(pane));
        }

        /// <summary>Docks the pane in a new area at the outer edge of <paramref name="side"/>.</summary>
        internal void DockPane(DockablePaneBase pane, DockedSide side)
        {
            bool wasFloating = pane.DockedState == DockedState.Floating;
            DockedLocation location = side == DockedSide.Left ? DockedLocation.DockedLeft : side == DockedSide.Right ? DockedLocation.DockedRight
                : side == DockedSide.Top ? DockedLocation.DockedTop : DockedLocation.DockedBottom;
            DockAreaPane area = new DockAreaPane(location);
            Rectangle bounds = m_hostControl != null ? m_hostControl.ClientRectangle : new Rectangle(0, 0, 800, 600);
            area.Size = location == DockedLocation.DockedLeft || location == DockedLocation.DockedRight
                ? new Size(Math.Max(100, bounds.Width / 4), bounds.Height) : new Size(bounds.Width, Math.Max(100, bounds.Height / 4));
            BeginUpdate();
            try
            {
                area.Panes.Add(pane);
                m_dockAreas.Insert(area, 0);
            }
            finally { EndUpdate(); }
            if (wasFloating) OnAfterToggleDockState(new PaneEventArgs(pane));
        }

        /// <summary>Moves a docked pane into a new floating area at <paramref name="screenLocation"/>.</summary>
        private void FloatPane(DockableControlPane pane, Point screenLocation, Size size)
        {
            if (pane.DockedState == DockedState.Floating) return;
            m_lastDockedArea[pane] = pane.Area;
            DockAreaPane area = new DockAreaPane(DockedLocation.Floating) { FloatingLocation = screenLocation, Size = size };
            BeginUpdate();
            try
            {
                area.Panes.Add(pane);
                m_dockAreas.Add(area);
            }
            finally { EndUpdate(); }
            OnAfterToggleDockState(new PaneEventArgs(pane));
        }

        internal void ActivatePane(DockableControlPane pane)
        {
            m_activePane = pane;
            PaneFrame frame;
            if (m_frames.TryGetValue(pane, out frame))
            {
                Form form = frame.FindForm();
                if (form != null && m_floatingForms.Contains(form)) form.Activate();
                if (pane.Control != null && pane.Control.CanFocus && !pane.Control.ContainsFocus)
                {
                    if (!pane.Control.SelectNextControl(null, true, true, true, false)) pane.Control.Focus();
                }
            }
            UpdateCaptions();
        }

        // Building the layout.

        /// <summary>Lays the panes out again (deferred between BeginUpdate and EndUpdate).</summary>
        internal void OnLayoutChanged()
        {
            if (m_updateCount > 0 || m_building || DesignMode) return;
            Build();
        }

        private void Build()
        {
            m_building = true;
            try
            {
                ClearHost();
                if (m_hostControl == null || m_hostControl.IsDisposed || !m_visible) return;
                m_hostControl.SuspendLayout();
                List<DockAreaPane> docked = new List<DockAreaPane>();
                foreach (DockAreaPane area in m_dockAreas)
                {
                    if (!area.IsShown) continue;
                    if (area.DockedLocation == DockedLocation.Floating) BuildFloating(area);
                    else docked.Add(area);
                }
                for (int i = 0; i < docked.Count; i++)
                {
                    DockAreaPane area = docked[i];
                    bool fill = LayoutStyle == DockAreaLayoutStyle.FillContainer && i == docked.Count - 1;
                    Panel panel = new Panel { Dock = fill ? DockStyle.Fill : DockStyleOf(area.DockedLocation) };
                    bool vertical = area.DockedLocation == DockedLocation.DockedLeft || area.DockedLocation == DockedLocation.DockedRight;
                    if (!fill)
                    {
                        if (vertical) panel.Width = Math.Max(30, area.Size.Width);
                        else panel.Height = Math.Max(30, area.Size.Height);
                        DockAreaPane sized = area;
                        panel.SizeChanged += delegate { if (!m_building) sized.SizeSilently = panel.Size; };
                    }
                    panel.Controls.Add(BuildGroup(area));
                    // Each control put at the front docks inside the ones put before it: areas outermost first.
                    AddToHost(panel);
                    if (!fill)
                    {
                        Splitter splitter = new Splitter { Dock = panel.Dock, MinSize = 30 };
                        AddToHost(splitter);
                    }
                }
                m_hostControl.ResumeLayout(true);
                UpdateCaptions();
            }
            finally
            {
                m_building = false;
            }
        }

        private static DockStyle DockStyleOf(DockedLocation location)
        {
            switch (location)
            {
                case DockedLocation.DockedLeft: return DockStyle.Left;
                case DockedLocation.DockedTop: return DockStyle.Top;
                case DockedLocation.DockedBottom: return DockStyle.Bottom;
                default: return DockStyle.Right;
            }
        }

        private void AddToHost(Control control)
        {
            m_hostControl.Controls.Add(control);
            m_hostControl.Controls.SetChildIndex(control, 0);
            m_hostControls.Add(control);
        }

        private void BuildFloating(DockAreaPane area)
        {
            Form form = new Form
            {
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Location = area.FloatingLocation,
                Size = new Size(Math.Max(150, area.Size.Width), Math.Max(100, area.Size.Height)),
            };
            form.Controls.Add(BuildGroup(area));
            foreach (KeyValuePair<DockableControlPane, PaneFrame> pair in m_frames)
            {
                if (pair.Key.Area == area) { form.Text = pair.Key.Text; break; }
            }
            form.Move += delegate { if (!m_building) area.FloatingLocation = form.Location; };
            form.SizeChanged += delegate { if (!m_building) area.SizeSilently = form.Size; };
            form.FormClosing += delegate(object s, FormClosingEventArgs e)
            {
                if (m_building || e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                BeginUpdate();
                try { CloseAll(area); }
                finally { EndUpdate(); }
            };
            Form owner = m_hostControl.FindForm();
            if (owner != null) form.Owner = owner;
            m_floatingForms.Add(form);
            if (m_hostControl.Visible) form.Show();
            else
            {
                m_hostControl.VisibleChanged -= ShowFloatingFormsOnce;
                m_hostControl.VisibleChanged += ShowFloatingFormsOnce;
            }
        }

        private void ShowFloatingFormsOnce(object sender, EventArgs e)
        {
            m_hostControl.VisibleChanged -= ShowFloatingFormsOnce;
            foreach (Form form in m_floatingForms) if (!form.IsDisposed && !form.Visible) form.Show();
        }

        private static void CloseAll(DockablePaneBase pane)
        {
            DockableGroupPane group = pane as DockableGroupPane;
            if (group == null) { pane.Closed = true; return; }
            foreach (DockablePaneBase child in group.Panes) CloseAll(child);
        }

        /// <summary>The control showing the shown panes of <paramref name="group"/> (nested split containers).</summary>
        private Control BuildGroup(DockableGroupPane group)
        {
            List<DockablePaneBase> shown = new List<DockablePaneBase>();
            foreach (DockablePaneBase pane in group.Panes)
            {
                if (pane.IsShown) shown.Add(pane);
            }
            return BuildSplit(group, shown, 0);
        }

        private Control BuildSplit(DockableGroupPane group, List<DockablePaneBase> panes, int start)
        {
            if (start == panes.Count - 1) return BuildPane(panes[start]);
            // HorizontalSplit lays the panes out side by side, VerticalSplit one above the other.
            bool sideBySide = group.ChildPaneStyle == ChildPaneStyle.HorizontalSplit;
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = sideBySide ? Orientation.Vertical : Orientation.Horizontal };
            split.Panel1.Controls.Add(BuildPane(panes[start]));
            split.Panel2.Controls.Add(BuildSplit(group, panes, start + 1));
            // The first pane's share of the space follows the panes' sizes.
            double first = Extent(panes[start], sideBySide), rest = 0;
            for (int i = start + 1; i < panes.Count; i++) rest += Extent(panes[i], sideBySide);
            double share = first + rest > 0 ? first / (first + rest) : 0.5;
            bool placed = false;
            EventHandler place = null;
            place = delegate
            {
                int total = sideBySide ? split.Width : split.Height;
                if (placed || total <= split.SplitterWidth + 20) return;
                placed = true;
                split.SizeChanged -= place;
                try { split.SplitterDistance = Math.Max(10, Math.Min(total - split.SplitterWidth - 10, (int)(total * share))); }
                catch (ArgumentException) { }
            };
            split.SizeChanged += place;
            split.HandleCreated += place;
            return split;
        }

        private static double Extent(DockablePaneBase pane, bool sideBySide)
        {
            return Math.Max(1, sideBySide ? pane.Size.Width : pane.Size.Height);
        }

        private Control BuildPane(DockablePaneBase pane)
        {
            DockableGroupPane group = pane as DockableGroupPane;
            if (group != null)
            {
                // A group inside an area keeps the size it is shown at, as its panes do: the
                // saved layout shares the space by it.
                Control built = BuildGroup(group);
                built.SizeChanged += delegate { if (!m_building && built.Width > 0 && built.Height > 0) group.SizeSilently = built.Size; };
                return built;
            }
            DockableControlPane controlPane = (DockableControlPane)pane;
            PaneFrame frame = new PaneFrame(this, controlPane);
            m_frames[controlPane] = frame;
            return frame;
        }

        /// <summary>Takes the panes' controls out of the host and removes the panels built for them.</summary>
        private void ClearHost()
        {
            bool building = m_building;
            m_building = true;
            try
            {
                foreach (PaneFrame frame in m_frames.Values) frame.ReleaseControl();
                m_frames.Clear();
                foreach (Control control in m_hostControls)
                {
                    if (control.Parent != null) control.Parent.Controls.Remove(control);
                    control.Dispose();
                }
                m_hostControls.Clear();
                foreach (Form form in m_floatingForms) form.Dispose();
                m_floatingForms.Clear();
            }
            finally
            {
                m_building = building;
            }
        }

        private void UpdateCaptions()
        {
            DockableControlPane active = ActivePane;
            foreach (KeyValuePair<DockableControlPane, PaneFrame> pair in m_frames) pair.Value.Active = pair.Key == active;
        }

        private bool Allows(DefaultableBoolean paneSetting, DefaultableBoolean defaultSetting)
        {
            return (paneSetting != DefaultableBoolean.Default ? paneSetting : defaultSetting) != DefaultableBoolean.False;
        }

        /// <summary>A pane's caption bar and its control.</summary>
        private sealed class PaneFrame : Panel
        {
            private readonly UltraDockManager m_manager;
            private readonly DockableControlPane m_pane;
            private readonly Label m_caption;
            private readonly Control m_control;

            internal PaneFrame(UltraDockManager manager, DockableControlPane pane)
            {
                m_manager = manager;
                m_pane = pane;
                Dock = DockStyle.Fill;
                m_control = pane.Control;
                m_control.Dock = DockStyle.Fill;
                if (m_control.Parent != null) m_control.Parent.Controls.Remove(m_control);
                Controls.Add(m_control);
                m_control.Visible = true;

                Panel bar = new Panel { Dock = DockStyle.Top, Height = 20 };
                m_caption = new Label { Dock = DockStyle.Fill, Text = pane.Text, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true, UseMnemonic = false };
                Button close = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u00D7", FlatStyle = FlatStyle.Flat, TabStop = false };
                close.FlatAppearance.BorderSize = 0;
                close.Click += delegate { m_pane.Close(); };
                bar.Controls.Add(m_caption);
                bar.Controls.Add(close);
                Controls.Add(bar);
                m_caption.MouseDown += delegate { m_pane.Activate(); };
                m_caption.DoubleClick += delegate { ToggleFloating(); };
                m_control.Enter += OnControlActivated;
                m_control.GotFocus += OnControlActivated;
                SizeChanged += delegate { if (!m_manager.m_building && Width > 0 && Height > 0) m_pane.SizeSilently = Size; };
                Active = false;
            }

            private void OnControlActivated(object sender, EventArgs e)
            {
                m_manager.m_activePane = m_pane;
                m_manager.UpdateCaptions();
            }

            internal string Caption { set { m_caption.Text = value; } }

            internal bool Active
            {
                set
                {
                    m_caption.BackColor = value ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
                    m_caption.ForeColor = value ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                }
            }

            private void ToggleFloating()
            {
                if (!m_manager.Allows(m_pane.Settings.AllowDragging, m_manager.DefaultPaneSettings.AllowDragging)) return;
                if (m_pane.DockedState == DockedState.Floating) m_pane.Dock(false);
                else m_manager.FloatPane(m_pane, PointToScreen(Point.Empty), Size);
            }

            /// <summary>Takes the pane's control back out of the frame.</summary>
            internal void ReleaseControl()
            {
                m_control.Enter -= OnControlActivated;
                m_control.GotFocus -= OnControlActivated;
                if (m_control.IsDisposed || m_control.Parent != this) return;
                Controls.Remove(m_control);
                if (m_pane.Closed) m_control.Visible = false;
            }
        }

        // Saving and loading the layout (the stand-in's own XML format).

        public void SaveAsXML(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) SaveAsXML(stream);
        }

        /// <summary>Writes the dock areas, groups and panes (keys, captions, sizes, closed state, control names).</summary>
        public void SaveAsXML(Stream stream)
        {
            XElement root = new XElement(LayoutElement, new XAttribute("version", 1));
            foreach (DockAreaPane area in m_dockAreas)
            {
                XElement element = SaveGroup(new XElement("Area"), area);
                element.Add(new XAttribute("location", area.DockedLocation),
                    new XAttribute("x", area.FloatingLocation.X), new XAttribute("y", area.FloatingLocation.Y));
                root.Add(element);
            }
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings)) new XDocument(root).Save(writer);
        }

        private static XElement SaveGroup(XElement element, DockableGroupPane group)
        {
            element.Add(new XAttribute("style", group.ChildPaneStyle), new XAttribute("width", group.Size.Width), new XAttribute("height", group.Size.Height));
            foreach (DockablePaneBase pane in group.Panes)
            {
                DockableControlPane controlPane = pane as DockableControlPane;
                if (controlPane != null)
                {
                    if (controlPane.Key == null) continue;
                    element.Add(new XElement("Pane",
                        new XAttribute("key", controlPane.Key),
                        new XAttribute("text", controlPane.Text),
                        new XAttribute("closed", controlPane.Closed),
                        new XAttribute("width", controlPane.Size.Width),
                        new XAttribute("height", controlPane.Size.Height),
                        new XAttribute("control", controlPane.Control != null ? controlPane.Control.Name : string.Empty)));
                }
                else
                {
                    element.Add(SaveGroup(new XElement("Group"), (DockableGroupPane)pane));
                }
            }
            return element;
        }

        public void LoadFromXML(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) LoadFromXML(stream);
        }

        /// <summary>
        /// Replaces the layout with one written by SaveAsXML. Panes keep their objects and controls by key; a pane of
        /// the file that the manager does not have gets the host's control of the saved name. Listed panes the file
        /// does not mention stay listed, closed and out of the layout.
        /// </summary>
        public void LoadFromXML(Stream stream)
        {
            XDocument document;
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
                document = XDocument.Load(reader);
            if (document.Root == null || document.Root.Name != LayoutElement)
                throw new InvalidDataException("The stream does not hold a dock layout saved by this program.");

            Dictionary<string, DockableControlPane> known = new Dictionary<string, DockableControlPane>();
            foreach (DockableControlPane pane in m_controlPanes)
            {
                if (pane.Key != null) known[pane.Key] = pane;
            }
            BeginUpdate();
            try
            {
                foreach (DockAreaPane area in m_dockAreas) DetachAll(area);
                m_dockAreas.Clear();
                foreach (XElement element in document.Root.Elements("Area"))
                {
                    DockedLocation location = (DockedLocation)Enum.Parse(typeof(DockedLocation), (string)element.Attribute("location"));
                    DockAreaPane area = new DockAreaPane(location)
                    {
                        FloatingLocation = new Point((int)element.Attribute("x"), (int)element.Attribute("y")),
                    };
                    LoadGroup(element, area, known);
                    m_dockAreas.Add(area);
                }
                foreach (DockableControlPane pane in known.Values)
                {
                    if (pane.Parent == null) pane.Closed = true;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static void DetachAll(DockableGroupPane group)
        {
            foreach (DockablePaneBase pane in group.Panes)
            {
                DockableGroupPane child = pane as DockableGroupPane;
                if (child != null) DetachAll(child);
                group.Panes.RemoveSilently(pane);
            }
        }

        private void LoadGroup(XElement element, DockableGroupPane group, Dictionary<string, DockableControlPane> known)
        {
            group.ChildPaneStyle = (ChildPaneStyle)Enum.Parse(typeof(ChildPaneStyle), (string)element.Attribute("style"));
            group.Size = new Size((int)element.Attribute("width"), (int)element.Attribute("height"));
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "Group")
                {
                    DockableGroupPane subgroup = new DockableGroupPane();
                    LoadGroup(child, subgroup, known);
                    group.Panes.Add(subgroup);
                    continue;
                }
                if (child.Name != "Pane") continue;
                string key = (string)child.Attribute("key");
                DockableControlPane pane;
                if (!known.TryGetValue(key, out pane))
                {
                    pane = new DockableControlPane(key, FindControl((string)child.Attribute("control")));
                    known[key] = pane;
                }
                pane.Text = (string)child.Attribute("text");
                pane.Size = new Size((int)child.Attribute("width"), (int)child.Attribute("height"));
                pane.SizeSilently = pane.Size;
                bool closed = (bool)child.Attribute("closed");
                group.Panes.Add(pane);
                pane.Closed = closed;
            }
        }

        private Control FindControl(string name)
        {
            if (string.IsNullOrEmpty(name) || m_hostControl == null) return null;
            Control[] found = m_hostControl.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearHost();
                // The panes' controls go with the manager, shown or closed, as they go with the
                // dock windows that hold them: their Dispose keeps what the user left.
                foreach (DockableControlPane pane in m_controlPanes)
                {
                    if (pane.Control != null) pane.Control.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
