/*
 * Lets the user save the current SQ parameter file under a name in the tune folder, then runs the
 * save behind a progress dialog. The static Do checks its argument and runs one helper instance.
 * The instance Do shows the save-as dialog, turns the chosen name into a full path and records
 * whether the save is a rewrite. _LoadSQFile then performs the save on a worker thread. OnLoad
 * starts that work with BeginInvoke, AsyncCallback ends it and closes the dialog, and a failure
 * stored in m_exception is rethrown as UIException once the dialog is gone.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Helper class for saving SQ file as another.
	/// </summary>
	public sealed class SaveSQFileAsHelper: IDisposable
	{
        private const string CatBase = "SaveSQFileAsHelper";
        private const string CatError = "[ERROR] SaveSQFileAsHelper";
        private const string CatEnter = "[ENTER] SaveSQFileAsHelper";
        private const string CatFinish = "[FINISH] SaveSQFileAsHelper";

		/// <summary>
		/// Indicate current uistate of the UI.
		/// </summary>
		private IUiState m_uiState;
        /// <summary>
        /// The tune folder that the dialog lists and that the chosen name is combined with.
        /// </summary>
        private string SQFolder;
        /// <summary>
        /// Starts as the path of the currently open SQ file and is replaced by the full target path
        /// once the user confirms.
        /// </summary>
        private string m_sqFile;
        /// <summary>
        /// Set from the dialog's IsRewrite; it selects which path ExecuteCmd passes to the save
        /// command.
        /// </summary>
        private bool m_rewrite;
        /// <summary>
        /// Accumults an Exception in the OnLoad event handler being executed within Control.Invoke()
        /// call that can be rethrown after the dialog is closed.
        /// </summary>
        private Exception m_exception;
		#region Constructor
		/// <summary>
		/// Execute save SQ file as.
		/// </summary>
		/// <param name="uiState">Object of IUiState interface.</param>
		public static bool Do(IUiState uiState)
		{
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            // Checked in debug builds only; release builds continue without this check.
            Debug.Assert(uiState.SQBasicParameter.HasSQFile);
            using (SaveSQFileAsHelper processor = new SaveSQFileAsHelper(uiState))
			{
				return processor.Do();
			}
		}

		private SaveSQFileAsHelper(IUiState uiState)
		{
			ObjectTrack.Created(this);
			this.m_uiState = uiState;
            this.m_rewrite = false;
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~SaveSQFileAsHelper()
		{
			ObjectTrack.Finalized(this);
		}
		
		#endregion //Constructor

		#region IDisposable Members

		/// <summary>Dispose method of IDisposable interface.</summary>
		public void Dispose()
		{
			ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
            // Dispose drops these references, so Do must not run on the instance afterwards.
            this.m_uiState = null;
            this.SQFolder = null;
            this.m_sqFile = null;
            this.m_exception = null;
		}

		#endregion //IDisposable Members

		/// <summary>
		/// Main entry function.
		/// </summary>
		private bool Do()
		{
            // Demands unmanaged code permission from every caller before any dialog is shown;
            // under code access security, a caller without it gets a SecurityException.
            new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Demand();

            this.SQFolder = SQConfiguration.TunePath;
            this.m_sqFile = this.m_uiState.SQBasicParameter.CurrentSQPFilePath;
            Debug.Assert(!string.IsNullOrEmpty(this.SQFolder) && !string.IsNullOrEmpty(this.m_sqFile));
			using (SaveAsSQFileDialog dlg = new SaveAsSQFileDialog())
            using (new ControlHelpMap(dlg, HelpIds.HIDD_SAVE_SQ_PARAMETERS_FILE_AS))
			{
                // The dialog is given only the file name of the open file, not its folder.
                dlg.CurrentOpenedSQFile = Path.GetFileName(this.m_sqFile);
                dlg.SQDirectory = this.SQFolder;
                // Any result but OK returns false and nothing is saved.
                if (DialogResult.OK != dlg.ShowDialog(this.m_uiState.SQBasicParameter))
					return false;

                // Path.Combine joins the tune folder with the name from the dialog; if that name
                // is already a rooted path, it is used as it is.
                this.m_sqFile = Path.Combine(this.SQFolder, dlg.SQFile);
                this.m_rewrite = dlg.IsRewrite;
			}
            // Reached only after the save dialog is disposed, so that dialog is closed before the
            // progress dialog opens.
            return this._LoadSQFile();
		}

        private bool _LoadSQFile()
		{
			using (CSAnimationProgressDialog dialog = new CSAnimationProgressDialog())
			{
				dialog.AnimationType = AnimationType.Default;
				dialog.TitleText = Resources.SaveSQfile_Title;
				dialog.LabelText = Resources.SaveSQFile_Msg;
				dialog.Load += new EventHandler(this.OnLoad);
				dialog.ShowDialog(this.m_uiState.SQBasicParameter);
			}

			// Rethrown on the calling thread after the progress dialog has closed.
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
                EventHandler handler = new EventHandler(this._SaveAs);
				dialog.Tag = handler;
				// The delegate is stored on Tag so that AsyncCallback can call EndInvoke on it;
				// the save runs on a thread pool thread while the progress dialog is shown.
				handler.BeginInvoke(sender, e, new AsyncCallback(this.AsyncCallback), dialog);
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
				// Closing in finally lets ShowDialog in _LoadSQFile return even if EndInvoke
				// throws.
				dialog.Close(DialogResult.OK);
				Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
			}
        }

        private void _SaveAs(object sender, EventArgs e)
        {
            ExecuteCmd();
        }

        private void ExecuteCmd()
        {
            Trace.WriteLineIf(ts.TraceInfo, "SaveAs", CatEnter);
            try
            {
                // A rewrite passes the path of the currently opened file; otherwise the combined
                // path chosen in the dialog is used.
                if (this.m_rewrite)
                {
                    this.m_uiState.ExecuteCommand(typeof(CmdSaveSQGlobFileAs), m_uiState.SQBasicParameter.CurrentSQPFilePath);
                }
                else
                {
                    this.m_uiState.ExecuteCommand(typeof(CmdSaveSQGlobFileAs), this.m_sqFile);
                }
            }
            catch (Exception ex)
            {
                // Stored instead of thrown because this runs on the worker thread; _LoadSQFile
                // rethrows it.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                this.m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "SaveAs", CatFinish);
            }
        }
    }
}
