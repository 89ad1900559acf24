namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Element names of the batch report template XML: one element per report type, holding the
    /// template file. Each spelling that callers use is a member of its own, so ToString,
    /// Enum.Parse and Enum.GetValues give back every name unchanged.
    /// </summary>
    public enum BatchReportTemplateXmlItems
    {
        Batch,
        BatchQC,
        CalStability,
        FQBatchResultTemplate,
        FQCAExcelTemplate,
        FQSampleResultTemplate,
        Format,
        Full_Quant,
        IDReportExcelTemplate,
        IRIsotopeRatioTemplate,
        ISReportExcelTemplate,
        Identification,
        Interference_Rejection,
        Isotope_Dilution,
        PATemplate,
        Quant,
        QuickCal,
        Ratio,
        ReportType,
        SQReportExcelTemplate,
        SQSemiQtitativeTemplate,
        Semi,
        StdConc,
        Survey_Scan
    }
}
