/*
 * Describes one grid column bound to a DataColumn and reached from each grid row through a
 * RowPath. Type and read-only state come from the DataColumn, while band, group and caption come
 * from the row path. GetValue asks the row path for the real row before reading the column from
 * it. The name is the row path name and the column name joined by an underscore.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakListPropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        private RowPath m_rowPath = null;
        private DataColumn m_column = null;
        private string m_name = null;

        /// <summary>
        /// The column must not be null, because its name is read in the base constructor call
        /// before the body runs.
        /// </summary>
        internal PeakListPropertyDescriptor(RowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
                sb.Append('_');
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
        }

        internal RowPath RowPath
        {
            get { return m_rowPath; }
        }

        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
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
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The row path may return a DataRow, null, a NotFoundValue or some other object, and only
        /// a DataRow is indexed by column name. For a bool column, a null or NotFoundValue result
        /// reads as false. For other types that result is returned unchanged, as is any other
        /// non-row object.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                object value = m_rowPath.GetRow(component as DataRowView);
                if (value is DataRow)
                {
                    DataRow row = value as DataRow;
                    return row[m_column.ColumnName];
                }
                else if (value == null || (value is NotFoundValue))
                {
                    if (typeof(bool) == PropertyType)
                    {
                        return false;
                    }
                }
                return value;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }
    }
}
