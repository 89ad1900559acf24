namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Ids of the method tools, named by their path in the menus (Method_Method is the Method menu
    /// itself). Each value is the ToolDefs id of the tool.
    /// </summary>
    internal static class ToolsData
    {
        internal const string Method_AddDenominators1 = ToolDefs.MethodAddDenominators1;
        internal const string Method_AddDenominators2 = ToolDefs.MethodAddDenominators2;
        internal const string Method_AddDenominators3 = ToolDefs.MethodAddDenominators3;
        internal const string Method_AddDenominators4 = ToolDefs.MethodAddDenominators4;
        internal const string Method_AddDenominators5 = ToolDefs.MethodAddDenominators5;
        internal const string Method_AddDenominatorsContext = ToolDefs.MethodAddDenominatorsContext;
        internal const string Method_AddElementForIR = ToolDefs.MethodAddElementForIR;
        internal const string Method_AddISTDElement = ToolDefs.MethodAddISTDElement;
        internal const string Method_AddLevel1 = ToolDefs.MethodAddLevel1;
        internal const string Method_AddLevel2 = ToolDefs.MethodAddLevel2;
        internal const string Method_AddLevel3 = ToolDefs.MethodAddLevel3;
        internal const string Method_AddLevel4 = ToolDefs.MethodAddLevel4;
        internal const string Method_AddLevel5 = ToolDefs.MethodAddLevel5;
        internal const string Method_AddLevels = ToolDefs.MethodAddLevels;
        internal const string Method_AddLevelsContext = ToolDefs.MethodAddLevelsContext;
        internal const string Method_AddNumeratorRow = ToolDefs.MethodAddNumeratorRow;
        internal const string Method_AddStandardElement = ToolDefs.MethodAddStandardElement;
        internal const string Method_AnalysisMethod = ToolDefs.MethodAnalysisMethod;
        internal const string Method_AnalyteList = ToolDefs.MethodAnalyteList;
        internal const string Method_ApplyGlobalSamples = ToolDefs.MethodApplyGlobalSamples;
        internal const string Method_ApplyIntegStdData = ToolDefs.MethodApplyIntegStdData;
        internal const string Method_ApplyQCCheckToAll = ToolDefs.MethodApplyQCCheckToAll;
        internal const string Method_ApplyReportFlagToAll = ToolDefs.MethodApplyReportFlagToAll;
        internal const string Method_DeleteCalibrationRow = ToolDefs.MethodDeleteCalibrationRow;
        internal const string Method_Edit = ToolDefs.MethodEdit;
        internal const string Method_EditInterferenceEquation = ToolDefs.MethodEditInterferenceEquation;
        internal const string Method_EditReportTemplates = ToolDefs.MethodEditReportTemplates;
        internal const string Method_Edit_Large = ToolDefs.MethodEditLarge;
        internal const string Method_Exit = ToolDefs.MethodExit;
        internal const string Method_FillAcross = ToolDefs.MethodFillAcross;
        internal const string Method_FillDown = ToolDefs.MethodFillDown;
        internal const string Method_FullQuant = ToolDefs.MethodFullQuant;
        internal const string Method_FullQuantOutlier = ToolDefs.MethodFullQuantOutlier;
        internal const string Method_GlobalsSetup = ToolDefs.MethodGlobalsSetup;
        internal const string Method_ImportQCParameters = ToolDefs.MethodImportQCParameters;
        internal const string Method_IntegrationParametersSetup = ToolDefs.MethodIntegrationParametersSetup;
        internal const string Method_IsotopeDilution = ToolDefs.MethodIsotopeDilution;
        internal const string Method_IsotopeRatio = ToolDefs.MethodIsotopeRatio;
        internal const string Method_LoadListFromAcqData = ToolDefs.MethodLoadListFromAcqData;
        internal const string Method_LoadListFromAcqMethod = ToolDefs.MethodLoadListFromAcqMethod;
        internal const string Method_LockAnalyteColumns = ToolDefs.MethodLockAnalyteColumns;
        internal const string Method_LockNumeratorColumns = ToolDefs.MethodLockNumeratorColumns;
        internal const string Method_Method = ToolDefs.Method;
        internal const string Method_MethodIntegrateTimechart = ToolDefs.MethodIntegrateTimechart;
        internal const string Method_MethodIntegrateTimechartAll = ToolDefs.MethodIntegrateTimechartAll;
        internal const string Method_MultiplyConc = ToolDefs.MethodMultiplyConc;
        internal const string Method_NewCalibrationLevel = ToolDefs.MethodNewCalibrationLevel;
        internal const string Method_NewCompound = ToolDefs.MethodNewCompound;
        internal const string Method_New_Reset = ToolDefs.MethodNewReset;
        internal const string Method_NextTask = ToolDefs.MethodNextTask;
        internal const string Method_OpenStandardDataFile = ToolDefs.MethodOpenStandardDataFile;
        internal const string Method_Open_FQParamCSCalibration = ToolDefs.MethodOpenFQParamCSCalibration;
        internal const string Method_Open_MethodAndStandardData = ToolDefs.MethodOpenMethodAndStandardData;
        internal const string Method_Open_MethodOnly = ToolDefs.MethodOpenMethodOnly;
        internal const string Method_PrevTask = ToolDefs.MethodPrevTask;
        internal const string Method_QCParameters = ToolDefs.MethodQCParameters;
        internal const string Method_RemoveElement = ToolDefs.MethodRemoveElement;
        internal const string Method_RemoveElementForIR = ToolDefs.MethodRemoveElementForIR;
        internal const string Method_RemoveSQElement = ToolDefs.MethodRemoveSQElement;
        internal const string Method_RemoveSQISTD = ToolDefs.MethodRemoveSQISTD;
        internal const string Method_Save = ToolDefs.MethodSave;
        internal const string Method_SemiQuant = ToolDefs.MethodSemiQuant;
        internal const string Method_SetupAnalysisParam = ToolDefs.MethodSetupAnalysisParam;
        internal const string Method_ShiftRetentionTimes = ToolDefs.MethodShiftRetentionTimes;
        internal const string Method_TaskLabel = ToolDefs.MethodTaskLabel;
        internal const string Method_UpdateRtInteg = ToolDefs.MethodUpdateRtInteg;
        internal const string Method_Validate = ToolDefs.MethodValidate;
        internal const string Method_WorklistActions = ToolDefs.MethodWorklistActions;
    }

    /// <summary>
    /// Ids of the chromatogram and spectrum pane tools. Each value is the ToolDefs id of the tool.
    /// </summary>
    internal static class ChromSpecToolIds
    {
        internal const string AddElementTemplate = ToolDefs.ChromSpecAddElementTemplate;
        internal const string Annotate = ToolDefs.ChromSpecAnnotate;
        internal const string AreaPercentReport = ToolDefs.ChromSpecAreaPercentReport;
        internal const string AutoScale = ToolDefs.ChromSpecAutoScale;
        internal const string AutoScaleX = ToolDefs.ChromSpecAutoScaleX;
        internal const string AutoScaleY = ToolDefs.ChromSpecAutoScaleY;
        internal const string Baselines = ToolDefs.ChromSpecBaselines;
        internal const string ChangeChart = ToolDefs.ChromSpecChangeChart;
        internal const string ChangeSpectrum = ToolDefs.ChromSpecChangeSpectrum;
        internal const string ChangeStabGraph = ToolDefs.ChromSpecChangeStabGraph;
        internal const string ChromSpecMode = ToolDefs.ChromSpecChromSpecMode;
        internal const string ChromatoMode = ToolDefs.ChromSpecChromatoMode;
        internal const string Chromatogram = ToolDefs.ChromSpecChromatogram;
        internal const string ClearManualIntegration = ToolDefs.ChromSpecClearManualIntegration;
        internal const string CountDiaplayMode = ToolDefs.ChromSpecCountDiaplayMode;
        internal const string ElementTemplate = ToolDefs.ChromSpecElementTemplate;
        internal const string ElementTemplateMode = ToolDefs.ChromSpecElementTemplateMode;
        internal const string FollowPeakShape = ToolDefs.ChromSpecFollowPeakShape;
        internal const string ISTDStabMode = ToolDefs.ChromSpecISTDStabMode;
        internal const string IsCount = ToolDefs.ChromSpecIsCount;
        internal const string IsElementTemplateAddtionMode = ToolDefs.ChromSpecIsElementTemplateAddtionMode;
        internal const string IsLogScaleY = ToolDefs.ChromSpecIsLogScaleY;
        internal const string ManualIntegration = ToolDefs.ChromSpecManualIntegration;
        internal const string OverLaidModeSpec = ToolDefs.ChromSpecOverLaidModeSpec;
        internal const string OverLaidModeTra = ToolDefs.ChromSpecOverLaidModeTra;
        internal const string PeakLabels = ToolDefs.ChromSpecPeakLabels;
        internal const string QCStabMode = ToolDefs.ChromSpecQCStabMode;
        internal const string Qualifiers = ToolDefs.ChromSpecQualifiers;
        internal const string SpectrumEnvelope = ToolDefs.ChromSpecSpectrumEnvelope;
        internal const string SpectrumMode = ToolDefs.ChromSpecSpectrumMode;
        internal const string SpectrumThreeRowsMode = ToolDefs.ChromSpecSpectrumThreeRowsMode;
        internal const string SubtractData = ToolDefs.ChromSpecSubtractData;
        internal const string TabAvgSpecMass = ToolDefs.ChromSpecTabAvgSpecMass;
        internal const string TabAvgSpecPoint = ToolDefs.ChromSpecTabAvgSpecPoint;
        internal const string TabCpsDataToCsv = ToolDefs.ChromSpecTabCpsDataToCsv;
        internal const string TabRawDataToCsv = ToolDefs.ChromSpecTabRawDataToCsv;
        internal const string TabRepSpecMass = ToolDefs.ChromSpecTabRepSpecMass;
        internal const string TabRepSpecPoint = ToolDefs.ChromSpecTabRepSpecPoint;
        internal const string TabSpec = ToolDefs.ChromSpecTabSpec;
        internal const string TabTra = ToolDefs.ChromSpecTabTra;
        internal const string Tic = ToolDefs.ChromSpecTic;

        internal static class Label
        {
            internal const string TuneStep = ToolDefs.ChromSpecLabelTuneStep;
        }
    }

    /// <summary>
    /// Ids of the edit menu tools. Each value is the ToolDefs id of the tool.
    /// </summary>
    internal static class EditToolIds
    {
        internal const string Copy = ToolDefs.EditCopy;
        internal const string Delete = ToolDefs.EditDelete;
        internal const string Edit = ToolDefs.Edit;
        internal const string Paste = ToolDefs.EditPaste;
        internal const string Redo = ToolDefs.EditRedo;
        internal const string Undo = ToolDefs.EditUndo;
    }
}
