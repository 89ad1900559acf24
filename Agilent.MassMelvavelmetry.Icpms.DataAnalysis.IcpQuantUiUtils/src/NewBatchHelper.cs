namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.Icpms.CustomDlg;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// 
    /// It's used for New a batch and accept import of sample from a batch
    /// 
    public sealed class NewBatchHelper : IDisposable
    {
        private const string CatError = "[ERROR] NewBatchHelper";
        private const string CatEnter = "[ENTER] NewBatchHelper";
        private const string CatFinish = "[FINISH] NewBatchHelper";

        //IUiState instance 
        private IUiState m_uiState;

        // The batch folder the user selected in the NewBath and AppendBatch dialogs.
        private string m_batchFolder;

        // The batch file the user selected in the NewBath and AppendBatch dialogs.
        private string m_batchFile;

        // If any error occurs while executing NewBatch, this variable will 
        // be non-null,otherwise would be null;
        private Exception m_exception;

        ///
        /// Create a batch and accept import of sample from a batch.
        /// 
        ///<param name="uiState">IUiState instance.</param> 
        ///<returns>If over the import sample and create a new batch result for true, otherwise return false. </returns> 
        public static bool Do(IUiState uiState)
        {
            // A null uiState is rejected before the helper is built, since every later step reads
            // from it.
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            using (NewBatchHelper helper = new NewBatchHelper(uiState))
            {
                return helper._Do();
            }
        }

        /// Create a batch and accept import of sample from a batch for script.
        /// 
        ///<param name="uiState">IUiState instance.</param> 
        ///<returns>If over the import sample and create a new batch result for true, otherwise return false. </returns> 
        public static bool ScriptDo(IUiState uiState, string batchFolder, string batchFile, bool askSave)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            using (NewBatchHelper helper = new NewBatchHelper(uiState))
            {
                return helper._ScriptDo(batchFolder, batchFile, askSave);
            }
        }

        #region Constructor, Destructor, and Dispose

        private NewBatchHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
        }

        ~NewBatchHelper()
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
            m_uiState = null;
            m_batchFolder = null;
            m_batchFile = null;
            m_exception = null;
        }

        #endregion Constructor, Destructor, and Dispose

        #region Private Methods

        private bool _Do()
        {
            //Iff current batch is opened and dirty, ask user to save it or not.
            if (m_uiState.IsBatchDirty)
            {
                // If the user declines or cancels saving the dirty batch, nothing is created and
                // false is returned.
                if (!SaveCloseBatchHelper.AskSave(m_uiState))
                {
                    return false;
                }
            }

            // Demand unmanaged code security.
            SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            sp.Demand();
            // Create new batch folder.
            using (NewBatchDialog dlgNewBatch = new NewBatchDialog())
            {
                // When the default data folder is missing, a null starting directory is passed so
                // the dialog uses its own default.
                dlgNewBatch.InitDir = (Directory.Exists(UiFileUtilities.DefaultDataPath)) ?
                                            UiFileUtilities.DefaultDataPath : null;
                dlgNewBatch.Title = Resources.DlgTitle_NewBatch;
                dlgNewBatch.HelpID = HelpIds.HIDD_NEW_BATCH_FOLDER;
                dlgNewBatch.HelpFile = UiUtilities.HelpFile + HelpIds.GetTopicFile(HelpIds.HIDD_NEW_BATCH_FOLDER);
                if (!dlgNewBatch.ShowDialog(m_uiState.MainFrame))
                {
                    return false;
                }
                m_batchFolder = dlgNewBatch.BatchFolder;
                m_batchFile = dlgNewBatch.BatchFileName;
            } //end using dlgNewBatch

            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.ICP;
                // Initialize dialog.  
                dlg.TitleText = Resources.NewBatch_Title;
                dlg.LabelText = Resources.NewBatch_Msg;

                // Hookup dialog message handlers.
                dlg.Load += new System.EventHandler(OnLoad);

                // Display the dialog.
                dlg.ShowDialog(m_uiState.MainFrame);
            }

            if (m_exception != null)
            {
                // A failure in the worker is raised here as a UIException after the progress
                // dialog closes; success returns true.
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }

        private bool _ScriptDo(string batchFolder, string batchFile, bool askSave)
        {
            if (m_uiState.IsBatchDirty)
            {
                // Scripts can either ask about a dirty batch or save it without asking. Either one
                // failing stops creation of the batch.
                if (askSave)
                {
                    if (!SaveCloseBatchHelper.AskSave(m_uiState))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!SaveCloseBatchHelper.Save(m_uiState, false))
                    {
                        return false;
                    }
                }
            }

            m_batchFolder = batchFolder;
            m_batchFile = batchFile;
            SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            sp.Demand();
            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.ICP;
                // Initialize dialog.  
                dlg.TitleText = Resources.NewBatch_Title;
                dlg.LabelText = Resources.NewBatch_Msg;

                // Hookup dialog message handlers.
                dlg.Load += new System.EventHandler(OnLoad);

                // Display the dialog.
                dlg.ShowDialog(m_uiState.MainFrame);
            }

            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }

        // This method stars CreateBatch from a worker thread.
        private void OnLoad(object sender, System.EventArgs e)
        {
            CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;

            System.EventHandler createBatch =
                new EventHandler(_CreateBatch);

            dlg.Tag = createBatch;

            createBatch.BeginInvoke
                (sender, e, new AsyncCallback(AsyncCallback), dlg);

        }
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
                // Closing in finally makes sure the modal progress dialog always returns.
                // _CreateBatch stores its errors instead of throwing.
                dlg.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        /// <summary>
        /// This method executes CreateBatch inside of a worker thread.
        /// </summary>
        private void _CreateBatch(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_CreateBatch", CatEnter);
            try
            {
                //Invoke command to close current batch.
                if (m_uiState.HasBatch)
                {
                    // Delete the files imported from other path
                    if (m_uiState.ImportedCopiedFile != null && m_uiState.ImportedCopiedFile.Count != 0)
                    {
                        // Files that were copied in for the old batch are deleted before it
                        // closes. Clear runs even when the count is zero, and it is skipped if
                        // ImportedCopiedFile is null.
                        ImportSampleDialog.ExecuteDelete(m_uiState.ImportedCopiedFile);
                    }
                    if (m_uiState.ImportedCopiedFile != null)
                    {
                        m_uiState.ImportedCopiedFile.Clear();
                    }
                    // The current batch is closed first, then the new batch folder is created,
                    // opened and announced. If any step throws, the steps after it are skipped and
                    // the error is stored.
                    m_uiState.ExecuteCommand(typeof(CmdIcpCloseBatchTable), m_uiState.CurrentBatchId);
                }
                //Invoke command to new a batch.
                m_uiState.ExecuteCommand(typeof(CmdNewBatchFolder), m_batchFolder, m_batchFile);

                //Invoke command to open current batch.
                m_uiState.ExecuteCommand(typeof(CmdIcpOpenBatchTable), m_batchFolder, m_batchFile, false);

                // Notify that the batch has been opened.
                m_uiState.ExecuteCommand(typeof(CmdNotifyBatchOpened));
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_Createbatch", CatFinish);
            }
        }
        #endregion Private Methods
    }
}
