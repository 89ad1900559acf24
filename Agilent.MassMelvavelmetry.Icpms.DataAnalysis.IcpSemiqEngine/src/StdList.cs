/*
 * Finds, for a given sample row, the latest standard of one sample type in a batch, judged by
 * process order or by acquisition time. The constructor selects the matching batch rows once,
 * sorted by ProcessOrder when specificOrder is set or by AcqDateTime otherwise, and caches their
 * IDs, times and orders in m_stdList. The lookup methods then scan that cache for the standard at
 * or before the sample. Ordering by process order is used only when it was requested and every
 * standard has a ProcessOrder, and -1 means no standard qualifies.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  internal class StdList
  {
    private const string CatBase = "StdList";
    private const string CatError = "[ERROR] " + CatBase;
    private const string CatInfo = "[INFO] " + CatBase;
    private const string CatVerbose = "[VERBOSE] " + CatBase;

    #region Private - Data Structures
    struct StdData
    {
      internal DateTime AcqDateTime;
      internal short SampleID;
      internal int ProcessOrder;
    }
    #endregion Private - Data Structures

    #region Private - Member Variables
    List<StdData> m_stdList;
    /// <summary>
    /// Standard rows in sorted order, exposed through StdRowArray.
    /// </summary>
    QuantitationDataSet.BatchRow[] m_samples;
    QuantitationDataSet m_dtset;
    short m_batchId;
    SampleType m_stdType;
    bool m_specificOrder;
    /// <summary>
    /// Set only by ProcessOrderChecker, which runs only when specificOrder is set and standards
    /// exist; otherwise it stays false and lookups fall back to acquisition time.
    /// </summary>
    bool m_canSpecificOrder;
    #endregion Private - Member Variables

    #region Internal Properties
    public QuantitationDataSet.BatchRow[] StdRowArray
    { 
      get { return m_samples; }
    }
    #endregion Internal Properties

    #region Internal - Methods
    internal StdList(QuantitationDataSet dtset, short batchId, SampleType stdType, bool specificOrder)
    {
      if (dtset == null)
      {
        System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "DataSet is null", CatError);
        throw new ApplicationException(Properties.Resources.DataSetNull);
      }
      m_dtset = dtset;
      m_batchId = batchId;
      m_stdType = stdType;
      m_specificOrder = specificOrder;
      CreateStdList();
    }
    
    internal short GetLatestStdId(short crntId)
    {
      if (crntId < 0)
        {
          System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "Current batch id is null", CatError);
          throw new ApplicationException(Properties.Resources.CurrentBatchIDNull);
        }
        QuantitationDataSet.BatchRow crntRow = m_dtset.GetSampleRow(m_batchId, crntId);
        return GetLatestStdId(crntRow);
      }

    internal QuantitationDataSet.BatchRow GetLatestStdBatchRow(QuantitationDataSet.BatchRow crntRow)
    {
      short stdId;
      stdId = GetLatestStdId(crntRow);
      if (stdId < 0)
      {
        return null;
      }
      // The standard row is fetched from the sample's own BatchID, not from m_batchId.
      return m_dtset.GetSampleRow(crntRow.BatchID, stdId);
    }

    internal QuantitationDataSet.BatchRow GetLatestStdBatchRow(short crntId)
    {
      if (crntId < 0)
        {
          System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "Current batch id is null", CatError);
          throw new ApplicationException(Properties.Resources.CurrentBatchIDNull);
        }
        QuantitationDataSet.BatchRow crntRow = m_dtset.GetSampleRow(m_batchId, crntId);
        return GetLatestStdBatchRow(crntRow);
      }

    internal short GetLatestStdId(QuantitationDataSet.BatchRow crntRow)
    {
        if (crntRow == null)
        {
          System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "Current BatchRow is null", CatError);
          throw new ApplicationException(Properties.Resources.CurrentBatchRowNull);
        }
        short stdId = -1;
        // The finally block runs after the return value is chosen, so the trace records the ID
        // actually returned, including -1 on the early return.
        try
        {
          if ((m_stdList == null) || (m_stdList.Count < 1))
          {
            return stdId;
          }
          if (m_specificOrder && m_canSpecificOrder)
          {
            stdId = _GetSpecificOrdered(crntRow);
          }
          else
          {
            stdId = _GetDateTimeOrdered(crntRow);
          }
          return stdId;
        }
        finally
        {
          System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceInfo, string.Format("Latest standard for SampleID={0} is {1}.", crntRow.SampleID, stdId));
        }
      }
    #endregion Internal - Methods

    #region Private - Methods
    void CreateStdList()
    {
      #region Initial Data Cache
      string filter = string.Format("BatchID={0} AND SampleType='{1}'", m_batchId, m_stdType.ToString());
      // Filter and sort use DataTable.Select expression syntax; the sample type name is quoted as
      // a string value.
      string sort = m_specificOrder ? "ProcessOrder ASC" : "AcqDateTime ASC";
      m_samples = (QuantitationDataSet.BatchRow[])m_dtset.Batch.Select(filter, sort);
      // If any standard lacks a ProcessOrder, the rows are re-sorted by time and SampleID, and
      // m_canSpecificOrder is left false so lookups use time.
      if (m_specificOrder && (m_samples != null) && (m_samples.Length > 0) && !ProcessOrderChecker(m_samples))
      {
        Array.Sort(m_samples, DateTimeComparer);
      }
      m_stdList = new List<StdData>();
      StdData stdData;
      foreach (QuantitationDataSet.BatchRow smpRow in m_samples)
      {
        stdData = new StdData();
        stdData.SampleID = smpRow.SampleID;
        stdData.AcqDateTime = smpRow.AcqDateTime;
        // A missing ProcessOrder is cached as -1.
        stdData.ProcessOrder = smpRow.IsProcessOrderNull() ? -1 : smpRow.ProcessOrder;
        m_stdList.Add(stdData);
      }
      #endregion Initial Data Cache
    }
    bool ProcessOrderChecker(QuantitationDataSet.BatchRow[] sampleRows)
    {
      m_canSpecificOrder = true;
      foreach (QuantitationDataSet.BatchRow smpRow in sampleRows)
      {
        if (smpRow.IsProcessOrderNull())
        {
          m_canSpecificOrder = false;
          break;
        }
      }
      return m_canSpecificOrder;
    }
    /// <summary>
    /// Orders rows by AcqDateTime and breaks ties by SampleID, the same rule the lookups apply to
    /// equal times.
    /// </summary>
    static int DateTimeComparer(object x, object y)
    {
      QuantitationDataSet.BatchRow xRow = x as QuantitationDataSet.BatchRow;
      QuantitationDataSet.BatchRow yRow = y as QuantitationDataSet.BatchRow;
      if ((xRow == null) || (yRow == null))
      {
        return -1;
      }
      if (xRow.AcqDateTime == yRow.AcqDateTime)
      {
        return xRow.SampleID.CompareTo(yRow.SampleID);
      }
      else
      {
        return xRow.AcqDateTime.CompareTo(yRow.AcqDateTime);
      }
    }
    /// <summary>
    /// A standard counts as before the sample when its time is earlier, or equal with a smaller
    /// SampleID; among those the latest time wins, and ties go to the larger SampleID. If the
    /// sample is itself a standard, its own ID is returned at once. The scan keeps the best so far,
    /// so the result does not depend on list order. Example: standards 2 at 10:00, 5 and 7 at
    /// 11:00, sample 6 at 11:00: 7 is skipped and 5 beats 2, so 5 is returned.
    /// </summary>
    short _GetDateTimeOrdered(QuantitationDataSet.BatchRow batchRow)
    {
      DateTime stdAcqDateTime = batchRow.AcqDateTime;
      short stdId = -1;

      DateTime stdDateTime = DateTime.MinValue;
      foreach (StdData stdData in m_stdList)
      {
        if (stdAcqDateTime == stdData.AcqDateTime)
        {
          if (batchRow.SampleID == stdData.SampleID)
          {
            stdId = batchRow.SampleID;
            break;
          }
          else if (batchRow.SampleID < stdData.SampleID)
          {
            continue;
          }
        }
        else if (stdAcqDateTime.CompareTo(stdData.AcqDateTime) < 0)
        {
          continue;
        }
        if (stdDateTime.CompareTo(stdData.AcqDateTime) == 0)
        {
          if (stdId < stdData.SampleID)
          {
            stdDateTime = stdData.AcqDateTime;
            stdId = stdData.SampleID;
          }
        }
        else if (stdDateTime.CompareTo(stdData.AcqDateTime) < 0)
        {
          stdDateTime = stdData.AcqDateTime;
          stdId = stdData.SampleID;
        }
      }

      return stdId;
    }
    /// <summary>
    /// Same selection as _GetDateTimeOrdered with ProcessOrder in place of time; a sample without a
    /// ProcessOrder falls back to the time-based search. minProcessOrder holds the highest
    /// qualifying ProcessOrder found so far, starting at -1.
    /// </summary>
    short _GetSpecificOrdered(QuantitationDataSet.BatchRow batchRow)
    {
      if (batchRow.IsProcessOrderNull())
      {
        return _GetDateTimeOrdered(batchRow);
      }
      int stdProcessOrder = batchRow.ProcessOrder;
      short stdId = -1;

      int minProcessOrder = -1;
      foreach (StdData stdData in m_stdList)
      {
        if (stdProcessOrder == stdData.ProcessOrder)
        {
          if (batchRow.SampleID == stdData.SampleID)
          {
            stdId = batchRow.SampleID;
            break;
          }
          else if (batchRow.SampleID < stdData.SampleID)
          {
            continue;
          }
        }
        else if (stdProcessOrder < stdData.ProcessOrder)
        {
          continue;
        }
        if (minProcessOrder == stdData.ProcessOrder)
        {
          if (stdId < stdData.SampleID)
          {
            minProcessOrder = stdData.ProcessOrder;
            stdId = stdData.SampleID;
          }
        }
        else if (minProcessOrder < stdData.ProcessOrder)
        {
          minProcessOrder = stdData.ProcessOrder;
          stdId = stdData.SampleID;
        }
      }

      return stdId;
    }
    #endregion Private - Methods
  }
}
