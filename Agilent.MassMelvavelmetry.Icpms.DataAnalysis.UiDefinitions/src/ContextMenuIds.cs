/*
 * Supplies string identifiers for context menus, one per grid, plot or table region, grouped under
 * dotted prefixes. The base worktable keys sit directly under "ContextMenu.". The semi-quant and
 * isotope-ratio worktables add an "SQ." or "IR." segment, and the method-table editors add
 * "MethodTable.". Callers find a menu by its exact string, so each value here differs from the
 * others and has to keep matching whatever code registers it.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Every member is a const, so the compiler copies each value into the assemblies that use it.
	/// A changed string takes effect in another assembly only after that assembly is rebuilt.
	/// Nothing checks the values for uniqueness, so a new entry must not reuse an existing string.
	/// </summary>
	public class ContextMenuIds
	{
		// corresponds to places where users should be able to copy
		public const string Worktable = "ContextMenu.Worktable";
		public const string WorktableRow = "ContextMenu.WorktableRow";
		public const string WorktableColumn = "ContextMenu.WorktableColumn";
		public const string WorktableHeader = "ContextMenu.WorktableHeader";

		/// <summary>
		/// These four repeat the base worktable set with an extra "SQ" segment, so
		/// "ContextMenu.Worktable" becomes "ContextMenu.SQ.Worktable" and each worktable flavour
		/// gets its own menu.
		/// </summary>
		public const string SQWorktable = "ContextMenu.SQ.Worktable";
		public const string SQWorktableRow = "ContextMenu.SQ.WorktableRow";
		public const string SQWorktableColumn = "ContextMenu.SQ.WorktableColumn";
		public const string SQWorktableHeader = "ContextMenu.SQ.WorktableHeader";

		public const string IrWorktable = "ContextMenu.IR.Worktable";
		public const string IrWorktableRow = "ContextMenu.IR.WorktableRow";
		public const string IrWorktableColumn = "ContextMenu.IR.WorktableColumn";
		public const string IrWorktableHeader = "ContextMenu.IR.WorktableHeader";

		public const string MethodTable = "ContextMenu.MethodTable";

		public const string ChromSpecPlot = "ContextMenu.ChromSpecPlot";
		public const string ChromSpecPlotSpec = "ContextMenu.ChromSpecPlotSpec";
		public const string ChromSpecPlotTra = "ContextMenu.ChromSpecPlotTra";
		public const string ChromSpecPlotStab = "ContextMenu.ChromSpecPlotStab";

		public const string CalCurve = "ContextMenu.CalCurve";
		/// <summary>
		/// SQFactor and the two calibration entries after it nest under "ContextMenu.CalCurve.",
		/// while CurveFitAssistantTable sits directly under "ContextMenu."; the prefix follows the
		/// value, not the grouping in the source.
		/// </summary>
		public const string SQFactor = "ContextMenu.CalCurve.SQFactor";
        public const string CurveFitAssistantTable = "ContextMenu.CurveFitAssistantTable";
        public const string CalibrationTable = "ContextMenu.CalCurve.CalibrationTable";

        public const string CalCurveSampleInfoTable = "ContextMenu.CalCurve.SampleInfoTable";

		// for the method table

		// for FQ
		public const string FulQuantBatch = "ContextMenu.MethodTable.FullQuantBatch";
		public const string FullQuantTargetCompound = "ContextMenu.MethodTable.FullQuantTargetCompound";
		public const string FullQuantISTD = "ContextMenu.MethodTable.FullQuantISTD";

		// for SQ
		public const string SemiQuantGlobal = "ContextMenu.MethodTable.SemiQuantGlobal";
		public const string SemiQuantElement = "ContextMenu.MethodTable.SemiQuantElement";
        public const string SemiQuantISTD = "ContextMenu.MethodTable.SemiQuantISTD";
		public const string SemiQuantISTDGlobal = "ContextMenu.MethodTable.SemiQuantISTDGlobal";

        // for Isotope Ratio
        public const string IsotopeRatioElement = "ContextMenu.MethodTable.IsotopeRatioElement";

		// for Analyte List
		public const string AnalyteListGlobal = "ContextMenu.MethodTable.AnalyteListGlobal";
		public const string AnalyteListTargetCompound = "ContextMenu.MethodTable.AnalyteListTargetCompound";
		public const string AnalyteListTargetCompoundRowHeader = "ContextMenu.MethodTable.AnalyteListTargetCompoundRowHeader";
		public const string AnalyteListChrom = "ContextMenu.MethodTable.AnalyteListChrom";
		public const string AnalyteListChromRowHeader = "ContextMenu.MethodTable.AnalyteListChromRowHeader";

		// for Analysis Method
		public const string AnalysisMethodBatch = "ContextMenu.MethodTable.AnalysisMethodBatch";
        public const string AnalysisMethodReportTemplate = "ContextMenu.MethodTable.AnalysisMethodReportTemplate";

		// for Integration Parameters
		public const string IntegrationParameters = "ContextMenu.MethodTable.IntegrationParameters";
        public const string IntegrationPeakList = "ContextMenu.MethodTable.IntegrationPeakList";
        public const string IntegrationParametersTimachart = "ContextMenu.MethodTable.IntegrationParametersTimachart";
        public const string QCParameters = "ContextMenu.MethodTable.QCParameters";
		public const string QCParametersFlags = "ContextMenu.MethodTable.QCParametersFlags";

		public const string QCParametersAnalyte = "ContextMenu.MethodTable.QCParametersAnalyte";
		public const string QCParametersAction = "ContextMenu.MethodTable.QCParametersAction";

		// for Full Quant Outlier
		public const string FullQuantOutlier = "ContextMenu.MethodTable.FullQuantOutlier";

		// for SQ
		public const string SemiQuantBasicParameter = "ContextMenu.GlobalSettings.SemiQuantBasicParameter";

		// QC Config
		public const string QCConfigEditor = "ContextMenu.QCConfig.QCConfigEditor";

		// Worklist Actions
		public const string WorklistActions = "ContextMenu.MethodTable.WorklistActions";
	}
}
