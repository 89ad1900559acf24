namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Removes QC samples of a group from the open QC configuration file.
    /// </summary>
    public class DeleteQCSampleExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private string m_fileName;
        // The file as it was before this change; it is written back when the change fails.
        private QCDataSetWrapper orgData;
        private short m_groupID;
        private short[] m_sampleIDs;

        public DeleteQCSampleExecuter(QCConfigDataSet dataSet, string fileName, short groupID, List<QCConfigDataSet.QCSampleRow> delSamples)
        {
            this.m_dataSet = dataSet;
            this.m_fileName = fileName;
            this.m_groupID = groupID;
            // The ids are kept: the rows belong to the data set that is read again below.
            List<short> ids = new List<short>();
            foreach (QCConfigDataSet.QCSampleRow row in delSamples)
            {
                ids.Add(row.QCSampleID);
            }
            this.m_sampleIDs = ids.ToArray();
        }

        public object Execute()
        {
            try
            {
                FileInfo fi = new FileInfo(this.m_fileName);
                if (!fi.Exists)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(Resources.ErrMsg_FileNotFound, this.m_fileName);
                    throw new ExecuterException(sb.ToString());
                }

                this.orgData = new QCDataSetWrapper(this.m_fileName);

                QCDataSetWrapper data = new QCDataSetWrapper(this.m_fileName);
                foreach (short sampleID in this.m_sampleIDs)
                {
                    if (data.GetQCSample(this.m_groupID, sampleID) != null)
                    {
                        data.RemoveQCSample(this.m_groupID, sampleID);
                    }
                }
                data.SaveAs(this.m_fileName);

                // Reload to the dataset
                this.m_dataSet.BeginInit();
                this.m_dataSet.Clear();
                this.m_dataSet.ReadXml(this.m_fileName);
                this.m_dataSet.EndInit();

                return null;
            }
            catch (ExecuterException eex)
            {
                UiUtilities.ShowExceptionMessage(null, eex);
                return null;
            }
            catch (Exception ex)
            {
                if (orgData != null)
                {
                    this.orgData.SaveAs(this.m_fileName);
                }

                throw new Exception(ex.Message, ex);
            }
        }

        public object[] GetParameters()
        {
            return new object[] { this.m_groupID, this.m_sampleIDs };
        }
    }
}
