/*
 * Implements two method-setup commands that manually integrate a peak between the points (xStart,
 * yStart) and (xEnd, yEnd): one works on a compound's target peak, the other on one qualifier of a
 * compound. Do takes a snapshot of the peaks already inside the x range and of whether a peak was
 * selected. It then passes the coordinates to CompoundSetup, and it sets commandDone even if that
 * step throws. GetActionString reads the snapshot and commandDone to choose its text. Before Do it
 * names the compound only; after Do it chooses between no-peak, one-peak and many-peak texts, a
 * default when no peak ends up selected, and an "unknown" text when lookups throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Integrates one compound's target peak. peaksInRange and previousResponseExists are filled only
  /// by Do, so GetActionString can report the previous response only after Do has run.
  /// </summary>
  [CommandClass("QuantSetupManuallyIntegratePeak")]
  public class CmdSetupManuallyIntegratePeak : AppCommandBase
  {
    #region Fields

    private short compoundId;
    /// <summary>
    /// x values are formatted as retention times and y values as responses in the action text.
    /// </summary>
    private double xStart;
    private double yStart;
    private double xEnd;
    private double yEnd;
    /// <summary>
    /// Peaks from the compound's PeakList between xStart and xEnd, captured before integration;
    /// null until Do runs. Its count selects the action text: 0 gives no-peaks, 1 gives one-peak
    /// with that peak's old response, and 2 or more gives many-peaks with the count.
    /// </summary>
    private List<IChromPeak> peaksInRange;
    /// <summary>
    /// True when a peak was selected before integration; when false, the no-peaks text is used even
    /// if peaksInRange has entries.
    /// </summary>
    private Boolean previousResponseExists;
    /// <summary>
    /// Set in Do's finally block, so it becomes true even when the session is missing or
    /// integration throws; GetActionString then takes the full-text path.
    /// </summary>
    private bool commandDone;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Parameters after context are in the same order that GetParameters returns them.
    /// </summary>
    [CommandEntry]
    public CmdSetupManuallyIntegratePeak(AppCommandContext context, short compoundId,
                                         double xStart, double yStart,
                                         double xEnd, double yEnd)
      : base(context)
    {
      this.compoundId = compoundId;
      this.xStart = xStart;
      this.yStart = yStart;
      this.xEnd = xEnd;
      this.yEnd = yEnd;
    }

    #endregion

    #region Command Members

    /// <summary>
    /// Identifies the command type
    /// </summary> 
    public override CommandType Type
    {
      get { return CommandType.Setup; }
    }

    /// <summary>
    /// Executes the command doing the actual work.
    ///  </summary>
    /// <returns>result object</returns>
    public override object Do()
    {
      // The finally block guarantees commandDone is set whatever the outcome of the setup calls.
      try
      {
        MethodSetupSession setupSession = MethodSetupSession.GetInstance(Context);
        if (setupSession == null)
          throw new ApplicationCommandException("Method setup not active");

        // Must run before ManuallyIntegratePeak so that the snapshot reflects the peaks and
        // selection as they were before this integration.
        SavePreviousResult(setupSession);

        setupSession.CompoundSetup.ManuallyIntegratePeak(compoundId, xStart, yStart, xEnd, yEnd);
      }
      finally
      {
        commandDone = true;
      }

      return null;
    }

    /// <summary>
    /// Gets an array of the parameters to use when invoking the command.
    /// This is used to serialize the command to a stream.
    /// </summary>
    /// <returns></returns>
    public override object[] GetParameters()
    {
      // Same order as the entry constructor's parameters after context.
      return new object[] { compoundId, xStart, yStart, xEnd, yEnd };
    }

    /// <summary>
    /// Used for method script output
    /// </summary>
    /// <returns></returns>
    public override string GetActionString()
    {
      string commandActionString = null;

      MethodDataSet methodDataSet = Context.MethodDataSet;
      // This lookup sits outside the try, so a failure here propagates to the caller instead of
      // producing the unknown text.
      QuantitationDataSet.TargetCompoundRow compoundRow = methodDataSet.GetCompoundRow(QuantitationDataSet.DefaultBatchID,
        QuantitationDataSet.DefaultSampleID, compoundId);
      string compoundName = compoundRow.GetCompoundName();

      if (!commandDone)
      {
        // Full command has not been executed so only the partial string is returned
        commandActionString = string.Format(CultureInfo.CurrentUICulture,
          ActionStrings.CmdMethodManualIntegrate_BeforeCommand,
          compoundName);
      }
      else
      {
        // return the full string
        string xValueFormat = Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime);
        // The same Response format is used for both y coordinates and the peak areas or heights.
        string yValueFormat = Context.NumberFormat.GetFormat(NumericColumnCategory.Response);
        string formattedXStart = StringUtil.FormatValue(xStart, xValueFormat);
        string formattedYStart = StringUtil.FormatValue(yStart, yValueFormat);
        string formattedXEnd = StringUtil.FormatValue(xEnd, xValueFormat);
        string formattedYEnd = StringUtil.FormatValue(yEnd, yValueFormat);

        try
        {
          // The session is fetched again here; any exception from it or from the data lookups
          // falls to the catch below.
          MethodSetupSession setupSession = MethodSetupSession.GetInstance(Context);

          CompoundData compoundData = setupSession.CompoundSetup.GetCompoundData(compoundId);
          if (compoundData.SelectedPeak != null)
          {
            // A null QuantitateByHeight counts as area. For example, null gives area, false gives
            // area, and only true gives height.
            bool quantitateByResponse = (compoundRow.IsQuantitateByHeightNull() || !compoundRow.QuantitateByHeight);


            string peakResponseFormated = (quantitateByResponse ?
              compoundData.SelectedPeak.Area.ToString(yValueFormat, CultureInfo.CurrentUICulture) :
              compoundData.SelectedPeak.Height.ToString(yValueFormat, CultureInfo.CurrentUICulture));

            // Example: a peak was selected before and two peaks lay in range, so the many-peaks
            // text is used with count 2. With no previous selection, the no-peaks text is used
            // regardless of the count.
            if (peaksInRange == null || 0 == peaksInRange.Count || !previousResponseExists)
              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateNoPeaks,
                compoundName, formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);
            else if (1 == peaksInRange.Count)
            {
              // Old response of the single peak in range, using the same area or height choice as
              // the new response.
              string peakResponseFormatedPrevious = (quantitateByResponse ?
                peaksInRange[0].Area.ToString(yValueFormat, CultureInfo.CurrentUICulture) :
                peaksInRange[0].Height.ToString(yValueFormat, CultureInfo.CurrentUICulture));

              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateOnePeak,
                compoundName, peakResponseFormatedPrevious,
                formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);
            }
            else
              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateManyPeaks,
                compoundName, peaksInRange.Count,
                formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);    
          }
          else
          {
            // no response peak found -> use default string
            commandActionString = string.Format(CultureInfo.CurrentUICulture,
              ActionStrings.CmdMethodManualIntegrate,
              compoundName, formattedXStart, formattedYStart, formattedXEnd, formattedYEnd);
          }
        }
        catch (Exception)
        {
          // Reports the numeric compoundId, not the compound name, together with the formatted
          // coordinates.
          commandActionString = string.Format(CultureInfo.CurrentUICulture,
            ActionStrings.CmdMethodManualIntegrateUnknown,
            compoundId, formattedXStart, formattedYStart, formattedXEnd, formattedYEnd);
        }
      }

      return commandActionString;
    }

    /// <summary>
    /// Called only from Do, before integration; it records the in-range peaks and whether a peak
    /// was selected at that moment.
    /// </summary>
    private void SavePreviousResult(MethodSetupSession setupSession)
    {
      CompoundData compoundData = setupSession.CompoundSetup.GetCompoundData(compoundId);
      peaksInRange = PeakUtil.GetPeaksInRange(compoundData.PeakList, xStart, xEnd);
      previousResponseExists = null != compoundData.SelectedPeak;
    }

    #endregion
  }
  

  /// <summary>
  /// Same flow as the compound command, but for one qualifier of a compound. Peaks and selection
  /// come from QualifierData, while the area or height choice comes from the parent compound row.
  /// </summary>
  [CommandClass("QuantSetupManuallyIntegrateQualifierPeak")]
  public class CmdSetupManuallyIntegrateQualifierPeak : AppCommandBase
  {
    #region Fields

    private short compoundId;
    /// <summary>
    /// Together with compoundId, this identifies the qualifier's row and its data in the setup
    /// session.
    /// </summary>
    private short qualifierId;
    private double xStart;
    private double yStart;
    private double xEnd;
    private double yEnd;
    private List<IChromPeak> peaksInRange;
    private Boolean previousResponseExists;
    private bool commandDone;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Parameters after context are in the same order that GetParameters returns them.
    /// </summary>
    [CommandEntry]
    public CmdSetupManuallyIntegrateQualifierPeak(AppCommandContext context, short compoundId, short qualifierId,
                                                  double xStart, double yStart,
                                                  double xEnd, double yEnd)
      : base(context)
    {
      this.compoundId = compoundId;
      this.qualifierId = qualifierId;
      this.xStart = xStart;
      this.yStart = yStart;
      this.xEnd = xEnd;
      this.yEnd = yEnd;
    }

    #endregion

    #region Command Members

    /// <summary>
    /// Identifies the command type
    /// </summary> 
    public override CommandType Type
    {
      get { return CommandType.Setup; }
    }

    /// <summary>
    /// Executes the command doing the actual work.
    ///  </summary>
    /// <returns>result object</returns>
    public override object Do()
    {
      try
      {
        MethodSetupSession setupSession = MethodSetupSession.GetInstance(Context);
        if (setupSession == null)
          throw new ApplicationCommandException("Method setup not active");

        // The snapshot must be taken before ManuallyIntegrateQualifierPeak so that it records the
        // qualifier's state before this integration.
        SavePreviousResult(setupSession);

        setupSession.CompoundSetup.ManuallyIntegrateQualifierPeak(compoundId, qualifierId, xStart, yStart, xEnd, yEnd);
      }
      finally
      {
        commandDone = true;
      }

      return null;
    }

    /// <summary>
    /// Gets an array of the parameters to use when invoking the command.
    /// This is used to serialize the command to a stream.
    /// </summary>
    /// <returns></returns>
    public override object[] GetParameters()
    {
      return new object[] { compoundId, qualifierId, xStart, yStart, xEnd, yEnd };
    }

    /// <summary>
    /// Used for method script output.
    /// </summary>
    /// <returns></returns>
    public override string GetActionString()
    {
      string commandActionString = null;

      MethodDataSet methodDataSet = Context.MethodDataSet;
      // Looked up outside the try, so a missing row propagates out. The compound name comes from
      // the parent row, and a null Transition yields an empty qualifier name.
      QuantitationDataSet.TargetQualifierRow qualifierRow = methodDataSet.GetTargetQualifierRow(QuantitationDataSet.DefaultBatchID,
        QuantitationDataSet.DefaultSampleID, compoundId, qualifierId);
      QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
      string compoundName = compoundRow.GetCompoundName();
      string qualifierName = qualifierRow.IsTransitionNull() ? string.Empty : qualifierRow.Transition;

      if (!commandDone)
      {
        // Full command has not been executed so only the partial string is returned
        commandActionString = string.Format(CultureInfo.CurrentUICulture,
          ActionStrings.CmdMethodManualIntegrateQualifier_BeforeCommand,
          qualifierName, compoundName);
      }
      else
      {
        // return the full string
        string xValueFormat = Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime);
        string yValueFormat = Context.NumberFormat.GetFormat(NumericColumnCategory.Response);
        string formattedXStart = StringUtil.FormatValue(xStart, xValueFormat);
        string formattedYStart = StringUtil.FormatValue(yStart, yValueFormat);
        string formattedXEnd = StringUtil.FormatValue(xEnd, xValueFormat);
        string formattedYEnd = StringUtil.FormatValue(yEnd, yValueFormat);

        try
        {
          MethodSetupSession setupSession = MethodSetupSession.GetInstance(Context);

          QualifierData qualifierData = setupSession.CompoundSetup.GetQualifierData(compoundId, qualifierId);
          if (qualifierData.SelectedPeak != null)
          {
            // Area or height is chosen from the parent compound's QuantitateByHeight, treating
            // null as area.
            bool quantitateByResponse = (compoundRow.IsQuantitateByHeightNull() || !compoundRow.QuantitateByHeight);

            string peakResponseFormated = (quantitateByResponse ?
              qualifierData.SelectedPeak.Area.ToString(yValueFormat, CultureInfo.CurrentUICulture) :
              qualifierData.SelectedPeak.Height.ToString(yValueFormat, CultureInfo.CurrentUICulture));

            // The same selection as the compound command: no previous selection or no peaks in
            // range gives the no-peaks text, one peak gives its old response, and more peaks give
            // the count.
            if (peaksInRange == null || 0 == peaksInRange.Count || !previousResponseExists)
              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateQualifierNoPeaks,
                qualifierName, compoundName,
                formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);
            else if (1 == peaksInRange.Count)
            {
              string peakResponseFormatedPrevious = (quantitateByResponse ?
                peaksInRange[0].Area.ToString(yValueFormat, CultureInfo.CurrentUICulture) :
                peaksInRange[0].Height.ToString(yValueFormat, CultureInfo.CurrentUICulture));

              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateQualifierOnePeak,
                qualifierName, compoundName, peakResponseFormatedPrevious,
                formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);
            }
            else
              commandActionString = string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdMethodManualIntegrateQualifierManyPeaks,
                qualifierName, compoundName, peaksInRange.Count,
                formattedXStart, formattedYStart, formattedXEnd, formattedYEnd, peakResponseFormated);
          }
          else
          {
            // no response peak found -> use default string
            commandActionString = string.Format(CultureInfo.CurrentUICulture,
              ActionStrings.CmdMethodManualIntegrateQualifier,
              qualifierName, compoundName,
              formattedXStart, formattedYStart, formattedXEnd, formattedYEnd);
          }
        }
        catch (Exception)
        {
          // Falls back to the numeric qualifierId and compoundId, in that order, in place of
          // names.
          commandActionString = string.Format(CultureInfo.CurrentUICulture,
            ActionStrings.CmdMethodManualIntegrateQualifierUnknown,
            qualifierId, compoundId,
            formattedXStart, formattedYStart, formattedXEnd, formattedYEnd);
        }
      }

      return commandActionString;
    }

    private void SavePreviousResult(MethodSetupSession setupSession)
    {
      // Reads the qualifier's PeakList and SelectedPeak as they are before Do integrates.
      QualifierData qualifierData = setupSession.CompoundSetup.GetQualifierData(compoundId, qualifierId);
      peaksInRange = PeakUtil.GetPeaksInRange(qualifierData.PeakList, xStart, xEnd);
      previousResponseExists = null != qualifierData.SelectedPeak;
    }

    #endregion
  }
}
