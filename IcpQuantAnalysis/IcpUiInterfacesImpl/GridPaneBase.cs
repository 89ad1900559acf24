using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base class for panes that contain a grid
    /// </summary>
    public abstract class GridPaneBase : PaneBase, IGrid
    {
        /// <summary>
        /// Gets the grid control.
        /// </summary>
        /// <value>The grid control.</value>
        protected abstract GridControlBase GridControl { get; }

        /// <summary>
        /// The internal constructor keeps derivation of this pane limited to its own assembly.
        /// </summary>
        internal GridPaneBase(UiStateImpl uiState, string paneKey) : base(uiState, paneKey)
        {
        }

        #region properties

        /// <summary>
        /// Gets the IUiState.
        /// </summary>
        /// <value>The IUiState.</value>
        private IUiState IUiState { get { return UIState; } }

        #endregion

        #region PaneBase members

        /// <summary>
        /// Gets a value indicating whether this instance can copy.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can copy; otherwise, <c>false</c>.
        /// </value>
        public override bool CanCopy
        {
            get
            {
                // GridControl is read once into a local, so the null check and the use apply to
                // the same instance. This pattern repeats in every member below.
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanCopy;
            }
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        public override void Copy()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            grid.Copy();
        }

        /// <summary>
        /// Gets a value indicating whether this instance can delete.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can delete; otherwise, <c>false</c>.
        /// </value>
        public override bool CanDelete
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanDelete;
            }
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public override void Delete()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            grid.Delete();
        }

        /// <summary>
        /// Gets a value indicating whether this instance can paste.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can paste; otherwise, <c>false</c>.
        /// </value>
        public override bool CanPaste
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanPaste;
            }
        }

        /// <summary>
        /// Pastes this instance.
        /// </summary>
        public override void Paste()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            grid.Paste();
        }

        /// <summary>
        /// Gets a value indicating whether this instance can print.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can print; otherwise, <c>false</c>.
        /// </value>
        public override bool CanPrint
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanPrint;
            }
        }

        /// <summary>
        /// Pages the setup.
        /// </summary>
        public override void PageSetup()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            GridControl.PageSetup();
        }

        /// <summary>
        /// Prints the specified display dialog.
        /// </summary>
        /// <param name="displayDialog">if set to <c>true</c> [display dialog].</param>
        public override void Print(bool displayDialog)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            grid.Print(displayDialog);
        }

        /// <summary>
        /// Prints the preview.
        /// </summary>
        public override void PrintPreview()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            grid.DisplayPrintPreview();
        }
        #endregion

        #region IGrid members

        /// <summary>
        /// Determines whether this instance can export selected values.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can export selected values; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.CanSelectedExport
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanSelectedExport;
            }
        }

        /// <summary>
        /// Exports to an Excel file the selected rows for the specified file and optionally opens the newly created file.
        /// </summary>
        /// <param name="file">The file.</param>
        void IGrid.SelectedExportToExcel(string file)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;

            // When the grid yields no selected sub-grid, nothing is written and no file is opened.
            // The call then returns silently, without an error.
            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                using (SelectedExportTool et = new SelectedExportTool(selectedGrid))
                {
                    et.SetParameters(IUiState, file);

                    // The export happens inside this call on the selected copy of the grid, not on
                    // the displayed grid.
                    et.Show(IUiState.MainFrame);     
                }
                
                // The open step runs only after the using block has disposed the export tool, so
                // the workbook is complete before another program reads it.
                try
                {
                    SelectedExportExcelFileOpenHelper.Do(IUiState, file);
                }
                catch(Exception exp)
                {
                    // The exception and its inner exceptions are searched, so a known type wrapped
                    // inside another exception still counts as known.
                    Exception[] knownExp = UiUtilities.FindKnownExceptions(exp, new Type[]{typeof(SecurityException), 
                                                                                           typeof(ApplicationCommandException),
                                                                                           typeof(UIException)});

                    if (knownExp != null && knownExp.Length > 0)
                    {
                        IUiState.ShowExceptionMessage(exp);
                    }
                    // Every failure from opening the workbook is rethrown. Only those with a
                    // SecurityException, ApplicationCommandException or UIException somewhere in
                    // the chain are also shown to the user first; any other exception reaches the
                    // caller without a message here.
                    throw;
                }
            }
        }

        /// <summary>
        /// Exports to a text file the selected rows for the specified file with the specified delimeter.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="delimiter">The delimiter.</param>
        void IGrid.SelectedExportToText(string file, string delimiter)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;

            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                using (SelectedExportTool et = new SelectedExportTool(selectedGrid))
                {
                    et.SetParameters(this.IUiState, file, delimiter);

                    et.Show(IUiState.MainFrame);
                }
                // Unlike the selected Excel export, a failure to open the text file is only shown
                // and never rethrown, so the caller sees the export as successful.
                try
                {
                    Process.Start(file);
                }
                catch(Exception exp)
                {
                    IUiState.ShowExceptionMessage(exp);
                }
            }
        }

        /// <summary>
        /// Export to an Excel file the entire grid the specified file and also opens the newly created file.
        /// </summary>
        /// <param name="file">The file.</param>
        void IGrid.ExportToExcel(string file)
        {
            ((IGrid)this).ExportToExcel(file, true);
        }

        /// <summary>
        /// Exports to an Excel file the entire grid
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="openFile">if set to <c>true</c> [open file].</param>
        void IGrid.ExportToExcel(string file, bool openFile)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;

            // Disposing the exporter ends the write. The optional open below must stay after this
            // block, or the file could still be incomplete or locked.
            using (GridExcelExporter gee = new GridExcelExporter(file))
            {
                gee.Export(grid);
            }

            // With openFile false the file is only written. Callers that export without showing
            // the result rely on this path.
            if(openFile)
            {
                try
                {
                    Process.Start(file);
                }
                catch(Exception exp)
                {
                    IUiState.ShowExceptionMessage(exp);
                }
            }
        }

        /// <summary>
        /// Exports to a text file the entire grid the specified file with the specified delimiter.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="delimiter">The delimiter.</param>
        void IGrid.ExportToText(string file, string delimiter)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;

            /*** CAUTION: ***
             * StreamWriter is supposed to use UTF-8 encoding w/o byte-order-mark (BOM) by default but is instead using
             * ASCII encoding w/o any characters that ASCII encoding can't handle (translated to '?').
             * 
             * To avoid that behavior, always supply encoding explicitly, as the object gets disposed/closed we
             * don't have to properly close it first.
             * 
             * Without it, an exported Quant Results file fails for a chinese compound name
             */
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.Default))
            {
                // The exporter is disposed before the writer, so its output is flushed into the
                // stream before the file is closed. Process.Start below therefore opens a complete
                // file.
                using (GridTextExporter gte = new GridTextExporter(sw, delimiter))
                {
                    gte.Export(grid);
                }
            }

            // The file is opened only after both using blocks have closed it, and this method
            // always opens it. Open errors are shown to the user, not thrown.
            try
            {
                Process.Start(file);
            }
            catch(Exception exp)
            {
                IUiState.ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// Exports to an XML file the entire grid.   Grid data is written to a nested XML structure that can serve as a schema, guidelines of gathered data, reportbody, and reportfooter
        /// </summary>
        /// <remarks>
        /// <include file='Docs/Export.xml' path='docs/Export/Schema/*'></include>
        /// <include file='Docs/Export.xml' path='docs/Export/Guidelines/*'></include>
        /// <include file='Docs/Export.xml' path='docs/Export/ReportBody/*'></include>
        /// <include file='Docs/Export.xml' path='docs/Export/ReportFooter/*'></include>
        /// </remarks>
        /// <param name="file">The file.</param>
        void IGrid.ExportToXml(string file)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;

            /***
             * Quick note on usage of the ByteOrderMark
             * < http://en.wikipedia.org/wiki/Byte_order_mark >
             * - Compatibility Warnings:
             * Should software that does not support Unicode, or is not prepared to use a BOM, 
             * encounter a file that begins with the bytes 0xEF,0xBB,0xBF, it can decode the bytes as the ISO-8859-1 character set:
             */
            using(XmlTextWriter xmlTextWriter = new XmlTextWriter(file, Encoding.Unicode))
            {
                // Indentation only affects layout. Any reader of the export has to tolerate the
                // added whitespace between elements.
                xmlTextWriter.Formatting = Formatting.Indented;

                // "Quant" is handed to the exporter as a fixed name for every grid, whichever pane
                // is exporting.
                using (GridXmlExporter gxe = new GridXmlExporter(xmlTextWriter, "Quant"))
                {
                    gxe.Export(grid);
                }
            }

            // The XmlTextWriter has been disposed at this point, so the UTF-16 file is closed
            // before it is opened.
            try
            {
                Process.Start(file);
            }
            catch(Exception exp)
            {
                IUiState.ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// Gets the column caption for the specified band and column name.
        /// </summary>
        /// <param name="bandName">The band name.</param>
        /// <param name="columnName">The column name.</param>
        /// <returns></returns>
        string IGrid.GetColumnCaption(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;
            // With no grid, lookup members return null, counts return 0 and capability checks
            // return false. Commands such as Hide, Sort or Expand become no-ops.
            if (grid == null) return null;
            return grid.GetColumnCaption(bandName, columnName);
        }

        /// <summary>
        /// Gets the column names for the specified band.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <returns></returns>
        string[] IGrid.GetColumnNames(string bandName)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return null;
            return grid.GetColumnNames(bandName);
        }

        /// <summary>
        /// Determines whether the specified band and column are visible.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>
        /// 	<c>true</c> if the specified band/column is visible; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.IsColumnVisible(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return false;
            return grid.IsColumnVisible(bandName, columnName);
        }

        /// <summary>
        /// Gets the name of the band of the last cell clicked on.
        /// </summary>
        /// <value>The name of the band.</value>
        string IGrid.LastRawBandName
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return null;
                return grid.LastRawBandName;
            }
        }

        /// <summary>
        /// Gets the name of the column of the last cell clicked on.
        /// </summary>
        /// <value>The name of the column.</value>
        string IGrid.LastRawColumnName
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return null;
                return grid.LastRawColumnName;
            }
        }

        /// <summary>
        /// Gets the name of the band of the last cell clicked on.
        /// </summary>
        /// <value>The name of the band.</value>
        string IGrid.LastLogicalBandName
        {
            get
            {
                IGrid grid = this;
                // The logical band is derived from both raw names of the last clicked cell, so a
                // single raw column can map to a different band for sorting.
                return grid.GetLogicalBandName(grid.LastRawBandName, grid.LastRawColumnName);
            }
        }

        /// <summary>
        /// Gets the name of the column of the last cell clicked on.
        /// </summary>
        /// <value>The name of the column.</value>
        string IGrid.LastLogicalColumnName
        {
            get
            {
                IGrid grid = this;
                // This is the same derivation as the logical band: both raw names go through the
                // grid's mapping, and the result is null when there is no grid.
                return grid.GetLogicalColumnName(grid.LastRawBandName, grid.LastRawColumnName);
            }
        }

        /// <summary>
        /// Gets the name of the band to use when sorting.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        string IGrid.GetLogicalBandName(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return null;
            return grid.GetLogicalBandName(bandName, columnName);
        }

        /// <summary>
        /// Gets the name of the column to use when sorting.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        string IGrid.GetLogicalColumnName(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return null;
            return grid.GetLogicalColumnName(bandName, columnName);
        }

        /// <summary>
        /// Loads the column settings from the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        void IGrid.LoadColumnSettings(string file)
        {
            GridControlBase grid = GridControl;
            // Loading silently does nothing when there is no grid, so no error reaches the caller
            // for a missing file in that case.
            if (grid != null) grid.LoadColumnSettings(file);
        }

        /// <summary>
        /// Resets the columns.
        /// </summary>
        void IGrid.ResetColumns()
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.ResetColumns();
        }

        /// <summary>
        /// Resets the grid control to its pristine state.
        /// </summary>
        void IGrid.ResetSort()
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.ResetSort();
        }

        /// <summary>
        /// Saves the column settings to the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        void IGrid.SaveColumnSettings(string file)
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.SaveColumnSettings(file);
        }

        /// <summary>
        /// Determines whether [is support save/load column settings].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is support save/load column settings]; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.SupportsSaveLoadColumnSettings()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return false;
            return grid.SupportsSaveLoadColumnSettings();
        }

        /// <summary>
        /// Determines whether [is support configure column settings].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is support configure column settings]; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.SupportsConfigureColumnSettings()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return false;
            return grid.SupportsConfigureColumnSettings();
        }

        /// <summary>
        /// Hides the column.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        void IGrid.HideColumn(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.HideColumn(bandName, columnName);
        }

        /// <summary>
        /// Shows the column before the specified column name.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="columnNameAfter">The column name after.</param>
        void IGrid.ShowColumn(string bandName, string columnName, string columnNameAfter)
        {
            GridControlBase grid = GridControl;
            // columnNameAfter names the column that the shown column is placed before.
            if (grid != null) grid.ShowColumn(bandName, columnName, columnNameAfter);
        }

        /// <summary>
        /// Shows the column dialog.
        /// </summary>
        void IGrid.ShowColumnsDialog()
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.ShowColumnsDialog();
        }

        /// <summary>
        /// Shows the number format dialog.
        /// </summary>
        void IGrid.ShowNumberFormatDialog()
        {
        }

        /// <summary>
        /// Sort the entire band at once by the specified column.
        /// </summary>
        /// <param name="bandName">Name of the band.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="ascending">true to sort ascending</param>
        void IGrid.Sort(string bandName, string columnName, bool ascending)
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.Sort(bandName, columnName, ascending);
        }

        /// <summary>
        /// Determines whether this instance can expand all.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can expand all; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.CanExpandAll
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return false;
                return grid.CanExpandAll;
            }
        }

        /// <summary>
        /// Expands all rows in all bands.
        /// </summary>
        void IGrid.ExpandAll()
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.ExpandAll();
        }

        /// <summary>
        /// Collapses all rows in all bands.
        /// </summary>
        void IGrid.CollapseAll()
        {
            GridControlBase grid = GridControl;
            if (grid != null) grid.CollapseAll();
        }

        /// <summary>
        /// Gets the name of the active band, or null if no band is active.
        /// </summary>
        /// <value>The name of the active band.</value>
        string IGrid.ActiveBandName
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return null;
                // The band comes from the active row and the column comes from the active cell.
                // Either one can be null on its own, so callers must not assume they describe the
                // same cell.
                return (grid.ActiveRow != null) ? grid.ActiveRow.Band.Key : null;
            }
        }

        /// <summary>
        /// Gets the name of the active column, or null if no column is active.
        /// </summary>
        /// <value>The name of the active column.</value>
        string IGrid.ActiveColumnName
        {
            get
            {
                GridControlBase grid = GridControl;
                if (grid == null) return null;
                return (grid.ActiveCell != null) ? grid.ActiveCell.Column.Key : null;
            }
        }

        /// <summary>
        /// Determines whether the specified banand column exist.
        /// </summary>
        /// <param name="rawBandName">Raw name of the band.</param>
        /// <param name="rawColumnName">Raw name of the column.</param>
        /// <returns>
        /// 	<c>true</c> if the specified band/column exist; otherwise, <c>false</c>.
        /// </returns>
        public bool ColumnExists(string rawBandName, string rawColumnName)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return false;
            // Existence is checked before indexing, so an unknown band name gives false rather
            // than an exception from the band collection.
            var band = (grid.DisplayLayout.Bands.Exists(rawBandName)) ? grid.DisplayLayout.Bands[rawBandName] : null;
            return (band != null) ? band.Columns.Exists(rawColumnName) : false;
        }

        /// <summary>
        /// Gets a list of the selected rows.
        /// </summary>
        /// <returns></returns>
        public IGridRow[] GetSelectedRows()
        {
            // The list is created before the grid check, so the result is never null. With no grid
            // or no selection it is an empty array.
            List<IGridRow> rows = new List<IGridRow>();
            GridControlBase grid = GridControl;
            if (grid != null)
            {
                foreach (UltraGridRow row in grid.Selected.Rows)
                {
                    // Each selected row is wrapped in a new GridRow at call time, so the array is
                    // a snapshot. Later changes to the selection do not alter it.
                    rows.Add(new GridRow(row));
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Gets the visible column count.
        /// </summary>
        /// <param name="relation">The relation.</param>
        /// <returns></returns>
        int IGrid.GetVisibleColumnCount(string relation)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return 0;
            return grid.GetVisibleColumnCount(relation);
        }

        /// <summary>
        /// Gets the visible row count.
        /// </summary>
        /// <returns></returns>
        int IGrid.GetVisibleRowCount()
        {
            GridControlBase grid = GridControl;
            if (grid == null) return 0;
            return grid.GetVisibleRowCount();
        }

        /// <summary>
        /// Determines whether this instance can auto fit columns.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can auto fit columns; otherwise, <c>false</c>.
        /// </returns>
        bool IGrid.CanAutoFitColumns
        {
            get
            {
                GridControlBase grid = GridControl;
                // A missing grid reports false, so auto-fit stays disabled until a grid exists.
                return (grid != null) ? grid.CanAutoFitColumns : false;
            }
        }

        /// <summary>
        /// Autoes the fit the columns for all (forced) or just the active band(not-forced).
        /// </summary>
        /// <param name="forceAll">if set to <c>true</c> [force all].</param>
        void IGrid.AutoFitColumns(bool forceAll)
        {
            GridControlBase grid = GridControl;
            if (grid == null) return;
            // With forceAll true every band is fitted; with false only the active band is fitted.
            grid.AutoFitColumns(forceAll);
        }

        #endregion
    }
}
