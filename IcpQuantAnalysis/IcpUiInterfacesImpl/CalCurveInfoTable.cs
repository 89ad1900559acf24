/*
 * Exposes the calibration-curve pane's grid to callers through ICalCurveInfoTable and IGrid. Each
 * member fetches the grid again from the UI state's main form and forwards the call to it. When
 * the grid is null, queries return null, false or 0 and commands do nothing. Each export writes
 * the file through an exporter or a SelectedExportTool, then tries to open the file with its
 * associated program, reporting failures through the UI state's exception message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;

using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.GUI;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
    /// CalCurveInfoTable 
	/// </summary>
	internal class CalCurveInfoTable : MarshalByRefObject, ICalCurveInfoTable, IGrid, IDisposable
	{
		/// <summary>
		/// Only state the table holds; every pane and grid reference is reached through it on
		/// demand, so the table follows whatever pane the main form holds at the time of each call.
		/// </summary>
		private UiStateImpl m_uiState;
		
		internal CalCurveInfoTable(UiStateImpl uiState)
		{
			m_uiState = uiState;
		}
		/// <summary>
		/// The finalizer has no body, and Dispose only calls GC.SuppressFinalize, so disposing
		/// releases nothing beyond removing the object from finalization.
		/// </summary>
		~CalCurveInfoTable()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Used only by Visible; unlike GridControl, callers of this property get no null check on
		/// the result.
		/// </summary>
		private CalCurve CalCurvePane
		{
			get { return m_uiState.MainForm.CalCurvePane; }
		}
		/// <summary>
		/// Re-read on every access rather than cached; the null checks in the IGrid members cover
		/// only the grid itself, not the main form or the pane along the way.
		/// </summary>
		private GridControlBase GridControl
		{
			get { return m_uiState.MainForm.CalCurvePane.CalCurveGrid; }
		}
        private IUiState IUiState
		{
			get { return m_uiState; }
		}
		/// <summary>
		/// Reads the pane's own flag, named CalCurveGidVisible as it stands, rather than checking
		/// the grid for null.
		/// </summary>
		public bool Visible 
		{
			get  { return this.CalCurvePane.CalCurveGidVisible; }
		}
		/// <summary>
		/// Always reports true, and the setter discards the value it is given.
		/// </summary>
		public bool SampleInfoTableVisible
		{
			get { return true; }
			set { }
		}
        #region IGridView Members

        bool IGrid.CanSelectedExport
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return false;
                return grid.CanSelectedExport;
            }
        }

        /// <summary>
        /// Exports only the sub-grid returned by GetSelectedGrid; when that is null nothing is
        /// written and nothing is opened. The tool is disposed when Show returns, before the file
        /// is opened.
        /// </summary>
        void IGrid.SelectedExportToExcel(string file)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return;

            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                using (SelectedExportTool tool = new SelectedExportTool(selectedGrid))
                {
                    tool.SetParameters(this.IUiState, file);
                    tool.Show(this.IUiState.MainFrame);
                }

                // open the exported excel file after export
                try
                {
                    SelectedExportExcelFileOpenHelper.Do(this.IUiState, file);
                }
                catch (Exception ex)
                {
                    // get the known exception(s)
                    Exception[] knownEx = UiUtilities.FindKnownExceptions(ex, new Type[] { typeof(System.Security.SecurityException), typeof(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException), typeof(Agilent.MassMelvavelmetry.UIException) });
                    // Every exception is rethrown. A message is shown first only when the chain
                    // contains a SecurityException, ApplicationCommandException or UIException, so
                    // other failures reach the caller with no dialog.
                    if ((knownEx != null) && (knownEx.Length > 0))
                    {
                        IUiState.ShowExceptionMessage(ex);
                    }
                    throw;
                }      
            }
        }

        /// <summary>
        /// Same flow as SelectedExportToExcel, but the delimiter goes to the tool. A failure to
        /// open the file is shown and swallowed here rather than rethrown.
        /// </summary>
        void IGrid.SelectedExportToText(string file, string delimiter)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return;

            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                using (SelectedExportTool tool = new SelectedExportTool(selectedGrid))
                {
                    tool.SetParameters(this.IUiState, file, delimiter);
                    tool.Show(this.IUiState.MainFrame);
                }

                // open the exported text file in default text file editor
                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    IUiState.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// Shorthand that always opens the file after export; call the two-argument overload with
        /// false to only write it.
        /// </summary>
        void IGrid.ExportToExcel(string file)
        {
            ((IGrid)this).ExportToExcel(file, true);
        }

        /// <summary>
        /// The exporter's using block ends before Process.Start, so the exporter is disposed before
        /// any attempt to open the file. With a null grid no file is written and nothing is opened.
        /// </summary>
        void IGrid.ExportToExcel(string file, bool openFile)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                using (GridExcelExporter exporter = new GridExcelExporter(file))
                {
                    exporter.Export(grid);
                }
                
                if (openFile)
                {
                    // open the exported file with it's associated editor
                    try
                    {
                        Process.Start(file);
                    }
                    catch (Exception ex)
                    {
                        // Errors from opening the file are reported and not rethrown, so a written
                        // export still counts as done.
                        IUiState.ShowExceptionMessage(ex);
                    }
                }
            }
        }

        void IGrid.ExportToText(string file, string delimiter)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                // Append is false, so an existing file is overwritten. Encoding.Default is the
                // system's default encoding. The exporter is disposed before the writer, and the
                // writer before the file is opened.
                using (StreamWriter sw = new StreamWriter(file, false, Encoding.Default))
                {
                    using (GridTextExporter exporter = new GridTextExporter(sw, delimiter))
                    {
                        exporter.Export(grid);
                    }
                }

                // open the exported text file in default text file editor
                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    IUiState.ShowExceptionMessage(ex);
                }
            }
        }

        void IGrid.ExportToXml(string file)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                // XmlTextWriter with Encoding.Unicode writes UTF-16 and overwrites any existing
                // file. The string "Quant" is handed to the exporter as given.
                using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.Unicode))
                {
                    writer.Formatting = Formatting.Indented;
                    using (GridXmlExporter exporter = new GridXmlExporter(writer, "Quant"))
                    {
                        exporter.Export(grid);
                    }
                }

                // open the exported file with it's associated editor    
                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    IUiState.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// Pass-through to the grid; null when no grid exists.
        /// </summary>
        string IGrid.GetColumnCaption(string bandName, string columnName)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return null;
            return grid.GetColumnCaption(bandName, columnName);
        }

        string[] IGrid.GetColumnNames(string bandName)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return null;
            return grid.GetColumnNames(bandName);
        }

        bool IGrid.IsColumnVisible(string bandName, string columnName)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return false;
            return grid.IsColumnVisible(bandName, columnName);
        }

        #region Context Menu on Header Support

        string IGrid.LastRawBandName
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return null;
                return grid.LastRawBandName;
            }
        }

        string IGrid.LastRawColumnName
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return null;
                return grid.LastRawColumnName;
            }
        }

        /// <summary>
        /// Combines the raw band and column names the grid last recorded for a header context menu.
        /// With no grid both raw names are null, and GetLogicalBandName returns null as well.
        /// </summary>
        string IGrid.LastLogicalBandName
        {
            get
            {
                IGrid self = this;
                return self.GetLogicalBandName(self.LastRawBandName, self.LastRawColumnName);
            }
        }

        /// <summary>
        /// Same pairing as LastLogicalBandName, but resolves the logical column name.
        /// </summary>
        string IGrid.LastLogicalColumnName
        {
            get
            {
                IGrid self = this;
                return self.GetLogicalColumnName(self.LastRawBandName, self.LastRawColumnName);
            }
        }

        string IGrid.GetLogicalBandName(string bandName, string columnName)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return null;
            return grid.GetLogicalBandName(bandName, columnName);
        }

        string IGrid.GetLogicalColumnName(string bandName, string columnName)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return null;
            return grid.GetLogicalColumnName(bandName, columnName);
        }

        void IGrid.LoadColumnSettings(string file)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.LoadColumnSettings(file);
            }
        }

        void IGrid.ResetColumns()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.ResetColumns();
            }
        }

        void IGrid.ResetSort()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.ResetSort();
            }
        }

        void IGrid.SaveColumnSettings(string file)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.SaveColumnSettings(file);
            }
        }

        bool IGrid.SupportsSaveLoadColumnSettings()
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return false;
            return grid.SupportsSaveLoadColumnSettings();
        }

        bool IGrid.SupportsConfigureColumnSettings()
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return false;
            return grid.SupportsConfigureColumnSettings();
        }

        void IGrid.HideColumn(string bandName, string columnName)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.HideColumn(bandName, columnName);
            }
        }

        void IGrid.ShowColumn(string bandName, string columnName, string columnNameAfter)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.ShowColumn(bandName, columnName, columnNameAfter);
            }
        }

        void IGrid.ShowColumnsDialog()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.ShowColumnsDialog();
            }
        }

        /// <summary>
        /// Deliberately empty: the number-format dialog is not offered for this grid, and the call
        /// has no effect.
        /// </summary>
        void IGrid.ShowNumberFormatDialog()
        {
        }

        void IGrid.Sort(string bandName, string columnName, bool ascending)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.Sort(bandName, columnName, ascending);
            }
        }

        #endregion


        #region Tree-like Support

        bool IGrid.CanExpandAll
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid != null)
                {
                    return grid.CanExpandAll;
                }
                return false;
            }
        }

        void IGrid.ExpandAll()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.ExpandAll();
            }
        }

        void IGrid.CollapseAll()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                grid.CollapseAll();
            }
        }

        #endregion

        
        #region Active Row Properties Support

        /// <summary>
        /// Band key of the active row; null when no row is active, even if a cell is active.
        /// </summary>
        string IGrid.ActiveBandName
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return null;

                if (grid.ActiveRow != null)
                {
                    return grid.ActiveRow.Band.Key;
                }
                return null;
            }
        }

        /// <summary>
        /// Taken from the active cell, not the active row, so this and ActiveBandName are read from
        /// different grid objects.
        /// </summary>
        string IGrid.ActiveColumnName
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return null;

                if (grid.ActiveCell != null)
                {
                    return grid.ActiveCell.Column.Key;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns false when there is no grid, when the layout has no band with that key, or when
        /// the band has no column with that key. Exists is tested before the band indexer, so
        /// unknown names yield false.
        /// </summary>
        public bool ColumnExists(string rawBandName, string rawColumnName)
        {           
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                // Need to check non-expanding band
                UltraGridBand band = grid.DisplayLayout.Bands.Exists(rawBandName) ? grid.DisplayLayout.Bands[rawBandName] : null;
                if (band == null) return false;
                return band.Columns.Exists(rawColumnName);
            }

            return false;
        }

        /// <summary>
        /// Wraps each selected UltraGridRow in a GridRow. Returns an empty array, never null, when
        /// there is no grid or no row is selected.
        /// </summary>
        public IGridRow[] GetSelectedRows()
        {
            List<IGridRow> rows = new List<IGridRow>();
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                foreach (UltraGridRow row in grid.Selected.Rows)
                {
                    rows.Add(new GridRow(row));
                }
            }
            return rows.ToArray();
        }

        #endregion


        #region Information Properties Retrieval

        /// <summary>
        /// The relation string goes to the grid unchanged; 0 when no grid exists.
        /// </summary>
        int IGrid.GetVisibleColumnCount(string relation)
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                return grid.GetVisibleColumnCount(relation);
            }
            return 0;
        }

        int IGrid.GetVisibleRowCount()
        {
            GridControlBase grid = this.GridControl;
            if (grid != null)
            {
                return grid.GetVisibleRowCount();
            }
            return 0;
        }

        #endregion

        #region Auto-fit Columns
        
        bool IGrid.CanAutoFitColumns
        {
            get
            {
                GridControlBase grid = this.GridControl;
                if (grid == null) return false;
                return grid.CanAutoFitColumns;
            }
        }

        /// <summary>
        /// forceAll is passed through unchanged; nothing happens when no grid exists.
        /// </summary>
        void IGrid.AutoFitColumns(bool forceAll)
        {
            GridControlBase grid = this.GridControl;
            if (grid == null) return;
            grid.AutoFitColumns(forceAll);
        }

        #endregion
        #endregion
    }
}
