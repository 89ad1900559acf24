namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    /// <summary>
    /// It's responsible for importing samples from batch.
    /// </summary>
    public class AddSamplesHelper : IDisposable
    {
        private const string CatError = "[ERROR] AddSamplesHelper";
        private const string CatEnter = "[ENTER] AddSamplesHelper";
        private const string CatFinish = "[FINISH] AddSamplesHelper";

        // IUiState instance 
        private IUiState m_uiState;

        // An array of sample paths that are to be imported.  In this array, sample path 
        // is a character string representing the full path to a sample.
        private List<String> m_samplePathesToAdd;
        // Key is file name just be copied, value is the path that should be copied to
        private Dictionary<string, string> m_copiedFiles;
        // If any error occurs while importing samples, this variable would be non-null,
        // otherwise would be null;
        private Exception m_exception;

        private bool m_isScript;
        private bool m_fromBatch;

        /// <summary>
        /// This method is called when this object is used with the default input parameters.
        /// It lets the user select samples and imports them to current batch.
        /// </summary>
        /// <param name="uiState">IUiState instance.</param>
        public static void Do(IUiState uiState)
        {
            // Each entry point builds its own helper and disposes it at once, so no state such as
            // m_copiedFiles or m_exception carries from one import to the next.
            using (AddSamplesHelper helper = new AddSamplesHelper(uiState))
            {
                helper._Do();
            }
        }

        /// <summary>
        /// This method is called from a script to batch. 
        /// </summary>
        /// <param name="uiState">IUiState instance.</param>
        /// <param name="fromBatch">If true, indicate imported samples do have raw data file, otherwise don't have.</param>
        /// <param name="samplesToAdd">An array of sample pathes that are to be added.</param>
        public static void Do(IUiState uiState, bool fromBatch, string[] samplesToAdd)
        {
            using (AddSamplesHelper helper = new AddSamplesHelper(uiState))
            {
                helper.ScriptDo(fromBatch,samplesToAdd);
            }
        }

        /// <summary>
        /// Import samples from a batch that is imported as an existing batch. 
        /// </summary>
        /// <param name="uiState">IUiState instance.</param>
        public static void Do(IUiState uiState, bool fromBatch)
        {
            using (AddSamplesHelper helper = new AddSamplesHelper(uiState))
            {
                helper._Do(fromBatch);
            }
        }

        #region Constructor, Destructor, and Dispose

        private AddSamplesHelper(IUiState uiState)
        {
            // Creation, disposal and finalization are all reported to ObjectTrack, so a helper
            // that is never disposed shows up as finalized without a matching dispose.
            ObjectTrack.Created(this);
            m_uiState = uiState;
        }

        ~AddSamplesHelper()
        {
            ObjectTrack.Finalized(this);
        }

        /// <summary>
        /// This method is called when this object is no longer used.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            // Dispose suppresses the finalizer, so only helpers that skipped Dispose reach
            // ObjectTrack.Finalized.
            GC.SuppressFinalize(this);
            m_copiedFiles = null;
        }

        #endregion Constructor, Destructor, and Dispose

        #region Private Methods
        // This method implements the default "Import Samples" functionality.
        private void _Do()
        {
            // It shows a dialog that lets a user select samples.
            String[] pathes = ShowAddSamplesDialog();
            // If the user does't want to import any sample, just return.
            if (pathes.Length == 0)
            {
                // Cancelling the dialog yields an empty array rather than null, so nothing is
                // imported and no progress dialog is shown.
                return;
            }
            // Save the sample paths to import.
            m_samplePathesToAdd = new List<string>();
            foreach (String sample in pathes)
            {
                m_samplePathesToAdd.Add(sample);
            }
            // Now the user have select samples to import, add them to current batch.
            AddSamples();
        }

        private void _Do(bool fromBatch)
        {
            // This overload exists only for importing from another batch; a false value is
            // unexpected here.
            Debug.Assert(fromBatch);
            m_fromBatch = fromBatch;
            // The sample names are read before the dialog opens, so the duplicate check compares
            // against the batch as it was when the import began.
            string[] samplesInBatch = GetSamplesInBatch();
            string batch = string.Empty;
            string[] samplesToAdd = ShowAddSamplesFromBatchDialog(ref batch);
            // An empty batch path means the user cancelled the folder dialog; this returns
            // silently, unlike the warning given when a chosen batch holds no samples.
            if (String.IsNullOrEmpty(batch))
            {
                return;
            }
            if (samplesToAdd.Length == 0)
            {
                m_uiState.ShowMessage(Resources.Msg_ImportNoSample, null,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The trailing separator lets GetFullPath produce the same form as BatchDirectory,
            // which this comparison assumes ends in a backslash. A sample cannot be imported into
            // the batch it came from.
            if (Path.GetFullPath(batch + "\\") == m_uiState.BatchDirectory)
            {
                m_uiState.ShowMessage(Resources.Msg_ImportSampleSameBatchError, null,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A false result means duplicates were found and the user chose not to continue.
            if (!CheckDuplicate(samplesInBatch, samplesToAdd, batch))
            {
                return;
            }
            m_samplePathesToAdd = new List<string>();
            List<string> acqMode = new List<string>();
            List<string> ltOinSMode = new List<string>();
            // Each sample is sorted by data mode. A sample whose mode is neither Spectrum nor
            // TimeResolved goes into neither list and is dropped without a message.
            foreach (string t in samplesToAdd)
            {
                string samplePath = Path.Combine(batch, t);
                samplePath = Path.GetFullPath(samplePath);
                string dataModeOfSample = m_uiState.GetDataModeOfSampleFrom(samplePath);
                if (dataModeOfSample == DataModeOfSample.Spectrum.ToString())
                {
                    acqMode.Add(samplePath);
                }
                else if (dataModeOfSample == DataModeOfSample.TimeResolved.ToString())
                {
                    ltOinSMode.Add(samplePath);
                }
            }

            bool hasDataModeOfSample = m_uiState.HasDataModeOfSample;
            String dataModeOfSampleInBatch = m_uiState.DataModeOfSampleInBatch;
            bool isCancelled = false;
            // Both modes are present. If the batch already has a mode, only the matching samples
            // are kept. Otherwise the user chooses: Yes keeps Acquisition, No keeps Lt_O_in_S,
            // Cancel keeps neither.
            if (acqMode.Count != 0 && ltOinSMode.Count != 0)
            {
                if (hasDataModeOfSample)
                {
                    m_uiState.ShowMessage(Resources.Msg_ImportAppropriateMode, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (dataModeOfSampleInBatch == DataModeOfSample.Spectrum.ToString())
                    {
                        m_samplePathesToAdd.AddRange(acqMode.ToArray());
                    }
                    else if (dataModeOfSampleInBatch == DataModeOfSample.TimeResolved.ToString())
                    {
                        m_samplePathesToAdd.AddRange(ltOinSMode.ToArray());
                    }
                }
                else
                {
                    DialogResult result = m_uiState.ShowMessage(Resources.Msg_ImportYesOrNo, null,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                    if (result == DialogResult.Yes)
                    {
                        m_samplePathesToAdd.AddRange(acqMode.ToArray());
                    }
                    else if (result == DialogResult.No)
                    {
                        m_samplePathesToAdd.AddRange(ltOinSMode.ToArray());
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        isCancelled = true;
                    }
                }
            }
            else if (acqMode.Count != 0)
            {
                // Samples of a single mode are accepted only when the batch has no mode yet or
                // already has that same mode; otherwise the whole import is refused.
                if (!hasDataModeOfSample || dataModeOfSampleInBatch == DataModeOfSample.Spectrum.ToString())
                {
                    m_samplePathesToAdd.AddRange(acqMode.ToArray());
                }
                else
                {
                    m_uiState.ShowMessage(Resources.Msg_ImportInvalidDataMode, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else if (ltOinSMode.Count != 0)
            {
                if (!hasDataModeOfSample || dataModeOfSampleInBatch == DataModeOfSample.TimeResolved.ToString())
                {
                    m_samplePathesToAdd.AddRange(ltOinSMode.ToArray());
                }
                else
                {
                    m_uiState.ShowMessage(Resources.Msg_ImportInvalidDataMode, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // An empty list here can come from Cancel, from a batch mode that matches neither
            // list, or from samples with no recognised mode. Only Cancel skips the warning.
            if (m_samplePathesToAdd.Count == 0)
            {
                if (!isCancelled)
                {
                    m_uiState.ShowMessage(Resources.Msg_ImportNoAvailableSample, null,
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }

            AddSamples();
        }
        // This method implements the nongraphical AddSamples method.
        private void ScriptDo(bool fromBatch, string[] samplesToAdd)
        {
            m_samplePathesToAdd = new List<string>();
            // In script mode the copied-file map is built from the given paths, with keys from
            // GetDataFolderNameAddedSuffix and values inside the current batch folder. A key that
            // appears twice makes Dictionary.Add throw before any import starts.
            m_copiedFiles = new Dictionary<string, string>();
            m_fromBatch = fromBatch;
            // This flag makes ExecuteCmd pass m_fromBatch on to the import command; the
            // interactive paths never pass it.
            m_isScript = true;
            foreach(string path in samplesToAdd)
            {
                m_samplePathesToAdd.Add(path);
                string dataFile = CommonUtilities.GetDataFolderNameAddedSuffix(path, false);
                m_copiedFiles.Add(dataFile, Path.Combine(m_uiState.BatchDirectory, dataFile));
            }
            AddSamples();
        }

        /// <summary>
        /// This method hosts the AddSamples dialog.
        /// </summary>
        private String[] ShowAddSamplesDialog()
        {
            List<String> pathesToAdd = new List<string>();
            using (ImportSampleDialog dialog = new ImportSampleDialog(m_uiState))
            {
                // Now the title a batch folder are available, initialize this dialog.
                dialog.BatchFolder = m_uiState.BatchDirectory;
                dialog.InitSamplesNameInBatch();
                dialog.MultipleSelection = true;
                dialog.Text = Resources.AddSamples_Title;
                // Show this dialog.
                if (DialogResult.OK == dialog.ShowDialog(m_uiState.MainFrame))
                {
                    pathesToAdd.AddRange(dialog.SelectedDataFolderFullPath);
                    // The dictionary is copied so the map survives after the dialog is disposed.
                    // It stays null if the user cancels.
                    m_copiedFiles = new Dictionary<string,string>(dialog.CopiedFile);
                }
            }
            return pathesToAdd.ToArray();
        }

        /// <summary>
        /// This method hosts the AddSamples dialog.
        /// </summary>
        private string[] ShowAddSamplesFromBatchDialog(ref string batch)
        {
            List<String> samplesToAdd = new List<string>();
            string filePath = string.Empty;
            // Create batch dialog.
            using (ExistingBatchDirectoriesDialog dialog = new ExistingBatchDirectoriesDialog())
            {
                // Intialize it.
                string initialPath = UiFileUtilities.DefaultDataPath;
                dialog.InitialDir = (Directory.Exists(initialPath)) ?
                                                initialPath : null;
                dialog.AllowMultiSelect = false;
                dialog.DirectoryMustExist = true;
                dialog.Title = Resources.DlgTitle_ImportSampleFromBatch;
                // The file filter is a null-separated list of description and pattern pairs ending
                // with a double null, for example "Batch (*.b)\0*.b\0\0".
                dialog.FileTypeDisplay = Resources.DlgFilter_ImportSamplesFromBach + " (*.b)" + '\0' +
                                         "*.b" + '\0' + '\0';
                dialog.HelpFile = UiUtilities.HelpFile;
                dialog.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;
                if (dialog.ShowDialog(m_uiState.MainFrame))
                {
                    filePath = dialog.Directories;
                }
            }
            // If the user has selected a batch, get all the samples in the batch
            if (!string.IsNullOrEmpty(filePath))
            {
                string[] paths = filePath.Split(';');
                // Multi-select is turned off, so a single directory with no ';' separator is
                // expected.
                Debug.Assert(paths.Length == 1);
                batch = paths[0];
                string[] samples = Directory.GetDirectories(batch, "*." + UiFileUtilities.SampleFolderExtension);
                foreach (string sample in samples)
                {
                    // Only the sample folder names are returned, not full paths; the caller joins
                    // each name to the batch path.
                    if (!samplesToAdd.Contains(Path.GetFileName(sample)))
                    {
                        samplesToAdd.Add(Path.GetFileName(sample));
                    }
                }
            }
            return samplesToAdd.ToArray();
        }
        /// <summary>
        /// This method implements the display of the ProgressDialog and IPC calls
        /// to the UI Service.
        /// </summary>
        private void AddSamples()
        {
            //Demand unmanaged code security.
            SecurityPermission sp = 
                new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            // The demand happens before the progress dialog is created, so a caller without
            // unmanaged-code permission fails before any work starts.
            sp.Demand();
            // Create progress dialog.
            using (CSAnimationProgressDialog dialog = new CSAnimationProgressDialog())
            {   
                dialog.AnimationType = AnimationType.ICP;
                // Initialize dialog.
                dialog.TitleText = Resources.AddSamples_Title;
                dialog.LabelText = Resources.AddSamples_Label;
                // Hookup dialog message handlers.
                dialog.Load += new System.EventHandler(OnLoad);
                // Display the dialog.
                dialog.ShowDialog(m_uiState.MainFrame);
            } // using
            // The worker records its failure in m_exception instead of throwing, and it is raised
            // again here on the UI thread once the dialog has closed.
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }
        }

        // This method stars AddSample from a worker thread.
        private void OnLoad(object sender, System.EventArgs e)
        {
            CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;
            
            System.EventHandler addSamples = 
                new EventHandler(_AddSamples);
            
            // Tag keeps the delegate so that AsyncCallback can call EndInvoke on the same instance
            // that BeginInvoke started.
            dlg.Tag = addSamples;

            // The work runs on a thread-pool thread while the modal progress dialog keeps the UI
            // responsive, and the callback closes the dialog when the work ends.
            addSamples.BeginInvoke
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
                // EndInvoke is required for every BeginInvoke. ExecuteCmd already catches every
                // exception, so nothing is expected to come back from it.
                go.EndInvoke(result);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
                // The dialog is closed in finally so that the modal ShowDialog in AddSamples
                // always returns, even if EndInvoke throws. This call runs on the worker thread.
                dlg.Close(DialogResult.OK);
            }
        }

        /// <summary>
        /// This method executes inside of a worker thread.
        /// </summary>
        private void _AddSamples(object sender, System.EventArgs e)
        {
            ExecuteCmd();
        }

        /// <summary>
        /// This method implements the AddSamples method.
        /// </summary>
        private void ExecuteCmd()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "_AddSamples", CatEnter);

            try
            {
                //Invoke command to import the samples into current batch.
                if (m_isScript)
                {
                    m_uiState.ExecuteCommand(typeof(CmdImportSamplesFromBatch), m_samplePathesToAdd.ToArray(),
                        m_uiState.CurrentBatchId, m_fromBatch); 
                }
                else
                {
                    m_uiState.ExecuteCommand(typeof(CmdImportSamplesFromBatch), m_samplePathesToAdd.ToArray(),
                        m_uiState.CurrentBatchId);
                }

                // Notify that samplees has been imported.
                m_uiState.ExecuteCommand(typeof(CmdNotifyImportAccomplish));
                // Copied files are recorded for the batch only after the import succeeds, and keys
                // already recorded are skipped rather than added again.
                if (m_copiedFiles != null)
                {
                    foreach (string key in m_copiedFiles.Keys)
                    {
                        if (!m_uiState.ImportedCopiedFile.ContainsKey(key))
                        {
                            m_uiState.ImportedCopiedFile.Add(key, m_copiedFiles[key]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                m_exception = ex;
                // Delete the files imported from other path
                if (m_copiedFiles != null && m_copiedFiles.Count != 0)
                {
                    // On failure, files copied in for this import are deleted and their entries
                    // removed, so the batch does not keep track of files it never imported.
                    ImportSampleDialog.ExecuteDelete(m_copiedFiles);
                }
                // remove from ImportedCopiedFile list
                if (m_copiedFiles != null)
                {
                    foreach (string key in m_copiedFiles.Keys)
                    {
                        if (m_uiState.ImportedCopiedFile != null && m_uiState.ImportedCopiedFile.ContainsKey(key))
                        {
                            m_uiState.ImportedCopiedFile.Remove(key);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "_AddSamples", CatFinish);
            }
        }

        private string[] GetSamplesInBatch()
        {
            List<string> result = new List<string>();
            IDataTable table = m_uiState.BatchDataSet.BatchTable;
            IDataRow[] matchs = table.Select(
                String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", SchemaConsts.BatchBatchID, m_uiState.CurrentBatchId));
            int count = matchs == null ? 0 : matchs.Length;
            for (int i = 0; i < count; i++)
            {
                IDataRow row = matchs[i];
                if (!row.IsNull(Batch.DataFileName))
                {
                    string sampleName = (string)row[Batch.DataFileName];
                    result.Add(sampleName);
                }
            }
            return result.ToArray();
        }

        private bool CheckDuplicate(string[] samplesInBatch, string[] samplesToAdd, string batchFolder)
        {
            string dataFolder = Path.GetFileNameWithoutExtension(batchFolder);
            System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;
            Dictionary<string, string> sampleNames = new Dictionary<string, string>();
            foreach (string name in samplesInBatch)
            {
                // The keys are lower-cased so that names differing only in letter case count as
                // duplicates. If the batch already holds two names that differ only in case,
                // Dictionary.Add throws.
                sampleNames.Add(name.ToLower(ic), name);
            }

            string dataFileInBatch;
            bool duplicateExist = false;
            foreach (string item in samplesToAdd)
            {
                // This builds the name an imported sample is given in this batch. For example,
                // sample "S1.d" from batch "B2.b" becomes "S1_B2." followed by the sample folder
                // extension.
                dataFileInBatch = Path.GetFileNameWithoutExtension(item) + "_" + dataFolder + "." + UiFileUtilities.SampleFolderExtension;
                // The name is passed as an argument, so '{' or '}' in it is kept as written.
                dataFileInBatch = string.Format(ic, "{0}", dataFileInBatch);
                if (sampleNames.ContainsKey(dataFileInBatch.ToLower(ic)))
                {
                    duplicateExist = true;
                    // One duplicate is enough to ask the user, so the search stops at the first
                    // match.
                    break;
                }
            }
            if (!duplicateExist)
            {
                return true;
            }
            // Give a warning when imported samples have already existed in batch
            DialogResult result = this.m_uiState.ShowMessage(Resources.Prompt_SamplesAlreadyExistsContinue, null,
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return DialogResult.Yes == result;
        }
        #endregion Private Methods      
    }
}
