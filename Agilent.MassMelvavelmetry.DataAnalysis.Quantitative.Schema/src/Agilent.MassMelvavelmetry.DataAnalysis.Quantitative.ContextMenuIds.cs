/*
 * String identifiers for context menus, grouped by the table, plot or pane they belong to. Each
 * value is the member name with "ContextMenu." in front, for example ChromSpecPlot is
 * "ContextMenu.ChromSpecPlot".
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// These are const fields, so their values are copied into referencing code at compile time.
    /// Changing a value therefore means rebuilding those callers too.
    /// </summary>
    public class ContextMenuIds
    {
        public const string Worktable = "ContextMenu.Worktable";
        public const string WorktableRow = "ContextMenu.WorktableRow";
        public const string WorktableColumn = "ContextMenu.WorktableColumn";
        public const string WorktableHeader = "ContextMenu.WorktableHeader";

        public const string MethodTable = "ContextMenu.MethodTable";
        public const string ChromSpecPlot = "ContextMenu.ChromSpecPlot";

        public const string CalCurve = "ContextMenu.CalCurve";
        public const string CurveFitAssistantTable = "ContextMenu.CurveFitAssistantTable";

        // sample data ui
        public const string SamplePlotChromatogram = "ContextMenu.SamplePlotChromatogram";
        public const string SamplePlotSpectrum = "ContextMenu.SamplePlotSpectrum";
        
        public const string MetricsPlot = "ContextMenu.MetricsPlot";        
    }
}
