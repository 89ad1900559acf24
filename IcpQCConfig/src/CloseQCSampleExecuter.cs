namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.IO;

    /// <summary>
    /// Closes the open QC configuration file. Edits are written to the file as they are made, so
    /// the file gets back the contents it had when it was opened or last saved, and the data set
    /// is emptied.
    /// </summary>
    public class CloseQCSampleExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private QCDataSetWrapper m_orgData;
        private string m_fileName;

        public CloseQCSampleExecuter(QCConfigDataSet dataSet, QCDataSetWrapper orgData, string fileName)
        {
            this.m_dataSet = dataSet;
            this.m_orgData = orgData;
            this.m_fileName = fileName;
        }

        public object Execute()
        {
            if (this.m_orgData != null && !string.IsNullOrEmpty(this.m_fileName) && File.Exists(this.m_fileName))
            {
                this.m_orgData.SaveAs(this.m_fileName);
            }
            this.m_dataSet.Clear();
            return null;
        }

        public object[] GetParameters()
        {
            return new object[] { this.m_fileName };
        }
    }
}
