/*
 * Grid control that shows the QC sample rows of a QC configuration data set, one group at a time,
 * and sends cell edits, fill-down, header fills, add, delete, open, close and save through
 * executer objects instead of letting the grid write cells itself. A SampleNavigator holds the
 * current group and sample. Row and cell activation write to it, and the group filter, band
 * caption, duplicate checks and most executers read from it. Typed commits are cancelled in
 * OnBeforeCellUpdate and applied again through SetQCSmapleAttribute, which marks the data dirty;
 * open, close and save clear that flag. The public data operations move onto the UI thread first,
 * suspend the form's currency managers around open, close, add and delete, and then make the bound
 * QCConfigView re-read the data.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Derives from GridControlBase. Members used here but not declared here, such as
    /// m_lastRawBandName, m_lastRawColumnName, TooltipTool and RefreshFilters, come from that base
    /// chain.
    /// </summary>
    internal class QCConfigGridControl : GridControlBase
    {
        /// <summary>
        /// Lower ends of three numbering ranges. QCSampleSave starts its basic, calibration and
        /// blank counters at these Min values, which are 110, 303 and 410 in decimal.
        /// </summary>
        internal const int Min_BasicTypeNo = 110;
        internal const int Max_BasicTypeNo = 0xC7;
        internal const int Min_CalibTypeNo = 0x12F;
        internal const int Max_CalibTypeNo = 0x18F;
        internal const int Min_BlankTypeNo = 410;
        internal const int Max_BlankTypeNo = 0x1C1;
        private const string CatBase = "QCConfigGridControl";
        private const string CatEnter = "[ENTER] QCConfigGridControl";
        private const string CatFinish = "[FINISH] QCConfigGridControl";
        private const string CatError = "[ERROR] QCConfigGridControl";
        private const string CatVerbose = "[VERBOSE] QCConfigGridControl";
        /// <summary>
        /// Fixed pixel widths (0x2d is 45) that SetColumnDefaultWidth gives to the CountAsSample,
        /// UseError2 and both AOF columns. They count as used width before the rest is shared out.
        /// </summary>
        internal const int CountAsSampleColSize = 0x2d;
        internal const int UseError2ColSize = 0x2d;
        /// <summary>
        /// Set as the grid's row-selector width in SetDefaultBehavior, and subtracted for that
        /// selector in SetColumnDefaultWidth, so both places stay in step.
        /// </summary>
        internal const int RowSelectorWidth = 30;
        internal const int TitleCommentPoint = 13;
        internal const int EnableAOFSize = 0x2d;
        /// <summary>
        /// Length limits checked by SuffixChecker (4) and ShortNameChecker (8). A five-character
        /// suffix or a nine-character short name is rejected with a message.
        /// </summary>
        internal const int SuffixLimNumber = 4;
        internal const int ShortNameLimNumber = 8;
        /// <summary>
        /// Column picked by a header click in ClickHeaderAction. While it is set, the next cell
        /// commit in OnBeforeCellUpdate goes to every editable visible cell of that column. It is
        /// emptied when the cell is left or after the fill.
        /// </summary>
        private string m_headerColumnName;
        /// <summary>
        /// Set after each successful add, delete and attribute write, cleared after open, close and
        /// save, and exposed through IsQCsmapleDirty.
        /// </summary>
        internal bool m_isQCSampleDirty = false;
        private QCConfigDataSet m_dataset;
        /// <summary>
        /// Replaced by QCSampleOpen and handed to the close and save executers as the original data
        /// set.
        /// </summary>
        private QCDataSetWrapper m_orgDataset;
        /// <summary>
        /// Path of the open file, also reached through CurrentFilePath. Executers receive it, save
        /// replaces it and close empties it.
        /// </summary>
        private string m_fileName;
        private QCConfigEditorConfig m_config = null;
        /// <summary>
        /// True between SuspendBindings and ResumeBindings, so a second suspend does not suspend
        /// the managers again.
        /// </summary>
        private bool m_suspendBindings;
        /// <summary>
        /// Records a cell data error since the last entry into edit mode, so OnToolExecuting can
        /// refuse to run a tool after a failed commit.
        /// </summary>
        private bool m_cellEditError;
        /// <summary>
        /// Current group and sample ids. Row activation writes them, while the filter, title,
        /// duplicate checks, fill-down and most executers read them, so it must match the active
        /// row before those run.
        /// </summary>
        private SampleNavigator m_navigator = null;
        private ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// Whether the ShortName group header stays fixed. InitializeComponent applies it, and so
        /// does the LockSampleTypeColumn setter.
        /// </summary>
        private bool m_lockSampleColumns;
        /// <summary>
        /// One-shot flag set after a cell write in OnBeforeCellUpdate. The next OnActiveRowChange
        /// clears it and skips its normal handling.
        /// </summary>
        private bool m_activeSuspend;
        /// <summary>
        /// Sort keys that ResetSort applies, in this order: ISTD flag, short name, sample id.
        /// </summary>
        private static readonly string[] defaultSortColumns = new string[] { Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDFlag, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.QCSampleID };
        /// <summary>
        /// ISTD-row visibility. The constructor loads it from QCTableConfiguration and Dispose
        /// writes it back, so the choice carries over to the next grid.
        /// </summary>
        private bool m_showISTD = false;

        /// <summary>
        /// Runs each time the grid builds its layout for a data source, so every new layout gets
        /// the default sort and the computed column widths.
        /// </summary>
        protected override void OnInitializeLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", "[ENTER] QCConfigGridControl");
            base.OnInitializeLayout(e);
            this.ResetSort();
            this.SetColumnDefaultWidth();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// The grid draws through a QCConfigGridDrawFilter that holds this control.
        /// </summary>
        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new QCConfigGridDrawFilter(this);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A left click goes to header handling. A right click works out what was hit and opens
            // the context menu.
            if (e.Button == MouseButtons.Left)
            {
                this.OnLeftClick(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The hit element's ancestors are tried in this order: cell, header, row selector.
                // A cell or a column header gives band and column. A band header, group header or
                // row selector gives only the band and leaves the column null.
                Point pt = new Point(e.X, e.Y);
                Infragistics.Win.UIElement elementFromPoint = base.DisplayLayout.UIElement.ElementFromPoint(pt);
                if (elementFromPoint != null)
                {
                    Infragistics.Win.UIElement ancestor;
                    string key = null;
                    string columnKey = null;
                    if ((ancestor = elementFromPoint.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.CellUIElement))) != null)
                    {
                        Infragistics.Win.UltraWinGrid.CellUIElement cellUIElement = (Infragistics.Win.UltraWinGrid.CellUIElement)ancestor;
                        key = cellUIElement.Cell.Band.Key;
                        columnKey = cellUIElement.Cell.Column.Key;
                    }
                    else if ((ancestor = elementFromPoint.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.HeaderUIElement))) != null)
                    {
                        Infragistics.Win.UltraWinGrid.HeaderUIElement headerUIElement = (Infragistics.Win.UltraWinGrid.HeaderUIElement)ancestor;
                        Infragistics.Shared.ISelectableItem selectableItem = headerUIElement.SelectableItem;
                        if (selectableItem is Infragistics.Win.UltraWinGrid.ColumnHeader)
                        {
                            Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)selectableItem;
                            key = columnHeader.Column.Band.Key;
                            columnKey = columnHeader.Column.Key;
                        }
                        else if (selectableItem is Infragistics.Win.UltraWinGrid.BandHeader)
                        {
                            Infragistics.Win.UltraWinGrid.BandHeader bandHeader = (Infragistics.Win.UltraWinGrid.BandHeader)selectableItem;
                            key = bandHeader.Band.Key;
                        }
                        else if (selectableItem is Infragistics.Win.UltraWinGrid.GroupHeader)
                        {
                            Infragistics.Win.UltraWinGrid.GroupHeader groupHeader = (Infragistics.Win.UltraWinGrid.GroupHeader)selectableItem;
                            key = groupHeader.Band.Key;
                        }
                    }
                    else if ((ancestor = elementFromPoint.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.RowSelectorUIElement))) != null)
                    {
                        key = ((Infragistics.Win.UltraWinGrid.RowSelectorUIElement)ancestor).Row.Band.Key;
                    }
                    // The menu opens only when the grid sits inside a QCConfigEditor and a
                    // toolbars manager holding this popup tool has been set. The keys go into the
                    // last-raw fields first, so a command run from the menu sees what was clicked.
                    // A click that hits none of the three element kinds stores nulls.
                    QCConfigEditor parent = this.GetParent();
                    if (parent != null)
                    {
                        this.m_lastRawBandName = key;
                        this.m_lastRawColumnName = columnKey;
                        string cmdID = "ContextMenu.QCConfig.QCConfigEditor";
                        IPopupMenuToolState state = (this.m_toolbarsMgr != null) ? (this.m_toolbarsMgr.GetTool(cmdID) as IPopupMenuToolState) : null;
                        if (state != null)
                        {
                            state.ShowPopupMenu();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest QCConfigEditor, or null when there is
        /// none.
        /// </summary>
        private QCConfigEditor GetParent()
        {
            for (Control control = base.Parent; control != null; control = control.Parent)
            {
                if (control is QCConfigEditor)
                {
                    return (QCConfigEditor)control;
                }
            }
            return null;
        }

        /// <summary>
        /// Shows the full text of a cell whose content is cut off. The base class gets the first
        /// say. Otherwise the cell element is found from the element or its ancestors, and the
        /// first embedded child whose data is not fully visible supplies the text through its
        /// editor. A cell that fits gets no tooltip and returns false.
        /// </summary>
        protected override bool ShowTooltip(Infragistics.Win.UIElement element)
        {
            if (base.ShowTooltip(element))
            {
                return true;
            }
            Infragistics.Win.UltraWinGrid.CellUIElement cellUIElement = element as Infragistics.Win.UltraWinGrid.CellUIElement;
            if (cellUIElement == null)
            {
                cellUIElement = (Infragistics.Win.UltraWinGrid.CellUIElement) element.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.CellUIElement));
            }
            if (cellUIElement == null)
            {
                return false;
            }
            Image customToolTipImage = null;
            string toolTipTitle = null;
            string toolTipText = null;
            UltraGridCell cell = cellUIElement.Cell;
            if (cell == null)
            {
                return false;
            }
            string name = cell.Column.PropertyDescriptor.Name;
            if ((toolTipText == null) || (toolTipText.Length == 0))
            {
                int childIndex = 0;
                while (childIndex < cellUIElement.ChildElements.Count)
                {
                    Infragistics.Win.EmbeddableUIElementBase embeddableElement = cellUIElement.ChildElements[childIndex] as EmbeddableUIElementBase;
                    if ((embeddableElement != null) && !embeddableElement.IsDataFullyVisible)
                    {
                        EmbeddableEditorBase editor = embeddableElement.Editor;
                        EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
                        object cellValue = owner.GetValue(embeddableElement.OwnerContext);
                        toolTipText = editor.DataValueToText(cellValue, owner, embeddableElement.OwnerContext);
                        break;
                    }
                    childIndex++;
                }
            }
            if ((toolTipText != null) && (0 < toolTipText.Length))
            {
                // The tooltip is rebuilt only when the pointer reaches a different cell. Staying
                // on the same cell returns true without showing it again.
                if (!object.ReferenceEquals(cellUIElement, base.ToolTipElement))
                {
                    base.ToolTipElement = cellUIElement;
                    Infragistics.Win.ToolTip tooltipTool = this.TooltipTool;
                    Rectangle screen = base.RectangleToScreen(cellUIElement.Rect);
                    Point point = screen.Location;
                    // Anchored at the top edge of the cell, halfway across it. For example, a cell
                    // spanning screen x 100 to 180 gives x 140.
                    point.X = (screen.Left + screen.Right) / 2;
                    tooltipTool.Hide();
                    tooltipTool.AutoPopDelay = 0;
                    tooltipTool.InitialDelay = CoreGridControl.s_tooltipInitialDelay;
                    // The two measured-value columns use balloon tips; every other column uses the
                    // Office2007 style.
                    if ((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FilterMeasuredValue) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.MainMeasuredValue))
                    {
                        tooltipTool.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                    }
                    else
                    {
                        tooltipTool.DisplayStyle = ToolTipDisplayStyle.Office2007;
                    }
                    tooltipTool.DisplayShadow = true;
                    tooltipTool.ToolTipText = toolTipText;
                    tooltipTool.ToolTipTitle = toolTipTitle;
                    tooltipTool.ToolTipImage = ToolTipImage.Info;
                    tooltipTool.CustomToolTipImage = customToolTipImage;
                    tooltipTool.Show(point, Screen.GetBounds(this).Width, true, true, false, base.RectangleToScreen(cellUIElement.Rect), false, true);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Double-clicking opens the edit dialog for the navigator's current sample, which cell
        /// activation keeps up to date.
        /// </summary>
        protected override void OnDoubleClickCell(DoubleClickCellEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnDoubleClickCell", "[ENTER] QCConfigGridControl");
            base.OnDoubleClickCell(e);
            this.ShowEditSampleDialog();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnDoubleClickCell", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// Only a left click on a column header does anything here. Band headers, group headers and
        /// cells are ignored.
        /// </summary>
        private void OnLeftClick(MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            Infragistics.Win.UIElement elementFromPoint = base.DisplayLayout.UIElement.ElementFromPoint(pt);
            if (elementFromPoint != null)
            {
                string bandName = null;
                string columnName = null;
                Infragistics.Win.UIElement ancestor;
                if ((ancestor = elementFromPoint.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.HeaderUIElement))) != null)
                {
                    Infragistics.Win.UltraWinGrid.HeaderUIElement headerUIElement = (Infragistics.Win.UltraWinGrid.HeaderUIElement)ancestor;
                    Infragistics.Shared.ISelectableItem selectableItem = headerUIElement.SelectableItem;
                    if (selectableItem is Infragistics.Win.UltraWinGrid.ColumnHeader)
                    {
                        Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)selectableItem;
                        bandName = columnHeader.Column.Band.Key;
                        columnName = columnHeader.Column.Key;
                        this.ClickHeaderAction(columnHeader, bandName, columnName);
                    }
                }
            }
        }

        /// <summary>
        /// For a select-header column with visible rows, this collects the editable cells of that
        /// column on rows with a non-negative VisibleIndex. It then activates the topmost one and
        /// remembers the column, so the value the user commits next is spread down the column. When
        /// no cell is editable, nothing changes.
        /// </summary>
        private void ClickHeaderAction(Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader, string bandName, string columnName)
        {
            Infragistics.Win.UltraWinGrid.UltraGridColumn column = columnHeader.Column;
            if (this.IsSelectHeaderActionColumn(column) && (base.Rows.VisibleRowCount != 0))
            {
                List<Infragistics.Win.UltraWinGrid.UltraGridCell> editableCells = new List<Infragistics.Win.UltraWinGrid.UltraGridCell>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
                        {
                            string name = cell.Column.PropertyDescriptor.Name;
                            if ((name == column.PropertyDescriptor.Name) && this.IsEditable(cell))
                            {
                                editableCells.Add(cell);
                            }
                        }
                    }
                }
                if (editableCells.Count != 0)
                {
                    // Picks the cell with the smallest VisibleIndex. For example, editable cells
                    // on visible rows 5, 2 and 7 activate the one on row 2.
                    int visibleIndex = editableCells[0].Row.VisibleIndex;
                    Infragistics.Win.UltraWinGrid.UltraGridCell topCell = editableCells[0];
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell editableCell in editableCells)
                    {
                        if (editableCell.Row.VisibleIndex < visibleIndex)
                        {
                            visibleIndex = editableCell.Row.VisibleIndex;
                            topCell = editableCell;
                        }
                    }
                    topCell.Activated = true;
                    this.m_headerColumnName = columnName;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Leaving the active cell ends header-fill mode and repaints, so a later edit touches one
        /// cell only.
        /// </summary>
        protected override void OnBeforeCellDeactivate(CancelEventArgs e)
        {
            base.OnBeforeCellDeactivate(e);
            if (!string.IsNullOrEmpty(this.m_headerColumnName))
            {
                this.m_headerColumnName = string.Empty;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Header clicks sort by default in this grid. Any sort that includes a select-header
        /// column is cancelled, so clicking those headers only picks the column.
        /// </summary>
        protected override void OnBeforeSortChange(BeforeSortChangeEventArgs e)
        {
            base.OnBeforeSortChange(e);
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in e.SortedColumns)
            {
                if (this.IsSelectHeaderActionColumn(column))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Column chosen by the last header click. It is null or empty when no fill is pending.
        /// </summary>
        internal string SelectedHeaderColumn
        {
            get
            {
                return this.m_headerColumnName;
            }
        }

        /// <summary>
        /// Columns whose headers act as fill targets: CountAsSample, UseError2, both AOF flags, and
        /// any column bound through an ISTDTypeIDPropertyDescriptor.
        /// </summary>
        private bool IsSelectHeaderActionColumn(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            string name = column.PropertyDescriptor.Name;
            if (((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.CountAsSample) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.UseError2)) || ((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable2ndAOF) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable3rdAOF)))
            {
                return true;
            }
            return (column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor);
        }

        /// <summary>
        /// After OnBeforeCellUpdate writes a value, the one row change that follows is swallowed.
        /// The flag is cleared, true is returned, and neither the base handling nor the navigator
        /// update runs, so the navigator keeps the ids restored there.
        /// </summary>
        protected override bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
        {
            if (this.m_activeSuspend)
            {
                this.m_activeSuspend = false;
                return true;
            }
            bool rowChanged = base.OnActiveRowChange(newActiveRow, scrollIntoView);
            this.OnRowCellActivate(this, EventArgs.Empty);
            return rowChanged;
        }

        /// <summary>
        /// Each cell activation refreshes the navigator and the last-raw band and column from the
        /// active row and cell.
        /// </summary>
        protected override void OnAfterCellActivate()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAfterCellActivate", "[FINISH] QCConfigGridControl");
            base.OnAfterCellActivate();
            this.OnRowCellActivate(this, EventArgs.Empty);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAfterCellActivate", "[FINISH] QCConfigGridControl");
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Copies the active row's GroupID and QCSampleID into the navigator, or -1/-1 when the
        /// row's table lacks those columns. With no active row nothing changes. Without an active
        /// cell, the last-raw names fall back to the first keyed band and that band's first keyed
        /// column.
        /// </summary>
        private void OnRowCellActivate(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter-OnRowCellActivate", "[ENTER] QCConfigGridControl");
            try
            {
                DataRowView listObject = null;
                UltraGridRow activeRow = base.ActiveRow;
                if (activeRow != null)
                {
                    listObject = activeRow.ListObject as DataRowView;
                }
                DataRow row = (listObject != null) ? listObject.Row : null;
                if (row != null)
                {
                    if ((row != null) && row.Table.Columns.Contains(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.GroupID) && row.Table.Columns.Contains(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.QCSampleID))
                    {
                        // Both values are unboxed as short, so these columns must hold Int16
                        // values or the cast throws.
                        short groupID = (short) row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.GroupID];
                        short sampleID = (short) row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.QCSampleID];
                        this.m_navigator.NavigateChange(groupID, sampleID);
                    }
                    else
                    {
                        this.m_navigator.NavigateChange(-1, -1);
                    }
                    Infragistics.Win.UltraWinGrid.UltraGridCell activeCell = base.ActiveCell;
                    if (activeCell == null)
                    {
                        string bandKey = null;
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in base.DisplayLayout.Bands)
                        {
                            bandKey = band.Key;
                            if (bandKey != null)
                            {
                                break;
                            }
                        }
                        this.m_lastRawBandName = bandKey;
                        string columnKey = null;
                        if (bandKey != null)
                        {
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in base.DisplayLayout.Bands[bandKey].Columns)
                            {
                                columnKey = column.Key;
                                if (columnKey != null)
                                {
                                    break;
                                }
                            }
                        }
                        this.m_lastRawColumnName = columnKey;
                    }
                    else
                    {
                        this.m_lastRawBandName = activeCell.Band.Key;
                        this.m_lastRawColumnName = activeCell.Column.Key;
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish-OnRowCellActivate", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Checks a paste before the grid applies it. Short name and suffix values get the same
        /// checks as typed edits, and the first failure stops the whole paste after that check's
        /// own message. ISTD values must name an ISTD offered for the row, and other values must
        /// convert to the column type. Those failures are gathered per column, reported together in
        /// one message, and cancel the paste.
        /// </summary>
        protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
        {
            if (e.Operation == MultiCellOperation.Paste)
            {
                bool hasInvalidValue = false;
                bool hasInvalidIstd = false;
                Dictionary<string, Type> invalidValueColumns = new Dictionary<string, Type>();
                Dictionary<string, Type> invalidIstdColumns = new Dictionary<string, Type>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in e.Cells)
                {
                    string name = cell.Column.PropertyDescriptor.Name;
                    object newValue = e.NewValues[cell].Value;
                    Type propertyType = cell.Column.PropertyDescriptor.PropertyType;
                    if (cell.Column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor)
                    {
                        if (!this.ISTDTypeIDChecker(newValue, cell))
                        {
                            hasInvalidIstd = true;
                            // Each column is listed once in the message, however many of its cells
                            // fail.
                            if (!invalidIstdColumns.ContainsKey(name))
                            {
                                invalidIstdColumns.Add(name, propertyType);
                            }
                        }
                        // ISTD columns are checked only against the offered ISTD names, not by
                        // type conversion.
                        continue;
                    }
                    if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName)
                    {
                        if (!ShortNameChecker(newValue))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if ((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix) && !SuffixChecker(newValue))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (!TypeChangeChecker(propertyType, newValue, name))
                    {
                        hasInvalidValue = true;
                        if (!invalidValueColumns.ContainsKey(name))
                        {
                            invalidValueColumns.Add(name, propertyType);
                        }
                    }
                }
                if (hasInvalidValue || hasInvalidIstd)
                {
                    // Message layout: the explanation line, then one line per column with a bad
                    // value, then one per ISTD column with an unknown name, each with $(ColumnKey)
                    // replaced by the column caption.
                    StringBuilder builder = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteErrorExplain);
                    builder.AppendFormat("\n", new object[0]);
                    foreach (string columnName in invalidValueColumns.Keys)
                    {
                        StringBuilder valueMessage = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteInvalidDataValueError);
                        valueMessage.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(QCSchemaConsts.QCSampleTableName, columnName));
                        valueMessage.AppendFormat("\n", new object[0]);
                        builder.AppendFormat(valueMessage.ToString(), new object[0]);
                    }
                    foreach (string istdColumnName in invalidIstdColumns.Keys)
                    {
                        StringBuilder istdMessage = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteComboBoxError);
                        istdMessage.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(QCSchemaConsts.QCSampleTableName, istdColumnName));
                        istdMessage.AppendFormat("\n", new object[0]);
                        builder.AppendFormat(istdMessage.ToString(), new object[0]);
                    }
                    UiUtilities.ShowMessage(this, builder.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
                else
                {
                    base.OnBeforeMultiCellOperation(e);
                }
            }
            else
            {
                base.OnBeforeMultiCellOperation(e);
            }
        }

        /// <summary>
        /// A paste failure replaces the grid's own error text with a single message and cancels the
        /// error. Other errors go to the base class.
        /// </summary>
        protected override void OnError(Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
            if ((e.MultiCellOperationErrorInfo != null) && (e.MultiCellOperationErrorInfo.Operation == MultiCellOperation.Paste))
            {
                e.ErrorText = "";
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
            else
            {
                base.OnError(e);
            }
        }

        /// <summary>
        /// A format error, an invalid cast or an overflow counts as a failure.
        /// </summary>
        internal static bool TypeChangeChecker(Type type, object value, string key)
        {
            try
            {
                // Only whether the conversion succeeds matters; the result is dropped. For
                // example, "abc" to Int16 is a format error, "70000" overflows and DBNull is an
                // invalid cast, so all three return false, while "12" returns true.
                Convert.ChangeType(value, type);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Decides whether a value may go into an ISTD column for this cell's row. Null, DBNull and
        /// the no-ISTD text always pass. Any other text must equal the ISTDName of one of the
        /// choices GetSelectionsVerName builds for the row. A cell not backed by a QCSampleRow
        /// fails, and on an ISTD row every name fails, because its only choice is the no-ISTD
        /// entry.
        /// </summary>
        internal bool ISTDTypeIDChecker(object value, Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if ((value == null) || (value is DBNull))
            {
                return true;
            }
            if (value.ToString() == QCTableConfiguration.CellTextNoIstd)
            {
                return true;
            }
            string istdName = value.ToString();
            object listObject = cell.Row.ListObject;
            DataRowView view = listObject as DataRowView;
            QCConfigDataSet.QCSampleRow sampleRow = (view == null) ? null : (view.Row as QCConfigDataSet.QCSampleRow);
            if (sampleRow == null)
            {
                return false;
            }
            object[] verNames = this.GetSelectionsVerName(sampleRow);
            bool found = false;
            foreach (object verName in verNames)
            {
                // The no-ISTD entry is skipped before the cast, so only entries built from ISTD
                // rows are compared by name.
                if (verName.ToString() != QCTableConfiguration.CellTextNoIstd)
                {
                    Value verValue = verName as Value;
                    if (verValue.ISTDName == istdName)
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Shared first checks for names: missing or empty text, then non-ASCII text. Each failure
        /// shows its own message and returns false.
        /// </summary>
        private bool CheckerBase(object newValue)
        {
            if ((newValue == null) || string.IsNullOrEmpty(newValue.ToString()))
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NoName, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (!this.IsAscii(newValue.ToString()))
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_InputNonAscii, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in this order: empty or non-ASCII, then a duplicate among non-ISTD rows of
        /// the navigator's group, then more than 8 characters. The first failing check shows its
        /// message and stops. For example, a unique nine-character name still fails on length.
        /// </summary>
        private bool ShortNameChecker(object newValue)
        {
            if (!this.CheckerBase(newValue))
            {
                return false;
            }
            if (this.IsDuplicateShortName(newValue.ToString()))
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_DuplicateShortName, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (newValue.ToString().Length > ShortNameLimNumber)
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ShortNameLim, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same order as ShortNameChecker with a four-character limit. "S1" passes if no other
        /// non-ISTD row in the group uses it, while "SFX12" fails on length.
        /// </summary>
        private bool SuffixChecker(object newValue)
        {
            if (!this.CheckerBase(newValue))
            {
                return false;
            }
            if (this.IsDuplicateSuffix(newValue.ToString()))
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_DuplicateSuffix, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (newValue.ToString().Length > SuffixLimNumber)
            {
                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_SuffixLim, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a QC sample file into the shared data set. A missing file throws ExecuterException
        /// before anything changes. Otherwise bindings are suspended, the open executer fills the
        /// data set, path and clean state are set, and bindings resume even on failure. Only after
        /// a successful load does the view re-initialize, widths get recomputed and the band
        /// caption take the group's title and comment.
        /// </summary>
        internal void QCSampleOpen(string fileName)
        {
            // A call from another thread re-enters through Invoke; the other data operations use
            // the same pattern.
            if (base.InvokeRequired)
            {
                OpenSampleCallBack method = new OpenSampleCallBack(this.QCSampleOpen);
                base.Invoke(method, new object[] { fileName });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - QCSampleOpen", "[ENTER] QCConfigGridControl");
                FileInfo info = new FileInfo(fileName);
                if (!info.Exists)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ErrMsg_FileNotFound, fileName);
                    throw new ExecuterException(builder.ToString());
                }
                this.SuspendBindings();
                OpenQCSampleExecuter executer = new OpenQCSampleExecuter(this.QCConfigDataSet, fileName);
                // Replaced before the executer runs, so it already refers to the new file even if
                // loading then throws.
                this.m_orgDataset = new QCDataSetWrapper(fileName);
                try
                {
                    executer.Execute();
                    this.CurrentFilePath = fileName;
                    this.m_isQCSampleDirty = false;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    this.ResumeBindings();
                }
                QCConfigView dataSource = base.DataSource as QCConfigView;
                if (dataSource != null)
                {
                    dataSource.Initialize();
                    dataSource.DataChanged();
                }
                this.SetColumnDefaultWidth();
                this.ChagngeBandHeaderCaption(this.QCSampleTitle, this.QCSampleComment);
                base.Invalidate();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - QCSampleOpen", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Closes the current file through the close executer, which receives the data set, the
        /// original copy and the path. On success the path is emptied and the data marked clean.
        /// The view is then re-initialized and the caption rebuilt from whatever group data
        /// remains.
        /// </summary>
        internal void QCSampleClose()
        {
            if (base.InvokeRequired)
            {
                CloseSampleCallBack method = new CloseSampleCallBack(this.QCSampleClose);
                base.Invoke(method, new object[0]);
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - QCSampleClose", "[ENTER] QCConfigGridControl");
                this.SuspendBindings();
                CloseQCSampleExecuter executer = new CloseQCSampleExecuter(this.QCConfigDataSet, this.OriginalDataSet, this.CurrentFilePath);
                try
                {
                    executer.Execute();
                    this.CurrentFilePath = string.Empty;
                    this.m_isQCSampleDirty = false;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    this.ResumeBindings();
                }
                QCConfigView dataSource = base.DataSource as QCConfigView;
                if (dataSource != null)
                {
                    dataSource.Initialize();
                    dataSource.DataChanged();
                }
                this.ChagngeBandHeaderCaption(this.QCSampleTitle, this.QCSampleComment);
                base.Invalidate();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - QCSampleClose", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Writes one column value to the listed samples of a group through an executer and marks
        /// the data dirty. It neither suspends bindings nor refreshes the view. OnBeforeCellUpdate,
        /// _EditSample and ChangeReference call it once per change.
        /// </summary>
        internal void SetQCSmapleAttribute(short groupID, short[] sampleIDs, string columneKey, object value)
        {
            if (base.InvokeRequired)
            {
                SetQCSampleAttributeCallBack method = new SetQCSampleAttributeCallBack(this.SetQCSmapleAttribute);
                base.Invoke(method, new object[] { groupID, sampleIDs, columneKey, value });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetQCSmapleAttribute", "[ENTER] QCConfigGridControl");
                SetQCSampleAttributeExecuter executer = new SetQCSampleAttributeExecuter(this.QCConfigDataSet, this.CurrentFilePath, groupID, sampleIDs, columneKey, value);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetQCSmapleAttribute", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Batch form: valueSet maps each sample id of one group to its column name and value,
        /// written in one executer run. FillDown and HeaderClickFillDown use it for a whole column
        /// at a time.
        /// </summary>
        internal void SetQCSmapleAttributes(short groupID, Dictionary<short, NameValue> valueSet)
        {
            if (base.InvokeRequired)
            {
                SetQCSampleAttributesCallBack method = new SetQCSampleAttributesCallBack(this.SetQCSmapleAttributes);
                base.Invoke(method, new object[] { groupID, valueSet });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetQCSmapleAttributes", "[ENTER] QCConfigGridControl");
                SetQCSampleAttributesExecuter executer = new SetQCSampleAttributesExecuter(this.QCConfigDataSet, this.CurrentFilePath, groupID, valueSet);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetQCSmapleAttributes", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Saves the data set, then writes runtype.ini beside the saved file. An empty fileName
        /// with isReWrite true means the current path. After a successful save the data is clean
        /// and the path becomes fileName. An error while writing the ini file is rethrown after the
        /// save has already been recorded.
        /// </summary>
        internal void QCSampleSave(string fileName, bool isReWrite)
        {
            if (base.InvokeRequired)
            {
                SaveQCSampleCallBack method = new SaveQCSampleCallBack(this.QCSampleSave);
                base.Invoke(method, new object[] { fileName, isReWrite });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - QCSampleSave", "[ENTER] QCConfigGridControl");
                if (fileName == string.Empty)
                {
                    if (isReWrite)
                    {
                        fileName = this.CurrentFilePath;
                    }
                }
                SaveQCSampleExecuter executer = new SaveQCSampleExecuter(this.QCConfigDataSet, this.OriginalDataSet, fileName, this.CurrentFilePath);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = false;
                    this.CurrentFilePath = fileName;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                try
                {
                    QCConfigDataSet qCConfigDataSet = this.QCConfigDataSet;
                    string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
                    QCConfigDataSet.QCSampleRow[] rowArray = (QCConfigDataSet.QCSampleRow[]) qCConfigDataSet.QCSample.Select(filterExpression);
                    // The three counters start at their range minimums and go by ref into every
                    // SampleRuntypeItem, so whatever one item does to them carries into the next
                    // item in row order.
                    int basicNo = Min_BasicTypeNo;
                    int calibNo = Min_CalibTypeNo;
                    int blankNo = Min_BlankTypeNo;
                    List<SampleRuntypeItem> items = new List<SampleRuntypeItem>();
                    foreach (QCConfigDataSet.QCSampleRow sampleRow in rowArray)
                    {
                        // ISTD rows are left out of the ini file; a null ISTD flag counts as not
                        // ISTD.
                        if (sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag)
                        {
                            SampleRuntypeItem item = new SampleRuntypeItem(sampleRow.QCSampleID, sampleRow.ShortName, sampleRow.Category, sampleRow.CountAsSample, sampleRow.Suffix, ref basicNo, ref calibNo, ref blankNo);
                            if (!sampleRow.IsReferenceSampleIDNull())
                            {
                                item.SetReferenceSample(sampleRow.ReferenceSampleID);
                            }
                            if (!sampleRow.IsPrepBlankSampleIDNull())
                            {
                                item.SetPrepBlankSample(sampleRow.PrepBlankSampleID);
                            }
                            items.Add(item);
                        }
                    }
                    // The ini path comes from fileName. For example, saving to folder\a.qc writes
                    // folder\runtype.ini, and only rows of the navigator's current group are
                    // listed.
                    string folderName = System.IO.Path.GetDirectoryName(fileName);
                    string appName = System.IO.Path.Combine(folderName, "runtype.ini");
                    RuntypeIni ini = new RuntypeIni(appName);
                    ini.CreateRuntypeIni(items);
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                QCConfigView dataSource = base.DataSource as QCConfigView;
                if (dataSource != null)
                {
                    dataSource.Initialize();
                    dataSource.DataChanged();
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - QCSampleSave", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Adds a sample through the add executer, positioned by the navigator's current group and
        /// sample, with bindings suspended. It returns a pair: the executer's first parameter and
        /// the new sample id.
        /// </summary>
        internal object[] AddQCSample()
        {
            if (base.InvokeRequired)
            {
                AddQCSampleCallBack method = new AddQCSampleCallBack(this.AddQCSample);
                base.Invoke(method, new object[0]);
                return null;
            }
            object[] addedSample;
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - AddQCSmaple", "[ENTER] QCConfigGridControl");
                this.SuspendBindings();
                AddQCSampleExecuter executer = new AddQCSampleExecuter(this.QCConfigDataSet, this.CurrentFilePath, this.m_navigator.GroupID, this.m_navigator.SampleID);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                this.ResumeBindings();
                QCConfigView dataSource = base.DataSource as QCConfigView;
                if (dataSource != null)
                {
                    dataSource.DataChanged();
                }
                object[] parameters = executer.GetParameters();
                addedSample = new object[] { parameters[0], executer.AddedSampleID };
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - AddQCSmaple", "[FINISH] QCConfigGridControl");
            }
            return addedSample;
        }

        /// <summary>
        /// Deletes the given rows of the navigator's group through the delete executer with
        /// bindings suspended, then refreshes the view and repaints.
        /// </summary>
        internal void DeleteQCSample(List<QCConfigDataSet.QCSampleRow> delSamples)
        {
            if (base.InvokeRequired)
            {
                DeleteQCSampleCallBack method = new DeleteQCSampleCallBack(this.DeleteQCSample);
                base.Invoke(method, new object[] { delSamples });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - AddQCSmaple", "[ENTER] QCConfigGridControl");
                this.SuspendBindings();
                DeleteQCSampleExecuter executer = new DeleteQCSampleExecuter(this.QCConfigDataSet, this.CurrentFilePath, this.m_navigator.GroupID, delSamples);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                this.ResumeBindings();
                QCConfigView dataSource = base.DataSource as QCConfigView;
                if (dataSource != null)
                {
                    dataSource.DataChanged();
                }
                base.Invalidate();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - AddQCSmaple", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Writes one group-level column of the navigator's current group and marks the data dirty.
        /// </summary>
        internal void SetQCGroupAttribute(string columneKey, object value)
        {
            if (base.InvokeRequired)
            {
                SetQCGroupAttributeCallBack method = new SetQCGroupAttributeCallBack(this.SetQCGroupAttribute);
                base.Invoke(method, new object[] { columneKey, value });
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetQCGroupAttribute", "[ENTER] QCConfigGridControl");
                SetQCGroupAttributeExecuter executer = new SetQCGroupAttributeExecuter(this.QCConfigDataSet, this.CurrentFilePath, this.m_navigator.GroupID, columneKey, value);
                try
                {
                    executer.Execute();
                    this.m_isQCSampleDirty = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetQCGroupAttribute", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Creates the navigator and the editor config, sets the config to defaults with false and
        /// starts with the sample columns locked. Binding to data waits for SetDataSet.
        /// </summary>
        internal QCConfigGridControl()
        {
            this.m_navigator = new SampleNavigator();
            this.m_config = new QCConfigEditorConfig(this);
            this.m_lockSampleColumns = true;
            this.m_config.SetDefault(false);

            this.m_showISTD = QCTableConfiguration.ShowQCConfigISTDRow;
        }

        ~QCConfigGridControl()
        {
        }

        /// <summary>
        /// Writes the ISTD-row setting back for the next grid. The data source is detached before
        /// it is disposed, so the grid no longer points at a disposed object. Then the toolbar
        /// handler is unhooked and the config disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            QCTableConfiguration.ShowQCConfigISTDRow = this.m_showISTD;

            if (disposing && (base.DataSource is IDisposable))
            {
                IDisposable dataSource = base.DataSource as IDisposable;
                base.DataSource = null;
                dataSource.Dispose();
            }
            if (this.m_toolbarsMgr != null)
            {
                this.m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(this.OnToolExecuting);
                this.m_toolbarsMgr = null;
            }
            if (this.m_config != null)
            {
                this.m_config.Dispose();
                this.m_config = null;
            }
            if (this.m_navigator != null)
            {
                this.m_navigator = null;
            } 
            base.Dispose(disposing);
        }

        /// <summary>
        /// Call this after construction: it stores the data set and path, then InitializeComponent
        /// binds a new QCConfigView, but only when the data set is not null.
        /// </summary>
        internal void SetDataSet(QCConfigDataSet dataSet, string filePath)
        {
            this.m_dataset = dataSet;
            this.m_fileName = filePath;
            this.InitializeComponent();
        }

        /// <summary>
        /// Moving the ToolExecuting handler from the old manager to the new one keeps one
        /// subscription. Setting null just detaches it.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (this.m_toolbarsMgr != null)
                {
                    this.m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(this.OnToolExecuting);
                }
                this.m_toolbarsMgr = value;
                if (this.m_toolbarsMgr != null)
                {
                    this.m_toolbarsMgr.ToolExecuting += new CancelEventHandler(this.OnToolExecuting);
                }
            }
        }

        /// <summary>
        /// Filtered-out rows are hidden, which is how the GroupID filter from SetupFilters removes
        /// other groups' rows from view. Rows and cells allow extended drag selection, columns and
        /// groups cannot be moved, header clicks sort on several columns, and the row selector
        /// width matches what SetColumnDefaultWidth reserves.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
            base.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            base.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
            base.DisplayLayout.Override.DefaultColWidth = 0;
            base.DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            base.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            base.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            base.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            base.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            base.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
            base.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            base.DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;
            base.DisplayLayout.Override.RowSelectorWidth = RowSelectorWidth;
        }

        /// <summary>
        /// When a data set is present, this binds a new QCConfigView, applies the column lock,
        /// installs and applies the group filter and repaints. With no data set it does nothing.
        /// </summary>
        private void InitializeComponent()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - InitilizeComponent", "[ENTER] QCConfigGridControl");
            if (this.m_dataset != null)
            {
                QCConfigView dataSource = new QCConfigView(this);
                if (dataSource != null)
                {
                    base.DataSource = dataSource;
                    dataSource.Initialize();
                }
                base.DisplayLayout.UseFixedHeaders = this.m_lockSampleColumns;
                this.SetupFilters();
                this.RefreshFilters();
                base.Invalidate();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - InitilizeComponent", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Suspends each live CurrencyManager in this control's BindingContext, so bound controls
        /// are not updated while an executer reshapes the data. The flag makes a second call a
        /// no-op until ResumeBindings.
        /// </summary>
        private void SuspendBindings()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SuspendBindings", "[ENTER] QCConfigGridControl");
            if (!this.m_suspendBindings)
            {
                this.m_suspendBindings = true;
                foreach (DictionaryEntry entry in base.BindingContext)
                {
                    // BindingContext stores its managers behind weak references (Mono stores them
                    // directly). Managers that have been collected are skipped.
                    WeakReference reference = entry.Value as WeakReference;
                    CurrencyManager target = ((reference != null) ? reference.Target : entry.Value) as CurrencyManager;
                    if (target != null)
                    {
                        target.SuspendBinding();
                    }
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SuspendBindings", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Resumes each live manager and clears the flag. It does not check the flag first, so it
        /// runs even without an earlier suspend.
        /// </summary>
        private void ResumeBindings()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResumeBindings", "[ENTER] QCConfigGridControl");
            foreach (DictionaryEntry entry in base.BindingContext)
            {
                WeakReference reference = entry.Value as WeakReference;
                CurrencyManager target = ((reference != null) ? reference.Target : entry.Value) as CurrencyManager;
                if (target != null)
                {
                    target.ResumeBinding();
                }
            }
            this.m_suspendBindings = false;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResumeBindings", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// Replaces all filters of the QC sample band with one QCConfigRowFilterCondition on
        /// GroupID, built with this control, and filters all rows in the band. Without that band
        /// nothing happens.
        /// </summary>
        private void SetupFilters()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetupFilters", "[ENTER] QCConfigGridControl");
            if (base.DisplayLayout.Bands.Exists(QCSchemaConsts.QCSampleTableName))
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand band = base.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName];
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();
                ColumnFilter filter = band.ColumnFilters[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.GroupID];
                filter.FilterConditions.Clear();
                filter.FilterConditions.Add(new QCConfigRowFilterCondition(this));
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetupFilters", "[FINISH] QCConfigGridControl");
        }

        internal bool CellEditError
        {
            get
            {
                return this.m_cellEditError;
            }
        }

        /// <summary>
        /// Entering edit mode clears the error flag, so the flag reflects only the current edit.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            this.m_cellEditError = false;
        }

        /// <summary>
        /// A data error ends edit mode instead of keeping the user in the cell, and records the
        /// error for OnToolExecuting.
        /// </summary>
        protected override void OnCellDataError(Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            e.StayInEditMode = false;
            this.m_cellEditError = true;
        }

        /// <summary>
        /// Before a toolbar tool runs, an open edit is committed. If the commit is refused or
        /// produces a data error, the tool is cancelled and does not act on half-entered data.
        /// </summary>
        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            if ((base.CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!base.PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                }
                else if (this.CellEditError)
                {
                    e.Cancel = true;
                }
            }
        }

        internal QCConfigDataSet QCConfigDataSet
        {
            get
            {
                return this.m_dataset;
            }
        }

        internal QCDataSetWrapper OriginalDataSet
        {
            get
            {
                return this.m_orgDataset;
            }
        }

        internal string CurrentFilePath
        {
            get
            {
                return this.m_fileName;
            }
            set
            {
                this.m_fileName = value;
            }
        }

        internal QCConfigEditorConfig Config
        {
            get
            {
                return this.m_config;
            }
        }

        internal SampleNavigator SampleNavigator
        {
            get
            {
                return this.m_navigator;
            }
        }

        internal bool IsSuspending
        {
            get
            {
                return this.m_suspendBindings;
            }
        }

        internal bool IsQCsmapleDirty
        {
            get
            {
                return this.m_isQCSampleDirty;
            }
        }

        /// <summary>
        /// The setter fixes or frees the ShortName group header and the grid's fixed-header mode
        /// together. Without the sample band only the stored flag changes.
        /// </summary>
        internal bool LockSampleTypeColumn
        {
            get
            {
                return this.m_lockSampleColumns;
            }
            set
            {
                this.m_lockSampleColumns = value;
                if (base.DisplayLayout.Bands.Exists(QCSchemaConsts.QCSampleTableName))
                {
                    Infragistics.Win.UltraWinGrid.UltraGridBand band = base.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName];
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
                    {
                        if (group.Key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName)
                        {
                            group.Header.Fixed = value;
                        }
                    }
                    base.DisplayLayout.UseFixedHeaders = value;
                }
            }
        }

        /// <summary>
        /// Title of the navigator's group. A negative group id falls back to the first QCGroup row,
        /// and a missing row or null title gives an empty string.
        /// </summary>
        internal string QCSampleTitle
        {
            get
            {
                if (this.m_navigator == null)
                {
                    return string.Empty;
                }
                if (this.m_navigator.GroupID < 0)
                {
                    QCConfigDataSet.QCGroupRow[] rowArray = (QCConfigDataSet.QCGroupRow[]) this.m_dataset.QCGroup.Select();
                    if (rowArray.Length == 0)
                    {
                        return string.Empty;
                    }
                    if (!rowArray[0].IsTitleNull())
                    {
                        return rowArray[0].Title;
                    }
                    return string.Empty;
                }
                QCConfigDataSet.QCGroupRow row = this.m_dataset.QCGroup.FindByGroupID(this.m_navigator.GroupID);
                if (row == null)
                {
                    return string.Empty;
                }
                if (!row.IsTitleNull())
                {
                    return row.Title;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup as QCSampleTitle, returning the comment instead.
        /// </summary>
        internal string QCSampleComment
        {
            get
            {
                if (this.m_navigator == null)
                {
                    return string.Empty;
                }
                if (this.m_navigator.GroupID < 0)
                {
                    QCConfigDataSet.QCGroupRow[] rowArray = (QCConfigDataSet.QCGroupRow[]) this.m_dataset.QCGroup.Select();
                    if (rowArray.Length == 0)
                    {
                        return string.Empty;
                    }
                    if (!rowArray[0].IsCommentNull())
                    {
                        return rowArray[0].Comment;
                    }
                    return string.Empty;
                }
                QCConfigDataSet.QCGroupRow row = this.m_dataset.QCGroup.FindByGroupID(this.m_navigator.GroupID);
                if (row == null)
                {
                    return string.Empty;
                }
                if (!row.IsCommentNull())
                {
                    return row.Comment;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A cell is editable only if it passes four rules in turn. It must not be a measured-value
        /// or reference column, not a restricted column on an ISTD row, not a name column of a
        /// basic sample type, and not a restricted column on a fixed standard or blank row. For
        /// example, an ISTD row's suffix cell fails the second rule.
        /// </summary>
        protected override bool IsEditable(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            string name = cell.Column.PropertyDescriptor.Name;
            if (((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FilterMeasuredValue) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.MainMeasuredValue)) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ReferenceSampleID))
            {
                return false;
            }
            if (!this.IsEditableIstdRowCell(cell))
            {
                return false;
            }
            if (!this.IsEditableSampleName(cell))
            {
                return false;
            }
            return this.IsEditableSampleRowCell(cell);
        }

        /// <summary>
        /// On ISTD rows the CountAsSample, UseError2, Enable3rdAOF, ISTD type and Suffix cells are
        /// read-only. These columns are also read-only when the row is not a QCSampleRow. Every
        /// other column passes.
        /// </summary>
        internal bool IsEditableIstdRowCell(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            string name = cell.Column.PropertyDescriptor.Name;
            if ((((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.CountAsSample) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.UseError2)) || ((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable3rdAOF) || (cell.Column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor))) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix))
            {
                DataRowView listObject = cell.Row.ListObject as DataRowView;
                QCConfigDataSet.QCSampleRow row = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                if (row == null)
                {
                    return false;
                }
                if (!row.IsISTDFlagNull() && row.ISTDFlag)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CountAsSample, UseError2, both AOF flags and ISTDTypeID are read-only on rows whose
        /// short name is null or is one of STDLOW, STDHIGH, CALIBBLANK, CALIBBLK, STDBLANK or
        /// STDBLK.
        /// </summary>
        internal bool IsEditableSampleRowCell(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            string name = cell.Column.PropertyDescriptor.Name;
            if ((((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.CountAsSample) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.UseError2)) || ((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable2ndAOF) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable3rdAOF))) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDTypeID))
            {
                DataRowView listObject = cell.Row.ListObject as DataRowView;
                QCConfigDataSet.QCSampleRow row = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                if (row == null)
                {
                    return false;
                }
                if (row.IsShortNameNull())
                {
                    return false;
                }
                if ((((row.ShortName == SampleType.STDLOW.ToString()) || (row.ShortName == SampleType.STDHIGH.ToString())) || ((row.ShortName == SampleType.CALIBBLANK.ToString()) || (row.ShortName == SampleType.CALIBBLK.ToString()))) || ((row.ShortName == SampleType.STDBLANK.ToString()) || (row.ShortName == SampleType.STDBLK.ToString())))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Suffix, short name and full name are locked on basic sample types, meaning rows whose
        /// short name equals any SampleType name.
        /// </summary>
        internal bool IsEditableSampleName(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            string name = cell.Column.PropertyDescriptor.Name;
            if ((((name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName)) || (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FullName)) && this.IsBasicSampleType(cell))
            {
                return false;
            }
            return true;
        }

        internal bool IsSpecialQCCategory(QCCategory category)
        {
            return this.IsSpecialQCCategory(category.ToString());
        }

        /// <summary>
        /// True only for the QC, STANDARD, CHECKSTD and CHECKSAMPLE names, compared as exact text.
        /// </summary>
        internal bool IsSpecialQCCategory(string category)
        {
            if (((category != QCCategory.QC.ToString()) && (category != QCCategory.STANDARD.ToString())) && ((category != QCCategory.CHECKSTD.ToString()) && (category != QCCategory.CHECKSAMPLE.ToString())))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every commit the base class lets through is cancelled here and, if the cell is editable,
        /// applied again through SetQCSmapleAttribute. That way typed changes go through executers
        /// and set the dirty flag. A rejected name leaves the cell unchanged after its message.
        /// </summary>
        protected override void OnBeforeCellUpdate(Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellUpdate", "[ENTER] QCConfigGridControl");
            base.OnBeforeCellUpdate(e);
            if (!e.Cancel)
            {
                e.Cancel = true;
                if (this.IsEditable(e.Cell))
                {
                    object newValue = e.NewValue;
                    string name = e.Cell.Column.PropertyDescriptor.Name;
                    if (newValue is DBNull)
                    {
                        // DBNull becomes null, so the checkers and executers see one form of
                        // empty.
                        newValue = null;
                    }
                    if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName)
                    {
                        if (!this.ShortNameChecker(newValue))
                        {
                            return;
                        }
                    }
                    else if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix)
                    {
                        if (!this.SuffixChecker(newValue))
                        {
                            return;
                        }
                    }
                    else if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FullName)
                    {
                        // Full names are never rejected; a clash gets a numbered variant from
                        // GetAvoidDuplicateName.
                        newValue = this.GetAvoidDuplicateName(false, Convert.ToString(newValue));
                    }
                    // In header-fill mode the value goes to every editable visible cell of the
                    // chosen column and the mode ends; the single cell is not written on its own.
                    if (!string.IsNullOrEmpty(this.m_headerColumnName))
                    {
                        this.HeaderClickFillDown(this.m_headerColumnName, newValue);
                        this.m_headerColumnName = string.Empty;
                        base.Invalidate();
                    }
                    else
                    {
                        DataRowView listObject = e.Cell.Row.ListObject as DataRowView;
                        QCConfigDataSet.QCSampleRow row = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                        if (row != null)
                        {
                            // The navigator's ids are saved before the write and restored after
                            // it, and the next row change is suppressed, so the selection stays on
                            // the edited sample.
                            short groupID = this.m_navigator.GroupID;
                            short sampleID = this.m_navigator.SampleID;
                            if (e.Cell.Column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor)
                            {
                                if (!this.ISTDTypeIDChecker(newValue, e.Cell))
                                {
                                    return;
                                }
                                // ISTD text becomes the id of the matching ISTD row, or null for
                                // the no-ISTD choice.
                                newValue = this.ISTDConverter(newValue, e.Cell);
                            }
                            short[] sampleIDs = new short[] { row.QCSampleID };
                            this.SetQCSmapleAttribute(row.GroupID, sampleIDs, name, newValue);
                            this.m_navigator.NavigateChange(groupID, sampleID);
                            this.m_activeSuspend = true;
                            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBeforeCellUpdate", "[FINISH] QCConfigGridControl");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns newName, or a numbered variant when it matches a name in the navigator's group.
        /// Rows are checked once, in Select order. Each match bumps the number and rebuilds the
        /// candidate, with " (n)" for full names and a bare number for short names. For example,
        /// "Blank" against rows "Blank" then "Blank (2)" becomes "Blank (2)" at the first row and
        /// "Blank (3)" at the second.
        /// </summary>
        private string GetAvoidDuplicateName(bool isShort, string newName)
        {
            StringBuilder builder = new StringBuilder(newName);
            string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
            int number = 1;
            foreach (DataRow row in this.m_dataset.QCSample.Select(filterExpression))
            {
                QCConfigDataSet.QCSampleRow sampleRow = (QCConfigDataSet.QCSampleRow) row;
                string rowName = isShort ? sampleRow.ShortName : sampleRow.FullName;
                if (builder.ToString() == rowName)
                {
                    number++;
                    builder = new StringBuilder(newName);
                    if (isShort)
                    {
                        builder.AppendFormat("{0}", number);
                    }
                    else
                    {
                        builder.AppendFormat(" ({0})", number);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// True when a non-ISTD row of the navigator's group already has this suffix. ISTD rows and
        /// other groups never count.
        /// </summary>
        private bool IsDuplicateSuffix(string newName)
        {
            string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
            foreach (DataRow row in this.m_dataset.QCSample.Select(filterExpression))
            {
                QCConfigDataSet.QCSampleRow sampleRow = (QCConfigDataSet.QCSampleRow) row;
                if ((sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag) && (newName == sampleRow.Suffix))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as IsDuplicateSuffix, applied to short names.
        /// </summary>
        private bool IsDuplicateShortName(string newName)
        {
            string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
            foreach (DataRow row in this.m_dataset.QCSample.Select(filterExpression))
            {
                QCConfigDataSet.QCSampleRow sampleRow = (QCConfigDataSet.QCSampleRow) row;
                if ((sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag) && (newName == sampleRow.ShortName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Encodes the text with Encoding.Default and rejects it if any byte is above 0x7F. For
        /// example, "Std1" passes, while "é" gives at least one high byte and fails.
        /// </summary>
        private bool IsAscii(string strValue)
        {
            byte[] bytes = Encoding.Default.GetBytes(strValue);
            int length = bytes.Length;
            for (int i = 0; i < length; i++)
            {
                if (bytes[i] > 0x7f)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns ISTD column text into the stored value. DBNull and the no-ISTD text become null. A
        /// name becomes the QCSampleID of the first other row in the whole table, in any group,
        /// that is flagged ISTD and has that short name. A name with no such row comes back
        /// unchanged, as does any value for a cell without a QCSampleRow.
        /// </summary>
        private object ISTDConverter(object newValue, Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            DataRowView listObject = cell.Row.ListObject as DataRowView;
            QCConfigDataSet.QCSampleRow sampleRow = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
            if (sampleRow == null)
            {
                return newValue;
            }
            if (newValue is DBNull)
            {
                newValue = null;
            }
            if ((newValue != null) && (newValue.ToString() == QCTableConfiguration.CellTextNoIstd))
            {
                newValue = null;
            }
            QCConfigDataSet.QCSampleRow istdRow = null;
            if (newValue != null)
            {
                List<QCConfigDataSet.QCSampleRow> istdRows = new List<QCConfigDataSet.QCSampleRow>();
                foreach (QCConfigDataSet.QCSampleRow otherRow in sampleRow.Table.Rows)
                {
                    if (otherRow != null)
                    {
                        if ((otherRow.GroupID != sampleRow.GroupID) || (otherRow.QCSampleID != sampleRow.QCSampleID))
                        {
                            if ((!otherRow.IsISTDFlagNull() && otherRow.ISTDFlag) && (!otherRow.IsShortNameNull() && (otherRow.ShortName == newValue.ToString())))
                            {
                                istdRows.Add(otherRow);
                            }
                        }
                    }
                }
                if (istdRows.Count == 0)
                {
                    return newValue;
                }
                istdRow = istdRows[0];
                newValue = istdRow.QCSampleID;
            }
            return newValue;
        }

        /// <summary>
        /// Opens the dialog for the navigator's sample, then deactivates the cell that was active
        /// before it opened.
        /// </summary>
        internal void ShowEditSampleDialog()
        {
            if (this.m_navigator != null)
            {
                short groupID = this.m_navigator.GroupID;
                short sampleID = this.m_navigator.SampleID;
                Infragistics.Win.UltraWinGrid.UltraGridCell hasFocusCell = this.ActiveCell;
                this.ShowEditSampleDialog(groupID, sampleID);
                if (hasFocusCell != null)
                {
                    hasFocusCell.Activated = false;
                }
            }
        }

        /// <summary>
        /// CanEditSample checks the navigator's current sample, while the dialog and the edits use
        /// the given ids. On OK the changed name/value pairs go to _EditSample, along with the
        /// dialog's record of whether the sample was an ISTD.
        /// </summary>
        internal void ShowEditSampleDialog(short groupID, short sampleID)
        {
            if (this.CanEditSample)
            {
                using (EditSampleDialog dialog = new EditSampleDialog(this, groupID, sampleID))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        List<NameValue> data = dialog.DataList;
                        this._EditSample(data, groupID, sampleID, dialog.WasISTD);
                    }
                }
            }
        }

        /// <summary>
        /// Applies each edited value in turn. A category change also adjusts ISTD state. Becoming
        /// ISTD sets the flag, clears UseError2, Enable3rdAOF and CountAsSample, and empties the
        /// ISTD type and suffix. Leaving ISTD clears every reference to this sample, unsets the
        /// flag and gives the sample a new default suffix.
        /// </summary>
        private void _EditSample(List<NameValue> data, short groupID, short sampleID, bool wasIstd)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _EditSample", "[ENTER] QCConfigGridControl");
            foreach (NameValue editedValue in data)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Column Name-> " + editedValue.Name + "\x0081@Value-> " + editedValue.Value.ToString(), "Edited category");
                short[] sampleIDs = new short[] { sampleID };
                this.SetQCSmapleAttribute(groupID, sampleIDs, editedValue.Name, editedValue.Value);
                if (editedValue.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Category)
                {
                    if (editedValue.Value.ToString() == QCCategory.ISTD.ToString())
                    {
                        if (!wasIstd)
                        {
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDFlag, true);
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.UseError2, false);
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable3rdAOF, false);
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.CountAsSample, false);
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDTypeID, null);
                            this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix, null);
                        }
                    }
                    else if (wasIstd)
                    {
                        this.ChangeReference(sampleID);
                        this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDFlag, false);
                        StringBuilder builder = new StringBuilder();
                        // The default suffix is the resource format with number 1. The number goes
                        // up whenever another non-ISTD row in the navigator's group already holds
                        // the current candidate. Rows are checked once, in Select order; if the
                        // first two rows hold the texts for 1 and 2, the result uses 3.
                        builder.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DefaultSuffix, 1);
                        string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
                        int suffixNumber = 1;
                        foreach (DataRow row in this.m_dataset.QCSample.Select(filterExpression))
                        {
                            QCConfigDataSet.QCSampleRow sampleRow = (QCConfigDataSet.QCSampleRow) row;
                            if ((sampleRow.QCSampleID == sampleID) && (sampleRow.GroupID == groupID))
                            {
                                continue;
                            }
                            if ((sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag) && (builder.ToString() == sampleRow.Suffix))
                            {
                                suffixNumber++;
                                builder = new StringBuilder();
                                builder.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DefaultSuffix, suffixNumber);
                            }
                        }
                        this.SetQCSmapleAttribute(groupID, new short[] { sampleID }, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix, builder.ToString());
                    }
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _EditSample", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// Every non-ISTD grid row whose ISTD type points at istdID gets that reference cleared,
        /// one write per row. Only the id is compared, not the group, and only rows in the grid's
        /// row collection are visited.
        /// </summary>
        private void ChangeReference(short istdID)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ChangeReference", "[ENTER] QCConfigGridControl");
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Rows)
            {
                DataRowView listObject = row.ListObject as DataRowView;
                QCConfigDataSet.QCSampleRow sampleRow = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                if (sampleRow != null)
                {
                    if ((sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag) && (!sampleRow.IsISTDTypeIDNull() && (istdID == sampleRow.ISTDTypeID)))
                    {
                        short[] sampleIDs = new short[] { sampleRow.QCSampleID };
                        this.SetQCSmapleAttribute(sampleRow.GroupID, sampleIDs, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDTypeID, null);
                    }
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ChamgeReference", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// False when there is no current sample, when its short name is null, or when it is one of
        /// the six fixed standard and blank names that IsEditableSampleRowCell also locks.
        /// </summary>
        internal bool CanEditSample
        {
            get
            {
                QCConfigDataSet.QCSampleRow row = this.QCConfigDataSet.QCSample.FindByQCSampleIDGroupID(this.m_navigator.SampleID, this.m_navigator.GroupID);
                if (row == null)
                {
                    return false;
                }
                if (row.IsShortNameNull())
                {
                    return false;
                }
                if ((((row.ShortName == SampleType.STDLOW.ToString()) || (row.ShortName == SampleType.STDHIGH.ToString())) || ((row.ShortName == SampleType.CALIBBLANK.ToString()) || (row.ShortName == SampleType.CALIBBLK.ToString()))) || ((row.ShortName == SampleType.STDBLANK.ToString()) || (row.ShortName == SampleType.STDBLK.ToString())))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True when at least one row has a non-negative VisibleIndex.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                int visibleRowCount = 0;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        visibleRowCount++;
                    }
                }
                return (visibleRowCount != 0);
            }
        }

        public override void Paste()
        {
            base.Paste();
        }

        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the selected rows, or, with none selected, the navigator's current sample.
        /// Unlike RemoveQCSample, it does not leave out basic sample types.
        /// </summary>
        public override void Delete()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - Delete", "[ENTER] QCConfigGridControl");
            List<QCConfigDataSet.QCSampleRow> delSamples = new List<QCConfigDataSet.QCSampleRow>();
            if (base.Selected.Rows.Count > 0)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Selected.Rows)
                {
                    DataRowView listObject = row.ListObject as DataRowView;
                    QCConfigDataSet.QCSampleRow sampleRow = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                    if (sampleRow != null)
                    {
                        delSamples.Add(sampleRow);
                    }
                }
            }
            else if ((base.Selected.Rows.Count == 0) && ((this.m_navigator.GroupID >= 0) && (this.m_navigator.SampleID >= 0)))
            {
                QCConfigDataSet.QCSampleRow item = this.QCConfigDataSet.QCSample.FindByQCSampleIDGroupID(this.m_navigator.SampleID, this.m_navigator.GroupID);
                if (item != null)
                {
                    delSamples.Add(item);
                }
            }
            if (delSamples.Count != 0)
            {
                try
                {
                    this.DeleteQCSample(delSamples);
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Delete", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Counts rows of the navigator's group that are not basic types and whose category is
        /// SAMPLE, ICV, ICB, CCV or CCB. Adding is allowed while that count is below 90, so 89
        /// allows one more and 90 refuses.
        /// </summary>
        internal bool CanAddQCSample
        {
            get
            {
                if (this.m_navigator == null)
                {
                    return false;
                }
                string filterExpression = string.Format("GroupID = {0}", this.m_navigator.GroupID);
                QCConfigDataSet.QCSampleRow[] rowArray = (QCConfigDataSet.QCSampleRow[]) this.QCConfigDataSet.QCSample.Select(filterExpression);
                int userSampleCount = 0;
                foreach (QCConfigDataSet.QCSampleRow row in rowArray)
                {
                    if (!this.IsBasicSampleType(row) && !row.IsCategoryNull())
                    {
                        if ((((row.Category == QCCategory.SAMPLE.ToString()) || (row.Category == QCCategory.ICV.ToString())) || (row.Category == QCCategory.ICB.ToString())) || ((row.Category == QCCategory.CCV.ToString()) || (row.Category == QCCategory.CCB.ToString())))
                        {
                            userSampleCount++;
                        }
                    }
                }
                return (userSampleCount < 90);
            }
        }

        /// <summary>
        /// Runs the same row choice as RemoveQCSample into a throwaway list, so it is true exactly
        /// when Remove would delete something.
        /// </summary>
        public bool CanRemoveQCSample
        {
            get
            {
                List<QCConfigDataSet.QCSampleRow> delRows = new List<QCConfigDataSet.QCSampleRow>();
                return this._CanRemoveSample(delRows);
            }
        }

        /// <summary>
        /// Deletes the rows chosen by _CanRemoveSample; nothing happens when that list is empty.
        /// </summary>
        public void RemoveQCSample()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - Remove", "[ENTER] QCConfigGridControl");
            List<QCConfigDataSet.QCSampleRow> delSamples = new List<QCConfigDataSet.QCSampleRow>();
            if (this._CanRemoveSample(delSamples))
            {
                try
                {
                    this.DeleteQCSample(delSamples);
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Remove", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Decides what Remove acts on and fills delRows with it. Selected rows are used first,
        /// otherwise the rows of selected cells, otherwise the navigator's current sample. Basic
        /// sample types are left out of all three. A row appears once for each selected cell,
        /// so it can be listed more than once.
        /// </summary>
        private bool _CanRemoveSample(List<QCConfigDataSet.QCSampleRow> delRows)
        {
            if (base.Selected.Rows.Count > 0)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Selected.Rows)
                {
                    DataRowView listObject = row.ListObject as DataRowView;
                    QCConfigDataSet.QCSampleRow item = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                    if ((item != null) && !this.IsBasicSampleType(item))
                    {
                        delRows.Add(item);
                    }
                }
            }
            else if (base.Selected.Rows.Count == 0)
            {
                if (base.Selected.Cells.Count != 0)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in base.Selected.Cells)
                    {
                        DataRowView cellRowView = cell.Row.ListObject as DataRowView;
                        QCConfigDataSet.QCSampleRow sampleRow = (cellRowView == null) ? null : (cellRowView.Row as QCConfigDataSet.QCSampleRow);
                        if ((sampleRow != null) && !this.IsBasicSampleType(sampleRow))
                        {
                            delRows.Add(sampleRow);
                        }
                    }
                }
                else if ((this.m_navigator.GroupID >= 0) && (this.m_navigator.SampleID >= 0))
                {
                    QCConfigDataSet.QCSampleRow item = this.QCConfigDataSet.QCSample.FindByQCSampleIDGroupID(this.m_navigator.SampleID, this.m_navigator.GroupID);
                    if ((item != null) && !this.IsBasicSampleType(item))
                    {
                        delRows.Add(item);
                    }
                }
            }
            return (delRows.Count != 0);
        }

        /// <summary>
        /// Shows the header dialog with a help mapping around it. On OK the band caption takes the
        /// new title and comment.
        /// </summary>
        internal void ShowHeaderDialog(IQCConfigUIState uiState)
        {
            using (HeaderDialog dialog = new HeaderDialog(uiState))
            {
                using (new ControlHelpMap(dialog, 0x62d7))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.ChagngeBandHeaderCaption(dialog.Title, dialog.Comment);
                    }
                }
            }
        }

        /// <summary>
        /// Title and comment become "Title  [ Comment ]", or just the title when the comment is
        /// empty. Both are appended as plain text.
        /// </summary>
        internal void ChagngeBandHeaderCaption(string title, string comment)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ChangeBandHeaderCaption", "[ENTER] QCConfigGridControl");
            if (base.DisplayLayout.Bands.Exists(QCSchemaConsts.QCSampleTableName))
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand band = base.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName];
                if (band.HeaderVisible)
                {
                    // For example, title "Run A" with comment "daily" gives "Run A  [ daily ]".
                    // Nothing is set when the band header is hidden.
                    StringBuilder builder = new StringBuilder();
                    if (string.IsNullOrEmpty(comment))
                    {
                        builder.Append(title);
                    }
                    else
                    {
                        string commentPart = string.Format("  [ {0} ]", comment);
                        builder.Append(title + commentPart);
                    }
                    band.Header.Caption = builder.ToString();
                    // Every call also left-aligns and bolds the header text.
                    band.Header.Appearance.TextHAlign = HAlign.Left;
                    band.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - ChangeBandHeaderCaption", "[FINISH] QCConfigGridControl");
                }
            }
        }

        /// <summary>
        /// Copies the topmost selected value in each fillable column to the other selected cells of
        /// that column. Cells in columns that cannot be filled are deselected first. A column whose
        /// source value is empty shows a message and is skipped. Each remaining column is written
        /// as one batch for the navigator's group.
        /// </summary>
        internal void FillDown()
        {
            if (this.CanFillDown())
            {
                List<string> selectedColumns = new List<string>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in base.Selected.Cells)
                {
                    string name = cell.Column.PropertyDescriptor.Name;
                    if (!selectedColumns.Contains(name))
                    {
                        selectedColumns.Add(name);
                    }
                }
                List<string> fillableColumns = new List<string>();
                foreach (string selectedColumn in selectedColumns)
                {
                    if (this.IsEditableColumn(selectedColumn) && (selectedColumn != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName))
                    {
                        fillableColumns.Add(selectedColumn);
                    }
                }
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell selectedCell in base.Selected.Cells)
                {
                    string columnName = selectedCell.Column.PropertyDescriptor.Name;
                    if (!fillableColumns.Contains(columnName))
                    {
                        selectedCell.Selected = false;
                    }
                }
                List<Dictionary<short, NameValue>> columnUpdates = new List<Dictionary<short, NameValue>>();
                foreach (string columnKey in fillableColumns)
                {
                    List<Infragistics.Win.UltraWinGrid.UltraGridCell> columnCells = new List<Infragistics.Win.UltraWinGrid.UltraGridCell>();
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell columnCell in base.Selected.Cells)
                    {
                        string cellColumnKey = columnCell.Column.PropertyDescriptor.Name;
                        if ((cellColumnKey == columnKey) && !columnCells.Contains(columnCell))
                        {
                            columnCells.Add(columnCell);
                        }
                    }
                    // The source is the selected cell on the lowest visible index; cells on rows
                    // 3, 4 and 5 all take the row-3 value.
                    int visibleIndex = columnCells[0].Row.VisibleIndex;
                    Infragistics.Win.UltraWinGrid.UltraGridCell sourceCell = columnCells[0];
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell candidateCell in columnCells)
                    {
                        if (visibleIndex > candidateCell.Row.VisibleIndex)
                        {
                            visibleIndex = candidateCell.Row.VisibleIndex;
                            sourceCell = candidateCell;
                        }
                    }
                    object value = sourceCell.Value;
                    if (value is DBNull)
                    {
                        value = null;
                    }
                    if (value == null)
                    {
                        UiUtilities.ShowMessage(this, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ErrMsg_NullFillDown, MethodTableConfiguration.GetColumnCaption(QCSchemaConsts.QCSampleTableName, columnKey)), QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        int copyNumber = 1;
                        Dictionary<short, NameValue> updates = new Dictionary<short, NameValue>();
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridCell targetCell in columnCells)
                        {
                            if (!object.ReferenceEquals(targetCell, sourceCell) && this.IsEditable(targetCell))
                            {
                                DataRowView listObject = targetCell.Row.ListObject as DataRowView;
                                QCConfigDataSet.QCSampleRow row = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                                if (row != null)
                                {
                                    // Full names get numbered copies starting at 2 for each target
                                    // written. For example, "QC" over three targets gives "QC
                                    // (2)", "QC (3)" and "QC (4)". Short names never reach here,
                                    // because they were excluded above.
                                    if ((columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName) || (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FullName))
                                    {
                                        copyNumber++;
                                        StringBuilder builder = new StringBuilder(value.ToString());
                                        builder.AppendFormat(" ({0})", copyNumber);
                                        updates.Add(row.QCSampleID, new NameValue(columnKey, builder));
                                    }
                                    else
                                    {
                                        // An ISTD value that is not valid for a target row is
                                        // skipped for that row only.
                                        if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDTypeID)
                                        {
                                            if (this.ISTDTypeIDChecker(value, targetCell))
                                            {
                                                object singleValueName = this.ISTDConverter(value, targetCell);
                                                updates.Add(row.QCSampleID, new NameValue(columnKey, singleValueName));
                                            }
                                            continue;
                                        }
                                        updates.Add(row.QCSampleID, new NameValue(columnKey, value));
                                    }
                                }
                            }
                        }
                        if (updates.Count != 0)
                        {
                            columnUpdates.Add(updates);
                        }
                    }
                }
                try
                {
                    foreach (Dictionary<short, NameValue> columnUpdate in columnUpdates)
                    {
                        this.SetQCSmapleAttributes(this.m_navigator.GroupID, columnUpdate);
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// True when cells are selected, each selected column covers an unbroken run of visible
        /// rows, and at least one selected column can be filled. Rows 2, 3 and 4 pass, while 2 and
        /// 4 alone fail. Short name and the columns IsEditableColumn rejects do not count as
        /// fillable.
        /// </summary>
        internal bool CanFillDown()
        {
            if (base.Selected.Cells.Count == 0)
            {
                return false;
            }
            List<string> selectedColumns = new List<string>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in base.Selected.Cells)
            {
                string name = cell.Column.PropertyDescriptor.Name;
                if (!selectedColumns.Contains(name))
                {
                    selectedColumns.Add(name);
                }
            }
            if (selectedColumns.Count == 0)
            {
                return false;
            }
            foreach (string columnName in selectedColumns)
            {
                List<int> visibleIndexes = new List<int>();
                for (int i = 0; i < base.Selected.Cells.Count; i++)
                {
                    if ((base.Selected.Cells[i].Column.PropertyDescriptor.Name == columnName) && !visibleIndexes.Contains(base.Selected.Cells[i].Row.VisibleIndex))
                    {
                        visibleIndexes.Add(base.Selected.Cells[i].Row.VisibleIndex);
                    }
                }
                // After sorting, each distinct index must be exactly one more than the one before
                // it.
                visibleIndexes.Sort();
                for (int j = 0; j < (visibleIndexes.Count - 1); j++)
                {
                    if ((visibleIndexes[j] + 1) != visibleIndexes[j + 1])
                    {
                        return false;
                    }
                }
            }
            List<string> unfillableColumns = new List<string>();
            foreach (string selectedColumn in selectedColumns)
            {
                if (!this.IsEditableColumn(selectedColumn) || (selectedColumn == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName))
                {
                    unfillableColumns.Add(selectedColumn);
                }
            }
            return (selectedColumns.Count != unfillableColumns.Count);
        }

        /// <summary>
        /// Column-level test that looks at no row. Measured values, reference sample id and suffix
        /// cannot be filled; per-cell rules are applied later through IsEditable.
        /// </summary>
        private bool IsEditableColumn(string columnKey)
        {
            if (((columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FilterMeasuredValue) || (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.MainMeasuredValue)) || (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ReferenceSampleID))
            {
                return false;
            }
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the first editable cell of the column on each visible row and writes newValue to
        /// all of them in one batch for the navigator's group. ISTD text is checked and converted
        /// per row, and rows where it is invalid are skipped.
        /// </summary>
        private void HeaderClickFillDown(string columnName, object newValue)
        {
            List<Infragistics.Win.UltraWinGrid.UltraGridCell> editableCells = new List<Infragistics.Win.UltraWinGrid.UltraGridCell>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in base.Rows)
            {
                if (row.VisibleIndex >= 0)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
                    {
                        if ((cell.Column.PropertyDescriptor.Name == columnName) && this.IsEditable(cell))
                        {
                            editableCells.Add(cell);
                            break;
                        }
                    }
                }
            }
            if (editableCells.Count != 0)
            {
                if (newValue is DBNull)
                {
                    newValue = null;
                }
                Dictionary<short, NameValue> valueSet = new Dictionary<short, NameValue>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell editableCell in editableCells)
                {
                    DataRowView listObject = editableCell.Row.ListObject as DataRowView;
                    QCConfigDataSet.QCSampleRow row = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
                    if (row != null)
                    {
                        if (editableCell.Column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor)
                        {
                            if (this.ISTDTypeIDChecker(newValue, editableCell))
                            {
                                object singleValueName = this.ISTDConverter(newValue, editableCell);
                                valueSet.Add(row.QCSampleID, new NameValue(columnName, singleValueName));
                            }
                        }
                        else
                        {
                            valueSet.Add(row.QCSampleID, new NameValue(columnName, newValue));
                        }
                    }
                }
                if (valueSet.Count != 0)
                {
                    try
                    {
                        this.SetQCSmapleAttributes(this.m_navigator.GroupID, valueSet);
                    }
                    catch (Exception exception)
                    {
                        throw exception;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the flag and AOF columns to 45 pixels and auto-sizes the name, ISTD type, suffix
        /// and reference columns to their visible rows. The leftover width is split evenly over the
        /// other visible columns. All changes happen inside one BeginUpdate/EndUpdate pair.
        /// </summary>
        internal void SetColumnDefaultWidth()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnDefaultWidth", "[ENTER] QCConfigGridControl");
            try
            {
                base.BeginUpdate();
                if (base.DisplayLayout.Bands.Exists(QCSchemaConsts.QCSampleTableName))
                {
                    Infragistics.Win.UltraWinGrid.UltraGridBand band = base.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName];
                    int usedWidth = 0;
                    List<Infragistics.Win.UltraWinGrid.UltraGridColumn> sharedWidthColumns = new List<Infragistics.Win.UltraWinGrid.UltraGridColumn>();
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.FullName)
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.CountAsSample)
                            {
                                column.Width = CountAsSampleColSize;
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ShortName)
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.UseError2)
                            {
                                column.Width = UseError2ColSize;
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable2ndAOF)
                            {
                                column.Width = EnableAOFSize;
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Enable3rdAOF)
                            {
                                column.Width = EnableAOFSize;
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ISTDTypeID)
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.Suffix)
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                usedWidth += column.Width;
                            }
                            else if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.QCSample.ReferenceSampleID)
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                usedWidth += column.Width;
                            }
                            else
                            {
                                sharedWidthColumns.Add(column);
                            }
                        }
                    }
                    if (sharedWidthColumns.Count != 0)
                    {
                        // Besides the row-selector width, 2 more pixels are reserved.
                        int width = ((base.Size.Width - usedWidth) - RowSelectorWidth) - 2;
                        width /= sharedWidthColumns.Count;
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn sharedColumn in sharedWidthColumns)
                        {
                            sharedColumn.Width = width;
                        }
                    }
                }
            }
            finally
            {
                base.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - SetColumnDefaultWidth", "[FINISH] QCConfigGridControl");
            }
        }

        /// <summary>
        /// Appends save problems for the navigator's group to errorMessage. A failure heading comes
        /// once before the first problem. Then comes one line per non-ISTD row whose reference
        /// sample is missing, then one per non-ISTD row whose prep blank sample is not in the
        /// group. Nothing is appended when all references resolve.
        /// </summary>
        internal void ValidateSavedData(StringBuilder errorMessage)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ValidateSaveData", "[ENTER] QCConfigGridControl");
            short groupID = this.m_navigator.GroupID;
            string filterExpression = string.Format("GroupID = {0}", groupID);
            QCConfigDataSet.QCSampleRow[] sampleRows = (QCConfigDataSet.QCSampleRow[]) this.QCConfigDataSet.QCSample.Select(filterExpression);
            List<QCConfigDataSet.QCSampleRow> missingRefRows = new List<QCConfigDataSet.QCSampleRow>();
            missingRefRows.AddRange(GetLostRefSamples(groupID, sampleRows));
            bool headerWritten = false;
            foreach (QCConfigDataSet.QCSampleRow row in missingRefRows)
            {
                if (!headerWritten)
                {
                    errorMessage.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Err_FailSave + "\n", new object[0]);
                    headerWritten = true;
                }
                errorMessage.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Err_NoRefSample + "\n", row.ShortName);
            }
            missingRefRows.Clear();
            foreach (QCConfigDataSet.QCSampleRow sampleRow in sampleRows)
            {
                if (!sampleRow.IsPrepBlankSampleIDNull() && ((sampleRow.IsISTDFlagNull() || !sampleRow.ISTDFlag)))
                {
                    QCConfigDataSet.QCSampleRow prepBlankRow = this.QCConfigDataSet.QCSample.FindByQCSampleIDGroupID(sampleRow.PrepBlankSampleID, groupID);
                    if (prepBlankRow == null)
                    {
                        missingRefRows.Add(sampleRow);
                    }
                }
            }
            foreach (QCConfigDataSet.QCSampleRow missingRow in missingRefRows)
            {
                if (!headerWritten)
                {
                    errorMessage.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Err_FailSave + "\n", new object[0]);
                    headerWritten = true;
                }
                errorMessage.AppendFormat(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Err_NoPBSample + "\n", missingRow.ShortName);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ValidateSavedData", "[FINISH] QCConfigGridControl");
        }

        /// <summary>
        /// Returns the non-ISTD rows whose ReferenceSampleID matches no row of the same group
        /// within sampleRows, searching only that array. For example, a row referring to sample 7
        /// is returned when no row there has id 7.
        /// </summary>
        internal static QCConfigDataSet.QCSampleRow[] GetLostRefSamples(short groupId, QCConfigDataSet.QCSampleRow[] sampleRows)
        {
            List<QCConfigDataSet.QCSampleRow> lostRows = new List<QCConfigDataSet.QCSampleRow>();
            foreach (QCConfigDataSet.QCSampleRow row in sampleRows)
            {
                if (!row.IsReferenceSampleIDNull() && ((row.IsISTDFlagNull() || !row.ISTDFlag)))
                {
                    QCConfigDataSet.QCSampleRow refRow = null;
                    foreach (QCConfigDataSet.QCSampleRow otherRow in sampleRows)
                    {
                        if ((otherRow.QCSampleID == row.ReferenceSampleID) && (otherRow.GroupID == row.GroupID))
                        {
                            refRow = otherRow;
                            break;
                        }
                    }
                    if (refRow == null)
                    {
                        lostRows.Add(row);
                    }
                }
            }
            return lostRows.ToArray();
        }

        /// <summary>
        /// Setting it re-applies the filters, so ISTD rows appear or disappear at once.
        /// </summary>
        internal bool ShowISTDRow
        {
            get
            {
                return this.m_showISTD;
            }
            set
            {
                this.m_showISTD = value;
                this.RefreshFilters();
            }
        }
        
        /// <summary>
        /// Clears each band's sort, then marks ISTDFlag, ShortName and QCSampleID ascending where
        /// the band has them, inside one update batch.
        /// </summary>
        public override void ResetSort() 
        { 
            try { 
                this.BeginUpdate(); 
                foreach (UltraGridBand band in this.DisplayLayout.Bands) { 
                    band.ResetSortedColumns();
                    foreach (string column in defaultSortColumns) { 
                        if (band.Columns.Exists(column)) 
                        { band.Columns[column].SortIndicator = SortIndicator.Ascending; } 
                    } 
                } 
            } finally { 
                this.EndUpdate(); 
            } 
        }

        /// <summary>
        /// Refuses the list for cells IsEditable rejects. For ISTD columns the value list is
        /// rebuilt from the row's current choices each time it opens, so added or removed ISTD rows
        /// show up. A cell without a QCSampleRow gets no list.
        /// </summary>
        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e) {
            base.OnBeforeCellListDropDown(e);
            if (!IsEditable(e.Cell)) {
                e.Cancel = true;
                return;
            }

            if (e.Cell.Column.PropertyDescriptor is ISTDTypeIDPropertyDescriptor) {
                DataRowView view = (e.Cell.Row.ListObject as DataRowView);
                QCConfigDataSet.QCSampleRow row = (view != null) ? (view.Row as QCConfigDataSet.QCSampleRow) : null;
                if (row == null) {
                    e.Cancel = true;
                    return;
                }
                ValueList list = (e.Cell.Column.ValueList as ValueList);
                list.ValueListItems.Clear();
                object[] selections = this.GetSelectionsVerName(row);
                foreach (object selectionsVerName in selections) {
                    list.ValueListItems.Add(selectionsVerName);
                }
            }
        }

        /// <summary>
        /// An ISTD row is offered only the no-ISTD entry. Any other row gets that entry first, then
        /// one entry for each ISTD-flagged row in the whole table except itself, carrying that
        /// row's id and short name (empty when the name is null).
        /// </summary>
        private object[] GetSelectionsVerName(QCConfigDataSet.QCSampleRow sampleRow) {
            List<object> values = new List<object>();
            if (!sampleRow.IsISTDFlagNull() && sampleRow.ISTDFlag) {
                values.Add(new Value());
            }
            else {
                values.Add(new Value());
                foreach (QCConfigDataSet.QCSampleRow row in sampleRow.Table.Rows) {
                    if ((row.GroupID != sampleRow.GroupID) || (row.QCSampleID != sampleRow.QCSampleID)) {
                        if (!row.IsISTDFlagNull() && row.ISTDFlag) {
                            values.Add(new Value(row.QCSampleID, row.IsShortNameNull() ? string.Empty : row.ShortName));
                        }
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// False for cells not backed by a QCSampleRow.
        /// </summary>
        internal bool IsBasicSampleType(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            DataRowView listObject = cell.Row.ListObject as DataRowView;
            QCConfigDataSet.QCSampleRow sampleRow = (listObject == null) ? null : (listObject.Row as QCConfigDataSet.QCSampleRow);
            if (sampleRow == null)
            {
                return false;
            }
            return this.IsBasicSampleType(sampleRow);
        }

        /// <summary>
        /// A row is a basic type when its short name equals the name of any SampleType value; a
        /// null name never is.
        /// </summary>
        internal bool IsBasicSampleType(QCConfigDataSet.QCSampleRow sampleRow)
        {
            if (sampleRow.IsShortNameNull())
            {
                return false;
            }
            foreach (SampleType sampleType in Enum.GetValues(typeof(SampleType)))
            {
                if (sampleRow.ShortName == sampleType.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Item in the ISTD drop-down. The parameterless form is the no-ISTD choice with id -1, the
        /// id-and-name form stands for one ISTD row, and the error form carries only text.
        /// </summary>
        private class Value
        {
            private bool m_noIstd;
            private short m_sampleId;
            private string m_istdName;
            private string m_error;

            internal Value()
            {
                this.m_noIstd = true;
                this.m_sampleId = -1;
            }

            internal Value(short sampleId, string istdName)
            {
                this.m_sampleId = sampleId;
                this.m_istdName = istdName;
            }

            internal Value(string error)
            {
                this.m_error = error;
            }

            internal bool NoIstd
            {
                get
                {
                    return this.m_noIstd;
                }
            }

            internal short SampleId
            {
                get
                {
                    return this.m_sampleId;
                }
            }

            internal string ISTDName
            {
                get
                {
                    return this.m_istdName;
                }
            }

            /// <summary>
            /// Display text, checked in this order: no-ISTD text, error, ISTD name, then the id
            /// plus one in angle brackets. For example, id 4 with an empty name shows "&lt;5&gt;".
            /// </summary>
            public override string ToString()
            {
                if (this.m_noIstd)
                {
                    return QCTableConfiguration.CellTextNoIstd;
                }
                if ((this.m_error != null) && (0 < this.m_error.Length))
                {
                    return this.m_error;
                }
                if ((this.m_istdName != null) && (0 < this.m_istdName.Length))
                {
                    return this.m_istdName;
                }
                return string.Format("<{0}>", this.m_sampleId + 1);
            }
        }
        /// <summary>
        /// Signatures used to re-enter the public data operations through Invoke when they are
        /// called from another thread.
        /// </summary>
        private delegate object[] AddQCSampleCallBack();
        private delegate void CloseSampleCallBack();
        private delegate void DeleteQCSampleCallBack(List<QCConfigDataSet.QCSampleRow> delSamples);
        private delegate void OpenSampleCallBack(string fileName);
        private delegate void SaveQCSampleCallBack(string filName, bool isOverWrite);
        private delegate void SetQCGroupAttributeCallBack(string columneKey, object value);
        private delegate void SetQCSampleAttributeCallBack(short groupID, short[] sampleIDs, string columneKey, object value);
        private delegate void SetQCSampleAttributesCallBack(short groupID, Dictionary<short, NameValue> valueSet);
    }
}
