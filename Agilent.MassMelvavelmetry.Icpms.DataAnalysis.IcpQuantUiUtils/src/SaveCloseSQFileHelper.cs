/*
 * Saves and closes the current SQ parameter file, in any combination, behind a progress dialog,
 * and can ask the user first. Four static entry points set the ask, save and close flags and pass
 * them to Do. Do returns true at once when the SQ basic parameters dialog is not shown or when no
 * work is left. Otherwise the progress dialog's OnLoad starts SaveClose on a worker thread through
 * the delegate's BeginInvoke, and AsyncCallback ends the call and closes the dialog. Any error
 * caught by ExecuteCmd is kept in m_exception and rethrown as UIException once ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Save and close sq file.
	/// </summary>
	public sealed class SaveCloseSQFileHelper: IDisposable
	{
        private const string CatBase = "SaveCloseSQFileHelper";
        private const string CatError = "[ERROR] SaveCloseSQFileHelper";
        private const string CatEnter = "[ENTER] SaveCloseSQFileHelper";
        private const string CatFinish = "[FINISH] SaveCloseSQFileHelper";
        
        /// <summary>
		/// The main data object
		/// </summary>
		private IUiState m_uiState;
        /// <summary>
        /// These flags are fixed by the entry point; m_saveSQFile is replaced by the user's answer
        /// when the question is asked.
        /// </summary>
        private bool m_askUserToSave;
        private bool m_saveSQFile;
        private bool m_closeSQFile;
		/// <summary>
		/// Accumults an Exception in the OnLoad event handler being executed within Control.Invoke()
		/// call that can be rethrown after the dialog is closed.
		/// </summary>
		private Exception m_exception;

		#region Constructor
        /// <summary>
        /// Execute save close SQ file.
        /// </summary>
        /// <param name="uiState">Object of IUiState interface.</param>
        public static bool AskSaveClose(IUiState uiState)
        {
            // Asks whether to save a dirty file, then closes the file after a Yes or No answer;
            // Cancel stops both steps.
            return Do(uiState, true, false, true);
        }

        /// <summary>
        /// Execute save close SQ file.
        /// </summary>
        /// <param name="uiState">Object of IUiState interface.</param>
        public static bool AskSave(IUiState uiState)
        {
            // Asks whether to save a dirty file and never closes it; a clean file or a No answer
            // does nothing and returns true.
            return Do(uiState, true, false, false);
        }

        /// <summary>
        /// Execute save close SQ file.
        /// </summary>
        /// <param name="uiState">Object of IUiState interface.</param>
        public static bool Save(IUiState uiState)
        {
            // Saves without asking, even when the file has no unsaved changes.
            return Do(uiState, false, true, false);
        }

        /// <summary>
        /// Execute save close SQ file.
        /// </summary>
        /// <param name="uiState">Object of IUiState interface.</param>
        public static bool Close(IUiState uiState)
        {
            return Do(uiState, false, false, true);
        }

        /// <summary>
        /// Each call builds a fresh helper, so the flags and any stored exception never carry over
        /// between calls.
        /// </summary>
        private static bool Do(IUiState uiState, bool askUserToSave, bool saveSQfile, bool closeSQFile)
        {
            using (SaveCloseSQFileHelper processor = new SaveCloseSQFileHelper(uiState, askUserToSave, saveSQfile, closeSQFile))
            {
                return processor.Do();
            }
        }

        private SaveCloseSQFileHelper(IUiState uiState, bool askUserToSave, bool saveSqFile, bool closeSQFile)
        {
            ObjectTrack.Created(this);
            this.m_uiState = uiState;
            this.m_askUserToSave = askUserToSave;
            this.m_saveSQFile = saveSqFile;
            this.m_closeSQFile = closeSQFile;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
		~SaveCloseSQFileHelper()
		{
			ObjectTrack.Finalized(this);
		}
        #endregion //Constructor

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        #endregion //IDisposable Members

		/// <summary>
		/// Main entry function.
		/// </summary>
		private bool Do()
		{
            // When the SQ basic parameters dialog is not shown, the call does nothing and counts
            // as success.
            if (this.m_uiState.IsSQBasicParametersDialogShown == false)
                return true;

            // The question is only asked when the file has unsaved changes. Yes turns saving on
            // and No turns it off. Cancel makes the whole call return false, so the caller can
            // abandon closing.
            if (this.m_askUserToSave && this.m_uiState.SQBasicParameter.IsSQFileDirty)
            {
                DialogResult ret = this.m_uiState.ShowMessage(Resources.SaveSQFile_Prompt, null,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.Cancel == ret)
                {
                    return false;
                }
                this.m_saveSQFile = DialogResult.Yes == ret;
            }

            // For example, AskSave with a No answer leaves both flags false and returns here
            // without showing any progress dialog.
            if (!this.m_saveSQFile && !this.m_closeSQFile)
            {
                return true;
            }

            using (CSAnimationProgressDialog dialog = new CSAnimationProgressDialog())
			{
				dialog.AnimationType = AnimationType.Default;
                dialog.TitleText = this.m_saveSQFile ? Resources.SaveSQfile_Title : "DEBUG";
                dialog.LabelText = this.m_saveSQFile ? Resources.SaveSQFile_Msg : "DEBUG";
				dialog.Load += new EventHandler(this.OnLoad);
                dialog.ShowDialog(this.m_uiState.SQBasicParameter);
			}

			// Checked only after the dialog is gone, so the error is rethrown on the calling
			// thread rather than on the worker thread where it occurred.
			if(this.m_exception != null)
			{
				throw new UIException(this.m_exception.Message, this.m_exception);
			}
            return true;
		}
		
		/// <summary>
		/// Handler for Load event of the progress dialog.
		/// </summary>
		/// <param name="sender">sender of the event.</param>
		/// <param name="e">Require the instance.</param>
		private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
			try
			{
                CSAnimationProgressDialog dialog = (CSAnimationProgressDialog)sender;
                EventHandler handler = new EventHandler(SaveClose);
                // The delegate is kept on the dialog's Tag so that AsyncCallback, which receives
                // only the dialog as its state, can call EndInvoke on the same delegate instance.
                dialog.Tag = handler;
                // BeginInvoke runs SaveClose on a thread pool thread while the progress dialog is
                // shown; this delegate form works only on .NET Framework.
                handler.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), dialog);
			}
			catch (System.Exception ex)
			{
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
			finally
			{
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
			}
		}
		
		/// <summary>
		/// Invoked when the asynchronous operation has completed.
		/// </summary>
		/// <param name="result">Implementation of the IAsyncResult interface.</param>
		private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
			CSAnimationProgressDialog dialog = (CSAnimationProgressDialog)result.AsyncState;
			try
			{
                EventHandler handler = (EventHandler)dialog.Tag;
				handler.EndInvoke(result);
			}
			finally
			{
                // Closing in finally makes sure ShowDialog in Do returns even if EndInvoke throws.
                dialog.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
			}
        }

        private void SaveClose(object sender, EventArgs e)
        {
            ExecuteCmd();
        }

        private void ExecuteCmd()
        {
            Trace.WriteLineIf(ts.TraceInfo, "SaveClose", CatEnter);
            try
            {
                string sqFile = this.m_uiState.CurrentBatchId.ToString();
                // The file is saved before it is closed. Saving passes the current SQ file path to
                // the save-as command, so the file is written back under its own name.
                if (this.m_saveSQFile)
                {
                    this.m_uiState.ExecuteCommand(typeof(CmdSaveSQGlobFileAs), m_uiState.SQBasicParameter.CurrentSQPFilePath);
                }
                if (this.m_closeSQFile)
                {
                    Debug.Assert(false);
                    this.m_uiState.ExecuteCommand(typeof(CmdCloseSQGlobFile));
                }
            }
            catch (Exception ex)
            {
                // Caught here on the worker thread and stored, so that EndInvoke does not rethrow
                // it and Do can report it after the dialog closes.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                this.m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "SaveClose", CatFinish);
            }
        }
    }
}
