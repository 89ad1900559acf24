// Stands in for the Excel process that ReportTasks' ExcelReportTask starts for a queued report, found
// as the task finds Excel (the registry's Excel.Sheet CLSID and its LocalServer32). It takes the
// task's command line, "<template> /p <report folder>", and reads the Options.xml that the task
// wrote in the report folder (ExcelReportControl/Command). Where Excel runs the template's report
// on the results, this program writes the destination workbook (DestinationFullName) with one
// sheet for each table of the results file (ResultsFullName, read with the schema that the
// graphics generator writes beside it). It answers in ReportStatus.xml in the report folder:
// Status Success, or Error with an ErrorMessage when a file it needs is missing or the workbook
// cannot be written. It prints nothing: a report sent to a printer ends in Error.
using System;
using System.Data;
using System.IO;
using System.Xml.Linq;
using ClosedXML.Excel;

namespace ExcelReportProcess
{
    internal static class Program
    {
        private const string ResultsSchemaFileName = "ICPMSReport.results.xsd";

        private static int Main(string[] args)
        {
            int folderIndex = Array.FindIndex(args, a => string.Equals(a, "/p", StringComparison.OrdinalIgnoreCase)) + 1;
            if (args.Length != 3 || folderIndex == 0 || folderIndex == args.Length)
            {
                Console.Error.WriteLine("Usage: ExcelReportProcess <template> /p <report folder>");
                return 1;
            }
            string template = args[folderIndex == 1 ? 2 : 0];
            string folder = args[folderIndex];
            string error;
            try
            {
                error = WriteReport(template, Path.Combine(folder, "Options.xml"));
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            new XElement("ReportStatus",
                new XElement("Status", error == null ? "Success" : "Error"),
                error == null ? null : new XElement("ErrorMessage", error)).Save(Path.Combine(folder, "ReportStatus.xml"));
            return error == null ? 0 : 1;
        }

        /// <summary>Writes the workbook that the options name; returns the error, or null.</summary>
        private static string WriteReport(string template, string optionsFile)
        {
            foreach (string file in new[] { template, optionsFile })
            {
                if (!File.Exists(file))
                    return "File not found: " + file;
            }
            XElement command = XDocument.Load(optionsFile).Root.Element("Command");
            string results = (string)command.Element("ResultsFullName");
            if (string.IsNullOrEmpty(results) || !File.Exists(results))
                return "File not found: " + results;

            DataSet tables = new DataSet();
            string schema = Path.Combine(Path.GetDirectoryName(results), ResultsSchemaFileName);
            if (File.Exists(schema))
                tables.ReadXmlSchema(schema);
            tables.ReadXml(results);
            using (XLWorkbook workbook = new XLWorkbook())
            {
                foreach (DataTable table in tables.Tables)
                {
                    if (table.Rows.Count > 0)
                        workbook.Worksheets.Add(table);
                }
                workbook.SaveAs((string)command.Element("DestinationFullName"));
            }
            if ((string)command.Element("ReportPrinterDestination") == "Printer")
                return "The workbook was written; printing to " + (string)command.Element("PrinterName") + " is not available here.";
            return null;
        }
    }
}
