/*
 * Exposes the grid control hosted by an SQ basic parameters dialog through the grid, pane and
 * window interfaces used elsewhere in the UI. Most members read the dialog's current grid control
 * through one private property. When there is no grid control they return null, false or zero, or
 * do nothing; otherwise they forward the call. Export members write a file through a grid exporter
 * and then try to open it with the shell, reporting a failure to open through the shared UI state.
 * The pane key fixed in the constructor selects this pane's toolbars, and the window handle is
 * read on the dialog's thread when needed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using System.Security;
using System.Xml;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  /// <summary>
  /// SQ Basic Parameter grid pane for an SQ basic parameters editor.
  /// </summary>
  internal sealed class SqBasicParameter : MarshalByRefObject, ISQBasicParameter {
    /// <summary>
    /// Shared UI state, used to show exception messages, to supply the main frame as owner for the
    /// selected-export tool and to reach the main form's toolbars manager.
    /// </summary>
    private UiStateImpl m_uiState;
    /// <summary>
    /// Dialog that owns the grid. Activate tests it for null, while the fill-down, SQ file and
    /// window handle members use it directly.
    /// </summary>
    private SQBasicParametersDialog m_dlg;
    /// <summary>
    /// Passed to the toolbars manager so that GetToolbar and GetToolbarIds work only with this
    /// pane's toolbars.
    /// </summary>
    private string m_paneKey;

    internal SqBasicParameter(UiStateImpl uiState, SQBasicParametersDialog dlg) {
      m_uiState = uiState;
      m_dlg = dlg;
      m_paneKey = "SQBasicParameter";
    }

    ~SqBasicParameter() {
    }

    /// <summary>
    /// Only takes this object off the finalization queue. The dialog and UI state it refers to are
    /// not disposed here.
    /// </summary>
    public void Dispose() {
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Asked of the dialog on every read rather than cached, so each member sees whatever grid the
    /// dialog exposes at that moment. The grid members copy it to a local, so the null test and the
    /// call use the same instance.
    /// </summary>
    private GridControlBase GridControl {
      get {
        return m_dlg.GridControl;
      }
    }

    #region IGrid Members

    /// <summary>
    /// Null when there is no grid control or no active row; otherwise the key of the band holding
    /// the active row.
    /// </summary>
    string IGrid.ActiveBandName {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return null;
        }

        if (currentControl.ActiveRow !=null) {
          return currentControl.ActiveRow.Band.Key;
        }
        return null;
      }
    }

    /// <summary>
    /// Null when there is no grid control or no active cell; otherwise the key of the active cell's
    /// column.
    /// </summary>
    string IGrid.ActiveColumnName {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return null;
        } 
        
        if (currentControl.ActiveCell != null) {
          return currentControl.ActiveCell.Column.Key;
        }
        return null;
      }
    }

    bool IGrid.CanExpandAll {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return false;
        }
        return currentControl.CanExpandAll;
      }
    }

    bool IGrid.CanSelectedExport {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return false;
        }
        return currentControl.CanSelectedExport;
      }
    }

    void IGrid.CollapseAll() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.CollapseAll();
      }
    }

    void IGrid.ExpandAll() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.ExpandAll();
      }
    }

    /// <summary>
    /// Delegates with openFile set to true, so the workbook is always opened after export.
    /// </summary>
    void IGrid.ExportToExcel(string file) {
      ((IGrid)this).ExportToExcel(file, true);
    }

    /// <summary>
    /// The exporter is disposed before the file is handed to the shell, so its output is finished
    /// first. An error while exporting propagates to the caller. An error while opening the file is
    /// only shown to the user.
    /// </summary>
    void IGrid.ExportToExcel(string file, bool openFile) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        using (GridExcelExporter exporter = new GridExcelExporter(file)) {
          exporter.Export(currentControl);
        }
        if (openFile) {
          try {
            Process.Start(file);
          }
          catch(Exception exception) {
            ((IUiState)m_uiState).ShowExceptionMessage(exception);
          }
        }
      }
    }

    /// <summary>
    /// The file is overwritten, because append is false, and written in the system default
    /// encoding. Both the exporter and the writer are disposed before the file is opened. Unlike
    /// the Excel export, this always tries to open the result.
    /// </summary>
    void IGrid.ExportToText(string file, string delimiter) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        using (StreamWriter writer = new StreamWriter(file, false, Encoding.Default)) {
          using (GridTextExporter exporter = new GridTextExporter(writer, delimiter)) {
            exporter.Export(currentControl);
          }
        }
        try {
          Process.Start(file);
        }
        catch (Exception exception) {
          ((IUiState)m_uiState).ShowExceptionMessage(exception);
        }
      }
    }

    /// <summary>
    /// Writes indented UTF-16 XML and passes the fixed name "Quant" to the exporter. The writer is
    /// closed by its using block before the file is opened.
    /// </summary>
    void IGrid.ExportToXml(string file) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.Unicode)) {
          writer.Formatting = Formatting.Indented;
          using (GridXmlExporter exporter = new GridXmlExporter(writer, "Quant")) {
            exporter.Export(currentControl);
          }
        }
        try {
          Process.Start(file);
        }
        catch (Exception exception) {
          ((IUiState)m_uiState).ShowExceptionMessage(exception);
        }
      }
    }

    string IGrid.GetColumnCaption(string bandName, string columnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return null;
      }
      return currentControl.GetColumnCaption(bandName, columnName);
    }

    /// <summary>
    /// Returns null, not an empty array, when there is no grid control. Callers must test for null.
    /// </summary>
    string[] IGrid.GetColumnNames(string bandName) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return null;
      }
      return currentControl.GetColumnNames(bandName);
    }

    string IGrid.GetLogicalBandName(string bandName, string columnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return null;
      }
      return currentControl.GetLogicalBandName(bandName, columnName);
    }

    string IGrid.GetLogicalColumnName(string bandName, string columnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return null;
      }
      return currentControl.GetLogicalColumnName(bandName, columnName);
    }

    void IGrid.HideColumn(string bandName, string columnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.HideColumn(bandName, columnName);
      }
    }

    bool IGrid.IsColumnVisible(string bandName, string columnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return false;
      }
      return currentControl.IsColumnVisible(bandName, columnName);
    }

    /// <summary>
    /// Feeds the raw band and column names into the logical lookup. With no grid control both raw
    /// names are null, and the lookup itself returns null.
    /// </summary>
    string IGrid.LastLogicalBandName {
      get {
        IGrid iGrid = this;
        return iGrid.GetLogicalBandName(iGrid.LastRawBandName,
                                        iGrid.LastRawColumnName);
      }
    }

    string IGrid.LastLogicalColumnName {
      get {
        IGrid iGrid = this;
        return iGrid.GetLogicalColumnName(iGrid.LastRawBandName,
                                          iGrid.LastRawColumnName);
      }
    }

    string IGrid.LastRawBandName {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return null;
        }
        return currentControl.LastRawBandName;
      }
    }

    string IGrid.LastRawColumnName {
      get {
        GridControlBase currentControl = GridControl;
        if (currentControl == null) {
          return null;
        }
        return currentControl.LastRawColumnName;
      }
    }

    void IGrid.LoadColumnSettings(string file) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.LoadColumnSettings(file);
      }
    }

    void IGrid.ResetColumns() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.ResetColumns();
      }
    }

    void IGrid.ResetSort() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.ResetSort();
      }
    }

    void IGrid.SaveColumnSettings(string file) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.SaveColumnSettings(file);
      }
    }

    /// <summary>
    /// Works on the grid returned by GetSelectedGrid; if that is null, nothing is exported or
    /// opened. The tool gets the UI state and target file, is shown with the main frame as owner,
    /// and is disposed before the helper opens the file.
    /// </summary>
    void IGrid.SelectedExportToExcel(string file) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return;
      }
      GridControlBase selectedGrid = currentControl.GetSelectedGrid();
      if (selectedGrid != null) {
        using (SelectedExportTool selectedExportTool = new SelectedExportTool(selectedGrid)) {
          selectedExportTool.SetParameters(m_uiState, file);
          selectedExportTool.Show(((IUiState)m_uiState).MainFrame);
        }
        try {
          SelectedExportExcelFileOpenHelper.Do(m_uiState, file);
        }
        catch (Exception exception) {
          // Checks whether the exception matches any of the three listed types, as
          // FindKnownExceptions reports them.
          Exception[] knownExceptions = UiUtilities.FindKnownExceptions(exception, new Type[] {
            typeof(SecurityException),
            typeof(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException),
            typeof(UIException)});
          // A message is shown only for a recognised type. In every case, throw rethrows the
          // original exception with its stack trace intact. For example, a SecurityException is
          // both shown and rethrown, while an unlisted type is rethrown without a message.
          if (knownExceptions != null && knownExceptions.Length > 0)
          {
            ((IUiState)m_uiState).ShowExceptionMessage(exception);
          }
          throw;
        }
      }
    }

    /// <summary>
    /// Same flow as the selected Excel export, with a delimiter added. The file is opened with
    /// Process.Start, and a failure there is shown, not rethrown.
    /// </summary>
    void IGrid.SelectedExportToText(string file, string delimiter) {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return;
      }
      GridControlBase selectedGrid = currentControl.GetSelectedGrid();
      if (selectedGrid != null) {
        using (SelectedExportTool selectedExportTool = new SelectedExportTool(selectedGrid)) {
          selectedExportTool.SetParameters(m_uiState, file, delimiter);
          selectedExportTool.Show(((IUiState)m_uiState).MainFrame);
        }
        try {
          Process.Start(file);
        }
        catch (Exception exception) {
          ((IUiState)m_uiState).ShowExceptionMessage(exception);
        }
      }
    }

    void IGrid.ShowColumn(string bandName, string columnName, string columnNameAfter) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.ShowColumn(bandName, columnName, columnNameAfter);
      }
    }

    void IGrid.ShowColumnsDialog() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.ShowColumnsDialog();
      }
    }

    /// <summary>
    /// A public method rather than an explicit IGrid member. Every call throws
    /// NotSupportedException.
    /// </summary>
    public void ShowNumberFormatDialog() {
      throw new NotSupportedException("ShowNumberFormatDialog() is not supported.");
    }

    void IGrid.Sort(string bandName, string columnName, bool ascending) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        currentControl.Sort(bandName, columnName, ascending);
      }
    }

    bool IGrid.SupportsSaveLoadColumnSettings() {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return false;
      }
      return currentControl.SupportsSaveLoadColumnSettings();
    }

    bool IGrid.SupportsConfigureColumnSettings() {
      GridControlBase currentControl = GridControl;
      if (currentControl == null) {
        return false;
      }
      return currentControl.SupportsConfigureColumnSettings();
    }
    
    /// <summary>
    /// Returns 0 when there is no grid control, so callers cannot tell that case from a grid with
    /// no visible columns.
    /// </summary>
    int IGrid.GetVisibleColumnCount(string relation) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        return currentControl.GetVisibleColumnCount(relation);
      }
      return 0;
    }
    
    int IGrid.GetVisibleRowCount() {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        return currentControl.GetVisibleRowCount();
      }
      return 0;
    }

    /// <summary>
    /// Auto-fit is always reported as unavailable, and AutoFitColumns does nothing, which keeps the
    /// two consistent.
    /// </summary>
    bool IGrid.CanAutoFitColumns {
      get { return false; }
    }

    void IGrid.AutoFitColumns(bool forceAll) {
    }

    #endregion

    #region IPane Members

    public void Activate() {
      if (m_dlg != null) {
        m_dlg.Activate();
      }
    }

    /// <summary>
    /// These pane members read the GridControl property twice, asking the dialog again each time
    /// rather than holding a local copy.
    /// </summary>
    public bool CanCopy {
      get {
        if (GridControl == null) {
          return false;
        }
        return GridControl.CanCopy;
      }
    }

    public void Copy() {
      if (GridControl == null) {
        return;
      }
      GridControl.Copy();
    }

    public bool CanDelete {
      get {
        if (GridControl == null) {
          return false;
        }
        return GridControl.CanDelete;
      }
    }

    public void Delete() {
      if (GridControl == null) {
        return;
      }
      GridControl.Delete();
    }

    public bool CanPaste {
      get {
        if (GridControl == null) {
          return false;
        }
        return GridControl.CanPaste;
      }
    }

    public void Paste() {
      if (GridControl == null) {
        return;
      }
      GridControl.Paste();
    }
    
    public bool CanPrint {
      get {
        if (GridControl == null) {
          return false;
        }
        return GridControl.CanPrint;
      }
    }
    
    public void Print(bool displayDialog) {
      if (GridControl == null) {
        return;
      }
      GridControl.Print(displayDialog);
    }
    
    public void PageSetup() {
      if (GridControl == null) {
        return;
      }
      GridControl.PageSetup();
    }
    
    public void PrintPreview() {
      if (GridControl == null) {
        return;
      }
      GridControl.DisplayPrintPreview();
    }
    
    /// <summary>
    /// Toolbars are looked up by the pane key set in the constructor, through the main form's
    /// toolbars manager.
    /// </summary>
    public Icpms.IToolbar GetToolbar(string id) {
      return m_uiState.MainForm.ToolbarsManager.GetToolbar(m_paneKey, id);
    }
    
    public string[] GetToolbarIds() {
      return m_uiState.MainForm.ToolbarsManager.GetToolbarIds(m_paneKey);
    }
    #endregion

    /// <summary>
    /// Always reports the pane as visible. The setter ignores its value.
    /// </summary>
    public bool Visible {
      get {
        return true;
      }
      set {
      }
    }

    /// <summary>
    /// Fill-down and the SQ file properties go straight to the dialog, with no grid or null check.
    /// </summary>
    public bool CanFillDown { 
      get {
        return m_dlg.CanFillDown;
      }
    }
    public void FillDown() {
      m_dlg.FillDown();
    }

    public string CurrentSQPFilePath {
      get { return m_dlg.CurrentSQPFilePath; }
    }

    public bool IsSQFileDirty {
      get { return m_dlg.IsSQFileDirty; }
    }

    public bool HasSQFile {
      get { return m_dlg.HasSQFile; }
    }
    #region IWin32Window Members

    /// <summary>
    /// Signature used to marshal the handle read onto the dialog's thread.
    /// </summary>
    delegate IntPtr GetHandle();

    /// <summary>
    /// A control's handle should be read on its own thread. When called from another thread, Invoke
    /// runs _GetHandle synchronously on the dialog's thread, and the boxed result is unboxed to
    /// IntPtr.
    /// </summary>
    IntPtr IWin32Window.Handle {
      get {
        SQBasicParametersDialog dlg = m_dlg;
        if (dlg.InvokeRequired) {
          GetHandle d = new GetHandle(_GetHandle);
          Object result = dlg.Invoke(d);
          return (IntPtr)result;
        }
        else
          return m_dlg.Handle;
      }
    }

    private IntPtr _GetHandle() {
      return m_dlg.Handle;
    }

    #endregion

    /// <summary>
    /// Tests Exists before indexing Bands, so an unknown band gives false rather than an indexer
    /// lookup. For example, a band name not in the layout returns false without checking any
    /// column.
    /// </summary>
    bool IGrid.ColumnExists(string rawBandName, string rawColumnName) {
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        UltraGridBand band = currentControl.DisplayLayout.Bands.Exists(rawBandName) ? currentControl.DisplayLayout.Bands[rawBandName] : null;
        if (band == null) {
          return false;
        }
        return band.Columns.Exists(rawColumnName);
      }
      return false;
    }

    /// <summary>
    /// Wraps each selected UltraGridRow in a GridRow. With no grid control or no selection the
    /// result is an empty array, never null.
    /// </summary>
    IGridRow[] IGrid.GetSelectedRows() {
      var sel = new List<IGridRow>();
      GridControlBase currentControl = GridControl;
      if (currentControl != null) {
        foreach (UltraGridRow row in currentControl.Selected.Rows) {
          sel.Add(new GridRow(row));
        }
      }
      return sel.ToArray();
    }

  }
}
