using System.Data;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Filter Condition for a data row. Using for AnalyteGlobal data row.
  /// </summary>
  class GlobalFilterCondition : FilterCondition
  {
    private AnalyteListTableGridControl m_grid;

    /// <summary>
    /// Constructor for GlobalFilterCondition. Using for AnalyteGlobal data row.
    /// </summary>
    /// <param name="grid">The analyte list table grid control </param>
    internal GlobalFilterCondition(AnalyteListTableGridControl grid) :
      base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
    {
      // Held here but not read by this condition.
      m_grid = grid;
    }

    /// <summary>
    /// User should overide this method to provide the custom filtering logic.
    /// </summary>
    /// <param name="row">The row to test for filtering condition goes here.</param>
    public override bool MeetsCriteria(UltraGridRow row)
    {
      // A null row, a list object that is not a DataRowView, or a row of another table type is
      // filtered out rather than thrown on.
      DataRowView dataRowView = row == null ? null : row.ListObject as DataRowView;
      QuantitationDataSet.TargetQualifierRow tempRow = dataRowView == null ? null : (dataRowView.Row as QuantitationDataSet.TargetQualifierRow);
      if (tempRow == null)
      {
        return false;
      }

      // The first row of the row's own table acts as the reference, so only rows sharing its
      // batch, sample, compound and qualifier pass; if the table's order changes, a different row
      // set shows.
      QuantitationDataSet.TargetQualifierRow filterRow = (tempRow.Table.Rows[0] as QuantitationDataSet.TargetQualifierRow);
      if (filterRow == null)
      {
        return false;
      }

      // All four keys must match; a row equal on three of them is still hidden.
      if (tempRow.BatchID == filterRow.BatchID &&
          tempRow.SampleID == filterRow.SampleID &&
          tempRow.CompoundID == filterRow.CompoundID &&
          tempRow.QualifierID == filterRow.QualifierID)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// Filter Condition for a data row. Using for AnalyteTargetCompound data row.
  /// </summary>
  class FQUsedFlagFilterCondition : FilterCondition
  {
    private AnalyteListTableGridControl m_grid;

    /// <summary>
    /// Constructor for FQUsedFlagFilterCondition. Using for AnalyteTargetCompound data row.
    /// </summary>
    /// <param name="grid">The analyte list table grid control </param>
    internal FQUsedFlagFilterCondition(AnalyteListTableGridControl grid) :
      base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
    {
      m_grid = grid;
    }

    /// <summary>
    /// User should overide this method to provide the custom filtering logic.
    /// </summary>
    /// <param name="row">The row to test for filtering condition goes here.</param>
    public override bool MeetsCriteria(UltraGridRow row)
    {
      DataRowView dataRowView = row == null ? null : row.ListObject as DataRowView;
      QuantitationDataSet.TargetCompoundRow tempRow = dataRowView == null ? null : (dataRowView.Row as QuantitationDataSet.TargetCompoundRow);
      if (tempRow == null)
      {
        return false;
      }

      // A null flag counts as unset, so the row is hidden instead of raising on a DBNull read.
      if (!tempRow.IsFQUsedFlagNull() && tempRow.FQUsedFlag == true)
      {
        return true;
      }

      return false;
    }
  }

  /// <summary>
  /// Filter Condition for a data row. Using for AnalytePeakList data row.
  /// </summary>
  class PeakListFilterCondition : FilterCondition
  {
    private AnalyteListTableGridControl m_grid;

    /// <summary>
    /// Constructor for PeakListFilterCondition. Using for AnalytePeakList data row.
    /// </summary>
    /// <param name="grid">The analyte list table grid control </param>
    internal PeakListFilterCondition(AnalyteListTableGridControl grid) :
      base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
    {
      m_grid = grid;
    }

    /// <summary>
    /// User should overide this method to provide the custom filtering logic.
    /// </summary>
    /// <param name="row">The row to test for filtering condition goes here.</param>
    public override bool MeetsCriteria(UltraGridRow row)
    {
      // Rows that are not peak rows never pass, whatever compound is highlighted.
      DataRowView dataRowView = row == null ? null : row.ListObject as DataRowView;
      QuantitationDataSet.PeakRow tempRow = dataRowView == null ? null : (dataRowView.Row as QuantitationDataSet.PeakRow);
      if (tempRow == null)
      {
        return false;
      }

      // Read from the grid on every test, so the grid must re-filter when the highlighted compound
      // changes or stale rows stay visible.
      if (m_grid.CurrentHightlightCompoundID == tempRow.CompoundID)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
  }// public class PeakListFilterCondition : FilterCondition
}
