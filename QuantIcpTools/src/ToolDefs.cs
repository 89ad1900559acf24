/*
 * Defines string keys for menu, toolbar and pane commands, plus three static helpers that read an
 * IUiState to decide which grid grid-level commands act on. Each command key is a dot-separated
 * path whose first segment groups it, such as "File" and "File.NewBatch", and some go one level
 * deeper, such as "File.Export.Table" under "File.Export". The keys are const, so their values are
 * copied into each use at compile time and hold no runtime state. GetActiveGrid checks the SQ
 * basic parameters dialog flag before the active pane. CalGridVisible and GridAvailable look only
 * at the active pane's type and at CalCurveGridVisible.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	#region ToolDefs class

	/// <summary>
	/// This defines all the available tools in our application.
	/// This is the only place where literal constants should be defined
	/// for tools.
	/// 
	/// Here we are defining plain string literals instead of enumerations
	/// because:
	/// 
	/// 1) we want developers using our interfaces (eg: adding new panes),
	///    to be able to create new commands on the fly.  If we used enums
	///    we would have to change the app in order to do so, because all
	///    the enum values are known at compile time and can not be
	///    changed at runtime or by the user by modifying the config
	///    file and restarting the app.
	///    
	/// 2) using enums can cause versioning problems.  If anything
	///    changes in any layout files produced by the user, then
	///    if we were using enums, the user4 would not be able to read
	///    the file.  If we use these strings, the file just becomes
	///    incompatible gracefully, without walls coming down and alarm
	///    bells going off.
	///    
	/// 3) All commands have some informational text associated with them
	///    which changes based on the context.  Using strings allows this
	///    information to be stored directly on the item, rather than
	///    in a separate lookup.
	/// </summary>
	internal class ToolDefs
	{
		#region Global tools

		/// <summary>
		/// These two bar keys are single segments; ToolbarStandard's value is "Standard", with no
		/// menu prefix, so it does not share the "Menubar" path.
		/// </summary>
		internal const string Menubar = "Menubar";
		internal const string ToolbarStandard = "Standard";

		#endregion // Global tools

		#region File menu

		/// <summary>
		/// File is the root segment for this region: every key here starts with "File.", so the
		/// value, not only the field name, places each item under the File menu.
		/// </summary>
		internal const string File = "File";

		/// <summary>
		/// Batch-level commands are direct children of File, one dot deep, for example
		/// "File.SaveBatchAs" sits beside "File.SaveBatch" rather than beneath it.
		/// </summary>
		internal const string FileNewBatch = "File.NewBatch";
		internal const string FileOpenBatch = "File.OpenBatch";
		internal const string FileSaveBatch = "File.SaveBatch";
		internal const string FileSaveBatchAs = "File.SaveBatchAs";
		internal const string FileClose = "File.Close";
		internal const string FileAddSamples = "File.AddSamples";
		internal const string FileAddSamplesFromBatch = "File.AddSamplesFromBatch";

        /// <summary>
        /// FileExport's value is also a prefix for the two keys after it, giving the three-segment
        /// paths "File.Export.Table" and "File.Export.Graphics".
        /// </summary>
        internal const string FileExport = "File.Export";                       // AddSelection for Export
        internal const string FileExportTable = "File.Export.Table";
        internal const string FileExportGraphics = "File.Export.Graphics";

		/// <summary>
		/// Page setup, preview and print are siblings at the same depth; QCFile repeats the same
		/// three leaf names under its own root further down.
		/// </summary>
		internal const string FilePageSetup = "File.PageSetup";
		internal const string FilePrintPreview = "File.PrintPreview";
		internal const string FilePrint = "File.Print";
		internal const string FileRecentBatches = "File.RecentBatches";
		internal const string FileExit = "File.Exit";

        /// <summary>
        /// These three are direct children of File, not of FileExport. A prefix test on
        /// "File.Export." misses all three. A test on "File.Export" without the dot would catch
        /// "File.ExportTransposition" and "File.ExportInWorktable" but still not
        /// "File.SelectedExportTable".
        /// </summary>
        internal const string FileSelectedExportTable = "File.SelectedExportTable";
        internal const string FileExportTransposition = "File.ExportTransposition";
        internal const string FileExportInWorktable = "File.ExportInWorktable";

		#endregion // File menu

		#region Edit menu

		/// <summary>
		/// Edit keys follow the same root-plus-leaf form, for example "Edit.Undo" and "Edit.Redo".
		/// </summary>
		internal const string Edit = "Edit";

		internal const string EditUndo = "Edit.Undo";
		internal const string EditRedo = "Edit.Redo";
		internal const string EditCopy = "Edit.Copy";
		internal const string EditPaste = "Edit.Paste";
		internal const string EditDelete = "Edit.Delete";

		#endregion // Edit menu

		#region View menu

		/// <summary>
		/// View is the root for the largest group of display keys, and several of its children are
		/// themselves parents of further keys below.
		/// </summary>
		internal const string View = "View";

		/// <summary>
		/// Pane visibility keys, one per pane or bar, all one dot under View.
		/// </summary>
		internal const string ViewAutoReviewSamples = "View.AutoReviewSamples";
		internal const string ViewAutoReviewCompounds = "View.AutoReviewCompounds";
		internal const string ViewBatchTable = "View.BatchTable";
		internal const string ViewCompoundInformation = "View.CompoundInformation";
		internal const string ViewCalibrationCurve = "View.CalibrationCurve";
		internal const string ViewMethodTable = "View.MethodTable";
		internal const string ViewMethodTasks = "View.MethodTasks";
		internal const string ViewMethodErrorList = "View.MethodErrorList";
		internal const string ViewToolbars = "View.Toolbars";
		internal const string ViewStatusBar = "View.StatusBar";

		/// <summary>
		/// Table layout and compound display keys are flat children of View. ViewBatchTableLayout
		/// does not prefix them: "View.FlatTable" does not start with "View.BatchTableLayout".
		/// </summary>
		internal const string ViewBatchTableLayout = "View.BatchTableLayout";
		internal const string ViewFlatTable = "View.FlatTable";
		internal const string ViewNestedTableHorizontal = "View.NestedTableHorizontal";
		internal const string ViewNestedTableVertical = "View.NestedTableVertical";
		internal const string ViewSingleCompound = "View.SingleCompound";
		internal const string ViewMultiCompounds = "View.MultiCompounds";

		/// <summary>
		/// Column commands are siblings of ViewColumns rather than nested under it; for example,
		/// "View.HideColumn" does not begin with "View.Columns".
		/// </summary>
		internal const string ViewColumns = "View.Columns";
		internal const string ViewHideColumn = "View.HideColumn";
		internal const string ViewResetColumns = "View.ResetColumns";
		internal const string ViewLoadColumns = "View.LoadColumns";
		internal const string ViewSaveColumns = "View.SaveColumns";
        /// <summary>
        /// This key differs from QCSample_ResetSort ("QCSample.ResetSort") only in its first
        /// segment, so the two are separate commands with the same leaf name.
        /// </summary>
        internal const string ViewResetSort = "View.ResetSort";
		internal const string ViewSortAscending = "View.SortAscending";
		internal const string ViewSortDescending = "View.SortDescending";
		internal const string ViewAddColumnAfter = "View.AddColumnAfter";
		internal const string ViewLockSampleColumns = "View.LockSampleColumns";
		internal const string ViewExpandAll = "View.ExpandAll";
		internal const string ViewCollapseAll = "View.CollapseAll";

		/// <summary>
		/// ViewLayout is a prefix of the "View.Layout." keys below it, but not of
		/// "View.LoadLayout", "View.SaveLayout" or "View.ResetLayout", which are direct children of
		/// View.
		/// </summary>
		internal const string ViewLayout = "View.Layout";
		internal const string ViewLoadLayout = "View.LoadLayout";
		internal const string ViewSaveLayout = "View.SaveLayout";
		internal const string ViewResetLayout = "View.ResetLayout";
        /// <summary>
        /// The value puts this key under a "View.Label" segment. No constant in this class has the
        /// bare value "View.Label", so the segment groups labels without naming a command.
        /// </summary>
        internal const string ViewLabelLayout = "View.Label.Layout";
        internal const string ViewLayoutLayout1 = "View.Layout.Layout1";
        internal const string ViewLayoutLayout2 = "View.Layout.Layout2";
        internal const string ViewLayoutLayout3 = "View.Layout.Layout3";
        /// <summary>
        /// The value ends in "TableOnly", not "WorktableOnly"; code that matches on the string sees
        /// "View.Layout.TableOnly".
        /// </summary>
        internal const string ViewLayoutWorktableOnly = "View.Layout.TableOnly";
        internal const string ViewLayoutCompoundInfoOnly = "View.Layout.CompoundInfoOnly";
        internal const string ViewLayoutCalibrationOnly = "View.Layout.CalibrationOnly";

		internal const string ViewSimpleConc = "View.SimpleConc";
		internal const string ViewDetail = "View.Detail";
		internal const string ViewSimpleCount = "View.SimpleCount";
		internal const string ViewNumberFormat = "View.NumberFormat";
		internal const string ViewGroupByStyle = "View.GroupByStyle";
		internal const string ViewAutoFitColumns = "View.AutoFitColumns";
        /// <summary>
        /// Same "View.Label." pattern as ViewLabelLayout, here for the column settings label.
        /// </summary>
        internal const string ViewLabelColumnSettings = "View.Label.ColumnSettings";
        internal const string ViewColumnSettings = "View.ColumnSettings";
        internal const string ViewUserColumnSettings = "View.UserColumnSettings";
        /// <summary>
        /// The numbered settings are siblings of ViewUserColumnSettings, not children.
        /// "View.UserColumnSettings1" starts with "View.UserColumnSettings" but has no dot after
        /// it, so a dotted prefix test does not match it. A fifth slot would need its own constant.
        /// </summary>
        internal const string ViewUserColumnSettings1 = "View.UserColumnSettings1";
        internal const string ViewUserColumnSettings2 = "View.UserColumnSettings2";
        internal const string ViewUserColumnSettings3 = "View.UserColumnSettings3";
        internal const string ViewUserColumnSettings4 = "View.UserColumnSettings4";
        internal const string ViewEditUserColumnSettings = "View.EditUserColumnSettings";

        /// <summary>
        /// Paired mode keys, both one dot under View.
        /// </summary>
        internal const string ViewDoConcMode = "View.DoConcMode";
        internal const string ViewDoCountMode = "View.DoCountMode";

        /// <summary>
        /// ViewArrangeCompoundsBy is the parent of the four keys that follow. Their field names use
        /// "Compound" but their values use "ArrangeCompoundsBy", for example
        /// "View.ArrangeCompoundsBy.Mass".
        /// </summary>
        internal const string ViewArrangeCompoundsBy = "View.ArrangeCompoundsBy";
        internal const string ViewArrangeCompoundByAnalytes = "View.ArrangeCompoundsBy.Analytes";
        internal const string ViewArrangeCompoundByIstd = "View.ArrangeCompoundsBy.Istd";
        internal const string ViewArrangeCompoundByTuneMass = "View.ArrangeCompoundsBy.TuneMass";
        internal const string ViewArrangeCompoundByMass = "View.ArrangeCompoundsBy.Mass";

        #endregion // View menu

        #region Analyze menu

        /// <summary>
        /// Analyze root and its commands; all are one dot deep with no nested groups.
        /// </summary>
        internal const string Analyze = "Analyze";
		internal const string AnalyzeAnalyzeBatch = "Analyze.AnalyzeBatch";
		internal const string AnalyzeClearResults = "Analyze.ClearResults";
		internal const string AnalyzeClearCalibration = "Analyze.ClearCalibration";
		/// <summary>
		/// Replace and Average are separate calibrate keys; AnalyzeClearCalibration beside them has
		/// its own value.
		/// </summary>
		internal const string AnalyzeCalibrateReplace = "Analyze.CalibrateReplace";
		internal const string AnalyzeCalibrateAverage = "Analyze.CalibrateAverage";
		/// <summary>
		/// Integrate and Quantitate each come at three scopes, Batch, Sample and Compound, giving
		/// six parallel keys.
		/// </summary>
		internal const string AnalyzeIntegrateBatch = "Analyze.IntegrateBatch";
		internal const string AnalyzeIntegrateSample = "Analyze.IntegrateSample";
		internal const string AnalyzeIntegrateCompound = "Analyze.IntegrateCompound";
		internal const string AnalyzeQuantitateBatch = "Analyze.QuantitateBatch";
		internal const string AnalyzeQuantitateSample = "Analyze.QuantitateSample";
		internal const string AnalyzeQuantitateCompound = "Analyze.QuantitateCompound";
		/// <summary>
		/// Processing-order keys; the field names and values keep the same spelling, so the string
		/// matches the name.
		/// </summary>
		internal const string AnalyzeFollowAquisitionTime = "Analyze.FollowAquisitionTime";
		internal const string AnalyzeExeAcqOrder = "Analyze.ExeAcqOrder";
		internal const string AnalyzeExeAvgCalibration = "Analyze.ExeAvgCalibration";
		internal const string AnalyzeSpecifyProcessOrder = "Analyze.SpecifyProcessOrder";
		internal const string AnalyzeFollowSpecifiedOrder = "Analyze.FollowSpecifiedOrder";
		internal const string AnalyzeClearCustomParams = "Analyze.ClearCustomParams";
		internal const string AnalyzeRestoreAllRejctPoints = "Analyze.RestoreAllRejctPoints";

		#endregion // Analyze menu

		#region Tools menu

		/// <summary>
		/// Tools root with four direct children.
		/// </summary>
		internal const string Tools = "Tools";
		internal const string ToolsDataIntegrity = "Tools.DataIntegrity";
		internal const string ToolsLaunchQual = "Tools.LaunchQual";
		internal const string ToolsActions = "Tools.Actions";
		internal const string ToolsCustomAction = "Tools.CustomAction";

		#endregion // Tools menu

		#region Method menu

		/// <summary>
		/// Method root. This region has the most keys, including both deeper groups and long runs
		/// of flat siblings.
		/// </summary>
		internal const string Method = "Method";

		/// <summary>
		/// MethodNew is the parent of the two keys that follow. The Open keys share a
		/// "Method.Open." prefix, but no constant here has the bare value "Method.Open".
		/// </summary>
		internal const string MethodNew = "Method.New";
		internal const string MethodNewFromAcquiredData = "Method.New.FromAcquiredData";
		internal const string MethodNewReset = "Method.New.Reset";
		internal const string MethodOpenFromExistingFile = "Method.Open.FromExistingFile";
		internal const string MethodOpenMethodOnly = "Method.Open.MethodOnly";
		internal const string MethodOpenFQParamCSCalibration = "Method.Open.FQParamCSCalibration";
		internal const string MethodEdit = "Method.Edit";
		/// <summary>
		/// "Method.Edit.Large" is a child of MethodEdit's value, so a dotted prefix test on
		/// "Method.Edit." matches it.
		/// </summary>
		internal const string MethodEditLarge = "Method.Edit.Large";
		internal const string MethodValidate = "Method.Validate";
		internal const string MethodSave = "Method.Save";
		internal const string MethodSaveAs = "Method.SaveAs";
		internal const string MethodExit = "Method.Exit";

		/// <summary>
		/// Setup task keys are flat children of Method. MethodMethodSetupTasks does not prefix
		/// them: "Method.CompoundSetup" does not start with "Method.MethodSetupTasks".
		/// </summary>
		internal const string MethodMethodSetupTasks = "Method.MethodSetupTasks";
		internal const string MethodMRMCompoundSetup = "Method.MRMCompoundSetup";
		internal const string MethodCompoundSetup = "Method.CompoundSetup";
		internal const string MethodISTDSetup = "Method.ISTDSetup";
		internal const string MethodConcentrationSetup = "Method.ConcentrationSetup";
		internal const string MethodQualifierSetup = "Method.QualifierSetup";
		internal const string MethodCalibrationCurveSetup = "Method.CalibrationCurveSetup";
		internal const string MethodMassExtractionSetup = "Method.MassExtractionSetup";
		internal const string MethodGlobalsSetup = "Method.GlobalsSetup";
		internal const string MethodManualSetupTasks = "Method.ManualSetupTasks";

		/// <summary>
		/// Keys for adding method entries; MethodDelete is their flat sibling.
		/// </summary>
		internal const string MethodNewCompound = "Method.NewCompound";
		internal const string MethodNewQualifier = "Method.NewQualifier";
		internal const string MethodNewCalibrationLevel = "Method.NewCalibrationLevel";
		internal const string MethodDelete = "Method.Delete";

		/// <summary>
		/// MethodOutlierSetupTasks is not a parent of the outlier keys below.
		/// "Method.OutlierSetupTasks" and "Method.Outlier.Accuracy" share only "Method.Outlier",
		/// and the first has no dot after that segment.
		/// </summary>
		internal const string MethodOutlierSetupTasks = "Method.OutlierSetupTasks";
		internal const string MethodOutlierAccuracy = "Method.Outlier.Accuracy";
		internal const string MethodOutlierQualifierRatio = "Method.Outlier.QualifierRatio";
		internal const string MethodOutlierRetentionTime = "Method.Outlier.RetentionTime";
		internal const string MethodOutlierRelativeRetentionTime = "Method.Outlier.RelativeRetentionTime";
		internal const string MethodOutlierCurveFitR2 = "Method.Outlier.CurveFitR2";
		internal const string MethodOutlierAverageResponseFactor = "Method.Outlier.AverageResponseFactor";
		internal const string MethodOutlierResponseFactor = "Method.Outlier.ResponseFactor";
		internal const string MethodOutlierRelativeResponseFactor = "Method.Outlier.RelativeResponseFactor";
		internal const string MethodOutlierQC = "Method.Outlier.QC";
		/// <summary>
		/// "Method.Outlier.QC_RSD" begins with "Method.Outlier.QC", so a plain StartsWith test on
		/// MethodOutlierQC's value also matches this key; the trailing underscore is the only
		/// separator.
		/// </summary>
		internal const string MethodOutlierQC_RSD = "Method.Outlier.QC_RSD";
		internal const string MethodOutlierMaximumBlankConcentration = "Method.Outlier.MaximumBlankConcentration";
		internal const string MethodOutlierMatrixSpike = "Method.Outlier.MatrixSpike";
		internal const string MethodOutlierMatrixSpikeDeviation = "Method.Outlier.MatrixSpikeDeviation";
		internal const string MethodOutlierMatrixSpikePercentRecovery = "Method.Outlier.MatrixSpikePercentRecovery";
		internal const string MethodOutlierSurrogate = "Method.Outlier.Surrogate";
		internal const string MethodOutlierSurrogatePercentRecovery = "Method.Outlier.SurrogatePercentRecovery";
		internal const string MethodOutlierSampleAmount = "Method.Outlier.SampleAmount";
		internal const string MethodOutlierLimitOfDetection = "Method.Outlier.LimitOfDetection";
		internal const string MethodOutlierLimitOfQuantitation = "Method.Outlier.LimitOfQuantitation";
		internal const string MethodOutlierMinimumSignalToNoiseRatio = "Method.Outlier.MinimumSignalToNoiseRatio";

		/// <summary>
		/// These two also sit under the "Method.Outlier." prefix, split from the run above by a
		/// blank line only.
		/// </summary>
		internal const string MethodOutlierISTDResponse = "Method.Outlier.ISTDResponse";
		internal const string MethodOutlierResponseCheck = "Method.Outlier.ResponseCheck";

		/// <summary>
		/// Advanced task keys, all one dot under Method.
		/// </summary>
		internal const string MethodAdvancedTasks = "Method.AdvancedTasks";
		internal const string MethodIntegrationParametersSetup = "Method.IntegrationParametersSetup";
		internal const string MethodBrowseAcquisitionMethod = "Method.BrowseAcquisitionMethod";
		internal const string MethodCreateSerialDilutionLevels = "Method.CreateSerialDilutionLevels";
		internal const string MethodCopyCalibrationLevelsTo = "Method.CopyCalibrationLevelsTo";
		internal const string MethodAverageCalibrationReplicates = "Method.AverageCalibrationReplicates";
		internal const string MethodIsotopicDilutionSetup = "Method.IsotopicDilutionSetup";

		// Single Quad IR tasks
		internal const string MethodOpenMethodAndStandardData = "Method.Open.MethodAndStandardData";
		/// <summary>
		/// This group and those after it are flat children of Method; the
		/// "Method.Open.MethodAndStandardData" key just above joins the Open keys earlier in the
		/// region.
		/// </summary>
		internal const string MethodBasicMethodSetupTasks = "Method.BasicMethodSetupTasks";
		internal const string MethodAnalysisMethod = "Method.AnalysisMethod";
		internal const string MethodWorklistActions = "Method.WorklistActions";

		internal const string MethodAnalyteSetupTasks = "Method.AnalyteSetupTasks";
		internal const string MethodOpenStandardDataFile = "Method.OpenStandardDataFile";
		internal const string MethodAnalyteList = "Method.AnalyteList";

		/// <summary>
		/// Mode-related keys use the leaf names exactly as written.
		/// </summary>
		internal const string MethodFullQuant = "Method.FullQuant";
		internal const string MethodSemiQuant = "Method.SemiQuant";
		internal const string MethodIsotopeRatio = "Method.IsotopeRatio";
		internal const string MethodIsotopeDilution = "Method.IsotopeDilution";
		internal const string MethodFullQuantOutlier = "Method.FullQuantOutlier";
		internal const string MethodQCParameters = "Method.QCParameters";
		internal const string MethodEditReportTemplates = "Method.EditReportTemplates";

		/// <summary>
		/// Table editing keys. MethodFillDown ("Method.FillDown") is distinct from
		/// WorktableFillDown, GlobalSQFillDown and QCConfig_FillDown, which differ in their
		/// prefixes.
		/// </summary>
		internal const string MethodDeleteCalibrationRow = "Method.DeleteCalibrationRow";
		internal const string MethodFillDown = "Method.FillDown";
		internal const string MethodFillAcross = "Method.FillAcross";
		internal const string MethodMultiplyConc = "Method.MultiplyConc";
		internal const string MethodApplyIntegStdData = "Method.ApplyIntegStdData";
		/// <summary>
		/// Both values repeat "Method" in the second segment, for example
		/// "Method.MethodIntegrateTimechart", so the leaf segment does not equal the field name
		/// minus its prefix.
		/// </summary>
		internal const string MethodIntegrateTimechart = "Method.MethodIntegrateTimechart";
		internal const string MethodIntegrateTimechartAll = "Method.MethodIntegrateTimechartAll";
		internal const string MethodLoadListFromAcqMethod = "Method.LoadListFromAcqMethod";
		internal const string MethodLoadListFromAcqData = "Method.LoadListFromAcqData";

		internal const string MethodEditInterferenceEquation = "Method.EditInterferenceEquation";
		internal const string MethodApplyGlobalSamples = "Method.ApplyGlobalSamples";
		internal const string MethodApplyQCCheckToAll = "Method.ApplyQCCheckToAll";
		internal const string MethodApplyReportFlagToAll = "Method.ApplyReportFlagToAll";

		// SQ
		internal const string MethodAddStandardElement = "Method.AddStandardElement";
		/// <summary>
		/// Add and remove keys for elements and ISTD entries, all flat under Method.
		/// </summary>
		internal const string MethodAddISTDElement = "Method.AddISTDElement";
		internal const string MethodRemoveSQElement = "Method.RemoveSQElement";
		internal const string MethodRemoveSQISTD = "Method.RemoveSQISTD";

		internal const string MethodSetupAnalysisParam = "Method.SetupAnalysisParam";
		/// <summary>
		/// Task navigation keys: a label key plus a previous and a next key.
		/// </summary>
		internal const string MethodTaskLabel = "Method.TaskLabel";
		internal const string MethodPrevTask = "Method.PrevTask";
		internal const string MethodNextTask = "Method.NextTask";

		internal const string MethodRemoveElement = "Method.RemoveElement";

		/// <summary>
		/// "Method.AddLevels" is not a prefix of "Method.AddLevel1": the character after "AddLevel"
		/// is "s" in one and "1" in the other, so the numbered keys are separate siblings.
		/// </summary>
		internal const string MethodAddLevels = "Method.AddLevels";
		internal const string MethodAddLevelsContext = "Method.AddLevelsContext";
		internal const string MethodUpdateRtInteg = "Method.UpdateRtInteg";
		internal const string MethodShiftRetentionTimes = "Method.ShiftRetentionTimes";
		internal const string MethodImportQCParameters = "Method.ImportQCParameters";

		internal const string MethodLockAnalyteColumns = "Method.LockAnalyteColumns";

		/// <summary>
		/// Five fixed numbered keys; adding a sixth level option needs a sixth constant.
		/// </summary>
		internal const string MethodAddLevel1 = "Method.AddLevel1";
		internal const string MethodAddLevel2 = "Method.AddLevel2";
		internal const string MethodAddLevel3 = "Method.AddLevel3";
		internal const string MethodAddLevel4 = "Method.AddLevel4";
		internal const string MethodAddLevel5 = "Method.AddLevel5";

		// FQ-IR
		internal const string MethodAddElementForIR = "Method.AddElementForIR";
		/// <summary>
		/// Remove counterpart of MethodAddElementForIR; the two share the "ForIR" suffix but no
		/// common parent key.
		/// </summary>
		internal const string MethodRemoveElementForIR = "Method.RemoveElementForIR";

		/// <summary>
		/// The denominator keys mirror the AddLevels pattern: one context key plus five numbered
		/// keys, none of them nested under another.
		/// </summary>
		internal const string MethodAddNumeratorRow = "Method.AddNumeratorRow";
		internal const string MethodAddDenominatorsContext = "Method.AddDenominatorsContext";
		internal const string MethodAddDenominators1 = "Method.AddDenominators1";
		internal const string MethodAddDenominators2 = "Method.AddDenominators2";
		internal const string MethodAddDenominators3 = "Method.AddDenominators3";
		internal const string MethodAddDenominators4 = "Method.AddDenominators4";
		internal const string MethodAddDenominators5 = "Method.AddDenominators5";

		/// <summary>
		/// Column lock key parallel to MethodLockAnalyteColumns above.
		/// </summary>
		internal const string MethodLockNumeratorColumns = "Method.LockNumeratorColumns";

		#endregion //Method menu

		#region Worktable Pane

		/// <summary>
		/// No constant here has the bare value "Worktable"; each key in this region only shares the
		/// "Worktable." prefix.
		/// </summary>
		internal const string WorktablePrevSample = "Worktable.PrevSample";
		internal const string WorktableNextSample = "Worktable.NextSample";
		internal const string WorktableLabelTimeSegment = "Worktable.Label.TimeSegment";
		/// <summary>
		/// ChromSpecLabelTuneStep is the separate key "ChromSpec.Label.TuneStep". The two differ
		/// only in their first segment, so shared use involves both keys, not one.
		/// </summary>
		internal const string WorktableLabelTuneStep = "Worktable.Label.TuneStep"; // common with Spectrum and ContouredTra

		internal const string WorktablePrevCompound = "Worktable.PrevCompound";
		internal const string WorktableNextCompound = "Worktable.NextCompound";
		/// <summary>
		/// Label keys sit under "Worktable.Label."; WorktableTextBoxISTD is the matching text box
		/// key under "Worktable.TextBox.".
		/// </summary>
		internal const string WorktableLabelSample = "Worktable.Label.Sample";
		internal const string WorktableLabelCompound = "Worktable.Label.Compound";
		internal const string WorktableLabelISTD = "Worktable.Label.ISTD";
		internal const string WorktableTextBoxISTD = "Worktable.TextBox.ISTD";
		internal const string WorktableLabelSampleType = "Worktable.Label.SampleType";

        /// <summary>
        /// There are five filter keys: Any, HighLow, High, Low and None.
        /// "Worktable.FilterOutliersHigh" is a string prefix of "Worktable.FilterOutliersHighLow",
        /// so matching must compare whole values.
        /// </summary>
        internal const string WorktableFlagOutliers = "Worktable.FlagOutliers";
		internal const string WorktableFilterOutliersAny = "Worktable.FilterOutliersAny";
		internal const string WorktableFilterOutliersHighLow = "Worktable.FilterOutliersHighLow";
		internal const string WorktableFilterOutliersHigh = "Worktable.FilterOutliersHigh";
		internal const string WorktableFilterOutliersLow = "Worktable.FilterOutliersLow";
		internal const string WorktableFilterOutliersNone = "Worktable.FilterOutliersNone";
		internal const string WorktableSelectOutliers = "Worktable.SelectOutliers";
		internal const string WorktableShowOutlierColumns = "Worktable.ShowOutlierColumns";
		internal const string WorktableShowIstdStabilityGraph = "Worktable.ShowIstdStabilityGraph";	

		internal const string WorktableFillDown = "Worktable.FillDown";
		
		/// <summary>
		/// Reference value key and its reset key; the reset key's value extends the first with
		/// "Reset" and no dot.
		/// </summary>
		internal const string WorktableISTDReferenceValue = "Worktable.ISTDReferenceValue";
		internal const string WorktableISTDReferenceValueReset = "Worktable.ISTDReferenceValueReset";
		internal const string WorktableLabelFQOutlier = "Worktable.Label.FQOutlier";
		internal const string WorktableLabelSQOutlier = "Worktable.Label.SQOutlier";
		/// <summary>
		/// SQ outlier select and filter keys parallel the FQ-style keys above, with their own
		/// Detect and None filters.
		/// </summary>
		internal const string WorktableSelectSQOutliers = "Worktable.SelectSQOutliers";
		internal const string WorktableFilterSQOutliersDetect = "Worktable.FilterSQOutliersDetect";
		internal const string WorktableFilterSQOutliersNone = "Worktable.FilterSQOutliersNone";
		/// <summary>
		/// These values drop "SQOutliers" from the field name; for example,
		/// WorktableDisplaySQOutliersOxide is "Worktable.DisplayOxide", so the string alone does
		/// not mark them as SQ.
		/// </summary>
		internal const string WorktableDisplaySQOutliersOxide = "Worktable.DisplayOxide";
		internal const string WorktableDisplaySQOutliersHydride = "Worktable.DisplayHydride";
		internal const string WorktableDisplaySQOutliersBkg = "Worktable.DisplayBkg";
        internal const string WorktableDisplaySQOutliersDcharge = "Worktable.DisplayDcharge";
		internal const string WorktableDisplaySQOutliersDimer = "Worktable.DisplayDimer";
		internal const string WorktableDisplaySQOutliersArgide = "Worktable.DisplayArgide";
		internal const string WorktableDisplaySQOutlierIsotope = "Worktable.DisplayIsotope";
		/// <summary>
		/// The FQ display keys keep "FQOutlier" in their values, unlike the SQ display keys above.
		/// </summary>
		internal const string WorktableDisplayFQOutlierCurveFitR = "Worktable.DisplayFQOutlierCurveFitR";
		internal const string WorktableDisplayFQOutlierIstdRecPer = "Worktable.DisplayFQOutlierIstdRecPer";
		internal const string WorktableDisplayFQOutlierQCLevel = "Worktable.DisplayFQOutlierQCLevel";
		internal const string WorktableDisplayFQOutlierCountRsd = "Worktable.DisplayFQOutlierCountRsd";
		internal const string WorktableDisplayFQOutlierBlank = "Worktable.DisplayFQOutlierBlank";
        internal const string WorktableDisplayFQOutlierCalibConc = "Worktable.DisplayFQOutlierCalibConc";

		/// <summary>
		/// Reject column key for replicate data, one dot under Worktable.
		/// </summary>
		internal const string WorktableRejectColumnForRepData = "Worktable.RejectColumnForRepData";

		#endregion

		#region Calibration curve pane

		/// <summary>
		/// No constant has the bare value "CalCurve"; each key here only shares the "CalCurve."
		/// prefix.
		/// </summary>
		internal const string CalCurveLabelFit = "CalCurve.Label.Fit";
		/// <summary>
		/// The field name and value differ: the value is "CalCurve.Label.Weight", which pairs with
		/// CalCurveComboBoxWeight.
		/// </summary>
		internal const string CalCurveLabelWeidht = "CalCurve.Label.Weight";
		internal const string CalCurveLabelOrigin = "CalCurve.Label.Origin";
		internal const string CalCurveLabelISTD = "CalCurve.Label.ISTD";
		internal const string CalCurveISTD = "CalCurve.ISTD";
		internal const string CalCurveQC = "CalCurve.QC";
		/// <summary>
		/// Axis keys come in pairs: LogScaleX/LogScaleY here and AutoScaleX/AutoScaleY below, plus
		/// a combined CalCurveAutoScale key.
		/// </summary>
		internal const string CalCurveLogScaleX = "CalCurve.LogScaleX";
		internal const string CalCurveLogScaleY = "CalCurve.LogScaleY";
		/// <summary>
		/// "CalCurve.Optimizer" is a string prefix of the two keys after it, but with no dot
		/// between them, so only whole-value comparison separates the three.
		/// </summary>
		internal const string CalCurveOptimizer = "CalCurve.Optimizer";
		internal const string CalCurveOptimizerConfidenceBand = "CalCurve.OptimizerConfidenceBand";
		internal const string CalCurveOptimizerAccept = "CalCurve.OptimizerAccept";
		internal const string CalCurveAutoScale = "CalCurve.AutoScale";
		internal const string CalCurveAutoScaleX = "CalCurve.AutoScaleX";
		internal const string CalCurveAutoScaleY = "CalCurve.AutoScaleY";
		internal const string CalCurveDisableCorrespondingPoints = "CalCurve.DisableCorrespondingPoints";
		internal const string CalCurveFitToLevels = "CalCurve.FitToLevels";
		internal const string CalCurveRelativeConcentration = "CalCurve.RelativeConcentration";
		internal const string CalCurveStandardDeviationBars = "CalCurve.StandardDeviationBars";

		/// <summary>
		/// Each combo box key matches a label key above by leaf name: Fit, Origin and Weight.
		/// </summary>
		internal const string CalCurveComboBoxFit = "CalCurve.ComboBoxFit";
		internal const string CalCurveComboBoxOrigin = "CalCurve.ComboBoxOrigin";
		internal const string CalCurveComboBoxWeight = "CalCurve.ComboBoxWeight";

		// Layout
		internal const string CalCurveLayout = "CalCurve.Layout";
		/// <summary>
		/// CalCurveLabelLayout follows the "Label." pattern used by ViewLabelLayout, under the
		/// CalCurve prefix.
		/// </summary>
		internal const string CalCurveLabelLayout = "CalCurve.Label.Layout";

		// The following must be common with Worktable pane.
		internal const string CalCurveTwelveDisplayMode = "CalCurve.TwelveDisplayMode";
		internal const string CalCurveShowCalTable = "CalCurve.ShowCalTable";

		/// <summary>
		/// Apply and export keys, all one dot under CalCurve.
		/// </summary>
		internal const string CalCurveApplyRjctToAllSamples = "CalCurve.ApplyRjctToAllSamples";
		internal const string CalCurveExportTable = "CalCurve.ExportTable";
		internal const string CalCurveCurveFitInfo = "CalCurve.CurveFitInfo";
		internal const string CalCurveSQCoefficient = "CalCurve.SQCoefficient";

		internal const string CalCurveApplyChangeToCurretnCal = "CalCurve.ApplyChangeToCurretnCal";
		/// <summary>
		/// "CalCurve.ApplyISTDChangeTo" begins each of the three keys after it, such as
		/// "CalCurve.ApplyISTDChangeToAll", with no dot in between, so it is a prefix in text only,
		/// not a dotted parent.
		/// </summary>
		internal const string CalCurveApplyISTDChangeTo = "CalCurve.ApplyISTDChangeTo";
		internal const string CalCurveApplyISTDChangeToAll = "CalCurve.ApplyISTDChangeToAll";
		internal const string CalCurveApplyISTDChangeToCurrentCal = "CalCurve.ApplyISTDChangeToCurrentCal";
		internal const string CalCurveApplyISTDChangeToCurrentSample = "CalCurve.ApplyISTDChangeToCurrentSample";

		/// <summary>
		/// Compound navigation keys, separate from WorktablePrevCompound and WorktableNextCompound
		/// by prefix.
		/// </summary>
		internal const string CalCurveNextCompound = "CalCurve.NextCompound";
		internal const string CalCurvePrevCompound = "CalCurve.PrevCompound";

		/// <summary>
		/// Summary export and calibration print keys for this pane.
		/// </summary>
		internal const string CalCurveExportSummary = "CalCurve.ExportSummary";
		internal const string CalCurvePrintCalibrationInfo = "CalCurve.PrintCalibrationInfo";

		#endregion

		#region Up date menu

		/// <summary>
		/// Update root with three direct children.
		/// </summary>
		internal const string Update = "Update";

		internal const string UpdateUpdateRetentionTimes = "Update.UpdateRetentionTimes";
		internal const string UpdateAverageRetentionTimes = "Update.AverageRetentionTimes";
		internal const string UpdateQualifierRatios = "Update.UpdateQualifierRatios";

		#endregion // Update menu

        #region ChromSpec

        /// <summary>
        /// No constant has the bare value "ChromSpec"; these keys only share its prefix.
        /// </summary>
        internal const string ChromSpecChromatogram = "ChromSpec.Chromatogram";
        internal const string ChromSpecSpectrum = "ChromSpec.Spectrum";
        internal const string ChromSpecTic = "ChromSpec.Tic";
        internal const string ChromSpecISTD = "ChromSpec.ISTD";
        internal const string ChromSpecQualifiers = "ChromSpec.Qualifiers";
        internal const string ChromSpecManualIntegration = "ChromSpec.ManualIntegration";
        internal const string ChromSpecPeakLabels = "ChromSpec.PeakLabels";
        internal const string ChromSpecBaselines = "ChromSpec.Baselines";
        internal const string ChromSpecFillPeaks = "ChromSpec.FillPeaks";

        /// <summary>
        /// Display option keys, one dot under ChromSpec.
        /// </summary>
        internal const string ChromSpecBaselineCalculationPoints = "ChromSpec.BaselineCalculationPoints";
        internal const string ChromSpecQualifierAnnotations = "ChromSpec.QualifierAnnotations";
        internal const string ChromSpecNormalizeQualifiers = "ChromSpec.NormalizeQualifiers";
        internal const string ChromSpecUncertaintyBand = "ChromSpec.UncertaintyBand";

        /// <summary>
        /// The AutoScale, AutoScaleX and AutoScaleY trio repeats the CalCurve set, with a different
        /// prefix.
        /// </summary>
        internal const string ChromSpecAutoScale = "ChromSpec.AutoScale";
        internal const string ChromSpecAutoScaleX = "ChromSpec.AutoScaleX";
        internal const string ChromSpecAutoScaleY = "ChromSpec.AutoScaleY";
        internal const string ChromSpecClearManualIntegration = "ChromSpec.ClearManualIntegration";
        internal const string ChromSpecFitToPeak = "ChromSpec.FitToPeak";
        internal const string ChromSpecSpectrumMode = "ChromSpec.SpectrumMode";
        internal const string ChromSpecChromatoMode = "ChromSpec.ChromatoMode";

        /// <summary>
        /// Multi-data and overlay mode keys; the overlay pair differs only in its Spec and Tra
        /// suffixes.
        /// </summary>
        internal const string ChromSpecMultiDataMode = "ChromSpec.MultiDataMode";
        internal const string ChromSpecOverLaidModeSpec = "ChromSpec.OverLaidModeSpec";
        internal const string ChromSpecOverLaidModeTra = "ChromSpec.OverLaidModeTra";
        internal const string ChromSpecSpectrumThreeRowsMode = "ChromSpec.SpectrumThreeRowsMode";

        internal const string ChromSpecSpectrumEnvelope = "ChromSpec.SpectrumEnvelope";
        internal const string ChromSpecSubtractData = "ChromSpec.SubtractData";

        internal const string ChromSpecIsCount = "ChromSpec.IsCount";

        /// <summary>
        /// Element template keys; the field names and values keep the spellings as written.
        /// </summary>
        internal const string ChromSpecAddElementTemplate = "ChromSpec.AddElementTemplate";
        internal const string ChromSpecIsElementTemplateAddtionMode = "ChromSpec.IsElementTemplateAddtionMode";
        internal const string ChromSpecDeleteTemplate = "ChromSpec.DeleteTemplate";

        /// <summary>
        /// Range, retention time spectrum and log scale keys.
        /// </summary>
        internal const string ChromSpecFullRangeMode = "ChromSpec.FullRangeMode";
        internal const string ChromSpecShowSpectrumAtRT = "ChromSpec.ShowSpectrumAtRT";
        internal const string ChromSpecIsLogScaleY = "ChromSpec.IsLogScaleY";

        internal const string ChromSpecLabelTuneStep = "ChromSpec.Label.TuneStep";

        internal const string ChromSpecAnnotate = "ChromSpec.Annotate";

        // Corresponding to customizing of Analyte/ISTD calibration curve
        internal const string ChromSpecElementTemplateMode = "ChromSpec.ElementTemplateMode";

        /// <summary>
        /// Display mode keys; the value keeps the same spelling as the field name,
        /// "ChromSpec.CountDiaplayMode".
        /// </summary>
        internal const string ChromSpecTuneStep = "ChromSpec.TuneStep";
        internal const string ChromSpecCountDiaplayMode = "ChromSpec.CountDiaplayMode";
        internal const string ChromSpecISTDStabMode = "ChromSpec.ISTDStabMode";
        internal const string ChromSpecQCStabMode = "ChromSpec.QCStabMode";
        internal const string ChromSpecChromSpecMode = "ChromSpec.ChromSpecMode";

        /// <summary>
        /// Change keys for stability graph, spectrum and chart, followed by the peak shape and
        /// overlay offset keys.
        /// </summary>
        internal const string ChromSpecChangeStabGraph = "ChromSpec.ChangeStabGraph";
        internal const string ChromSpecChangeSpectrum = "ChromSpec.ChangeSpectrum";
        internal const string ChromSpecChangeChart = "ChromSpec.ChangeChart";
        internal const string ChromSpecFollowPeakShape = "ChromSpec.FollowPeakShape";
        internal const string ChromSpecConfigOverlayOffset = "ChromSpec.ConfigOverlayOffset";

        /// <summary>
        /// Tab keys, Spec and Tra, matching the overlay pair above.
        /// </summary>
        internal const string ChromSpecTabSpec = "ChromSpec.TabSpec";
        internal const string ChromSpecTabTra = "ChromSpec.TabTra";

        /// <summary>
        /// The averaged and replicate keys each come as a Point and Mass pair; the last two are CSV
        /// export keys, raw and cps.
        /// </summary>
        internal const string ChromSpecTabAvgSpecPoint = "ChromSpec.TabAvgSpecPoint";
        internal const string ChromSpecTabAvgSpecMass = "ChromSpec.TabAvgSpecMass";
        internal const string ChromSpecTabRepSpecPoint = "ChromSpec.TabRepSpecPoint";
        internal const string ChromSpecTabRepSpecMass = "ChromSpec.TabRepSpecMass";
        internal const string ChromSpecTabRawDataToCsv = "ChromSpec.TabRawDataToCsv";
        internal const string ChromSpecTabCpsDataToCsv = "ChromSpec.TabCpsDataToCsv";

        // Corresponding to collision able setting
        internal const string ChromSpecElementTemplate = "ChromSpec.ElementTemplate";

        // CCT
        // In QQQ
        internal const string ChromSpecGraphicsDisplayMode = "ChromSpec.GraphicsDisplayMode";
        /// <summary>
        /// Label key under "ChromSpec.Label.", next to the graphics display mode key.
        /// </summary>
        internal const string ChromSpecLabelFunctions = "ChromSpec.Label.Functions";

        internal const string ChromSpecAreaPercentReport = "ChromSpec.AreaPercentReport";

        #endregion // ChromSpec

        #region Report menu

        /// <summary>
        /// Report root with four direct children.
        /// </summary>
        internal const string Report = "Report";

		internal const string ReportQueueViewer = "Report.QueueViewer";
        internal const string ReportGenerate = "Report.Generate";
        internal const string ReportExportGraphicsSettings = "Report.ExportGraphicsSettings";
        internal const string ReportQuickFQBatchReport = "Report.QuickFQBatchReport";

		#endregion // Report menu

		#region Help menu

		/// <summary>
		/// Help root with four direct children.
		/// </summary>
		internal const string Help = "Help";

		internal const string HelpContents = "Help.Contents";
		internal const string HelpSearch = "Help.Search";
		internal const string HelpIndex = "Help.Index";
		internal const string HelpAbout = "Help.About";

		#endregion // Help menu

        #region Global menu

        /// <summary>
        /// Global root; GlobalSQBasicParameters is the only key directly under it.
        /// </summary>
        internal const string Global = "Global";

        internal const string GlobalSQBasicParameters = "Global.SQBasicParameters";

        /// <summary>
        /// All five keys extend "Global.SQBasicParameters." and so sit under
        /// GlobalSQBasicParameters. GlobalSQResetNonGasMode's value is "...NonGasMode" without
        /// "Reset".
        /// </summary>
        internal const string GlobalSQResetHeMode = "Global.SQBasicParameters.ResetHeMode";
        internal const string GlobalSQResetNonGasMode = "Global.SQBasicParameters.NonGasMode";
        internal const string GlobalSQLoadFile = "Global.SQBasicParameters.LoadFile";
        internal const string GlobalSQSaveAs = "Global.SQBasicParameters.SaveAs";
        internal const string GlobalSQFillDown = "Global.SQBasicParameters.FillDown";


        #endregion // Global menu

        #region QCFile menu

        /// <summary>
        /// Field names use an underscore after QCFile, but the values use a dot, for example
        /// "QCFile.Open".
        /// </summary>
        internal const string QCFile = "QCFile";

        // File
        internal const string QCFile_Open = "QCFile.Open";
        internal const string QCFile_Save = "QCFile.Save";
        internal const string QCFile_SaveAs = "QCFile.SaveAs";
        internal const string QCFile_Close = "QCFile.Close";

        // Export
        internal const string QCFile_Export = "QCFile.Export";
        /// <summary>
        /// These are direct children of QCFile, unlike "File.Export.Table", which nests under
        /// FileExport; QCFile_Export does not prefix them with a dot.
        /// </summary>
        internal const string QCFile_SelectedExportTable = "QCFile.SelectedExportTable";
        internal const string QCFile_ExportTable = "QCFile.ExportTable";

        // Print
        internal const string QCFile_PageSetup = "QCFile.PageSetup";
        /// <summary>
        /// Print keys with the same leaf names as the File menu's page setup, preview and print
        /// keys.
        /// </summary>
        internal const string QCFile_PrintPreview = "QCFile.PrintPreview";
        internal const string QCFile_Print = "QCFile.Print";

        // Exit
        internal const string QCFile_Exit = "QCFile.Exit";

        #endregion // QCFile menu

        #region QCSample menu

        /// <summary>
        /// QCSample root; its children use the "QCSample." prefix except the remove key.
        /// </summary>
        internal const string QCSample = "QCSample";

        internal const string QCSample_EditCategoryCriteria = "QCSample.EditCategoryCriteria";
        internal const string QCSample_Add = "QCSample.Add";
        /// <summary>
        /// Its value begins "QCSmaple.", not "QCSample.", so a prefix test on the QCSample value
        /// does not match it, and code must use this exact string.
        /// </summary>
        internal const string QCSmaple_Remove = "QCSmaple.Remove";
        internal const string QCSample_ResetSort = "QCSample.ResetSort";
        internal const string QCSample_ShowISTDRow = "QCSample.ShowISTDRow";

        #endregion // QCSample menu

        #region Other commands and Method commands for QC

        /// <summary>
        /// No constant has the bare value "QCConfig"; copy and paste here are separate from
        /// EditCopy and EditPaste by prefix.
        /// </summary>
        internal const string QCConfig_Copy = "QCConfig.Copy";
        internal const string QCConfig_Paste = "QCConfig.Paste";
        /// <summary>
        /// A TextBox and Label pair for the title, using the same segment pattern as the Worktable
        /// ISTD label and text box keys.
        /// </summary>
        internal const string QCConfig_TextBox_Title = "QCConfig.TextBox.Title";
        internal const string QCConfig_Label_Title = "QCConfig.Label.Title";

        internal const string QCConfig_ShowHeaderDialog = "QCConfig.ShowHeaderDialog";

        internal const string QCConfig_FillDown = "QCConfig.FillDown";

        #endregion // QCSmaple Other commands and Method commands for QC

		#region Util

		/// <summary>
		/// Returns the grid that has focus.  Works for non-pane-specific
		/// features like copy/cut/paste.  Otherwise queries the source directly.
		/// </summary>
		/// <param name="state">Thirteen UI state</param>
		/// <returns></returns>
		internal static IGrid GetActiveGrid(IUiState state)
		{
            // Return basic parameters if that's shown.
			if (state.IsSQBasicParametersDialogShown)
            {
				// This test runs before ActivePane is read, so while the dialog flag is true the
				// active pane is never looked at and the dialog's grid is returned even if a
				// calibration pane shows its table.
				return state.SQBasicParameter;
			}

			// ActivePane may be null. Both `is` tests are then false and `as` yields null, so the
			// method returns null rather than throwing.
			IPane p = state.ActivePane;

			// If calibration curve pane is active
			if ((p is ICalCurvePane) && (((ICalCurvePane)p).CalCurveGridVisible))
			{
				// When the calibration pane's grid is hidden, this branch is skipped and the pane
				// falls through to the cast below, returning the pane only if it implements IGrid
				// itself.
				return ((ICalCurvePane)p).CalCurveInfoTable;
			}

			// Any active pane that does not implement IGrid makes this null, so callers must
			// handle a null grid. For example, a calibration pane with its grid hidden gives null
			// unless that pane type is also an IGrid.
			return p as IGrid;
		}

		/// <summary>
		/// Returns true only when the active pane is an ICalCurvePane whose CalCurveGridVisible is
		/// true, and false for any other pane or a null one. Unlike GetActiveGrid it ignores the SQ
		/// basic parameters dialog flag, so it can return true while GetActiveGrid returns
		/// SQBasicParameter.
		/// </summary>
		internal static bool CalGridVisible(IUiState state)
		{
			IPane p = state.ActivePane;
			
			// If calibration curve pane is active
			if (p is ICalCurvePane)
			{
				// The cast cannot fail here because the `is` test above has already passed.
				ICalCurvePane iCurve = (ICalCurvePane)p;
				if (iCurve.CalCurveGridVisible)
				{
					return  true;
				}
			}

			return false;
		}

		/// <summary>
		/// Return the logic whether a UI commands in Measurements menu for grids are available.
		/// </summary>
		/// <param name="state">Thirteen UI state</param>
		/// <returns></returns>
		internal static bool GridAvailable(IUiState state)
		{
			// This also ignores IsSQBasicParametersDialogShown and looks only at the active pane;
			// a null pane fails both type tests and returns false.
			IPane p = state.ActivePane;

			// A worktable pane counts as available without any visibility check and without
			// testing whether it implements IGrid.
			if (p is IWorktablePane)
			{
				return true;
			}

			// If calibration curve pane is active
			if (p is ICalCurvePane)
			{
				// This branch matches CalGridVisible, so the result equals CalGridVisible(state)
				// OR "active pane is IWorktablePane". For example, a worktable pane gives true,
				// and a calibration pane with a hidden grid gives false.
				ICalCurvePane iCurve = (ICalCurvePane)p;
				if (iCurve.CalCurveGridVisible)
				{
					return  true;
				}
			}

			return false;
		}

		#endregion // Util
	}
	#endregion // ToolDefs class
}
