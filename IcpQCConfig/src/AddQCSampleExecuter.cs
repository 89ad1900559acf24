namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Adds a new QC sample to a group of the open QC configuration file, after the given sample.
    /// The new sample gets the first free sample id, a short name, full name and suffix that no
    /// sample of the group has yet, and the Sample category without criteria.
    /// </summary>
    public class AddQCSampleExecuter : IExecuter
    {
        private QCConfigDataSet m_dataSet;
        private string m_fileName;
        // The file as it was before this change; it is written back when the change fails.
        private QCDataSetWrapper orgData;
        private short m_groupID;
        private short m_sampleID;
        private short m_addedSampleID = -1;

        public AddQCSampleExecuter(QCConfigDataSet dataSet, string fileName, short groupID, short sampleID)
        {
            this.m_dataSet = dataSet;
            this.m_fileName = fileName;
            this.m_groupID = groupID;
            this.m_sampleID = sampleID;
        }

        /// <summary>
        /// The id of the sample that Execute added; -1 before.
        /// </summary>
        public short AddedSampleID
        {
            get { return this.m_addedSampleID; }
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
                QCConfigDataSet.QCSampleDataTable table = data.QCDataSet.QCSample;
                QCConfigDataSet.QCSampleRow[] groupRows = (QCConfigDataSet.QCSampleRow[])table.Select(string.Format("GroupID = {0}", this.m_groupID));

                short newID = data.FindFreeQCSampleIndex(this.m_groupID);
                QCConfigDataSet.QCSampleRow row = table.NewQCSampleRow();
                row.GroupID = this.m_groupID;
                row.QCSampleID = newID;
                row.ShortName = UniqueName(groupRows, QCSchema.QCSample.ShortName, Resources.DefaultSampleName, "{0}{1}");
                row.FullName = UniqueName(groupRows, QCSchema.QCSample.FullName, Resources.DefaultSampleFullName, "{0} ({1})");
                row.Suffix = UniqueSuffix(groupRows);
                row.Category = QCCategory.Sample.ToString();
                row.ISTDFlag = false;
                row.CountAsSample = true;
                row.UseError2 = false;
                row.Enable2ndAOF = false;
                row.Enable3rdAOF = false;
                row.FilterCheckOn = false;
                row.FilterMeasuredValue = MeasValue.None.ToString();
                row.FilterLowerReferenceValue = RefValue.None.ToString();
                row.FilterUpperReferenceValue = RefValue.None.ToString();
                row.MainMeasuredValue = MeasValue.None.ToString();
                row.MainLowerReferenceValue = RefValue.None.ToString();
                row.MainUpperReferenceValue = RefValue.None.ToString();

                // The new row follows the given sample in the table; without one it goes last.
                int index = table.Rows.Count;
                QCConfigDataSet.QCSampleRow current = data.GetQCSample(this.m_groupID, this.m_sampleID);
                if (current != null)
                {
                    index = table.Rows.IndexOf(current) + 1;
                }
                table.Rows.InsertAt(row, index);
                data.QCDataSet.AcceptChanges();
                data.SaveAs(this.m_fileName);
                this.m_addedSampleID = newID;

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
            return new object[] { this.m_groupID, this.m_sampleID };
        }

        /// <summary>
        /// The name itself when no sample of the group has it, else the name with the first
        /// number from 2 up that gives a name no sample has.
        /// </summary>
        private static string UniqueName(QCConfigDataSet.QCSampleRow[] rows, string column, string name, string numberedFormat)
        {
            string candidate = name;
            for (int num = 2; Contains(rows, column, candidate, false); num++)
            {
                candidate = string.Format(numberedFormat, name, num);
            }
            return candidate;
        }

        /// <summary>
        /// The default suffix with the first number from 1 up that no non-ISTD sample of the group
        /// has.
        /// </summary>
        private static string UniqueSuffix(QCConfigDataSet.QCSampleRow[] rows)
        {
            int num = 1;
            string candidate = string.Format(Resources.DefaultSuffix, num);
            while (Contains(rows, QCSchema.QCSample.Suffix, candidate, true))
            {
                candidate = string.Format(Resources.DefaultSuffix, ++num);
            }
            return candidate;
        }

        private static bool Contains(QCConfigDataSet.QCSampleRow[] rows, string column, string value, bool skipIstd)
        {
            foreach (QCConfigDataSet.QCSampleRow row in rows)
            {
                if (skipIstd && !row.IsISTDFlagNull() && row.ISTDFlag)
                {
                    continue;
                }
                if (!row.IsNull(column) && value == row[column].ToString())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
