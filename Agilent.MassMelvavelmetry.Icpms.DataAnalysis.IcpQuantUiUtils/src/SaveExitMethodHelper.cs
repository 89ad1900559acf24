using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Do ask/save/close/exit method.
    /// </summary>
    public sealed class SaveExitMethodHelper : IDisposable
    {
        #region Constants
        private const string CatError = "[ERROR] SaveExitMethodHelper";
        #endregion

        private IUiState m_uiState;
        private bool m_askUserToSave;
        private bool m_save;
        private bool m_close;
        private bool m_exit;

        /// <summary>
        /// Do ask method
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: ask ok; false: ask cancel</returns>
        public static bool AskSave(IUiState uiState)
        {
            // The four flags are ask, save, close, exit, in that order; no step runs here except
            // the prompt, which may still set the save flag when the user answers Yes.
            return Do(uiState, true, false, false, false);
        }

        /// <summary>
        /// Do ask / save method and exit.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: have exited the method; false: have not change the state.</returns>
        public static bool AskSaveExit(IUiState uiState)
        {
            // Close runs before exit; a Yes answer saves first, No skips saving but still closes
            // and exits.
            return Do(uiState, true, false, true, true);
        }

        /// <summary>
        /// Do ask / save method and close.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: have closed the method; false: have not change the state.</returns>
        public static bool AskSaveClose(IUiState uiState)
        {
            return Do(uiState, true, false, true, false);
        }

        /// <summary>
        /// Only save method. Do NOT close or exit the method editing.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: have saved the method; false: have not change the state.</returns>
        public static bool OnlySave(IUiState uiState)
        {
            // Still passes the flags through in release builds, where the assertion is compiled
            // out.
            Debug.Assert(false, "We don't use this function...");
            return Do(uiState, false, true, false, false);
        }

        /// <summary>
        /// Direclty exit the method.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: have exited the method; false: have not change the state.</returns>
        public static bool Exit(IUiState uiState)
        {
            // Skips both the prompt and the save, so unsaved changes are discarded without asking.
            return Do(uiState, false, false, true, true);
        }

        /// <summary>
        /// Directly apply changes and exit. New batch can also be created as current method file is new.
        /// So, the behavior is the same as AuskSaveExit but without ask.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <returns>true: have exited the method; false: have not change the state.</returns>
        public static bool AutoApplyExit(IUiState uiState)
        {
            // Saving here validates and can still stop at a validation prompt or a cancelled file
            // dialog, in which case nothing is closed.
            return Do(uiState, false, true, true, true);
        }

        /// <summary>
        /// Do validate only.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <param name="canContinueWithValidateError">
        /// true: message return YesNo and the user can click to continue
        /// false: message return OK and the user must fix the error before next step.
        /// </param>
        /// <returns>true: no error; false: exist error</returns>
        public static bool Validate(IUiState uiState, bool canContinueWithValidateError)
        {
            // All flags off: the instance exists only to reach the private Validate; Do is never
            // called.
            using (SaveExitMethodHelper helper = new SaveExitMethodHelper(uiState,
                false, false, false, false))
            {
                return helper.Validate(canContinueWithValidateError);
            }
        }

        /// <summary>
        /// Ask the file path of mehtod to save.
        /// </summary>
        /// <param name="uiState">UI state</param>
        /// <returns>the file path; NULL: ask user to cancel</returns>
        public static string AskMethodFilePath(IUiState uiState)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            // Stays null when the dialog is cancelled, which callers treat as "user cancelled".
            string filePath = null;
            using (SaveFileDialog saveAsDlg = new SaveFileDialog())
            {
                string folder = UIConfiguration.LastMethodFolder;
                // A remembered folder that no longer exists is ignored so the dialog falls back to
                // its own default.
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    saveAsDlg.InitialDirectory = folder;
                }
                saveAsDlg.Filter = UiFileUtilities.MethodFileFilter;
                saveAsDlg.DefaultExt = UiFileUtilities.MethodFileExtension;
                saveAsDlg.Title = Properties.Resources.SaveMethodAs_Title;
                saveAsDlg.SupportMultiDottedExtensions = true;

                if (DialogResult.OK != saveAsDlg.ShowDialog(uiState.MainFrame))
                {
                    return null;
                }
                filePath = saveAsDlg.FileName;
                // Remembered only after OK, so a cancelled dialog never changes the last folder.
                UIConfiguration.LastMethodFolder = Path.GetDirectoryName(saveAsDlg.FileName);
            }

            return filePath;
        }
        #region Methods of Ask/Save/Close method and exit method

        /// <summary>
        /// Each call uses a new instance, so a save flag changed by the prompt never leaks into a
        /// later call.
        /// </summary>
        private static bool Do(IUiState uiState, bool askUserToSave, bool save, bool close, bool exit)
        {
            using (SaveExitMethodHelper helper = new SaveExitMethodHelper(uiState,
                askUserToSave, save, close, exit))
            {
                return helper.Do();
            }
        }

        private SaveExitMethodHelper(IUiState uiState,
            bool askUserToSave, bool save, bool close, bool exit)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
            m_askUserToSave = askUserToSave;
            m_save = save;
            m_close = close;
            m_exit = exit;
        }

        ~SaveExitMethodHelper()
        {
            ObjectTrack.Finalized(this);
        }

        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        private bool Do()
        {
            // Cancel in the prompt stops everything; Yes or No only decide whether the save step
            // below runs.
            if (m_askUserToSave && !AskUser())
            {
                return false;
            }
            if (m_save)
            {
                // With a batch open, errors are fatal; without one, the user may choose to go on
                // despite errors.
                if (!Validate(!m_uiState.HasBatch))
                {
                    return false;
                }
                if (!Save())
                {
                    return false;
                }
            }
            // Any failed step returns false and later steps are skipped, so close never runs after
            // a failed save and exit never after a failed close.
            if (m_close && !Close())
            {
                return false;
            }
            if (m_exit && !Exit())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the method has been changed, ask the user to save it.
        /// </summary>
        /// <returns>true: continue to save/close method; false: cancel ask</returns>
        private bool AskUser()
        {
            // A batch is always offered a save, even when the method is not dirty.
            if (m_uiState.HasBatch || m_uiState.EditMethodState.IsDirty)
            {
                string msg;
                // Both branches pick the same prompt text.
                if (m_uiState.HasBatch)
                {
                    msg = Properties.Resources.Prompt_SaveMethod;
                }
                else
                {
                    msg = Properties.Resources.Prompt_SaveMethod;
                }
                DialogResult r = m_uiState.ShowMessage(msg, null,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.Cancel == r)
                {
                    return false;
                }
                // No sets the save flag to false, which also clears a save flag passed in by the
                // caller.
                m_save = DialogResult.Yes == r;
            }
            return true;
        }

        /// <summary>
        /// validate
        /// </summary>
        /// <param name="canContinueWithError">
        /// true: message return YesNo and the user can click to continue
        /// false: message return OK and the user must fix the error before next step.
        /// </param>
        /// <returns>
        /// true: can continue
        /// false: cancel to continue
        /// </returns>
        private bool Validate(bool canContinueWithError)
        {
            IMethodValidationMessage[] messages;
            using (new ShowWaitCursor())
            {
                // The error list pane is refreshed before the messages are read, so it matches
                // what the user is then told.
                m_uiState.MethodErrorListPane.ValidateMethod(false);
                messages = m_uiState.EditMethodState.ValidateMethod();
            }
            bool hasValidateError = false;
            bool hasValidateWarning = false;
            // A null result counts as no errors and no warnings.
            if (messages != null)
            {
                foreach (IMethodValidationMessage msg in messages)
                {
                    if (msg.IsError) hasValidateError = true;
                    if (msg.IsWarning) hasValidateWarning = true;
                }
            }
            // In this mode errors and warnings share one Yes/No prompt; anything but Yes stops.
            if (canContinueWithError)
            {
                if (hasValidateError || hasValidateWarning)
                {
                    DialogResult r = m_uiState.ShowMessage(
                        Properties.Resources.Prompt_MethodValidationErrorsOrWarnings_Continue,
                        null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.Yes != r)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // validate error, stop to go on
                if (hasValidateError)
                {
                    // The pane is shown so the user can see which errors must be fixed before
                    // trying again.
                    m_uiState.MethodErrorListPane.Visible = true;
                    m_uiState.ShowMessage(Properties.Resources.Msg_MethodValidationErrors,
                        null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (hasValidateWarning)
                {
                    // there is validate warning, ask the user whether to continue
                    DialogResult r = m_uiState.ShowMessage(
                        Properties.Resources.Prompt_MethodValidationWarnings_Continue,
                        null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.Yes != r)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool Close()
        {
            try
            {
                // Failures are traced and rethrown rather than turned into false, so the caller
                // sees the exception.
                m_uiState.ExecuteCommand(typeof(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CmdMethodClear));
                return true;
            }
            catch (Exception err)
            {
                Trace.WriteLineIf(ts.TraceError, err, CatError);
                throw;
            }
        }

        private bool Exit()
        {
            try
            {
                m_uiState.ExecuteCommand(typeof(CmdIcpEndMethodEditing));
                return true;
            }
            catch (Exception err)
            {
                Trace.WriteLineIf(ts.TraceError, err, CatError);
                throw;
            }
        }
        #endregion

        #region Save method
        /// <summary>
        /// Save method: batch -> apply to all samples; not batch -> save as.
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            try
            {
                // Standard data is imported before the save so that it is included in what is
                // applied or saved.
                if (!string.IsNullOrEmpty(m_uiState.EditMethodState.FilePathMethodAndStdData))
                {
                    m_uiState.ExecuteCommand(typeof(CmdImportStdFromBatch),
                        m_uiState.EditMethodState.FilePathMethodAndStdData, m_uiState.CurrentBatchId);
                }

                // With a batch the method is applied to all samples and no file path is needed.
                if (m_uiState.HasBatch)
                {
                    using (new ShowWaitCursor())
                    {
                        m_uiState.ExecuteCommand(typeof(CmdIcpApplyMethodToAllSamples),
                            m_uiState.CurrentBatchId);
                    }
                    return true;
                }

                string filePath = GetMethodFilePath();
                // An empty path means the user cancelled the Save As dialog; this counts as a
                // failed save, so close and exit are skipped.
                if (string.IsNullOrEmpty(filePath)) return false;
                m_uiState.ExecuteCommand(typeof(CmdIcpSaveMethodAs), filePath);
                return true;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                throw;
            }
        }

        private string GetMethodFilePath()
        {
            // An existing method path is reused silently; the dialog is shown only for a method
            // that has never been saved.
            string path = m_uiState.EditMethodState.MethodFilePathName;

            if (string.IsNullOrEmpty(path))
            {
                path = AskMethodFilePath(m_uiState);
            }
            return path;
        }
        #endregion // end of save method
    }
}
