/*
 * Opens a batch file in the UI after dealing with any unsaved changes in the batch that is already
 * open. The Do path asks the user about saving. When no folder and file are given, it shows an
 * open dialog that starts in the last used or the default batch folder. ScriptDo uses the path it
 * is given, and either prompts about the dirty batch or saves it without asking. Both paths then
 * show a modal progress dialog whose Load handler runs the close-and-open commands on a worker
 * through delegate BeginInvoke, and the completion callback closes that dialog. An exception from
 * the worker is kept in a field and raised as a UIException once the dialog has returned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Definition of OpenBatchHelper class.
    /// </summary>
    public sealed class OpenBatchHelper : IDisposable
    {
        //Constant string for log.
        private const string CatEnter = "[ENTER] OpenBatchHelper";
        private const string CatFinish = "[FINISH] OpenBatchHelper";
        private const string CatError = "[ERROR] OpenBatchHelper";

        //Field.
        private IUiState m_uiState;
        private string m_batchFolder;
        private string m_batchFile;
        /// <summary>
        /// The worker that opens the batch writes this field, and the UI thread reads it only after
        /// the modal progress dialog has returned; this is how a worker failure reaches the caller.
        /// </summary>
        private Exception m_exception;

        #region construct DO methods

        public static bool Do(IUiState uiState)
        {
            // Passing null for both paths makes _Do fall through to the open file dialog.
            return Do(uiState, null, null);
        }

        public static bool Do(IUiState uiState, string batchFolder, string batchFile)
        {
            if (null == uiState)
            {
                throw new ArgumentNullException("uiState");
            }
            using (OpenBatchHelper x = new OpenBatchHelper(uiState))
            {
                x.m_batchFolder = batchFolder;
                x.m_batchFile = batchFile;
                return x._Do();
            }
        }

        /// <summary>
        /// This script variant never shows the open dialog, so an empty folder or file makes it
        /// return false; askSave chooses between prompting about the dirty batch and saving it
        /// without a prompt.
        /// </summary>
        public static bool ScriptDo(IUiState uiState, string batchFolder,
            string batchFile, bool askSave)
        {
            if (null == uiState)
            {
                throw new ArgumentNullException("uiState");
            }
            using (OpenBatchHelper x = new OpenBatchHelper(uiState))
            {
                x.m_batchFolder = batchFolder;
                x.m_batchFile = batchFile;
                return x._ScriptDo(askSave);
            }
        }

        #endregion

        #region constructor

        private OpenBatchHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
        }

        #endregion

        #region method

        #region IDisposable member

        /// <summary>
        /// The fields are cleared at the end of each Do or ScriptDo call, because the instance
        /// lives only inside that using block.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);

            m_uiState = null;
            m_batchFolder = null;
            m_batchFile = null;
            m_exception = null;
        }
        #endregion

        #region process method

        /// <summary>
        /// Open batch.
        /// </summary>
        /// <returns>True if the batch opened successfully.</returns>
        private bool _Do()
        {
            // AskSave returns false only when the user cancels the prompt or the batch must be
            // processed before saving. Answering No leaves the changes unsaved and the open goes
            // on; the worker closes the old batch later.
            if (m_uiState.IsBatchDirty && !SaveCloseBatchHelper.AskSave(m_uiState))
            {
                return false; //close current no saving batch.
            }
            // A missing folder or a missing file counts as no path, so a folder without a file
            // still brings up the dialog, which then supplies both values.
            if (string.IsNullOrEmpty(m_batchFolder) || string.IsNullOrEmpty(m_batchFile))
            {
                if (!ShowOpenDialog()) //show the open file dialog.
                {
                    return false; //user cancel the dialog.
                }
            }
            return _OpenBatch(); //open the batch.
        }

        private bool ShowOpenDialog()
        {
            // Demand throws a SecurityException when a caller in the stack lacks unmanaged code
            // permission, and it does so before the dialog is built.
            SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            p.Demand();

            string path = InitDlgPath;
            using (BatchFileDialog dlg = new BatchFileDialog(BatchFileDialogMode.Open))
            {
                // InitDlgPath already falls back to the default data path, but that default can
                // also be missing; in that case the dialog gets no initial directory.
                dlg.InitialDir = Directory.Exists(path) ? path : null;

                // False from ShowDialog means the user cancelled, and the path fields keep their
                // previous values.
                if (!dlg.ShowDialog(m_uiState.MainFrame))
                {
                    return false;
                }

                m_batchFolder = dlg.BatchFolder;
                m_batchFile = dlg.BatchFile;
            }

            return true;
        }
        /// <summary>
        /// Open batch.
        /// </summary>
        /// <param name="askSave">True if ask user to save the current batch.</param>
        /// <returns>True if the batch opened successfully.</returns>
        private bool _ScriptDo(bool askSave)
        {
            if (m_uiState.IsBatchDirty)
            {
                if (askSave)
                {
                    if (!SaveCloseBatchHelper.AskSave(m_uiState))
                    {
                        return false; //close current no saving batch.
                    }
                }
                else
                {
                    // With askSave false, the dirty batch is saved without a prompt and without
                    // the processing check that the prompt path runs.
                    if (!SaveCloseBatchHelper.Save(m_uiState, false))
                    {
                        return false; //save current batch
                    }
                }
            }
            // Scripts get no dialog fallback, so a missing folder or file ends the call with false
            // after any save above has already been done.
            if (string.IsNullOrEmpty(m_batchFolder) || string.IsNullOrEmpty(m_batchFile))
            {
                return false;
            }
            return _OpenBatch(); //open the batch.
        }

        /// <summary>
        /// Open batch.
        /// </summary>
        /// <returns>True if the batch opened successfully.</returns>
        private bool _OpenBatch()
        {
            // ShowDialog blocks until AsyncCallback closes the dialog, so the lines after this
            // block run only once the worker has finished.
            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.AVI;
                dlg.TitleText = Resources.OpenBatch_Title;
                dlg.LabelText = Resources.OpenBatch_Msg;
                dlg.Load += new EventHandler(OnLoad);
                dlg.ShowDialog(m_uiState.MainFrame);
            }
            if (null != m_exception)
            {
                // The worker's exception is wrapped with its own message, so callers see a
                // UIException instead of a false return.
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }
        #endregion

        #region helper

        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)sender;
                // The overload taking sender and e is the worker. Storing its delegate in Tag lets
                // AsyncCallback call EndInvoke on the same delegate that started the call.
                EventHandler proc = new EventHandler(_OpenBatch);
                progressDlg.Tag = proc;
                // BeginInvoke runs the worker on a thread pool thread while the modal dialog is
                // shown; the dialog itself travels as the async state.
                proc.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), progressDlg);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
            CSAnimationProgressDialog progressDlg =
                (CSAnimationProgressDialog)result.AsyncState;
            EventHandler proc = (EventHandler)progressDlg.Tag;

            try
            {
                // The worker catches its own exceptions, so EndInvoke here mainly completes the
                // asynchronous call. The finally still closes the dialog if it throws, so
                // ShowDialog can return.
                proc.EndInvoke(result);
            }
            finally
            {
                progressDlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        private void _OpenBatch(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_OpenBatch", CatEnter);
            try
            {
                // When a batch is open, the copied import files listed in ImportedCopiedFile are
                // deleted and the old batch is closed before the new one is opened.
                if (m_uiState.HasBatch)
                {
                    if (null!=m_uiState.ImportedCopiedFile && 0!=m_uiState.ImportedCopiedFile.Count)
                    {
                        ImportSampleDialog.ExecuteDelete(m_uiState.ImportedCopiedFile);
                    }
                    // ImportedCopiedFile is cleared only when the list exists; a null list is
                    // left as it is.
                    if (null!=m_uiState.ImportedCopiedFile)
                    {
                        m_uiState.ImportedCopiedFile.Clear();
                    }
                    m_uiState.ExecuteCommand(typeof(CmdIcpCloseBatchTable), m_uiState.CurrentBatchId);
                }
                // Open and notify run after the close, in that order. If any command throws, the
                // remaining ones are skipped and the exception is kept in m_exception.
                m_uiState.ExecuteCommand(typeof(CmdIcpOpenBatchTable),
                    m_batchFolder, m_batchFile, false);

                m_uiState.ExecuteCommand(typeof(CmdNotifyBatchOpened));
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                m_exception = x;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_OpenBatch", CatFinish);
            }
        }

        private string InitDlgPath
        {
            get
            {
                // Example: a remembered folder that has since been deleted fails Directory.Exists,
                // so the dialog starts in the default data path instead.
                string s = UIConfiguration.LastBatchFolder;
                if (string.IsNullOrEmpty(s) || !Directory.Exists(s))
                {
                    s = UiFileUtilities.DefaultDataPath;
                }
                return s;
            }
        }
        #endregion

        #endregion
    }
}
