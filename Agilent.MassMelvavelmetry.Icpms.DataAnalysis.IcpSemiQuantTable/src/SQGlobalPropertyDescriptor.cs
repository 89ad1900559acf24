/*
 * Exposes one column of the batch table as a grid property for the global band. GetValue does not
 * use the row the grid passes in. It reads the named column of the session's batch-wide method
 * row, so every grid row shows that one row's values. If that row is deleted or detached, bool
 * columns show false and other columns show null. A DataException shows as DBNull, and SetValue
 * ignores every value.
 */
using System;
using System.Data;
using System.ComponentModel;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This class defines a semi-quant batch-table column for data-bound grid
    /// </summary>
    class SQGlobalPropertyDescriptor : SemiQuantTablePropertyDescriptor
    {
        /// <summary>
        /// Gives the property's type and read-only flag, and the column name used to index the
        /// batch row.
        /// </summary>
        DataColumn m_column;
        SemiQuantTableGridControl m_grid;

        internal SQGlobalPropertyDescriptor(SemiQuantTableGridControl grid, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_column = column;
            m_grid = grid;
        }

        internal override string BandName
        {
            // Band and group are both keyed by the batch table name.
            get { return MassSpecSchema.BatchTableName; }
        }

        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        internal override string GroupName
        {
            get { return MassSpecSchema.BatchTableName; }
        }

        internal override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(GroupName); }
        }

        private object GetRow(DataRowView rowView)
        {
            // The session is fetched on every call from the grid's presentation context, and the
            // rowView argument plays no part in the result.
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow row = MethodSetupSession.GetInstance(m_grid.PresentationState.Context).BatchWideMethodRow;

            // A deleted or detached batch row gives null, which GetValue turns into a default.
            if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState)
            {
                return null;
            }

            return row;
        }
        #region derived property

        // type of the component
        public override Type ComponentType
        {
            get { throw new System.NotImplementedException(); }
        }

        // column type
        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        // read/write access of the column
        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }

        // reset the value
        public override bool CanResetValue(object component)
        {
            throw new System.NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Get the value of a row cell
        /// </summary>
        /// <param name="component">Batch row of a MethodDataSet</param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            try
            {
                // component is the grid's row view, but GetRow always resolves to the batch-wide
                // row.
                object row = GetRow(component as DataRowView);

                if (row is DataRow)
                {
                    DataRow rowBatch = (DataRow)row;
                    // Indexes by column name. For example, the BatchID column returns that row's
                    // BatchID, and a DBNull cell comes back as DBNull.
                    return rowBatch[m_column.ColumnName];
                }
                else if (null == row || row is NotFoundValue)
                {
					// default values for column when applicable

					if (typeof(bool) == PropertyType)
					{
						// For example, with the batch row deleted, a bool column shows false
						// instead of an empty cell. Other types fall through and return null.
						return false;
					}
                }

                return row;
            }
            catch (System.Data.DataException)
            {
                // A DataException while reading shows as an empty cell.
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Set the value of a row
        /// <param name="component"> rowview</param>
        /// <param name="value">the value set </param>
        /// </summary>
        public override void SetValue(object component, object value)
        {
            // Edits are discarded; the batch row is never written through this descriptor.
            return;
        }

        public override void ResetValue(object component)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
