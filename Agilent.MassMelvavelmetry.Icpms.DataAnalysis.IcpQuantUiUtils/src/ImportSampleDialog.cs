/*
 * A modal form that lets the user pick sample data folders from outside the current batch folder
 * and keeps those whose data mode fits the batch. It lists them with their size and last write
 * time, and on OK turns the selected rows into source paths and target names. OnLoad fills the
 * list and posts a Browse click, so the folder picker opens once the form is shown. Each pick is
 * filtered by GetMatchedDataModeFiles and checked against the batch's sample names, which
 * InitSamplesNameInBatch must have loaded beforehand. The accepted folders build up across picks
 * in shared dictionaries, and InitList rebuilds the rows from them. OK matches the selected rows
 * back to the dictionary keys and fills CopiedFile and SelectedDataFolderFullPath for the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;



namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{    
    /// <summary>
    /// Represents the ImportSampleDialog class.
    /// </summary>
    public class ImportSampleDialog : Form
    {

        // The category values used by debug trace.

        private const String CatBase = "ImportSampleDialog";
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag entry, exit and error traces;
        /// CatBase also becomes the form's Name in InitializeComponent.
        /// </summary>
        private const String CatEnter = "[ENTER]ImportSampleDialog";
        private const String CatFinish = "[FINISH]ImportSampleDialog";
        private const String CatError = "[ERROR] ImportSampleDialog";


        /// <summary>
        /// Becomes true after the first picker that is not cancelled; until then, cancelling the
        /// picker cancels the whole dialog.
        /// </summary>
        private bool m_onceOpen;
        /// <summary>
        /// Supplies the data mode of each picked folder and of the batch, used by
        /// GetMatchedDataModeFiles.
        /// </summary>
        private IUiState m_uiState;
        private ControlHelpMap m_help;
        /// <summary>
        /// Names, without extension, of sample folders already in the batch; InitSamplesNameInBatch
        /// appends to it on every call and nothing here clears it.
        /// </summary>
        private List<string> m_smplesNameInBatch;
        /// <summary>
        /// Key is the name from GetDataFolderNameAddedSuffix(path, true), value is the picked full
        /// path; entries build up across Browse clicks, and each key is one list row.
        /// </summary>
        private Dictionary<string, string> m_importFile_FullPathDic;
        /// <summary>
        /// Keys whose name matches a sample already in the batch; InitList shows these rows with
        /// DuplicateMark in front.
        /// </summary>
        private Dictionary<string, string> m_overwrittenFileDic;
        /// <summary>
        /// Rebuilt on each OK click with the source path of every selected row.
        /// </summary>
        private List<string> m_selectedDataFolderFullPath;
        /// <summary>
        /// Rebuilt on each OK click: the target name maps to that name combined with the batch
        /// folder path.
        /// </summary>
        private Dictionary<string, string> m_copiedFileDic;
        /// <summary>
        /// InitList puts this in front of overwrite rows, and SelectedItemChecker splits on it to
        /// get the key back.
        /// </summary>
        private static string DuplicateMark = "*";
        /// <summary>
        /// Stays empty until a pick settles on a mode; after that it overrides the batch's own mode
        /// in later picks within this dialog.
        /// </summary>
        private string m_importedDataMode = string.Empty;

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSampleDialog"/> class.
        /// </summary>
        public ImportSampleDialog(IUiState uiState)
        {
            m_uiState = uiState;
            m_help = new ControlHelpMap(this, HelpIds.HIDD_IMPORT_SAMPLES);
            m_importFile_FullPathDic = new Dictionary<string, string>();
            m_overwrittenFileDic = new Dictionary<string, string>();
            m_smplesNameInBatch = new List<string>();
            m_copiedFileDic = new Dictionary<string, string>();
            m_selectedDataFolderFullPath = new List<string>();

            // InitializeComponent creates the list and buttons, so SetButtons must follow it; with
            // no rows, OK starts disabled.
            InitializeComponent();
            SetButtons();
        }

        /// <summary>
        /// Reads the sample folders now in the batch folder so that ExistingFileChecker can flag
        /// name clashes; call it after BatchFolder is set and before a pick is made. Nothing
        /// happens if the folder does not exist.
        /// </summary>
        public void InitSamplesNameInBatch()
        {
            if (Directory.Exists(m_labelBatchFolder.Text)) 
            {
                // Only subfolders with the sample folder extension count, e.g. "*." plus that
                // extension as the search pattern.
                string[] sampleFolders = Directory.GetDirectories(m_labelBatchFolder.Text, "*." + UiFileUtilities.SampleFolderExtension);
                foreach (var sampleFolder in sampleFolders)
                {
                    try
                    {
                        m_smplesNameInBatch.Add(Path.GetFileNameWithoutExtension(sampleFolder));
                    }
                    catch (IOException ioEx)
                    {
                        // An IOException shows a warning and stops the loop; names added before it
                        // stay in the list.
                        Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                        UiUtilities.ShowMessage(this, ioEx.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    catch (Exception unexpected)
                    {
                        // Any other exception is traced and rethrown to the caller.
                        Trace.WriteLineIf(ts.TraceError, unexpected, CatError);
                        throw;
                    }
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Accessor of current batch folder.
        /// </summary>
        public string BatchFolder
        {
            get { return m_labelBatchFolder.Text; }
            set 
            {
                m_labelBatchFolder.Text = value;
                // Before the window handle exists, OnLoad builds the list, so the setter only
                // rebuilds it once the form is live.
                if (IsHandleCreated)
                {
                    InitList();
                }
            }
        }

        /// <summary>
        /// Get or set copy sample enabled.
        /// </summary>
        /// <value>True if copy sample enabled false otherwise.</value>
        public Boolean CopySampleEnabled
        {
            // The getter reports Enabled only, while the setter drives Visible and Enabled
            // together.
            get { return m_buttonBrowse.Enabled; }

            set 
            {
                m_buttonBrowse.Visible = value;
                m_buttonBrowse.Enabled = value;
            }
        }

        public Boolean MultipleSelection
        {
            // Passes straight through to the list view; when false, a click selects a single row.
            get { return m_ImportFileView.MultiSelect; }
            set { m_ImportFileView.MultiSelect = value; }
        }

        //Get the size of the specific folder.
        public static Int64 GetDirectorySize(DirectoryInfo dirInfo)
        {
            // Adds up the byte lengths of all files in this folder and, recursively, in each
            // subfolder; e.g. files of 100 and 200 bytes plus a subfolder holding 50 gives 350.
            // Exceptions from GetFiles or GetDirectories go to the caller, and InitList catches
            // IOException.
            Int64 size = 0;
            FileInfo[] fileInfos = dirInfo.GetFiles();
            foreach (var fileInfo in fileInfos)
            {
                size = size + fileInfo.Length;
            }

            DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
            foreach (var info in dirInfos)
            {
                size = size + GetDirectorySize(info);
            }
            return size;
        }

        /// <summary>
        /// Get the copied files dictionary.
        /// </summary>
        public Dictionary<string, string> CopiedFile
        {
            // Returns the field itself, so a later OK click changes what the caller already holds.
            get { return m_copiedFileDic; }
        }

        public List<string> SelectedDataFolderFullPath
        {
            get { return m_selectedDataFolderFullPath; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called when [form load].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Lists any folders already gathered, then opens the picker.
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoad", CatEnter);

            // Base class handling
            base.OnLoad(e);

            // Init file list
            InitList();

            // The picker opens through a posted message rather than a direct call, so it appears
            // after the form has loaded.
            ShowFolderDialog();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoad", CatFinish);
        }

        private void ShowFolderDialog()
        {
            EventHandler handler = OnButtonBrowseClick;
            // BeginInvoke queues the handler on the UI thread; the two-element array passes a null
            // sender and null EventArgs, which OnButtonBrowseClick does not read.
            BeginInvoke(handler, new object[2]);
        }

        private void OnButtonSelectAllClick(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate hold off repainting while every row is selected; each
            // change still raises SelectedIndexChanged, which updates the OK button.
            m_ImportFileView.BeginUpdate();
            foreach (ListViewItem item in m_ImportFileView.Items)
            {
                item.Selected = true;
            }
            m_ImportFileView.Focus();
            m_ImportFileView.EndUpdate();
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // Collects the keys of selected rows marked for overwrite, so the user can be asked
            // once after the loop.
            List<string> selectedOverwrittenItems = new List<string>();
            m_selectedDataFolderFullPath.Clear();
            m_copiedFileDic.Clear();

            // The outputs were cleared above and are rebuilt from the rows selected now, in
            // dictionary key order.
            foreach (string importedFileName in m_importFile_FullPathDic.Keys)
            {
                if (SelectedItemChecker(importedFileName, selectedOverwrittenItems))
                {
                    string filePath = m_importFile_FullPathDic[importedFileName];
                    // The target name is computed with the flag false, whereas the dictionary key
                    // was built with true in the Browse handler.
                    string addedSuffixName = CommonUtilities.GetDataFolderNameAddedSuffix(filePath, false);
                    m_selectedDataFolderFullPath.Add(filePath);
                    // Dictionary.Add throws if two selected folders give the same target name.
                    m_copiedFileDic.Add(addedSuffixName, Path.Combine(BatchFolder, addedSuffixName));
                }
            }

            if (selectedOverwrittenItems.Count != 0)
            {
                // One Yes/No question covers every selected overwrite row.
                DialogResult result = UiUtilities.ShowMessage(this, Resources.Msg_ImportSampleAlreadyExistOverwrite, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    // No clears the selection and keeps the dialog open; the outputs filled above
                    // stay as they are until the next OK.
                    ClearItemSelect();
                    return;
                }
            }
            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
            return;
        }

        /// <summary>
        /// Opens a multi-select folder picker and merges the folders it returns into the dialog's
        /// dictionaries, rejecting those in the batch itself and flagging those whose names clash.
        /// </summary>
        private void OnButtonBrowseClick(object sender, EventArgs e)
        {
            string databaseFolderPath = UiFileUtilities.DefaultDataPath;
            string selectedFoldersFullPath = null;
            using (SampleDirectoriesDialog dialog = new SampleDirectoriesDialog())
            {
                dialog.AllowMultiSelect = true;
                dialog.DirectoryMustExist = true;
                dialog.Title = Resources.DlgTitle_SelectDataFileFolder;
                // Falls back to the picker's default folder when the default data path is missing.
                dialog.InitialDir = Directory.Exists(databaseFolderPath) ? databaseFolderPath : null;
                dialog.HelpFile = UiUtilities.HelpFile;
                dialog.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;
                if (!dialog.ShowDialog(this))
                {
                    // Cancelling the very first picker, the one posted from OnLoad, cancels the
                    // whole dialog; later cancels leave the list as it is.
                    if (!m_onceOpen)
                    {
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                selectedFoldersFullPath = dialog.Directories;
            }
            m_onceOpen = true;
            if (selectedFoldersFullPath != null)
            {
                // The picker returns one semicolon-joined string, e.g. "C:\x\A;C:\x\B" gives two
                // paths.
                string[] fileTokens = selectedFoldersFullPath.Split(';');
                //filter by data mode 
                string[] fileTokensMatchedDataMode = GetMatchedDataModeFiles(fileTokens);
                Dictionary<string, string> importSampleNameFailed = new Dictionary<string, string>();
                foreach (var importFile in fileTokensMatchedDataMode)
                {
                    // check same batch folder.
                    string[] sampleDirs = Directory.GetDirectories(m_labelBatchFolder.Text, "*." + UiFileUtilities.SampleFolderExtension);
                    foreach (var batchDir in sampleDirs)
                    {
                        if (batchDir == importFile)
                        {
                            StringBuilder messageInfo = new StringBuilder();
                            messageInfo.AppendFormat(Resources.Msg_ImportSampleSameBatchError, importFile);
                            UiUtilities.ShowMessage(this, messageInfo.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returns at the first folder that is in the batch itself; paths
                            // earlier in this pick are already in the dictionaries but are not
                            // listed until InitList runs again.
                            return;
                        }
                    }

                    string importDataFolderName = CommonUtilities.GetDataFolderNameAddedSuffix(importFile, true);
                    // A name clash with a batch sample is still accepted, but the row is marked
                    // for overwrite.
                    if (ExistingFileChecker(importDataFolderName))
                    {
                        // importSampleNameFailed only gathers names for the single notice after
                        // the loop.
                        importSampleNameFailed.Add(importDataFolderName, importFile);
                        if (!m_overwrittenFileDic.ContainsKey(importDataFolderName))
                        {
                            m_overwrittenFileDic.Add(importDataFolderName, importSampleNameFailed[importDataFolderName]);
                        }
                        if (!m_importFile_FullPathDic.ContainsKey(importDataFolderName))
                        {
                            m_importFile_FullPathDic.Add(importDataFolderName, importFile);
                        }
                    }
                    else
                    {
                        // A name not yet listed is added; a name listed from an earlier pick keeps
                        // its first path and counts as failed.
                        if (!m_importFile_FullPathDic.ContainsKey(importDataFolderName))
                        {
                            m_importFile_FullPathDic.Add(importDataFolderName, importFile);
                        }
                        else
                        {
                            importSampleNameFailed.Add(importDataFolderName, importFile);
                        }
                    }
                }
                if (importSampleNameFailed.Count != 0)
                {
                    // One message covers all clashing names from this pick.
                    UiUtilities.ShowMessage(this, Resources.Msg_ImportSampleAlreadyExist, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The list is rebuilt only when something has been gathered.
            if (m_importFile_FullPathDic != null && m_importFile_FullPathDic.Count != 0)
            {
                InitList();
            }
        }

        /// <summary>
        /// Sorts the picked paths by data mode into Spectrum and TimeResolved and returns only the
        /// kind that fits the batch or the user's choice; paths of any other mode are dropped. May
        /// show a message and may set m_importedDataMode.
        /// </summary>
        private String[] GetMatchedDataModeFiles(String[] fileTokens)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetMatchedDataModeFiles", CatFinish);
                List<String> dataModeMatchedTokens = new List<String>();
                List<String> dataModeTokensOfSinglePoint = new List<String>();
                List<String> dataModeTokensOfMultiPoint = new List<String>();

                foreach (var item in fileTokens)
                {
                    String dataMode = m_uiState.GetDataModeOfSampleFrom(item);
                    if (dataMode == DataModeOfSample.Spectrum.ToString())
                    {
                        dataModeTokensOfSinglePoint.Add(item);
                    }
                    else if (dataMode == DataModeOfSample.TimeResolved.ToString())
                    {
                        dataModeTokensOfMultiPoint.Add(item);
                    }
                }

                // Once a mode has been chosen for this dialog, it stands in for the batch's mode,
                // and the batch counts as having one.
                bool batchHasDataMode = (string.IsNullOrEmpty(m_importedDataMode)) ? m_uiState.HasDataModeOfSample : true;          
                String dataModeInUi = (string.IsNullOrEmpty(m_importedDataMode)) ? m_uiState.DataModeOfSampleInBatch : m_importedDataMode;
                // Both kinds picked: if the batch has a mode, the user is told and only that kind
                // is kept; otherwise the user chooses, Yes for Spectrum and No for TimeResolved.
                if (dataModeTokensOfSinglePoint.Count != 0 && dataModeTokensOfMultiPoint.Count != 0)
                {
                    if (batchHasDataMode)
                    {
                        UiUtilities.ShowMessage(this, Resources.Msg_ImportAppropriateMode, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dataModeInUi == DataModeOfSample.Spectrum.ToString())
                        {
                            dataModeMatchedTokens.AddRange(dataModeTokensOfSinglePoint.ToArray());
                        }
                        else if (dataModeInUi == DataModeOfSample.TimeResolved.ToString())
                        {
                            dataModeMatchedTokens.AddRange(dataModeTokensOfMultiPoint.ToArray());
                        }
                    }
                    else
                    {
                        // Cancel keeps nothing and leaves m_importedDataMode unchanged.
                        DialogResult result = UiUtilities.ShowMessage(this, Resources.Msg_ImportYesOrNo, null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            dataModeMatchedTokens.AddRange(dataModeTokensOfSinglePoint.ToArray());
                            m_importedDataMode = DataModeOfSample.Spectrum.ToString();;
                        }
                        else if (result == DialogResult.No)
                        {
                            dataModeMatchedTokens.AddRange(dataModeTokensOfMultiPoint.ToArray());
                            m_importedDataMode = DataModeOfSample.TimeResolved.ToString();
                        }
                    }
                }
                else if (dataModeTokensOfSinglePoint.Count != 0)
                {
                    //1 type in batch 
                    if ((!batchHasDataMode) || (dataModeInUi == DataModeOfSample.Spectrum.ToString()))
                    {
                        // Only Spectrum folders picked: accepted when the batch has no mode yet or
                        // is Spectrum, and the mode is recorded; e.g. after this, a later
                        // TimeResolved-only pick shows the invalid-mode warning.
                        dataModeMatchedTokens.AddRange(dataModeTokensOfSinglePoint.ToArray());
                        m_importedDataMode = DataModeOfSample.Spectrum.ToString();
                    }
                    else
                    {
                        // A mode that does not match returns an empty array, so the caller adds
                        // nothing.
                        UiUtilities.ShowMessage(this, Resources.Msg_ImportInvalidDataMode, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if(dataModeTokensOfMultiPoint.Count != 0)
                {
                    //1 type in batch
                    if ((!batchHasDataMode) || (dataModeInUi == DataModeOfSample.TimeResolved.ToString()))
                    {
                        // The same rule as above applied to TimeResolved folders.
                        dataModeMatchedTokens.AddRange(dataModeTokensOfMultiPoint.ToArray());
                        m_importedDataMode = DataModeOfSample.TimeResolved.ToString();
                    }
                    else
                    {
                        UiUtilities.ShowMessage(this, Resources.Msg_ImportInvalidDataMode, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // May be empty; the caller's loop then does nothing.
                return dataModeMatchedTokens.ToArray();
            }
            finally
            {

                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetMatchedDataModeFiles", CatEnter);
            }
        }

        private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps OK enabled only while at least one row is selected.
            SetButtons();
        }

        private void OnListBoxDoubleClick(object sender, EventArgs e)
        {
            // A double-click with a selection acts as an OK click, including the overwrite
            // question.
            if (0 < m_ImportFileView.SelectedItems.Count)
            {
                OnButtonOkClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Compares against the cached batch names, not the disk; it returns false when the batch
        /// folder does not exist or the list is empty.
        /// </summary>
        private bool ExistingFileChecker(string importDataFolderName)
        {
            if (Directory.Exists(m_labelBatchFolder.Text))
            {
                foreach (string samplesName in m_smplesNameInBatch) 
                {
                    try
                    {
                        if (Path.GetFileName(samplesName) == importDataFolderName) 
                        {
                            return true;
                        }
                    }
                    catch (IOException ioEx)
                    {
                        // An IOException shows a warning and ends the search with false.
                        Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                        UiUtilities.ShowMessage(this, ioEx.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    catch (Exception unexpected)
                    {
                        Trace.WriteLineIf(ts.TraceError, unexpected, CatError);
                        throw;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether the row for this key is selected, and records it in the given list when
        /// that row is an overwrite row.
        /// </summary>
        private bool SelectedItemChecker(string importedFileName, List<string> selectedOverwrittenItems)
        {
            foreach (ListViewItem item in m_ImportFileView.SelectedItems)
            {
                char[] duplicateMark = DuplicateMark.ToCharArray();            
                // An overwrite row "*S1" splits into "" and "S1", so temp[1] is the key; a plain
                // row "S1" has only one part and is matched by its whole text.
                String[] temp =item.Text.Split(duplicateMark);
                if (temp.Length > 1 && m_overwrittenFileDic.ContainsKey(temp[1]) && temp[1] == importedFileName)
                {
                    selectedOverwrittenItems.Add(importedFileName);
                    return true;
                }
                else if (item.Text == importedFileName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears and refills the list from the gathered folders, one row each: the name (marked
        /// when it clashes), the folder size in bytes, and the last write time; then every row is
        /// selected.
        /// </summary>
        private void InitList()
        {
            m_ImportFileView.BeginUpdate();
            try
            {
                m_ImportFileView.Items.Clear();
                CultureInfo culture = CultureInfo.InvariantCulture;

                foreach (string item in m_importFile_FullPathDic.Keys)
                {
                    // Each row's size and date are read from the source folder each time the list
                    // is rebuilt.
                    DirectoryInfo dirInfo = new DirectoryInfo(m_importFile_FullPathDic[item]);

                    // add sample file name at end of item.
                    // show "*" before sample file name if the file is overwritten.
                    if (!m_overwrittenFileDic.ContainsKey(item))
                    {
                        m_ImportFileView.Items.Add(item);
                    }
                    else
                    {
                        StringBuilder duplicateName = new StringBuilder();
                        // The name is appended as plain text after the mark.
                        duplicateName.Append(DuplicateMark + item);
                        m_ImportFileView.Items.Add(duplicateName.ToString());
                    }

                    // The row just added is the last item, so its size and date columns are
                    // appended here.
                    m_ImportFileView.Items[m_ImportFileView.Items.Count - 1].SubItems.Add(GetDirectorySize(dirInfo).ToString());
                    m_ImportFileView.Items[m_ImportFileView.Items.Count - 1].SubItems.Add(dirInfo.LastWriteTime.ToString());
                }
                // Selecting every row by default enables OK through the selection-changed handler.
                this.OnButtonSelectAllClick(null, EventArgs.Empty);
            }
            catch (IOException ioEx)
            {
                // An IOException, e.g. a source folder that has gone, shows a warning and leaves
                // the rows added so far.
                Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                UiUtilities.ShowMessage(this, ioEx.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception unexpected)
            {
                Trace.WriteLineIf(ts.TraceError, unexpected, CatError);
                throw;
            }
            finally
            {
                // Always paired with the BeginUpdate above, even when an exception is rethrown.
                m_ImportFileView.EndUpdate();
            }
        }

        private void SetButtons()
        {
            // SelectedIndices, not the item count, decides whether OK is enabled.
            m_buttonOk.Enabled = m_ImportFileView.SelectedIndices.Count > 0;
        }

        private void ClearItemSelect()
        {
            // Deselecting every row also disables OK through the selection-changed handler.
            m_ImportFileView.BeginUpdate();
            foreach (ListViewItem item in m_ImportFileView.Items)
            {
                item.Selected = false;
            }
            m_ImportFileView.Focus();
            m_ImportFileView.EndUpdate();
        }

        internal static bool ExecuteDelete(Dictionary<string, string> copiedDic)
        {

            return true;
        }


        //helper function to delete a file directory
        private static void DeleteDirectory(string path)
        {
            Debug.Assert(Directory.Exists(path));
            // The recursive flag removes all files and subfolders; Debug.Assert is checked only in
            // debug builds, so elsewhere a missing path reaches Directory.Delete.
            Directory.Delete(path, true);
        }
        #endregion

        #region Inherited

        /// <summary>
        /// Releases the unmanaged resources used by the control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // m_help is set to null after disposal, so a second Dispose call skips it.
            if (disposing && (m_help != null))
            {
                m_help.Dispose();
                m_help = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the controls it holds.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSampleDialog));
            this.label = new System.Windows.Forms.Label();
            this.m_labelBatchFolder = new System.Windows.Forms.Label();
            this.m_ImportFileView = new System.Windows.Forms.ListView();
            this.m_columnImportFileName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_columnImportSize = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_columnImportLastWrite = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonSelectAll = new System.Windows.Forms.Button();
            this.m_buttonBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // m_labelBatchFolder
            // 
            resources.ApplyResources(this.m_labelBatchFolder, "m_labelBatchFolder");
            this.m_labelBatchFolder.AutoEllipsis = true;
            this.m_labelBatchFolder.Name = "m_labelBatchFolder";
            // 
            // m_ImportFileView
            // 
            resources.ApplyResources(this.m_ImportFileView, "m_ImportFileView");
            this.m_ImportFileView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_columnImportFileName,
            this.m_columnImportSize,
            this.m_columnImportLastWrite});
            this.m_ImportFileView.Name = "m_ImportFileView";
            this.m_ImportFileView.UseCompatibleStateImageBehavior = false;
            this.m_ImportFileView.View = System.Windows.Forms.View.Details;
            this.m_ImportFileView.DoubleClick += new System.EventHandler(this.OnListBoxDoubleClick);
            this.m_ImportFileView.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectedIndexChanged);
            // 
            // m_columnImportFileName
            // 
            resources.ApplyResources(this.m_columnImportFileName, "m_columnImportFileName");
            // 
            // m_columnImportSize
            // 
            resources.ApplyResources(this.m_columnImportSize, "m_columnImportSize");
            // 
            // m_columnImportLastWrite
            // 
            resources.ApplyResources(this.m_columnImportLastWrite, "m_columnImportLastWrite");
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonSelectAll
            // 
            resources.ApplyResources(this.m_buttonSelectAll, "m_buttonSelectAll");
            this.m_buttonSelectAll.Name = "m_buttonSelectAll";
            this.m_buttonSelectAll.UseVisualStyleBackColor = true;
            this.m_buttonSelectAll.Click += new System.EventHandler(this.OnButtonSelectAllClick);
            // 
            // m_buttonBrowse
            // 
            resources.ApplyResources(this.m_buttonBrowse, "m_buttonBrowse");
            this.m_buttonBrowse.Name = "m_buttonBrowse";
            this.m_buttonBrowse.UseVisualStyleBackColor = true;
            this.m_buttonBrowse.Click += new System.EventHandler(this.OnButtonBrowseClick);
            // 
            // ImportSampleDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonBrowse);
            this.Controls.Add(this.m_buttonSelectAll);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_ImportFileView);
            this.Controls.Add(this.m_labelBatchFolder);
            this.Controls.Add(this.label);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ImportSampleDialog.CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Internal Fields

        private IContainer components;
        private Label label;
        private Label m_labelBatchFolder;
        private ListView m_ImportFileView;
        private ColumnHeader m_columnImportFileName;
        private ColumnHeader m_columnImportSize;
        private ColumnHeader m_columnImportLastWrite;
        private Button m_buttonCancel;
        private Button m_buttonOk;
        private Button m_buttonSelectAll;
        private Button m_buttonBrowse;
        #endregion




        
    }
}
