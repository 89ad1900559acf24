using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using FileMessaging.Tests;
using IcpCommands.Tests;
using ClosedXML.Excel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportGraphics.Tests
{
    /// <summary>
    /// The report graphics generator IcpReportGraphicsGenerator.exe, run as a program of
    /// its own under Mono on a batch made as the user makes it (AnalyzedBatch): by hand from the
    /// command line, and as the report task that the analysis window queues and the queue service runs.
    /// The install (IcpHost) is found through the registry that MONO_REGISTRY_PATH names, which
    /// the programs started here inherit.
    /// </summary>
    public sealed class ReportGraphicsGeneratorTests : IClassFixture<IcpHost>, IDisposable
    {
        private static readonly string Bin = Path.GetDirectoryName(typeof(ReportGraphicsGeneratorTests).Assembly.Location);

        private readonly AnalyzedBatch m_batch;
        private readonly string m_template;

        public ReportGraphicsGeneratorTests(IcpHost host)
        {
            m_batch = new AnalyzedBatch();
            // The report template that comes with the install.
            m_template = Path.Combine(host.Root, "host", "Report Templates", "ICPReport_Blank.xltx");
        }

        public void Dispose()
        {
            m_batch.Dispose();
        }

        private sealed class Run
        {
            internal int ExitCode;
            internal string Out;
            internal string Error;
        }

        private static Run Generator(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                "\"" + Path.Combine(Bin, "IcpReportGraphicsGenerator.exe") + "\" " + arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string error = null;
                Thread reader = new Thread(() => error = p.StandardError.ReadToEnd());
                reader.Start();
                string output = p.StandardOutput.ReadToEnd();
                reader.Join();
                p.WaitForExit();
                return new Run { ExitCode = p.ExitCode, Out = output, Error = error };
            }
        }

        private string ReportArguments(string output, string more)
        {
            return "-NoLogo -BP=\"" + m_batch.Folder + "\" -BF=\"" + AnalyzedBatch.ReportFile + "\" -OP=\"" + output + "\" " + more;
        }

        private static XElement[] Samples(XDocument results)
        {
            return results.Root.Elements("Sample").ToArray();
        }

        private static XElement Analyte(XElement sample, string name)
        {
            return sample.Elements("Analyte").Single(a => (string)a.Element("AnalyteName") == name);
        }

        [Fact]
        public void Batch_WritesTheResultsOfEverySampleWithItsSchema_TheGraphicsFoldersAndTheLog()
        {
            Run run = Generator(ReportArguments(m_batch.Output, "-SD=-999"));

            Assert.True(0 == run.ExitCode, run.Out + run.Error);
            string results = Path.Combine(m_batch.Output, "report.results.xml");
            string schema = Path.Combine(m_batch.Output, "ICPMSReport.results.xsd");
            // The results agree with their schema, the report attributes of the root included.
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.Add(null, schema);
            XDocument doc = XDocument.Load(results);
            doc.Validate(schemas, (s, e) => { throw e.Exception; });

            Assert.Equal(AnalyzedBatch.BatchFile, (string)doc.Root.Attribute("AnalysisFileName"));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Samples(doc).Select(s => (string)s.Element("SampleID")));
            XElement unknown = Samples(doc)[3];
            Assert.Equal("Sample", (string)unknown.Element("SampleType"));
            Assert.Equal(1.5, double.Parse((string)Analyte(unknown, "Fe").Element("Concentration")), 6);
            Assert.Equal(0.5, double.Parse((string)Analyte(unknown, "Cu").Element("Concentration")), 6);
            // A spectrum batch: one spectrum per sample and tune step, one calibration per analyte,
            // each named in the results under its folder.
            Assert.Equal("SampleSpectrum/SampleSpectrum.0.4.0.1.emf", (string)unknown.Element("GraphicSpectrumTuneStep1"));
            Assert.Equal("AnalyteCalibration/AnalyteCalibration.0.4.1.emf", (string)Analyte(unknown, "Cu").Element("GraphicAnalyteCalibration"));
            foreach (ResultGraphicsType type in Enum.GetValues(typeof(ResultGraphicsType)))
            {
                Assert.True(Directory.Exists(Path.Combine(m_batch.Output, type.ToString())), type.ToString());
            }
            // Each sample's spectrum and each analyte's calibration drawn into the file named for it
            // (under Mono a PNG picture, as libgdiplus records no metafile), Fe's and Cu's curves apart.
            foreach (XElement sample in Samples(doc))
            {
                Assert.True(new FileInfo(Path.Combine(m_batch.Output, (string)sample.Element("GraphicSpectrumTuneStep1"))).Length > 0);
                byte[][] pictures = new[] { "Fe", "Cu" }.Select(a => File.ReadAllBytes(Path.Combine(m_batch.Output, (string)Analyte(sample, a).Element("GraphicAnalyteCalibration")))).ToArray();
                Assert.True(pictures[1].Length > 0);
                Assert.NotEqual(pictures[0], pictures[1]);
            }
            string log = File.ReadAllText(Path.Combine(m_batch.Output, "graphics.log"));
            Assert.Contains("Generating Peak Spectrum - BatchID=0, SampleID=5, CompoundID=0 TuneStep=1", log);
            Assert.Contains("Finish - Generate", log);
            Assert.DoesNotContain("[Error]", log);
            // The copy the batch was opened from is gone.
            Assert.False(File.Exists(Path.Combine(Path.Combine(m_batch.Folder, "QuantResults"), AnalyzedBatch.ReportFile.Replace(".report.xml", ".batch.xml"))));
        }

        [Fact]
        public void OneSample_WithASettingsFile_ReportsThatSampleWithTheCalibrationOfItsBatch()
        {
            string output = Path.Combine(m_batch.Root, "REPORTDATA_S4");

            Run run = Generator(ReportArguments(output, "-SD=4 -SF=\"" + Path.Combine(Bin, "IcpReportGraphicsGenerator.exe.config") + "\""));

            Assert.True(0 == run.ExitCode, run.Out + run.Error);
            XElement sample = Samples(XDocument.Load(Path.Combine(output, "report.results.xml"))).Single();
            Assert.Equal("4", (string)sample.Element("SampleID"));
            // The calibration kept with the first sample, its standards.
            Assert.Equal(new[] { "Blank_acquired.D", "Std1_acquired.D", "Std2_acquired.D" },
                Analyte(sample, "Cu").Elements("Calibration").Select(c => (string)c.Element("CalibrationSTDFileName")).Where(f => f != null));
        }

        [Fact]
        public void Batch_WithASampleAcquiredWithATuneFile_WritesTheResultsOfEverySample()
        {
            // Unk1 acquired with one tune step (acqinfo.icp: tag, step offset, step count, then
            // the step: groups, used flag, stabilization time, tune path, file and date).
            using (AnalyzedBatch tuned = new AnalyzedBatch(acquired =>
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(acquired, "Unk1.d", "acqinfo.icp"))))
                {
                    w.Write(System.Text.Encoding.ASCII.GetBytes("ICP-MS Tune Step Info".PadRight(32, '\0')));
                    w.Write(48); w.Write(48); w.Write(1); w.Write(0);
                    w.Write(1); w.Write(1); w.Write(0f);
                    foreach (string text in new[] { "D:\\Tune".PadRight(260, '\0'), "normal.u".PadRight(260, '\0'), new string('\0', 32 + 8) })
                        w.Write(System.Text.Encoding.ASCII.GetBytes(text));
                }
            }))
            {
                Run run = Generator("-NoLogo -BP=\"" + tuned.Folder + "\" -BF=\"" + AnalyzedBatch.ReportFile + "\" -OP=\"" + tuned.Output + "\" -SD=-999");

                Assert.True(0 == run.ExitCode, run.Out + run.Error);
                XElement[] samples = Samples(XDocument.Load(Path.Combine(tuned.Output, "report.results.xml")));
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, samples.Select(s => (string)s.Element("SampleID")));
                Assert.Equal(1.5, double.Parse((string)Analyte(samples[3], "Fe").Element("Concentration")), 6);
            }
        }

        [Fact]
        public void AGraphicsSizeSetAsAnExpressionCountsTheQualifiersOfTheCompound()
        {
            string exe = Path.Combine(m_batch.Root, "sizes.exe");
            File.WriteAllText(exe, "");
            File.WriteAllText(exe + ".config", File.ReadAllText(typeof(ReportGraphicsParameters).Assembly.Location + ".config")
                .Replace("\"AnalyteCalibration.Height\" value=\"2.5inch\"", "\"AnalyteCalibration.Height\" value=\"1 + NumTargetQualifiers\""));
            using (AppCommandContext context = new AppCommandContext())
            using (ReportGraphicsParameters parameters = new ReportGraphicsParameters(exe))
            {
                short batchId = (short)context.Execute(new CmdIcpOpenBatchTable(context, m_batch.Folder, AnalyzedBatch.BatchFile, true));
                QuantitationDataSet.TargetCompoundRow compound = context.QuantitationDataSet.TargetCompound.Select("BatchID=" + batchId + " AND SampleID=4")
                    .Cast<QuantitationDataSet.TargetCompoundRow>().First();
                // Two qualifiers of the compound.
                for (short id = 1; id <= 2; id++)
                {
                    QuantitationDataSet.TargetQualifierRow qualifier = context.QuantitationDataSet.TargetQualifier.NewTargetQualifierRow();
                    qualifier.BatchID = batchId;
                    qualifier.SampleID = compound.SampleID;
                    qualifier.CompoundID = compound.CompoundID;
                    qualifier.QualifierID = id;
                    context.QuantitationDataSet.TargetQualifier.AddTargetQualifierRow(qualifier);
                }
                IReportGraphicsParameters sizes = parameters;
                sizes.SetContext(context);

                Assert.Equal(3f, sizes.GetGraphicsSize(ResultGraphicsType.AnalyteCalibration, new object[] { batchId, compound.SampleID, compound.CompoundID }).Height);
            }
        }

        [Theory]
        [InlineData("-Help", 0, "Usage: IcpReportGraphicsGenerator")]
        [InlineData("-NoLogo -BP=\"/tmp\" -BF=\"x.report.xml\"", -1, "Usage: IcpReportGraphicsGenerator")]
        [InlineData("-NoLogo -Bogus", -1, "Usage: IcpReportGraphicsGenerator")]
        [InlineData("-NoLogo -BP=\"/tmp\" -BF=\"missing.report.xml\" -OP=\"{out}\"", -2, "")]
        public void CommandLine_UsageAndExitCodes(string arguments, int exitCode, string usage)
        {
            Run run = Generator(arguments.Replace("{out}", m_batch.Output));

            // The exit code as the process reports it (a byte).
            Assert.Equal(exitCode & 0xFF, run.ExitCode);
            Assert.Contains(usage, run.Out);
            if (0 == exitCode)
            {
                Assert.Contains("/OutputPath=<OutputPath>", run.Out);
                Assert.DoesNotContain("CancelEventName", run.Out);
            }
            if (-2 == exitCode)
            {
                Assert.StartsWith("Error: ", run.Error);
            }
        }

        // What the analysis window hands over for the open batch.
        private sealed class ReportInfo : IReportInfo
        {
            internal AppCommandContext Context;
            public short BatchID { get; internal set; }
            public short[] SampleIDs { get; internal set; }
            public string BatchFolder { get; internal set; }
            public string BatchFileName { get { return AnalyzedBatch.BatchFile; } }
            public string ReportFolder { get; internal set; }
            public short[] SelectedSampleIDs { get { return SampleIDs; } }
            internal Dictionary<ReportTemplateXmlItems, string> Templates;
            public Dictionary<ReportTemplateXmlItems, string> BatchTemplate { get { return Templates; } }
            public Dictionary<ReportTemplateXmlItems, string> GetSampleTemplate(short sampleID) { return BatchTemplate; }
            public object GetAppCommandContext() { return Context; }
            public DataSet GetQCConfigDataSet() { return new QCConfigDataSet(); }
        }

        [Fact]
        public void QueuedReport_TheQueueServiceRunsTheGeneratorAndTheSpreadsheetOnTheOpenBatch()
        {
            string queueRoot = Path.Combine(m_batch.Root, "queue");
            QueueFolders.Use(queueRoot);
            // Excel as the report task finds it: the Excel stand-in that the install registers.
            string host = Path.Combine(Bin, "FileMessaging.TestHost.exe");
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + host + "\" \"" + queueRoot + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            using (Process service = Process.Start(psi))
            using (Form queueProgram = new Form { Text = "FileMessagingPrc.MainWindow", ShowInTaskbar = false })
            using (AppCommandContext context = new AppCommandContext())
            {
                try
                {
                    Assert.Equal("started", service.StandardOutput.ReadLine());
                    // The report dialog sees the queue program by its window.
                    Assert.NotEqual(IntPtr.Zero, queueProgram.Handle);
                    ReportInfo info = new ReportInfo
                    {
                        Context = context,
                        BatchID = (short)context.Execute(new CmdIcpOpenBatchTable(context, m_batch.Folder, AnalyzedBatch.BatchFile, true)),
                        SampleIDs = new short[] { 1, 2, 3, 4, 5 },
                        BatchFolder = m_batch.Folder,
                        ReportFolder = Path.Combine(m_batch.Root, "Reports"),
                        Templates = new Dictionary<ReportTemplateXmlItems, string> { { ReportTemplateXmlItems.FQReportTemplate, m_template } },
                    };

                    SequenceReportManager.DoCreateBatchReport(info);

                    // The graphics task, first of the report, ran the generator; the spreadsheet
                    // task after it wrote the workbook of the generator's results.
                    string taskFile = WaitForFinishedTaskFile();
                    Assert.True(taskFile.EndsWith(".done"), taskFile);
                    using (XLWorkbook workbook = new XLWorkbook(Path.Combine(info.ReportFolder, "AllSamples_ICPReport_Blank.xlsx")))
                    {
                        IXLTable samples = workbook.Worksheet("Sample").Table("Sample");
                        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, samples.DataRange.Rows().Select(r => r.Field("SampleID").GetString()));
                        IXLTable analytes = workbook.Worksheet("Analyte").Table("Analyte");
                        IXLTableRow unknownFe = analytes.DataRange.Rows().Single(r => r.Field("SampleID").GetString() == "4" && r.Field("AnalyteName").GetString() == "Fe");
                        Assert.Equal(1.5, unknownFe.Field("Concentration").GetDouble(), 6);
                    }
                    // Options and status are gone with the results the report was made of.
                    Assert.Equal(new[] { "AllSamples_ICPReport_Blank.xlsx" }, Directory.GetFiles(info.ReportFolder).Select(Path.GetFileName));

                    // Without its results the spreadsheet answers with an error, which ends the task.
                    ExcelReportTask again = new ExcelReportTask
                    {
                        TemplateFilePath = m_template,
                        DestinationFilePath = Path.Combine(info.ReportFolder, "Again.xlsx"),
                        ResultFilePath = Path.Combine(m_batch.Output, "report.results.xml"),
                    };
                    TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => again.Process());
                    Assert.EndsWith("File not found: " + again.ResultFilePath, e.InnerException.Message);
                    Assert.Contains("<Status>Error</Status>", File.ReadAllText(Path.Combine(info.ReportFolder, "Again.ReportStatus.xml")));
                }
                finally
                {
                    service.StandardInput.Close();
                    if (!service.WaitForExit(10000))
                    {
                        service.Kill();
                    }
                }
            }
        }

        // The service polls every 10 s.
        private static string WaitForFinishedTaskFile()
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed < TimeSpan.FromSeconds(90))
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
    }
}
