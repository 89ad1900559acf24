/*
 * A grid column descriptor shows one DataColumn of the row reached from a grid row view through an
 * AnalyteRowPath. Its name joins the path name and the column name, so the same column under
 * different paths stays distinct. Type and read-only state come from the DataColumn. For each
 * component, GetValue resolves the row through the path and returns the column's value. Otherwise
 * it returns false for bool columns with no row, or whatever the path returned.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakListPropertyDescriptor : AnalyteListTablePropertyDescriptor
    {
        AnalyteRowPath m_rowPath;
        DataColumn m_column;
        string m_name;

        internal PeakListPropertyDescriptor(AnalyteRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;

            // For example, path name "P" and column "Area" give "P_Area". An empty path name gives
            // just "Area", with no underscore.
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
                sb.Append('_');
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
        }

        internal AnalyteRowPath RowPath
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
            // The as cast gives null whenever the path yields something other than a DataRow, such
            // as a NotFoundValue.
            return m_rowPath.GetRow(rowView) as DataRow;
        }
 
        /// <summary>
        /// This overrides the column-only name given to the base constructor, so the name seen
        /// through this property includes the path prefix.
        /// </summary>
        public override string Name
        {
            get { return m_name; }
        }
 
        public override Type ComponentType
        {
            get 
            { 
                throw new NotImplementedException();
            }
        }

        public override Type PropertyType
        {
            get 
            { 
                return m_column.DataType;
            }
        }

        public override bool IsReadOnly
        {
            get 
            {
                return m_column.ReadOnly;
            }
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
                object row = m_rowPath.GetRow(component as DataRowView);
                if (row is DataRow)
                {
                    DataRow dataRow = (DataRow)row;
                    return dataRow[m_column.ColumnName];
                }
                else if ((null == row) || (row is NotFoundValue))
	            {
                    // Bool columns get false when no row is found, so they never receive null or a
                    // NotFoundValue.
                    if (typeof(bool) == PropertyType)
                        return false;
	            }
                // Reached when the path gave null or a NotFoundValue for a non-bool column, or any
                // other non-DataRow object, which is returned unchanged.
                return row;

            } catch (DataException)
            {
                // A DataException while resolving the row or reading the column becomes
                // DBNull.Value.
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
