/*
 * Drives the chart pane's toolbar and menu tools for spectrum, time-resolved (TRA) and stability
 * displays. The host calls SetState to refresh each tool's enabled, visible, checked, separator
 * and tooltip state, and calls Execute when the user invokes a tool. Both methods read the same
 * IUiState and its ChromSpecPane. SetState reads the pane's current flags, and Execute mostly
 * flips those same flags or calls pane actions, so what SetState shows follows the pane's state
 * after each Execute. Two private helpers hold the menu-validity rules shared by several tools.
 */
using System;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Implements IToolHandler explicitly, so SetState and Execute can be reached only through an
  /// IToolHandler reference, not through a ChromSpecToolHandler variable.
  /// </summary>
  public class ChromSpecToolHandler : IToolHandler
  {
    #region IToolHandler Members

    /// <summary>
    /// Each call handles the one tool named by toolState.Id. An Id with no case leaves toolState
    /// untouched, because the switch has no default.
    /// </summary>
    void IToolHandler.SetState(IToolState toolState, object objUiState)
    {
      // Because of the "as" cast, objUiState must be an IUiState, and its ChromSpecPane must be
      // set. Otherwise the first member access below throws a NullReferenceException.
      IUiState uiState = objUiState as IUiState;
      // pane is the same object as uiState.ChromSpecPane. Later cases use both forms for reads.
      IChromSpecPane pane = uiState.ChromSpecPane;

      switch (toolState.Id)
      {
        // This id is matched as a literal string rather than through ChromSpecToolIds. It is shown
        // and usable only while no method is being edited.
        case "ChromSpec.GraphicsDisplayMode":
          toolState.Enabled = !uiState.EditingMethod;
          toolState.Visible = !uiState.EditingMethod;
          break;
        // The stability, chrom/spec and auto-scale mode tools pass a condition and the pane's
        // current flag to SetCheckToolState. This way the check mark mirrors the pane. Execute
        // sets these modes to true rather than toggling them.
        case ChromSpecToolIds.ISTDStabMode:
          ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod, uiState.ChromSpecPane.ISTDStabMode);
          toolState.Visible = !uiState.EditingMethod;
          break;
        case ChromSpecToolIds.QCStabMode:
          ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod, uiState.ChromSpecPane.QCStabMode);
          toolState.Visible = !uiState.EditingMethod;
          break;

        case ChromSpecToolIds.ChromSpecMode:
          ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod, uiState.ChromSpecPane.ChromSpecMode);
          toolState.Visible = !uiState.EditingMethod;
          break;

        case ChromSpecToolIds.AutoScale:
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.CanAutoScale,
            uiState.ChromSpecPane.AutoScale);
          break;
        case ChromSpecToolIds.AutoScaleX:
        // AutoScaleX and AutoScaleY share one case. Their enabled state depends only on
        // CanAutoScale, and their visibility is never changed here.
        case ChromSpecToolIds.AutoScaleY:
          toolState.Enabled = uiState.ChromSpecPane.CanAutoScale;
          break;

        case ChromSpecToolIds.ChangeStabGraph:
          // Enabled only when all four hold: a batch is loaded, no method is being edited, the
          // stability display is shown, and no acquisition is running. Visibility needs only the
          // stability display.
          toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod
                     && uiState.ChromSpecPane.IsStabilityDisplay && (!uiState.IsAcquisition);
          toolState.Visible = uiState.ChromSpecPane.IsStabilityDisplay;
          break;
        case ChromSpecToolIds.CountDiaplayMode:
          // The count, annotate and log-Y tools apply to both spectrum and TRA displays, so each
          // one tests IsSpectrumDisplay || IsTRADisplay for both its enabled and visible state.
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay,
            pane.CountDisplayMode);
          toolState.Visible = (uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay);
          // SetSeparatorToolState is called after Visible is set, so it runs with this pass's
          // visibility.
          ToolUtils.SetSeparatorToolState(toolState);
          break;
        case ChromSpecToolIds.Annotate:
          ToolUtils.SetCheckToolState(toolState,
            (uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay) && (!uiState.IsAcquisition),
            uiState.ChromSpecPane.AnnotationMode);
          toolState.Visible = (uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay);
          break;
        case ChromSpecToolIds.IsLogScaleY:
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay,
            uiState.ChromSpecPane.IsLogScaleY);
          toolState.Visible = (uiState.ChromSpecPane.IsSpectrumDisplay || uiState.ChromSpecPane.IsTRADisplay);
          break;

        case ChromSpecToolIds.SpectrumMode:
          // SpectrumMode is always enabled. Its visibility is never set here.
          toolState.Enabled = true;
          break;
        case ChromSpecToolIds.SpectrumThreeRowsMode:
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.IsSpectrumDisplay && IsSpecCategoryValid(uiState),
            pane.SpectrumThreeRowsMode);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          break;
        case ChromSpecToolIds.SpectrumEnvelope:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.ChromSpecPane.IsMultipleCharts && uiState.ChromSpecPane.IsSpectrumDisplay,
            pane.SpectrumEnvwlope);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        case ChromSpecToolIds.IsCount:
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.IsSpectrumDisplay && IsSpecCategoryValid(uiState),
            pane.IsCount);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        case ChromSpecToolIds.Label.TuneStep:
          // ChromTuneStep must be positive. A value of 0 disables the tool even with a batch
          // loaded, no method being edited and a valid spectrum menu.
          toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod
                                  && uiState.ChromSpecPane.IsSpectrumDisplay && ToolUtils.IsValidMenu(uiState, AnalysisMode.Spectrum)
                                  && uiState.ChromSpecPane.ChromTuneStep > 0;
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          break;

        // ElementTemplate sets only Enabled and leaves visibility alone. The other
        // element-template tools below also hide outside the spectrum display.
        case ChromSpecToolIds.ElementTemplate:
          toolState.Enabled = !uiState.EditingMethod && uiState.ChromSpecPane.IsSpectrumDisplay;
          break;
        case ChromSpecToolIds.ElementTemplateMode:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.EditingMethod && uiState.ChromSpecPane.IsSpectrumDisplay,
            pane.ElementTemplateMode);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          break;
        case ChromSpecToolIds.AddElementTemplate:
          toolState.Enabled = !uiState.EditingMethod && uiState.ChromSpecPane.IsSpectrumDisplay;
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;
        case ChromSpecToolIds.IsElementTemplateAddtionMode:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.EditingMethod && uiState.ChromSpecPane.IsSpectrumDisplay,
            pane.IsElementTemplateAddtionMode);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        case ChromSpecToolIds.SubtractData:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.EditingMethod && ToolUtils.IsValidMenu(uiState, AnalysisMode.Spectrum)
                        && uiState.ChromSpecPane.IsSpectrumDisplay,
            uiState.ChromSpecPane.SubtractData);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          break;

        case ChromSpecToolIds.ChangeSpectrum:
          // ChangeSpectrum has the same rule as ChangeStabGraph, with a valid spectrum menu and
          // the spectrum display in place of the stability display.
          toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod
                     && ToolUtils.IsValidMenu(uiState, AnalysisMode.Spectrum)
                     && uiState.ChromSpecPane.IsSpectrumDisplay && (!uiState.IsAcquisition);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        case ChromSpecToolIds.OverLaidModeSpec:
          ToolUtils.SetCheckToolState(toolState,
            uiState.ChromSpecPane.IsMultipleCharts && uiState.ChromSpecPane.IsSpectrumDisplay && (!uiState.IsAcquisition),
            pane.OverLaidMode);
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        case ChromSpecToolIds.TabSpec:
          // The tabulate parent and its four child entries share one rule: they need the spectrum
          // display and valid current data.
          toolState.Enabled = uiState.ChromSpecPane.IsSpectrumDisplay && uiState.CurrentDataValid;
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;
        case ChromSpecToolIds.TabAvgSpecPoint:
        case ChromSpecToolIds.TabAvgSpecMass:
        case ChromSpecToolIds.TabRepSpecPoint:
        case ChromSpecToolIds.TabRepSpecMass:
          toolState.Enabled = uiState.ChromSpecPane.IsSpectrumDisplay && uiState.CurrentDataValid;
          toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
          break;

        // IsTRAValidMenu accepts either Chromatogram or Timechart mode, whereas Chromatogram,
        // Qualifiers and FollowPeakShape below require Chromatogram alone.
        case ChromSpecToolIds.ChromatoMode:
          toolState.Enabled = IsTRAValidMenu(uiState) && uiState.ChromSpecPane.IsTRADisplay;
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          break;
        case ChromSpecToolIds.Tic:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.EditingMethod && IsTRAValidMenu(uiState) && uiState.ChromSpecPane.IsTRADisplay,
            pane.ShowTIC);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        // Hidden as well as disabled during automatic optimization or outside Chromatogram mode. It
        // reads MethodTablePane, so that pane must be set too.
        case ChromSpecToolIds.Chromatogram:
          ToolUtils.SetCheckToolState(toolState,
            ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram) && (uiState.MethodTablePane.TaskMode != MethodEditTaskMode.AutomaticOptimization)
              && uiState.ChromSpecPane.IsTRADisplay,
            pane.ShowChromatogram);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay
                    && ((uiState.MethodTablePane.TaskMode != MethodEditTaskMode.AutomaticOptimization)
                       && ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram));
          break;
        case ChromSpecToolIds.Qualifiers:
          ToolUtils.SetCheckToolState(toolState,
              ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram) && (uiState.MethodTablePane.TaskMode != MethodEditTaskMode.AutomaticOptimization)
                && uiState.ChromSpecPane.IsTRADisplay,
            pane.ShowQualifiers);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay
                   && ((uiState.MethodTablePane.TaskMode != MethodEditTaskMode.AutomaticOptimization)
                     && ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram));

          break;
        case ChromSpecToolIds.PeakLabels:
          toolState.Enabled = IsTRAValidMenu(uiState) && uiState.ChromSpecPane.IsTRADisplay;
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.Baselines:
          ToolUtils.SetCheckToolState(toolState,
            IsTRAValidMenu(uiState) && uiState.ChromSpecPane.IsTRADisplay,
            pane.ShowBaselines);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.ManualIntegration:
          ToolUtils.SetCheckToolState(toolState,
            pane.CanManualIntegrate && !uiState.EditingMethod && IsTRAValidMenu(uiState)
                          && uiState.ChromSpecPane.IsTRADisplay,
            pane.ManualIntegrateMode);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          ToolUtils.SetSeparatorToolState(toolState);
          // The tooltip is chosen from toolState.Enabled as left by the SetCheckToolState call
          // above. So the text shown depends on the same condition that enables the tool.
          if (toolState.Enabled)
          {
            toolState.TooltipText = Resources.TooltipCaption_ManualInteg;
          }
          else
          {
            toolState.TooltipText = Resources.TooltipCaption_ManualIntegInfo;
          }
          break;
        case ChromSpecToolIds.ClearManualIntegration:
          // Enabled only when the pane reports there is manual integration to clear. Execute
          // additionally acts only while in manual integration mode.
          toolState.Enabled = pane.CanClearManualIntegration && !uiState.EditingMethod && IsTRAValidMenu(uiState)
                                     && uiState.ChromSpecPane.IsTRADisplay;
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.FollowPeakShape:
          ToolUtils.SetCheckToolState(toolState,
            !uiState.EditingMethod && ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram)
                           && uiState.ChromSpecPane.CanFollowPeakShape && uiState.ChromSpecPane.IsTRADisplay,
            pane.FollowPeakShape);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay
                    && ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram);
          break;
        case ChromSpecToolIds.ChangeChart:
          // The conditional term means that while a method is being edited, the chart can be
          // changed only with multiple charts shown; otherwise that term is true. For example,
          // EditingMethod=true with IsMultipleCharts=false disables the tool.
          toolState.Enabled = uiState.HasBatch && IsTRAValidMenu(uiState)
                   && uiState.ChromSpecPane.IsTRADisplay && (uiState.EditingMethod
                   ? uiState.ChromSpecPane.IsMultipleCharts : true)
                   && (!uiState.IsAcquisition);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.OverLaidModeTra:
          ToolUtils.SetCheckToolState(toolState,
            IsTRAValidMenu(uiState) && uiState.ChromSpecPane.IsMultipleCharts
                         && uiState.ChromSpecPane.IsTRADisplay && (!uiState.IsAcquisition),
            pane.OverLaidMode);
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.TabTra:
          // The TRA tabulate parent and both CSV export tools share one rule: a valid TRA menu,
          // the TRA display and valid current data.
          toolState.Enabled = IsTRAValidMenu(uiState)
                    && uiState.ChromSpecPane.IsTRADisplay
                    && uiState.CurrentDataValid;
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.TabRawDataToCsv:
        case ChromSpecToolIds.TabCpsDataToCsv:
          toolState.Enabled = IsTRAValidMenu(uiState)
                    && uiState.ChromSpecPane.IsTRADisplay
                    && uiState.CurrentDataValid;
          toolState.Visible = uiState.ChromSpecPane.IsTRADisplay;
          break;
        case ChromSpecToolIds.AreaPercentReport:
          // Enabled only with a loaded batch and a pane able to export the area-percent report.
          // Visibility is left unchanged.
          toolState.Enabled = uiState.HasBatch
                     && uiState.ChromSpecPane.CanExportAreaPercentReport;
          break;
      }
    }

    /// <summary>
    /// Performs the action for toolState.Id and leaves enabled and visible state to SetState. It
    /// has the same precondition that objUiState is an IUiState with a ChromSpecPane.
    /// </summary>
    void IToolHandler.Execute(IToolState toolState, object objUiState)
    {
      IUiState uiState = objUiState as IUiState;

      switch (toolState.Id)
      {
        // These mode tools assign true instead of toggling, so choosing an active mode again keeps
        // it on.
        case ChromSpecToolIds.ISTDStabMode:
          uiState.ChromSpecPane.ISTDStabMode = true;
          break;
        case ChromSpecToolIds.QCStabMode:
          uiState.ChromSpecPane.QCStabMode = true;
          break;

        case ChromSpecToolIds.ChromSpecMode:
          uiState.ChromSpecPane.ChromSpecMode = true;
          break;

        case ChromSpecToolIds.AutoScale:
          uiState.ChromSpecPane.AutoScale = true;
          break;
        case ChromSpecToolIds.AutoScaleX:
          uiState.ChromSpecPane.AutoScaleX();
          break;
        case ChromSpecToolIds.AutoScaleY:
          uiState.ChromSpecPane.AutoScaleY();
          break;

        case ChromSpecToolIds.ChangeStabGraph:
          uiState.ChromSpecPane.ChangeStabGraph();
          break;
        case ChromSpecToolIds.CountDiaplayMode:
          // Most check tools flip the pane flag they display. The next SetState pass then shows
          // the new check state.
          uiState.ChromSpecPane.CountDisplayMode = !uiState.ChromSpecPane.CountDisplayMode;
          break;
        case ChromSpecToolIds.Annotate:
          uiState.ChromSpecPane.AnnotationMode = !uiState.ChromSpecPane.AnnotationMode;
          break;
        case ChromSpecToolIds.SpectrumThreeRowsMode:
          uiState.ChromSpecPane.SpectrumThreeRowsMode = !uiState.ChromSpecPane.SpectrumThreeRowsMode;
          break;
        case ChromSpecToolIds.SpectrumEnvelope:
          uiState.ChromSpecPane.SpectrumEnvwlope = !uiState.ChromSpecPane.SpectrumEnvwlope;
          break;
        case ChromSpecToolIds.IsLogScaleY:
          uiState.ChromSpecPane.IsLogScaleY = !uiState.ChromSpecPane.IsLogScaleY;
          break;

        case ChromSpecToolIds.IsCount:
          uiState.ChromSpecPane.IsCount = !uiState.ChromSpecPane.IsCount;
          break;

        case ChromSpecToolIds.ElementTemplateMode:
          uiState.ChromSpecPane.ElementTemplateMode = !uiState.ChromSpecPane.ElementTemplateMode;
          break;
        case ChromSpecToolIds.AddElementTemplate:
          uiState.ChromSpecPane.AddElementTemplate();
          break;
        case ChromSpecToolIds.IsElementTemplateAddtionMode:
          uiState.ChromSpecPane.IsElementTemplateAddtionMode = !uiState.ChromSpecPane.IsElementTemplateAddtionMode;
          break;

        case ChromSpecToolIds.SubtractData:
          uiState.ChromSpecPane.SubtractData = !uiState.ChromSpecPane.SubtractData;
          break;

        case ChromSpecToolIds.ChangeSpectrum:
          uiState.ChromSpecPane.ChangeSpectrum();
          break;

        case ChromSpecToolIds.OverLaidModeSpec:
          uiState.ChromSpecPane.OverLaidMode = !uiState.ChromSpecPane.OverLaidMode;
          break;

        case ChromSpecToolIds.TabSpec:
          // TabSpec does nothing here. Its work happens in the child entries below.
          break;
        case ChromSpecToolIds.TabAvgSpecPoint:
          try
          {
            // isTra is worked out at execution time and passed as the last argument.
            bool isTra = IsTRAValidMenu(uiState);
            // Across the four spectrum tabulate cases, the second argument is true for the Mass
            // entries and false for the Point entries. The third argument is true for Avg and
            // false for Rep, and the fourth is always false.
            TabulateSpectrumToolHelper.Do(uiState, false, true, false, isTra);
          }
          catch (Exception ex)
          {
            // CheckException decides whether the exception is handled. If it returns false, the
            // bare throw rethrows the original exception with its stack trace intact.
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;
        case ChromSpecToolIds.TabAvgSpecMass:
          try
          {
            bool isTra = IsTRAValidMenu(uiState);
            TabulateSpectrumToolHelper.Do(uiState, true, true, false, isTra);
          }
          catch (Exception ex)
          {
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;
        case ChromSpecToolIds.TabRepSpecPoint:
          try
          {
            bool isTra = IsTRAValidMenu(uiState);
            TabulateSpectrumToolHelper.Do(uiState, false, false, false, isTra);
          }
          catch (Exception ex)
          {
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;
        case ChromSpecToolIds.TabRepSpecMass:
          try
          {
            bool isTra = IsTRAValidMenu(uiState);
            TabulateSpectrumToolHelper.Do(uiState, true, false, false, isTra);
          }
          catch (Exception ex)
          {
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;

        case ChromSpecToolIds.Tic:
          uiState.ChromSpecPane.ShowTIC = !uiState.ChromSpecPane.ShowTIC;
          break;
        case ChromSpecToolIds.Chromatogram:
          uiState.ChromSpecPane.ShowChromatogram = !uiState.ChromSpecPane.ShowChromatogram;
          break;
        case ChromSpecToolIds.Qualifiers:
          uiState.ChromSpecPane.ShowQualifiers = !uiState.ChromSpecPane.ShowQualifiers;
          break;
        case ChromSpecToolIds.PeakLabels:
          uiState.ChromSpecPane.ShowPeakLabelsDialog();
          break;
        case ChromSpecToolIds.Baselines:
          uiState.ChromSpecPane.ShowBaselines = !uiState.ChromSpecPane.ShowBaselines;
          break;
        case ChromSpecToolIds.ManualIntegration:
          // One tool both enters and leaves manual integration, choosing by the pane's current
          // ManualIntegrateMode.
          if (uiState.ChromSpecPane.ManualIntegrateMode)
          {
            uiState.ChromSpecPane.ExitManualIntegrationMode();
          }
          else
          {
            uiState.ChromSpecPane.EnterManualIntegrationMode();
          }
          break;
        case ChromSpecToolIds.ClearManualIntegration:
          // Clearing is done only while in manual integration mode. Otherwise the command is
          // silently ignored.
          if (uiState.ChromSpecPane.ManualIntegrateMode)
          {
            uiState.ChromSpecPane.ClearManualIntegration();
          }
          break;
        case ChromSpecToolIds.FollowPeakShape:
          uiState.ChromSpecPane.FollowPeakShape = !uiState.ChromSpecPane.FollowPeakShape;
          break;
        case ChromSpecToolIds.ChangeChart:
          uiState.ChromSpecPane.ChangeChart();
          break;
        case ChromSpecToolIds.OverLaidModeTra:
          uiState.ChromSpecPane.OverLaidMode = !uiState.ChromSpecPane.OverLaidMode;
          break;
        case ChromSpecToolIds.TabTra:
          // TabTra does nothing here. The CSV export entries below do the work.
          break;
        case ChromSpecToolIds.TabRawDataToCsv:
          try
          {
            // The two CSV exports differ only in the second argument: true for raw data, false for
            // CPS data.
            TabulateTRAToolHelper.Do(uiState, true, true, true);
          }
          catch (Exception ex)
          {
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;
        case ChromSpecToolIds.TabCpsDataToCsv:
          try
          {
            TabulateTRAToolHelper.Do(uiState, false, true, true);
          }
          catch (Exception ex)
          {
            if (!ToolUtils.CheckException(uiState, ex)) throw;
          }
          break;
        case ChromSpecToolIds.AreaPercentReport:
          try
          {
            AreaPercentReportToolHelper.Do(uiState);
          }
          catch (Exception ex)
          {
            // The area-percent report uses its own exception check. Unhandled exceptions are
            // rethrown in the same way as the tabulate cases.
            if (!ToolUtils.CheckAreaPercentReportException(uiState, ex)) throw;
          }
          break;
      }
    }

    #endregion

    #region utilities
    /// <summary>
    /// True when the current menu is valid for either Chromatogram or Timechart analysis.
    /// </summary>
    private static bool IsTRAValidMenu(IUiState uiState)
    {
      // Unlike ToolUtils.IsValidMenu with one mode, this accepts a menu valid for either mode. For
      // example, a Timechart-only menu passes here but fails the Chromatogram-only checks.
      return (ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram) || ToolUtils.IsValidMenu(uiState, AnalysisMode.Timechart));
    }
    /// <summary>
    /// Returns false only when a method is being edited and multiple charts are shown. In every
    /// other combination it returns true.
    /// </summary>
    private static bool IsSpecCategoryValid(IUiState uiState)
    {
      return !uiState.EditingMethod || !uiState.ChromSpecPane.IsMultipleCharts;
    }
    #endregion
  }
}
