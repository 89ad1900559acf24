/*
 * Saves and/or closes the open batch, optionally asking the user first, through one private Do
 * driven by three flags. Each public entry point picks a set of flags: prompt then close, prompt
 * only, save with an optional prompt, or close without a prompt. The prompt's answer can override
 * the save flag. The save and close themselves run on a worker started from a modal progress
 * dialog's Load handler. The callback closes the dialog, and a stored worker exception is raised
 * as a UIException.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class SaveCloseBatchHelper : IDisposable
    {
        private const string CatError = "[ERROR] SaveCloseBatchHelper";
        private const string CatEnter = "[ENTER] SaveCloseBatchHelper";
        private const string CatFinish = "[FINISH] SaveCloseBatchHelper";

        private IUiState m_uiState;

        //save and close batch.
        private bool m_askUserToSave;
        /// <summary>
        /// Starts as the caller's choice, but the prompt's answer replaces it whenever the prompt
        /// is shown.
        /// </summary>
        private bool m_saveBatch;
        private bool m_closeBatch;

        /// <summary>
        /// The worker sets this field, and Do reads it after the progress dialog returns.
        /// </summary>
        private Exception m_exception;

        #region construct DO methods

        /// <summary>
        /// Ask whether the batch is saved; Save the batch if necessary;
        /// Close the batch.
        /// </summary>
        /// <param name="uiState">The UI state.</param>
        /// <returns>True if all batch operations succeeded.</returns>
        public static bool AskSaveClose(IUiState uiState)
        {
            // Example: Yes saves and then closes, No closes without saving, and Cancel returns
            // false and keeps the batch open.
            return Do(uiState, true, false, true);
        }

        public static bool AskSave(IUiState uiState)
        {
            // Yes saves and No does nothing further, and both return true; only Cancel or a
            // required processing step returns false.
            return Do(uiState, true, false, false);
        }

        public static bool Save(IUiState uiState, bool askUserToSave)
        {
            // With askUserToSave false and a batch open, the batch is saved with no prompt and no
            // processing check. With it true and the batch dirty, the prompt's answer decides.
            return Do(uiState, askUserToSave, true, false);
        }

        public static bool Close(IUiState uiState)
        {
            // No prompt is shown even when the batch is dirty; the call goes straight to the close
            // command.
            return Do(uiState, false, false, true);
        }
        #endregion

        #region constructor
        private SaveCloseBatchHelper(IUiState uiState, bool askUserToSave,
            bool saveBatch, bool closeBatch)
        {
            ObjectTrack.Created(this);

            m_uiState = uiState;
            m_askUserToSave = askUserToSave;
            m_saveBatch = saveBatch;
            m_closeBatch = closeBatch;
        }

        ~SaveCloseBatchHelper()
        {
            ObjectTrack.Finalized(this);
        }
        #endregion

        #region method

        #region IDisposable member
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region helper
        private static bool Do(IUiState uiState, 
            bool askUserToSave,bool saveBatch, bool closeBatch)
        {
            using (SaveCloseBatchHelper x = new SaveCloseBatchHelper(uiState, 
                askUserToSave,saveBatch,closeBatch))
            {
                return x.Do();
            }
        }
        private bool Do()
        {
            // Having no open batch counts as success, so callers such as OpenBatchHelper carry on.
            if (!m_uiState.HasBatch)
            {
                return true;
            }

            // A clean batch skips the prompt, so m_saveBatch keeps the value passed in.
            if (m_askUserToSave && m_uiState.IsBatchDirty)
            {
                DialogResult result = m_uiState.ShowMessage(
                    Resources.SaveBatch_Prompt, null,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (DialogResult.Cancel == result)
                {
                    return false;
                }
                m_saveBatch = DialogResult.Yes == result;
                // When CheckAnalyzeNeed returns true, the call stops before anything runs, so the
                // batch stays open and unsaved.
                if (m_saveBatch && m_uiState.CheckAnalyzeNeed(
                    Resources.Msg_ProcessBeforeSave))
                {
                    return false;
                }
            }

            // AskSave reaches this point, for example, when the user answers No: there is nothing
            // to save or close, so no progress dialog is shown.
            if (!m_saveBatch && !m_closeBatch)
            {
                return true;
            }

            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.AVI;
                // When both flags are set, the save title and message are shown for the whole
                // save-then-close run.
                dlg.TitleText = m_saveBatch ? Resources.SaveBatch_Title :
                    Resources.CloseBatch_Title;
                dlg.LabelText = m_saveBatch ? Resources.SaveBatch_Msg :
                    Resources.CloseBatch_Msg;
                dlg.Load += new EventHandler(OnLoad);
                dlg.ShowDialog(m_uiState.MainFrame);
            }

            if (null != m_exception)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                try
                {
                    CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)sender;
                    EventHandler proc = new EventHandler(SaveClose);
                    progressDlg.Tag = proc;
                    proc.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), progressDlg);
                }
                catch (Exception x)
                {
                    Trace.WriteLineIf(ts.TraceError, x, CatError);
                    // The error is logged and rethrown, so a failure to start the worker is not
                    // swallowed here.
                    throw;
                }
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
            try
            {
                EventHandler proc = (EventHandler)progressDlg.Tag;
                proc.EndInvoke(result);
            }
            finally
            {
                // Closing the dialog in finally lets the modal ShowDialog in Do return even if
                // EndInvoke throws.
                progressDlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        private void SaveClose(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "SaveClose", CatEnter);
            try
            {
                // The ID is read once so that the save and the close target the same batch.
                short batchID = m_uiState.CurrentBatchId;
                if (m_saveBatch)
                {
                    m_uiState.ExecuteCommand(typeof(CmdIcpSaveBatchTable), batchID);
                    if (null != m_uiState.ImportedCopiedFile)
                    {
                        // Clearing the list after the save means a following close step finds it
                        // empty and deletes no copied import files.
                        m_uiState.ImportedCopiedFile.Clear();
                    }
                }
                if (m_closeBatch)
                {
                    // Copied import files still in the list are deleted before the batch is
                    // closed, and then the list is emptied.
                    if (null!=m_uiState.ImportedCopiedFile && 0!=m_uiState.ImportedCopiedFile.Count)
                    {
                        ImportSampleDialog.ExecuteDelete(m_uiState.ImportedCopiedFile);
                    }
                    if (null != m_uiState.ImportedCopiedFile)
                    {
                        m_uiState.ImportedCopiedFile.Clear();
                    }
                    m_uiState.ExecuteCommand(typeof(CmdIcpCloseBatchTable), batchID);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                // The exception is stored, not thrown. A save failure skips the close, and Do
                // raises the stored exception as a UIException.
                m_exception = x;
            }
            finally
            {                
                Trace.WriteLineIf(ts.TraceInfo, "SaveClose", CatFinish);
            }
        }
        #endregion

        #endregion
    }
}
