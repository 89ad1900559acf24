/*
 * Four custom grid row filters built on FilterCondition with an unnamed placeholder column and the
 * Custom operator, so the grid asks their MeetsCriteria override about each row instead of
 * comparing a column value. Each filter takes the row's ListObject as a DataRowView and casts its
 * Row to a typed QuantitationDataSet row, and it rejects any row that fails either step. The
 * sample filter keeps a sorted list of sample types to show. The compound filter passes the
 * decision to the grid's DataNavigator, the data file filter hides batch rows without a data file
 * name, and the IR filter keeps compounds whose IR used flag is set.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl {
  /// <summary>
  /// used to filter sample display by sample tupe.
  /// </summary>
  internal class SampleFilterCondition : FilterCondition {
    private IrGridControl m_control;
    /// <summary>
    /// Sample types to show when DisplayAllSampleTypes is false. The list must stay in ascending
    /// order because every lookup uses BinarySearch.
    /// </summary>
    private List<string> m_displaySampleTypes;
    /// <summary>
    /// Starts as true, so a new filter passes every batch row until the caller turns it off.
    /// </summary>
    private bool m_displayAllSampleTypes = true;

    internal SampleFilterCondition(IrGridControl control)
      : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null) {
      m_control = control;
      m_displaySampleTypes = new List<string>();
      m_displaySampleTypes.Sort();
    }

    /// <summary>
    /// If true, all sample types specified in <see cref="SampleType"/>
    /// will be displayed.
    /// </summary>
    internal bool DisplayAllSampleTypes {
      get { return m_displayAllSampleTypes; }
      set { m_displayAllSampleTypes = value; }
    }

    internal string[] GetDisplaySampleTypes() {
      return m_displaySampleTypes.ToArray();
    }

    internal bool GetDisplaySampleType(string sampleType) {
      // BinarySearch returns a non-negative index on a hit and a negative value on a miss, so this
      // is true only for listed types.
      return 0 <= m_displaySampleTypes.BinarySearch(sampleType);
    }

    internal void SetDisplaySampleType(string sampleType, bool display) {
      if (display) {
        // A type that is already listed is not added again. After an add the whole list is
        // re-sorted so later BinarySearch calls stay valid; for example, adding "Blank" to
        // {"Cal","Sample"} gives {"Blank","Cal","Sample"}.
        if (0 > m_displaySampleTypes.BinarySearch(sampleType)) {
          m_displaySampleTypes.Add(sampleType);
          m_displaySampleTypes.Sort();
        }
      } else {
        // Removing an item keeps the remaining order, so no re-sort is needed. An unlisted type is
        // ignored.
        int index = m_displaySampleTypes.BinarySearch(sampleType);
        if (0 <= index) m_displaySampleTypes.RemoveAt(index);
      }
    }

    public override bool MeetsCriteria(UltraGridRow row) {
      DataRowView rowView = row.ListObject as DataRowView;
      if (null == rowView) return false;

      // get sample type
      QuantitationDataSet.BatchRow batchRow = rowView.Row as QuantitationDataSet.BatchRow;
      if (null == batchRow) return false;
      // When all types are shown the type check is skipped, but the row must still be a batch row.
      if (!m_displayAllSampleTypes) {
        // A null sample type is searched as null. The default comparer orders null first, so such
        // a row passes only if a null entry was added.
        string sampleType = batchRow.IsSampleTypeNull() ? null : batchRow.SampleType;
        if (0 > m_displaySampleTypes.BinarySearch(sampleType)) {
          return false;
        }
      }

      // display img
      return true;
    }
  }

  /// <summary>
  /// Filter for target compounds
  /// </summary>
  internal class CompoundFilterCondition : FilterCondition {
    private IrGridControl m_grid;

    internal CompoundFilterCondition(IrGridControl grid)
      : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null) {
      m_grid = grid;
    }

    public override bool MeetsCriteria(UltraGridRow row) {
      // require row with compound
      DataRowView dataView = (null != row) ? row.ListObject as DataRowView : null;
      QuantitationDataSet.TargetCompoundRow compoundRow = (null != dataView) 
        ? (dataView.Row as QuantitationDataSet.TargetCompoundRow) : null;
      // A null grid row, or a row that is not a target compound row, is hidden.
      if (null == compoundRow) return false;

      // filter by single compound
      if (m_grid.SingleCompoundView) return (m_grid.DataNavigator.CompoundKey.Matches(compoundRow));
      // Outside single compound view, rows pass when they match the navigator's tune step filter.
      // In single compound view, only the navigator's compound key decides.
      return m_grid.DataNavigator.TuneStepFilter.Matches(compoundRow);
    }
  }
  /// <summary>
  /// Filter for data file
  /// </summary>
  internal class DataFileFilter : FilterCondition {
    private IrGridControl m_grid;
    internal DataFileFilter(IrGridControl grid)
      : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null) {
      m_grid = grid;
    }

    public override bool MeetsCriteria(UltraGridRow row) {
      DataRowView rowView = row.ListObject as DataRowView;
      if (null == rowView) return false;

      // get batch row
      QuantitationDataSet.BatchRow batchRow = rowView.Row as QuantitationDataSet.BatchRow;
      if (null == batchRow) return false;
      // Batch rows with a null data file name are hidden; every other batch row passes.
      if (batchRow.IsDataFileNameNull()) {
        return false;
      }
      return true;
    }
  }

  /// <summary>
  /// Filter for target compounds with IR, if IR calculation is NA, IRUsedFlag will be False.
  /// </summary>
  internal class IrUsedFlagFilterCondition : FilterCondition {
    private IrGridControl m_grid;

    internal IrUsedFlagFilterCondition(IrGridControl grid)
      : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null) {
      m_grid = grid;
    }

    public override bool MeetsCriteria(UltraGridRow row) {
      // require row with compound
      DataRowView dataView = (null != row) ? row.ListObject as DataRowView : null;
      QuantitationDataSet.TargetCompoundRow compoundRow = (null != dataView) 
        ? (dataView.Row as QuantitationDataSet.TargetCompoundRow) : null;
      if (null == compoundRow) return false;

      // require IR used flag
      if ((!compoundRow.IsIRUsedFlagNull()) && compoundRow.IRUsedFlag) return true;
      // A null IRUsedFlag counts as false, so only compounds whose flag is explicitly true are
      // shown.
      return false;
    }
  }
}
