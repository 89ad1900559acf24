namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    /// <summary>
    /// It's used for Apply Integstd results for current batch. 
    /// </summary>
    public sealed class ApplyIntegStdDataHelper : IDisposable
    {
        private const string CatError = "[ERROR] ApplyIntegStdDataHelper";
        private const string CatEnter = "[ENTER] ApplyIntegStdDataHelper";
        private const string CatFinish = "[FINISH] ApplyIntegStdDataHelper";

        //IUiState instance 
        private IUiState m_uiState;
        // If this variable is true,then ask user to confirm the "Apply Integstd results" operation. 
        private bool m_askUserToApply;
        // If this variable is true, then execute "Apply Integstd results" operation. 
        private bool m_apply;
        // If any error occurs while executing current operation, this variable will 
        // be non-null,otherwise would be null
        private Exception m_exception;
        private bool m_rtAndIntegParamOnly;

        /// <summary>
        /// It ask user to use integstd data to the sample in current batch.
        /// </summary>
        ///<param name="uiState">IUiState instance.</param>
        /// <returns>Return true if user want to use integstd data, otherwise return false.</returns>
        public static bool AskApply(IUiState uiState, bool rtAndIntegParamOnly)
        {
            // Only asks the user whether to apply. m_apply starts false, so the results are
            // applied only if the user answers Yes.
            return Do(uiState, true, false, rtAndIntegParamOnly);
        }
        
        /// <summary>
        /// Applies integstd results to the current batch.
        /// </summary>
        ///<param name="uiState">IUiState instance.</param>
        /// <param name="askUserToApply">If true, ask user to confirm the "Apply Integstd results" operation, otherwise don't ask.</param>
        /// <param name="apply">If true, execute "Apply Integstd results" operation, otherwise don't. Invalid if askUserToApply is true.</param>
        /// <returns>Return true if command is applied, otherwise return false.</returns>
        private static bool Do(IUiState uiState, bool askUserToApply, bool apply, bool rtAndIntegParamOnly)
        {
            using (ApplyIntegStdDataHelper helper = new ApplyIntegStdDataHelper(uiState,
                askUserToApply, apply, rtAndIntegParamOnly))
                return helper.Do();
        }

        #region Constructor, Destructor, and Dispose

        private ApplyIntegStdDataHelper(IUiState uiState,
                                        bool askUserToApply,
                                        bool apply)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
            m_askUserToApply = askUserToApply;
            m_apply = apply;
        }

        private ApplyIntegStdDataHelper(IUiState uiState,
                                        bool askUserToApply,
                                        bool apply,
                                        bool rtAndIntegParamOnly)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
            m_askUserToApply = askUserToApply;
            m_apply = apply;
            m_rtAndIntegParamOnly = rtAndIntegParamOnly;
        }


        ~ApplyIntegStdDataHelper()
        {
            ObjectTrack.Finalized(this);
        }

        /// <summary>
        /// This method is called when this object is no longer used.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        #endregion Constructor, Destructor, and Dispose

        #region Private Methods
        /// Asks the user if required, then applies integstd results if requested.
        private bool Do()
        {
            // The steps run in order: the question can set m_apply, and only then is m_apply
            // checked to decide whether to apply.
            if (m_askUserToApply && !AskUser())
            {
                return false;
            }

            if (m_apply && !Apply())
            {
                return false;
            }
            return true;
        }

        /// It asksks user to confirm the "apply integstd results" operation.
        private bool AskUser()
        {
            // The user is asked only when standard data is open or the method has unsaved edits.
            // In any other case m_apply keeps its starting value, which is false when called from
            // AskApply.
            if (m_uiState.EditMethodState.IsOpenStandardData || m_uiState.EditMethodState.IsDirty)
            {
                string msg = Properties.Resources.Prompt_ApplyIntegStdData;
                DialogResult result = m_uiState.ShowMessage(msg, null, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // The prompt offers only Yes and No, so this Cancel branch does not run for this
                // button set. No sets m_apply to false, and Do still returns true.
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                m_apply = (result == DialogResult.Yes);
            }
            return true;
        }

        //This method applies integstd results while showing the wait cursor.
        private bool Apply()
        {
            // Set the mouse cursor.
            using (new ShowWaitCursor())
            {
                // This runs on the calling thread under the wait cursor; the progress-dialog path
                // in OnLoad is not used here.
                ApplyIntegStd(null, EventArgs.Empty);
            }
            // ApplyIntegStd stores any failure instead of throwing, so it is raised again here as
            // a UIException.
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }

        // This method stars ApplyIntegStd from a worker thread.
        private void OnLoad(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;

                System.EventHandler applyIntegStd =
                    new EventHandler(ApplyIntegStd);

                dlg.Tag = applyIntegStd;

                applyIntegStd.BeginInvoke
                    (sender, e, new AsyncCallback(AsyncCallback), dlg);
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

        /// It's called when work thread of OnLoad method finishes 
        private void AsyncCallback(System.IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
            CSAnimationProgressDialog dlg =
                (CSAnimationProgressDialog)result.AsyncState;

            try
            {
                System.EventHandler go = (System.EventHandler)dlg.Tag;
                go.EndInvoke(result);
            }
            finally
            {
                dlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        /// <summary>
        /// This method implements the ApplyIntegStd method.
        /// </summary>
        private void ApplyIntegStd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "ApplyIntegStd", CatEnter);

            try
            {
                // Get current batch id. 
                short currentBatchId = m_uiState.CurrentBatchId;
                // Call the command.
                if (m_rtAndIntegParamOnly)
                {
                    // The rt-only flag is passed to the command only when it is true, which
                    // selects the overload that takes three arguments.
                    m_uiState.ExecuteCommand(typeof(CmdImportAnalyteFromIntegStd), currentBatchId, m_rtAndIntegParamOnly);
                }
                else
                {
                    m_uiState.ExecuteCommand(typeof(CmdImportAnalyteFromIntegStd), currentBatchId);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "ApplyIntegStd", CatFinish);
            }
        }
        #endregion Private Methods
    }
}
