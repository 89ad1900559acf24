/*
 * Drives the method-editing commands of the tool bar and menus. SetState works out, for each tool
 * id, whether the tool is enabled, visible or checked, reading the current IUiState. Execute
 * carries out the action for the same ids, either by calling a helper or command, or by changing
 * MethodTablePane.TaskMode, which moves the editor between its tasks. Most task moves first pass
 * ChangeTaskModeChecker, which can refuse to leave an analyte list that fails validation, and the
 * prev/next state and action methods share one task order. The Add Levels drop-down is wired
 * lazily: the first SetState call for that tool registers this handler, and Dropdown then defers
 * the level dialog to the UI thread through SynchronizeInvoke.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
   /// <summary>
   /// Enables methods for tool state and execute routines.
   /// </summary>
   public class MethodToolHandler : IToolHandler, IToolBeforeDropdownHandler
   {
      #region Constant
      /// <summary>
      /// Category strings passed to Trace.WriteLineIf so that enter and finish messages from this
      /// handler can be grouped. Each prefix is joined to CatBase at compile time because all parts
      /// are constants.
      /// </summary>
      private const string CatBase = "MethodToolHandler";
      private const string CatError = "[ERROR] " + CatBase;
      private const string CatVerbose = "[VERBOSE] " + CatBase;
      private const string CatEnter = "[Enter]" + CatBase;
      private const string CatFinish = "[Finish]" + CatBase;
      #endregion

      #region Field
      /// <summary>
      /// SetState runs on every refresh, so this flag makes the Add Levels drop-down registration
      /// happen once per handler instance.
      /// </summary>
      private bool m_registerAddLevels;
      private bool m_registerAddLevelsContext;
      #endregion

      #region IToolHandler Members
      #region IToolHandler Members
      /// <summary>
      /// Called per tool id to refresh its appearance. Many rules have the form editing ? condition
      /// : false, which equals editing &amp;&amp; condition, so those tools are off outside edit
      /// mode. The UI state arrives as object and is cast with as, so callers must pass an
      /// IUiState. Visibility is written only for task-specific tools; the rest keep whatever
      /// visibility they already have.
      /// </summary>
      void IToolHandler.SetState(IToolState toolState, object objUiState)
      {
         IUiState uiState = objUiState as IUiState;
         switch (toolState.Id)
         {
            case ToolsData.Method_Method:
               // The plain Method entry is offered only while no method is being edited.
               toolState.Enabled = !uiState.EditingMethod;
               break;

            case ToolsData.Method_New_Reset:
               // CanEditMethod ? true : EditingMethod is the same as CanEditMethod ||
               // EditingMethod, so New/Reset stays usable during an edit even when CanEditMethod
               // is false. The three Open cases below use the same rule.
               toolState.Enabled = uiState.CanEditMethod ? true : uiState.EditingMethod;
               break;

            case ToolsData.Method_Open_MethodOnly:
               toolState.Enabled = uiState.CanEditMethod ? true : uiState.EditingMethod;
               break;

            case ToolsData.Method_Open_MethodAndStandardData:
               toolState.Enabled = uiState.CanEditMethod ? true : uiState.EditingMethod;
               break;

            case ToolsData.Method_Open_FQParamCSCalibration:
               toolState.Enabled = uiState.CanEditMethod ? true : uiState.EditingMethod;
               break;

            case ToolsData.Method_Edit:
            case ToolsData.Method_Edit_Large:
               // Starting an edit needs both edit permission and a loaded batch; when
               // CanEditMethod is false the result is false without reading HasBatch.
               toolState.Enabled = uiState.CanEditMethod ? uiState.HasBatch : false;
               break;

            case ToolsData.Method_Validate:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_Save:
               // Save needs an existing file path: a method whose MethodFilePathName is null or
               // empty keeps Save disabled even while it is being edited.
               toolState.Enabled = uiState.EditingMethod ? !string.IsNullOrEmpty(uiState.EditMethodState.MethodFilePathName) : false;
               break;

            case ToolsData.Method_Exit:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_OpenStandardDataFile:
               // A standard data file can only be opened once the method has an analysis mode (an
               // unset mode reads as empty).
               toolState.Enabled = uiState.EditingMethod ? uiState.EditMethodState.CurrentAnalysisMode != string.Empty : false;
               break;

            case ToolsData.Method_IntegrationParametersSetup:
               // Integration setup uses the Chromatogram-plus-standard-data test in
               // IsIntegSetupEnabled, and only while editing.
               toolState.Enabled = uiState.EditingMethod ? IsIntegSetupEnabled(uiState) : false;
               break;

            case ToolsData.Method_ApplyIntegStdData:
               // Applies only to Chromatogram methods with standard data open. Visibility also requires
               // the analyte list task, so the button is hidden in the other tasks.
               toolState.Enabled = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString() ?
                  uiState.EditMethodState.IsOpenStandardData :
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList &&
                  uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString();
               ToolUtils.SetSeparatorToolState(toolState);
               break;

            case ToolsData.Method_UpdateRtInteg:
               // The conditional operator binds looser than the && chain, so this reads as
               // (editing && Chromatogram && standard data open) ? CanUpdateRTandIP : false.
               toolState.Enabled = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString() &&
                  uiState.EditMethodState.IsOpenStandardData ? uiState.MethodTablePane.CanUpdateRTandIP : false;
               // Visibility omits the standard-data test, so in Chromatogram editing without
               // standard data the button is shown but disabled rather than hidden.
               toolState.Visible = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString();
               break;

            case ToolsData.Method_ShiftRetentionTimes:
               // Shifting retention times does not need standard data; once editing a Chromatogram
               // method, the pane's CanShiftGlobalRT decides.
               toolState.Enabled = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString() ?
                  uiState.MethodTablePane.CanShiftGlobalRT :
                  false;
               toolState.Visible = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString();
               break;

            case ToolsData.Method_GlobalsSetup:
               // Enabled in and out of edit mode.
               toolState.Enabled = true;
               break;

            case ToolsData.Method_NewCalibrationLevel:
               // Enabled only in the full quant task while editing. Visibility uses the same task
               // test without the editing flag, so outside edit mode the button can be shown but
               // greyed.
               toolState.Enabled = uiState.EditingMethod ?
                  uiState.MethodTablePane.TaskMode == MethodEditTaskMode.FullQuantParameters :
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.FullQuantParameters;
               break;

            case ToolsData.Method_DeleteCalibrationRow:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanDeleteCalibrationRow : false;
               // Enabled state comes from the pane in any task while editing, but the button is
               // shown only in the full quant task.
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.FullQuantParameters;
               break;

            case ToolsData.Method_NewCompound:
               // Same pattern as the calibration level tool, applied to the analyte list task.
               toolState.Enabled = uiState.EditingMethod ?
                  uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList : 
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList;
               break;

            case ToolsData.Method_MethodIntegrateTimechart:
            case ToolsData.Method_MethodIntegrateTimechartAll:
               // Nested conditional. Outside Timechart editing the result is false. In the analyte
               // list task it is CanTimechartApply, and in any other task it is
               // IsOpenStandardData. Example: editing a Timechart method in the full quant task
               // with standard data open gives true. The single and all variants share this rule.
               toolState.Enabled = uiState.EditingMethod && uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Timechart.ToString() ?
                  uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList ?
                     uiState.MethodTablePane.CanTimechartApply :
                     uiState.EditMethodState.IsOpenStandardData :
                  false;
               break;

            case ToolsData.Method_LoadListFromAcqMethod:
               // Loading the list from acquisition is offered for every mode except Chromatogram, and
               // only shown in the analyte list task.
               toolState.Enabled = uiState.EditingMethod ? uiState.EditMethodState.CurrentAnalysisMode != AnalysisMode.Chromatogram.ToString() : false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList && uiState.EditingMethod &&
                  uiState.EditMethodState.CurrentAnalysisMode != AnalysisMode.Chromatogram.ToString();
               break;

            case ToolsData.Method_LoadListFromAcqData:
               // Same enable and visibility rule as loading from the acquisition method; this tool
               // additionally gets separator handling.
               toolState.Enabled = uiState.EditingMethod ? uiState.EditMethodState.CurrentAnalysisMode != AnalysisMode.Chromatogram.ToString() : false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList && uiState.EditingMethod &&
                  uiState.EditMethodState.CurrentAnalysisMode != AnalysisMode.Chromatogram.ToString();
               ToolUtils.SetSeparatorToolState(toolState);
               break;

            case ToolsData.Method_EditInterferenceEquation:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_AnalysisMethod:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_WorklistActions:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_AnalyteList:
               // The analyte list task is offered only when full quant analysis is checked, the
               // same test as the full quant tool below.
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.FullQuantAnalysis ) : false;
               break;

            case ToolsData.Method_FullQuant:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.FullQuantAnalysis ) : false;
               break;

            case ToolsData.Method_QCParameters:
               // Reads as (editing && QC check on full quant) ? full quant checked : false, so QC
               // parameters need all three conditions. Import QC below shares this rule but is
               // shown only in the QC task.
               toolState.Enabled = uiState.EditingMethod && uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant ) ? uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.FullQuantAnalysis ) : false;
               break;

            case ToolsData.Method_ImportQCParameters:
               toolState.Enabled = uiState.EditingMethod && uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant ) ? uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.FullQuantAnalysis ) : false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.QCParameters;
               ToolUtils.SetSeparatorToolState( toolState );
               break;

            case ToolsData.Method_SemiQuant:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis) : false;
               break;

            case ToolsData.Method_IsotopeRatio:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis) : false;
               break;

            case ToolsData.Method_IsotopeDilution:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis) : false;
               break;

            case ToolsData.Method_FullQuantOutlier:
               // Outlier parameters need full quant checked and QC check not checked, while QC
               // parameters need QC check checked. At most one of the two tools is enabled at a
               // time.
               toolState.Enabled = uiState.EditingMethod && uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis) ?
                  !uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant ) :
                  false;
               break;

            case ToolsData.Method_EditReportTemplates:
               toolState.Enabled = true;
               break;

            case ToolsData.Method_FillDown:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanFillDown : false;
               break;

            case ToolsData.Method_FillAcross:
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanFillAcross : false;
               break;

            case ToolsData.Method_MultiplyConc:
               toolState.Enabled = uiState.EditingMethod? uiState.MethodTablePane.CanMultiplyConcDialog : false;
               break;

            case ToolsData.Method_ApplyGlobalSamples:
               // The check mark mirrors the pane's ApplyGlobalSamples flag, and Execute toggles
               // that flag; editing decides whether the tool is usable.
               ToolUtils.SetCheckToolState( toolState, uiState.EditingMethod, uiState.MethodTablePane.ApplyGlobalSamples );
               break;

            case ToolsData.Method_ApplyQCCheckToAll:
               // Enabled only while editing and while the pane reports ApplyQCCheckToAll as true;
               // Execute sets it to true rather than toggling it.
               toolState.Enabled = uiState.EditingMethod ? 
                  uiState.MethodTablePane.ApplyQCCheckToAll : 
                  false;
               break;

            case ToolsData.Method_ApplyReportFlagToAll:
               toolState.Enabled = uiState.EditingMethod ?
                  uiState.MethodTablePane.ApplyReportFlagToAll :
                  false;
               break;

            case ToolsData.Method_AddStandardElement:
               toolState.Enabled = uiState.EditingMethod;
               // Shown only in the semi quant task but enabled in any task while editing.
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.SemiQuantParams;
               ToolUtils.SetSeparatorToolState( toolState );
               break;

            case ToolsData.Method_AddISTDElement:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_RemoveSQElement:
               toolState.Enabled = uiState.EditingMethod ? 
                  uiState.MethodTablePane.CanRemoveSQElement : 
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.SemiQuantParams;               
               break;

            case ToolsData.Method_RemoveSQISTD:
               toolState.Enabled = uiState.EditingMethod ? 
                  uiState.MethodTablePane.CanRemoveSQISTD : 
                  false;
               break;

            case ToolsData.Method_SetupAnalysisParam:
               // SetupAnalysisParamState handles enabled state, visibility and the separator
               // together, all based on the current task.
               SetupAnalysisParamState( uiState, toolState, uiState.MethodTablePane.TaskMode );
               break;

            case ToolsData.Method_TaskLabel:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_PrevTask:
               // Prev and next arrows are computed from the current task by helper methods that
               // follow the same order as PrevBasicTask and NextBasicTask.
               MethodPrevTaskState( uiState, toolState, uiState.MethodTablePane.TaskMode );
               break;

            case ToolsData.Method_NextTask:
               MethodNextTaskState( uiState, toolState, uiState.MethodTablePane.TaskMode );
               break;

            case ToolsData.Method_RemoveElement:                              
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanRemoveElement : false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList;
               break;

            case ToolsData.Method_AddLevels:
               // Enabled in any task while editing, but shown only in the full quant task.
               toolState.Enabled = uiState.EditingMethod;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.FullQuantParameters;
               ToolUtils.SetSeparatorToolState(toolState);
               // The flag is set even when the tool is not an IPopupMenuToolState, so registration
               // is not retried on later refreshes. After registration, Dropdown below receives
               // this tool's drop-down events.
               if (!m_registerAddLevels)
               {
                  if (toolState is IPopupMenuToolState)
                  {
                     // bind dropdown handler
                     ((IPopupMenuToolState)toolState).BeforeToolDropdown(this, true);
                  }
                  m_registerAddLevels = true;
               }
               break;

            case ToolsData.Method_AddLevelsContext:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_AddLevel1:
            case ToolsData.Method_AddLevel2:
            case ToolsData.Method_AddLevel3:
            case ToolsData.Method_AddLevel4:
            case ToolsData.Method_AddLevel5:
               toolState.Enabled = uiState.EditingMethod;
               break;

            case ToolsData.Method_LockAnalyteColumns:
               // The check mark mirrors LockAnalyteColumns; the tool is usable only in the full
               // quant task while editing.
               ToolUtils.SetCheckToolState(toolState, 
                  uiState.EditingMethod ? uiState.MethodTablePane.TaskMode == MethodEditTaskMode.FullQuantParameters : false, 
                  uiState.MethodTablePane.LockAnalyteColumns);
               break;

            case ToolsData.Method_AddElementForIR:
               toolState.Enabled = uiState.EditingMethod ?
                  uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio :
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio;
               ToolUtils.SetSeparatorToolState(toolState);
               break;

            case ToolsData.Method_RemoveElementForIR:
               toolState.Enabled = uiState.EditingMethod && uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio ?
                  uiState.MethodTablePane.CanRemoveElementForIR :
                  false;
               toolState.Visible = uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio;
               break;

            case ToolsData.Method_AddNumeratorRow:
               toolState.Enabled = uiState.EditingMethod && uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio ?
                  uiState.MethodTablePane.CanAddNumeratorRow :
                  false;
               break;

            case ToolsData.Method_AddDenominatorsContext:
            case ToolsData.Method_AddDenominators1:
            case ToolsData.Method_AddDenominators2:
            case ToolsData.Method_AddDenominators3:
            case ToolsData.Method_AddDenominators4:
            case ToolsData.Method_AddDenominators5:
               // The context entry and the five fixed counts share one rule: editing in the
               // isotope ratio task.
               toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio : false;
               break;

            case ToolsData.Method_LockNumeratorColumns:
               ToolUtils.SetCheckToolState(toolState,
                  uiState.EditingMethod ? uiState.MethodTablePane.TaskMode == MethodEditTaskMode.IsotopeRatio : false,
                  uiState.MethodTablePane.LockNumeratorColumns);
               break;
         }
      }

      /// <summary>
      /// Runs the action for a tool id. Calls that can fail are wrapped so that
      /// ToolUtils.CheckException, or CheckOpenMethodException when opening, can handle the
      /// exception. When it returns false, the exception is rethrown with throw;, which keeps the
      /// original stack trace. Ids without a case do nothing.
      /// </summary>
      void IToolHandler.Execute(IToolState toolState, object objUiState)
      {
         IUiState uiState = objUiState as IUiState;
         switch (toolState.Id)
         {
            case ToolsData.Method_New_Reset:
               try
               { NewMethodHelper.Do(uiState); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_Open_MethodOnly:
               // Opening the method alone and opening it with standard data differ only in this
               // flag: true here, false in the next case.
               try
               { OpenMethodHelper.Do(uiState, true); }
               catch (Exception ex) { if (!ToolUtils.CheckOpenMethodException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_Open_MethodAndStandardData:
               try
               { OpenMethodHelper.Do(uiState, false); }
               catch (Exception ex) { if (!ToolUtils.CheckOpenMethodException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_Open_FQParamCSCalibration:
               try
               { OpenFQParamCSCalibHelper.Do(uiState); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_ImportQCParameters:
               try
               { OpenQCParamHelper.Do( uiState ); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_Edit:
            case ToolsData.Method_Edit_Large:
               // MethodEdit returns no result, so the switch to the analysis method task below
               // follows it in every case.
               MethodEdit(uiState);
               uiState.MethodTablePane.TaskMode = MethodEditTaskMode.AnalysisMethod;
               break;

            case ToolsData.Method_Save:
               // Validation runs first. If it fails, nothing is saved and the Save As command is
               // not started.
               if (!SaveExitMethodHelper.Validate(uiState, true)) break;
               using (new ShowWaitCursor())
               {
                  // input the method path so the Save As dialog will preset the file name
                  ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpSaveMethodAs),
                     uiState.EditMethodState.MethodFilePathName, uiState.CurrentBatchId);
               }
               break;

            case ToolsData.Method_Exit:
               try
               { SaveExitMethodHelper.AskSaveExit(uiState); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_AnalysisMethod:
               // Goes through ChangeTaskModeChecker, so leaving an analyte list that fails
               // validation is refused and the task stays put.
               GoAnalysisMethodTask(uiState);
               break;

            case ToolsData.Method_Validate:
               try
               { uiState.MethodErrorListPane.ValidateMethod(true); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_IntegrationParametersSetup:
               GoIntegrationParametersTask(uiState);
               break;

            case ToolsData.Method_AnalyteList:
               // Unlike most task moves, going to the analyte list runs no task check.
               GoAnalyteListTask(uiState);
               break;

            case ToolsData.Method_FullQuant:
               GoFullQuantParametersTask(uiState);
               break;

            case ToolsData.Method_SemiQuant:
               GoSemiQuantParametersTask(uiState);
               break;

            case ToolsData.Method_IsotopeRatio:
               GoIsotopeRatioParametersTask(uiState);
               break;

            case ToolsData.Method_QCParameters:
               // Checks before switching; if the check refuses, the task stays as it is.
               if (!ChangeTaskModeChecker(true, MethodEditTaskMode.QCParameters, uiState))
                  break;
               uiState.MethodTablePane.TaskMode = MethodEditTaskMode.QCParameters;
               break;

            case ToolsData.Method_FullQuantOutlier:
               if (!ChangeTaskModeChecker(true, MethodEditTaskMode.QuantFQOutlierParams, uiState))
                  break;
               uiState.MethodTablePane.TaskMode = MethodEditTaskMode.QuantFQOutlierParams;
               break;

            case ToolsData.Method_NewCalibrationLevel:
               uiState.MethodTablePane.AddCalibrationRow();
               break;

            case ToolsData.Method_DeleteCalibrationRow:
               uiState.MethodTablePane.DeleteCalibrationRow();
               break;

            case ToolsData.Method_NewCompound:
               uiState.MethodTablePane.AddTargetCompoundRow();
               break;

            case ToolsData.Method_FillDown:
               uiState.MethodTablePane.FillDown();
               break;

            case ToolsData.Method_FillAcross:
               uiState.MethodTablePane.FillAcross();
               break;

            case ToolsData.Method_MultiplyConc:
               uiState.MethodTablePane.ShowMultiplyConcDialog();
               break;

            case ToolsData.Method_OpenStandardDataFile:
               try
               {
                  // After standard data opens, the task jumps to integration setup for Chromatogram and
                  // to the analyte list for time-resolved analysis. In any other mode, or if the
                  // helper returns false, the task stays unchanged.
                  if (OpenStandardDataFileHelper.Do(uiState))
                  {
                     if (uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.IntegrationParameters;
                     else if (uiState.EditMethodState.CurrentAnalysisMode == AnalysisMode.Timechart.ToString())
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.AnalyteList;
                  }
               }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_ApplyIntegStdData:
               try
               { ApplyIntegStdDataHelper.AskApply(uiState, /*isRT*/ false); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_UpdateRtInteg:
               try
               { ApplyIntegStdDataHelper.AskApply(uiState, /*isRT*/ true); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_ShiftRetentionTimes:
               uiState.MethodTablePane.ShiftGlobalRT();
               break;

            case ToolsData.Method_MethodIntegrateTimechart:
               // The single and all variants differ only in the flag passed: false here, true in
               // the next case.
               uiState.MethodTablePane.IntegrationWithTimechartParam( false );
               break;

            case ToolsData.Method_MethodIntegrateTimechartAll:
               uiState.MethodTablePane.IntegrationWithTimechartParam( true );
               break;

            case ToolsData.Method_LoadListFromAcqMethod:
               uiState.MethodTablePane.LoadListFromAcqMethod();
               break;

            case ToolsData.Method_LoadListFromAcqData:
               uiState.MethodTablePane.LoadListFromAcqData();
               break;

            case ToolsData.Method_EditInterferenceEquation:
               uiState.MethodTablePane.EditInterferenceEquation();
               break;

            case ToolsData.Method_ApplyGlobalSamples:
               // Toggles the pane flag; SetState shows the new value as the tool's check mark on
               // the next refresh.
               uiState.MethodTablePane.ApplyGlobalSamples = !uiState.MethodTablePane.ApplyGlobalSamples;
               break;

            case ToolsData.Method_ApplyQCCheckToAll:
               uiState.MethodTablePane.ApplyQCCheckToAll = true;
               break;

            case ToolsData.Method_ApplyReportFlagToAll:
               uiState.MethodTablePane.ApplyReportFlagToAll = true;
               break;

            case ToolsData.Method_AddStandardElement:
               uiState.MethodTablePane.AddStandardElement();
               break;

            case ToolsData.Method_AddISTDElement:
               uiState.MethodTablePane.AddISTDElement();
               break;

            case ToolsData.Method_RemoveSQElement:
               uiState.MethodTablePane.RemoveSQElement();
               break;

            case ToolsData.Method_RemoveSQISTD:
               uiState.MethodTablePane.RemoveSQISTD();
               break;

            case ToolsData.Method_EditReportTemplates:
               try
               { EditReportTemplateHelper.AskCreate(uiState); }
               catch (Exception ex) { if (!ToolUtils.CheckException(uiState, ex)) throw; }
               break;

            case ToolsData.Method_SetupAnalysisParam:
               SetupAnalysisParameters(uiState, toolState);
               break;

            case ToolsData.Method_TaskLabel:
               break;

            case ToolsData.Method_PrevTask:
               PrevBasicTask( uiState, toolState );
               break;

            case ToolsData.Method_NextTask:
               NextBasicTask( uiState, toolState );
               break;

            case ToolsData.Method_RemoveElement:
               uiState.MethodTablePane.RemoveElement();
               break;

            case ToolsData.Method_IsotopeDilution:
               break;

            case ToolsData.Method_GlobalsSetup:
               // Switches the table to the isotope dilution task under a wait cursor; no task
               // check runs first.
               using (new ShowWaitCursor())
               {
                  uiState.MethodTablePane.TaskMode = MethodEditTaskMode.IsotopeDilution;
               }
               break;

            case ToolsData.Method_WorklistActions:
               if (!ChangeTaskModeChecker(true, MethodEditTaskMode.WorklistActions, uiState)) break;
               uiState.MethodTablePane.TaskMode = MethodEditTaskMode.WorklistActions;
               break;

            case ToolsData.Method_LockAnalyteColumns:
               uiState.MethodTablePane.LockAnalyteColumns = !uiState.MethodTablePane.LockAnalyteColumns;
               break;

            case ToolsData.Method_AddLevel1:
               // Each fixed Add Level entry adds that many calibration rows through AddLevels,
               // from one to five.
               AddLevels(uiState, 1);
               break;

            case ToolsData.Method_AddLevel2:
               AddLevels(uiState, 2);
               break;

            case ToolsData.Method_AddLevel3:
               AddLevels(uiState, 3);
               break;

            case ToolsData.Method_AddLevel4:
               AddLevels(uiState, 4);
               break;

            case ToolsData.Method_AddLevel5:
               AddLevels(uiState, 5);
               break;

            case ToolsData.Method_AddElementForIR:
               uiState.MethodTablePane.AddElementForIR();
               break;

            case ToolsData.Method_RemoveElementForIR:
               uiState.MethodTablePane.RemoveElementForIR();
               break;

            case ToolsData.Method_AddNumeratorRow:
               uiState.MethodTablePane.AddNumeratorRow();
               break;

            case ToolsData.Method_AddDenominators1:
               // Each fixed denominator entry calls AddDenominators with its count, from one to
               // five.
               AddDenominators(uiState, 1);
               break;

            case ToolsData.Method_AddDenominators2:
               AddDenominators(uiState, 2);
               break;

            case ToolsData.Method_AddDenominators3:
               AddDenominators(uiState, 3);
               break;

            case ToolsData.Method_AddDenominators4:
               AddDenominators(uiState, 4);
               break;

            case ToolsData.Method_AddDenominators5:
               AddDenominators(uiState, 5);
               break;

            case ToolsData.Method_LockNumeratorColumns:
               uiState.MethodTablePane.LockNumeratorColumns = !uiState.MethodTablePane.LockNumeratorColumns;
               break;
         }
      }
      #endregion
      #endregion
      #region IToolBeforeDropdownHandler Members

      /// <summary>
      /// Called just before a registered tool drops down. The tool-bar Add Levels tool is routed to
      /// the level dialog, and the context-menu id throws NotSupportedException. The UI state is
      /// cast directly, so an argument that is not an IUiState throws InvalidCastException.
      /// </summary>
      void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
      {
         IUiState uiState = (IUiState)uiStateObj;
         switch (toolState.Id)
         {
            case ToolsData.Method_AddLevels:
               DropdownAddLevels(uiState, toolState, true);
               break;

            case ToolsData.Method_AddLevelsContext:
               throw new NotSupportedException();
         }
      }
      /// <summary>
      /// toolState.Bounds is read now. Rectangle is a struct, so the posted call keeps that value
      /// even if the tool is gone by the time the delegate runs. BeginInvoke returns at once, and
      /// the dialog opens later on the thread behind SynchronizeInvoke.
      /// </summary>
      private static void DropdownAddLevels(IUiState uiState, IToolState toolState, bool isToolBar)
      {
         // Since menu items probably have been disposed, so we defer to UI thread later on
         uiState.SynchronizeInvoke.BeginInvoke(new ShowAddLevelsMethod(ShowAddLevelsDialog), new object[] { uiState, toolState.Bounds, isToolBar });
      }
      /// <summary>
      /// Signature for the deferred call; its parameters match, in order, the object array built in
      /// DropdownAddLevels.
      /// </summary>
      private delegate void ShowAddLevelsMethod(IUiState state, Rectangle toolBounds, bool isToolBar);
      /// <summary>
      /// Offers one to five levels: the map keys are the names passed to the dialog and the values
      /// are the counts. If the user confirms, the count from GetLevelCount goes to AddLevels; any
      /// other dialog result adds nothing.
      /// </summary>
      private static void ShowAddLevelsDialog(IUiState uiState, Rectangle toolBounds, bool isToolBar)
      {
         if (uiState == null) return;

         Dictionary<string, int> levelHash = new Dictionary<string, int>();
         for (int i = 1; i <= 5; i++)
            levelHash.Add(i.ToString(), i);

         using (AddLevelsDialog dlg = new AddLevelsDialog())
         {
            // From the tool bar the dialog opens at the button's lower-left corner, and from a
            // menu at the item's upper-right corner. Example: bounds at x 100, y 20, width 24,
            // height 24 give (100, 44) for the tool bar and (124, 20) otherwise.
            dlg.Location = isToolBar ? 
               new Point(toolBounds.Left, toolBounds.Bottom) :
               new Point(toolBounds.Right, toolBounds.Top);
            dlg.SetLevelNames(levelHash);
            // ShowDialog is modal with MainFrame as owner; the using block disposes the dialog on
            // every path, including the early return.
            if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame)) return;
            AddLevels(uiState, dlg.GetLevelCount());
         }
      }

      /// <summary>
      /// Adds count calibration rows one at a time; a count of zero or less adds none. Verbose
      /// tracing marks entry and exit under the CatEnter and CatFinish categories.
      /// </summary>
      private static void AddLevels(IUiState uiState, int count)
      {
         Trace.WriteLineIf( TraceSettings.TraceVerbose, "Enter - Addlevels", CatEnter );
         for (int i = 0; i < count; i++)
            uiState.MethodTablePane.AddCalibrationRow();

         Trace.WriteLineIf( TraceSettings.TraceVerbose, "Finish - AddLevels", CatFinish );
      }

      /// <summary>
      /// Adds denominators count times through the pane; a count of zero or less adds none. Tracing
      /// matches AddLevels.
      /// </summary>
      private static void AddDenominators(IUiState uiState, int count)
      {
         Trace.WriteLineIf( TraceSettings.TraceVerbose, "Enter - AddDenominators", CatEnter );
         for (int i = 0; i < count; i++)
            uiState.MethodTablePane.AddDenominators();

         Trace.WriteLineIf( TraceSettings.TraceVerbose, "Finish - AddDenominators", CatFinish );
      }
      #endregion
      #region utility methods

      /// <summary>
      /// Starts editing and then imports the method from the current sample of the current batch.
      /// Both steps run under a wait cursor that ends when the using block disposes it, and the
      /// import runs only when the start command returns true.
      /// </summary>
      internal static void MethodEdit(IUiState uiState)
      {
         using (new ShowWaitCursor())
         {
            if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpStartMethodEditing)))
               return;

            if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpImportMethodFromSample),
               uiState.CurrentBatchId,
               uiState.CurrentSampleId))
               return;
         }
      }

      /// <summary>
      /// Gate for task moves. It refuses only when the current task is the analyte list and
      /// ValidateAnalyteListChecker returns false; from any other task the move is allowed.
      /// </summary>
      private bool ChangeTaskModeChecker(bool askUser, MethodEditTaskMode newTask, IUiState uiState)
      {
         if (uiState.MethodTablePane.TaskMode == MethodEditTaskMode.AnalyteList &&
             !uiState.MethodErrorListPane.ValidateAnalyteListChecker(true, MethodEditTaskMode.QCParameters))
            return false;

         return true;
      }

      /// <summary>
      /// Prev is off outside edit mode and in the analysis method task, which is the first task.
      /// The basic tasks after it and the advanced tasks (QC, outlier, worklist) have a
      /// predecessor; any other task disables the arrow.
      /// </summary>
      private static void MethodPrevTaskState(IUiState uiState, IToolState toolState, MethodEditTaskMode curretnMode)
      {
         if (!uiState.EditingMethod)
         {
            toolState.Enabled = false;
            return;
         }
         switch( curretnMode )
         {
            case MethodEditTaskMode.AnalysisMethod:
               toolState.Enabled = false;
               break;

            case MethodEditTaskMode.AnalyteList:
            case MethodEditTaskMode.FullQuantParameters:
            case MethodEditTaskMode.SemiQuantParams:
            case MethodEditTaskMode.IsotopeRatio:
               toolState.Enabled = true;
               break;

            case MethodEditTaskMode.IntegrationParameters:
               toolState.Enabled = true;
               break;

            default:
               toolState.Enabled = IsAdvancedTask( curretnMode );
               break;
         }
      }

      /// <summary>
      /// Next is on when a later task exists for the checked methods. Example: in full quant with
      /// only isotope ratio checked, Next is enabled and NextBasicTask goes to the isotope ratio
      /// task. Isotope ratio, and every task without a case, end the chain.
      /// </summary>
      private static void MethodNextTaskState(IUiState uiState, IToolState toolState, MethodEditTaskMode curretnMode)
      {
         if (!uiState.EditingMethod)
         {
            toolState.Enabled = false;
            return;
         }
         switch (curretnMode)
         {
            case MethodEditTaskMode.AnalysisMethod:
               // From the analysis method, any one of full quant, semi quant, isotope ratio or
               // integration setup is enough to give a next task.
               toolState.Enabled = uiState.MethodTablePane.CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems.FullQuantAnalysis ) ||
                  uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis) ||
                  uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis) ||
                  IsIntegSetupEnabled( uiState );
               break;

            case MethodEditTaskMode.AnalyteList:
               // While editing, the analyte list leads to the full quant parameters in every case.
               toolState.Enabled = true;
               break;

            case MethodEditTaskMode.IntegrationParameters:
               toolState.Enabled = uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis) ||
                  uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis) ||
                  uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis);
               break;

            case MethodEditTaskMode.FullQuantParameters:
               toolState.Enabled = uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis) ||
                  uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis);
               break;

            case MethodEditTaskMode.SemiQuantParams:
               toolState.Enabled = uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis);
               break;

            case MethodEditTaskMode.IsotopeRatio:
               toolState.Enabled = false;
               break;

            default:
               toolState.Enabled = false;
               break;
         }
      }

      /// <summary>
      /// Lists the tasks outside the basic prev/next chain; PrevBasicTask sends them back into it.
      /// </summary>
      private static bool IsAdvancedTask(MethodEditTaskMode task)
      {
         switch (task)
         {
            case MethodEditTaskMode.QCParameters:
            case MethodEditTaskMode.QuantFQOutlierParams:
            case MethodEditTaskMode.WorklistActions:
               return true;
         }
         return false;
      }

      /// <summary>
      /// Moves one step back through the order analysis method, integration parameters, analyte
      /// list, full quant, semi quant, isotope ratio. It skips tasks whose method is not checked
      /// or, for integration, whose setup is not enabled. Every move goes through a Go method, so a
      /// refused task check leaves the task unchanged.
      /// </summary>
      private void PrevBasicTask(IUiState uiState, IToolState toolState)
      {
         switch (uiState.MethodTablePane.TaskMode)
         {
            case MethodEditTaskMode.IntegrationParameters:
               GoAnalysisMethodTask( uiState );
               break;

            case MethodEditTaskMode.AnalyteList:
               if (IsIntegSetupEnabled(uiState))
               {
                  GoIntegrationParametersTask(uiState);
                  break;
               }
               GoAnalysisMethodTask(uiState);
               break;

            case MethodEditTaskMode.FullQuantParameters:
               GoAnalyteListTask(uiState);
               break;

            case MethodEditTaskMode.SemiQuantParams:
               // Example: semi quant with full quant checked goes back to the full quant
               // parameters; with full quant unchecked and no Chromatogram standard data, it goes
               // to the analysis method.
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis))
               {
                  GoFullQuantParametersTask(uiState);
                  break;
               }
               if (IsIntegSetupEnabled(uiState))
               {
                  GoIntegrationParametersTask(uiState);
                  break;
               }
               GoAnalysisMethodTask(uiState);
               break;

            case MethodEditTaskMode.IsotopeRatio:
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
               {
                  GoSemiQuantParametersTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis))
               {
                  GoFullQuantParametersTask(uiState);
                  break;
               }
               if (IsIntegSetupEnabled(uiState))
               {
                  GoIntegrationParametersTask(uiState);
                  break;
               }
               GoAnalysisMethodTask(uiState);
               break;

            default:
               // Advanced tasks return to the last available basic task, trying isotope ratio,
               // semi quant, integration and finally the analysis method.
               if (IsAdvancedTask(uiState.MethodTablePane.TaskMode))
               {
                  if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
                  {
                     GoIsotopeRatioParametersTask(uiState);
                     break;
                  }
                  if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
                  {
                     GoSemiQuantParametersTask(uiState);
                     break;
                  }
                  if (IsIntegSetupEnabled(uiState))
                  {
                     GoIntegrationParametersTask(uiState);
                     break;
                  }
                  GoAnalysisMethodTask(uiState);
               }
               break;
         }
      }

      /// <summary>
      /// Moves one step forward in the same order as PrevBasicTask. When no later task fits, the
      /// task stays as it is.
      /// </summary>
      private void NextBasicTask(IUiState uiState, IToolState toolState)
      {
         switch (uiState.MethodTablePane.TaskMode)
         {
            case MethodEditTaskMode.AnalysisMethod:
               // Integration setup comes first in Chromatogram mode with standard data open.
               // Otherwise the first checked method decides the next task.
               if (IsIntegSetupEnabled(uiState)) 
               { 
                  GoIntegrationParametersTask(uiState); 
                  break; 
               }
               // Full quant starts at the analyte list rather than at the full quant parameters.
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis))
               {
                  GoAnalyteListTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
               {
                  GoSemiQuantParametersTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
               {
                  GoIsotopeRatioParametersTask(uiState);
                  break;
               }
               break;

            case MethodEditTaskMode.IntegrationParameters:
               // After integration setup, the same choice is made as from the analysis method,
               // without the integration step.
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis))
               {
                  GoAnalyteListTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
               {
                  GoSemiQuantParametersTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
               {
                  GoIsotopeRatioParametersTask(uiState);
                  break;
               }
               break;

            case MethodEditTaskMode.AnalyteList:
               GoFullQuantParametersTask(uiState);
               break;

            case MethodEditTaskMode.FullQuantParameters:
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
               {
                  GoSemiQuantParametersTask(uiState);
                  break;
               }
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
               {
                  GoIsotopeRatioParametersTask(uiState);
                  break;
               }
               break;

            case MethodEditTaskMode.SemiQuantParams:
               if (uiState.MethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
               {
                  GoIsotopeRatioParametersTask(uiState);
               }
               break;

            case MethodEditTaskMode.IsotopeRatio:
               //do nothing
               break;
         }
      }

      /// <summary>
      /// Integration setup needs Chromatogram to be the valid menu and standard data to be open.
      /// </summary>
      private static bool IsIntegSetupEnabled(IUiState uiState)
      {
         return ToolUtils.IsValidMenu(uiState, AnalysisMode.Chromatogram) &&
            uiState.EditMethodState.IsOpenStandardData;
      }

      /// <summary>
      /// Each Go method checks the move first and changes TaskMode only if the check allows it.
      /// </summary>
      private void GoAnalysisMethodTask(IUiState uiState)
      {
         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.AnalysisMethod, uiState))
            return;
         uiState.MethodTablePane.TaskMode = MethodEditTaskMode.AnalysisMethod;
      }

      /// <summary>
      /// Switches directly, without ChangeTaskModeChecker.
      /// </summary>
      private void GoAnalyteListTask(IUiState uiState)
      {
         uiState.MethodTablePane.TaskMode = MethodEditTaskMode.AnalyteList;
      }

      private void GoIntegrationParametersTask(IUiState uiState)
      {
         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.IntegrationParameters, uiState))
            return;
         uiState.MethodTablePane.TaskMode = MethodEditTaskMode.IntegrationParameters;
      }

      private void GoFullQuantParametersTask(IUiState uiState)
      {
         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.FullQuantParameters, uiState))
            return;
         uiState.MethodTablePane.TaskMode = MethodEditTaskMode.FullQuantParameters;
      }

      private void GoSemiQuantParametersTask(IUiState uiState)
      {
         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.SemiQuantParams, uiState))
            return;
         uiState.MethodTablePane.TaskMode = MethodEditTaskMode.SemiQuantParams;
      }

      private void GoIsotopeRatioParametersTask(IUiState uiSate)
      {
         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.IsotopeRatio, uiSate))
            return;
         uiSate.MethodTablePane.TaskMode = MethodEditTaskMode.IsotopeRatio;
      }

      /// <summary>
      /// Returns true when the QC task is, or becomes, current, and false when the check refuses
      /// the move. Being in the QC task already skips the check.
      /// </summary>
      private bool GoQCParametersTask(IUiState uiSate)
      {
         if (uiSate.MethodTablePane.TaskMode == MethodEditTaskMode.QCParameters)
            return true; // no need to switch tasks

         if (!ChangeTaskModeChecker(true, MethodEditTaskMode.QCParameters, uiSate))
            return false;
         uiSate.MethodTablePane.TaskMode = MethodEditTaskMode.QCParameters;
         return true;
      }

      /// <summary>
      /// Outside the analyte list, the tool is hidden, disabled and loses its separator. In the
      /// list, it is shown with a separator and enabled when any analysis item other than QC check,
      /// isotope dilution and isotope ratio is checked. Example: only semi quant checked enables
      /// it; only isotope ratio checked leaves it disabled.
      /// </summary>
      private static void SetupAnalysisParamState(IUiState uiState, IToolState toolState, MethodEditTaskMode curretnMode )
      {
         if (curretnMode != MethodEditTaskMode.AnalyteList)
         {
            // make it Invisilble
            toolState.Enabled = false;
            toolState.Visible = false;
            // AddSeparator is assigned only when its value differs, so an unchanged tool gets no
            // redundant set.
            if (toolState.AddSeparator) toolState.AddSeparator = false;
            return;
         }

         bool methodChecked = false;
         foreach (EnabledAnalysisMethodsXmlItems method in Enum.GetValues(typeof(EnabledAnalysisMethodsXmlItems)))
         {
            switch (method)
            {
               case EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant:
               case EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis:
                  continue;

               default:
                  // This break leaves the switch, not the loop, so isotope ratio is passed over
                  // without being checked.
                  if (method == EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis) break;

                  if (uiState.MethodTablePane.CheckedAnalysisMode(method))
                     methodChecked = true;
                  break;
            }

            // Stops at the first checked method; one is enough to enable the tool.
            if (methodChecked) break;
         }

         toolState.Enabled = methodChecked;
         toolState.Visible = true;
         if (!toolState.AddSeparator) toolState.AddSeparator = true;
      }

      /// <summary>
      /// Jumps to the first parameter task of a checked method. Full quant is stored under key 0
      /// and semi quant under key 1, so when both are checked full quant wins. Other items add
      /// nothing, and if neither is checked the loop has no entries and the task stays.
      /// </summary>
      private void SetupAnalysisParameters(IUiState uiState, IToolState toolState)
      {
         Dictionary<int, MethodEditTaskMode> methodsChecked = new Dictionary<int, MethodEditTaskMode>();
         foreach (EnabledAnalysisMethodsXmlItems method in Enum.GetValues(typeof(EnabledAnalysisMethodsXmlItems)))
         {
            switch (method)
            {
               case EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant:
               case EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis: 
               case EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis: 
                  continue;

               case EnabledAnalysisMethodsXmlItems.FullQuantAnalysis:
                  {
                     if (!uiState.MethodTablePane.CheckedAnalysisMode(method))
                        continue;

                     methodsChecked.Add( 0, MethodEditTaskMode.FullQuantParameters );
                  }
                  break;

               case EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis:
                  {
                     if (!uiState.MethodTablePane.CheckedAnalysisMode(method))
                        continue;

                     methodsChecked.Add(1, MethodEditTaskMode.SemiQuantParams);
                     break;
                  }
            }
         }

         // The sorted copy puts key 0 before key 1. Only the first entry is used, and a refused
         // check ends the method without trying the next entry.
         SortedDictionary<int, MethodEditTaskMode> sortedMethods = new SortedDictionary<int, MethodEditTaskMode>(methodsChecked);
         foreach (KeyValuePair<int, MethodEditTaskMode> item in sortedMethods)
         {
            if (!ChangeTaskModeChecker(true, item.Value, uiState))
               return;

            uiState.MethodTablePane.TaskMode = item.Value;
            break;
         }
      }
      #endregion
   }
}
