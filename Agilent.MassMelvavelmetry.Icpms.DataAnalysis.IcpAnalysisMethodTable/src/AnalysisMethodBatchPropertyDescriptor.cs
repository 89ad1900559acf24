/*
 * Exposes one column of the batch table as a grid property. The row is looked up through a row
 * path rather than taken straight from the row view the grid passes in. The row path supplies the
 * band, the group and the row lookup, and the column supplies the type, the read-only flag and the
 * key used to read and write the cell. Reads treat the interference correction file column
 * specially so that only the file name, without its folder, is shown. When no row is found, reads
 * fall back to default values.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Data;
    using System.IO;

    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    internal class AnalysisMethodBatchPropertyDescriptor : AnalysisMethodTablePropertyDescriptor
    {
        /// <summary>
        /// Shared row path that resolves a grid row view to the batch row actually read and
        /// written.
        /// </summary>
        private AnalysisMethodRowPath m_rowPath;
        private DataColumn m_column;
        private string m_name;

        internal AnalysisMethodBatchPropertyDescriptor(AnalysisMethodRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            this.m_rowPath = rowPath;
            this.m_column = column;

            // Joins the row path name and the column name with an underscore. For example, path
            // "Batch" and column "SampleID" give "Batch_SampleID", while an empty path name gives
            // just "SampleID".
            StringBuilder builder = new StringBuilder(this.m_rowPath.RowPathName);
            if (0 < builder.Length)
            {
                builder.Append('_');
            }
            builder.Append(this.m_column.ColumnName);
            this.m_name = builder.ToString();
        }

        internal AnalysisMethodRowPath RowPath
        {
            get { return this.m_rowPath; }
        }

        internal override string BandName
        {
            get { return this.m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return this.m_column.ColumnName; }
        }

        internal override string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        internal override string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            // The "as" cast yields null when the path resolves to something that is not a DataRow,
            // such as a not-found marker.
            return this.m_rowPath.GetRow(rowView) as DataRow;
        }

        #region PropertyDescriptor Override Method

        public override Type ComponentType
        {
            get { throw new System.NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return (this.m_column).DataType; }
        }

        public override bool IsReadOnly
        {
            get { return (this.m_column).ReadOnly; }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override object GetValue(object component)
        {
            try
            {
                // The component is cast with "as", so a component that is not a DataRowView passes
                // null to the row path.
                object row = this.m_rowPath.GetRow (component as DataRowView);
                // If this is the interference correction column but the row is not a BatchRow,
                // control falls through to the default-value block below.
                if (ColumnName == Schema.Batch.InterferenceCorFileName)
                {
                    if (row is Quantitative.QuantitationDataSet.BatchRow)
                    {
                        Quantitative.QuantitationDataSet.BatchRow batchRow = (Quantitative.QuantitationDataSet.BatchRow)row;
                        string infFile = batchRow.IsInterferenceCorFileNameNull () ? 
                            string.Empty : batchRow.InterferenceCorFileName;
                        // A DB null or empty file name is shown as an empty string.
                        if (string.IsNullOrEmpty (infFile))
                        {
                            return string.Empty;
                        }
                        else if (infFile == InterferenceCorrection.None.ToString() ||
                            infFile == InterferenceCorrection.Custom.ToString ())
                        {
                            // The None and Custom enum names are stored as plain words rather than
                            // paths, so they are shown unchanged.
                            return batchRow.InterferenceCorFileName;
                        }
                        else
                        {
                            // Any other value is treated as a path and reduced to its file name,
                            // so "C:\Cor\a.txt" is shown as "a.txt".
                            return Path.GetFileName(batchRow.InterferenceCorFileName);
                        }
                    }
                }
                else if (row is DataRow)
                {
                    DataRow dataRow = (DataRow)row;
                    return dataRow[this.m_column.ColumnName];
                }

                // construct default value
                if (row == null || row is NotFoundValue)
                {
                    // With no row, boolean columns read as false so a check box still has a value.
                    // Other types get the null or the not-found object itself.
                    if (typeof(bool) == PropertyType)
                    {
                        return false;
                    }
                }
                return row;
            }
            catch (DataException)
            {
                // A DataException from the lookup or the column access becomes DBNull, which the
                // grid shows as an empty cell.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            object row = this.m_rowPath.GetRow(component as DataRowView);
            // The value is written only when the path resolves to a DataRow; otherwise it is
            // dropped without notice.
            if (row is DataRow)
            {
                DataRow dataRow = (DataRow)row;
                dataRow[this.m_column.ColumnName] = value;

            }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }
        #endregion PropertyDescriptor Override Method
    }
}
