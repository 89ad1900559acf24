namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the worklist generate-report XML of a batch row: whether the report is
    /// generated and the report path, relative to the batch folder. The worklist grid rebuilds the
    /// XML from Enum.GetValues, so each element has exactly one member.
    /// </summary>
    public enum GenerateReportXmlItems
    {
        Enabled,
        ReportGenPath
    }
}
