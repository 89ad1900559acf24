namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Sets one column (title, comment) of a QC group in the open QC configuration file.
    /// </summary>
    public class SetQCGroupAttributeExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private string m_fileName;
        // The file as it was before this change; it is written back when the change fails.
        private QCDataSetWrapper orgData;
        private short m_groupID;
        private string m_columnKey;
        private object m_value;

        public SetQCGroupAttributeExecuter(QCConfigDataSet dataSet, string fileName, short groupID, string columnKey, object value)
        {
            this.m_dataSet = dataSet;
            this.m_fileName = fileName;
            this.m_groupID = groupID;
            this.m_columnKey = columnKey;
            this.m_value = value;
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
                QCConfigDataSet.QCGroupRow groupRow = data.GetQCGroup(this.m_groupID);
                if (groupRow == null)
                {
                    // Without a selected group the title and comment belong to the first group.
                    QCConfigDataSet.QCGroupRow[] rows = (QCConfigDataSet.QCGroupRow[])data.QCDataSet.QCGroup.Select();
                    groupRow = (rows.Length > 0) ? rows[0] : null;
                }
                if (groupRow == null)
                {
                    throw new ExecuterException(Resources.ErrMsg_InvalidData);
                }
                groupRow[this.m_columnKey] = (this.m_value == null) ? DBNull.Value : this.m_value;
                data.QCDataSet.AcceptChanges();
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
            return new object[] { this.m_groupID, this.m_columnKey, this.m_value };
        }
    }
}
