/*
 * Recalibrates per-sample chromatographic parameters, namely compound retention times and the
 * relative response of each compound's first qualifier, from calibration-category samples in the
 * same dataset. Recalib first picks the candidate calibration rows for one sample, those with the
 * same level name that are not later than it by process order or acquisition time, and stores them
 * in m_CalibSampleRows. It then runs the qualifier ratio step and the retention time step, which
 * both read that shared array. Results are written straight into the dataset's TargetCompound and
 * TargetQualifier rows. ResetRecalibAll puts method values back, and RecalibEnabled reports
 * whether the batch asks for anything other than CommonData.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Store retentiontime and count for recalib
  /// </summary>
  internal class RtStorage
  {
    /// <summary>
    /// Running sum of retention times for one compound; divided by rtNum when applied, so the
    /// stored value is the mean of rtNum samples.
    /// </summary>
    public double rt;
    public Int32 rtNum;
  }

  /// <summary>
  /// DataSet recalibrator
  /// To minimize additional execution time this was implemented in subset of functions
  /// </summary>
  public class ChromParamRecalibrator
  {
    /// <summary>
    /// Positive infinity marks failure in GetRetentionTime and GetQualifierRatio. A ratio computed
    /// as a positive qualifier response over a zero base response also yields infinity, so it is
    /// treated as a failure too.
    /// </summary>
    private const  double	INVALD_VALUE = double.PositiveInfinity;                            // Failure return value

    private QuantitationDataSet   m_dataSet;                                  // Target dataset

    #region Internal members according to recalibration targets

    /// <summary>
    /// Stays null until Recalib assigns it; the private recalibration methods iterate it and must
    /// only run after Recalib has filled it.
    /// </summary>
    private QuantitationDataSet.BatchRow[]          m_CalibSampleRows;              // DataRows of suitable calibration set
    #endregion

    /// <summary>
    /// True selects candidates by ProcessOrder, false by AcqDateTime.
    /// </summary>
    private bool    m_specifyOrder;
    /// <summary>
    /// Used only by RecalibEnabled to find the batch row whose update settings are checked.
    /// </summary>
    private short m_batchId;
    /// <summary>
    /// Passed to IcpBatchUtilities to decide whether a sample type belongs to the Calib category in
    /// the QC configuration.
    /// </summary>
    private QCDataSetWrapper m_qcWrapper;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dataSet">Current dataset</param>
    public ChromParamRecalibrator( QuantitationDataSet dataSet
                                      , short batchId
                                      , bool specifyOrder
                                      , QCDataSetWrapper qcWrapper)
    {
      // The constructor runs no queries; nothing is computed until Recalib or ResetRecalibAll is
      // called.
      m_dataSet              = dataSet;
      m_specifyOrder         = specifyOrder;
      m_CalibSampleRows      = null;
      m_batchId              = batchId;
      m_qcWrapper            = qcWrapper;
    }

    /// <summary>
    /// Reset all analytes
    /// </summary>
    public void ResetRecalibAll()
    {
      // Both resets cover every row in their tables, not only the rows of m_batchId.
      QuantitationDataSet.TargetCompoundRow[]  compoundRows  = null;
      QuantitationDataSet.TargetQualifierRow[] qualifierRows = null;

      // Retention time
      compoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select();
      foreach ( QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows )
      {
        // A null method retention time clears the working value. Otherwise the working value is
        // copied from the method value, but only when it is null or differs.
        if ( compoundRow.IsMethodRetentionTimeNull() )
        {
          if ( !compoundRow.IsRetentionTimeNull() )
          {
            compoundRow.SetRetentionTimeNull();
          }
        }
        else
        {
          if ( compoundRow.IsRetentionTimeNull() ||
                compoundRow.RetentionTime != compoundRow.MethodRetentionTime )
          {
            compoundRow.RetentionTime = compoundRow.MethodRetentionTime;
          }
        }
      }

      // Qualifer ratio
      qualifierRows = (QuantitationDataSet.TargetQualifierRow[])m_dataSet.TargetQualifier.Select();
      foreach ( QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows )
      {
        // Same rule as for retention times: RelativeResponse follows MethodRelativeResponse,
        // including becoming null.
        if ( qualifierRow.IsMethodRelativeResponseNull() )
        {
          if ( !qualifierRow.IsRelativeResponseNull() )
          {
            qualifierRow.SetRelativeResponseNull();
          }
        }
        else
        {
          if ( qualifierRow.IsRelativeResponseNull() ||
                qualifierRow.RelativeResponse != qualifierRow.MethodRelativeResponse )
          {
            qualifierRow.RelativeResponse = qualifierRow.MethodRelativeResponse;
          }
        }
      }
    }

    /// <summary>
    /// Recalib-execute
    /// </summary>
    /// <param name="sampleRow">Sample row to be recalibrated - Changes for analyte rows are reflected on the dataset</param>
    ///
    public void Recalib( QuantitationDataSet.BatchRow sampleRow )
    {
      // With a null ChromRecalibLevel nothing runs, and m_CalibSampleRows keeps whatever an
      // earlier call stored.
      string filter = null;

      // If there is no calibration level, processing is not executed.
      if ( !sampleRow.IsChromRecalibLevelNull() )
      {
        // Get sets to be calibrated
        if ( m_specifyOrder )
        {
          // Single quotes in the level name are doubled to escape them in the DataTable filter;
          // for example Lv'1 becomes 'Lv''1'. The <= keeps the sample itself as a candidate. The
          // filter has no BatchID term, so matching rows from any batch in the table qualify.
          filter = string.Format( "LevelName='{0}' AND ProcessOrder<={1}"
                                     , sampleRow.ChromRecalibLevel.Replace( "'", "''" )
                                     , sampleRow.ProcessOrder );
          // Ascending order matters: the ClosestLevel loops keep the last calibration row they
          // see, which is the latest one at or before this sample.
          m_CalibSampleRows =
            (QuantitationDataSet.BatchRow[])m_dataSet.Batch.Select( filter, "ProcessOrder ASC" );
        }
        else
        {
          // AcqDateTime goes into the filter in invariant-culture form between # marks, as the
          // filter parser expects.
          filter = string.Format( CultureInfo.InvariantCulture, "LevelName='{0}' AND AcqDateTime<=#{1}#"
                                     , sampleRow.ChromRecalibLevel.Replace( "'", "''" )
                                     , sampleRow.AcqDateTime );
          // Same ordering rule as above, by acquisition time instead of process order.
          m_CalibSampleRows =
            (QuantitationDataSet.BatchRow[])m_dataSet.Batch.Select( filter, "AcqDateTime ASC" );
        }

        // Execute recalibration
        RecalibQualifierRatio( sampleRow );
        // Each step checks its own update mode on the sample row, so either one may do nothing
        // while the other changes values.
        RecalibRetentionTime( sampleRow );
      }
    }
    /// <summary>
    /// check recalib
    /// </summary>
    public bool RecalibEnabled
    {
      get
      {
        string filter2 = string.Empty;
        bool ret = false;
        // Only the first row returned for this batch is inspected. With no rows the result is
        // false.
        filter2 = string.Format("BatchID={0}", m_batchId);
        QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])m_dataSet.Batch.Select(filter2);
        if (batchRows.Length > 0)
        {
          // A null update field counts as no recalibration. Recalibration is enabled when either
          // field holds a value other than CommonData.
          if ((!batchRows[0].IsChromQualifierRatioUpdateNull()
              && batchRows[0].ChromQualifierRatioUpdate != ChromQualifierRatioUpdate.CommonData.ToString())
              || (!batchRows[0].IsChromRetentionTimeUpdateNull()
                  && batchRows[0].ChromRetentionTimeUpdate != ChromRetentionTimeUpdate.CommonData.ToString()))
          {
            ret = true;
          }
        }
        return ret;
      }
    }

    #region Private functions
    /// <summary>
    /// Recalibrate retention time
    /// </summary>
    /// <param name="sampleRow">Sample row to be recalibrated - Changes for analyte rows are reflected on the dataset</param>
    private void RecalibRetentionTime( QuantitationDataSet.BatchRow sampleRow )
    {
      QuantitationDataSet.BatchRow           baseQuantSampleRow = null;
      QuantitationDataSet.TargetCompoundRow[] baseCompoundRows  = null;
      QuantitationDataSet.TargetCompoundRow[] elemCompoundRows  = null;

      // Prepare dictionary to keep compound id,valid retention time,number
      Dictionary<Int16,RtStorage>    rtDictionary = new Dictionary<short,RtStorage>();

      // Only ClosestLevel and CommonRT change anything; a null or any other mode leaves retention
      // times as they are.
      if ( !sampleRow.IsChromRetentionTimeUpdateNull() )
      {
        if ( sampleRow.ChromRetentionTimeUpdate == ChromRetentionTimeUpdate.ClosestLevel.ToString() ||
              sampleRow.ChromRetentionTimeUpdate == ChromRetentionTimeUpdate.CommonRT.ToString() )
        {
          string filter;
          filter = string.Format( "BatchID={0} AND SampleID={1}"
                                  , sampleRow.BatchID, sampleRow.SampleID );
          // Compound rows of the sample being recalibrated; only these receive new retention
          // times.
          elemCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select( filter );

          #region Closest Level
          if ( sampleRow.ChromRetentionTimeUpdate == ChromRetentionTimeUpdate.ClosestLevel.ToString() )
          {
            // Get the nearest standard level group - whose SampleType is Std or ISTD
            foreach ( QuantitationDataSet.BatchRow quantSampleRow in m_CalibSampleRows )
            {
              // The loop overwrites on each match, so the last calibration-category row in the
              // ordered list wins. The sample itself wins if its own type is a calibration type.
              if ( !quantSampleRow.IsSampleTypeNull() &&
                    IcpBatchUtilities.IsCalibCaregorySample(quantSampleRow.SampleType,m_qcWrapper))
              {
                baseQuantSampleRow = quantSampleRow;
              }
            }

            if ( null == baseQuantSampleRow )
            {
              // With no calibration row among the candidates, retention times are left unchanged.
              return;
            }
            filter = string.Format( "BatchID={0} AND SampleID={1}"
                                    , baseQuantSampleRow.BatchID, baseQuantSampleRow.SampleID );
            baseCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select( filter );

            // Keep standard values checking valid-data of the base sample
            foreach ( QuantitationDataSet.TargetCompoundRow baseCompoundRow in baseCompoundRows )
            {
              // Compounds without a valid primary-peak retention time get no dictionary entry, so
              // the matching compounds in the target sample keep their current value.
              double rt = GetRetentionTime( baseCompoundRow );
              if ( rt != INVALD_VALUE )
              {
                RtStorage storage = new RtStorage();
                storage.rt    = rt;
                storage.rtNum = 1;
                // Dictionary.Add throws ArgumentException if the base sample has two compound rows
                // with the same CompoundID.
                rtDictionary.Add( baseCompoundRow.CompoundID, storage );
              }
            }

            #endregion
          }

          #region Common RT
          RtStorage storage2;
          if ( sampleRow.ChromRetentionTimeUpdate == ChromRetentionTimeUpdate.CommonRT.ToString() )
          {
            //Initiail value
            foreach ( QuantitationDataSet.TargetCompoundRow compoundRow in elemCompoundRows )
            {
              // CommonRT seeds each compound with its method retention time as one sample. For
              // example, a method value of 2.0 with calibration values 2.2 and 2.4 averages to
              // (2.0+2.2+2.4)/3 = 2.2.
              if( !compoundRow.IsMethodRetentionTimeNull() )
              {
                RtStorage storage = new RtStorage();
                storage.rt    = compoundRow.MethodRetentionTime;
                storage.rtNum = 1;
                // A duplicate CompoundID among the sample's own compound rows would make this Add
                // throw.
                rtDictionary.Add( compoundRow.CompoundID, storage );
              }
            }

            // Get all levels of standard group - whose SampleType is Std or ISTD
            foreach ( QuantitationDataSet.BatchRow quantSampleRow in m_CalibSampleRows )
            {
              // Sample type
              if ( !quantSampleRow.IsSampleTypeNull() &&
                    IcpBatchUtilities.IsCalibCaregorySample(quantSampleRow.SampleType,m_qcWrapper))
              {
                filter = string.Format( "BatchID={0} AND SampleID={1}"
                                        , quantSampleRow.BatchID, quantSampleRow.SampleID );
                baseCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select( filter );

                foreach ( QuantitationDataSet.TargetCompoundRow baseCompoundRow in baseCompoundRows )
                {
                  double rt = GetRetentionTime( baseCompoundRow );
                  if ( rt != INVALD_VALUE )
                  {
                    // Compounds seeded with no method value start their sum from the first valid
                    // calibration retention time.
                    if (!rtDictionary.ContainsKey(baseCompoundRow.CompoundID))
                    {
                      storage2 = new RtStorage();
                      storage2.rt    = rt;
                      storage2.rtNum = 1;
                      rtDictionary.Add(baseCompoundRow.CompoundID, storage2);
                    }
                    else
                    {
                      // Every valid retention time from every candidate calibration sample is
                      // summed, and the count rises with it.
                      rtDictionary[baseCompoundRow.CompoundID].rt += rt;
                      rtDictionary[baseCompoundRow.CompoundID].rtNum++;
                    }
                  }
                }
              }
            }
            #endregion
          }

          // Apply dictionary values only to existing compound id (regardless of recalibrate target or not)
          foreach ( QuantitationDataSet.TargetCompoundRow compoundRow in elemCompoundRows )
          {
            // Reflect:standard values checking valid-data of the sample to be recalibrated
            if ( rtDictionary.ContainsKey( compoundRow.CompoundID ) )
            {
              // rtNum is at least 1 for every entry, so the division is defined. In ClosestLevel
              // mode it is exactly 1, so the base sample's retention time is copied unchanged.
              compoundRow.RetentionTime =
                rtDictionary[compoundRow.CompoundID].rt / rtDictionary[compoundRow.CompoundID].rtNum;
            }
          }
        }
      }
    }

    /// <summary>
    /// Recalibrate qualifier ratio (baseCompoundRows to be replaced - never affects elemCompoundRows)
    /// </summary>
    /// <param name="sampleRow">Sample row to be recalibrated - Changes for analyte rows are reflected on the dataset</param>
    private void RecalibQualifierRatio( QuantitationDataSet.BatchRow sampleRow )
    {
      QuantitationDataSet.BatchRow           baseQuantSampleRow = null;
      QuantitationDataSet.TargetCompoundRow[] baseCompoundRows  = null;
      QuantitationDataSet.TargetCompoundRow[] elemCompoundRows  = null;

      // Prepare dictionary to keep compound id,related basecompound value
      Dictionary<Int16,QuantitationDataSet.TargetCompoundRow> targetDictionary =
        new Dictionary<short,QuantitationDataSet.TargetCompoundRow>();

      // Narrow down the qualifier to be recalibrated
      QuantitationDataSet.TargetQualifierRow[] targetQualifierRows  = null;

      // Qualifier ratios are recalibrated only in ClosestLevel mode; any other value or null
      // leaves them untouched.
      if ( !sampleRow.IsChromQualifierRatioUpdateNull() &&
            sampleRow.ChromQualifierRatioUpdate == ChromQualifierRatioUpdate.ClosestLevel.ToString() )
      {
        // Get the nearest standard level group - whose SampleType is Std or ISTD
        foreach ( QuantitationDataSet.BatchRow quantSampleRow in m_CalibSampleRows )
        {
          if ( !quantSampleRow.IsSampleTypeNull() &&
                IcpBatchUtilities.IsCalibCaregorySample(quantSampleRow.SampleType,m_qcWrapper) )
          {
            // Same last-wins rule as in the retention time step: the latest calibration row at or
            // before the sample is used.
            baseQuantSampleRow = quantSampleRow;
          }
        }

        // Returning here leaves every qualifier ratio unchanged when no calibration row qualifies.
        if ( null == baseQuantSampleRow )
        {
          return;
        }

        // --- get rows

        // Get all analytes of the sample to be recalibrated
        string filter;
        filter = string.Format( "BatchID={0} AND SampleID={1}"
                                , sampleRow.BatchID, sampleRow.SampleID );
        elemCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select( filter );
        foreach ( QuantitationDataSet.TargetCompoundRow compoundRow in elemCompoundRows )
        {
          // Keyed by CompoundID so base compounds can be matched to target compounds. Add throws
          // on a duplicate ID.
          targetDictionary.Add( compoundRow.CompoundID, compoundRow );
        }

        // Get analyte rows of nearest calbration sample
        filter = string.Format( "BatchID={0} AND SampleID={1}"
                                , baseQuantSampleRow.BatchID, baseQuantSampleRow.SampleID );
        baseCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select( filter );

        // --- Recalibration Start
        foreach ( QuantitationDataSet.TargetCompoundRow baseCompoundRow in baseCompoundRows )
        {
          // The ratio is measured on the base calibration sample. A compound that is missing from
          // the target sample, or whose ratio is invalid, is skipped.
          double qualifierRatio = GetQualifierRatio( baseCompoundRow );
          if ( qualifierRatio != INVALD_VALUE && targetDictionary.ContainsKey( baseCompoundRow.CompoundID ) )
          {
            // Change 'RelativeResponse'
            targetQualifierRows = targetDictionary[baseCompoundRow.CompoundID].GetTargetQualifierRows();
            if (targetQualifierRows.Length > 0)
            {
              // Only the first qualifier row of the target compound is overwritten; any further
              // qualifiers keep their values.
              targetQualifierRows[0].RelativeResponse = qualifierRatio;
            }
          }
        }
      }
    }

    /// <summary>
    /// Return retention time
    /// </summary>
    /// <param name="elemRow"> Target analyte row </param>
    /// <returns> value:OK / INVALD_VALUE:failure </returns>
    private double GetRetentionTime( QuantitationDataSet.TargetCompoundRow elemRow )
    {
      QuantitationDataSet.PeakRow[] peakRows  = null;
      double retentionTime        = INVALD_VALUE;

      // Action for invalid value
      if ( elemRow.IsPrimaryHitPeakIDNull() )
      {
        return retentionTime;
      }

      // Get the base peak
      peakRows = elemRow.GetPeakRowsByFK_TargetCompound_Peak();
      foreach ( QuantitationDataSet.PeakRow peakRow in peakRows )
      {
        // The matching peak is the one whose ID equals the compound's primary hit and which has a
        // retention time. If several match, the last one in the relation order is taken.
        if ( peakRow.PeakID == elemRow.PrimaryHitPeakID &&
              !peakRow.IsRetentionTimeNull() )
        {
          retentionTime = peakRow.RetentionTime;
        }
      }

      // Returns infinity when there is no primary hit or no matching peak with a retention time.
      return retentionTime;
    }

    /// <summary>
    /// Return qualifier ratio
    /// </summary>
    /// <param name="elemRow"> Target analyte row </param>
    /// <returns> value:OK / INVALD_VALUE:failure </returns>
    private double GetQualifierRatio( QuantitationDataSet.TargetCompoundRow elemRow )
    {
      QuantitationDataSet.PeakQualifierRow[] qualifierPeakRows   = null;
      QuantitationDataSet.TargetQualifierRow[] qualifierTargetRows = null;
      QuantitationDataSet.PeakRow[]          peakRows            = null;
      double baseResponse  = INVALD_VALUE;
      double qualifierRatio = INVALD_VALUE;

      // Action for invalid value
      if ( elemRow.IsPrimaryHitPeakIDNull() ||
            elemRow.IsQuantitateByHeightNull() )
      {
        return qualifierRatio;
      }

      // Get response of analyte
      peakRows = elemRow.GetPeakRowsByFK_TargetCompound_Peak();
      foreach ( QuantitationDataSet.PeakRow peakRow in peakRows )
      {
        if ( peakRow.PeakID != elemRow.PrimaryHitPeakID )
        {
          continue;
        }
        // If the flag asks for height but the height is null, no fallback to area is made, and the
        // base stays invalid.
        if ( elemRow.QuantitateByHeight )
        {
          if ( !peakRow.IsHeightNull() )
          {
            baseResponse = peakRow.Height;
          }
        }
        else
        {
          if ( !peakRow.IsAreaNull() )
          {
            baseResponse = peakRow.Area;
          }
        }
      }
      // Without a usable base response no ratio can be formed, so failure is returned.
      if ( baseResponse == INVALD_VALUE )
      {
        return qualifierRatio;
      }

      // Get response of qualifier
      qualifierTargetRows = elemRow.GetTargetQualifierRows();
      // Only the compound's first qualifier is measured, matching the single row updated in
      // RecalibQualifierRatio.
      if ( qualifierTargetRows.Length > 0 )
      {
        qualifierPeakRows =
          qualifierTargetRows[0].GetPeakQualifierRows();
        foreach ( QuantitationDataSet.PeakQualifierRow peakRow in qualifierPeakRows )
        {
          // Qualifier peaks are matched by the same PeakID as the compound's primary hit.
          if ( peakRow.PeakID != elemRow.PrimaryHitPeakID )
          {
            continue;
          }
          if ( elemRow.QuantitateByHeight )
          {
            if ( !peakRow.IsHeightNull() )
            {
              // The ratio is a percentage; for example, a qualifier height of 250 over a base
              // height of 1000 gives 25. The break keeps the first matching qualifier peak,
              // whereas the base loop keeps the last.
              qualifierRatio = peakRow.Height / baseResponse * 100;
              break;
            }
          }
          else
          {
            if ( !peakRow.IsAreaNull() )
            {
              qualifierRatio = peakRow.Area / baseResponse * 100;
              break;
            }
          }
        }
      }
      // Still infinity if no matching qualifier peak carried the required height or area.
      return qualifierRatio;
    }

    #endregion
  }
}
