namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Element names of the batch report template XML: one element per report type, holding the
    /// template file. The batch report template grid shows one column per element, named as the
    /// analysis method grid expects (BatchFQReportTemplate for the full quant column, and so on).
    /// The grids iterate Enum.GetValues, so each element has exactly one member.
    /// </summary>
    public enum BatchReportTemplateXmlItems
    {
        BatchFQReportTemplate,
        BatchQCReportTemplate,
        BatchSQReportTemplate,
        BatchIRReportTemplate,
        BatchIDReportTemplate,
        FQSampleResultTemplate,
        PATemplate,
        Format,
        StdConc,
        CalStability,
        BatchQC,
        Batch
    }
}
