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
        QCSampleStablity = 2
    }

	public enum TableViewMode
	{
		Flat,
		Vertical,
		// The full-quant worktable's views (059).
		Nested,
		FlatTable,
		DetailView,
		SelectedPeptides
	}

    public enum DisplayMode
    {
        MultiCompound,
        SimpleConc,
        SimpleCount,
        Detail,
        // The full-quant worktable's display modes (059).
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
        Nested,
        Table
    }

    public enum SQDisplayMode
    {
        MultiCompound,
        SimpleConc,
        SimpleCount,
        Detail,
        // The semi-quant worktable's display modes (068).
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
        Mass = 4,
        // The worktables' names for the same orders (059, 068, 045).
        CustomSort = Custom,
        CustomSorted = Custom,
        SortByCompoundName = Analyte,
        GridOrder = Analyte,
        Alphabetic = Analyte
    }

    public enum IrTableViewMode
    {
        Flat,
        Vertical,
        // The isotope-ratio worktable's views (045).
        FlatTable,
        SampleByCompoundTable,
        Hierarchical,
        Full
    }

    public enum IrDisplayMode
    {
        Simple, 
        Detail,
        // The isotope-ratio worktable's display modes (045).
        Default,
        CPS,
        IrDenominator,
        RowPerSample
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
		// The full-quant worktable's flag filters (059).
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
        // The semi-quant worktable's flag filters (068).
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
	    Unassigned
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
        // The visible columns of the QC configuration editor (053 QCConfigEditorConfig).
        [DisplayTextResource("MethodEditTaskMode_Settings")] Settings,
        [DisplayTextResource("MethodEditTaskMode_InternalStdSetup")] InternalStdSetup,
        // The tasks the chromatogram/spectrum pane (027) follows.
        [DisplayTextResource("MethodEditTaskMode_Integrate")] Integrate,
        [DisplayTextResource("MethodEditTaskMode_Timechart")] Timechart,
        [DisplayTextResource("MethodEditTaskMode_SumPeakEditor")] SumPeakEditor,
        [DisplayTextResource("MethodEditTaskMode_PeakChromatogramWindow")] PeakChromatogramWindow,
        [DisplayTextResource("MethodEditTaskMode_Report")] Report,
        [DisplayTextResource("MethodEditTaskMode_Import")] Import,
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
        // The worktables' own names: the semi-quant grid's and the isotope-ratio grid's tabs
        // (068, 045), no tab (059), and the captions of the result groups.
        [DisplayTextResource("WorktableTabKey_SemiQuant")]
        Worktable = SemiQuant,
        [DisplayTextResource("WorktableTabKey_IsotopeRatio")]
        SampleByCompoundTable = IsotopeRatio,
        [DisplayTextResource("WorktableTabKey_None")]
        None,
        [DisplayTextResource("WorktableTabKey_FinalResult")]
        FinalResult,
        [DisplayTextResource("WorktableTabKey_Target")]
        Target,
        [DisplayTextResource("WorktableTabKey_Batch")]
        Batch,
        [DisplayTextResource("WorktableTabKey_VoidTechnicalStandard")]
        VoidTechnicalStandard,
    }
    public enum ChromSpecDisplayedGraph
    {
        Spectrum,
        TRA,
        Stability
    }
}
