// Stand-in for the Infragistics UltraGrid event arguments and delegates: what the stand-in grid passes to the parts'
// handlers and On... overrides (cells, rows, bands, new values, selections, sort and print settings), with the
// Cancel and other flags the parts set read back by the grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinGrid
{
    public class InitializeLayoutEventArgs : EventArgs
    {
        internal InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        internal InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class CancelableCellEventArgs : CancelEventArgs
    {
        internal CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

    /// <summary>A cell is about to take <see cref="NewValue"/>; Cancel keeps the old value.</summary>
    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        internal BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    /// <summary>The text typed into a cell could not be turned into a value of the column's type.</summary>
    public class CellDataErrorEventArgs : EventArgs
    {
        internal CellDataErrorEventArgs(bool forceExit)
        {
            ForceExit = forceExit;
            RaiseErrorEvent = true;
            StayInEditMode = !forceExit;
        }

        public bool ForceExit { get; private set; }
        /// <summary>Whether the grid then raises its Error event (and shows the message).</summary>
        public bool RaiseErrorEvent { get; set; }
        /// <summary>Whether the cell goes back to its value before editing.</summary>
        public bool RestoreOriginalValue { get; set; }
        /// <summary>Whether the cell stays in edit mode.</summary>
        public bool StayInEditMode { get; set; }
    }

    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    /// <summary>The operation a multi-cell error came from.</summary>
    public class MultiCellOperationErrorInfo
    {
        internal MultiCellOperationErrorInfo(MultiCellOperation operation) { Operation = operation; }
        public MultiCellOperation Operation { get; private set; }
    }

    /// <summary>The grid met an error; Cancel stops it from showing its message.</summary>
    public class ErrorEventArgs : CancelEventArgs
    {
        internal ErrorEventArgs(string errorText, MultiCellOperationErrorInfo multiCellOperationErrorInfo)
        {
            ErrorText = errorText;
            MultiCellOperationErrorInfo = multiCellOperationErrorInfo;
        }

        public string ErrorText { get; set; }
        /// <summary>Set when the error came from a copy/paste of several cells; null otherwise.</summary>
        public MultiCellOperationErrorInfo MultiCellOperationErrorInfo { get; private set; }
    }

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    /// <summary>Several cells are about to be changed at once (paste); Cancel stops it.</summary>
    public class BeforeMultiCellOperationEventArgs : CancelEventArgs
    {
        internal BeforeMultiCellOperationEventArgs(MultiCellOperation operation, SelectedCellsCollection cells,
            Dictionary<UltraGridCell, CellValueHolder> newValues)
        {
            Operation = operation;
            Cells = cells;
            NewValues = newValues;
        }

        public MultiCellOperation Operation { get; private set; }
        public SelectedCellsCollection Cells { get; private set; }
        /// <summary>The value each cell is to take.</summary>
        public Dictionary<UltraGridCell, CellValueHolder> NewValues { get; private set; }
    }

    /// <summary>The sort of a band is about to change by a header click; <see cref="SortedColumns"/> is the new sort.</summary>
    public class BeforeSortChangeEventArgs : CancelEventArgs
    {
        internal BeforeSortChangeEventArgs(UltraGridBand band, SortedColumnsCollection sortedColumns)
        {
            Band = band;
            SortedColumns = sortedColumns;
        }

        public UltraGridBand Band { get; private set; }
        public SortedColumnsCollection SortedColumns { get; private set; }
    }

    public class BandEventArgs : EventArgs
    {
        internal BandEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; private set; }
    }

    public delegate void BandEventHandler(object sender, BandEventArgs e);

    /// <summary>The selection is about to change to <see cref="NewSelections"/>.</summary>
    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        internal BeforeSelectChangeEventArgs(Type type, Selected newSelections) { Type = type; NewSelections = newSelections; }
        /// <summary>What is being selected: typeof(UltraGridRow), typeof(UltraGridCell) or typeof(ColumnHeader).</summary>
        public Type Type { get; private set; }
        public Selected NewSelections { get; private set; }
    }

    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);

    public class AfterSelectChangeEventArgs : EventArgs
    {
        internal AfterSelectChangeEventArgs(Type type) { Type = type; }
        /// <summary>What was selected: typeof(UltraGridRow), typeof(UltraGridCell) or typeof(ColumnHeader).</summary>
        public Type Type { get; private set; }
    }

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class AfterColPosChangedEventArgs : EventArgs
    {
        internal AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders)
        {
            PosChanged = posChanged;
            ColumnHeaders = columnHeaders;
        }

        public PosChanged PosChanged { get; private set; }
        public ColumnHeader[] ColumnHeaders { get; private set; }
    }

    public class BeforeColRegionScrollEventArgs : CancelEventArgs
    {
        internal BeforeColRegionScrollEventArgs(ColScrollRegion newState, ColScrollRegion oldState) { NewState = newState; OldState = oldState; }
        /// <summary>The region as it will be after scrolling.</summary>
        public ColScrollRegion NewState { get; private set; }
        public ColScrollRegion OldState { get; private set; }
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        internal BeforeRowsDeletedEventArgs(UltraGridRow[] rows) { Rows = rows; DisplayPromptMsg = true; }
        public UltraGridRow[] Rows { get; private set; }
        /// <summary>Whether the grid asks the user before deleting.</summary>
        public bool DisplayPromptMsg { get; set; }
    }

    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    public class CancelableRowEventArgs : CancelEventArgs
    {
        internal CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);

    public class DoubleClickCellEventArgs : EventArgs
    {
        internal DoubleClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        internal DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    /// <summary>Page header/footer and fitting settings of a grid print.</summary>
    public class LogicalPageLayoutInfo
    {
        private Appearance m_pageHeaderAppearance;
        private Appearance m_pageFooterAppearance;

        internal LogicalPageLayoutInfo()
        {
            PageHeaderHeight = -1;
            PageFooterHeight = -1;
        }

        /// <summary>Text at the top of each page; "&lt;#&gt;" is the page number, "&lt;##&gt;" the page count.</summary>
        public string PageHeader { get; set; }
        public string PageFooter { get; set; }
        public int PageHeaderHeight { get; set; }
        public int PageFooterHeight { get; set; }
        public Appearance PageHeaderAppearance { get { return m_pageHeaderAppearance ?? (m_pageHeaderAppearance = new Appearance()); } }
        public Appearance PageFooterAppearance { get { return m_pageFooterAppearance ?? (m_pageFooterAppearance = new Appearance()); } }
        internal bool HasHeaderAppearance { get { return m_pageHeaderAppearance != null; } }
        internal bool HasFooterAppearance { get { return m_pageFooterAppearance != null; } }
        public UIElementBorderStyle PageHeaderBorderStyle { get; set; }
        public UIElementBorderStyle PageFooterBorderStyle { get; set; }
        /// <summary>Pages the grid's width is fitted to (0: no fitting).</summary>
        public int FitWidthToPages { get; set; }
        public ColumnClipMode ColumnClipMode { get; set; }
    }

    /// <summary>Settings of the print preview dialog.</summary>
    public class PrintPreviewSettings
    {
        public string DialogCaption { get; set; }
        public int DialogWidth { get; set; }
        public int DialogHeight { get; set; }
    }

    /// <summary>The grid is about to be printed; handlers adjust the page layout or cancel.</summary>
    public class CancelablePrintEventArgs : CancelEventArgs
    {
        internal CancelablePrintEventArgs(UltraGridLayout printLayout, LogicalPageLayoutInfo pageLayout, PrintDocument document)
        {
            PrintLayout = printLayout;
            DefaultLogicalPageLayoutInfo = pageLayout;
            PrintDocument = document;
        }

        public UltraGridLayout PrintLayout { get; private set; }
        public LogicalPageLayoutInfo DefaultLogicalPageLayoutInfo { get; private set; }
        public PrintDocument PrintDocument { get; private set; }
    }

    public delegate void InitializePrintEventHandler(object sender, CancelablePrintEventArgs e);

    /// <summary>The grid is about to be previewed; handlers adjust the page layout and the dialog or cancel.</summary>
    public class CancelablePrintPreviewEventArgs : CancelablePrintEventArgs
    {
        internal CancelablePrintPreviewEventArgs(UltraGridLayout printLayout, LogicalPageLayoutInfo pageLayout, PrintDocument document,
            PrintPreviewSettings previewSettings)
            : base(printLayout, pageLayout, document)
        {
            PrintPreviewSettings = previewSettings;
        }

        public PrintPreviewSettings PrintPreviewSettings { get; private set; }
    }

    public delegate void InitializePrintPreviewEventHandler(object sender, CancelablePrintPreviewEventArgs e);
}
