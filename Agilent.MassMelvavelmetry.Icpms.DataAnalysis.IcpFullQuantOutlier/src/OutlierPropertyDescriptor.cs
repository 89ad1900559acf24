/*
 * Lets grid columns of the outlier table be described as PropertyDescriptors that know their band,
 * column, group and which cells are editable. IDPropertyDescriptor is the concrete form for a
 * single DataColumn: it reads the column's value from a DataRowView and refuses writes.
 * OutlierConvertException is a plain exception type for outlier conversion errors.
 */
using System;
using System.ComponentModel;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class OutlierConvertException : Exception
    {
        public OutlierConvertException()
        {
        }

        public OutlierConvertException(string error)
            : base(error)
        {
        }
    }
    
    /// <summary>
    /// FQOutlierDrawFilter casts every column's descriptor to this type and calls IsEditableCell to
    /// choose its styling.
    /// </summary>
    abstract class OutlierPropertyDescriptorBase : PropertyDescriptor
    {
        internal abstract string BandName
        {
            get;
        }

        internal abstract string ColumnName
        {
            get;
        }

        internal abstract string GroupName
        {
            get;
        }

        internal abstract string GroupCaption
        {
            get;
        }

        internal OutlierPropertyDescriptorBase(string name, Attribute[] attrs)
            : base(name, attrs)
        { }

        internal abstract bool IsEditableCell(UltraGridCell cell);
    }

    /// <summary>
    /// Read-only descriptor that exposes one DataColumn as a property of a DataRowView, with the
    /// outlier table as its band and group.
    /// </summary>
    class IDPropertyDescriptor : OutlierPropertyDescriptorBase
    {
        DataColumn m_column;

        internal IDPropertyDescriptor(DataColumn column)
            : base(column.ColumnName, null)
        {
            m_column = column;
        }

        internal override string BandName
        {
            get { return FQSchema.FQOutlier.FQOutlierTableName; }
        }

        internal override string GroupName
        {
            get { return FQSchema.FQOutlier.FQOutlierTableName; }
        }

        internal override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(FQSchema.FQOutlier.FQOutlierTableName); }
        }

        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        /// <summary>
        /// Reports the DataColumn's own ReadOnly flag, even though SetValue never accepts a value.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }


        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        /// <summary>
        /// Expects a DataRowView. A deleted or detached row yields null, and a DataException while
        /// reading yields DBNull.Value; otherwise the column's value in the current row is
        /// returned.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                object val = GetRow(component as DataRowView);
                if (val is DataRow)
                {
                    DataRow row = (DataRow)val;
                    return row[m_column.ColumnName];
                }
                return val;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        { 
            throw new NotSupportedException();
        }
   
        /// <summary>
        /// A deleted or detached DataRow has no current version to read, so null is returned
        /// instead of indexing it.
        /// </summary>
        private object GetRow(DataRowView rowView)
        {
            DataRow row = rowView.Row;
            if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState)
            {
                return null;
            }
            return row;
        }

        #region PropertyDescriptor abstract members
        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// No cell of this column is editable, so the draw filter gives its cells non-editable
        /// colors unless another rule makes an exception.
        /// </summary>
        internal override bool IsEditableCell(UltraGridCell cell)
        {
            return false;
        }
    }


}
