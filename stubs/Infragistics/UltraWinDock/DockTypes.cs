// Stand-in for the Infragistics.Win.UltraWinDock enumerations, pane settings and event arguments the parts use, and
// for the container controls the designer generates for a dock manager (DockableWindow, WindowDockingArea,
// UnpinnedTabArea, AutoHideControl): here they stay hidden, as the manager builds its own panels for the panes.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>Where a dock area is.</summary>
    public enum DockedLocation
    {
        DockedLeft = 0,
        DockedRight,
        DockedTop,
        DockedBottom,
        Floating,
    }

    /// <summary>A side of the host to dock a pane at.</summary>
    public enum DockedSide
    {
        Left = 0,
        Right,
        Top,
        Bottom,
    }

    /// <summary>Whether a pane is docked at a side of the host or floats in its own window.</summary>
    public enum DockedState
    {
        Docked = 0,
        Floating,
    }

    /// <summary>How a group arranges its panes: side by side (HorizontalSplit) or one above the other (VerticalSplit).</summary>
    public enum ChildPaneStyle
    {
        HorizontalSplit = 0,
        VerticalSplit,
    }

    /// <summary>What is shown while a pane is dragged.</summary>
    public enum DragWindowStyle
    {
        Outline = 0,
        LayeredWindow,
        LayeredWindowWithIndicators,
    }

    /// <summary>Look of the panes.</summary>
    public enum WindowStyle
    {
        Standard = 0,
        VisualStudio2005,
        VisualStudio2008,
        Office2003,
        Office2007,
    }

    /// <summary>How the dock areas use the host: FillContainer lets the last docked area take the remaining space.</summary>
    public enum DockAreaLayoutStyle
    {
        Standard = 0,
        FillContainer,
    }

    /// <summary>Properties whose change the manager reports with PropertyChanged.</summary>
    public enum PropertyIds
    {
        Closed = 0,
        Text,
        Control,
        DockedState,
    }

    /// <summary>What the user may do with a pane; Default defers to the manager's DefaultPaneSettings.</summary>
    public class PaneSettings
    {
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
    }

    /// <summary>An event about a pane.</summary>
    public class PaneEventArgs : EventArgs
    {
        public PaneEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; private set; }
    }

    /// <summary>A pane was closed.</summary>
    public class PaneHiddenEventArgs : EventArgs
    {
        public PaneHiddenEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; private set; }
    }

    /// <summary>A designer-generated container of a dock manager; the stand-in manager does not use it, so it stays hidden.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }

    /// <summary>A designer-generated docking area of a dock manager; hidden (see DockableWindow).</summary>
    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }

    /// <summary>A designer-generated strip for unpinned panes' tabs; hidden (see DockableWindow).</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }

    /// <summary>A designer-generated fly-out container for unpinned panes; hidden (see DockableWindow).</summary>
    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }
}
