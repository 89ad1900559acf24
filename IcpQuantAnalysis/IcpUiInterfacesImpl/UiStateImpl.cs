/*
 * Exposes the analysis main form to add-ins and scripts through IUiState. Nearly every member
 * forwards to the form's PresentationState, DataNavigator, WorktablePane or ToolbarsManager, so it
 * holds little state of its own. Pane, status bar, edit-method, report and script wrappers are
 * created lazily on first access, cached in fields, and released by Dispose. Dialogs requested
 * from a non-UI thread are marshalled onto the form's thread. Commands are built by reflection
 * with the presentation context as the first constructor argument. Add-ins are loaded from an
 * "addins" folder beside this assembly by InitAddins and released by UninitAddins, which Dispose
 * does not call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Implementation of the IUiState interface.
    /// </summary>
    public sealed partial class UiStateImpl : MarshalByRefObject, IUiState, IDisposable
    {
        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UiStateImpl(AnalysisForm form)
        {
            // The form is not checked for null here, but almost every member dereferences
            // m_mainForm, so a null form fails on first use rather than at construction.
            this.m_mainForm = form;
            // The add-in list starts empty; _InitAddin appends to it and UninitAddins drains it.
            this.m_addins = new List<IAddin>();
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(bool) does all its work under the disposing
        /// branch, so the finalizer releases nothing and never touches the managed wrappers.
        /// </summary>
        ~UiStateImpl()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // The explicit path releases every cached wrapper.
            Dispose(true);
            // Finalization is suppressed because the wrappers have already been disposed and the
            // finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Each cached wrapper is disposed and then set to null, so a second Dispose call skips
            // it. A later access to a lazy getter would build a fresh instance. The add-in list is
            // not touched here; UninitAddins must be called separately for that.
            if (disposing)
            {
                if (m_scriptInterface != null)
                {
                    m_scriptInterface.Dispose();
                    m_scriptInterface = null;
                }
                if (m_mainFrameImpl != null)
                {
                    m_mainFrameImpl.Dispose();
                    m_mainFrameImpl = null;
                }

                if (m_worktablePane != null)
                {
                    m_worktablePane.Dispose();
                    m_worktablePane = null;
                }

                if (m_chromSpecPane != null)
                {
                    m_chromSpecPane.Dispose();
                    m_chromSpecPane = null;
                }

                if (m_calCurvePane != null)
                {
                    m_calCurvePane.Dispose();
                    m_calCurvePane = null;
                }

                if (m_statusBar != null)
                {
                    m_statusBar.Dispose();
                    m_statusBar = null;
                }
                
                if (m_methodTablePane != null)
                {
                    m_methodTablePane.Dispose();
                    m_methodTablePane = null;
                }
                
                if (m_methodTasksPane != null)
                {
                    m_methodTasksPane.Dispose();
                    m_methodTasksPane = null;
                }
                
                if (m_methodErrorListPane != null)
                {
                    m_methodErrorListPane.Dispose();
                    m_methodErrorListPane = null;
                }
                
                if (m_editMethodState != null)
                {
                    m_editMethodState.Dispose();
                    m_editMethodState = null;
                }
                
                // This field is normally null outside ShowSQBasicParametersDialog, which assigns
                // it when the dialog opens and clears it afterwards.
                if (m_sqBasciParameter != null)
                {
                    m_sqBasciParameter.Dispose();
                    m_sqBasciParameter = null;
                }
                
                if ( m_generateReport != null )
                {
                    m_generateReport.Dispose();
                    m_generateReport = null;
                }
            }
        }
        #endregion

        #region public properties and methods
        internal AnalysisForm MainForm
        {
            get
            {
                return m_mainForm;
            }
        }
        /// <summary>
        /// Built on first access from this object and the presentation context at that moment, then
        /// reused by RunScript, BeginRunScript, BatchDataSet and MethodDataSet.
        /// </summary>
        internal ScriptInterface ScriptInterface
        {
            get
            {
                if (m_scriptInterface == null)
                {
                    m_scriptInterface = new ScriptInterface(this, m_mainForm.PresentationState.Context);
                }
                return m_scriptInterface;
            }
        }
        #endregion

        #region IUiState Members
        /// <summary>
        /// Created on first request and cached until Dispose.
        /// </summary>
        IMainFrame IUiState.MainFrame
        {
            get
            {
                if (m_mainFrameImpl == null)
                {
                    m_mainFrameImpl = new MainFrameImpl(this);
                }
                return m_mainFrameImpl;
            }
        }

        /// <summary>
        /// Maps a docked control to its pane wrapper by runtime type. Each branch goes through the
        /// IUiState getter, so the wrapper is created on demand. Any control that is not one of the
        /// six listed types yields null.
        /// </summary>
        private IPane ControlToIPane(Control ctrl)
        {
            IUiState uiState = this;

            if ( ctrl is Worktable )
            {
                return uiState.WorktablePane;
            }
            else if ( ctrl is CalCurve )
            {
                return uiState.CalCurvePane;
            }
            else if ( ctrl is ChromSpec )
            {
                return uiState.ChromSpecPane;
            }
            else if (ctrl is QuantMethodCtrl)
            {
                return uiState.MethodTablePane;
            }
            else if (ctrl is MethodTasksControl)
            {
                return uiState.MethodTasksPane;
            }
            else if (ctrl is MethodErrorListCtrl)
            {
                return uiState.MethodErrorListPane;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Exists is checked before the indexer so an unknown id gives null instead of a lookup on
        /// a missing key. A known id whose control is not one of the mapped types also gives null,
        /// through ControlToIPane.
        /// </summary>
        IPane IUiState.GetPane(string paneId)
        {
            DockableControlPane pane = m_mainForm.DockManager.ControlPanes.Exists(paneId) ?
                m_mainForm.DockManager.ControlPanes[paneId] : null;

            return (pane == null) ? null : ControlToIPane(pane.Control);
        }

        /// <summary>
        /// While the SQ basic parameters dialog is open, its wrapper is reported as the active pane
        /// ahead of any docked pane. Otherwise the dock manager's active pane is mapped, and null
        /// is returned if nothing is active.
        /// </summary>
        IPane IUiState.ActivePane
        {
            get
            {
                if (m_sqBasciParameter != null)
                {
                    return m_sqBasciParameter;
                }

                DockableControlPane pane = m_mainForm.DockManager.ActivePane;
                if (pane == null)
                {
                    return null;
                }
                return ControlToIPane(pane.Control);
            }
        }

        /// <summary>
        /// Lazy wrapper around the worktable; created once and cached in m_worktablePane.
        /// </summary>
        IWorktablePane IUiState.WorktablePane
        {
            get
            {
                if ( m_worktablePane == null )
                {
                    m_worktablePane = new WorktablePaneImpl( this );
                }
                return m_worktablePane;
            }
        }

        /// <summary>
        /// Lazy wrapper for the chromatogram/spectrum pane, cached until Dispose.
        /// </summary>
        IChromSpecPane IUiState.ChromSpecPane
        {
            get
            {
                if ( m_chromSpecPane == null )
                {
                    m_chromSpecPane = new ChromSpecPaneImpl( this );
                }
                return m_chromSpecPane;
            }
        }

        /// <summary>
        /// Lazy wrapper for the calibration curve pane, cached until Dispose.
        /// </summary>
        ICalCurvePane IUiState.CalCurvePane
        {
            get
            {
                if (m_calCurvePane == null)
                {
                    m_calCurvePane = new CalCurvePaneImpl(this);
                }
                return m_calCurvePane;
            }
        }

        /// <summary>
        /// Lazy status bar wrapper, cached until Dispose.
        /// </summary>
        IStatusBar IUiState.StatusBar
        {
            get
            {
                if ( m_statusBar == null )
                {
                    m_statusBar = new StatusBarImpl( this );
                }
                return m_statusBar;
            }
        }

        /// <summary>
        /// Lazy method table wrapper, cached until Dispose.
        /// </summary>
        IMethodTablePane IUiState.MethodTablePane
        {
            get
            {
                if ( m_methodTablePane == null )
                {
                    m_methodTablePane = new MethodTablePaneImpl( this );
                }
                return m_methodTablePane;
            }
        }

        /// <summary>
        /// Lazy method tasks wrapper, cached until Dispose.
        /// </summary>
        IMethodTasksPane IUiState.MethodTasksPane
        {
            get
            {
                if ( m_methodTasksPane == null)
                {
                    m_methodTasksPane = new MethodTasksPaneImpl( this );
                }
                return m_methodTasksPane;
            }
        }

        /// <summary>
        /// Lazy method error list wrapper, cached until Dispose.
        /// </summary>
        IMethodErrorListPane IUiState.MethodErrorListPane
        {
            get
            {
                if (m_methodErrorListPane == null)
                {
                    m_methodErrorListPane = new MethodErrorListPaneImpl(this);
                }
                return m_methodErrorListPane;
            }
        }

        /// <summary>
        /// Returns the form's toolbars manager directly, with no wrapper.
        /// </summary>
        Agilent.MassMelvavelmetry.Icpms.IToolbarsManager IUiState.ToolbarsManager 
        {
            get { return m_mainForm.ToolbarsManager; }
        }

        /// <summary>
        /// Only ids in the "Main" toolbar set are returned; GetToolbar looks up the same set.
        /// </summary>
        string[] IUiState.ToolbarIds  
        {
            get
            {
                return m_mainForm.ToolbarsManager.GetToolbarIds("Main");
            }
        }

        Agilent.MassMelvavelmetry.Icpms.IToolbar IUiState.GetToolbar(string id)
        {
            return m_mainForm.ToolbarsManager.GetToolbar("Main", id);
        }

        /// <summary>
        /// Tools are looked up by id alone, with no toolbar set name, unlike GetToolbar.
        /// </summary>
        Agilent.MassMelvavelmetry.Icpms.IToolState IUiState.GetTool(string id)
        {
            return m_mainForm.ToolbarsManager.GetTool(id);
        }

        /// <summary>
        /// When called from a non-UI thread, Invoke runs ShowDialogImpl on the form's thread and
        /// blocks the caller until the dialog closes. The boxed result is then cast back. Only that
        /// path restores a minimized main window; a same-thread call shows the dialog as is.
        /// </summary>
        DialogResult IUiState.ShowDialog(Form dialogForm)
        {
            //If cross thread call required, then invoke this method on UI thread.
            if (m_mainForm.InvokeRequired)
            {
                ShowDialogMethod dialogRunnerDelegate = new ShowDialogMethod(ShowDialogImpl);
                // Invoke returns object, so the DialogResult is unboxed here.
                return (DialogResult)m_mainForm.Invoke(dialogRunnerDelegate, new object[] { dialogForm });   
            }
            else
            {
                return dialogForm.ShowDialog(m_mainForm);  
            }
        }

        /// <summary>
        /// Runs on the UI thread. It restores a minimized main form first, so the modal dialog has
        /// a visible owner.
        /// </summary>
        private DialogResult ShowDialogImpl(Form form)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }
            return form.ShowDialog(m_mainForm);            
        }

        /// <summary>
        /// Same thread marshalling as the Form overload, applied to a CommonDialog such as a file
        /// or folder picker.
        /// </summary>
        DialogResult IUiState.ShowDialog(CommonDialog dialog)
        {
            //If cross thread call required, then invoke this method on UI thread.
            if (m_mainForm.InvokeRequired)
            {
                ShowCommonDialogMethod dialogRunnerDelegate = new ShowCommonDialogMethod(ShowCommonDialogImpl);
                return (DialogResult)m_mainForm.Invoke(dialogRunnerDelegate, new object[] { dialog });
            }
            else
            {
                return dialog.ShowDialog(m_mainForm);
            }
        }
        /// <summary>
        /// Delegate types that let Invoke call the private Impl methods with a typed signature.
        /// </summary>
        private delegate DialogResult ShowDialogMethod(Form form);
        private delegate DialogResult ShowCommonDialogMethod(CommonDialog dialog);
        /// <summary>
        /// UI-thread body for the CommonDialog overload; it restores a minimized main form before
        /// showing.
        /// </summary>
        private DialogResult ShowCommonDialogImpl(CommonDialog dialog)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }
            return dialog.ShowDialog(m_mainForm);
        }

        /// <summary>
        /// Restores a minimized main form so the message box is seen. Unlike ShowDialog, no thread
        /// marshalling is done here.
        /// </summary>
        DialogResult IUiState.ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }
            return UiUtilities.ShowMessage(MainForm, message, caption, buttons, icon);
        }

        /// <summary>
        /// Same window restore as the string overload, then shows the exception through
        /// UiUtilities.
        /// </summary>
        void IUiState.ShowMessage(Exception e)
        {
            if (FormWindowState.Minimized == m_mainForm.WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Normal;
            }
            UiUtilities.ShowExceptionMessage(MainForm, e);
        }

        /// <summary>
        /// Uses the form's normal Close, so its closing handling still runs. CloseMainFormImpl uses
        /// ForceClose instead.
        /// </summary>
        void IUiState.CloseMainForm()
        {
            m_mainForm.Close();			
        }
        
        /// <summary>
        /// Has an event-handler signature so it can be attached to an event, and calls ForceClose
        /// rather than Close.
        /// </summary>
        private void CloseMainFormImpl(object sender, EventArgs e)
        {
            m_mainForm.ForceClose();
        }

        /// <summary>
        /// Batch state properties forward straight to PresentationState.
        /// </summary>
        bool IUiState.HasBatch
        {
            get { return m_mainForm.PresentationState.HasBatch; }
        }

        string IUiState.BatchDirectory
        {
            get { return m_mainForm.PresentationState.BatchDirectory; }
        }

        string IUiState.BatchFileName
        {
            get { return m_mainForm.PresentationState.BatchFileName; }
        }

        bool IUiState.IsBatchDirty
        {
            get { return m_mainForm.PresentationState.IsBatchDirty; }
        }

        /// <summary>
        /// Current sample and compound validity come from the data navigator.
        /// </summary>
        bool IUiState.IsCurrentSampleValid
        {
            get { return m_mainForm.DataNavigator.IsSampleValid; }
        }

        bool IUiState.IsCurrentTargetCompoundValid
        {
            get { return m_mainForm.DataNavigator.IsCompoundValid; }
        }

        bool IUiState.HasIstd
        {
            get
            {
                return m_mainForm.DataNavigator.HasIstd;
            }
        }

        string IUiState.GetAnalysisMode
        {
            get
            {
                return m_mainForm.DataNavigator.GetBatchAnalysisMode;
            }
        }

        /// <summary>
        /// Returns -1 when the navigator has no current internal-standard row, so callers must
        /// treat -1 as "none" rather than as a compound id.
        /// </summary>
        short IUiState.GetCurrentIstdCompoundId()
        {
            DataNavigator dataNavi = m_mainForm.DataNavigator;
            QuantitationDataSet.TargetCompoundRow istdRow = dataNavi.CurrentIstdRow;

            return (istdRow == null) ? (short)-1 : istdRow.CompoundID;
        }

        /// <summary>
        /// Returns an empty string while a command is running, so the navigator's rows are not read
        /// mid-command. It also returns empty when there is no ISTD row. Otherwise the row is
        /// wrapped in a CompoundKey and its display element string is returned.
        /// </summary>
        string IUiState.GetCurrentIstdCompoundName()
        {
            if (((IUiState)this).IsCommandRunning)
            {
                return string.Empty;
            }

            if (m_mainForm.DataNavigator.CurrentIstdRow == null)
            {
                return String.Empty;
            }
            QuantitationDataSet.TargetCompoundRow row = m_mainForm.DataNavigator.CurrentIstdRow;
            CompoundKey key = new CompoundKey(row);

            return key.DisplayElementString;
        }

        /// <summary>
        /// Batch id comes from PresentationState, while sample and compound ids come from the
        /// DataNavigator.
        /// </summary>
        short IUiState.CurrentBatchId
        {
            get
            {
                return m_mainForm.PresentationState.BatchId;
            }
        }

        short IUiState.CurrentSampleId
        {
            get
            {
                return m_mainForm.DataNavigator.SampleId;
            }
        }

        short IUiState.CurrentCompoundId
        {
            get
            {
                return m_mainForm.DataNavigator.CompoundId;
            }
        }

        bool IUiState.IsQuickFQBatchReport
        {
            get 
            { 
                return m_mainForm.DataNavigator.IsQuickFQBatchReport; 
            }
        }

        #region Data Recovery logic

        /// <summary>
        /// Undo and redo state and actions all forward to the form's command context.
        /// </summary>
        bool IUiState.CanUndo
        {
            get { return m_mainForm.CommandContext.CanUndo; }
        }

        bool IUiState.CanRedo
        {
            get { return m_mainForm.CommandContext.CanRedo; }
        }

        void IUiState.Undo()
        {
            m_mainForm.CommandContext.Undo();
        }
        void IUiState.Redo()
        {
            m_mainForm.CommandContext.Redo();
        }
        #endregion //Data recovery logic

        /// <summary>
        /// Sample stepping goes through the worktable pane, while compound stepping goes through
        /// the DataNavigator.
        /// </summary>
        bool IUiState.HasPrevSample
        {
            get { return m_mainForm.WorktablePane.HasPrevSample; }
        }

        bool IUiState.HasNextSample
        {
            get { return m_mainForm.WorktablePane.HasNextSample; }
        }

        bool IUiState.HasPrevCompound
        {
            get { return m_mainForm.DataNavigator.HasPrevCompoundKey(); }
        }


        bool IUiState.HasNextCompound
        {
            get { return m_mainForm.DataNavigator.HasNextCompoundKey(); }
        }


        void IUiState.PrevSample()
        {
            m_mainForm.WorktablePane.PrevSample();
        }

        void IUiState.NextSample()
        {
            m_mainForm.WorktablePane.NextSample();
        }

        /// <summary>
        /// The worktable grid's selected cells are cleared before the navigator moves, so no cell
        /// selection carries over to the new compound.
        /// </summary>
        void IUiState.PrevCompound()
        {
            m_mainForm.WorktablePane.GridControl.Selected.Cells.Clear();
            m_mainForm.DataNavigator.GotoPrevCompoundKey();
        }

        /// <summary>
        /// Mirrors PrevCompound: the selection is cleared, then the navigator advances one compound
        /// key.
        /// </summary>
        void IUiState.NextCompound()
        {
            m_mainForm.WorktablePane.GridControl.Selected.Cells.Clear();
            m_mainForm.DataNavigator.GotoNextCompoundKey();
        }

        void IUiState.NavigateSample(short sampleId)
        {
            m_mainForm.DataNavigator.NavigateSample(sampleId);
        }

        /// <summary>
        /// Keeps the current sample and changes only the compound.
        /// </summary>
        void IUiState.NavigateCompound(short compoundId)
        {
            m_mainForm.DataNavigator.NavigateCompound(m_mainForm.DataNavigator.SampleId, compoundId);
        }

        /// <summary>
        /// Processes the whole batch (-1). Exceptions are shown, the worktable's process order is
        /// used, processing is not forced, and the call is flagged as coming from the menu.
        /// </summary>
        bool IUiState.ProcessBatch()
        {
            IUiState uistate = this;
            return _AnalyzeImpl(true, -1, uistate.WorktablePane.SpecifyProcessOrder, false, true);
        }
        /// <summary>
        /// Same as the parameterless form, except exceptions are shown only if requested and the
        /// menu flag is not set.
        /// </summary>
        bool IUiState.ProcessBatch(bool showExceptionMsg)
        {
            IUiState uistate = this;
            return _AnalyzeImpl(showExceptionMsg, -1, uistate.WorktablePane.SpecifyProcessOrder, false, false);
        }

        /// <summary>
        /// Every option is explicit; fromMenu is always false on this path.
        /// </summary>
        bool IUiState.ProcessBatch( bool showExceptionMsg, short processedSampleID, bool specificOrder, bool force )
        {
            return _AnalyzeImpl(showExceptionMsg, processedSampleID, specificOrder, force, false);
        }

        /// <summary>
        /// Collapses the worktable's detail mode and runs CmdIcpAnalyze under a progress dialog.
        /// Known exceptions give false, other exceptions propagate. After a successful run it
        /// navigates back to a sample and returns true. Example: processedSampleID 5 navigates to
        /// sample 5 afterwards, while -1 returns to whichever sample was current before the run.
        /// </summary>
        private bool _AnalyzeImpl(bool showExceptionMsg, short processedSampleID, bool specificOrder, bool force, bool fromMenu)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - _AnalyzeImpl", UiStateImpl.CatEnter);
            
                IUiState uiState = this;
                if (uiState.WorktablePane.DetailMode)
                {
                    uiState.WorktablePane.CollapseAll();
                }
            
                // The target sample is captured before the command runs, because processing can
                // change the navigator's current sample.
                short currentSampleId = (processedSampleID != -1) ? processedSampleID :
                    uiState.CurrentSampleId;

                try
                {
                    try
                    {
                        if (fromMenu)
                        {
                            // ProcessingFlagFromMenu lives on the DataNavigator. It is raised only
                            // for menu-initiated runs and lowered in the finally below.
                            uiState.ProcessingFlagFromMenu = true;
                        }
                        // The command receives the batch id, the sample id (with -1 passed through
                        // unchanged), the order flag and the force flag, after the context that
                        // _ExecuteCommand-style construction puts first.
                        uiState.ExecuteCommandWithProgressDialog(typeof(CmdIcpAnalyze), uiState.CurrentBatchId, processedSampleID, 
                                specificOrder, force);
                    }
                    catch (Exception e)
                    {
                        if (e != null)
                        {
                            Trace.WriteLineIf(ts.TraceError, e.Message, UiStateImpl.CatError);
                            Type[] expected = {
                                                    typeof(System.Security.SecurityException), 
                                                    typeof(ApplicationCommandException)
                                                };
                            // Known exceptions are those UiUtilities.FindKnownExceptions reports
                            // for SecurityException or ApplicationCommandException. A non-empty
                            // result makes this a handled failure: the optional message is shown
                            // and false is returned.
                            Exception[] known = UiUtilities.FindKnownExceptions(e, expected);
                            if ((known != null) && 0 < known.Length)
                            {
                                if (showExceptionMsg)
                                {
                                    uiState.ShowExceptionMessage(e);
                                }
                                return false;
                            }
                            else
                            {
                                // Any other exception is rethrown with its original stack,
                                // skipping the navigation step.
                                throw;
                            }
                        }
                    }
                }
                finally
                {
                    // The menu flag is reset even when the command throws, so a failed run never
                    // leaves it set.
                    if (fromMenu)
                    {
                        uiState.ProcessingFlagFromMenu = false;
                    }
                }
                // Navigation failures after a successful run are only traced; the method still
                // reports true.
                try
                {
                    uiState.NavigateSample(currentSampleId);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex.Message, UiStateImpl.CatError);
                }
                return true;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - _AnalyzeImpl", UiStateImpl.CatFinish);
            }
        }

        /// <summary>
        /// Throws NotSupportedException whatever clearCalibration is.
        /// </summary>
        void IUiState.ClearResults(bool clearCalibration)
        {
            throw new NotSupportedException();
        }

        void IUiState.NewBatchWizard()
        {
        }

        /// <summary>
        /// Parses the script header for references and imports, then rewinds the stream to the
        /// saved position so the script body is read from the start. A new StreamReader is used for
        /// the body because the first reader may already have buffered past the header. The run is
        /// asynchronous, uses ScriptConfiguration.CommandLogLanguage as its language, and finishes
        /// in AsyncScriptCallback. The stream must support setting Position.
        /// </summary>
        void IUiState.RunScript(Stream stream)
        {
            //get the scriptlanguage
            long pos = stream.Position;
            string language = null;
            string version = null;
            string misc = null;
            List<string> references = new List<string>();
            List<string> imports = new List<string>();
            StreamReader sr = new StreamReader(stream);
            ScriptFile.ParseOptions(sr, ref language, ref version, ref misc, references, imports);
            stream.Position = pos;
            
            m_mainForm.PresentationState.BeginRunScript(references.ToArray(), imports.ToArray(), 
                ScriptConfiguration.CommandLogLanguage, new StreamReader(stream), this.ScriptInterface, AsyncScriptCallback, null);
        }

        /// <summary>
        /// Completes the asynchronous script run. Failures are traced and shown through
        /// PresentationState rather than rethrown, because there is no caller left to catch them.
        /// </summary>
        private void AsyncScriptCallback(IAsyncResult result)
        {
            try
            {
                m_mainForm.PresentationState.EndRunScript(result);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, "Script Error");
                m_mainForm.PresentationState.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// The about dialog is modal, owned by the main form, and disposed when it closes.
        /// </summary>
        void IUiState.ShowAboutBox()
        {
            using (AboutDialog dlg = new AboutDialog())
            {
                dlg.ShowDialog(this.MainForm);
            }
        }

        /// <summary>
        /// Recent batch list reads and writes go directly to UIConfiguration.
        /// </summary>
        string[] IUiState.RecentBatches
        {
            get { return UIConfiguration.RecentBatches; }
        }

        void IUiState.AddRecentBatch(string batchPath, string batchFile)
        {
            UIConfiguration.AddRecentBatch(batchPath, batchFile);
        }

        void IUiState.ClearRecentBatches()
        {
            UIConfiguration.ClearRecentBatches();
        }
        bool IUiState.CanEditMethod
        {
            get { return m_mainForm.PresentationState.CanEditMethod; }
        }
        bool IUiState.EditingMethod
        {
            get { return m_mainForm.PresentationState.EditingMethod; }
        }

        /// <summary>
        /// A method can be imported only when a batch is open and method editing is allowed.
        /// </summary>
        bool IUiState.CanImportMethodToBatch
        {
            get 
            {
                PresentationState ps = m_mainForm.PresentationState;
                return (ps.HasBatch && ps.CanEditMethod); 
            }
        }

        /// <summary>
        /// Lazy edit-method state; CurrentDataPath and CurrentDataValid read the field directly, so
        /// this getter must have run before they are used while a method is being edited.
        /// </summary>
        IEditMethodState IUiState.EditMethodState
        {
            get
            {
                if (m_editMethodState == null)
                {
                    m_editMethodState = new EditMethodStateImpl(this);
                }
                return m_editMethodState;
            }
        }
        /// <summary>
        /// Both data set properties go through the ScriptInterface getter, which creates the script
        /// interface on first use.
        /// </summary>
        IBatchDataSet IUiState.BatchDataSet
        {
            get
            {
                return ScriptInterface.BatchDataSet;
            }
        }
        IMethodDataSet IUiState.MethodDataSet
        {
            get
            {
                return ScriptInterface.MethodDataSet;
            }
        }
        /// <summary>
        /// A new dialog is returned on every call; its disposal is left to the caller.
        /// </summary>
        ISelectRowsDialog IUiState.CreateSelectRowsDialog()
        {
            return new SelectRowsDialog(this);
        }
        ISynchronizeInvoke IUiState.SynchronizeInvoke
        {
            get
            {
                return m_mainForm.PresentationState.SynchronizeInvoke;
            }
        }
        /// <summary>
        /// Each graphics pane first stores its settings into its configuration section, so the
        /// saved file reflects what is on screen. The given path is then opened as a mapped exe
        /// configuration, both sections are copied into it, and it is saved.
        /// </summary>
        void IUiState.SaveGraphicsSettingsTo(string file)
        {
            m_mainForm.ChromSpecPane.StoreSettings();
            m_mainForm.CalCurvePane.StoreSettings();

            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = file;
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(configMap,
                ConfigurationUserLevel.None);
            
            ChromSpecConfiguration.CopyTo(configuration);
            CalCurveConfiguration.CopyTo(configuration);

            configuration.Save();
        }

        IGenerateReport IUiState.GenerateReport
        {
            get
            {
                if ( m_generateReport == null )
                {
                    m_generateReport = new GenerateReport( this );
                }
                return m_generateReport;
            }
        }
        /// <summary>
        /// Public entry point that runs a command without a progress dialog; see _ExecuteCommand.
        /// </summary>
        object IUiState.ExecuteCommand(Type commandType, params object[] parameters)
        {
            return _ExecuteCommand( commandType, parameters );
        }

        /// <summary>
        /// Builds the command by reflection with the presentation context as the first constructor
        /// argument, followed by the caller's arguments. Example: ExecuteCommand(typeof(CmdX), 3,
        /// true) constructs CmdX(context, 3, true). With no extra arguments only the context is
        /// passed, so commandType must have a matching public constructor deriving from
        /// AppCommandBase. The result of PresentationState.ExecuteCommand is returned. Failures are
        /// traced and rethrown.
        /// </summary>
        private object _ExecuteCommand(Type commandType, params object[] parameters)
        {
            Trace.WriteLineIf(ts.TraceInfo, "ExecuteCommand", CatEnter);
            PresentationState ps = m_mainForm.PresentationState;
            try
            {
                List<object> paramList = new List<object>();
                paramList.Add(ps.Context);
                if (paramList != null)
                    paramList.AddRange(parameters);
                // Activator picks the constructor by the runtime types of the array elements. A
                // mismatch throws MissingMethodException, and a non-AppCommandBase type fails the
                // cast.
                AppCommandBase cmd = (AppCommandBase)Activator.CreateInstance(commandType, paramList.ToArray());
                return ps.ExecuteCommand(cmd);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "ExecuteCommand", CatFinish);
            }
        }

        /// <summary>
        /// Builds the command exactly as _ExecuteCommand does, but runs it through
        /// ProgressDialog.Show, owned by the main form. _AnalyzeImpl runs CmdIcpAnalyze through
        /// this path.
        /// </summary>
        object IUiState.ExecuteCommandWithProgressDialog(Type commandType, params object[] parameters)
        {
            Trace.WriteLineIf(ts.TraceInfo, "ExecuteCommandWithProgressDialog", CatEnter);
            PresentationState ps = m_mainForm.PresentationState;
            try
            {
                List<object> paramList = new List<object>();
                paramList.Add(ps.Context);
                if (paramList != null)
                    paramList.AddRange(parameters);
                AppCommandBase cmd = (AppCommandBase)Activator.CreateInstance(commandType, paramList.ToArray());
                return ProgressDialog.Show(m_mainForm, ps, cmd);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
        }

        /// <summary>
        /// Unlike ShowMessage(Exception), this does not restore a minimized main form first.
        /// </summary>
        void IUiState.ShowExceptionMessage(Exception e)
        {
            UiUtilities.ShowExceptionMessage(m_mainForm, e);
        }

        /// <summary>
        /// Level and qualifier ids come from the worktable pane's current selection.
        /// </summary>
        short IUiState.CurrentLevelId
        {
            get
            {
                return m_mainForm.WorktablePane.CurrentLevelId;
            }
        }

        short IUiState.CurrentQualifierId
        {
            get
            {
                return m_mainForm.WorktablePane.CurrentQualifierId;
            }
        }
        #endregion

        #region IComParallelAsync Members

        /// <summary>
        /// Parses the header into a ScriptFile and rewinds the stream to the position saved before
        /// parsing. The same reader is then handed to PresentationState, using the language the
        /// script itself declares, unlike RunScript. The returned IAsyncResult must be passed to
        /// EndRunScript. Errors are traced and rethrown.
        /// </summary>
        public IAsyncResult BeginRunScript(Stream stream, AsyncCallback callback, object asyncState)
        {
            Trace.WriteLineIf(ts.TraceInfo, "BeginRunScript", CatEnter);
            try
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    long pos = stream.Position;

                    using (ScriptFile scriptFile = ScriptFile.ParseOptions(sr))
                    {
                        stream.Position = pos;
                        return m_mainForm.PresentationState.BeginRunScript(scriptFile.GetReferences(), scriptFile.GetImports(),
                            scriptFile.Language, sr, this.ScriptInterface, callback, asyncState);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "BeginRunScript", CatFinish);
            }
        }

        /// <summary>
        /// Completes a run started by BeginRunScript. Script exceptions surface here, are traced
        /// and then rethrown to the caller.
        /// </summary>
        public object EndRunScript(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "EndRunScript", CatEnter);
            try
            {
                return m_mainForm.PresentationState.EndRunScript(result);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "EndRunScript", CatFinish);
            }
        }

        /// <summary>
        /// Forwards the abort request, with its exception, to PresentationState.
        /// </summary>
        public void ExceptionAbort(Exception e)
        {
            m_mainForm.PresentationState.ExceptionAbort(e);
        }

        #endregion

        /// <summary>
        /// Both get and set forward to PresentationState's ImportedCopiedFileDic.
        /// </summary>
        Dictionary<string, string> IUiState.ImportedCopiedFile
        {
            get
            {
                return m_mainForm.PresentationState.ImportedCopiedFileDic;
            }
            set
            {
                m_mainForm.PresentationState.ImportedCopiedFileDic = value;
            }
        }

        /// <summary>
        /// The tune-step change is forwarded to the DataNavigator with the sample mode and step
        /// unchanged.
        /// </summary>
        void IUiState.InformChromTuneStepChange( ChromTuneStepSampleMode sampleMode,
                    int tuneStep)
        {
            m_mainForm.DataNavigator.InformChromTuneStepChange(sampleMode, tuneStep);
        }

        string IUiState.GetReportTemplateFullPath(ReportTemplateXmlItems reportTemplateType)
        {
            return m_mainForm.DataNavigator.GetReportTemplateFullPath(reportTemplateType);
        }

        /// <summary>
        /// Does nothing when the worktable has no grid. Otherwise it opens a modal number format
        /// dialog bound to that grid and the navigator, and disposes the dialog afterwards.
        /// </summary>
        void IUiState.ShowNumberFormat()
        {
            GridControlBase gridCtrl = m_mainForm.WorktablePane.GridControl;

            if ( gridCtrl == null )
                return;

            using ( NumberFormatDialog dlg = new NumberFormatDialog( gridCtrl, this.m_mainForm.DataNavigator ) )
            {
                dlg.ShowDialog( m_mainForm );
            }
        }

        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WorktableTabKey IUiState.CurrentWorktableTabKey
        {
            get
            {
                return m_mainForm.WorktablePane.CurrentWorktableTabKey;
            }
        }
        /// <summary>
        /// While the dialog is open, m_sqBasciParameter is set, so ActivePane and
        /// IsSQBasicParametersDialogShown report the dialog. The SQ global file is opened by a
        /// command before the dialog is shown and closed by a command after it closes, whether OK
        /// or Cancel. Only OK saves the chosen file path, and SQ parameters are reflected only when
        /// no method is being edited.
        /// </summary>
        void IUiState.ShowSQBasicParametersDialog()
        {
            using (SQBasicParametersDialog dlg = new SQBasicParametersDialog())
            {
                using (new ControlHelpMap(dlg, 25125))
                {
                    // Assigned before the dialog is shown, so code running during the dialog sees
                    // it as the active pane.
                    m_sqBasciParameter = new SqBasicParameter(this, dlg);

                    PresentationState ps = m_mainForm.PresentationState;

                    dlg.SetPresentationState(ps);
                    dlg.SetToolbarsManager(m_mainForm.ToolbarsManager);
                    this._ExecuteCommand(typeof(CmdOpenSQGlobFile), SQConfiguration.SQSettingFilaPath);
                    if (dlg.ShowDialog(m_mainForm) == DialogResult.OK)
                    {
                        // The user configuration directory is created if missing before the chosen
                        // SQ file path is stored in SQConfiguration.
                        StringBuilder configuDir = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
                        if (!Directory.Exists(configuDir.ToString()))
                        {
                            Directory.CreateDirectory(configuDir.ToString());
                        }
                        SQConfiguration.SQSettingFilaPath = dlg.CurrentSQPFilePath;

                        // Reflection of the parameters is skipped in method-editing mode. Its
                        // errors are shown and traced, but do not stop the close command below.
                        bool isEditMethod = ((IUiState)this).EditingMethod;
                        if (!isEditMethod)
                        {
                            try
                            {
                                ReflectSQParamsHelper.Do(this);
                            }
                            catch (Exception ex)
                            {
                                ((IUiState)this).ShowMessage(ex);
                                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                            }
                        }

                    }
                    // Runs after both OK and Cancel, pairing with the open command above.
                    this._ExecuteCommand(typeof(CmdCloseSQGlobFile));

                    // Clearing the field ends the dialog's active-pane override and makes
                    // IsSQBasicParametersDialogShown false.
                    m_sqBasciParameter = null;
                }
            }
        }
        /// <summary>
        /// True only while ShowSQBasicParametersDialog is between its assignment and its reset of
        /// m_sqBasciParameter.
        /// </summary>
        bool IUiState.IsSQBasicParametersDialogShown
        {
            get
            {
                return (m_sqBasciParameter != null);
            }
        }
        ISQBasicParameter IUiState.SQBasicParameter
        {
            get
            {
                return m_sqBasciParameter;
            }
        }
        /// <summary>
        /// Both layouts are stored on the form; get and set forward to it directly.
        /// </summary>
        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WindowLayout IUiState.WindowLayout
        {
            get
            {
                return m_mainForm.WindowLayout;
            }
            set
            {
                m_mainForm.WindowLayout = value;
            }
        }
        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WindowLayout IUiState.MethodWindowLayout
        {
            get
            {
                return m_mainForm.MethodWindowLayout;
            }
            set
            {
                m_mainForm.MethodWindowLayout = value;
            }
        }

        /// <summary>
        /// Same pattern as single-step compound navigation, using the navigator's Twelve key
        /// methods.
        /// </summary>
        bool IUiState.HasPrevTwelveCompound
        {
            get { return m_mainForm.DataNavigator.HasPrevTwelveCompoundKey(); }
        }

        bool IUiState.HasNextTwelveCompound
        {
            get { return m_mainForm.DataNavigator.HasNextTwelveCompoundKey(); }
        }

        /// <summary>
        /// The grid selection is cleared before the move, as in PrevCompound.
        /// </summary>
        void IUiState.PrevTwelveCompound()
        {
            m_mainForm.WorktablePane.GridControl.Selected.Cells.Clear();
            m_mainForm.DataNavigator.GotoPrevTwelveCompoundKey();
        }

        void IUiState.NextTwelveCompound()
        {
            m_mainForm.WorktablePane.GridControl.Selected.Cells.Clear();
            m_mainForm.DataNavigator.GotoNextTwelveCompoundKey();            
        }

        bool IUiState.IsAnalyzeDirty
        {
            get
            {
                return m_mainForm.PresentationState.IsAnalyzeDirty;
            }
        }

        ISQFactorInfoCollection IUiState.GetSQFactorInfoCollection(SemiQFactorType type, short sampleID)
        {
            return m_mainForm.DataNavigator.GetSQFactorInfoCollection(type, sampleID);
        }

        /// <summary>
        /// In method-editing mode with standard data open, the path comes from the first Batch row
        /// of the standard data set, combining DataPathName with DataFileName. Either field being
        /// null gives an empty string. Outside editing, the batch directory is combined with the
        /// current batch row's DataFileName, and DataPathName is ignored. Example: BatchDirectory
        /// "D:\b" and DataFileName "s1.d" give "D:\b\s1.d". No row or a null file name gives an
        /// empty string.
        /// </summary>
        string IUiState.CurrentDataPath
        {
            get
            {
                String result = string.Empty;
                if (m_mainForm.PresentationState.EditingMethod)
                {
                    if (((IEditMethodState)m_editMethodState).IsOpenStandardData)
                    {
                        BatchDataSet bSet = ((IEditMethodState)m_editMethodState).IntegStdDataSet;
                        // Indexing [0] needs the standard data set's Batch table to hold at least
                        // one row.
                        QuantitationDataSet.BatchRow bRow = (QuantitationDataSet.BatchRow)bSet.Batch.Select()[0];
                        if (bRow.IsDataPathNameNull() || bRow.IsDataFileNameNull())
                        {
                            return string.Empty;
                        }

                        result = Path.Combine(bRow.DataPathName, bRow.DataFileName);
                    }
                    else 
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    QuantitationDataSet.BatchRow row = m_mainForm.DataNavigator.CurrentBatchRow;
                    if  ( row != null )
                    {
                        if ( !row.IsDataFileNameNull() )
                        {
                            result = Path.Combine( m_mainForm.PresentationState.BatchDirectory, row.DataFileName );
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// While editing a method, data counts as valid exactly when standard data is open;
        /// otherwise the navigator decides.
        /// </summary>
        bool IUiState.CurrentDataValid
        {
            get
            {
                if (m_mainForm.PresentationState.EditingMethod)
                {
                    return ((IEditMethodState)m_editMethodState).IsOpenStandardData;
                }
                else
                {
                    return m_mainForm.DataNavigator.CurrentDataValid;
                }
            }
        }

        bool IUiState.CanImportSample(string dataFilePath)
        {
            return m_mainForm.PresentationState.CanImportSample(dataFilePath);
        }

        bool IUiState.HasDataModeOfSample
        {
            get
            {
                return m_mainForm.PresentationState.HasDataModeOfSample;
            }
        }

        string IUiState.DataModeOfSampleInBatch
        {
            get
            {
                return m_mainForm.PresentationState.DataModeOfSampleInBatch;
            }
        }

        string IUiState.GetDataModeOfSampleFrom(string dataFilePath)
        {
            return m_mainForm.PresentationState.GetDataModeOfSampleFrom(dataFilePath);
        }

        /// <summary>
        /// GetCurrentIstdCompoundName checks this to avoid reading navigator rows mid-command.
        /// </summary>
        bool IUiState.IsCommandRunning
        {
            get
            {
                return m_mainForm.PresentationState.Context.IsCommandRunning;
            }
        }

        /// <summary>
        /// Sample id lookup by data file name is done by PresentationState.
        /// </summary>
        short IUiState.GetSampleIDFrom(string dataFileName)
        {
            return m_mainForm.PresentationState.GetSampleIDFrom(dataFileName);
        }

        short IUiState.LatestSampleID
        {
            get
            {
                return m_mainForm.PresentationState.LatestSampleID;
            }
        }

        bool IUiState.GetCheckedAnalysisMode(EnabledAnalysisMethodsXmlItems item)
        {
            return m_mainForm.DataNavigator.CheckedAnalysisMode(item);
        }

        Dictionary<ReportTemplateXmlItems, string> IUiState.ReportTemplateFiles()
        {
            return m_mainForm.DataNavigator.GetReportTemplateFiles();
        }

        /// <summary>
        /// Master dirty checks are delegated per batch, sample and compound. The ISTD variant also
        /// returns its scope through the out parameter.
        /// </summary>
        bool IUiState.GetMasterCFDirty(short batchID, short sampleId, short compoundId, MasterCurveFitFactor xmlItem)
        {
            return m_mainForm.DataNavigator.GetMasterCFDirty(batchID, sampleId, compoundId, xmlItem);
        }

        bool IUiState.GetMasterIstdDirty(short batchId, short sampleId, short compoundId, out string istdScope)
        {
            return m_mainForm.DataNavigator.GetMasterIstdDirty(batchId, sampleId, compoundId, out istdScope);
        }

        /// <summary>
        /// Reads the same navigator flag as IsMasterDataDirty.
        /// </summary>
        bool IUiState.IsCustomDataDirty
        {
            get
            {
                return m_mainForm.DataNavigator.IsMasterDataDirty;
            }
        }

        bool IUiState.IsCurrentSampleCalibCategory
        {
            get
            {
                return m_mainForm.DataNavigator.IsCurrentSampleCalibCategory;
            }
        }

        bool IUiState.IsExistCustomISTDCrntSample
        {
            get
            {
                return m_mainForm.DataNavigator.IsExistCustomISTDCrntSample;
            }
        }

        short[] IUiState.GetSampleIDsWithSameCal(short calibrationID)
        {
            return m_mainForm.DataNavigator.GetSampleIDsWithSameCal(calibrationID);
        }

        /// <summary>
        /// One overload takes only the sample ids; the other also passes the selected subset.
        /// </summary>
        IReportInfo IUiState.GetReportInfo(short[] sampleIDs)
        {
            return m_mainForm.DataNavigator.GetReportInfo(sampleIDs);
        }

        IReportInfo IUiState.GetReportInfo(short[] sampleIDs, short[] selectedSampleIDs)
        {
            return m_mainForm.DataNavigator.GetReportInfo(sampleIDs, selectedSampleIDs);
        }

        short[] IUiState.SelectedSampleIDs
        {
            get
            {
                return m_mainForm.WorktablePane.SelectedSampleIDs;
            }
        }

        /// <summary>
        /// When analysis results are stale, the message is shown with OK/Cancel and no caption. OK
        /// reprocesses the batch with exception messages shown. True is returned whether the user
        /// chose OK or Cancel; false means nothing was stale and no prompt was shown.
        /// </summary>
        bool IUiState.CheckAnalyzeNeed(string message)
        {
            IUiState uiState = this;
            if (uiState.IsAnalyzeDirty)
            {
                DialogResult ret = uiState.ShowMessage(message,
                    null, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (ret == DialogResult.OK)
                {
                    uiState.ProcessBatch(true);
                    
                }
                return true;
            }
            else
            {            
                return false;
            }
        }
        bool IUiState.ChromatoOptionOn
        {
            get
            {
                return m_mainForm.PresentationState.ChromOptionOn;
            }
        }
        bool IUiState.IntelligentSeqOptionOn
        {
            get
            {
                return m_mainForm.PresentationState.IntelligentSeqOptionOn;
            }
        }
        bool IUiState.ShouldReIdentifyCalID
        {
            get
            {
                return m_mainForm.DataNavigator.ShouldReIdentifyCalID;
            }
        }
        bool IUiState.IsMasterDataDirty
        {
            get
            {
                return m_mainForm.DataNavigator.IsMasterDataDirty;
            }
        }
        bool IUiState.IsOnline
        {
            get
            {
                return m_mainForm.PresentationState.IsOnline;
            }
        }
        /// <summary>
        /// Stored on the DataNavigator; _AnalyzeImpl raises it for menu runs and clears it in a
        /// finally.
        /// </summary>
        bool IUiState.ProcessingFlagFromMenu
        {
            get
            {
                return m_mainForm.DataNavigator.ProcessingFlagFromMenu;
            }
            set
            {
                this.m_mainForm.DataNavigator.ProcessingFlagFromMenu = value;
            }
        }
        bool IUiState.QCCheckOn
        {
            get
            {
                return m_mainForm.PresentationState.QCCheckOn;
            }
        }

        /// <summary>
        /// Get and set both forward to PresentationState.
        /// </summary>
        bool IUiState.PowerSaveMode
        {
            get
            {
                return m_mainForm.PresentationState.PowerSaveMode;
            }
            set
            {
                m_mainForm.PresentationState.PowerSaveMode = value;
            }
        }
        short[] IUiState.AllSampleIDs
        {
            get
            {
                return m_mainForm.DataNavigator.AllSampleIDs;
            }
        }
        /// <summary>
        /// The navigator may replace scriptFile through the ref parameter; the bool result comes
        /// straight from it.
        /// </summary>
        bool IUiState.GetCustomAction(ref string scriptFile)
        {
            return m_mainForm.DataNavigator.GetCustomAction(ref scriptFile);
        }

        bool IUiState.HasOnlyDummyRow
        {
            get
            {
                return m_mainForm.DataNavigator.HasOnlyDummyRow;
            }
        }

        bool IUiState.IsAcquisition
        {
            get
            {
                return m_mainForm.PresentationState.IsAcquisition;
            }
        }

        /// <summary>
        /// Acquisition mode is entered and released with the same form passed to PresentationState.
        /// </summary>
        void IUiState.SetAcquisitionMode(Form form)
        {
            m_mainForm.PresentationState.SetAcquisitionMode(form);
        }

        void IUiState.ReleaseAcqusitionMode(Form form)
        {
            m_mainForm.PresentationState.ReleaseAcquisitionMode(form);
        }

        /// <summary>
        /// Reads the form's own processing flag, not PresentationState.
        /// </summary>
        bool IUiState.IsProcessFromAcqRunning
        {
            get
            {
                return m_mainForm.IsProcRunning;
            }
        }

        /// <summary>
        /// Filtered compound ids and ordered sample ids come from the navigator's current view.
        /// </summary>
        short[] IUiState.CurrentFilteredCompoundIds
        {
            get
            {
                return m_mainForm.DataNavigator.GetFilteredCompoundIDs();
            }
        }

        short[] IUiState.CurrentOrderedSampleIds
        {
            get
            {
                return m_mainForm.DataNavigator.CurrentOrderedSampleIDs;
            }
        }

        /// <summary>
        /// The sample type string is checked by the navigator's IsCalibCaregorySample.
        /// </summary>
        bool IUiState.IsCalCategorySample(string sampleType)
        {
            return m_mainForm.DataNavigator.IsCalibCaregorySample(sampleType);
        }

        bool IUiState.IsMSA
        {
            get 
            {
                return m_mainForm.DataNavigator.IsStandardAdditionMode;
            }
        }


        #region IAddin

        /// <summary>
        /// A null name makes _InitAddin load every add-in in the folder. Calling this twice would
        /// instantiate and add each add-in again, since the list is not checked for duplicates.
        /// </summary>
        public void InitAddins()
        {
            _InitAddin(null);
        }

        /// <summary>
        /// Scans the "addins" folder next to this assembly and returns silently if it is missing.
        /// With a name, only the DLL whose file name without extension equals it exactly,
        /// case-sensitively, is loaded. Example: "Foo.dll" matches "Foo" but not "foo". Each
        /// AddinAttribute on the assembly names a type, which is created with its parameterless
        /// constructor. Only IAddin instances are initialized and kept, in load order. A load or
        /// construction failure throws and stops the remaining files.
        /// </summary>
        private void _InitAddin(string addinName)
        {
            bool isLoadAll = string.IsNullOrEmpty(addinName);

            Assembly myAssembly = typeof(UiStateImpl).Assembly;

            string dir = Path.GetDirectoryName(myAssembly.Location);
            dir = Path.Combine(dir, "addins");
            if (!Directory.Exists(dir))
                return;


            foreach (string addinPath in Directory.GetFiles(dir, "*.dll"))
            {
                string fileName = Path.GetFileNameWithoutExtension(addinPath);
                if (!isLoadAll)
                {
                    if (fileName != addinName)
                        continue;
                }

                Assembly asm = Assembly.LoadFile(addinPath);
                Attribute[] attrs = (Attribute[])asm.GetCustomAttributes(typeof(AddinAttribute), true);
                if (attrs != null)
                {
                    for (int i = 0; i < attrs.Length; i++)
                    {
                        AddinAttribute attr = (AddinAttribute)attrs[i];
                        Type type = attr.AddinType;
                        object t = Activator.CreateInstance(type);
                        IAddin addin = t as IAddin;
                        if (addin != null)
                        {
                            // Initialize receives this object, so the add-in works through
                            // IUiState; it is added to the list only after Initialize returns
                            // without throwing.
                            addin.Initialize(this);
                            m_addins.Add(addin);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calls Uninitialize on each add-in in load order, then empties the list, so a second call
        /// finds nothing to release.
        /// </summary>
        public void UninitAddins()
        {
            if (m_addins != null)
            {
                for (int i = 0; i < m_addins.Count; i++)
                {
                    m_addins[i].Uninitialize(this);
                }
                m_addins.Clear();
            }
        }
        #endregion

        /// <summary>
        /// The owning form; every forwarded member reads through it.
        /// </summary>
        private AnalysisForm m_mainForm;
        private MainFrameImpl m_mainFrameImpl;
        /// <summary>
        /// The lazily created wrappers below are released and nulled by Dispose(true).
        /// </summary>
        private WorktablePaneImpl m_worktablePane;
        private ChromSpecPaneImpl m_chromSpecPane;
        private CalCurvePaneImpl m_calCurvePane;
        private StatusBarImpl m_statusBar;
        private MethodTablePaneImpl m_methodTablePane;
        private MethodTasksPaneImpl m_methodTasksPane;
        private MethodErrorListPaneImpl m_methodErrorListPane;
        private EditMethodStateImpl m_editMethodState;
        private ScriptInterface m_scriptInterface;
        /// <summary>
        /// Non-null only while the SQ basic parameters dialog is open.
        /// </summary>
        private SqBasicParameter m_sqBasciParameter;
        /// <summary>
        /// Add-ins in the order they were loaded and initialized; UninitAddins releases them in
        /// that order.
        /// </summary>
        private List<IAddin> m_addins;
        private GenerateReport m_generateReport;

        /// <summary>
        /// Trace categories used to tag error, entry and exit messages.
        /// </summary>
        private const string CatError = "[ERROR] UiState";
        private const string CatEnter = "[ENTER] UiState";
        private const string CatFinish = "[FINISH] UiState";
    }
}
