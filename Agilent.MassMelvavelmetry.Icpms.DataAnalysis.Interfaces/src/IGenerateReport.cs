/*
 * Report generation settings: a folder, batch and graphics paths, plus an indexed list whose
 * entries each carry a template, a file name and a printer, matching Add's three string
 * parameters. QueueTask and QuickFQBatchReport take no entry index.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IGenerateReport
    {
        string BatchFolder { get; set; }
        string BatchFile { get; set; }
        bool UseExistingGraphicsFiles { get; set; }
        string GraphicsSettingsFile { get; set; }
        string ReportFolder { get; set; }
        int Count { get; }
        string GetTemplate( int index );
        string GetReportFileName( int index );
        string GetPrinter( int index );

        void RemoveAt( int index );
        void Add( string template, string filename, string printer );

        void QueueTask();

        void QuickFQBatchReport(string printer);
    }
}
