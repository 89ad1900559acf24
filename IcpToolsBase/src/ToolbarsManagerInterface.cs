/*
 * Declares the contracts between UI code and a toolbars manager. Tools are registered by string id
 * with a category, caption and tooltip, and handlers are bound per category or per id. A
 * registered tool is then read or changed through IToolState, and derived state interfaces add the
 * members of check buttons, popup menus, combo boxes and text boxes.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using System.Drawing;

    public interface IToolbarsManager
    {
        bool ContainsTool(string id);
        void RemoveTool(string id);
        void RegisterButton(string id, string category, string caption, string tooltipText);
        void RegisterCheckButton(string id, string category, string caption, string tooltipText);
        void RegisterPopupMenu(string id, string category, string caption, string tooltipText);
        void RegisterCategoryHandler(string category, IToolHandler handler);
        void RegisterToolHandler(string id, IToolHandler handler);
        IToolState GetTool(string id);
        void SetToolImage(string id, Image image);
        void RegisterMainMenu(string id, string mainPaneId, string mainMenuBarId, string category, string caption, string tooltipText);
    }

    /// <summary>
    /// Common view of one tool's state: Id, Executing and Bounds are read-only, and the other
    /// display properties can be set.
    /// </summary>
    public interface IToolState
    {
        string Id { get; }
        bool Enabled { get; set; }
        bool Executing { get; }
        Rectangle Bounds { get; }
        Color TextColor { get; set; }
        bool TextBold { get; set; }
        string Text { get; set; }
        Color BackColor { get; set; }
        bool Visible { get; set; }
        bool AddSeparator { get; set; }
        string TooltipText { get; set; }
        Image SmallImage { get; set; }
    }

    /// <summary>
    /// Default is the first member and so has value 0, which is the value of an unset
    /// ToolDisplayStyle.
    /// </summary>
    public enum ToolDisplayStyle 
    {
        Default,
        ImageOnly,	
        TextOnly,	
        ImageAndText,	
    } 

    public interface IExplorerBarGroup
    {
        bool Expanded { get; set; }
    }

    public interface ICheckToolState : IToolState
    {
        bool Checked { get; set; }
    }
    
    /// <summary>
    /// Popup menu items are reached both by position and by id, and can be added from a definition,
    /// from a definition with its own handler, or from a bare id.
    /// </summary>
    public interface IPopupMenuToolState : IToolState
    {
        void ShowPopupMenu();
        int Count { get; }
        int IndexOf(string id);
        IToolState this[int index] { get; }
        IToolState this[string id] { get; }
        void Clear();
        void Add(ToolDefinitionBase def);
        void Add(ToolDefinitionBase def, IToolHandler toolHandler);
        void Remove(string id);
        void RemoveAt(int index);
        void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register);
        void InsertSeparator(int index);
        void Insert(string id, int index);
        void Add(string id);
    }

    /// <summary>
    /// AddItem takes an item value and a separate display text, and each can be read back by index.
    /// </summary>
    public interface IComboBoxToolState : IToolState
    {
        void ClearItems();
        int ItemCount { get; }
        object GetItemValue(int index);
        string GetItemDisplayText(int index);
        int IndexOf(object value);
        void AddItem(object item, string displayText);
        void Remove(object item);
        void RemoveAt(int index);
        int SelectedIndex { get; set; }
        object SelectedItem { get; set; }
        bool IsDroppedDown { get; }
        void CloseDropdown();
        void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register);
        void Reset();
    }

    public interface ITextBoxToolState : IToolState
    {
        /// <summary>
        /// This Text hides the Text inherited from IToolState. One public property in an
        /// implementing class satisfies both unless they are implemented explicitly.
        /// </summary>
        string Text { get; set; }
        bool ReadOnly { get; set; }
        bool IsInEdit { get; }
        event Infragistics.Win.UltraWinToolbars.BeforeToolExitEditModeEventHandler BeforeToolExitEditModeEventHandler;
        event Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler ToolKeyEventHandler;
    }
}
