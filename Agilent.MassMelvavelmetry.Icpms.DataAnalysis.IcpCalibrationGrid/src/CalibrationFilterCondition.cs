/*
 * Grid row filter for the calibration band that keeps only the rows of the calibration currently
 * selected in the grid's data navigator. The grid calls MeetsCriteria for each row. Each guard
 * rejects the row, and an exception while reading the row also rejects it, so a failed check hides
 * the row rather than breaking filtering.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Schema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class CalibrationFilterCondition : FilterCondition
	{
		CalibrationGridControl m_grid;

		/// <summary>
		/// Built with an unnamed column and the Custom operator, so the result comes from the
		/// overridden MeetsCriteria rather than from a column comparison.
		/// </summary>
		internal CalibrationFilterCondition(CalibrationGridControl grid)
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

			// Checked before any field is read, because the values of a deleted or detached row
			// can't be read.
			if (view.Row.RowState == DataRowState.Detached || view.Row.RowState == DataRowState.Deleted)
			{
				return false;
			}

			if (m_grid == null || m_grid.IsSuspending)
			{
				return false;
			}

			QuantitationDataSet.CalibrationRow calRow = view == null ? null : view.Row as QuantitationDataSet.CalibrationRow;
			if (calRow == null)
			{
				return false;
			}

			try
			{
				if (calRow.IsCalibrationIDNull())
				{
					return false;
				}

				if (IsCalibrationMatched(m_grid.DataNavigator, calRow.BatchID, calRow.CompoundID, calRow.CalibrationID))
				{
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// A row matches only when all three IDs equal the navigator's current batch, compound and
		/// calibration. For example, batch 1, compound 5, calibration 2 against a navigator at
		/// 1/5/3 gives false.
		/// </summary>
		internal static bool IsCalibrationMatched(DataNavigator navigator, short batchID, short compoundID, short calibrationID)
		{
			return (navigator.BatchId == batchID && navigator.CompoundId == compoundID && navigator.CalibrationID == calibrationID);
		}
	}
}
