/*
 * Filters grid rows so that a peak row passes only when it belongs to the compound currently
 * selected in the grid's data navigator. It is built as a custom-operator condition on an unnamed
 * column.
 */
using Infragistics.Win.UltraWinGrid;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakListFilterCondition : FilterCondition
    {
        #region "Constructor / Destructor"
        private IntegrationTableGridControl m_grid = null;

        internal PeakListFilterCondition(IntegrationTableGridControl grid)
            : base(new UltraGridColumn(""),
                FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Null rows, list objects that are not DataRowView and rows that are not peak rows all
        /// fail. A peak passes only when its CompoundID equals the navigator's CompoundID.
        /// </summary>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowView = row != null ? row.ListObject as DataRowView : null;
            QuantitationDataSet.PeakRow peak = rowView != null ? rowView.Row as QuantitationDataSet.PeakRow : null;

            if (peak == null)
            {
                return false;
            }

            //Only record the data of this compound
            if (m_grid.DataNavigator.CompoundID == peak.CompoundID)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
