namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Which settings an analysis method grid shows.
    /// </summary>
    public enum AnalysisMethodTableViewMode
    {
        AnalysisMethod,
        ReportTemplate,
        BatchReportTemplate
    }
}
