using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid column showing the caption of each outlier check as stored in the row; never editable.
    /// </summary>
    internal class OutlierTypePropertyDescriptor : OutlierPropertyDescriptorBase
    {
        private DataColumn m_column; 
        internal static readonly string GroupKey = "OutlierType";

        /// <summary>
        /// Construct OutlierTypePropertyDescriptor
        /// </summary>
        /// <param name="column">Attached data column</param>
        internal OutlierTypePropertyDescriptor(DataColumn column)
            : base(column.ColumnName, null)
        {
            m_column = column;
        }

        /// <summary>
        /// The name of the band (only for grid property descriptors).
        /// </summary>
        internal override string BandName
        {
            get { return FQSchema.FQOutlier.FQOutlierTableName; }
        }

        /// <summary>
        /// Gets the group name of the property.
        /// </summary>
        internal override string GroupName
        {
            get { return GroupKey; }
        }

        /// <summary>
        /// Gets the grouping caption of the property.
        /// </summary>
        internal override string GroupCaption
        {
            // An empty caption means the type column's group shows no header text.
            get { return String.Empty;  }
        }

        /// <summary>
        /// Gets the name of the column in the grid.
        /// </summary>
        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        /// <summary>
        /// Gets a value indicating whether this property descriptor is read only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }

        /// <summary>
        /// Gets the data type of this descriptor.
        /// </summary>
        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        /// <summary>
        /// Returns the value of the attached column in the row.
        /// </summary>
        /// <param name="component">Source of value.</param>
        /// <returns>Value of a specific attribute.</returns>
        public override object GetValue(object component)
        {
            try
            {
                object obj = GetRow(component as DataRowView);
                // A live row returns the stored caption; a deleted or detached row falls through
                // with null.
                if ( obj is DataRow)
                {
                    DataRow row = (DataRow)obj ;
                    return row[m_column.ColumnName];
                }
                else if ( obj ==null || obj is NotFoundValue)
                {
                    // Boolean columns show false instead of an empty cell when there is no row.
                    if ( typeof(bool) == PropertyType )
                    {
                        return false;
                    }
                }
                return obj;
            }
            catch(DataException  )
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Sets a value of a specific attribute of a component.
        /// </summary>
        /// <param name="component">Where value should be stored.</param>
        /// <param name="value">What value should be stored.</param>
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the DataRow within a DataRowView if it exists, unless the row does not
        /// exist.
        /// </summary>
        /// <param name="rowView">A DataRowView.</param>
        /// <returns>A DataRow or null if the row does not exist.</returns>
        private object GetRow(DataRowView rowView)
        {
            // Is the DataRow deleted?
            DataRow row = rowView.Row;
            if (DataRowState.Deleted == row.RowState ||
                DataRowState.Detached == row.RowState)
            {
                return null;
            }

            return row;
        }


        /// <summary>
        /// Determines a value indicating whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>Not implemented.</returns>
        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Resets the value for the component (the associated IMemberAttributes) to the default value.
        /// </summary>
        /// <param name="component">The component (the associated IMemberAttributes) with the value to reset to the default value.</param>
        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gets the type of the component this property is affixed to.
        /// </summary>
        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
 
        /// <summary>
        /// Determines a value indicating whether a value change should be persisted.
        /// </summary>
        /// <param name="component">The component (the associated IMemberAttributes) with the value to be persisted if changed.</param>
        /// <returns>A value indicating whether the value should be persisted.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override bool IsEditableCell(UltraGridCell  cell)
        {
            return false;
        }
    }
}
