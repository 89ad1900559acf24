// Stand-in for the Infragistics.Win.UltraWinToolbars enumerations, event arguments and delegates the parts use
// with the toolbars manager: tool clicks, value changes, drop-downs, shortcut keys and text box tool editing.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Look of the toolbars and menus.</summary>
    public enum ToolbarStyle
    {
        Default = 0,
        Office2000,
        OfficeXP,
        Office2003,
        VisualStudio2005,
        Office2007,
    }

    /// <summary>What a tool shows on a toolbar.</summary>
    public enum ToolDisplayStyle
    {
        Default = 0,
        ImageOnly,
        TextOnly,
        ImageAndText,
    }

    /// <summary>How a state button shows its checked state on a menu.</summary>
    public enum StateButtonMenuDisplayStyle
    {
        DisplayToolImage = 0,
        DisplayCheckmark,
    }

    /// <summary>What the user may change in the toolbars at run time.</summary>
    [Flags]
    public enum RuntimeCustomizationOptions
    {
        None = 0,
        All = -1,
    }

    /// <summary>The manager's events, each of which can be turned off through the event manager.</summary>
    public enum ToolbarEventIds
    {
        ToolClick = 0,
        ToolValueChanged,
        BeforeToolDropdown,
        AfterToolCloseup,
        BeforeShortcutKeyProcessed,
        ToolKeyDown,
        BeforeToolExitEditMode,
    }

    /// <summary>An event about one tool.</summary>
    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    /// <summary>A tool was clicked.</summary>
    public class ToolClickEventArgs : ToolEventArgs
    {
        public ToolClickEventArgs(ToolBase tool) : base(tool) { }
    }

    /// <summary>A tool's drop-down (popup menu, combo list) is about to open; Cancel keeps it shut.</summary>
    public class BeforeToolDropdownEventArgs : ToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { }
        public bool Cancel { get; set; }
    }

    /// <summary>A tool's drop-down has closed.</summary>
    public class ToolDropdownEventArgs : ToolEventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }

    /// <summary>A tool's shortcut key was pressed; Cancel passes the key on instead of clicking the tool.</summary>
    public class BeforeShortcutKeyProcessedEventArgs : ToolEventArgs
    {
        public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) : base(tool) { }
        public bool Cancel { get; set; }
    }

    /// <summary>A key went down in a text box tool.</summary>
    public class ToolKeyEventArgs : ToolEventArgs
    {
        public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(tool) { KeyData = keyData; }
        public Keys KeyData { get; private set; }
        public Keys KeyCode { get { return KeyData & Keys.KeyCode; } }
    }

    /// <summary>A text box tool is about to leave edit mode.</summary>
    public class BeforeToolExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeToolExitEditModeEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);

    public delegate void BeforeToolExitEditModeEventHandler(object sender, BeforeToolExitEditModeEventArgs e);

    /// <summary>Turns the manager's events on and off.</summary>
    public class ToolbarsEventManager
    {
        private readonly bool[] m_enabled;

        internal ToolbarsEventManager()
        {
            m_enabled = new bool[Enum.GetValues(typeof(ToolbarEventIds)).Length];
            AllEventsEnabled = true;
        }

        /// <summary>True when every event is on; setting it turns every event on or off.</summary>
        public bool AllEventsEnabled
        {
            get { return Array.TrueForAll(m_enabled, e => e); }
            set { for (int i = 0; i < m_enabled.Length; i++) m_enabled[i] = value; }
        }

        public void SetEnabled(ToolbarEventIds eventId, bool enabled)
        {
            m_enabled[(int)eventId] = enabled;
        }

        public bool IsEnabled(ToolbarEventIds eventId)
        {
            return m_enabled[(int)eventId];
        }
    }
}
