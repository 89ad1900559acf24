/*
 * Shows the internal standard concentration for each row of the ISTD info table. GetValue reads
 * the row's ISTD atomic number and asks the session for the matching method ISTD, then returns its
 * Conc. A deleted, detached or non-ISTD-info row gives DBNull. A missing ISTD gives the marker
 * string "<MethodSqISTD NULL>", and a DataException gives DBNull. SetValue throws
 * NotSupportedException.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;
using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ISTD Concentration column property definition
    /// </summary>
    class SQISTDConcPropertyDescriptor : SemiQuantTablePropertyDescriptor
    {
        /// <summary>
        /// Serves as both the descriptor name and ColumnName, so the grid binds this property under
        /// the ISTD info concentration column name.
        /// </summary>
        internal static string ColName = SQISTDInfo.SQISTDConcentration;
        /// <summary>
        /// Used only to reach the presentation context for the session lookup.
        /// </summary>
        SemiQuantTableGridControl m_grid;

        internal SQISTDConcPropertyDescriptor(SemiQuantTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        internal override string BandName
        {
            // Band and group are keyed by the relation name between the ISTD global and ISTD info
            // tables, not by a table name.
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

        public override Type PropertyType
        {
            // The grid is told this property holds a double.
            get { return typeof(double); }
        }

        public override object GetValue(object component)
        {
            try
            {
                // GetRow gives null for deleted or detached rows, and the as-cast gives null for
                // any other row type. Either way the cell is DBNull.
                SQMethodDataSet.SQISTDInfoRow row = this.GetRow(component as DataRowView)
                    as SQMethodDataSet.SQISTDInfoRow;

                if (null == row)
                    return DBNull.Value;

                // The row supplies only the atomic number; the concentration is read from the
                // session's method ISTD.
                MethodSQISTD element = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context)
                    .GetMethodSQISTD(row.SQISTDAtomicNumber);

                if (null == element)
                    return "<MethodSqISTD NULL>";

                return element.Conc;
            }
            catch (System.Data.DataException)
            {
                // A DataException while reading shows as an empty cell.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        private object GetRow(DataRowView rowView)
        {
            // rowView must not be null. A null throws NullReferenceException, which GetValue does
            // not catch.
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
