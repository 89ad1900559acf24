namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ReportTasks.Options
{
    /// <summary>
    /// The content of the Options.xml that a spreadsheet report reads: one command naming the
    /// template, the results, the graphics folder and where the report goes.
    /// </summary>
    public class ExcelReportControl
    {
        public ExcelReportControlCommand Command { get; set; }
    }

    public class ExcelReportControlCommand
    {
        public string ExcelTemplatePathName { get; set; }
        public string ResultsFullName { get; set; }
        public string GraphicsPathName { get; set; }
        public string DestinationFullName { get; set; }
        public string ReportFileDestination { get; set; }
        public string ReportPrinterDestination { get; set; }
        public string PrinterName { get; set; }
        public string UserName { get; set; }
    }
}
