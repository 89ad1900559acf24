using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc;
using FileMessaging.Tests;
using Xunit;

namespace ReportTasks.Tests
{
    // Reports queued as the analysis window queues them (SequenceReportManager with the report
    // info of the open batch) and run by the queue service in a process of its own, as the queue
    // program runs it.
    public sealed class ReportTaskQueueTests : IDisposable
    {
        // What the analysis window hands over for the open batch.
        private sealed class ReportInfo : IReportInfo
        {
            internal AppCommandContext Context;
            internal Dictionary<ReportTemplateXmlItems, string> Templates;
            public short BatchID { get { return 0; } }
            public short[] SampleIDs { get; internal set; }
            public string BatchFolder { get; internal set; }
            public string BatchFileName { get { return "test.batch.xml"; } }
            public string ReportFolder { get; internal set; }
            public short[] SelectedSampleIDs { get { return SampleIDs; } }
            public Dictionary<ReportTemplateXmlItems, string> BatchTemplate { get { return Templates; } }
            public Dictionary<ReportTemplateXmlItems, string> GetSampleTemplate(short sampleID) { return Templates; }
            public object GetAppCommandContext() { return Context; }
            public DataSet GetQCConfigDataSet() { return new QCConfigDataSet(); }
        }

        private readonly string m_root;
        private readonly Process m_host;
        private readonly Form m_queueProgramWindow;
        private readonly AppCommandContext m_context;
        private readonly ReportInfo m_info;

        public ReportTaskQueueTests()
        {
            m_root = Path.Combine(Path.GetTempPath(), "reporttasks-" + Guid.NewGuid().ToString("N"));
            QueueFolders.Use(m_root);

            // The window by which the report dialog sees that the queue program runs already.
            m_queueProgramWindow = new Form { Text = "FileMessagingPrc.MainWindow", ShowInTaskbar = false };
            Assert.NotEqual(IntPtr.Zero, m_queueProgramWindow.Handle);
            Assert.True(MainForm.IsRunning());

            string host = Path.Combine(Path.GetDirectoryName(typeof(ReportTaskQueueTests).Assembly.Location), "FileMessaging.TestHost.exe");
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + host + "\" \"" + m_root + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            m_host = Process.Start(psi);
            Assert.Equal("started", m_host.StandardOutput.ReadLine());

            string batchFolder = Path.Combine(m_root, "Run1.b");
            m_context = new AppCommandContext();
            short batchId = m_context.BatchDataSet.NewBatchTable(batchFolder, "test.batch.xml", false);
            QuantitationDataSet.BatchRow sample = m_context.QuantitationDataSet.Batch.NewBatchRow();
            sample.BatchID = batchId;
            sample.SampleID = 1;
            sample.CalibrationID = 0;
            sample.DataFileName = "Std1.d";
            m_context.QuantitationDataSet.Batch.AddBatchRow(sample);

            m_info = new ReportInfo
            {
                Context = m_context,
                SampleIDs = new short[] { 1 },
                BatchFolder = batchFolder,
                ReportFolder = Path.Combine(m_root, "Reports"),
                Templates = new Dictionary<ReportTemplateXmlItems, string> { { ReportTemplateXmlItems.FQReportTemplate, m_root + "\\Templates\\Summary.xltx" } },
            };
        }

        public void Dispose()
        {
            m_host.StandardInput.Close();
            if (!m_host.WaitForExit(10000))
            {
                m_host.Kill();
            }
            m_host.Dispose();
            m_queueProgramWindow.Dispose();
            m_context.Dispose();
            Directory.Delete(m_root, true);
        }

