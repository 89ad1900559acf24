/*
 * Shows the concentration unit of the internal standard for each row of the ISTD info table. It
 * resolves the row the same way as the concentration column. It skips deleted or detached rows,
 * looks up the session's method ISTD by the row's ISTD atomic number, and returns that ISTD's
 * Unit. A missing ISTD yields the text "<MethodSqISTD NULL>", and a bad row or a DataException
 * yields DBNull. SetValue throws NotSupportedException.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;
using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ISTD Concnetration Unit property definition
    /// </summary>
    class SQISTDConcUnitPropertyDescriptor :SemiQuantTablePropertyDescriptor
    {
        /// <summary>
        /// Used as both the descriptor name and ColumnName, binding the property to the ISTD info
        /// unit column name.
        /// </summary>
        private static string ColName = SQISTDInfo.SQISTDUnit;
        /// <summary>
        /// Held only to reach the grid's presentation context for the session lookup.
        /// </summary>
        SemiQuantTableGridControl m_grid;

        internal SQISTDConcUnitPropertyDescriptor(SemiQuantTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        internal override string BandName
        {
            // Uses the same relation-name key as the concentration column, so both appear in one
            // band and group.
            get { return Consts.RelationFkSQISTDGlobalSQISTDInfo; }
        }

        internal override string GroupName
        {
            get { return Consts.RelationFkSQISTDGlobalSQISTDInfo; }
        }

        internal override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(GroupName); }
        }
      
        internal override string ColumnName
        {
            get { return ColName; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override System.Type PropertyType
        {
            // Units are reported to the grid as strings.
            get { return typeof(string); }
        }

        public override object GetValue(object component)
        {
            try
            {
                // Both a deleted or detached row and a row that is not an ISTD info row end up
                // null here and show as DBNull.
                SQMethodDataSet.SQISTDInfoRow row = this.GetRow(component as DataRowView)
                    as SQMethodDataSet.SQISTDInfoRow;

                if (null == row)
                    return DBNull.Value;
                
                // The unit comes from the session's method ISTD, keyed by the row's atomic number,
                // not from a column of the row.
                MethodSQISTD element = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context)
                    .GetMethodSQISTD(row.SQISTDAtomicNumber);

                if (null == element)
                    return "<MethodSqISTD NULL>";

                return element.Unit;
            }
            catch (System.Data.DataException)
            {
                // A DataException becomes an empty cell.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }


        private object GetRow(DataRowView rowView)
        {
            // The caller must pass a non-null DataRowView, or this line throws
            // NullReferenceException outside the DataException handler.
            DataRow row = rowView.Row;

            if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState)
            {
                return null;
            }

            return row as object;
        }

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

    }
}
