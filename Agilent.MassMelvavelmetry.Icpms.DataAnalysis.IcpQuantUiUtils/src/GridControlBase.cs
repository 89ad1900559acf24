namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using Agilent.MassMelvavelmetry;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    /// <summary>
    /// Grid
    /// </summary>
    public class GridControlBase : CoreGridControl
    {
        #region Constants

        // Trace Category
        private const string CatBase = "GridControlBase";
        private const string CatError = "[ERROR] GridControlBase";
        private const string CatEnter = "[Enter]GridControlBase";
        private const string CatFinish = "[Finish]GridControlBase";

        #endregion Constants

        #region Bindings

        private bool m_suspendBindings;

        /// <summary>The grid's bindings are held back (SuspendBindings) while a command changes its data.</summary>
        public bool IsSuspendBindings
        {
            get { return m_suspendBindings; }
        }

        /// <summary>
        /// Holds back every currency manager of the grid's binding context. The context holds its
        /// managers behind weak references on .NET and directly under Mono.
        /// </summary>
        protected void SuspendBindings()
        {
            if (m_suspendBindings)
                return;
            m_suspendBindings = true;
            foreach (System.Collections.DictionaryEntry entry in this.BindingContext)
            {
                WeakReference weakRef = entry.Value as WeakReference;
                System.Windows.Forms.CurrencyManager mgr = (weakRef == null ? entry.Value : (weakRef.IsAlive ? weakRef.Target : null)) as System.Windows.Forms.CurrencyManager;
                if (mgr != null)
                    mgr.SuspendBinding();
            }
        }

        protected void ResumeBindings()
        {
            foreach (System.Collections.DictionaryEntry entry in this.BindingContext)
            {
                WeakReference weakRef = entry.Value as WeakReference;
                System.Windows.Forms.CurrencyManager mgr = (weakRef == null ? entry.Value : (weakRef.IsAlive ? weakRef.Target : null)) as System.Windows.Forms.CurrencyManager;
                if (mgr != null)
                    mgr.ResumeBinding();
            }
            m_suspendBindings = false;
        }

        #endregion Bindings

        #region Overrides

        /// <summary>
        /// Default Behaviors for the Grid, including both look-and-feel and functionality
        /// </summary>
        public override void SetDefaultBehavior()
        {
            // Base defaults are applied first so that the font, padding and header style set below
            // override them.
            base.SetDefaultBehavior();
            this.Font = new System.Drawing.Font(this.Font.Name, (float)GridConfiguration.GridFontSize);

            int cellPadding = GridConfiguration.CellPadding;
            // A negative padding from configuration leaves the base padding and row heights
            // unchanged.
            if (0 <= cellPadding)
            {
                this.DisplayLayout.Override.CellPadding = cellPadding;
                // The minimum row height must fit the font, both paddings and a 2-pixel margin.
                // For example, font height 13 and padding 2 give 13 + 2 + 4 = 19.
                this.DisplayLayout.Override.MinRowHeight = this.Font.Height + 2 + (cellPadding * 2);
                // The default row height is one pixel taller than the minimum, so the default
                // always satisfies the MinRowHeight constraint.
                this.DisplayLayout.Override.DefaultRowHeight = this.Font.Height + 2 + (cellPadding * 2) + 1;
            }

            string headerStyle = GridConfiguration.HeaderStyle;
            if (null != headerStyle)
            {
                // Enum.Parse throws on a configured name that is not a HeaderStyle member. That is
                // traced and the base header style is kept, rather than failing grid setup.
                try
                {
                    HeaderStyle style = (HeaderStyle)Enum.Parse(typeof(HeaderStyle), headerStyle);
                    this.DisplayLayout.Override.HeaderStyle = style;
                }
                catch (Exception exp)
                {
                    Trace.WriteLineIf(ts.TraceError, exp, CatError);
                }
            }
        }

        /// <summary>
        /// Prints Grid
        /// </summary>
        /// <param name="displayPrintDialog">Display Print Dialog or not.</param>
        public override void Print(bool displayPrintDialog)
        {
            PrintUtils.PrintGrid(displayPrintDialog, this);
        }

        /// <summary>
        /// Displays Print Preview Dialog.
        /// </summary>
        public override void DisplayPrintPreview()
        {
            PrintUtils.PrintPreviewGrid(this);
        }

        /// <summary>
        /// Displays PageSetup Dialog.
        /// </summary>
        public override void PageSetup()
        {
            PrintUtils.PageSetup(this);
        }

        #endregion Overrides

        #region Protected Overrides

        /// <summary>
        /// This event is generated when data error occurs. This event gives us a chance to
        /// clarify the error condition and advise user what to do to correct the error.
        /// </summary>
        /// <param name="e">Cell Data Error Event Arguments</param>
        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            // The edited cell reverts to its previous value whatever the column type.
            e.RestoreOriginalValue = true;
            if (null != this.ActiveCell)
            {
                // Numeric and value-list columns replace the grid's own error event with a
                // specific warning. Other columns still raise the default error event.
                if (GridConfigBase.IsNumericType(this.ActiveCell.Column.DataType))
                {
                    e.RaiseErrorEvent = false;

                    UiUtilities.ShowMessage(
                        this,
                        Resources.Msg_PleaseEnterValidNumber,
                        null,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else if (null != this.ActiveCell.Column.ValueList)
                {
                    e.RaiseErrorEvent = false;

                    UiUtilities.ShowMessage(
                        this,
                        Resources.Msg_PleaseSelectAValue,
                        null,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Gets the tooltip text of inner controls from configuration file.
        /// </summary>
        /// <param name="bandKey">Band key</param>
        /// <param name="columnKey">Column key</param>
        /// <returns>The tooltip text.</returns>
        protected override string _GetToolTipTextFromConfig(string bandKey, string columnKey)
        {
            // The "___" prefix is passed unchanged as the first lookup key for every band and
            // column tooltip.
            return GridConfiguration.GetColumnTooltipText("___", bandKey, columnKey);
        }

        #endregion Protected Overrides

        #region  Helpers

        /// <summary>
        /// Get Selected grid
        /// </summary>
        /// <returns>grid</returns>
        public virtual GridControlBase GetSelectedGrid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetSelectedGrid", CatEnter);
                GridControlBase selectedGrid = new GridControlBase();

                // First create a DataTable.
                DataTable dt = new DataTable("SelectedDataTable");

                // Then get all selected cells.
                List<UltraGridCell> selectedCells = new List<UltraGridCell>();
                // Cell selection takes precedence over row selection. Selected rows are used only
                // when no individual cells are selected.
                if (0 < this.Selected.Cells.Count)
                {
                    foreach (UltraGridCell cell in this.Selected.Cells)
                    {
                        if (false == cell.Column.Hidden)
                        {
                            selectedCells.Add(cell);
                        }
                    }
                }
                else if (0 < this.Selected.Rows.Count)
                {
                    foreach (UltraGridRow row in this.Selected.Rows)
                    {
                        foreach (UltraGridCell cell in row.Cells)
                        {
                            if (false == cell.Column.Hidden)
                            {
                                selectedCells.Add(cell);
                            }
                        }
                    }
                }

                // If no Cells selected, we'll not continue.
                Debug.Assert(selectedCells.Count != 0);
                // The assert only fires in debug builds. Release builds return the empty grid
                // instead.
                if (0 == selectedCells.Count)
                {
                    return selectedGrid;
                }

                // Build all selected rows and SelectedRows.
                // Handle the following scenario: The DataTable in grid is TreeMode, and user select some cells
                // on which are duplicated. In this case, we should just copy the TOP-level parent rows.
                Dictionary<int, Dictionary<string, UltraGridCell>> allRows = new Dictionary<int, Dictionary<string, UltraGridCell>>();
                // Both trackers start from the first selected cell, then are widened by the loop
                // below so the two together bound the visible indices of all selected cells.
                int minVisibleRowIndex = selectedCells[0].Row.VisibleIndex;
                int maxVisibleRowIndex =  selectedCells[0].Row.VisibleIndex;
                foreach (UltraGridCell cell in selectedCells)
                {
                    int visibleRowIndex = cell.Row.VisibleIndex;
                    if (allRows.ContainsKey(visibleRowIndex))
                    {
                        allRows[visibleRowIndex].Add(cell.Column.PropertyDescriptor.Name, cell);
                    }
                    else
                    {
                        Dictionary<string, UltraGridCell> cells = new Dictionary<string, UltraGridCell>();
                        cells.Add(cell.Column.PropertyDescriptor.Name, cell);
                        allRows.Add(visibleRowIndex, cells);
                    }

                    // Get minVisibleRowIndex & maxVisibleRowIndex for building DataTable.
                    if (minVisibleRowIndex < visibleRowIndex)
                    {
                        minVisibleRowIndex = visibleRowIndex;
                    }
                    if (maxVisibleRowIndex > visibleRowIndex)
                    {
                        maxVisibleRowIndex = visibleRowIndex;
                    }
                }

                // Get the order index list with header caption.
                SortedDictionary<int, string> cols = new SortedDictionary<int, string>();
                var targetCols = new Dictionary<string, UltraGridColumn>();
                foreach (UltraGridCell cell in selectedCells)
                {
                    if (cell.Column.Hidden)
                    {
                        continue;
                    }

                    string colName = cell.Column.PropertyDescriptor.Name;
                    // A column appears once in the table however many of its cells are selected.
                    if (!targetCols.ContainsKey(colName))
                    {
                        targetCols.Add(colName, cell.Column);
                        cols.Add(cell.Column.Header.VisiblePositionWithinBand, colName);
                    }
                }

                // Create columns for the DataTable.
                foreach (string colName in cols.Values)
                {
                    DataColumn drCol = new DataColumn(colName, typeof(string));
                    drCol.Caption = targetCols[colName].Header.Caption;
                    dt.Columns.Add(drCol);
                }

                // Add rows into the DataTable.
                for (int i = maxVisibleRowIndex; i <= minVisibleRowIndex; i++)
                {
                    DataRow dr = dt.NewRow();
                    int columnIndex = 0;

                    UltraGridCell cell = null;
                    string columnText = string.Empty;
                    foreach (string colName in cols.Values)
                    {
                        Dictionary<string, UltraGridCell> rowCells;
                        cell = null;
                        if (allRows.TryGetValue(i, out rowCells))
                        {
                            rowCells.TryGetValue(colName, out cell);
                        }

                        if (("_Outlier_Summary_" == colName) ||
                            ("_SQOutlier_Summary_" == colName))
                        {
                            // Outlier summary text is read with Exporting set, so the cell yields
                            // its export text. The finally block restores the flag even if reading
                            // throws.
                            try
                            {
                                this.Exporting = true;
                                columnText = cell == null ? string.Empty : cell.Text;
                            }
                            finally
                            {
                                this.Exporting = false;
                            }
                        }
                        else
                        {
                            columnText = cell == null ? string.Empty : cell.Text;
                        }

                        dr[columnIndex] = columnText;
                        columnIndex++;
                    }

                    dt.Rows.Add(dr);
                }

                // The plain grid built from the table is the fallback result when group headers
                // cannot be reproduced.
                selectedGrid.DataSource = dt;

                // Get all target columns' Href band.
                Dictionary<string, UltraGridGroup> hrefBands = new Dictionary<string, UltraGridGroup>();
                bool hrefBandsExist = true;
                foreach (string key in targetCols.Keys)
                {
                    UltraGridGroup hrefBand = targetCols[key].Group;
                    hrefBands.Add(key, hrefBand);

                    // Groups are copied only if every selected column belongs to a group. One
                    // ungrouped column stops the search, and the flat grid is returned.
                    if (hrefBand == null)
                    {
                        hrefBandsExist = false;
                        break;
                    }
                }

                // The DataTable is only one level. 
                if (hrefBandsExist && (1 == selectedGrid.DisplayLayout.Bands.Count))
                {
                    UltraGridBand band = selectedGrid.DisplayLayout.Bands[0];
                    band.Groups.Clear();
                    band.Hidden = false;
                    band.HeaderVisible = false;
                    band.Layout.ViewStyle = ViewStyle.SingleBand;

                    // Add Columns.
                    foreach(System.Data.DataColumn col in dt.Columns)
                    {
                        band.Columns.Add(col.ColumnName, col.Caption);
                    }

                    // Add groups. It shows the Href grouping information.
                    foreach (UltraGridColumn col in band.Columns)
                    {
                        if (hrefBands.ContainsKey(col.Key))
                        {
                            UltraGridGroup hrefBand = hrefBands[col.Key];

                            // Several columns can share a group, so each group is added only once,
                            // by key.
                            if (!band.Groups.Exists(hrefBand.Key))
                            {
                                band.Groups.Add(hrefBand.Key, hrefBand.Header.Caption);
                            }

                            col.Group = band.Groups[hrefBand.Key];
                        }
                    }

                    foreach (UltraGridGroup g in band.Groups)
                    {
                        g.Hidden = false;
                    }
                    band.GroupHeadersVisible = true;

                    // The configured band is serialized into a fresh grid before its data source
                    // is bound, so the copied groups and captions are applied to the bound
                    // columns.
                    GridControlBase newGrid = new GridControlBase();
                    newGrid.DisplayLayout.BandsSerializer.Add(band);
                    newGrid.DataSource = dt;                    
                    newGrid.DisplayLayout.Bands[0].Layout.ViewStyle = ViewStyle.SingleBand;

                    return newGrid;
                }

                return selectedGrid;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetSelectedGrid", CatFinish);
            }
        }

        /// <summary>
        /// Get visible column count of the whole child grid control.
        /// </summary>
        /// <returns>
        /// visible column count of child grid depend on the "relation" of mostly the outer band's column,
        /// which is useful for determing Vendor OR Customer Style
        /// which is child/volatile, displaying batchReview, peakreview or outlier
        /// which is the grid under nonTree mode
        /// </returns>
        /// <param name="relation">
        /// The relation argument is passed for "one level mode" grid
        /// </param>
        public virtual int GetVisibleColumnCount(string relation)
        {
            // Derived grids must override this. Calling the base version always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get visible row count of the whole gird control.
        /// </summary>
        /// <returns>visible row count</returns>
        public virtual int GetVisibleRowCount()
        {
            int allowedExportRowCount = 0;
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                // A negative VisibleIndex marks a row that is not shown, so it is not counted.
                if (row.VisibleIndex >= 0)
                {
                    // A group-by row counts as its visible children, not as one row.
                    if (row is UltraGridGroupByRow)
                    {
                        allowedExportRowCount += GetChildRowsCountInGroup(row);
                    }
                    else
                    {
                        allowedExportRowCount++;
                    }
                }
            }

            return allowedExportRowCount;
        }

        /// <summary>
        /// Get grouped certain row's child row count
        /// </summary>
        /// <param name="groupRow">The certain group row</param>
        /// <returns>child row count</returns>
        private int GetChildRowsCountInGroup(UltraGridRow groupRow)
        {
            int allowedExportRowCount = 0;
            if (null == groupRow)
            {
                return allowedExportRowCount;
            }

            // Only the first child band of a group row is counted. A group without child bands or
            // rows counts as zero.
            if (null == groupRow.ChildBands || 0 == groupRow.ChildBands.Count)
            {
                return allowedExportRowCount;
            }

            var childRows = groupRow.ChildBands[0].Rows;
            if (null == childRows || 0 == childRows.Count)
            {
                return allowedExportRowCount;
            }

            foreach (UltraGridRow childRow in childRows)
            {
                if (childRow.VisibleIndex >= 0)
                {
                    allowedExportRowCount++;
                }
            }

            return allowedExportRowCount;
        }

        #endregion
    }
}
