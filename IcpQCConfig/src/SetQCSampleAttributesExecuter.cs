namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    public class SetQCSampleAttributesExecuter : IExecuter
    {
        #region Fields

        private QCConfigDataSet m_dataSet;

        private string m_fileName;

        //スキーマ以外のカラムを含んだデータセット
        private QCDataSetWrapper orgData;

        private short m_groupID;
        private Dictionary<short, NameValue> m_valueSet;

        #endregion
        
        #region Constructors

        public SetQCSampleAttributesExecuter(QCConfigDataSet dataSet, string fileName, short groupID, Dictionary<short, NameValue> valueSet)
        {
            this.m_dataSet = dataSet;
            this.m_fileName = fileName;
            this.m_groupID = groupID;
            this.m_valueSet = valueSet;
        }

        #endregion
        
        #region IExecuter implement

        public object Execute()
        {
            try
            {
                #region Target QC Sample file existance check

                FileInfo fi = new FileInfo(this.m_fileName);
                if (!fi.Exists)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(Resources.ErrMsg_FileNotFound, this.m_fileName);
                    throw new ExecuterException(sb.ToString());
                }

                #endregion

                //途中でExceptionが発生したとき、ファイルを復元する必要がある。
                this.orgData = new QCDataSetWrapper(this.m_fileName);

                this._SetQCSampleAttributes();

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
                    //処理をキャンセルした場合もここに来る。
                    this.orgData.SaveAs(this.m_fileName);
                }

                throw new Exception(ex.Message, ex);

            }
        }

        public object[] GetParameters()
        {
            return new object[] { this.m_groupID, this.m_valueSet };
        }
        #endregion
        
        #region Private Method
        /// <summary>
        /// BaselineCollectionWizard内のIQCSampleCollectionページで指定されたクラス全属性をQCSampleに更新・保存します。
        /// </summary>
        private void _SetQCSampleAttributes()
        {
            #region

            QCDataSetWrapper data = new QCDataSetWrapper(this.m_fileName);

            foreach (short attributeID in this.m_valueSet.Keys)
            {
                string attributeName = this.m_valueSet[attributeID].Name;
                object value = this.m_valueSet[attributeID].Value;
                if (this.m_valueSet[attributeID].Name == QCSchema.QCSample.ISTDTypeID && value == null)
                {
                    value = DBNull.Value;
                }
                data.SetQCSampleAttribute(this.m_groupID, new short[] { attributeID }, attributeName, value);
            }
            data.SaveAs(this.m_fileName);

            #endregion
        }

        #endregion
    }
}
