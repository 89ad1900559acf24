/*
 * Shows a modal save-as dialog that lists the subfolders of the folder holding the currently open
 * batch, with each folder's total size and last write time, and lets the user type or pick a name.
 * Each edit to the text box rebuilds m_fileName with the QC folder extension appended. Save or
 * Enter runs FileNameChecker, which asks for confirmation when the name matches the open batch or
 * a listed folder, and sets m_rewrite when the user agrees. CurrentOpendBatchFile must be set
 * before the form is shown, because OnLoad derives the folder to list from it. After an OK result
 * the caller reads BatchFile, BatchDirectory and IsRewrite.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class SaveAsQCSampleDialog : Form
    {
        #region Constructors and logger
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag entry, failure and exit of OnLoad.
        /// </summary>
        private const string CatError = "[ERROR] SaveAsDialog";
        private const string CatEnter = "[ENTER] SaveAsDialog";
        private const string CatFinish = "[FINISH] SaveAsDialog";
        /// <summary>
        /// Holds the name built from the text box, with the extension added. It is an empty string,
        /// not null, once the constructor has run.
        /// </summary>
        string m_fileName = null;
        string m_batchDirectory = null;
        /// <summary>
        /// Path of the batch that is currently open. OnLoad uses it to find the folder to list, and
        /// FileNameChecker compares it with the chosen name.
        /// </summary>
        string m_currentOpenBach = null;
        /// <summary>
        /// Last path segment of each subfolder that OnLoad found, used by FileNameChecker for the
        /// case-insensitive overwrite check. It stays empty if the listing failed.
        /// </summary>
        List<string> existingFiles = null;
        /// <summary>
        /// dialog result is ok, if batch file is in the existingFiles
        /// </summary>
        bool m_rewrite = false;

        /// <summary>
        /// Builds the controls first and then sets the starting state, so BatchFile returns an
        /// empty string rather than null if the dialog is cancelled at once.
        /// </summary>
        public SaveAsQCSampleDialog()
        {
            InitializeComponent();
            m_fileName = string.Empty;
            this.existingFiles = new List<string>();
            this.m_rewrite = false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the name with the QC extension as last computed by OnFileNameChanged. It has no
        /// directory part, because Path.GetFileNameWithoutExtension strips it.
        /// </summary>
        public string BatchFile
        {
            get
            {
                return m_fileName;
            }
        }

        public string CurrentOpendBatchFile
        {
            set
            {
                this.m_currentOpenBach = value;
            }
        }

        /// <summary>
        /// OnLoad overwrites this with the directory part of the open batch path whenever that path
        /// can be parsed, so a value set before loading does not survive.
        /// </summary>
        public string BatchDirectory
        {
            get
            {
                return m_batchDirectory;
            }
            set
            {
                m_batchDirectory = value;
            }
        }

        /// <summary>
        /// Becomes true only when the user confirms an overwrite prompt in FileNameChecker, and
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool IsRewrite
        {
            get
            {
                return m_rewrite;
            }
        }
        #endregion
        #region Control events

        /// <summary>
        /// Fills the list once, at load. If the open batch path cannot be parsed or its folder
        /// cannot be listed, the failure is traced, a debug assertion fires and the list stays
        /// empty. Each subfolder gives one row with its last path segment, its recursive size in
        /// bytes from GetDirectorySize and its last write time. The same segment is also added to
        /// existingFiles.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            string[] existingBatches = null;
            try
            {
                string batchFile = Path.GetDirectoryName(this.m_currentOpenBach);
                this.BatchDirectory = batchFile;
                existingBatches = Directory.GetDirectories(BatchDirectory);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatError);
                Debug.Assert(false, "File path error: " + ex.Message, "If you select Continue, you can continue.");
                existingBatches = null;
            }
            if (existingBatches == null) return;
            // BeginUpdate suspends repainting while rows are added. EndUpdate in the finally block
            // restores it even if a size calculation throws.
            m_batchFileListView.BeginUpdate();
            try
            {

                for (int i = 0; i < existingBatches.Length; i++)
                {
                    // A folder may disappear between listing and reading its details, so it is
                    // checked again before its row is built.
                    if ((Directory.Exists(existingBatches[i])))
                    {
                        // Splitting on both the backslash and the platform separator and taking
                        // the last piece gives the folder's own name, e.g. C:\Data\Run1 yields
                        // Run1.
                        string[] exBatch = existingBatches[i].Split('\\', Path.DirectorySeparatorChar);//get the file name

                        DirectoryInfo directoryInfo = new DirectoryInfo(existingBatches[i]);
                        this.existingFiles.Add(exBatch[exBatch.Length - 1]);
                        m_batchFileListView.Items.Add(exBatch[exBatch.Length - 1]);
                        // The size column shows a raw byte count, e.g. a folder holding files of
                        // 1024 and 512 bytes shows 1536.
                        m_batchFileListView.Items[i].SubItems.Add(GetDirectorySize(directoryInfo).ToString());
                        m_batchFileListView.Items[i].SubItems.Add(directoryInfo.LastWriteTime.ToString());
                    }

                }
            }
            finally
            {
                m_batchFileListView.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }


        /// <summary>
        /// Enter in the text box acts like Save, but only once a non-empty name exists. Focus
        /// returns to the box so a rejected name can be edited.
        /// </summary>
        private void OnTextBoxEnterKeyDown(object sender, KeyEventArgs e)
        {
            if (!String.IsNullOrEmpty(m_fileName) && e.KeyCode == Keys.Enter)
            {
                if (FileNameChecker())
                {
                    this.DialogResult = DialogResult.OK;
                }
                m_FileNameTextBox.Focus();
            }
        }

        /// <summary>
        /// Runs on every edit. Any directory part and the last extension are stripped before the QC
        /// extension is added, e.g. typing folder\sample.txt gives sample followed by a dot and
        /// UiFileUtilities.QCConfigFolderExtension.
        /// </summary>
        private void OnFileNameChanged(object sender, EventArgs e)
        {
            string fileName;
            try
            {
                fileName = Path.GetFileNameWithoutExtension(m_FileNameTextBox.Text);
            }
            catch (ArgumentException)
            {
                // Text that Path rejects clears the name rather than keeping the previous one, so
                // Enter and Save do nothing until the text is valid again.
                m_fileName = string.Empty;
                return;
            }
            m_fileName = AddQCSampleExtension(fileName);
        }

        /// <summary>
        /// Setting DialogResult to OK closes the modal form. When FileNameChecker rejects the name,
        /// the form stays open.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            if (FileNameChecker())
            {
                this.DialogResult = DialogResult.OK;
            }
            m_FileNameTextBox.Focus();
        }

        /// <summary>
        /// Copies the name of a single selected row into the text box. This raises TextChanged,
        /// which recomputes m_fileName. Zero or several selected rows are ignored.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_batchFileListView.SelectedItems.Count != 1) return;
            m_FileNameTextBox.Text = m_batchFileListView.SelectedItems[0].Text;
        }
        #endregion
        #region Private Methids
        /// <summary>
        /// Returns true to accept the name. The open batch's name is compared exactly, while
        /// listed names are matched ignoring case. Cancel on a prompt returns false and leaves the
        /// dialog open.
        /// </summary>
        private bool FileNameChecker()
        {
            if (string.IsNullOrEmpty(m_fileName))
            {
                return false;
            }

            if (m_currentOpenBach == m_fileName) //if file name is the same with the currently opened batch.
            {
                StringBuilder msgBuilder = new StringBuilder();
                msgBuilder.AppendFormat(Resources.Prompt_OverWriteSaveAS);
                if (DialogResult.OK ==
                    UiUtilities.ShowMessage(
                    this,
                    msgBuilder.ToString(),
                    null,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question))
                {
                    m_rewrite = true;
                    return true;
                }
                return false;
            }

            // Names equal to the open batch were handled above, so they are skipped here. The
            // first case-insensitive match decides the result.
            foreach (string existingFile in existingFiles)
            {
                if (existingFile != m_currentOpenBach && string.Equals(existingFile, m_fileName, StringComparison.OrdinalIgnoreCase))
                {
                    StringBuilder msgBuilder = new StringBuilder();
                    msgBuilder.AppendFormat(Resources.Prompt_OverWriteSaveAS);
                    if (DialogResult.OK ==
                        UiUtilities.ShowMessage(
                        this,
                        msgBuilder.ToString(),
                        null,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                    {
                        m_rewrite = true;
                        return true;
                    }
                    return false;
                }
            }
            // A name with no match is new and is accepted without a prompt, leaving m_rewrite
            // unchanged.
            return true;
        }

        /// <summary>
        /// Joins with a dot, so sample becomes sample followed by a dot and the QC extension.
        /// </summary>
        private string AddQCSampleExtension(string fileName)
        {
            return fileName + "." + UiFileUtilities.QCConfigFolderExtension;
        }

        /// <summary>
        /// Get the directory's file size
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        public static long GetDirectorySize(System.IO.DirectoryInfo dirInfo)
        {
            // Adds the file lengths at this level, then recurses into each subfolder, so the total
            // covers the whole tree. An empty folder gives 0, and access errors from GetFiles or
            // GetDirectories reach the caller.
            long size = 0;
            foreach (System.IO.FileInfo fileInfo in dirInfo.GetFiles())
            {
                size += fileInfo.Length;
            }
            foreach (System.IO.DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                size += GetDirectorySize(subDirInfo);
            }
            return size;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView m_batchFileListView;
        private System.Windows.Forms.Button m_buttonSave;
        private System.Windows.Forms.Button m_buttonCancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_FileNameTextBox;
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.ColumnHeader m_FileNameHeader;
        private System.Windows.Forms.ColumnHeader m_sizeheader;
        private System.Windows.Forms.ColumnHeader m_lastWritten;

        /// <summary>
        /// InitializeComponent never creates a container, so components stays null and only the
        /// base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the handlers for list selection, the Save click, key presses and text changes in
        /// the name box, and form Load. Cancel closes the form through its DialogResult without any
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAsQCSampleDialog));
            this.m_batchFileListView = new System.Windows.Forms.ListView();
            this.m_FileNameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_sizeheader = new System.Windows.Forms.ColumnHeader();
            this.m_lastWritten = new System.Windows.Forms.ColumnHeader();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_FileNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_FileNameTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_batchFileListView
            // 
            resources.ApplyResources(this.m_batchFileListView, "m_batchFileListView");
            this.m_batchFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_FileNameHeader,
            this.m_sizeheader,
            this.m_lastWritten});
            this.m_batchFileListView.Name = "m_batchFileListView";
            this.m_batchFileListView.UseCompatibleStateImageBehavior = false;
            this.m_batchFileListView.View = System.Windows.Forms.View.Details;
            this.m_batchFileListView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_FileNameHeader
            // 
            resources.ApplyResources(this.m_FileNameHeader, "m_FileNameHeader");
            // 
            // m_sizeheader
            // 
            resources.ApplyResources(this.m_sizeheader, "m_sizeheader");
            // 
            // m_lastWritten
            // 
            resources.ApplyResources(this.m_lastWritten, "m_lastWritten");
            // 
            // m_buttonSave
            // 
            resources.ApplyResources(this.m_buttonSave, "m_buttonSave");
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.UseVisualStyleBackColor = true;
            this.m_buttonSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_FileNameTextBox
            // 
            resources.ApplyResources(this.m_FileNameTextBox, "m_FileNameTextBox");
            this.m_FileNameTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.m_FileNameTextBox.Name = "m_FileNameTextBox";
            this.m_FileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxEnterKeyDown);
            this.m_FileNameTextBox.TextChanged += new System.EventHandler(this.OnFileNameChanged);
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // SaveAsQCSampleDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_FileNameTextBox);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonSave);
            this.Controls.Add(this.m_batchFileListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveAsQCSampleDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_FileNameTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }


}
