/*
 * Adapts the QC configuration editor form and its grid control to the pane, grid, QC UI-state and
 * window-owner interfaces that callers use. Nearly every member reads the form's
 * QCConfigGridControl again on each call, returns a neutral value (null, false, 0, an empty string
 * or -135) when it is missing, and otherwise forwards the call unchanged. The QC sample file
 * operations wrap the grid call in paired verbose trace lines and refresh the form title after
 * open, close and save. Dialogs and the window handle are marshalled to the form's thread with
 * Control.Invoke when the caller is on another thread. Selected grid rows are handed out wrapped
 * in QCGridRow objects, so callers never touch the grid rows themselves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Infragistics.Win.UltraWinGrid;
    /// <summary>
    /// Helper class to handle UI state changes. 
    /// </summary>
    public sealed class QCConfigUIState : MarshalByRefObject, IDisposable, IQCConfigUIState, IPane, IGrid, IWin32Window
    {
        #region Fields

        // Log categories.
        const string CatBase = "QCConfigUIState";
        const string CatError = "[ERROR] QCConfigUIState";
        const string CatWarning = "[WARNING] QCConfigUIState";
        const string CatVerbose = "[VERBOSE] QCConfigUIState";
        /// <summary>
        /// CatEnter and CatFinish are the categories of the trace lines written at the start and in
        /// the finally block of each QC sample operation below.
        /// </summary>
        const string CatEnter = "[ENTER] QCConfigUIState";
        const string CatFinish = "[FINISH] QCConfigUIState";

        // Private members.
        private QCConfigEditor m_mainForm = null;   // Handle to main form.

        /// <summary>
        /// Fixed pane key set in the constructor; it is the lookup key passed to the form's toolbar
        /// manager in GetToolbar and GetToolbarIds.
        /// </summary>
        private string m_paneKey;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Main form.</param>
        public QCConfigUIState(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCConfigEditor form)
        {
            m_mainForm = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCConfigEditor) form;
            // The pane key never changes after this, so every toolbar lookup for this object uses
            // the "QCConfig" entry.
            m_paneKey = "QCConfig";
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~QCConfigUIState()
        {
            // The finalizer passes false so that only unmanaged cleanup would run; it is skipped
            // entirely once Dispose has called GC.SuppressFinalize.
            this.Dispose(false);
        }

        /// <summary>
        /// Release resouce held by this object.
        /// </summary>
        public void Dispose()
        {
            // Cleanup runs first, and finalization is suppressed only after it returns, so if
            // Dispose(true) throws, the finalizer still runs later.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Actual implementaiton to reclaim unmanaged / managed resource.
        /// </summary>
        /// <param name="disposing">True, we want to reclaim both unmanaged and managed resource. 
        /// False, we just want to reclaim unmanaged resource.</param>
        void Dispose(bool disposing)
        {
        }

        #endregion

        #region IPane Members

        /// <summary>
        /// Grid control.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                // The grid is read from the form on every access instead of being cached, so a
                // grid that the form replaces or clears is seen at once. This throws
                // NullReferenceException if the form reference is null.
                return m_mainForm.QCConfigGridControl;
            }
        }

        #endregion

        #region Status

        /// <summary>
        /// Gives internal callers the same single-group test as IQCConfigUIState.HasQCSample
        /// without going through the interface.
        /// </summary>
        internal Boolean HasQCSampleForClose
        {
            get
            {
                return this._HasQCSample;
            }
        }
        #endregion

        #region IPane Members

        /// <summary>
        /// Activate the UI.
        /// </summary>
        public void Activate()
        {
            // Only this member and a few others guard against a null form; most members below
            // dereference m_mainForm directly.
            if (m_mainForm == null)
                return;

            m_mainForm.Activate();
        }

        /// <summary>
        /// Gets whether copying is supported.
        /// </summary>
        public bool CanCopy
        {
            get
            {
                // A missing grid reports false, so a caller that checks CanCopy before Copy never
                // reaches a null grid.
                if (GridControl == null)
                    return false;

                return GridControl.CanCopy;
            }
        }

        /// <summary>
        /// Copies the grid selection to the clipboard. 
        /// </summary>
        /// <remarks>
        /// Check the <see cref="CanCopy"/> property before invoking this method. 
        /// </remarks>
        public void Copy()
        {
            // No null guard here: with no grid this throws NullReferenceException, which is why
            // the CanCopy check comes first.
            GridControl.Copy();
        }

        /// <summary>
        /// Gets whether deletion is supported.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if (GridControl == null)
                    return false;

                return GridControl.CanDelete;
            }
        }

        /// <summary>
        /// Deletes the selected rows.
        /// </summary>
        public void Delete()
        {
            // Like Copy, this has no null guard; callers should check CanDelete first.
            GridControl.Delete();
        }

        /// <summary>
        /// Gets whether paste is supported.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                if (GridControl == null)
                    return false;

                return GridControl.CanPaste;
            }
        }

        /// <summary>
        /// Pastes the content of the clipboard to the end of the grid. 
        /// </summary>
        /// <remarks>
        /// Check the <see cref="CanPaste"/> property before invoking this method. 
        /// </remarks>
        public void Paste()
        {
            // No null guard; callers should check CanPaste first, as the remarks above say.
            GridControl.Paste();
        }

        /// <summary>
        /// Gets whether printing is supported.
        /// </summary>
        public bool CanPrint
        {
            get
            {
                if (GridControl == null)
                    return false;

                return GridControl.CanPrint;
            }
        }

        /// <summary>
        /// Prints the document.
        /// </summary>
        /// <param name="displayDialog">Specifies whether to display a dialog.</param>
        public void Print(bool displayDialog)
        {
            // Print, PageSetup and PrintPreview forward straight to the grid without a null check,
            // so they assume CanPrint returned true.
            GridControl.Print(displayDialog);
        }

        /// <summary>
        /// Displays a dialog to allow the user to specify page attributes.
        /// </summary>
        public void PageSetup()
        {
            GridControl.PageSetup();
        }

        /// <summary>
        /// Displays a print preview.
        /// </summary>
        public void PrintPreview()
        {
            GridControl.DisplayPrintPreview();
        }

        /// <summary>
        /// Gets the specified toolbar.
        /// </summary>
        /// <param name="id">The toolbar Id.</param>
        /// <returns>The requested toolbar.</returns>
        public IToolbar GetToolbar(string id)
        {
            // The toolbar is looked up by the fixed pane key plus the requested id in the form's
            // toolbar manager.
            return m_mainForm.ToolbarsManager.GetToolbar(m_paneKey, id);
        }

        /// <summary>
        /// Gets a list of toolbar Ids available for this pane.
        /// </summary>
        /// <returns>An array of toolbar Ids.</returns>
        public string[] GetToolbarIds()
        {
            return m_mainForm.ToolbarsManager.GetToolbarIds(m_paneKey);
        }
        /// <summary>
        /// Gets or sets the pane's visibility.
        /// </summary>
        public bool Visible
        {
            get
            {
                // The pane always reports itself as visible, and the setter below ignores the
                // value it is given.
                return true;
            }
            set
            {
            }
        }

        #endregion

        #region IGrid Members

        string IGrid.ActiveBandName
        {
            get
            {
                // The grid is copied into a local so that the null check and the later reads all
                // use the same instance.
                GridControlBase grid = GridControl;

                if (grid == null)
                    return null;

                // The band name comes from the active row, so with no active row the result is
                // null even when the grid has bands.
                if (grid.ActiveRow != null)
                    return grid.ActiveRow.Band.Key;
                else
                    return null;
            }
        }

        string IGrid.ActiveColumnName
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return null;

                // Reports the key of the active cell's column; with no active cell the result is
                // null even if a row is active.
                if (grid.ActiveCell != null)
                    return grid.ActiveCell.Column.Key;
                else
                    return null;
            }
        }

        bool IGrid.CanExpandAll
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return false;

                return grid.CanExpandAll;
            }
        }

        bool IGrid.CanSelectedExport
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return false;

                return grid.CanSelectedExport;
            }
        }

        void IGrid.CollapseAll()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.CollapseAll();
        }

        void IGrid.ExpandAll()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.ExpandAll();
        }

        /// <summary>
        /// The one-argument overload always opens the exported file afterwards, by passing true for
        /// openFile.
        /// </summary>
        void IGrid.ExportToExcel(string file)
        {
            ((IGrid)this).ExportToExcel(file, true);
        }

        void IGrid.ExportToExcel(string file, bool openFile)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
            {
                // The exporter is disposed before the file is opened, so its output is finished
                // before another program reads it. Errors from the export itself are not caught
                // and reach the caller.
                using (GridExcelExporter exporter = new GridExcelExporter(file))
                {
                    exporter.Export(grid);
                }

                if (openFile)
                {
                    try
                    {
                        // Process.Start with a file path opens it in the program associated with
                        // its extension; any failure is shown to the user instead of being thrown.
                        Process.Start(file);
                    }
                    catch (Exception ex)
                    {
                        ((IQCConfigUIState)this).ShowMessage(ex);
                    }
                }
            }
        }

        void IGrid.ExportToText(string file, string delimiter)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
            {
                // The writer overwrites any existing file (append is false) and uses
                // Encoding.Default, the system's default code page; the nested usings close the
                // exporter and then the writer before the file is opened.
                using (StreamWriter streamWriter = new StreamWriter(file, false, Encoding.Default))
                {
                    using (GridTextExporter exporter = new GridTextExporter(streamWriter, delimiter))
                    {
                        exporter.Export(grid);
                    }
                }

                // Unlike the Excel export, the text export always opens the written file; there is
                // no option to skip it.
                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    ((IQCConfigUIState)this).ShowMessage(ex);
                }
            }
        }

        void IGrid.ExportToXml(string file)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
            {
                // The XML is written as indented UTF-16, since Encoding.Unicode is UTF-16.
                using (XmlTextWriter xmlWriter = new XmlTextWriter(file, Encoding.Unicode))
                {
                    xmlWriter.Formatting = Formatting.Indented;

                    // The string "Quant" is passed to the exporter as given; the writer is closed
                    // only after the exporter has been disposed.
                    using (GridXmlExporter exporter = new GridXmlExporter(xmlWriter, "Quant"))
                    {
                        exporter.Export(grid);
                    }
                }

                try
                {
                    // As with the text export, the XML file is always opened afterwards, and
                    // failures to open it are reported to the user.
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    ((IQCConfigUIState)this).ShowMessage(ex);
                }
            }
        }

        /// <summary>
        /// This and the next three lookups return null when there is no grid, so callers must
        /// handle null rather than an empty result.
        /// </summary>
        string IGrid.GetColumnCaption(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return null;

            return grid.GetColumnCaption(bandName, columnName);
        }

        string[] IGrid.GetColumnNames(string bandName)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return null;

            return grid.GetColumnNames(bandName);
        }

        string IGrid.GetLogicalBandName(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return null;

            return grid.GetLogicalBandName(bandName, columnName);
        }

        string IGrid.GetLogicalColumnName(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return null;

            return grid.GetLogicalColumnName(bandName, columnName);
        }

        void IGrid.HideColumn(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.HideColumn(bandName, columnName);
        }

        bool IGrid.IsColumnVisible(string bandName, string columnName)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return false;

            return grid.IsColumnVisible(bandName, columnName);
        }

        string IGrid.LastLogicalBandName
        {
            get
            {
                IGrid self = this;
                // Resolves the last raw band and column through GetLogicalBandName. With no grid,
                // each raw name is null and the final lookup returns null too.
                return self.GetLogicalBandName(self.LastRawBandName, self.LastRawColumnName);
            }
        }

        string IGrid.LastLogicalColumnName
        {
            get
            {
                IGrid self = this;
                // Uses the same raw band and column pair as LastLogicalBandName, but maps it to
                // the logical column name.
                return self.GetLogicalColumnName(self.LastRawBandName, self.LastRawColumnName);
            }
        }

        string IGrid.LastRawBandName
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return null;

                return grid.LastRawBandName;
            }
        }

        string IGrid.LastRawColumnName
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return null;

                return grid.LastRawColumnName;
            }
        }

        void IGrid.LoadColumnSettings(string file)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.LoadColumnSettings(file);
        }

        void IGrid.ResetColumns()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.ResetColumns();
        }

        void IGrid.ResetSort()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.ResetSort();
        }

        void IGrid.SaveColumnSettings(string file)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.SaveColumnSettings(file);
        }

        void IGrid.SelectedExportToExcel(string file)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return;
            // The export works on the grid that GetSelectedGrid returns rather than the full grid;
            // if that returns null, nothing is written or opened.
            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                // An ExportTool is built on the selected grid and shown before the export runs, in
                // the same order as the text export below.
                ExportTool et = new ExportTool(selectedGrid);
                et.Show();

                // The file is written from the selected grid only, and the exporter is disposed
                // before the file is opened.
                using (GridExcelExporter exporter = new GridExcelExporter(file))
                {
                    exporter.Export(selectedGrid);
                }

                // Like the full export, a failure to open the written file is reported to the user
                // instead of being thrown.
                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    ((IQCConfigUIState)this).ShowMessage(ex);
                }
            }
        }

        void IGrid.SelectedExportToText(string file, string delimiter)
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return;

            // With no selected grid the method returns without writing, so the target file is left
            // untouched.
            GridControlBase selectedGrid = grid.GetSelectedGrid();
            if (selectedGrid != null)
            {
                // Dont remove the instantiation.
                ExportTool et = new ExportTool(selectedGrid);
                et.Show();

                // Same encoding and overwrite rules as the full text export, but applied to the
                // selected grid.
                using (StreamWriter streamWriter = new StreamWriter(file, false, Encoding.Default))
                {
                    using (GridTextExporter exporter = new GridTextExporter(streamWriter, delimiter))
                    {
                        exporter.Export(selectedGrid);
                    }
                }

                try
                {
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    ((IQCConfigUIState)this).ShowMessage(ex);
                }
            }
        }

        void IGrid.ShowColumn(string bandName, string columnName, string columnNameAfter)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.ShowColumn(bandName, columnName, columnNameAfter);
        }

        void IGrid.ShowColumnsDialog()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.ShowColumnsDialog();
        }

        /// <summary>
        /// Show number format dialog.
        /// </summary>
        public void ShowNumberFormatDialog()
        {
            // Always throws, so callers must not offer the number format dialog for this pane.
            throw new NotSupportedException("ShowNumberFormatDialog() is not supported.");
        }

        void IGrid.Sort(string bandName, string columnName, bool ascending)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.Sort(bandName, columnName, ascending);
        }

        bool IGrid.SupportsSaveLoadColumnSettings()
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return false;

            return grid.SupportsSaveLoadColumnSettings();
        }

        bool IGrid.SupportsConfigureColumnSettings()
        {
            GridControlBase grid = GridControl;

            if (grid == null)
                return false;

            // This answers with the grid's save/load capability, so
            // SupportsConfigureColumnSettings and SupportsSaveLoadColumnSettings always return the
            // same value.
            return grid.SupportsSaveLoadColumnSettings();
        }

        bool IGrid.CanAutoFitColumns
        {
            get
            {
                GridControlBase grid = GridControl;

                if (grid == null)
                    return false;

                return grid.CanAutoFitColumns;
            }
        }

        void IGrid.AutoFitColumns(bool forceAll)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                grid.AutoFitColumns(forceAll);
        }

        public bool ColumnExists(string rawBandName, string rawColumnName)
        {
            GridControlBase grid = GridControl;
            if (grid != null)
            {
                // Exists is checked before the indexer because indexing a band key that is not
                // there would fail; a missing band yields false.
                UltraGridBand band = (grid.DisplayLayout.Bands.Exists(rawBandName)) ? grid.DisplayLayout.Bands[rawBandName] : null;
                if (band == null)
                    return false;
                return band.Columns.Exists(rawColumnName);
            }
            return false;
        }

        /// <summary>
        /// Gets the rows that are selected in the grid.
        /// </summary>
        /// <returns>An array of selected rows.</returns>
        public IGridRow[] GetSelectedRows()
        {
            // Starts from an empty list, so the result is an empty array, never null, when there
            // is no grid or no selected rows.
            var rv = new List<IGridRow>();

            GridControlBase grid = GridControl;

            if (grid != null)
            {
                // Each selected grid row is wrapped in its own QCGridRow, so callers see only band
                // names and cell values.
                foreach (UltraGridRow row in grid.Selected.Rows)
                    rv.Add(new QCGridRow(row));
            }

            return rv.ToArray();
        }

        int IGrid.GetVisibleColumnCount(string relation)
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                return grid.GetVisibleColumnCount(relation);

            // With no grid, both visible-count queries return 0.
            return 0;
        }

        int IGrid.GetVisibleRowCount()
        {
            GridControlBase grid = GridControl;

            if (grid != null)
                return grid.GetVisibleRowCount();

            return 0;
        }

        #endregion

        #region IQCConfigUIState Members

        /// <summary>
        /// Delegate type used to pass ShowDialogImpl to Control.Invoke, which needs a delegate
        /// whose signature matches the target.
        /// </summary>
        private delegate DialogResult ShowDialogMethod(Form form);

        DialogResult IQCConfigUIState.ShowDialog(Form dialogForm)
        {
            // InvokeRequired is true when the caller is not on the thread that created the form;
            // the dialog then has to be shown on the form's thread.
            if (m_mainForm.InvokeRequired)
            {
                ShowDialogMethod showDialog = new ShowDialogMethod(this.ShowDialogImpl);

                // Invoke blocks until the dialog closes on the form's thread and returns the
                // result boxed as an object, which is then unboxed to DialogResult.
                return (DialogResult)m_mainForm.Invoke(showDialog, new object[] { dialogForm });
            }
            else
            {
                // On the form's own thread the dialog is shown at once, owned by the main form;
                // this path does not restore a minimized form the way ShowDialogImpl does.
                return dialogForm.ShowDialog(m_mainForm);
            }
        }

        private DialogResult ShowDialogImpl(Form form)
        {
            // A minimized owner is restored first so that the modal dialog is shown with its owner
            // visible.
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }

            return form.ShowDialog(m_mainForm);
        }

        private delegate DialogResult ShowCommonDialogMethod(CommonDialog dialog);

        /// <summary>
        /// Same thread rules as the Form overload above, but for common dialogs such as file or
        /// print dialogs.
        /// </summary>
        DialogResult IQCConfigUIState.ShowDialog(CommonDialog dialog)
        {
            if (m_mainForm.InvokeRequired)
            {
                ShowCommonDialogMethod showDialog = new ShowCommonDialogMethod(this.ShowCommonDialogImpl);

                // The common dialog is shown on the form's thread through ShowCommonDialogImpl,
                // which also restores a minimized form.
                return (DialogResult)m_mainForm.Invoke(showDialog, new object[] { dialog });
            }
            else
            {
                return dialog.ShowDialog(m_mainForm);
            }
        }

        private DialogResult ShowCommonDialogImpl(CommonDialog dialog)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }

            return dialog.ShowDialog(m_mainForm);
        }

        DialogResult IQCConfigUIState.ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The message path restores a minimized form but does not marshal to the form's
            // thread, so it runs on the calling thread.
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }

            // The message box is owned by the main form, and its result is passed back to the
            // caller.
            return UiUtilities.ShowMessage(m_mainForm, message, caption, buttons, icon);
        }

        void IQCConfigUIState.ShowMessage(Exception e)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }

            // The export methods above use this overload to report failures from Process.Start.
            UiUtilities.ShowExceptionMessage(m_mainForm, e);
        }
        #endregion

        #region IDispatchUIState Members

        public void CloseMainForm()
        {
            // Close goes through the form's normal closing sequence.
            m_mainForm.Close();
        }

        public short CurrentGroupId
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                {
                    // Returns -135 both when there is no grid and when the grid has no sample
                    // navigator, so callers cannot tell these two cases apart.
                    return -135;
                }

                if (m_mainForm.QCConfigGridControl.SampleNavigator != null)
                {
                    return m_mainForm.QCConfigGridControl.SampleNavigator.GroupID;
                }

                // Reached only when the grid exists but has no sample navigator.
                return -135;
            }
        }

        public short CurrentQCSampleId
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                {
                    return -135;
                }

                if (m_mainForm.QCConfigGridControl.SampleNavigator != null)
                {
                    // Uses the same -135 value and guards as CurrentGroupId, but reads the
                    // navigator's sample id.
                    return m_mainForm.QCConfigGridControl.SampleNavigator.SampleID;
                }

                return -135;
            }
        }

        public void EditSample()
        {
            // No null guard: this throws if the form has no grid, so callers should check
            // CanEditSample first.
            m_mainForm.QCConfigGridControl.ShowEditSampleDialog();
        }

        public bool CanEditSample
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                {
                    return false;
                }

                return m_mainForm.QCConfigGridControl.CanEditSample;
            }
        }

        public bool CanFillDown
        {
            get
            {
                // Both the form and its grid are checked here, so a form that has not been set
                // reports false instead of throwing.
                if (m_mainForm == null ||
                    m_mainForm.QCConfigGridControl == null)
                    return false;

                return m_mainForm.QCConfigGridControl.CanFillDown();
            }
        }

        public void FillDown()
        {
            if (m_mainForm == null ||
                    m_mainForm.QCConfigGridControl == null)
                return;
            m_mainForm.QCConfigGridControl.FillDown();
        }
        #endregion

        #region IDispatchUIState QC Sample members

        bool IQCConfigUIState.IsQCSampleDirty
        {
            get
            {
                // The && stops early, so a missing grid counts as not dirty.
                return ((m_mainForm.QCConfigGridControl != null) && m_mainForm.QCConfigGridControl.IsQCsmapleDirty);
            }
        }

        bool IQCConfigUIState.HasQCSample
        {
            // True only when the data set holds exactly one QC group row; see _HasQCSample.
            get { return _HasQCSample; }
        }

        string IQCConfigUIState.QCSampleFileName
        {
            get
            {
                // With no grid the file name is an empty string, not null.
                if (m_mainForm.QCConfigGridControl == null)
                    return string.Empty;

                return m_mainForm.QCConfigGridControl.CurrentFilePath;
            }
        }

        void IQCConfigUIState.OpenQCSample(string fileName)
        {
            try
            {
                // Entry and exit are traced only when ts.TraceVerbose is true; the exit line is in
                // finally, so it is written even on an early return or an exception.
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - QCSampleOpen", CatEnter);

                if (m_mainForm.QCConfigGridControl == null)
                    return;
                m_mainForm.QCConfigGridControl.QCSampleOpen(fileName);
                // The title is refreshed only after the open succeeds; if QCSampleOpen throws, the
                // title keeps its old value.
                m_mainForm.UpdateTitle();
            }
            catch (Exception e)
            {
                // The caught exception is thrown again, so the caller still sees it; only the
                // finally trace runs in between.
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - QCSampleOpen", CatFinish);
            }
        }

        void IQCConfigUIState.CloseQCSample()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - CloseQCSample", CatEnter);

                if (m_mainForm.QCConfigGridControl == null)
                    return;

                m_mainForm.QCConfigGridControl.QCSampleClose();
                m_mainForm.UpdateTitle();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - CloseQCSample", CatFinish);
            }
        }

        void IQCConfigUIState.SaveQCSample()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SaveQCSample", CatEnter);

                if (m_mainForm.QCConfigGridControl == null)
                    return;
                // Save passes an empty name and true, where SaveQCSampleAs passes the given name
                // and false; the title is refreshed afterwards in both cases.
                m_mainForm.QCConfigGridControl.QCSampleSave(string.Empty, true);
                m_mainForm.UpdateTitle();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveQCSample", CatFinish);
            }
        }

        void IQCConfigUIState.SaveQCSampleAs(string fileName)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SaveQCSampleAs", CatEnter);

                if (m_mainForm.QCConfigGridControl == null)
                    return;
                // The caller's file name is passed through unchanged, with false as the second
                // argument.
                m_mainForm.QCConfigGridControl.QCSampleSave(fileName, false);
                m_mainForm.UpdateTitle();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveQCSampleAs", CatFinish);
            }
        }

        void IQCConfigUIState.ValidateSavedData(StringBuilder errorMessage)
        {
            // Both the form and the grid are checked, so with either one missing the error builder
            // is left unchanged.
            if (m_mainForm == null || m_mainForm.QCConfigGridControl == null)
                return;

            m_mainForm.QCConfigGridControl.ValidateSavedData(errorMessage);
        }

        void IQCConfigUIState.AddQCSample()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - AddQCSample", CatEnter);
                if (m_mainForm.QCConfigGridControl == null)
                    return;

                // AddQCSample returns an object array whose first two entries are the group id and
                // the sample id, in that order.
                object[] groupAndSample = m_mainForm.QCConfigGridControl.AddQCSample();
                // Each entry is unboxed straight to short, which only succeeds if it was boxed as
                // a short; any other boxed type throws InvalidCastException, which the catch below
                // throws again.
                m_mainForm.QCConfigGridControl.ShowEditSampleDialog((short)groupAndSample[0], (short)groupAndSample[1]);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - AddQCSample", CatFinish);
            }
        }

        bool IQCConfigUIState.CanAddQCSmaple
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return false;

                return m_mainForm.QCConfigGridControl.CanAddQCSample;
            }
        }

        void IQCConfigUIState.RemoveQCSample()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - RemoveQCSample", CatEnter);

                if (m_mainForm.QCConfigGridControl == null)
                    return;
                // Unlike open, close and save, adding and removing a sample do not refresh the
                // form title.
                m_mainForm.QCConfigGridControl.RemoveQCSample();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - RemoveQCSample", CatFinish);
            }
        }

        bool IQCConfigUIState.CanRemoveQCSample
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return false;

                return m_mainForm.QCConfigGridControl.CanRemoveQCSample;
            }
        }

        string IQCConfigUIState.QCSampleTitle
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return string.Empty;

                return m_mainForm.QCConfigGridControl.QCSampleTitle;

            }
            set
            {
                try
                {
                    if (m_mainForm.QCConfigGridControl == null)
                        return;

                    // The title is stored by setting the QC group's Title attribute; with no grid
                    // the value is dropped without any error.
                    m_mainForm.QCConfigGridControl.SetQCGroupAttribute(QCSchema.QCGroup.Title, value);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        string IQCConfigUIState.QCSampleComment
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return string.Empty;

                return m_mainForm.QCConfigGridControl.QCSampleComment;
            }
            set
            {
                try
                {
                    if (m_mainForm.QCConfigGridControl == null)
                        return;

                    m_mainForm.QCConfigGridControl.SetQCGroupAttribute(QCSchema.QCGroup.Comment, value);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        void IQCConfigUIState.ProcessTabKey()
        {
            if (m_mainForm == null)
                return;

            // Always passes true to the form's tab-key handler.
            m_mainForm.QCProcessTabKey(true);
        }

        void IQCConfigUIState.ShowHeaderDialog(IQCConfigUIState uiState)
        {
            if (m_mainForm == null || m_mainForm.QCConfigGridControl == null)
                return;

            m_mainForm.QCConfigGridControl.ShowHeaderDialog(uiState);
        }

        bool IQCConfigUIState.ShowISTDRow
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return false;


                return m_mainForm.QCConfigGridControl.ShowISTDRow;

            }

            set
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return;

                // With no grid the new value is dropped, and the getter then reports false.
                m_mainForm.QCConfigGridControl.ShowISTDRow = value;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Counts the rows of the QCGroup table: one row means a sample is loaded, while zero rows
        /// or two or more rows report false. With no grid it also reports false.
        /// </summary>
        private bool _HasQCSample
        {
            get
            {
                if (m_mainForm.QCConfigGridControl == null)
                    return false;

                QCConfigDataSet configDataSet = m_mainForm.QCConfigGridControl.QCConfigDataSet;
                // Select() with no filter returns every row of the table, which is then treated as
                // an array of typed group rows.
                QCConfigDataSet.QCGroupRow[] groupRows = (configDataSet.QCGroup.Select() as QCConfigDataSet.QCGroupRow[]);
                // For example, a data set with two group rows gives Length 2, so the result is
                // false.
                return (groupRows.Length == 1);
            }
        }
        #endregion

        #region IWin32Window Members

        /// <summary>
        /// Delegate type used to read the form's handle through Control.Invoke.
        /// </summary>
        private delegate IntPtr GetHandle();

        IntPtr IWin32Window.Handle
        {
            get
            {
                QCConfigEditor control = m_mainForm;

                // Reading Control.Handle from another thread is a cross-thread control access, so
                // the read is sent to the form's thread when InvokeRequired is true.
                if (control.InvokeRequired)
                {
                    GetHandle deleg = new GetHandle(this._GetHandle);
                    // Invoke runs _GetHandle on the form's thread and returns the handle boxed as
                    // an object.
                    return (IntPtr)control.Invoke(deleg);
                }
                else
                {
                    return m_mainForm.Handle;
                }
            }
        }

        /// <summary>
        /// Target of the marshalled call; runs on the form's thread, where reading Handle is
        /// allowed.
        /// </summary>
        private IntPtr _GetHandle()
        {
            return m_mainForm.Handle;
        }

        #endregion
    }

    /// <summary>
    /// Represents a row in the grid.
    /// </summary>
    public sealed class QCGridRow : System.MarshalByRefObject, IGridRow
    {
        /// <summary>
        /// The wrapped grid row, set once in the constructor and never changed; as a
        /// MarshalByRefObject, this wrapper is passed across application domains by reference.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridRow m_row;

        /// <summary>
        /// Initializes a new instance of the GridRow class.
        /// </summary>
        /// <param name="row">The UltraGridRow that this GridRow references.</param>
        internal QCGridRow(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
            m_row = row;
        }

        string IGridRow.BandName
        {
            get
            {
                return m_row.Band.Key;
            }
        }

        /// <summary>
        /// Looks up the column by name in the row's own band, then reads that row's value for it.
        /// </summary>
        object IGridRow.this[string columnName]
        {
            get
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand band = m_row.Band;
                // The column is looked up in the band each time this is called, so it reflects the
                // band's current columns.
                Infragistics.Win.UltraWinGrid.UltraGridColumn column = band.Columns[columnName];

                // The raw cell value object is returned as it is.
                return m_row.GetCellValue(column);
            }
        }
    }
}
