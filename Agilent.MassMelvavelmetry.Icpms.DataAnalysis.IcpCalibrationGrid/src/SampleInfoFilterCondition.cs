/*
 * Grid row filter for the sample info band. A row passes when it is a live DataRowView row, the
 * grid exists and is not suspending, and the navigator's presentation state has a batch. Unlike
 * the calibration filter it compares no IDs, so every live row shows whenever a batch is present.
 */
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class SampleInfoFilterCondition : FilterCondition
	{
		private SampleInfoGridControl m_grid;
		
		internal SampleInfoFilterCondition(SampleInfoGridControl grid)
			: base(new UltraGridColumn(string.Empty), FilterComparisionOperator.Custom, null)
		{
			m_grid = grid;
		}

		public override bool MeetsCriteria(Infragistics.Win.UltraWinGrid.UltraGridRow row)
		{
            if (null == row)
            {
                return false;
            }

            DataRowView view = row == null ? null : row.ListObject as DataRowView;

            if (view == null)
            {
                return false;
            }

            if (view.Row.RowState == DataRowState.Detached || view.Row.RowState == DataRowState.Deleted)
            {
                return false;
            }

            if (m_grid == null || m_grid.IsSuspending)
            {
                return false;
            }

            // With no batch, every row is hidden, even a valid one.
            if (!m_grid.DataNavigator.PresentationState.HasBatch)
            {
                return false;
            }
            
            return true;
		}
	}
}
