/*
 * Gives the docking-pane identifiers as const strings. Most end in "Pane", but Main,
 * SQBasicParameter and QCConfig use bare names, so a value cannot be derived from its member name.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class PaneIds
	{
		public const string Main = "Main"; 
		public const string Worktable = "WorktablePane"; 
		public const string ChromSpec = "ChromSpecPane";
		public const string CalCurve = "CalCurvePane";
		public const string MethodTable = "MethodTablePane";
        public const string MethodTasks = "MethodTasksPane";
        public const string MethodErrorList = "MethodErrorListPane";
        public const string SQBasicParameter = "SQBasicParameter";
		// for QC Config
		public const string QCConfig = "QCConfig"; 
	}
}
