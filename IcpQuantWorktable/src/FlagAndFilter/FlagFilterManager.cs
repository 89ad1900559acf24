/*
 * Keeps an ordered list of flag filters and decides whether a grid cell, a sample summary or a
 * sample row is flagged or filtered by outlier rules. Initialize rebuilds the list from the
 * outliers defined on the quantitation data set. FlagMatch checks one cell against the enabled
 * filters for its relation and column, setting its colours and gathering messages. SummaryMatch
 * and SampleFilterMatch go through a batch row's chosen target compounds, their primary peaks,
 * related compound rows and peak qualifiers. Dispose writes each filter's Enabled state to the
 * worktable configuration, then sets the list to null, so later calls that read the list fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter {
  public sealed class FlagFilterManager : IDisposable {
    /// <summary>
    /// Filters in insertion order; every matching loop scans them in this order, so the order
    /// decides which filter's Match sets a cell's colours first.
    /// </summary>
    List<IFlagFilter> m_list;
    bool m_flag = true;
    /// <summary>
    /// Flag and Filter are stored for callers only; of these three settings, only m_filterType is
    /// read inside this class, by SampleFilterMatch.
    /// </summary>
    bool m_filter = false;
    OutlierFilterType m_filterType;
    public FlagFilterManager () {
      m_list = new List<IFlagFilter> ();
    }
    /// <summary>
    /// The finalizer passes false, so the configuration is not written and the list is left alone.
    /// </summary>
    ~FlagFilterManager () {
      Dispose (false);
    }
    public void Dispose () {
      Dispose (true);

      GC.SuppressFinalize (this);
    }
    /// <summary>
    /// Runs only on an explicit Dispose. Because m_list is nulled afterwards, a second Dispose does
    /// nothing.
    /// </summary>
    void Dispose (bool disposing) {
      if (disposing && m_list != null) {
        foreach (IFlagFilter ff in m_list) {
          WorktableConfiguration.SetOutlierEnabled (ff.Name, ff.Enabled);
        }
        m_list.Clear ();
        m_list = null;
      }
    }
    public bool Flag {
      set { m_flag = value; }
      get { return m_flag; }
    }
    public bool Filter {
      set { m_filter = value; }
      get { return m_filter; }
    }
    public OutlierFilterType FilterType {
      set { m_filterType = value; }
      get { return m_filterType; }
    }
    #region editing
    public void BeginEdit () {
    }
    /// <summary>
    /// Raises Changed with this manager as sender; it does not check that BeginEdit was called
    /// first.
    /// </summary>
    public void EndEdit () {
      if (m_changed != null) {
        m_changed (this, EventArgs.Empty);
      }
    }
    EventHandler m_changed;
    public event EventHandler Changed {
      add { m_changed += value; }
      remove { m_changed -= value; }
    }
    #endregion
    #region props
    public int Count {
      get { return m_list.Count; }
    }
    public IFlagFilter this [int index] {
      get { return m_list[index]; }
    }
    #endregion
    #region methods
    public void Add (IFlagFilter ff) {
      m_list.Add (ff);
    }
    public void RemoveAt (int index) {
      // Filters created by Initialize are OutlierFlagFilter instances and cannot be removed; an
      // index out of range throws from the list.
      if (m_list[index] is OutlierFlagFilter) {
        throw new ApplicationException ("Cannot remove system flagfilter");
      }
      m_list.RemoveAt (index);
    }
    public void Initialize (PresentationState state) {
      // Clearing first means a repeated Initialize does not duplicate filters, but it also drops
      // any filters added earlier through Add.
      m_list.Clear ();
      // get the outliers
      //
      IcpOutlierDetector detector = IcpOutlierDetector.GetInstance (
        state.Context.QuantitationDataSet);
      Dictionary<OutlierColumns,
        IOutlier> outliers = detector.GetDefinedOutliers ();
      // add the filters
      //
      foreach (IOutlier io in outliers.Values) {
        // Only outlier types that the worktable configuration accepts become filters; the others
        // are skipped.
        if (WorktableConfiguration.IsFQOutlier (io.OutlierType)) {
          OutlierFlagFilter ff = new OutlierFlagFilter ();
          ff.Initialize (io);
          m_list.Add (ff);
        }
      }
    }
    /// <summary>
    /// Three passes, tried in order: the CPSRSD column, the FinalAverageConcWrapper column, then a
    /// general column match. The first pass that finds an applicable filter decides the result.
    /// Returns true if any applicable filter matched. The first match sets the colours through
    /// Match. A second match replaces them with the shared OutlierFlagFilter colours. When messages
    /// is null the pass stops at that second match; otherwise it goes on to gather every message.
    /// </summary>
    public bool FlagMatch (string relation, string column,
      DataRow row, ref System.Drawing.Color backColor,
      ref System.Drawing.Color foreColor,
      StringBuilder messages) {
      if (row == null) {
        return false;
      }
      // ISTD peak cells are matched against the same filters as target compound peak cells.
      if (Peak.RelationISTDCompoundPeak == relation) {
        relation = SchemaConsts.RelationFkTargetCompoundPeak;
      }

      // Only ever 0 or 1. It is still 0 when each pass starts, because an earlier pass that
      // matched has already returned.
      int nCriterion = 0;
      bool cpsrsd = false;

      foreach (IFlagFilter ff in m_list) {
        if (ff.Enabled) { // only match criterion fullfilled
          // A CPSRSD cell is judged by filters defined on the CPSSD column of the same relation.
          if (ff.RelationName == relation && column == "CPSRSD" &&
            ff.ColumnName.Equals (TargetCompound.CPSSD)) {
            cpsrsd = true;

            if (ff.Match (
              row, OutlierFilterType.Flag,
              ref backColor, ref foreColor)) {
              AppendMessage (messages, ff, row);

              if (nCriterion > 0) { // more than 1
                backColor = OutlierFlagFilter.s_backColor;
                foreColor = OutlierFlagFilter.s_foreColor;

                if (messages != null) {
                  continue;
                } else {
                  break;
                }
              } else {
                nCriterion = 1;
              }
            }
          }
        }
      }

      // Once an enabled CPSSD filter applies, its result is final even when it did not match. The
      // later passes never run for that cell.
      if (cpsrsd) {
        return nCriterion > 0;
      }

      bool nswamping = false;
      foreach (IFlagFilter ff in m_list) {
        if (ff.Enabled) { // only match criterion fullfilled
          // A FinalAverageConcWrapper cell matches filters on that column, whether they belong to
          // the target compound peak relation or to the cell's own relation.
          if ((ff.RelationName == SchemaConsts.RelationFkTargetCompoundPeak &&
               ff.ColumnName.Equals ("FinalAverageConcWrapper") &&
               column == "FinalAverageConcWrapper") ||
              (ff.RelationName == relation &&
               ff.ColumnName.Equals ("FinalAverageConcWrapper") &&
               column == "FinalAverageConcWrapper")) {
            nswamping = true;
            if (ff.Match (row, OutlierFilterType.Flag,
                ref backColor, ref foreColor)) {
              AppendMessage (messages, ff, row);
              if (nCriterion > 0) {
                backColor = OutlierFlagFilter.s_backColor;
                foreColor = OutlierFlagFilter.s_foreColor;
                if (messages != null) {
                  continue;
                } else {
                  break;
                }
              } else {
                nCriterion = 1;
              }
            }
          }
        }
      }

      if (nswamping) {
        return nCriterion > 0;
      }

      foreach (IFlagFilter ff in m_list) {
        if (ff.Enabled) { // only match criterion fullfilled
          // General case: the filter's column equals the cell's column, and its relation is the
          // cell's relation or the target compound peak relation. Example: two such filters both
          // match with messages null. The first sets the colours and nCriterion becomes 1. The
          // second gets the shared colours and the loop breaks, returning true.
          if ((ff.RelationName == relation &&
               ff.ColumnName.Equals (column)) ||
              (ff.RelationName == SchemaConsts.RelationFkTargetCompoundPeak &&
               ff.ColumnName.Equals (column))) {
            if (ff.Match (row, OutlierFilterType.Flag,
              ref backColor, ref foreColor)) {
              AppendMessage (messages, ff, row);
              if (nCriterion > 0) {
                backColor = OutlierFlagFilter.s_backColor;
                foreColor = OutlierFlagFilter.s_foreColor;
                if (messages != null) {
                  continue;
                } else {
                  break;
                }
              } else {
                nCriterion = 1;
              }
            }
          }
        }
      }

      return nCriterion > 0;
    }
    /// <summary>
    /// Returns false only when no builder is given; callers use this to stop at the first hit.
    /// Empty or null messages are skipped but still return true. Messages are separated by line
    /// breaks.
    /// </summary>
    static bool AppendMessage (StringBuilder builder,
      IFlagFilter ff, DataRow row) {
      if (builder == null) {
        return false;
      }

      string message = ff.GetMessage (row);
      if (message != null && message.Length > 0) {
        if (builder.Length > 0) {
          builder.AppendLine ();
        }

        builder.Append (message);
      }

      return true;
    }
    /// <summary>
    /// An empty key array includes no compound, so the sample cannot match.
    /// </summary>
    bool Matches (CompoundKey[] keys,
      QuantitationDataSet.TargetCompoundRow row) {
      for (int i = 0; i < keys.Length; i++) {
        if (keys[i].Matches (row)) {
          return true;
        }
      }
      return false;
    }
    public bool SummaryMatch (QuantitationDataSet.BatchRow sampleRow,
      CompoundKey[] compoundKeys, StringBuilder messages) {
      // The summary always tests in Flag mode and gathers messages, so every matching filter is
      // reported.
      return SampleMatch (sampleRow, compoundKeys, OutlierFilterType.Flag, messages);
    }
    public bool SampleFilterMatch (QuantitationDataSet.BatchRow sampleRow, CompoundKey[] compoundKeys) {
      // InverseFilter negates a Flag test, so a sample passes only when none of its chosen
      // compounds is flagged. Other types go straight to the filters.
      if (OutlierFilterType.InverseFilter == m_filterType) {
        return !SampleMatch (sampleRow, compoundKeys, OutlierFilterType.Flag, null);
      } else {
        return SampleMatch (sampleRow, compoundKeys, m_filterType, null);
      }
    }
    /// <summary>
    /// For each chosen compound, each enabled filter is sent to a check based on its relation.
    /// Filters on other relations are ignored. With messages null the first hit returns at once;
    /// otherwise every match is gathered and passed collects the result.
    /// </summary>
    bool SampleMatch (QuantitationDataSet.BatchRow sampleRow,
      CompoundKey[] compoundKeys, OutlierFilterType type, StringBuilder messages) {
      bool passed = false;

      foreach (QuantitationDataSet.TargetCompoundRow compoundRow
               in sampleRow.GetTargetCompoundRows ()) {
        // only include specified target compounds
        //
        if (!Matches (compoundKeys, compoundRow)) {
          continue;
        }

        foreach (IFlagFilter ff in m_list) {
          if (!ff.Enabled) {
            continue;
          }

          if (SchemaConsts.RelationFkBatchTargetCompound == ff.RelationName) {
            if (CompoundMatch (compoundRow, ff, type, messages)) {
              if (messages == null) {
                 return true;
              }

              passed = true;
            }            
          } else if (SchemaConsts.RelationFkTargetCompoundPeak == ff.RelationName) {
            // FinalAverageConcWrapper filters belong to the peak relation but are checked against
            // the compound row itself.
            if (ff.ColumnName.Equals ("FinalAverageConcWrapper")) {
              if (CompoundMatch (compoundRow, ff, type, messages)) {
                if (messages == null) {
                  return true;
                }
                passed = true;
              }               
            }
            else if (PeakMatch (compoundRow, ff, type, messages)) {
              if (messages == null) {
                return true;
              }

              passed = true;
            }            
          } else if (SchemaConsts.RelationFkTargetQualifierPeakQualifier == ff.RelationName) {
            if (PeakQualifierMatch (compoundRow, ff, type, messages)) {
              if (messages == null) {
                return true;
              }

              passed = true;
            }            
          }
        }
      }

      return passed;
    }
    /// <summary>
    /// Colours here are local and discarded; only the match result and the message are used.
    /// </summary>
    static bool CompoundMatch (QuantitationDataSet.TargetCompoundRow compoundRow,
      IFlagFilter filter, OutlierFilterType type, StringBuilder messages) {

      System.Drawing.Color backColor = System.Drawing.Color.Empty;
      System.Drawing.Color foreColor = System.Drawing.Color.Empty;

      bool passed = false;
      // check target compound
      //
      if (filter.Match (compoundRow, type, ref backColor, ref foreColor)) {
        passed = true;

        if (!AppendMessage (messages, filter, compoundRow)) {
          return true;
        }
      }

      return passed;
    }
    /// <summary>
    /// Checks the compound's own primary peak, then the primary peak of each compound row returned
    /// by GetTargetCompoundRows. It stops early only when no messages are gathered.
    /// </summary>
    static bool PeakMatch (
      QuantitationDataSet.TargetCompoundRow compoundRow, IFlagFilter filter,
      OutlierFilterType type, StringBuilder messages) {
      bool passed = false;
      // check target compound
      //
      if (_PeakMatch (compoundRow, filter, type, messages)) {
        passed = true;

        if (messages == null) {
          return true;
        }
      }
      // check ISTD
      //
      foreach (
        QuantitationDataSet.TargetCompoundRow ccr in
          compoundRow.GetTargetCompoundRows ()) {
        if (_PeakMatch (ccr, filter, type, messages)) {
          passed = true;

          if (messages == null) {
            return true;
          }
        }
      }

      return passed;
    }
    static bool _PeakMatch (
      QuantitationDataSet.TargetCompoundRow compoundRow,
      IFlagFilter filter, OutlierFilterType type, StringBuilder messages) {
      // With no primary hit there is no peak row to test.
      if (compoundRow.IsPrimaryHitPeakIDNull ()) {
        return false;
      }
      // The peak is found by its four-part key (batch, sample, compound and primary hit peak ID)
      // in the typed data set that owns the compound row.
      QuantitationDataSet.PeakRow peakRow =
        ((QuantitationDataSet)compoundRow.Table.DataSet)
          .Peak.FindByBatchIDSampleIDCompoundIDPeakID (
          compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID,
          compoundRow.PrimaryHitPeakID);

      if (peakRow == null) {
        return false;
      }

      System.Drawing.Color backColor = System.Drawing.Color.Empty;
      System.Drawing.Color foreColor = System.Drawing.Color.Empty;

      if (filter.Match (peakRow, type,
        ref backColor, ref foreColor)) {
        // The append result is ignored because a match returns true either way.
        AppendMessage (messages, filter, peakRow);
        return true;
      }

      return false;
    }
    static bool PeakQualifierMatch (
      QuantitationDataSet.TargetCompoundRow compoundRow,
      IFlagFilter filter, OutlierFilterType type, StringBuilder messages) {
      bool passed = false;
      // check target compound
      //
      if (_PeakQualifierMatch (compoundRow, filter, type, messages)) {
        passed = true;

        if (messages == null) {
          return true;
        }
      }
      // check ISTD
      //
      foreach (
        QuantitationDataSet.TargetCompoundRow ccr in
          compoundRow.GetTargetCompoundRows ()) {
        if (_PeakQualifierMatch (ccr, filter, type, messages)) {
          passed = true;

          if (messages == null) {
            return true;
          }
        }
      }

      return passed;
    }
    /// <summary>
    /// Tests every peak qualifier row under every target qualifier of the compound. It returns at
    /// the first hit when no message builder is given. The colour variables are shared across rows
    /// and then discarded.
    /// </summary>
    static bool _PeakQualifierMatch (
      QuantitationDataSet.TargetCompoundRow compoundRow,
      IFlagFilter filter, OutlierFilterType type, StringBuilder messages) {
      bool passed = false;

      System.Drawing.Color backColor = System.Drawing.Color.Empty;
      System.Drawing.Color foreColor = System.Drawing.Color.Empty;

      foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in
               compoundRow.GetTargetQualifierRows ()) {
        foreach (QuantitationDataSet.PeakQualifierRow peakRow in
                 qualifierRow.GetPeakQualifierRows ()) {
          if (filter.Match (peakRow, type,
            ref backColor, ref foreColor)) {
            passed = true;

            if (!AppendMessage (messages, filter, peakRow)) {
              return true;
            }
          }
        }
      }

      return passed;
    }

    #endregion // methods
  }
}
