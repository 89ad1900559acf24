/*
 * Shows a modal save-as dialog that lists the files in SQDirectory matching the SQ parameter
 * extension, with each file's size in bytes and last write time, and lets the user type or pick a
 * file name. Each edit updates m_fileName, adding the extension unless the text already ends in
 * .sqp.xml. Save or Enter runs FileNameChecker, which asks before overwriting the open file or a
 * listed one, and sets m_rewrite when the user agrees. SQDirectory must be set before the form is
 * shown, because OnLoad lists it. After an OK result the caller reads SQFile and IsRewrite.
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
    public class SaveAsSQFileDialog : Form
    {
        #region Constructors and logger
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag entry, failure and exit of OnLoad.
        /// </summary>
        const string CatBase = "SaveAsSQFileDialog";
        const string CatError = "[ERROR] SaveAsSQFileDialog";
        const string CatEnter = "[ENTER] SaveAsSQFileDialog";
        const string CatFinish = "[FINISH] SaveAsSQFileDialog";
        /// <summary>
        /// Name as built by OnFileNameChanged. The text is used as typed, so any directory part the
        /// user enters is kept.
        /// </summary>
        string m_fileName = null;
        string m_sqDirectory = null;
        /// <summary>
        /// Set through CurrentOpenedSQFile and compared exactly with m_fileName in FileNameChecker.
        /// </summary>
        string m_currentSqFile = null;
        /// <summary>
        /// File names found by OnLoad. The overwrite check matches them ignoring case.
        /// </summary>
        List<string> existingFiles = null;
        /// <summary>
        /// dialog result is ok, if sq file is in the existingFiles
        /// </summary>
        bool m_rewrite = false;

        /// <summary>
        /// Builds the controls first and then sets the starting state, so SQFile returns an empty
        /// string rather than null if the dialog is cancelled at once.
        /// </summary>
        public SaveAsSQFileDialog()
        {
            InitializeComponent();
            m_fileName = string.Empty;
            this.existingFiles = new List<string>();
            this.m_rewrite = false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the name exactly as last computed from the text box, including the extension.
        /// </summary>
        public string SQFile
        {
            get
            {
                return m_fileName;
            }
        }

        public string CurrentOpenedSQFile
        {
            set
            {
                this.m_currentSqFile = value;
            }
        }

        /// <summary>
        /// OnLoad only reads this value and never changes it, so the caller's value decides which
        /// folder is listed.
        /// </summary>
        public string SQDirectory
        {
            get
            {
                return m_sqDirectory;
            }
            set
            {
                m_sqDirectory = value;
            }
        }

        /// <summary>
        /// Becomes true only when the user confirms an overwrite prompt, and nothing in this class
        /// sets it back to false.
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
        /// Lists the files once, at load. A backslash is appended to SQDirectory, and the search
        /// pattern is an asterisk, a dot and the SQ extension. If the folder is missing or
        /// unreadable, the error is traced, a debug assertion fires and the list stays empty. Each
        /// file adds one row with its name, length in bytes and last write time, and its name also
        /// goes into existingFiles.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            string[] existingSQFiles = null;
            try
            {
                existingSQFiles = Directory.GetFiles(SQDirectory + "\\", "*." + SQConfiguration.SQBasicParamExtension);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatError);
                Debug.Assert(false, "File path error: " + ex.Message, "If you select Continue, you can continue.");
                existingSQFiles = null;
            }
            if (existingSQFiles == null) return;
            // BeginUpdate suspends repainting while rows are added. EndUpdate in the finally block
            // restores it even if reading a file's details throws.
            m_sqFileListView.BeginUpdate();
            try
            {
                for (int i = 0; i < existingSQFiles.Length; i++)
                {
                    // A file may disappear between listing and reading its details, so it is
                    // checked again before its row is built.
                    if ((File.Exists(existingSQFiles[i])))
                    {
                        // Only the backslash is used as a separator here. The last piece is the
                        // file name, e.g. C:\Data\a.sqp.xml gives a.sqp.xml.
                        string[] exSQ = existingSQFiles[i].Split('\\');//get the file name

                        FileInfo fileInfo = new FileInfo(existingSQFiles[i]);
                        this.existingFiles.Add(exSQ[exSQ.Length - 1]);
                        m_sqFileListView.Items.Add(exSQ[exSQ.Length - 1]);
                        m_sqFileListView.Items[i].SubItems.Add(fileInfo.Length.ToString());
                        m_sqFileListView.Items[i].SubItems.Add(fileInfo.LastWriteTime.ToString());
                    }

                }
            }
            finally
            {
                m_sqFileListView.EndUpdate();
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
        /// Runs on every edit. Text that ExtensionChecker accepts is kept as is, e.g. run1.sqp.xml
        /// stays unchanged. Any other text gets a dot and SQConfiguration.SQBasicParamExtension
        /// appended, e.g. run1 becomes run1 followed by a dot and that extension.
        /// </summary>
        private void OnFileNameChanged(object sender, EventArgs e)
        {
            if (ExtensionChecker(m_FileNameTextBox.Text))
            {
                m_fileName = m_FileNameTextBox.Text;
            }
            else
            {
                m_fileName = this.AddSqFileExtension(m_FileNameTextBox.Text);
            }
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
            if (m_sqFileListView.SelectedItems.Count != 1) return;
            m_FileNameTextBox.Text = m_sqFileListView.SelectedItems[0].Text;
        }
        #endregion
        #region Private Methids
        /// <summary>
        /// Returns true to accept the name. The open file's name is compared exactly, while
        /// listed names are matched ignoring case.
        /// </summary>
        private bool FileNameChecker()
        {
            if (string.IsNullOrEmpty(m_fileName))
            {
                return false;
            }

            if (m_currentSqFile == m_fileName) //if file name is the same with the currently opened batch.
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

            // Names equal to the open file were handled above, so they are skipped here. The first
            // case-insensitive match decides the result.
            foreach (string existingFile in existingFiles)
            {
                if (existingFile != m_currentSqFile && string.Equals(existingFile, m_fileName, StringComparison.OrdinalIgnoreCase))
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
        /// Joins with a dot, the same form that the OnLoad search pattern uses.
        /// </summary>
        private string AddSqFileExtension(string fileName)
        {
            return fileName + "." + SQConfiguration.SQBasicParamExtension;
        }

        /// <summary>
        /// Text.sqp.xml return true;
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool ExtensionChecker(string fileName)
        {
            // Splitting on dots must give at least three parts, and the last two must be exactly
            // sqp and xml in lower case. Text.sqp.xml passes, sqp.xml fails with only two parts,
            // and a.SQP.XML fails on case.
            string[] extension = fileName.Split('.');
            if (extension.Length < 3)
            {
                return false;
            }
            if (extension[extension.Length - 1] != "xml")
            {
                return false;
            }
            if (extension[extension.Length - 2] != "sqp")
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView m_sqFileListView;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAsSQFileDialog));
            this.m_sqFileListView = new System.Windows.Forms.ListView();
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
            // m_sqFileListView
            // 
            resources.ApplyResources(this.m_sqFileListView, "m_sqFileListView");
            this.m_sqFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_FileNameHeader,
            this.m_sizeheader,
            this.m_lastWritten});
            this.m_sqFileListView.Name = "m_sqFileListView";
            this.m_sqFileListView.UseCompatibleStateImageBehavior = false;
            this.m_sqFileListView.View = System.Windows.Forms.View.Details;
            this.m_sqFileListView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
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
            // SaveAsSQFileDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_FileNameTextBox);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonSave);
            this.Controls.Add(this.m_sqFileListView);
            this.Name = "SaveAsSQFileDialog";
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