        // The service polls every 10 s.
        private static string WaitForFinishedTaskFile()
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed < TimeSpan.FromSeconds(60))
            {
                string[] files = Directory.Exists(QueuedTaskConfiguration.QueueDirectory)
                    ? Directory.GetFiles(QueuedTaskConfiguration.QueueDirectory).Where(f => f.EndsWith(".done") || f.EndsWith(".error")).ToArray()
                    : new string[0];
                if (files.Length == 1)
                {
                    return files[0];
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException("the queued report was not run");
        }

        [Theory]
        [InlineData(false, "Std1.d", "Std1", "1")]
        [InlineData(true, "AllSamples", "AllSamples", "-999")]
        public void QueuedReportIsRunByTheQueueAndEndsDoneOrInErrorWithItsLog(bool batchReport, string prefix, string dataFolder, string sampleId)
        {
            if (batchReport)
            {
                SequenceReportManager.DoCreateBatchReport(m_info);
            }
            else
            {
                SequenceReportManager.DoCreateSampleReport(m_info);
            }

            string taskFile = WaitForFinishedTaskFile();
            // Named for the batch folder and the results file written for the report.
            Assert.StartsWith("Run1.b_S", Path.GetFileName(taskFile));

            // The graphics task comes first, then one spreadsheet task per template.
            XElement[] tasks = XDocument.Load(taskFile).Root.Element("SubTasks").Elements("Task").ToArray();
            Assert.Equal(new[] { "ReportGraphicsTask", "ExcelReportTask" }, tasks.Select(t => t.Attribute("type").Value.Split(',')[0].Split('.').Last()));
            string reportFolder = m_info.ReportFolder + "\\";
            Assert.Equal(sampleId, (string)tasks[0].Attribute("SampleID"));
            Assert.Equal(reportFolder + "REPORTDATA_" + dataFolder + "\\", (string)tasks[0].Attribute("OutputPath"));
            Assert.Equal(reportFolder + prefix + "_Summary.xlsx", (string)tasks[1].Attribute("DestinationFilePath"));
            // The results the report reads were written beside the batch.
            string results = (string)tasks[0].Attribute("BatchFile");
            Assert.True(File.Exists(Path.Combine(m_info.BatchFolder, "QuantResults", Path.GetFileName(results))), results);

            if (taskFile.EndsWith(".error"))
            {
                string log = Path.Combine(QueuedTaskConfiguration.LogDirectory, Path.GetFileNameWithoutExtension(taskFile) + ".error.log");
                // The log is written after the task file has its .error name.
                Stopwatch sw = Stopwatch.StartNew();
                while (sw.Elapsed < TimeSpan.FromSeconds(10) && !(File.Exists(log) && File.ReadAllText(log).Contains("ReportGraphicsTask.Process")))
                    Thread.Sleep(200);
                Assert.Contains("ReportGraphicsTask.Process", File.ReadAllText(log));
            }
        }
    

        [Fact]
        public void SpreadsheetTaskWritesItsOptionsAndFailsWhereExcelCannotBeStarted()
        {
            string reportFolder = Path.Combine(m_root, "Reports");
            Directory.CreateDirectory(reportFolder);
            ExcelReportTask task = new ExcelReportTask
            {
                TemplateFilePath = m_root + "\\Templates\\Summary.xltx",
                DestinationFilePath = Path.Combine(reportFolder, "Std1.d_Summary.xlsx"),
                ResultFilePath = Path.Combine(reportFolder, "REPORTDATA_Std1", "report.results.xml"),
                ReportDestination = reportFolder,
                UserName = "analyst",
            };

            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => task.Process());

            Assert.IsAssignableFrom<System.ComponentModel.Win32Exception>(e.InnerException);
            // The options the spreadsheet would have read stay for the user to look at.
            XElement command = XDocument.Load(Path.Combine(reportFolder, "Options.xml")).Root.Element("Command");
            Assert.Equal(task.TemplateFilePath, (string)command.Element("ExcelTemplatePathName"));
            Assert.Equal(task.DestinationFilePath, (string)command.Element("DestinationFullName"));
            Assert.Equal("XLSX", (string)command.Element("ReportFileDestination"));
            Assert.Null(command.Element("ReportPrinterDestination"));
        }
    }
}
