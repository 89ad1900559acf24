namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using Agilent.MassMelvavelmetry.DataAnalysis;

    /// <summary>
    /// NoChanged is not a sample count.
    /// </summary>
    public enum ChromTuneStepSampleMode
    {
        SingleSample,
        MultiSample,
        NoChanged
    }

	/// <summary>
	/// Numbered explicitly, so a stored layout keeps its meaning only while these values stay
	/// fixed.
	/// </summary>
	public enum WindowLayout
	{
		Custom = 0,
		TableTop = 1,
		TableLeft = 2,
		TableRight = 3,
		TableMax = 4,
        CompoundMax = 5, 
        CalibrationMax = 6, 

    }

    /// <summary>
    /// Each member's text key must exist in the resources named by UiDefinitions.ResourceName.
    /// </summary>
    [DisplayTextResourceAssembly(UiDefinitions.ResourceName)]
    public enum PaneMode
    {
        [DisplayTextResource("Pane_ChromSpec")]
        ChromSpec = 0,
        [DisplayTextResource("Pane_ISTDStability")]
        ISTDStability = 1,
        /// <summary>
        /// The key and the member name both spell Stablity this way, so renaming either one breaks
        /// the lookup or anything that stores the name.
        /// </summary>
        [DisplayTextResource("Pane_QCSampleStablity")]
        QCSampleStablity = 2,
        // The modes the main window's pane title names (AnalysisForm).
        Edit = 3,
        Acquisition = 4
    }

	public enum TableViewMode
	{
		Flat,
		Vertical,
		// The full-quant worktable's views (IcpQuantWorktable).
		Nested,
		DetailView,
		SelectedPeptides
	}

    public enum DisplayMode
    {
        MultiCompound,
        SimpleConc,
        SimpleCount,
        Detail,
        // The full-quant worktable's display modes (IcpQuantWorktable).
        Normal,
        Summary,
        Concentration,
        Response,
        CompoundReport,
        ISTDCompoundReport,
        DefaultISTDCompoundReport,
        ReplicateCompound,
        SPC,
        Transposed,
        Unique
    }

    public enum SQTableViewMode
    {
        Flat,
        Vertical,
        // The semi-quant worktable's names (IcpSQGridControl) for the same views: the grid shows the flat
        // table under one name and its configuration lays it out under the other.
        Nested = Vertical,
        Table = Flat
    }

    public enum SQDisplayMode
    {
        MultiCompound,
        SimpleConc,
        SimpleCount,
        Detail,
        // The semi-quant worktable's display modes (IcpSQGridControl).
        Normal,
        Simple,
        Extended,
        Animation,
        Outlier,
        Summary,
        FinalResult,
        SQResults,
        StandardsDiagnostics,
        InternalStdNormalizedPeakSignal
    }

    /// <summary>
    /// Values are fixed numbers, so a saved sort choice reads back as the same member.
    /// </summary>
    public enum CompoundKeySortType
    {
        Analyte = 0,
        ISTD = 1,
        TuneMass = 2,
        Custom = 3,
        Mass = 4
    }

    public enum IrTableViewMode
    {
        Flat,
        Vertical,
        // The isotope-ratio worktable's names (IcpIRGridControl) for the same views, as in the semi-quant one.
        FlatTable = Flat,
        SampleByCompoundTable = Flat,
        Hierarchical = Vertical,
        Full = Flat
    }

    public enum IrDisplayMode
    {
        Simple, 
        Detail,
        // The isotope-ratio worktable's display modes (IcpIRGridControl).
        IrDenominator,
        // The UI state's multi-compound question on the isotope-ratio tab (IcpUiInterfacesImpl).
        MultiCompound,
        // The isotope-ratio worktable's names (IcpIRGridControl) for its simple display, a row per sample with
        // the counts and ratios: the grid shows it under one name and its configuration lays it
        // out under another.
        Default = Simple,
        CPS = Simple,
        RowPerSample = Simple
    }

	/// <summary>
	/// Any and None are separate members; HighLow is its own value, not High and Low combined as
	/// flags.
	/// </summary>
	public enum OutlierFilterType
	{
		Any,
		High, 
		Low, 
		HighLow, 
		None,
		// The full-quant worktable's flag filters (IcpQuantWorktable).
		Flag,
		Outlier,
		FlaggedOnly,
		Duplicated,
		InlierSample,
		InverseFilter
	}

    public enum SQOutlierFilterType
    {
        Any,
        Detect,
        None,
        // The semi-quant worktable's flag filters (IcpSQGridControl).
        FlaggedOnly,
        HighlightAll,
        HighlightErrorRow,
        OCC_All,
        OCC_NoOutliers
    }

    public enum ISTDScope
    {
        All,
        Cal,
        Sample,
        Batch,
        Calibration
    }

    public enum TuneStepFilterType
	{
        SingleTuneStep,
        All, 
	    Unassigned,
        // No filter: what the method table answers outside its full quant task (IcpMethod).
        None
	}
    
    public enum CalCurveMode
    {
        Conc, 
        SQCoefficient
    }

    public enum ChromatogramPeakLabelType
    {
        CompoundName,         
        SampleConcentration,     
        RetentionTime,
        Height,
        Area
    }

    public enum OpenedMesurementType
    {
        UnKnown, 
        Error,
        Chromatographic,
        Spectrum,
        Null,
        RatioTscan,
        Mrm,
        All
    }

    /// <summary>
    /// Each key must exist in the resources; a missing key leaves that task without display text.
    /// </summary>
    [DisplayTextResourceAssembly(UiDefinitions.ResourceName)]
    public enum MethodEditTaskMode
    {
        [DisplayTextResource("MethodEditTaskMode_Default")]
        Default,
        [DisplayTextResource("MethodEditTaskMode_IntegrationParametersSetup")]
        IntegrationParametersSetup,
        [DisplayTextResource("MethodEditTaskMode_IsotopicDilutionSetup")]
        IsotopicDilutionSetup,
        [DisplayTextResource("MethodEditTaskMode_FullQuantOutlierSetup")]
        FullQuantOutlierSetup,
        [DisplayTextResource("MethodEditTaskMode_SemiQuantOutlierSetup")]
        SemiQuantOutlierSetup,
        [DisplayTextResource("MethodEditTaskMode_AnalysisMethodSetup")]
        AnalysisMethodSetup,
        [DisplayTextResource("MethodEditTaskMode_WorklistActionsSetup")]
        WorklistActionsSetup,
        [DisplayTextResource("MethodEditTaskMode_OpenStandardDataFileSetup")]
        OpenStandardDataFileSetup,
        [DisplayTextResource("MethodEditTaskMode_AnalyteListSetup")]
        AnalyteListSetup,
        [DisplayTextResource("MethodEditTaskMode_FullQuantSetup")]
        FullQuantSetup,
        [DisplayTextResource("MethodEditTaskMode_SemiQuantSetup")]
        SemiQuantSetup,
        [DisplayTextResource("MethodEditTaskMode_IsotopeRatioSetup")]
        IsotopeRatioSetup,
        [DisplayTextResource("MethodEditTaskMode_AnalyteListUniqueCheck")]
        AnalyteListUniqueCheck,
        [DisplayTextResource("MethodEditTaskMode_QCParameters")]
        QCParameters,
        [DisplayTextResource("MethodEditTaskMode_OutlierSetup")]
        OutlierSetup,
        [DisplayTextResource("MethodEditTaskMode_GlobalsSetup")]
        GlobalsSetup,
        [DisplayTextResource("MethodEditTaskMode_ExpressCalibration")]
        ExpressCalibration,
        [DisplayTextResource("MethodEditTaskMode_FullQuantEnterParameter")]
        FullQuantEnterParameter,
        [DisplayTextResource("MethodEditTaskMode_FullQuantReviewResults")]
        FullQuantReviewResults,
        [DisplayTextResource("MethodEditTaskMode_Advanced")]
        Advanced,
        [DisplayTextResource("MethodEditTaskMode_All")] All,
        [DisplayTextResource("MethodEditTaskMode_GeneralInformation")] GeneralInformation,
        [DisplayTextResource("MethodEditTaskMode_MethodType")] MethodType,
        [DisplayTextResource("MethodEditTaskMode_CompoundInformation")] CompoundInformation,
        [DisplayTextResource("MethodEditTaskMode_MassSpec")] MassSpec,
        [DisplayTextResource("MethodEditTaskMode_IdentificationFeatures")] IdentificationFeatures,
        [DisplayTextResource("MethodEditTaskMode_InstrumentalCalibration")] InstrumentalCalibration,
        [DisplayTextResource("MethodEditTaskMode_Option")] Option,
        [DisplayTextResource("MethodEditTaskMode_OutlierResult")] OutlierResult,
        [DisplayTextResource("MethodEditTaskMode_RTWindows")] RTWindows,
        // The visible columns of the QC configuration editor (IcpQCConfig QCConfigEditorConfig).
        [DisplayTextResource("MethodEditTaskMode_Settings")] Settings,
        [DisplayTextResource("MethodEditTaskMode_InternalStdSetup")] InternalStdSetup,
        // The tasks the chromatogram/spectrum pane (IcpChromSpec) follows.
        [DisplayTextResource("MethodEditTaskMode_Integrate")] Integrate,
        [DisplayTextResource("MethodEditTaskMode_Timechart")] Timechart,
        [DisplayTextResource("MethodEditTaskMode_SumPeakEditor")] SumPeakEditor,
        [DisplayTextResource("MethodEditTaskMode_PeakChromatogramWindow")] PeakChromatogramWindow,
        [DisplayTextResource("MethodEditTaskMode_Report")] Report,
        [DisplayTextResource("MethodEditTaskMode_Import")] Import,
        // The method editor's tasks (IcpMethod QuantMethodCtrl sets them, its task pane follows them).
        [DisplayTextResource("MethodEditTaskMode_AnalysisMethod")] AnalysisMethod,
        [DisplayTextResource("MethodEditTaskMode_AnalyteList")] AnalyteList,
        [DisplayTextResource("MethodEditTaskMode_FullQuantParameters")] FullQuantParameters,
        [DisplayTextResource("MethodEditTaskMode_IntegrationParameters")] IntegrationParameters,
        [DisplayTextResource("MethodEditTaskMode_QuantFQOutlierParams")] QuantFQOutlierParams,
        [DisplayTextResource("MethodEditTaskMode_SemiQuantParams")] SemiQuantParams,
        [DisplayTextResource("MethodEditTaskMode_WorklistActions")] WorklistActions,
        [DisplayTextResource("MethodEditTaskMode_IsotopeRatio")] IsotopeRatio,
        [DisplayTextResource("MethodEditTaskMode_TargetCompoundList")] TargetCompoundList,
        [DisplayTextResource("MethodEditTaskMode_IsotopeDilution")] IsotopeDilution,
        // States the method tables follow, and task names their column settings are stored under.
        [DisplayTextResource("MethodEditTaskMode_NewMethodWizardEditMethod")] NewMethodWizardEditMethod,
        [DisplayTextResource("MethodEditTaskMode_Chrom")] Chrom,
        [DisplayTextResource("MethodEditTaskMode_IntegGlobal")] IntegGlobal,
        [DisplayTextResource("MethodEditTaskMode_IntegGlobalAnalyte")] IntegGlobalAnalyte,
        [DisplayTextResource("MethodEditTaskMode_StandardDataReviewing")] StandardDataReviewing,
        [DisplayTextResource("MethodEditTaskMode_acqMethodOpen")] acqMethodOpen,
        [DisplayTextResource("MethodEditTaskMode_DataProcessing")] DataProcessing,
        [DisplayTextResource("MethodEditTaskMode_FullQuantificationV1")] FullQuantificationV1,
        [DisplayTextResource("MethodEditTaskMode_Idle")] Idle,
        [DisplayTextResource("MethodEditTaskMode_PostRunAnalysis")] PostRunAnalysis,
        [DisplayTextResource("MethodEditTaskMode_Done")] Done,
        [DisplayTextResource("MethodEditTaskMode_RangeOutlier")] RangeOutlier,
        [DisplayTextResource("MethodEditTaskMode_Quant")] Quant,
        [DisplayTextResource("MethodEditTaskMode_LoadComplete")] LoadComplete,
        [DisplayTextResource("MethodEditTaskMode_QCParametersSampleMode")] QCParametersSampleMode,
        [DisplayTextResource("MethodEditTaskMode_CompletedGeneratingMethodGrid")] CompletedGeneratingMethodGrid,
        [DisplayTextResource("MethodEditTaskMode_SemiQuantTable")] SemiQuantTable,
        [DisplayTextResource("MethodEditTaskMode_ImportWorklist")] ImportWorklist,
        [DisplayTextResource("MethodEditTaskMode_OpenResDataFile")] OpenResDataFile,
        // The Method menu's automatic optimization task (QuantIcpTools MethodToolHandler).
        [DisplayTextResource("MethodEditTaskMode_AutomaticOptimization")] AutomaticOptimization,
        // No method table (IcpUiInterfacesImpl), and the task set after starting to edit from a sample (AnalysisForm).
        [DisplayTextResource("MethodEditTaskMode_None")] None,
        [DisplayTextResource("MethodEditTaskMode_OptionalEdit")] OptionalEdit,
    }
    /// <summary>
    /// Tab text comes from these resource keys; member order sets the default underlying values, so
    /// reordering changes any stored value.
    /// </summary>
    [DisplayTextResourceAssembly(UiDefinitions.ResourceName)]
    public enum WorktableTabKey
    {
        [DisplayTextResource("WorktableTabKey_FullQuant")]
        FullQuant,
        [DisplayTextResource("WorktableTabKey_SemiQuant")]
        SemiQuant,
        [DisplayTextResource("WorktableTabKey_IsotopeRatio")]
        IsotopeRatio,
        [DisplayTextResource("WorktableTabKey_IsotopeDilution")]
        IsotopeDilution,
        [DisplayTextResource("WorktableTabKey_Spectrum")]
        Spectrum,
        [DisplayTextResource("WorktableTabKey_TRA")]
        TRA,
        [DisplayTextResource("WorktableTabKey_CalibrationCurves")]
        CalibrationCurves,
        [DisplayTextResource("WorktableTabKey_Statistics")]
        Statistics,
        [DisplayTextResource("WorktableTabKey_Reprocess")]
        Reprocess,
        [DisplayTextResource("WorktableTabKey_History")]
        History,
        // The captions of the worktables' result groups (IcpSQGridControl, IcpIRGridControl) and the
        // technical-standard tab (IcpQuantWorktable).
        [DisplayTextResource("WorktableTabKey_FinalResult")]
        FinalResult = History + 1,
        [DisplayTextResource("WorktableTabKey_Target")]
        Target,
        [DisplayTextResource("WorktableTabKey_VoidTechnicalStandard")]
        VoidTechnicalStandard,
    }
    public enum ChromSpecDisplayedGraph
    {
        Spectrum,
        TRA,
        Stability,
        // The graphs the main window's pane title names (AnalysisForm).
        Blank,
        BatchStats,
        SampleStats
    }
}
