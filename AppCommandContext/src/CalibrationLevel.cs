/*
 * Builds the summary of one calibration level from its replicate rows. The constructor picks the
 * qualifying replicates and turns each into a response. It averages them, takes their sample
 * standard deviation and keeps each response by level ID for GetResponse. For relative levels the
 * responses pass through ApplyIsotopicDilutionCorrection first, so the table, average and
 * deviation all use corrected values. Everything is fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public class CalibrationLevel
  {
    /// <summary>
    /// This constructor calculates average calibration response and standard deviation
    /// for a replicated level
    /// </summary>
    public CalibrationLevel(string levelName, bool isRelativeResponse, double istdConcentration,
      List<QuantitationDataSet.CalibrationRow> replicates, double[] zeroLevelRelativeResponse)
    {
      Trace.Assert(null != replicates);
      this.levelName = levelName;
      this.isRelativeResponse = isRelativeResponse;
      // For absolute levels the internal standard concentration is stored as 0 whatever was
      // passed.
      this.istdConcentration = isRelativeResponse ? istdConcentration : 0;
      totalReplicateCount = replicates.Count;
      levelResponseTable = new Dictionary<short, double>( totalReplicateCount );
      enabledReplicateCount = 0;
      // With no replicates, concentration, average and deviation all keep their default of 0.
      if (totalReplicateCount > 0)
      {
        this.concentration = replicates[0].LevelConcentration;
        // save average response and standard deviation for one level
        double[] responses = new double[replicates.Count];
        string aType = CalibrationType.Unknown.ToString();
        for ( int i = 0; i < totalReplicateCount; i++)
        {
          QuantitationDataSet.CalibrationRow r = replicates[i];
          // A replicate qualifies only when it is enabled, its CalibrationType string equals
          // aType, and neither response factor nor response is null; the later loops repeat this
          // exact test to walk the same rows in the same slot order.
          if ( r.LevelEnable && aType == r.CalibrationType &&
            ! r.IsLevelResponseFactorNull() && ! r.IsLevelResponseNull() )
          {
            if (isRelativeResponse)
            {
              // Factor times level concentration over ISTD concentration, e.g. factor 0.5,
              // concentration 10, ISTD 5 gives 1.0; at concentration 0 the value comes from
              // zeroLevelRelativeResponse indexed by replicate position i, not by slot.
              responses[enabledReplicateCount]  = 0 != concentration ?
                r.LevelResponseFactor * concentration / istdConcentration :
                zeroLevelRelativeResponse[i];
            }
            else
            {
              responses[enabledReplicateCount] = r.LevelResponse;
            }
            // save response by row ID
            levelResponseTable.Add( r.LevelID, responses[enabledReplicateCount] );
            ++enabledReplicateCount;
          }
        }
        if (isRelativeResponse)
        {
          // Corrects the array in place, then the table is rewritten so stored responses match the
          // corrected values.
          ApplyIsotopicDilutionCorrection(replicates[0].TargetCompoundRowParent, responses);
          int slot = 0;
          foreach (QuantitationDataSet.CalibrationRow r in replicates)
            if (r.LevelEnable && aType == r.CalibrationType &&
              ! r.IsLevelResponseFactorNull() && ! r.IsLevelResponseNull())
              levelResponseTable[r.LevelID] = responses[slot++];
        }
        // calculate average response
        double sum = 0;
        for (int index = 0; index < enabledReplicateCount; index++)
          sum += responses[index];
        // Only the first enabledReplicateCount slots hold responses.
        averageResponse = (enabledReplicateCount > 0) ? (sum / enabledReplicateCount) : 0;
        // calculate standard deviation
        if (enabledReplicateCount > 1)
        {
          double residual = 0;
          int replicateIndex = 0;
          foreach (QuantitationDataSet.CalibrationRow r in replicates)
          {
            if (r.LevelEnable && aType == r.CalibrationType &&
              ! r.IsLevelResponseFactorNull() && ! r.IsLevelResponseNull())
            {
              double temp = responses[replicateIndex++] - averageResponse;
              residual += temp * temp;
            }
          }
          // Divides by n-1, e.g. responses 1 and 3 give mean 2 and sqrt(2/1) ≈ 1.414; with fewer
          // than two replicates it stays 0.
          responseStandardDeviation = Math.Sqrt(residual / (enabledReplicateCount - 1));
        }
      }
    }

    /// <summary>
    /// Rewrites relative responses in place from the compound's Rx and Ry ratios, and leaves them
    /// unchanged when the row or either ratio is null. Example: Rx 0.1, Ry 10, r 1 gives (9 × 1.1)
    /// / (0.9 × 11) = 1.
    /// </summary>
    static public void ApplyIsotopicDilutionCorrection(
      QuantitationDataSet.TargetCompoundRow compoundRow, double[] relResponses)
    {
      if ( null != compoundRow &&
        ! compoundRow.IsRxUnlabeledIsotopicDilutionNull() && ! compoundRow.IsRyLabeledIsotopicDilutionNull() )
      {
        // correct response with isotopic dilution
        double Rx = compoundRow.RxUnlabeledIsotopicDilution;
        double Ry = compoundRow.RyLabeledIsotopicDilution;
        for (int i = 0; i < relResponses.Length; i++)
        {
          double r = relResponses[i];
          relResponses[i] = (Ry - r) * (Rx + 1) / ((r - Rx) * (Ry + 1));
        }
      }
    }

    #region accessors
    public string LevelName
    {
      get { return levelName; }
    }

    public double Concentration
    {
      get { return concentration; }
    }

    public double IstdConcentration
    {
      get { return istdConcentration; }
    }

    public double AverageResponse
    {
      get { return averageResponse; }
    }

    public double ResponseStandardDeviation
    {
      get { return responseStandardDeviation; }
    }

    public int TotalReplicateCount
    {
      get { return totalReplicateCount; }
    }

    public int EnabledReplicateCount
    {
      get { return enabledReplicateCount; }
    }

    public bool IsRelativeResponse
    {
      get { return isRelativeResponse; }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a level ID that was not among the qualifying replicates.
    /// </summary>
    public double GetResponse( short levelID )
    {
      return levelResponseTable[levelID];
    }

    #endregion accessors

    #region members
    // level name
    string levelName;

    // compound or istd concentration
    double concentration;

    // internal standard compound concentration for relative compounds
    double istdConcentration;

    //  average response
    double averageResponse;

    // standard deviation of response
    double responseStandardDeviation;

    int totalReplicateCount;

    int enabledReplicateCount;

    bool isRelativeResponse;

    // collection of responses by level ID
    Dictionary<short, double> levelResponseTable;
    #endregion members
  }
}
