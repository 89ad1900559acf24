/*
 * Hides QC grid rows on demand. The condition decides each row by reading the owning grid's
 * ShowISTDRow flag every time it is evaluated, so toggling that flag takes effect when the grid
 * re-evaluates its filters.
 */
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class QCConfigRowFilterCondition : FilterCondition
    {
        QCConfigGridControl m_grid;
        /// <summary>
        /// The result comes entirely from the MeetsCriteria override, not from a comparison against
        /// the column passed to the base constructor.
        /// </summary>
        internal QCConfigRowFilterCondition(QCConfigGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            if (row == null) return false;
            var rowView = row.ListObject as System.Data.DataRowView;
            var sample = rowView != null ? rowView.Row as QCConfigDataSet.QCSampleRow : null;

            // Rows that are null or not bound to a QCSampleRow are always excluded.
            if (sample == null) return false;

            // When ISTD rows are hidden, a row with a null ISTDFlag is hidden as well.
            if (!m_grid.ShowISTDRow)
                if (sample.IsISTDFlagNull() || sample.ISTDFlag)
                    return false;

            return true;
        }
    }
}
