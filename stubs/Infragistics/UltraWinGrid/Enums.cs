// Stand-in for the Infragistics UltraGrid enumerations: the layout, selection, sorting, filtering, editing and
// printing options the parts set on the stand-in grid, with the values the parts name.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Whether the grid shows only the root band or the child bands too.</summary>
    public enum ViewStyle { Default = 0, SingleBand, MultiBand }

    /// <summary>How the rows of a band are arranged; OutlookGroupBy groups them by the sorted group-by columns.</summary>
    public enum ViewStyleBand { Default = 0, Vertical, OutlookGroupBy }

    public enum TipStyle { Default = 0, Show, Hide }

    public enum PerformAutoSizeType { None = 0, VisibleRows, AllRowsInBand }

    public enum AllowColMoving { Default = 0, NotAllowed, WithinBand, WithinGroup }

    public enum AllowGroupMoving { Default = 0, NotAllowed, WithinBand }

    public enum AllowColSwapping { Default = 0, NotAllowed, WithinBand }

    public enum AllowColSizing { Default = 0, None, Free, Synchronized }

    /// <summary>What a click on a column header does.</summary>
    public enum HeaderClickAction { Default = 0, Select, SortSingle, SortMulti }

    public enum FixedHeaderIndicator { Default = 0, None, Button, Group }

    public enum RowSelectorHeaderStyle { Default = 0, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }

    public enum RowSelectorNumberStyle { Default = 0, None, RowIndex, VisibleIndex, ListIndex }

    public enum RowFilterMode { Default = 0, AllRowsInBand, SiblingRowsOnly }

    public enum RowFilterAction { Default = 0, HideFilteredOutRows, AppearancesOnly, DisableFilteredOutRows }

    /// <summary>How many rows/cells/columns can be selected.</summary>
    public enum SelectType { Default = 0, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

    public enum SortIndicator { None = 0, Ascending, Descending, Disabled }

    /// <summary>Operator of a filter condition; Custom conditions decide through MeetsCriteria.</summary>
    public enum FilterComparisionOperator { Equals = 0, NotEquals, Custom }

    /// <summary>Editor a column's cells use.</summary>
    public enum ColumnStyle { Default = 0, Edit, EditButton, CheckBox, DropDown, DropDownList, DropDownValidate, Image, ImageWithShadow, DisplayText }

    public enum CellDisplayStyle { Default = 0, FormattedText, PlainText, FullEditorDisplay }

    public enum AutoFitStyle { None = 0, ResizeAllColumns, ExtendLastColumn }

    /// <summary>What a click on a cell does.</summary>
    public enum CellClickAction { Default = 0, Edit, EditAndSelectText, RowSelect, CellSelect }

    public enum MultiCellOperation { Copy = 0, Cut, Delete, Paste, Undo, Redo }

    [Flags]
    public enum AllowMultiCellOperation { Default = 0, None = 1, Copy = 2, Paste = 4, All = Copy | Paste }

    /// <summary>What the grid is doing, as flags.</summary>
    [Flags]
    public enum UltraGridState
    {
        /// <summary>A cell is in edit mode (all four names are the same state).</summary>
        InEdit = 0x1,
        InEditMode = InEdit,
        InCellEditMode = InEdit,
        EditMode = InEdit,
        /// <summary>There is an active cell.</summary>
        Cell = 0x2,
        /// <summary>There is an active row.</summary>
        Row = 0x4,
        /// <summary>The grid is being printed or previewed.</summary>
        Printing = 0x8,
        /// <summary>The active cell's drop-down is open.</summary>
        CellDroppedDown = 0x10,
    }

    /// <summary>Actions the grid performs on request (PerformAction) or through key mappings.</summary>
    public enum UltraGridAction
    {
        ExitEditMode = 0,
        EnterEditMode,
        EnterEditModeAndDropdown,
        NextCellByTab,
        PrevCellByTab,
        CopyCells,
        PasteCells,
        NextRow,
        PrevRow,
        NextCell,
        PrevCell,
    }

    public enum ScrollBounds { Default = 0, ScrollToLastItem, ScrollToFill }

    public enum ScrollStyle { Default = 0, Deferred, Immediate }

    public enum ColumnSizingArea { Default = 0, HeadersOnly, EntireColumn }

    /// <summary>How the position of a column changed.</summary>
    public enum PosChanged { Moved = 0, Swapped, Sized, HiddenStateChanged }

    public enum RowSizing { Default = 0, Fixed, Free, AutoFixed, AutoFree }

    public enum VisibleRelation { First = 0, Last, Next, Previous }

    public enum ButtonDisplayStyle { Default = 0, Always, OnMouseEnter, OnCellActivate }

    [Flags]
    public enum PropertyCategories { None = 0, Bands = 1, Groups = 2, SortedColumns = 4, ColumnFilters = 8, ValueLists = 16, All = 0xFFFF }

    [Flags]
    public enum RowPropertyCategories { None = 0, Hidden = 1, Expanded = 2, Height = 4, All = 0xFFFF }

    public enum AllowAddNew { Default = 0, No, Yes, FixedAddRowOnTop }

    public enum GroupByRowInitialExpansionState { Default = 0, Collapsed, Expanded }

    public enum GroupByRowExpansionStyle { Default = 0, Disabled, ExpansionIndicator }

    public enum EmptyRowStyle { Default = 0, AlignWithDataRows, ExtendFirstCell, AutoFill }

    public enum Scrollbars { Default = 0, None, Horizontal, Vertical, Both, Automatic }

    public enum ChildRow { First = 0, Last }

    public enum SiblingRow { First = 0, Last, Next, Previous }

    public enum ColumnClipMode { Default = 0, RepeatClippedColumns, ExcludeClippedColumns }

    public enum ColumnAutoSizeMode { Default = 0, None, VisibleRows, AllRowsInBand }

    /// <summary>Whether a cell can be activated and edited.</summary>
    public enum Activation { AllowEdit = 0, ActivateOnly, NoEdit, Disabled }

    public enum AllowRowSummaries { Default = 0, False, True }

    public enum TabNavigation { Default = 0, NextCell, NextControl }

    public enum RowLayoutSizing { None = 0, Horizontal, Vertical, Both }

    public enum MergedCellStyle { Default = 0, Never, Always }

    /// <summary>Kinds of rows a band's row enumerator returns.</summary>
    public enum GridRowType { DataRow = 0, GroupByRow }
}
