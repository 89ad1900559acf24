/*
 * Three modal helpers drive commands of the quantitative data analysis UI. Each exposes a static
 * Do that builds a private instance, runs it inside a using block, and returns false when the user
 * cancels a dialog. ExportSummaryHelper asks for a file and export options, builds a calibration
 * summary table from the current batch, sample and filtered compounds, writes it as xls, csv or
 * tab text, and then opens the result in Excel. OpenQCParamHelper and OpenFQParamCSCalibHelper let
 * the user pick a folder, enter method editing if needed, and run an import command on a worker
 * thread while a progress animation is shown. Each helper keeps errors from its steps in
 * m_exception and rethrows them as UIException once the step has returned, so failures surface on
 * the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using System.Data;
using System.Reflection;
using global::Infragistics.Win.UltraWinGrid;
using Microsoft.Office.Interop.Excel;
using Agilent.MassMelvavelmetry.Icpms.CustomDlg;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CustomDlg;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using DataTable = System.Data.DataTable;
using QuantApp = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region ExportSummaryHelper
    /// <summary>
    /// Runs one export per Do call. The instance holds the chosen path, format index and config
    /// panel between the dialog step, the export step and the Excel step, so those steps must run
    /// in that order.
    /// </summary>
    public sealed class ExportSummaryHelper : IDisposable
    {
        #region Fields
        private const string CatBase = "ExportSummaryHelper";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        /// <summary>
        /// Appended to the batch name to form the suggested file name, as in Run1 becoming
        /// Run1_CalSummary.
        /// </summary>
        private const string SummarySuffix = "_CalSummary";
        private IUiState m_uiState;
        /// <summary>
        /// Holds the first failure from the export step or the Excel step; DoProcess checks it
        /// after each step and rethrows it wrapped in UIException.
        /// </summary>
        private Exception m_exception;
        private AddedPaneCustomDialogBase m_dlgBase;
        private CalSummaryConfig m_configBox;
        /// <summary>
        /// One-based index of the filter the user picked in the save dialog: 1 for xls, 2 for csv
        /// and 3 for tab-separated txt. This matches the order of the filter string built in
        /// CreateExportSummaryDialog.
        /// </summary>
        private int m_filterIndex;
        #endregion

        #region Public Method
        /// <summary>
        /// Returns true when the summary was exported and opened in Excel. Returns false when the
        /// dialog was cancelled or the target file failed the write test.
        /// </summary>
        public static bool Do(IUiState uiState)
        {
            // Any exception from the Excel presence check, whatever its kind, is replaced by a
            // command exception carrying the Excel-not-found message, and no dialog is shown.
            try
            {
                ExcelExistChecker.Do();
            }
            catch
            {
                throw new QuantApp.ApplicationCommandException(Resources.Msg_ExcelNotFound);
            }

            using (ExportSummaryHelper helper = new ExportSummaryHelper(uiState))
            {
                return helper.DoProcess();
            }
        }
        #endregion
		
		/// <summary>
		/// Path chosen in the save dialog; it stays empty until ShowExportSummaryDialog returns
		/// true, and the export and Excel steps both read it.
		/// </summary>
		private string m_exportedFilePath = string.Empty;

		#region Ctor/Dtor
		/// <summary>
		/// Only reachable through Do, which disposes the instance when the export finishes or
		/// throws.
		/// </summary>
		private ExportSummaryHelper(IUiState uiState)
		{
			ObjectTrack.Created(this);

			m_uiState = uiState;
		}
        ~ExportSummaryHelper()
        {
			// Runs only for instances that were never disposed, since Dispose suppresses
			// finalization.
			ObjectTrack.Finalized(this);
        }


		public void Dispose()
		{
			ObjectTrack.Disposed(this);
			// Suppressing finalization keeps a disposed helper from also being recorded as
			// finalized.
			GC.SuppressFinalize(this);
		}
		#endregion

        #region Private Method
        private bool DoProcess()
        {
            if (!ShowExportSummaryDialog())
            {
                return false;
            }

            // Relative paths are resolved against the current directory, both here and again in
            // ExcelOpenProcess.
            string filepath = Path.GetFullPath(m_exportedFilePath);
            bool cancel = false;
            try
            {
                // Opening a writer with append set to false creates the file, or cuts it to zero
                // length, and closes it at once, which tests that the path can be written. An
                // IOException, such as a sharing violation, is traced and marks the run as
                // cancelled. Other exception types are not caught and leave DoProcess.
                using (StreamWriter writer = new StreamWriter(filepath, false, Encoding.Default)) ;
            }
            catch (IOException exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                cancel = true;
            }
            // The export still runs before cancel is tested, so a stored export error is thrown
            // even when the earlier write test failed.
            ExportFile();
            if (null != m_exception)
                throw new UIException(m_exception.Message, m_exception);
            if (cancel)
                return false;
            // Called directly with no sender. Excel opens only after the write test passed and the
            // export stored no error.
            ExcelOpenProcess(null, EventArgs.Empty);
            if (null != m_exception)
                throw new UIException(m_exception.Message, m_exception);

            return true;
        }
        bool ShowExportSummaryDialog()
        {
            SecurityPermission dlgPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            // Demand checks the whole call stack for permission to call unmanaged code; a caller
            // without it gets a SecurityException before any dialog is built.
            dlgPermission.Demand();

            CreateExportSummaryDialog();
            // A cancelled dialog leaves the path, the filter index and the saved configuration
            // untouched.
            if (!m_dlgBase.ShowDialog(m_uiState.MainFrame))
                return false;

            m_exportedFilePath = m_dlgBase.SelectedPath;
            m_filterIndex = m_dlgBase.FilterIndex;
            // Options from the config panel are stored only after the user confirms, so cancelling
            // discards any edits made in the panel.
            m_configBox.SaveToConfiguration();

            return true;
        }
        private void CreateExportSummaryDialog()
        {
            // The config panel is kept in a field so that ShowExportSummaryDialog can save its
            // settings after the dialog closes.
            m_configBox = new CalSummaryConfig();

            Panel panel = new Panel();
            panel.BorderStyle = BorderStyle.None;
            panel.Controls.Add(m_configBox);
            m_configBox.Dock = DockStyle.Fill;
            // Loads the previously saved choices into the panel before the dialog shows it.
            m_configBox.ReadFromConfiguration();

            string defaultExt = "xls";
            string fileName = DefaultFileName;
            // Each filter entry is a display text and a pattern separated by NUL characters, and a
            // double NUL ends the list. The order xls, csv, txt defines the filter index values
            // handled in ExportFile.
            string filter = Resources.DlgFilter_ExcelFilName + " (*.xls)\0*.xls\0"
                            + Resources.DlgFilter_CsvFileName + " (*.csv)\0*.csv\0"
                            + Resources.DlgFilter_TabFileName + " (*.txt)\0*.txt\0\0";
            m_dlgBase = new AddedPaneCustomDialogBase(defaultExt, fileName, filter, panel);
            m_dlgBase.InitDir = InitDlgPath;
            m_dlgBase.Title = Resources.DlgTitle_ExportSummary;
            m_dlgBase.HelpID = HelpIds.HIDD_EXPORT_SUMMARY;
            m_dlgBase.HelpFile = UiUtilities.HelpFile + HelpIds.GetTopicFile(HelpIds.HIDD_EXPORT_SUMMARY);
        }
        /// <summary>
        /// Builds the suggested name from the batch file name by stripping up to two extensions and
        /// then appending the suffix; for example, Run1.b.bin gives Run1.b, then Run1, then
        /// Run1_CalSummary. Any exception leaves the name as built so far, which is empty when the
        /// first call throws.
        /// </summary>
        private string DefaultFileName
        {
            get
            {
                string name = string.Empty;
                try
                {
                    name = Path.GetFileNameWithoutExtension(m_uiState.BatchFileName);
                    name = Path.GetFileNameWithoutExtension(name);
                    name += SummarySuffix;
                }
                catch { }
                return name;
            }
        }
        /// <summary>
        /// Starts the dialog in the last batch folder when that setting is set and the folder still
        /// exists, otherwise in the default data path.
        /// </summary>
        private string InitDlgPath
        {
            get
            {
                string path = UIConfiguration.LastBatchFolder;
                if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                {
                    path = UiFileUtilities.DefaultDataPath;
                }

                return path;
            }
        }

        /// <summary>
        /// Builds the summary grid and then writes it in the format that matches the filter index;
        /// an index outside 1 to 3 asserts in debug builds and writes nothing. Exceptions from the
        /// write are traced and kept in m_exception rather than thrown. Building the grid happens
        /// outside the try, so its exceptions propagate directly.
        /// </summary>
        private void ExportFile()
        {
            GridControlBase grid = GetSummaryGrid(m_uiState);
            try
            {
                switch (m_filterIndex)
                {
                    case 1:
                        // A null delimiter selects the xls form of SetParameters in _ExportFile.
                        _ExportFile(grid, m_exportedFilePath, null);
                        break;
                    case 2:
                        _ExportFile(grid, m_exportedFilePath, ",");
                        break;
                    case 3:
                        _ExportFile(grid, m_exportedFilePath, "\t");
                        break;
                    default:
                        Debug.Assert(false);
                        return;
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                m_exception = exception;
            }
        }
        /// <summary>
        /// A null grid writes nothing. An empty or null delimiter calls the two-argument
        /// SetParameters used for xls; any other delimiter calls the three-argument form. The tool
        /// is then shown against the main frame and disposed afterwards.
        /// </summary>
        private void _ExportFile(GridControlBase exportGrid, string fileName, string delimiter)
        {
            if (exportGrid == null)
                return;
            using (SelectedExportTool tool = new SelectedExportTool(exportGrid))
            {
                if (String.IsNullOrEmpty(delimiter))
                {
                    tool.SetParameters(m_uiState, fileName);
                }
                else
                {
                    tool.SetParameters(m_uiState, fileName, delimiter);
                }
                tool.Show(m_uiState.MainFrame);
            }
        }
        /// <summary>
        /// Opens the exported file in a new Excel instance, freezes the top row, fits the sheet to
        /// one page wide, autofits every column, saves, and leaves Excel visible. Failures are
        /// stored in m_exception rather than thrown. A TargetInvocationException is wrapped in a
        /// UIException that carries the Excel processing prompt.
        /// </summary>
        private void ExcelOpenProcess(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatEnter);

            Microsoft.Office.Interop.Excel.Application excelApp = null;
            // Set only after Excel is made visible; the outer finally uses it to decide whether
            // the instance is quit or left open.
            bool shown = false;
            try
            {
                string filename = Path.GetFullPath(m_exportedFilePath);
                excelApp = new ApplicationClass();
                // Each COM object obtained below is released in its own finally block, innermost
                // first, so a failure at any step still frees the references taken so far.
                Workbooks workbooks = excelApp.Workbooks;
                try
                {
                    // All optional arguments are Missing.Value except the tenth, Editable, which
                    // is true.
                    _Workbook workbook = workbooks.Open(filename,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        true,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value,
                                                        Missing.Value);
                    try
                    {
                        Window window = excelApp.ActiveWindow;
                        try
                        {
                            // Splitting at column 0 and row 1 and then freezing keeps the first
                            // row in view while the user scrolls.
                            window.SplitColumn = 0;
                            window.SplitRow = 1;
                            window.FreezePanes = true;
                        }
                        finally
                        {
                            if (window != null)
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(window);
                        }

                        // The cast yields null when the active sheet is not a worksheet. In that
                        // case page setup and autofit are skipped, but the workbook is still
                        // saved.
                        _Worksheet sheet = excelApp.ActiveSheet as _Worksheet;
                        if (sheet != null)
                        {
                            try
                            {
                                // Zoom must be false for FitToPagesWide to take effect; together
                                // they fit the printed sheet to one page in width.
                                sheet.PageSetup.Zoom = false;
                                sheet.PageSetup.FitToPagesWide = 1;
                                sheet.Cells.EntireColumn.AutoFit();

                            }
                            finally
                            {
                                if (sheet != null)
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);
                            }
                        }
                        // Saving writes the layout changes back to the exported file before Excel
                        // is made visible.
                        workbook.Save();
                        excelApp.Visible = true;
                        shown = true;
                    }
                    finally
                    {
                        if (workbook != null)
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                    }
                }
                finally
                {
                    if (workbooks != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
                }
            }
            catch (System.Reflection.TargetInvocationException invocationException)
            {
                Trace.WriteLineIf(ts.TraceError, invocationException, CatError);
                m_exception = new UIException(Resources.Prompt_ExcelProcessing, invocationException);
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                m_exception = exception;
            }
            finally
            {
                if (excelApp != null)
                {
                    // An instance that failed before being made visible is passed to QuitExcel
                    // along with the error trace category.
                    if (!shown)
                    {
                        UiFileUtilities.QuitExcel(excelApp, CatError);
                    }
                    // Only the managed reference is released here. An application that was made
                    // visible stays open with the file for the user.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
                    excelApp = null;
                }
                Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatFinish);
            }
        }
        /// <summary>
        /// Builds a detached grid whose data source is a summary table with one row per filtered
        /// compound of the current batch and sample. When no compound matches, the grid is returned
        /// without a data source, and the export step still receives it.
        /// </summary>
        GridControlBase GetSummaryGrid(IUiState uiState)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetSummaryGrid", CatEnter);

                GridControlBase grid = new GridControlBase();
                DataTable table = new DataTable("CalSummaryTable");

                short batchId = uiState.CurrentBatchId;
                short sampleId = uiState.CurrentSampleId;

                List<IDataRow> compoundList = new List<IDataRow>();
                string filterPattern = "BatchID={0} AND SampleID={1} AND CompoundID={2}";
                string filterString = filterPattern;
                // For batch 1, sample 3 and compound 7, the filter reads BatchID=1 AND SampleID=3
                // AND CompoundID=7. A compound is kept only when exactly one row matches, so
                // missing or duplicated rows drop it from the summary. Row order follows
                // CurrentFilteredCompoundIds.
                foreach (short compoundId in uiState.CurrentFilteredCompoundIds)
                {
                    filterString = string.Format(filterPattern, batchId, sampleId, compoundId);

                    IDataRow[] dataRows = uiState.BatchDataSet.TargetCompoundTable.Select(filterString);
                    if (dataRows != null && dataRows.Length == 1)
                        compoundList.Add(dataRows[0]);
                }

                if (0 == compoundList.Count)
                    return grid;

                // Columns must exist before rows are built, because SummaryRowsFactory fills
                // values by walking the table's columns.
                SummaryColumnsFactory(table);
                SummaryRowsFactory(table, compoundList.ToArray());

                grid.DataSource = table;

                return grid;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetSummaryGrid", CatFinish);
            }	
        }

        /// <summary>
        /// Adds the TuneStep, MZ and CompoundName columns, then each optional column whose export
        /// flag is set, always in this fixed order. Column names must match columns of the target
        /// compound rows, because SummaryRowsFactory reads source values by column name. Captions
        /// come from the worktable configuration.
        /// </summary>
        private void SummaryColumnsFactory(DataTable table)
        {
            DataColumn column;
            column = new DataColumn(TargetCompound.TuneStep, typeof(int));
            column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                                TargetCompound.TuneStep);
            column.AllowDBNull = true;
            table.Columns.Add(column);

            column = new DataColumn(TargetCompound.MZ, typeof(int));
            column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                                TargetCompound.MZ);
            column.AllowDBNull = true;
            table.Columns.Add(column);

            column = new DataColumn(TargetCompound.CompoundName, typeof(string));
            column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                                TargetCompound.CompoundName);
            column.AllowDBNull = true;
            table.Columns.Add(column);

            // With only ExportSummaryR and ExportSummaryUnit set, the table gets five columns:
            // TuneStep, MZ, CompoundName, CurveFitR and ConcentrationUnits.
            if (CalCurveConfiguration.ExportSummaryR)
            {
                column = new DataColumn("CurveFitR", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "CurveFitR");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryA)
            {
                column = new DataColumn("CurveFitA", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "CurveFitA");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryB)
            {
                column = new DataColumn("CurveFitB", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "CurveFitB");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryC)
            {
                column = new DataColumn("CurveFitC", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "CurveFitC");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryDL)
            {
                column = new DataColumn("LimitOfDetection", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "LimitOfDetection");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryBEC)
            {
                column = new DataColumn("CurveFitBEC", typeof(double));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                            "CurveFitBEC");
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }

            if (CalCurveConfiguration.ExportSummaryUnit)
            {
                column = new DataColumn(TargetCompound.ConcentrationUnits, typeof(string));
                column.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound,
                                                                    TargetCompound.ConcentrationUnits);
                column.AllowDBNull = true;
                table.Columns.Add(column);
            }
        }
        /// <summary>
        /// For each compound row in order, copies the value of every summary column from the source
        /// column of the same name; null source values stay DBNull.
        /// </summary>
        private void SummaryRowsFactory(DataTable table, IDataRow[] compoundArray)
        {
            for (int i = 0; i < compoundArray.Length; i++)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    string columnName = column.ColumnName;

                    object value = DBNull.Value;
                    if (!compoundArray[i].IsNull(columnName))
                    {
                        object tmpValue = compoundArray[i][columnName];
                        // The stored units value is parsed into the ConcentrationUnits enum from
                        // its text and replaced by the localized display string. A value that
                        // fails to parse is traced and exported as stored.
                        if (columnName == TargetCompound.ConcentrationUnits)
                        {
                            try
                            {
                                ConcentrationUnits unit = (ConcentrationUnits)
                                    Enum.Parse(typeof(ConcentrationUnits), tmpValue.ToString());
                                tmpValue = EnumUtils.LocalizeEnumString(unit);
                            }
                            catch (Exception exception)
                            {
                                Trace.WriteLineIf(ts.TraceError, exception.Message, CatError);
                            }
                        }
                        value = tmpValue;
                    }

                    row[column] = value;
                }
                table.Rows.Add(row);
            }
        }
        #endregion
    }
    #endregion

    #region OpenQCHelper
    /// <summary>
    /// Imports QC parameters from the QC configuration file in a chosen folder. The import runs on
    /// a worker thread behind a progress dialog.
    /// </summary>
    public class OpenQCParamHelper : IDisposable
    {
        #region Fields
        private const string CatBase = "OpenQCParamHelper";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private IUiState m_uiState;
        /// <summary>
        /// Starts as the folder picked in the dialog, then becomes the full path of the QC
        /// configuration file inside it; the worker reads it.
        /// </summary>
        private string m_qcsampleFile;
        /// <summary>
        /// Written on the worker thread by _OpenQCParam and read by Do after the progress dialog
        /// has closed.
        /// </summary>
        private Exception m_exception = null;
        #endregion

        #region Public Method
        public static bool Do(IUiState uiState)
        {
            using (OpenQCParamHelper helper = new OpenQCParamHelper(uiState))
            {
                return helper.Do();
            }
        }
        #endregion

        #region Ctor/Dtor
        private OpenQCParamHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);

            m_uiState = uiState;
        }
        ~OpenQCParamHelper()
        {
			ObjectTrack.Finalized(this);
        }

		public void Dispose()
		{
			ObjectTrack.Disposed(this);
			GC.SuppressFinalize(this);
		}
        #endregion

        #region Private Method
        /// <summary>
        /// Returns false when the dialog is cancelled or the chosen folder has no QC configuration
        /// file; an import failure is rethrown as UIException.
        /// </summary>
        private bool Do()
        {
            SecurityPermission dlgPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            dlgPermission.Demand();

            string initDir = UiFileUtilities.QCConfigDirDefaultPath;
            using (QCConfigDirectoryDialog dlg = new QCConfigDirectoryDialog())
            {
                // When the default QC folder does not exist, no initial folder is set.
                dlg.InitialDir = Directory.Exists(initDir) ? initDir : null;
                dlg.AllowMultiSelect = false;
                dlg.Title = Resources.OpenQCSample_Title;
                dlg.DirectoryMustExist = true;
                dlg.FileTypeDisplay = Resources.DlgFilter_QC + " (*.qcc)\0*.qcc\0\0";
                dlg.HelpFile = UiUtilities.HelpFile;
                dlg.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;
                if (!dlg.ShowDialog(m_uiState.MainFrame))
                    return false;

                m_qcsampleFile = dlg.Directories;
            }
            // For a chosen folder QC1, the file read is QC1 joined with QCConfigFileName; a
            // missing file ends the command with false and no message.
            m_qcsampleFile = Path.Combine(m_qcsampleFile, UiFileUtilities.QCConfigFileName);
            if (!File.Exists(m_qcsampleFile))
                return false;

            Open();
            if (null != m_exception)
                throw new UIException(m_exception.Message, m_exception);

            return true;
        }
        private void Open()
        {
            /// Enter method edit mode.
            if (!m_uiState.EditingMethod)
            {
                // Method editing is started if needed, before the import command runs.
                m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
            }

            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.StackPad;
                dlg.TitleText = Resources.OpenQCParam_Title;
                dlg.LabelText = Resources.OpenQCParam_Msg;
                dlg.Load += new EventHandler(OnLoad);
                // ShowDialog blocks until AsyncCallback closes the dialog, so Open returns only
                // after the import has ended.
                dlg.ShowDialog(m_uiState.MainFrame);
            }
        }
        /// <summary>
        /// The work starts from Load, so the dialog exists before the worker can close it. The
        /// delegate is stored in Tag so that AsyncCallback can call EndInvoke on the same instance,
        /// and the dialog itself is passed as the async state.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;
                EventHandler eh = new EventHandler(_OpenQCParam);
                dlg.Tag = eh;
                eh.BeginInvoke(sender, e, new AsyncCallback(this.AsyncCallback), dlg);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }
        /// <summary>
        /// Runs on the worker thread after _OpenQCParam returns. Because _OpenQCParam catches every
        /// exception, EndInvoke normally completes, and the dialog is closed with OK in any case.
        /// </summary>
        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);

            CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)result.AsyncState;
            EventHandler eh = (EventHandler)dlg.Tag;
            try
            {
                eh.EndInvoke(result);
            }
            finally
            {
                dlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }
        /// <summary>
        /// Runs the import command with the QC file path on the worker thread. Any exception is
        /// traced and stored so that Do can rethrow it on the calling thread.
        /// </summary>
        private void _OpenQCParam(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_OpenMethod", CatEnter);
            try
            {
                m_uiState.ExecuteCommand(typeof(CmdImportQCParameters), m_qcsampleFile);
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                m_exception = exception;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_OpenMethod", CatFinish);
            }
        }
        #endregion
    }
    #endregion

    #region OpenFQParamCSCalibHelper
    /// <summary>
    /// Imports analytes from a chosen calibration folder for the current batch into the method
    /// being edited, using the same progress dialog and worker pattern as OpenQCParamHelper.
    /// </summary>
    public class OpenFQParamCSCalibHelper : IDisposable
    {
        #region Fields
        private const string CatBase = "OpenFQParamCSMethodHelper";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private IUiState m_uiState;
        /// <summary>
        /// Folder picked in the dialog; _OpenMethod resolves it to a full path on the worker
        /// thread.
        /// </summary>
        private string methodFolderPath;
        private Exception m_exception = null;
        #endregion

        #region Public Method
        public static bool Do(IUiState uiState)
        {
            using (OpenFQParamCSCalibHelper helper = new OpenFQParamCSCalibHelper(uiState))
            {
                return helper.Do();
            }
        }
        #endregion

        #region Ctor/Dtor
        private OpenFQParamCSCalibHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);

            m_uiState = uiState;
        }
        ~OpenFQParamCSCalibHelper()
        {
			ObjectTrack.Finalized(this);
        }

		public void Dispose()
		{
			ObjectTrack.Disposed(this);
			GC.SuppressFinalize(this);
		}
        #endregion

        #region Private Method
        private bool Do()
        {
            if (m_uiState.EditingMethod)
            {
                bool isMethodDirty = m_uiState.EditMethodState.IsDirty;
            }

            // The result of OpenCSMethod is returned unchanged, whether or not a method was being
            // edited.
            return OpenCSMethod();
        }
        /// <summary>
        /// Returns false on cancel; otherwise runs the import and rethrows a stored failure as
        /// UIException. No file inside the chosen folder is checked before importing.
        /// </summary>
        private bool OpenCSMethod()
        {
            SecurityPermission dlgPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            dlgPermission.Demand();

            string initDir = InitDirPath;
            string strSelectedFileName = null;
            using (CSMethodDirectoriesDialog dlg = new CSMethodDirectoriesDialog())
            {
                dlg.AllowMultiSelect = false;
                dlg.DirectoryMustExist = true;
                dlg.Title = Resources.DlgTitle_CSCalib;
                dlg.InitialDir = Directory.Exists(initDir) ? initDir : null;
                dlg.HelpFile = UiUtilities.HelpFile;
                dlg.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;
                dlg.FileTypeDisplay = Resources.DlgFilter_CSCalib
                                    + " (*.c)\0*.c\0\0";
                if (!dlg.ShowDialog(m_uiState.MainFrame))
                    return false;

                strSelectedFileName = dlg.Directories;
                methodFolderPath = strSelectedFileName;
            }
            Open();
            if (null != m_exception)
                throw new UIException(m_exception.Message, m_exception);

            return true;
        }

        /// <summary>
        /// Uses the calibration path setting and falls back to IcpChemPath when that setting is
        /// null or empty; OpenCSMethod still checks that the folder exists.
        /// </summary>
        static string InitDirPath
        {
            get
            {
                string initialFolder = UiFileUtilities.CSCalibraitonPath;
                if (string.IsNullOrEmpty(initialFolder))
                    initialFolder = UiFileUtilities.IcpChemPath;
                return initialFolder;
            }
        }

        private void Open()
        {
            /// Enter method edit mode.
            if (!m_uiState.EditingMethod)
            {
                // Method editing is started if needed; ShowDialog below then blocks until
                // AsyncCallback closes the dialog.
                m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
            }

            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.StackPad;
                dlg.TitleText = Resources.OpenMethod_Title;
                dlg.LabelText = Resources.OpenMethod_Label;
                dlg.Load += new EventHandler(OnLoad);
                dlg.ShowDialog(m_uiState.MainFrame);
            }
        }
        /// <summary>
        /// Starts _OpenMethod on a thread pool thread once the dialog has loaded, keeping the
        /// delegate in Tag for EndInvoke.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;
                EventHandler eh = new EventHandler(_OpenMethod);
                dlg.Tag = eh;
                eh.BeginInvoke(sender, e, new AsyncCallback(this.AsyncCallback), dlg);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }
        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);

            CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)result.AsyncState;
            EventHandler eh = (EventHandler)dlg.Tag;
            try
            {
                // EndInvoke rethrows any exception that escaped _OpenMethod. The
                // finally still closes the dialog so ShowDialog in Open returns.
                eh.EndInvoke(result);
            }
            finally
            {
                // Closing with OK lets Open continue, and OpenCSMethod then checks m_exception for
                // a stored failure.
                dlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }
        /// <summary>
        /// Passes the full folder path and the current batch id to the import command. Both catch
        /// clauses trace and store the exception, so OpenCSMethod sees any failure after the dialog
        /// closes.
        /// </summary>
        private void _OpenMethod(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_OpenMethod", CatEnter);
            try
            {
                string dir = Path.GetFullPath(methodFolderPath);
                m_uiState.ExecuteCommand(typeof(CmdImportAnalyteFromCalib), dir, m_uiState.CurrentBatchId);
            }
            catch (ApplicationException exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                m_exception = exception;
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                m_exception = exception;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_OpenMethod", CatFinish);
            }
        }
        #endregion
    }
    #endregion
}
