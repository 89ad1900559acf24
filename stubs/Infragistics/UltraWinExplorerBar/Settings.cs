// Stand-in for the Infragistics.Win.UltraWinExplorerBar settings, enumerations and event arguments the parts use:
// the appearances and behaviour settings of groups and items (on the whole bar or one group/item), the bar's styles
// and the group/item events.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>Look of the whole explorer bar.</summary>
    public enum UltraExplorerBarStyle
    {
        Default = 0,
        ExplorerBar,
        Listbar,
        OutlookNavigationPane,
        Toolbox,
        VisualStudio2005Toolbox,
    }

    /// <summary>Colour scheme of the explorer bar.</summary>
    public enum UltraExplorerBarViewStyle
    {
        Default = 0,
        Standard,
        Office2003,
        Office2007,
        VisualStudio2005,
        XP,
    }

    /// <summary>How an item behaves when clicked.</summary>
    public enum ItemStyle
    {
        /// <summary>A button; in the toolbox styles a button that becomes the bar's checked item.</summary>
        Default = 0,
        Button,
        CheckButton,
        StateButton,
        Separator,
    }

    /// <summary>Whether items may be dragged.</summary>
    public enum ItemDragStyle
    {
        Default = 0,
        None,
        WithinGroup,
        WithinAndAcrossGroups,
    }

    /// <summary>Image size of a group's items.</summary>
    public enum GroupStyle
    {
        Default = 0,
        SmallImages,
        LargeImages,
    }

    /// <summary>The event groups the event manager turns on and off.</summary>
    public enum UltraExplorerBarEventGroups
    {
        AllEvents = 0,
    }

    /// <summary>The appearance of an element and of its header.</summary>
    public class AppearancesBundle
    {
        private Appearance m_appearance, m_headerAppearance;

        public Appearance Appearance { get { return m_appearance ?? (m_appearance = new Appearance()); } }
        public Appearance HeaderAppearance { get { return m_headerAppearance ?? (m_headerAppearance = new Appearance()); } }

        internal Appearance AppearanceIfSet { get { return m_appearance; } }
        internal Appearance HeaderAppearanceIfSet { get { return m_headerAppearance; } }
    }

    /// <summary>Settings of the bar's items (on the bar) or of one item; Default defers to the bar.</summary>
    public class UltraExplorerBarItemSettings
    {
        private readonly AppearancesBundle m_small = new AppearancesBundle();
        private readonly AppearancesBundle m_large = new AppearancesBundle();

        public AppearancesBundle AppearancesSmall { get { return m_small; } }
        public AppearancesBundle AppearancesLarge { get { return m_large; } }
        public ItemStyle Style { get; set; }
        public ItemDragStyle AllowDragCopy { get; set; }
        public ItemDragStyle AllowDragMove { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean Enabled { get; set; }
        public DefaultableBoolean UseDefaultImage { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
    }

    /// <summary>Settings of the bar's groups (on the bar) or of one group; Default defers to the bar.</summary>
    public class UltraExplorerBarGroupSettings
    {
        private readonly AppearancesBundle m_small = new AppearancesBundle();
        private readonly AppearancesBundle m_large = new AppearancesBundle();

        public AppearancesBundle AppearancesSmall { get { return m_small; } }
        public AppearancesBundle AppearancesLarge { get { return m_large; } }
        public GroupStyle Style { get; set; }
        public DefaultableBoolean AllowDrag { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean AllowItemDrop { get; set; }
        public DefaultableBoolean ShowExpansionIndicator { get; set; }
        public DefaultableBoolean UseMnemonics { get; set; }
    }

    /// <summary>An event about a group.</summary>
    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(UltraExplorerBarGroup group) { Group = group; }
        public UltraExplorerBarGroup Group { get; private set; }
    }

    /// <summary>An event about an item.</summary>
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; private set; }
    }

    /// <summary>An item's check state is about to change; Cancel keeps it.</summary>
    public class CancelableItemEventArgs : CancelEventArgs
    {
        public CancelableItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; private set; }
    }

    /// <summary>Turns the explorer bar's events on and off.</summary>
    public class UltraExplorerBarEventManager
    {
        private bool m_enabled = true;

        internal UltraExplorerBarEventManager() { }

        public bool AllEventsEnabled { get { return m_enabled; } set { m_enabled = value; } }

        public void SetEnabled(UltraExplorerBarEventGroups group, bool enabled)
        {
            m_enabled = enabled;
        }

        public bool IsEnabled(UltraExplorerBarEventGroups group) { return m_enabled; }
    }
}
