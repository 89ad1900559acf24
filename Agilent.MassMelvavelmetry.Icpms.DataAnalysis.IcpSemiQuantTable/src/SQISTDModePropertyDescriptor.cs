/*
 * Shows the session-wide ISTD mode in the ISTD global band. GetValue does not look at the
 * component. It returns the session's ISTDMode for the grid's presentation context, so every row
 * shows the same value. A DataException shows as DBNull, and SetValue throws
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
    /// ISTD Mode property definition
    /// </summary>
    class SQISTDModePropertyDescriptor : SemiQuantTablePropertyDescriptor
    {
        /// <summary>
        /// The ISTD global mode column name serves as both the descriptor name and ColumnName.
        /// </summary>
        internal static string ColName = SQISTDGlobal.SQISTDMode;
        /// <summary>
        /// Needed only to reach the presentation context that selects the session.
        /// </summary>
        SemiQuantTableGridControl m_grid;

        internal SQISTDModePropertyDescriptor(SemiQuantTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        internal override string BandName
        {
            // Band and group are keyed by the ISTD global table name, unlike the ISTD info
            // columns.
            get { return Consts.SQISTDGlobalTable; }
        }

        internal override string GroupName
        {
            get { return Consts.SQISTDGlobalTable; }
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
            // The mode is reported to the grid as a string.
            get { return typeof(string); }
        }

        public override object GetValue(object component)
        {
            try
            {
                // The value is fetched from the session on every read, so a change in the session
                // shows on the next repaint without touching any row.
                return SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context).ISTDMode;
            }
            catch (System.Data.DataException)
            {
                // A DataException while reading the mode shows as an empty cell.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }


        private object GetRow(DataRowView rowView)
        {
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
