namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Saves the edited QC configuration under a file name. Saved under another name than the
    /// open file, the open file gets back the contents it had when it was opened (edits are
    /// written to it as they are made). The saved contents become the original contents that a
    /// later close goes back to.
    /// </summary>
    public class SaveQCSampleExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private QCDataSetWrapper m_orgData;
        private string m_fileName;
        private string m_currentFileName;

        public SaveQCSampleExecuter(QCConfigDataSet dataSet, QCDataSetWrapper orgData, string fileName, string currentFileName)
        {
            this.m_dataSet = dataSet;
            this.m_orgData = orgData;
            this.m_fileName = fileName;
            this.m_currentFileName = currentFileName;
        }

        public object Execute()
        {
            if (string.IsNullOrEmpty(this.m_fileName))
            {
                throw new ExecuterException(Resources.ErrMsg_QCSampleNotFound);
            }

            string folder = Path.GetDirectoryName(Path.GetFullPath(this.m_fileName));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            this.m_dataSet.AcceptChanges();
            this.m_dataSet.WriteXml(this.m_fileName);

            if (this.m_orgData != null)
            {
                bool otherFile = !string.IsNullOrEmpty(this.m_currentFileName) &&
                    0 != string.Compare(Path.GetFullPath(this.m_currentFileName), Path.GetFullPath(this.m_fileName), StringComparison.OrdinalIgnoreCase);
                if (otherFile && File.Exists(this.m_currentFileName))
                {
                    this.m_orgData.SaveAs(this.m_currentFileName);
                }
                this.m_orgData.CopyDataSetFrom(this.m_dataSet);
            }
            return null;
        }

        public object[] GetParameters()
        {
            return new object[] { this.m_fileName, this.m_currentFileName };
        }
    }
}
