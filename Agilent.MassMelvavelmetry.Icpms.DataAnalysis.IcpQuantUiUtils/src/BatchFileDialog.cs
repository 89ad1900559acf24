using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Picks a batch to open: the batch folder (*.b) through the directories dialog, and the batch
    /// file in the folder's results folder. When the folder holds several batch files, the one
    /// written last is taken; a folder without one counts as no choice.
    /// </summary>
    public class BatchFileDialog : IDisposable
    {
        private readonly BatchFileDialogMode m_mode;
        private string m_title;
        private string m_initialDir;
        private int m_helpId;
        private string m_batchFolder;
        private string m_batchFile;

        public BatchFileDialog(BatchFileDialogMode mode)
        {
            m_mode = mode;
        }

        public void Dispose()
        {
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string InitialDir
        {
            get { return m_initialDir; }
            set { m_initialDir = value; }
        }

        public int HelpId
        {
            get { return m_helpId; }
            set { m_helpId = value; }
        }

        /// <summary>The batch folder chosen; null until ShowDialog returns true.</summary>
        public string BatchFolder
        {
            get { return m_batchFolder; }
        }

        /// <summary>The batch file's name, without its folder, as UiFileUtilities.FindBatchFiles gives it.</summary>
        public string BatchFile
        {
            get { return m_batchFile; }
        }

        public bool ShowDialog(IWin32Window owner)
        {
            using (ExistingBatchDirectoriesDialog dialog = new ExistingBatchDirectoriesDialog())
            {
                dialog.AllowMultiSelect = false;
                dialog.DirectoryMustExist = BatchFileDialogMode.Open == m_mode;
                dialog.Title = m_title;
                dialog.InitialDir = m_initialDir;
                dialog.HelpFile = UiUtilities.HelpFile;
                dialog.HelpTopicId = m_helpId;
                dialog.FileTypeDisplay = UiFileUtilities.BatchFolderFilter;
                if (!dialog.ShowDialog(owner) || string.IsNullOrEmpty(dialog.Directories))
                {
                    return false;
                }
                string file = FindLatestBatchFile(dialog.Directories);
                if (file == null)
                {
                    return false;
                }
                m_batchFolder = dialog.Directories;
                m_batchFile = file;
                return true;
            }
        }

        /// <summary>
        /// The batch file of the folder written last; null when the folder has none.
        /// </summary>
        public static string FindLatestBatchFile(string batchFolder)
        {
            if (!Directory.Exists(UiFileUtilities.GetResultsFolder(batchFolder)))
            {
                return null;
            }
            string latest = null;
            DateTime latestTime = DateTime.MinValue;
            foreach (string file in UiFileUtilities.FindBatchFiles(batchFolder))
            {
                DateTime time = File.GetLastWriteTimeUtc(UiFileUtilities.GetBatchFilePath(batchFolder, file));
                if (latest == null || latestTime < time)
                {
                    latest = file;
                    latestTime = time;
                }
            }
            return latest;
        }
    }
}
