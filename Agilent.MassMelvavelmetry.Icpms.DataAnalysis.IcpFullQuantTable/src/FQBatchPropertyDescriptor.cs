/*
 * Exposes one column of a data row as a bindable grid property, where the row is picked per grid
 * row by an FQRowPath rather than being the bound row itself. The row path resolves a DataRowView
 * to a DataRow, to null or to a marker object, and this descriptor reads or writes the column only
 * when a real DataRow comes back. Its Name joins the row path name and the column name, so the
 * same column under different row paths gives distinct property names.
 */
#region Using directives
using System; 
using System.Text;
using System.Data;
using System.ComponentModel;
#endregion

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{

    /// <summary>
    /// FQBatchPropertyDescriptor
    /// </summary>
    internal class FQBatchPropertyDescriptor: FullQuantTablePropertyDescriptor
    {
        private FQRowPath m_rowPath;
        private DataColumn m_column;
        private string m_name;

        internal FQBatchPropertyDescriptor(FQRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;

            // The name is the row path prefix, an underscore, then the column name: a path named
            // "Calibration_L1" with column "Conc" gives "Calibration_L1_Conc", while a path with
            // an empty RowPathName gives just "Conc".
            StringBuilder builder = new StringBuilder(m_rowPath.RowPathName);
            // An empty prefix skips the underscore, so no name starts with a stray "_".
            if (0 < builder.Length)
            {
                builder.Append('_');
            }
            builder.Append(m_column.ColumnName);
            m_name = builder.ToString();
        }

        internal FQRowPath RowPath
        {
            get { return m_rowPath; }
        }
        
        internal override string BandName
        {
            get {return m_rowPath.BandName;}
        }
        internal override string ColumnName { get { return m_column.ColumnName; } }
        internal override string GroupName { get { return m_rowPath.GroupName; } }
        internal override string GroupCaption { get { return m_rowPath.GroupCaption; } }

        /// <summary>
        /// Returns null whenever the row path gives anything other than a DataRow, such as null or
        /// a not-found or duplicated marker.
        /// </summary>
        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }
        #region PropertyDescriptor overrides

        #region To be overrided
        public override string Name { get { return m_name; } }
        public override Type ComponentType { get { throw new NotImplementedException(); } }

        /// <summary>
        /// The type and read-only flag both follow the underlying DataColumn, so the grid edits
        /// each property as that column allows.
        /// </summary>
        public override Type PropertyType { get { return m_column.DataType; } }
        public override bool IsReadOnly { get { return m_column.ReadOnly; } }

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
                object result = m_rowPath.GetRow(component as DataRowView);

                if (result is DataRow)
                {
                    DataRow row = (DataRow)result;
                    return row[m_column.ColumnName];
                }

                // When there is no row or no match, a bool column reads as false so it shows as
                // unchecked; any other result, including a duplicated marker, is returned
                // unchanged.
                if (result == null || result is Grid.NotFoundValue)
                {
                    if (typeof(bool) == PropertyType)  
                    {
                        return false;
                    }
                }

                return result;
            }
            catch (DataException)
            {
                // A DataException from the row indexer, for example reading a deleted row, is
                // turned into DBNull rather than passed to the grid.
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Writes only when the row path resolves to a DataRow; null and marker results make the
        /// call do nothing.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            object result = m_rowPath.GetRow(component as DataRowView);

            if (result is DataRow)
            {
                DataRow row = (DataRow)result;
                row[m_column.ColumnName] = value;
            }
           
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }
        #endregion

        #endregion
    }
}
