/*
 * String identifiers for panes. Each value except Main is the member name with "Pane" added, for
 * example CalCurve is "CalCurvePane". The private constructor blocks instances.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    public sealed class PaneIds {
        public const string Main = "Main";
        public const string Worktable = "WorktablePane";
        public const string ChromSpec = "ChromSpecPane";
        public const string CalCurve = "CalCurvePane";
        public const string MethodTable = "MethodTablePane";
        public const string MethodTasks = "MethodTasksPane";
        public const string MethodErrorList = "MethodErrorListPane";
        public const string SampleData = "SampleDataPane";
        public const string MetricsPlot = "MetricsPlotPane";
        private PaneIds() {
        }
    }
}
