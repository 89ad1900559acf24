using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Save As dialog
    /// </summary>
    public partial class SaveAsDialog : Form
    {
        // Trace category, used in trace info
        const string CatError = "[ERROR] SaveAsDialog";
        const string CatEnter = "[ENTER] SaveAsDialog";
        const string CatFinish = "[FINISH] SaveAsDialog";

        /// <summary>
        /// Constructor
        /// </summary>
        public SaveAsDialog()
        {
            InitializeComponent();

            // HelpIds.HIDD_SAVE_Analysis_File_AS is passed as given to ControlHelpMap for this form.
            m_helpMap = new ControlHelpMap(this, HelpIds.HIDD_SAVE_Analysis_File_AS);
            m_fileName = string.Empty;
            existingFiles = new List<string>();
            m_rewrite = false;
        }

        #region [Property member]

        /// <summary>
        /// Batch File name
        /// </summary>
        public string BatchFile
        {
            get
            {
                return m_fileName;
            }
        }

        /// <summary>
        /// Current Openned Batch file
        /// </summary>
        public string CurrentOpendBatchFile
        {
            set
            {
                m_currentOpenBach = value;
            }
        }

        /// <summary>
        /// Directory of batch file
        /// </summary>
        public string BatchDirectory
        {
            get { return m_batchDirectory; }
            set { m_batchDirectory = value; }
        }

        /// <summary>
        /// Should it be saved with the same name
        /// </summary>
        public bool IsRewrite
        {
            get
            {
                return m_rewrite;
            }
        }

        #endregion



        #region [Event Handler]

        private void OnLoad(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);

            // Read the xml files from Results
            string[] fileList = null;
            try
            {
                // File Path
                fileList  = Directory.GetFiles(BatchDirectory + UiFileUtilities.ResultsFolderName + "\\", "*." + UiFileUtilities.BatchFileExtension); 
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, "OnLoad", CatError);
                Debug.Assert(false, "File path error: " + exception.Message, "If you select Continue, you can continue.");
                // If listing fails, the dialog stays open with an empty list, and existingFiles
                // stays empty, so no name is rejected as a duplicate.
                fileList = null;
            }

            // insert ListView
            if (null == fileList)
            {
                return;
            }

            m_batchFileListView.BeginUpdate();
            try
            {
                // File Name, size, last write time
                for (int i = 0; i < fileList.Length; i++)
                {
                    if (File.Exists(fileList[i]))
                    {
                        string fileFullName = fileList[i];
                        // The last path segment is the bare file name. It is both shown in the
                        // list and compared with the typed name.
                        string[] fileName = fileFullName.Split('\\', Path.DirectorySeparatorChar);
                        FileInfo fI = new FileInfo(fileList[i]);
                        // add to my list
                        existingFiles.Add(fileName[fileName.Length - 1]);
                        m_batchFileListView.Items.Add(fileName[fileName.Length - 1]);
                        m_batchFileListView.Items[i].SubItems.Add(fI.Length.ToString());
                        m_batchFileListView.Items[i].SubItems.Add(fI.LastWriteTime.ToString());
                    }
                }
            }
            finally
            {
                m_batchFileListView.EndUpdate();
            }

            UpdateTitle();

            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
        }


        /// <summary>
        /// Accept the file name when "Enter" key is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextBoxEnterKeyDown(object sender, KeyEventArgs e)
        {
            // m_fileName is empty only until the text box first changes, because after any edit it
            // holds at least the extension.
            if (!string.IsNullOrEmpty(m_fileName) && e.KeyCode == Keys.Return)
            {
                if (FileNameChecker())
                {
                    this.DialogResult = DialogResult.OK;
                }
                // Focus returns to the text box whether or not the name was accepted, so the user
                // can keep editing after a rejection.
                m_FileNameTextBox.Focus();
            }
        }

        /// <summary>
        /// Filename Changed event handler
        /// </summary>
        private void OnFileNameChanged(object sender, EventArgs e)
        {
            // batch.xml has been typed manually
            if (this.ExtensionChecker(m_FileNameTextBox.Text))
            {
                m_fileName = m_FileNameTextBox.Text;
            }
            else // add the batch.xml extension
            {
                // Anything not ending in ".batch.xml" gets the full extension appended. For
                // example, "run1.xml" becomes "run1.xml." followed by the batch extension.
                m_fileName = AddBatchExtension(m_FileNameTextBox.Text);
            }
        }

        /// <summary>
        /// click save button event handler
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            if (FileNameChecker())
            {
                this.DialogResult = DialogResult.OK;
            }
            // If FileNameChecker fails, DialogResult stays unset and the dialog remains open.
            m_FileNameTextBox.Focus();
        }

        /// <summary>
        /// List View selected index event handler
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_batchFileListView.SelectedItems.Count != 1)
            {
                return;
            }
            // Setting Text raises TextChanged, so m_fileName is updated through OnFileNameChanged
            // rather than here.
            m_FileNameTextBox.Text = m_batchFileListView.SelectedItems[0].Text;
        }

        #endregion


        #region [private member function]
        /// <summary>
        /// file name has to end with .batch.xml
        /// </summary>
        private bool ExtensionChecker(string fileName)
        {
            // For example, "run1.batch.xml" splits into "run1", "batch" and "xml". A plain
            // "batch.xml" gives only two parts and is rejected, so the extension is added to it.
            string[] names = fileName.Split('.');
            if (names.Length < 3)
            {
                return false;
            }

            // The comparison is exact and case-sensitive, so "Run1.BATCH.XML" fails here and gets
            // the extension added again.
            if (names[names.Length-1] != "xml")
            {
                return false;
            }

            if (names[names.Length-2] != "batch")
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// file name must not be used by another existing batch file
        /// </summary>
        private bool FileNameChecker()
        {
            // Without this check, an untouched dialog could return OK with no name.
            if (string.IsNullOrEmpty(m_fileName))
            {
                return false;
            }


            // if is currently opend file, just re-escape
            if (m_currentOpenBach == m_fileName)
            {
                // Message: If you saved data in this batch file...
                StringBuilder str = new StringBuilder();
                str.AppendFormat(Properties.Resources.Prompt_OverWriteSaveAS);

                if (DialogResult.OK == UiUtilities.ShowMessage(this, str.ToString(), null, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    // m_rewrite is set only here, after the user confirms overwriting the open
                    // batch. Callers read it through IsRewrite.
                    m_rewrite = true;
                    return true;
                }
                else
                {
                    // Cancel keeps the dialog open, because DialogResult is not set.
                    return false;
                }
            }

            // check if there are some files with the same name

            foreach (string file in existingFiles)
            {
                // The open batch is skipped here because its name is already handled by the
                // overwrite prompt above.
                if (file != m_currentOpenBach)
                {
                    if (string.Equals(file, m_fileName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Message: "{0}" is already used. Please enter other name
                        StringBuilder str = new StringBuilder();
                        str.AppendFormat(Properties.Resources.Msg_SaveAsNameError, m_fileName);
                        UiUtilities.ShowMessage(this, str.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // A name used by another batch in the results folder is refused, and the
                        // user must pick another.
                        return false;
                    }
                }
            }

            // m_rewrite should be false
            return true;
        }

        /// <summary>
        /// Add batch.xml extension to the file name
        /// </summary>
        private string AddBatchExtension(string fileName)
        {
            return fileName + "." + UiFileUtilities.BatchFileExtension;
        }

        /// <summary>
        /// Add batch directory to the title bar to inform users which directory are writing to
        /// </summary>
        private void UpdateTitle()
        {
            System.EventHandler eH = new System.EventHandler(_UpdateTitle);
            // BeginInvoke queues the title update to run after Load returns, so it uses whatever
            // BatchDirectory holds at that point.
            this.BeginInvoke(eH, new object[] { null, null });
        }

        private void _UpdateTitle(object sender, EventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveAsDialog));
            // The base title is reread from resources each time, so the directory is never
            // appended twice.
            StringBuilder str = new StringBuilder(resources.GetString("$this.Text"));

            // add Directory
            if (!String.IsNullOrEmpty(this.BatchDirectory))
            {
                str.AppendFormat(" ( {0} ) ", this.BatchDirectory);
            }
            this.Text = str.ToString();
        }

        #endregion


        #region [Clean up resource]
        
        /// <summary>
        /// Disposes the dialog and any other reserved resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The help map is released and set to null so that a second Dispose call does not
            // touch it again.
            if (disposing && (m_helpMap != null))
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region [member variables]
        /// <summary>
        /// Batch file name
        /// </summary>
        string m_fileName;

        /// <summary>
        /// Batch file Directory
        /// </summary>
        string m_batchDirectory;

        /// <summary>
        /// current Openned batch.xml File Name
        /// </summary>
        string m_currentOpenBach;

        /// <summary>
        /// all the existing files
        /// </summary>
        List<string> existingFiles ;

        /// <summary>
        /// should it be rewrite
        /// </summary>
        bool m_rewrite;

        private ControlHelpMap m_helpMap;

        #endregion
    }
}
