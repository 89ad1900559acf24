namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Reads a QC configuration file (*.qc.xml) into the editor's data set.
    /// </summary>
    public class OpenQCSampleExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private string m_fileName;

        public OpenQCSampleExecuter(QCConfigDataSet dataSet, string fileName)
        {
            this.m_dataSet = dataSet;
            this.m_fileName = fileName;
        }

        public object Execute()
        {
            if (string.IsNullOrEmpty(this.m_fileName) || !new FileInfo(this.m_fileName).Exists)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(Resources.ErrMsg_FileNotFound, this.m_fileName);
                throw new ExecuterException(sb.ToString());
            }

            this.m_dataSet.BeginInit();
            try
            {
                this.m_dataSet.Clear();
                this.m_dataSet.ReadXml(this.m_fileName);
                this.m_dataSet.AcceptChanges();
            }
            finally
            {
                this.m_dataSet.EndInit();
            }
            return null;
        }

        public object[] GetParameters()
        {
            return new object[] { this.m_fileName };
        }
    }
}
