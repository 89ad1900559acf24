using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A queued task that makes the report graphics of a batch or of one sample.
    /// </summary>
    public interface IIcpReportGraphicsTask : IQueuedTask
    {
        string BatchFolder { get; set; }
        string BatchFile { get; set; }
        string OutputPath { get; set; }
        string ReporterName { get; set; }
        int SampleID { get; set; }
    }

    /// <summary>
    /// A queued task that makes one spreadsheet report from a template.
    /// </summary>
    public interface IIcpExcelReportTask : IQueuedTask
    {
        string TemplateFilePath { get; set; }
        string DestinationFilePath { get; set; }
        string ResultFilePath { get; set; }
        string ReportDestination { get; set; }
        string PrinterName { get; set; }
        string UserName { get; set; }
        string BatchFolder { get; set; }
        string BatchFileName { get; set; }
        bool DeleteTempFiles { get; set; }
        bool DeleteOptionXml { get; set; }
        bool IsInSequence { get; set; }
    }
}
