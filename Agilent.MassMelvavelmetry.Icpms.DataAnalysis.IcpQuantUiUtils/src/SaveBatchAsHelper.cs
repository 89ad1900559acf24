/*
 * Saves the open batch under a name the user picks in a save-as dialog, or saves it in place when
 * the dialog reports a rewrite. Do reads the current folder and file from the UI state and shows
 * the dialog. It then shows a modal progress dialog whose Load handler runs the save on a worker
 * through delegate BeginInvoke, and the completion callback closes that dialog. A failure in the
 * worker is stored and raised as a UIException after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class SaveBatchAsHelper : IDisposable
    {
        private const string CatError = "[ERROR] SaveBatchAsHelper";
        private const string CatEnter = "[ENTER] SaveBatchAsHelper";
        private const string CatFinish = "[FINISH] SaveBatchAsHelper";

        private IUiState m_uiState;
        private string m_batchFolder;
        private string m_batchFile;
        private bool m_rewrite;
        /// <summary>
        /// The worker writes this field, and it is read only after the modal progress dialog has
        /// closed.
        /// </summary>
        private Exception m_exception;

        #region construct DO methods
        public static bool Do(IUiState uiState)
        {
            if (null == uiState)
            {
                throw new ArgumentNullException("uiState");
            }
            // The assertion checks only in debug builds; release builds go on to read the batch
            // directory and file name whether or not a batch is open.
            System.Diagnostics.Debug.Assert(uiState.HasBatch);
            using (SaveBatchAsHelper x = new SaveBatchAsHelper(uiState))
            {
                return x.Do();
            }
        }
        #endregion

        #region constructor
        private SaveBatchAsHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);

            m_uiState = uiState;
            m_rewrite = false;
        }

        /// <summary>
        /// Runs only when Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~SaveBatchAsHelper()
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
            m_uiState = null;
            m_batchFolder = null;
            m_batchFile = null;
            m_exception = null;
        }
        #endregion

        #region helper

        private bool Do()
        {
            // Demand throws a SecurityException if a caller lacks unmanaged code permission, and
            // it does so before any dialog appears.
            SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            p.Demand();

            // The folder comes from the current batch and the dialog does not change it, so
            // save-as writes the new file into the same batch directory.
            m_batchFolder = this.m_uiState.BatchDirectory;
            m_batchFile = this.m_uiState.BatchFileName;

            System.Diagnostics.Debug.Assert(
                !string.IsNullOrEmpty(m_batchFolder) && !string.IsNullOrEmpty(m_batchFile));
            using (SaveAsDialog dlg = new SaveAsDialog())
            {
                dlg.BatchDirectory = m_batchFolder;
                dlg.CurrentOpendBatchFile = m_batchFile;
                // Any result other than OK leaves the batch unsaved and returns false.
                if (DialogResult.OK != dlg.ShowDialog(m_uiState.MainFrame))
                {
                    return false;
                }

                m_batchFile = dlg.BatchFile;
                // IsRewrite decides in _SaveAs between saving the current batch in place and
                // saving it under m_batchFile.
                m_rewrite = dlg.IsRewrite;
            }

            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.AVI;
                dlg.TitleText = Resources.SaveBatch_Title;
                dlg.LabelText = Resources.SaveBatch_Msg;
                dlg.Load += new EventHandler(OnLoad);
                // ShowDialog blocks until AsyncCallback closes the dialog after the worker ends.
                dlg.ShowDialog(this.m_uiState.MainFrame);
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
                CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)sender;
                EventHandler proc = new EventHandler(_SaveAs);
                progressDlg.Tag = proc;
                // The delegate kept in Tag is the same one AsyncCallback calls EndInvoke on; the
                // dialog is passed as the async state.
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
            CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)result.AsyncState;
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

        private void _SaveAs(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "SaveAs", CatEnter);
            try
            {
                if (m_rewrite)
                {
                    m_uiState.ExecuteCommand(typeof(CmdIcpSaveBatchTable),
                        m_uiState.CurrentBatchId);
                }
                else
                {
                    m_uiState.ExecuteCommand(typeof(CmdIcpSaveBatchTableAs),
                        m_uiState.CurrentBatchId, m_batchFolder, m_batchFile);
                }
                // After a save, the copied import files are only removed from the list, not
                // deleted. A later close therefore finds an empty list and does not remove the
                // files.
                if (null != m_uiState.ImportedCopiedFile)
                {
                    m_uiState.ImportedCopiedFile.Clear();
                }
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                m_exception = x;
            }
            finally
            {                
                Trace.WriteLineIf(ts.TraceInfo, "SaveAs", CatFinish);
            }
        }
        #endregion

        #endregion
    }
}
