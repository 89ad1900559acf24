/*
 * Opens an analysis method from a saved batch into the method editor, optionally with its standard
 * data or with analytes from a calibration; a second helper loads standard data from a batch. Each
 * public static entry point builds a short-lived helper inside a using block and returns true on
 * success, or false when the user cancels or the chosen batch does not fit. Interactive paths show
 * a batch file dialog and check the analysis mode first, while script paths take the folder and
 * file directly and end by auto-applying and leaving the editor. Every path enters method editing,
 * then shows a modal progress dialog. That dialog's Load handler runs the import on a delegate
 * through BeginInvoke, and the completion callback closes the dialog. Errors from that background
 * work are kept in a field and raised as a UIException once the dialog has returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Summary description for OpenMethod.
    /// </summary>
    public class OpenMethodHelper : IDisposable
    {        
        #region Trace category
        private const string CatError  = "[ERROR] OpenMethodHelper";
        private const string CatEnter  = "[ENTER] OpenMethodHelper";
        private const string CatFinish = "[FINISH] OpenMethodHelper";
        /// <summary>
        /// Calibration path used only on the calibration route: ScriptFromCalDo sets it and
        /// _OpenMethod passes it to the analyte import command when m_fromCal is true.
        /// </summary>
        private string       m_calPath = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uiState"></param>
        private OpenMethodHelper(IUiState uiState, bool methodOnly)
        {
            // The constructor is private, so instances come only from the static Do and FromCalDo
            // methods, which dispose them at once.
            ObjectTrack.Created(this);

            m_uiState = uiState;
            m_methodOnly = methodOnly;
        }
        #endregion        

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~OpenMethodHelper()
        {
            // Runs only when Dispose was not called, because Dispose suppresses finalization.
            ObjectTrack.Finalized(this);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs the necessary clean-up operation.
        /// </summary>
        public void Dispose() 
        {            
            // No resources are released here; Dispose only reports to the object tracker and stops
            // the finalizer from running.
            ObjectTrack.Disposed(this);       
     
            GC.SuppressFinalize(this);

        }
        #endregion

        #region Public methods
        /// <summary>
        /// Open method and standard data
        /// </summary>
        /// <param name="uiState"></param>
        /// <returns></returns>
        public static bool Do(IUiState uiState, bool methodOnly)
        {
            // Interactive entry point. methodOnly chooses between opening just the method (true)
            // and opening the method plus standard data (false); false is also returned when the
            // user cancels the dialog or the analysis modes do not match.
            using (OpenMethodHelper agent = new OpenMethodHelper(uiState, methodOnly))
            {
                return agent.Do();
            }
        }

        /// <summary>
        /// Do
        /// </summary>
        /// <param name="uiState"></param>
        /// <returns></returns>
        public static bool Do(IUiState uiState, bool methodOnly, string batchFolder, string batchFile)
        {
            // Script entry point: the batch is given by folder and file, so no dialog or
            // analysis-mode check runs, and the result is either true or a thrown UIException.
            using (OpenMethodHelper agent = new OpenMethodHelper(uiState, methodOnly))
            {                
                return agent.ScriptDo(batchFolder, batchFile);
            }
        }

        /// <summary>
        /// FromCalDo
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="methodOnly"></param>
        /// <param name="calPath"></param>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static bool FromCalDo(IUiState uiState, bool methodOnly, string calPath, short batchId)
        {
            using (OpenMethodHelper agent = new OpenMethodHelper(uiState, methodOnly))
            {
                // The calibration route always passes true for fromCal, which is what
                // ScriptFromCalDo asserts.
                return agent.ScriptFromCalDo(calPath, batchId, true);
            }
        }
        #endregion

        #region Private methods        
        /// <summary>
        /// Do
        /// </summary>
        /// <returns></returns>
        private bool Do()
        {
            // Only reads the dirty flag of an active edit; the value does not affect the branch
            // that follows.
            if (m_uiState.EditingMethod) 
            {
                bool isDirty = m_uiState.EditMethodState.IsDirty;
            }

            // m_methodOnly also decides, later in _OpenMethod, whether the
            // method-and-standard-data path is stored on the edit state.
            if (m_methodOnly == true)
            {
                bool result = OpenMethodOnly();

                return result;
            }
            else
            {
                bool result = OpenMethodAndStandardData();

                return result;
            }
            
        }
        
        /// <summary>
        /// ScriptDo
        /// </summary>
        /// <returns></returns>
        private bool ScriptDo(string batchFolder, string batchFile)
        {
            // These fields must be set before Open, because the background import reads them once
            // the progress dialog has loaded.
            m_batchFolder = batchFolder;
            m_batchFile   = batchFile;

            // Open blocks in a modal dialog until the import finishes, so by the next line
            // m_exception already holds any import error.
            this.Open();

            try 
            {
                // An ApplicationException from auto-apply overwrites any import error already in
                // m_exception, so only the later error is reported. Any other exception type
                // propagates unchanged.
                SaveExitMethodHelper.AutoApplyExit(m_uiState);  
            }
            catch (ApplicationException ex)
            {
                m_exception = ex;
            }
            catch
            {
                throw;
            }

            if (m_exception != null)
            {
                // Raised even when auto-apply succeeded if the import had failed; for example, an
                // import ApplicationException A is rethrown as UIException(A.Message, A).
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// ScriptFromCalDo
        /// </summary>
        /// <param name="calPath"></param>
        /// <param name="batchId"></param>
        /// <param name="fromCal"></param>
        /// <returns></returns>
        private bool ScriptFromCalDo(string calPath, short batchId, bool fromCal)
        {
            System.Diagnostics.Debug.Assert(fromCal == true);

            // All three values are read by _OpenMethod on the background call, so they are stored
            // before Open starts it.
            m_calPath  = calPath;
            m_fromCal  = fromCal;
            m_batchID  = batchId;

            this.Open();

            try 
            {
                // Same error handling as ScriptDo: an auto-apply ApplicationException replaces any
                // stored import error and becomes the inner exception of the UIException.
                SaveExitMethodHelper.AutoApplyExit(m_uiState);  
            }
            catch (ApplicationException ex)
            {
                m_exception = ex;
            }
            catch
            {
                throw;
            }

            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }
        /// <summary>
        /// OpenMethodOnly
        /// </summary>
        /// <returns></returns>
        private bool OpenMethodOnly()
        {
            #region Acquire permission to perform a stack walk
           // Demands unmanaged-code permission from every caller on the stack; under code access
           // security a caller without it gets a SecurityException before any dialog appears.
           SecurityPermission permission = 
                new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
            permission.Demand();
            #endregion

            // Read once before the dialog is built; the property scans the file system, so it may
            // fall back to the default data path.
            string initDlgPath = this.InitDlgPath;

            using (BatchFileDialog bDialog = new BatchFileDialog(BatchFileDialogMode.Open)) 
            {
                bDialog.HelpId = HelpIds.HIDD_COMMON_FILE_SELECT;
                bDialog.Title = Resources.Title_OpenMethod;
                // A null initial directory is passed when the computed folder does not exist, so
                // the dialog uses its own default location.
                bDialog.InitialDir = Directory.Exists(initDlgPath)
                                    ? initDlgPath: null;

                if (!bDialog.ShowDialog(m_uiState.MainFrame)) 
                {
                    return false;
                }

                // The selection is copied to fields because IsAnalysisMatched and the background
                // import both read it from there.
                m_batchFolder = bDialog.BatchFolder;
                m_batchFile = bDialog.BatchFile;
            }

            // Checked before Open so that a batch whose file is missing, or whose analysis mode
            // differs, never starts method editing; the property can also throw a UIException for
            // chromatography methods.
            if (this.IsAnalysisMatched == false)
            {
                m_uiState.ShowMessage(Resources.Msg_ImportMethodError, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            this.Open();

            // Import errors are caught on the background call and only surface here; this
            // interactive path does not run auto-apply.
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// OpenMethodAndStandardData
        /// </summary>
        /// <returns></returns>
        private bool OpenMethodAndStandardData()
        {
            #region Acquire permission to perform a stack walk
           // Same stack-walk demand as OpenMethodOnly, made before the dialog is shown.
           SecurityPermission permission = 
                new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
            permission.Demand();
            #endregion

            string initDlgPath = this.InitDlgPath;

            using (BatchFileDialog bDialog = new BatchFileDialog(BatchFileDialogMode.Open)) 
            {
                bDialog.HelpId = HelpIds.HIDD_COMMON_FILE_SELECT;
                // Differs from OpenMethodOnly only in this title; the stored method-and-data path
                // comes from m_methodOnly in _OpenMethod, not from the dialog.
                bDialog.Title = Resources.Title_OpenMethodAndStandardData;                
                bDialog.InitialDir = Directory.Exists(initDlgPath)
                                     ? initDlgPath: null;

                if (!bDialog.ShowDialog(m_uiState.MainFrame)) 
                {
                    return false;
                }

                m_batchFolder = bDialog.BatchFolder;
                m_batchFile = bDialog.BatchFile;
            }

            // Same guard as in OpenMethodOnly: a missing batch file or a mode mismatch shows a
            // warning and returns false without opening anything.
            if (this.IsAnalysisMatched == false)
            {
                m_uiState.ShowMessage(Resources.Msg_ImportMethodError, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                return false;
            }

            this.Open();

            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// IsAnalysisMatched
        /// </summary>
        private bool IsAnalysisMatched
        {
            get
            {
                // Builds the batch file path from the folder and file chosen in the dialog; a
                // missing file counts as a mismatch.
                string selectedBatchFilePath = UiFileUtilities.GetBatchFilePath(m_batchFolder, m_batchFile);

                if (File.Exists(selectedBatchFilePath) == false)
                {
                    return false;
                }

                // The selected method's mode is read from the batch file, while the current mode
                // comes from the edit state when editing and from the UI state otherwise.
                string selectedMethodAnalysisMode = m_uiState.EditMethodState.GetAnalysisModeFrom(selectedBatchFilePath);

                string currentAnalysisMode;

                if (m_uiState.EditingMethod)
                {
                    currentAnalysisMode = m_uiState.EditMethodState.CurrentAnalysisMode;
                }                
                else
                {
                    currentAnalysisMode = m_uiState.GetAnalysisMode;
                }                

                // A spectrum batch takes only spectrum methods, a chromatography batch only
                // chromatography methods.
                if (currentAnalysisMode == AnalysisMode.Spectrum.ToString())
                {
                    // Example: current Spectrum with a selected Chromatogram method gives false,
                    // and the caller then shows the import warning.
                    return (selectedMethodAnalysisMode == AnalysisMode.Spectrum.ToString());
                }
                else if (currentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                {                    
                    // With the chromatography option absent, a Chromatogram method selected under
                    // a Chromatogram current mode is an error rather than a quiet false. Its inner
                    // exception is m_exception, which nothing has set before this check on the
                    // dialog paths.
                    if ((OptionUtils.IsChromatoInstalled() == false)
                        && (selectedMethodAnalysisMode == AnalysisMode.Chromatogram.ToString()))
                    {                        
                        throw new UIException(
                                String.Format(
                                              Resources.Msg_CannotImportMethodChrom, 
                                              selectedBatchFilePath
                                             ), 
                                m_exception
                                    );
                    }
                    
                    // Reached when the option is installed, or when the selected method is not
                    // Chromatogram; for example, a Spectrum method here gives false.
                    return (selectedMethodAnalysisMode == AnalysisMode.Chromatogram.ToString());                
                }
                else
                {
                    // Any mode other than Spectrum or Chromatogram is treated as a mismatch in
                    // release builds.
                    Debug.Assert(false, "Unknown analysis mode");
                    
                    return false;
                }
            }
        }

        /// <summary>
        /// Open
        /// </summary>
        private void Open()
        {
            // Editing must be active before the import command runs, so it is started here when
            // needed.
            if (!(m_uiState.EditingMethod))
            {
                m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
            }

            // Forces the method table into internal-standard setup before the import, and skips
            // the assignment when that mode is already set.
            if (m_uiState.MethodTablePane.TaskMode != MethodEditTaskMode.InternalStdSetup)
            {
                m_uiState.MethodTablePane.TaskMode = MethodEditTaskMode.InternalStdSetup;
            }

            using (CSAnimationProgressDialog dialog = new CSAnimationProgressDialog())
            {
                dialog.AnimationType = AnimationType.CirclesInFilm;

                dialog.TitleText = Resources.OpenMethod_Title;

                dialog.LabelText = Resources.OpenMethod_Label;

                // The import starts only when the dialog loads, so the dialog is already visible
                // while the work runs.
                dialog.Load += new EventHandler(this.OnLoad);

                // Modal: this call returns only after AsyncCallback closes the dialog, which makes
                // Open synchronous for its callers.
                dialog.ShowDialog(m_uiState.MainFrame);
            }
        }
        #endregion

        #region Protected methods

        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);

            try
            {
                // The sender is the progress dialog, because this handler is attached only to its
                // Load event in Open.
                CSAnimationProgressDialog dialog = (CSAnimationProgressDialog) sender;

                EventHandler onMethodOpeningEvent = new EventHandler(this._OpenMethod);

                // The delegate is kept in the dialog's Tag so AsyncCallback can call EndInvoke on
                // the same instance.
                dialog.Tag = onMethodOpeningEvent;

                // Delegate BeginInvoke runs _OpenMethod on a thread-pool thread and passes the
                // dialog as async state. The Load handler returns at once, so the dialog can keep
                // animating.
                onMethodOpeningEvent.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), dialog);
                                        //BeginInvoke: running Method asynchronously
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        private void _OpenMethod(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OpenMethod", CatEnter);

            try
            {
                {
                    // The method import always runs first; the calibration analyte import, when
                    // requested, is applied after it.
                    m_uiState.ExecuteCommand(
                                        typeof(CmdIcpImportMethodFromBatch), 
                                        m_batchFolder,
                                        m_batchFile
                                            );
                }
                
                // Set only by ScriptFromCalDo; on the other paths the field keeps its default of
                // false.
                if (m_fromCal == true)
                {
                    m_uiState.ExecuteCommand(
                                        typeof(CmdImportAnalyteFromCalib), 
                                        m_calPath,
                                        m_batchID
                                            );
                }

                if (m_methodOnly == true)
                {
                    // Method-only opens clear the stored path for method and standard data; full
                    // opens record the batch folder instead.
                    m_uiState.EditMethodState.FilePathMethodAndStdData = string.Empty;
                }
                else
                {
                    m_uiState.EditMethodState.FilePathMethodAndStdData = m_batchFolder;
                }
            }
            catch (ApplicationException ex)
            {
                // The error is stored rather than thrown so the UI thread can raise it as a
                // UIException after the dialog closes.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);

                // Once m_exception is set, the caller's null check turns it into a UIException
                // after ShowDialog returns.
                m_exception = ex;              
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);

                // Every other exception type is kept the same way, so nothing from the import
                // escapes the background call.
                m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OpenMethod", CatFinish);
            }            
        }

        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);

            // The dialog travels as async state from the BeginInvoke call in OnLoad.
            CSAnimationProgressDialog dialog = (CSAnimationProgressDialog) result.AsyncState;

            EventHandler handler = (EventHandler) dialog.Tag;

            try
            {
                // EndInvoke completes the asynchronous call and rethrows any exception _OpenMethod
                // let escape; here _OpenMethod catches everything, so it returns normally.
                handler.EndInvoke(result);
            }
            finally
            {
                // Closing here, in finally, ends the modal ShowDialog in Open even when EndInvoke
                // throws.
                dialog.Close(DialogResult.OK);

                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }
        #endregion

        #region Private Fields        
        /// <summary>
        /// The Current form
        /// </summary>
        private IUiState     m_uiState;
        /// <summary>
        /// True for method-only opens; it is read in Do to pick the open path and in _OpenMethod to
        /// set the stored data path.
        /// </summary>
        private bool         m_methodOnly;
        /// <summary>
        /// Batch location, filled either from the file dialog or by ScriptDo, and read by
        /// IsAnalysisMatched and _OpenMethod.
        /// </summary>
        private string       m_batchFolder;
        private string       m_batchFile;
        /// <summary>
        /// Holds the first error kept from the background import or the later auto-apply error; the
        /// callers check it to decide whether to throw.
        /// </summary>
        private Exception    m_exception;
        private bool         m_fromCal;
        /// <summary>
        /// Batch identifier passed with the calibration path to the analyte import command.
        /// </summary>
        private short        m_batchID;

        #region Property: InitDlgPath
        /// <summary> 
        /// InitDlgPath.
        /// </summary>
        /// <value> The property value.</value>
        private string InitDlgPath
        {
            get                                                         //select file path directory
            {
                // Moves one level up from the batch directory, for example from "C:\Data\Batch1\"
                // to "C:\Data\" when the directory ends with a separator.
                string path = System.IO.Path.GetFullPath(
                                                          m_uiState.BatchDirectory + "../"
                                                        );
                string[] pathDirs;

                try                                                     //Directory: static
                {
                    // Looks for batch folders, meaning subfolders whose names end in the batch
                    // folder extension, in that parent directory.
                    pathDirs = Directory.GetDirectories(path,
                                                       "*." + UiFileUtilities.BatchFolderExtension
                                                            );
                }
                catch (DirectoryNotFoundException) 
                {
                    // A missing directory is expected and leads quietly to the default path below.
                    pathDirs = null;
                }
                catch (Exception ex)
                {
                    pathDirs = null;
                    // Other failures stop debug builds with an assert; release builds fall through
                    // to the default path.
                    System.Diagnostics.Debug.Assert(false, 
                                                    "File path error is invoked: "  + ex.Message,
                                                    "But if you choice Continue, you can continue");
                }

                // The parent folder is kept only when it holds at least one batch folder;
                // otherwise the dialog opens in the default data path.
                if (String.IsNullOrEmpty(path) || (pathDirs == null) || (pathDirs.Length == 0))
                {
                    path = UiFileUtilities.DefaultDataPath;
                }

                return path;
            }
        }
        #endregion
        
        #endregion
    }

    /// <summary>
    /// Summary description for OpenStdMethodHelper.
    /// </summary>
    public class OpenStdMethodHelper : IDisposable
    {
        #region Trace category
        /// <summary>
        /// Trace categories for the standard-data helper, mirroring those of OpenMethodHelper.
        /// </summary>
        private const string CatBase   = "OpenStdMethodHelper";
        private const string CatError  = "[ERROR] OpenStdMethodHelper";
        private const string CatEnter  = "[ENTER] OpenStdMethodHelper";
        private const string CatFinish = "[FINISH] OpenStdMethodHelper";
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="batchFolder"></param>
        /// <param name="batchID"></param>
        private OpenStdMethodHelper(IUiState uiState, string batchFolder, short batchID)
        {
            // Only the static Do creates instances, and it disposes each one after a single run.
            ObjectTrack.Created(this);

            m_uiState = uiState;
            m_batchFolder = batchFolder;
            m_batchID = batchID;
        }
        #endregion        

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~OpenStdMethodHelper()
        {
            // Runs only when Dispose was skipped, because Dispose suppresses finalization.
            ObjectTrack.Finalized(this);
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Performs the necessary clean-up operation.
        /// </summary>
        public void Dispose()
        {     
            // No resources are released; Dispose only reports to the object tracker and stops the
            // finalizer.
            ObjectTrack.Disposed(this);      
     
            GC.SuppressFinalize(this);

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Do
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="batchFolder"></param>
        /// <param name="batchID"></param>
        /// <returns></returns>
        public static bool Do(IUiState uiState, string batchFolder, short batchID)
        {
            // Loads standard data for the batch with batchID from batchFolder; it returns true or
            // throws a UIException.
            using (OpenStdMethodHelper agent = new OpenStdMethodHelper(uiState, batchFolder, batchID))
            {
                return agent.Do();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Do
        /// </summary>
        /// <returns></returns>
        private bool Do()
        {
            // Open enters editing when needed, imports the method from a sample of the batch and
            // then blocks while the standard data loads.
            this.Open();

            try 
            {
                // An ApplicationException from auto-apply replaces any stored import error; other
                // exception types propagate unchanged.
                SaveExitMethodHelper.AutoApplyExit(m_uiState);  
            }
            catch (ApplicationException ex)
            {
                m_exception = ex;
            }
            catch
            {
                throw;
            }

            if (m_exception != null)
            {
                // Raised when either the standard-data import or auto-apply stored an error.
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// EnterMethod
        /// </summary>
        private void EnterMethod()
        {
            // The current sample is read before the editing check, so the finally block tests this
            // value even when editing was already active.
            short sampleId = m_uiState.CurrentSampleId;

            try 
            {
                if (!m_uiState.EditingMethod) 
                {
                    // -1 means no current sample, so the first batch row whose BatchID matches
                    // supplies one; for example, the filter "BatchID = 5" selects the rows of
                    // batch 5.
                    if (sampleId == -1) 
                    {
                        Trace.WriteLineIf(ts.TraceError, "SampleId == -1", CatError);

                        StringBuilder sb = new StringBuilder();

                        sb.AppendFormat("BatchID = {0}", m_batchID);
                        IDataRow[] rows = m_uiState.BatchDataSet.BatchTable.Select(sb.ToString());

                        if (rows.Length > 0) 
                        {
                            sampleId = (short) rows[0][Schema.Batch.SampleID];
                        }
                    }

                    // Returns without starting editing when no sample was found; the finally block
                    // still records the invalid-sample error.
                    if (sampleId == -1) 
                    {
                        return;
                    }

                    m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));

                    // Editing is started before the method is imported from the chosen sample of
                    // this batch.
                    m_uiState.ExecuteCommand(typeof(CmdIcpImportMethodFromSample), m_batchID, sampleId);
                }
            }
            catch (Exception ex) 
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);

                m_exception = ex;
                // The failure flag and stored error are set together for every exception.
                m_failOpenMethod = true;
            }
            finally
            {
                if (sampleId == -1) 
                {
                    // A -1 sample replaces any caught exception with the invalid-sample message.
                    m_exception = new ApplicationException(Resources.Msg_InvalidSampleID);
                    m_failOpenMethod = true;
                }
            }
        }

        /// <summary>
        /// Open
        /// </summary>
        private void Open()
        {
            if (!(m_uiState.EditingMethod))
            {
                // Editing starts before the sample lookup, so the import below runs against an
                // active edit.
                m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
                short sampleId = m_uiState.CurrentSampleId;

                if (sampleId == -1) 
                {
                    Trace.WriteLineIf(ts.TraceError, "SampleId == -1", CatError);

                    StringBuilder sb = new StringBuilder();

                    sb.AppendFormat("BatchID = {0}", m_batchID);
                    // Same fallback as in EnterMethod: with no current sample, the first row of
                    // the batch table with this BatchID gives the sample ID.
                    IDataRow[] rows = m_uiState.BatchDataSet.BatchTable.Select(sb.ToString());

                    if (rows.Length > 0) 
                    {
                        sampleId = (short) rows[0][Schema.Batch.SampleID];
                    }
                }

                // Runs whether or not a sample was found; when the lookup fails, the sample ID
                // passed here is still -1.
                m_uiState.ExecuteCommand(typeof(CmdIcpImportMethodFromSample), m_batchID, sampleId);
            }

            // The modal progress dialog blocks until AsyncCallback closes it, so Do runs
            // auto-apply only after the standard data is loaded.
            using (CSAnimationProgressDialog dialog = new CSAnimationProgressDialog())
            {
                dialog.AnimationType = AnimationType.CirclesInFilm;

                dialog.TitleText = Resources.OpenMethod_Title;

                dialog.LabelText = Resources.OpenMethod_Label;

                dialog.Load += new EventHandler(this.OnLoad);

                dialog.ShowDialog(m_uiState.MainFrame);
            }
        }
        #endregion

        #region Protected Methods
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);

            try
            {
                CSAnimationProgressDialog dialog = (CSAnimationProgressDialog) sender;

                EventHandler onMethodOpeningEvent = new EventHandler(this._OpenMethod);

                // The delegate is stored in Tag so AsyncCallback can end the same asynchronous
                // call.
                dialog.Tag = onMethodOpeningEvent;

                // Runs _OpenMethod on a thread-pool thread while the dialog stays responsive.
                onMethodOpeningEvent.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), dialog);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        private void _OpenMethod(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OpenMethod", CatEnter);
            try
            {
                // Imports the standard data of this batch; the boolean argument is always false
                // here.
                m_uiState.ExecuteCommand(
                                         typeof(CmdImportStdFromBatch), 
                                         m_batchFolder,
                                         m_batchID,
                                         false
                                        );
            }
            catch (ApplicationException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);

                // Only ApplicationException is kept for Do to raise as a UIException.
                m_exception = ex;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);

                // Other exceptions leave the background call and are rethrown by EndInvoke in
                // AsyncCallback.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OpenMethod", CatFinish);
            }
        }

        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);

            CSAnimationProgressDialog dialog = (CSAnimationProgressDialog) result.AsyncState;

            EventHandler handler = (EventHandler) dialog.Tag;

            try
            {
                // Rethrows any exception _OpenMethod let escape; the finally block still closes
                // the dialog first.
                handler.EndInvoke(result);
            }
            finally
            {
                // Closing the dialog ends the modal ShowDialog in Open, whether or not the call
                // succeeded.
                dialog.Close(DialogResult.OK);

                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }
        #endregion

        #region Private Fields
        private IUiState     m_uiState;
        private string       m_batchFolder;
        private short        m_batchID;
        /// <summary>
        /// Written on the background call or after auto-apply, and read by Do once the modal dialog
        /// has returned.
        /// </summary>
        private Exception    m_exception;
        /// <summary>
        /// Set by EnterMethod together with m_exception whenever opening the method fails.
        /// </summary>
        private bool         m_failOpenMethod;
        #endregion
    }
}
