namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the worklist generate-report XML of a batch row. Each spelling that callers
    /// use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    public enum GenerateReportXmlItems
    {
        Checked,
        CommandLineArguments,
        Enable,
        Enabled,
        OutPath,
        ReportGenPath,
        ReportLocation
    }
}
