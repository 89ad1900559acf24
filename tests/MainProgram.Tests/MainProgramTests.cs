using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using SampleData;
using Xunit;

namespace MainProgram.Tests
{
    /// <summary>
    /// IcpQuantAnalysis.exe started as a user starts it (mono, under the test's X display), on the
    /// acquisition host of IcpHost (registry, ICPGEN.IST, element database).
    /// </summary>
    [Collection(ProgramRun.Collection)]
    public sealed class MainProgramTests
    {
        private readonly IcpHost m_host;

        public MainProgramTests(IcpHost host)
        {
            m_host = host;
        }

        private int Run(string folder, out string errors, params string[] args)
        {
            return ProgramRun.Run(folder, Path.Combine(m_host.Root, "config"), out errors, args);
        }

        [Fact]
        public void ABatchGivenAsArgumentIsAnalyzedBySilentScriptsAndTheProgramEnds()
        {
            // The batch made by the user's steps up to Method > Exit, and saved.
            string root;
            string[] samples = ProgramRun.Acquire(m_host, out root);
            string make = Path.Combine(root, "make.ischx");
            File.WriteAllText(make, ProgramRun.Steps(Path.Combine(root, "test.b"), samples, 0, 1, 2) + "IcpSaveBatchTable((short)0);\n");
            string errors;
            Assert.True(0 == Run(root, out errors, "/script=" + make, "/silent"), errors);
            string analyze = Path.Combine(root, "analyze.ischx");
            File.WriteAllText(analyze, "QuantIcpAnalyze((short)0, (short)-1, false, true);\n");
            string save = Path.Combine(root, "save.ischx");
            File.WriteAllText(save, "IcpSaveBatchTable((short)0);\n");

            // The batch is named relative to the working folder: an absolute path here starts
            // with '/', which the command line takes for a switch.
            Assert.True(0 == Run(root, out errors, "test.b", "/script=" + analyze, "/script=" + save, "/silent"), errors);

            // The unknown Unk1's Cu (SampleFolder.WriteHostSamples): 0.5 ppb, saved.
            using (AppCommandContext context = new AppCommandContext())
            {
                short id = context.BatchDataSet.OpenBatchTable(Path.Combine(root, "test.b"), "test.batch.xml", true);
                QuantitationDataSet.PeakRow cu = context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(id, 4, 1, 0);
                Assert.Equal(0.5, cu.CalculatedConcentration, 3);
                context.BatchDataSet.CloseBatchTable(id);
            }
            // The command log beside the program holds the commands the scripts ran.
            string log = File.ReadAllText(Path.Combine(ProgramRun.Bin, "quantcommand.log"));
            Assert.Contains("QuantIcpAnalyze(", log);
            Assert.Contains("IcpSaveBatchTable(", log);
        }

        /// <summary>
        /// A user's analysis as the command log records it, replayed by a silent script from the
        /// program's start: New Batch, Add Samples of the acquired blank, standards and unknowns,
        /// Edit Method from the current sample with the analyte list loaded from acquired data and
        /// levels 1 to 3 at 0, 1 and 2 ppb, Exit with save, Analyze Batch, Save Batch. Each
        /// unknown's Fe and Cu lie on the straight line through the counts of the calibration.
        /// </summary>
        [Fact]
        public void AUsersAnalysisReplayedFromTheCommandLogGivesTheConcentrationsOfALinearFit()
        {
            string root;
            string[] samples = ProgramRun.Acquire(m_host, out root);
            string[] names = Array.ConvertAll(samples, Path.GetFileNameWithoutExtension);
            double[][] counts = { new[] { 50.0, 20 }, new[] { 1050.0, 520 }, new[] { 2050.0, 1020 }, new[] { 1550.0, 270 }, new[] { 550.0, 770 } };
            string batch = Path.Combine(root, "run.b");
            string script = Path.Combine(root, "steps.ischx");
            File.WriteAllText(script, ProgramRun.Steps(batch, samples, 0, 1, 2) + "QuantIcpAnalyze((short)0, (short)-1, false, false);\nIcpSaveBatchTable((short)0);\n");

            // Twice, as a user replays steps after a run, and the window updates its tools while
            // the script runs. The window is never shown: the next start's batch layout holds no
            // pane of the method editor.
            for (int run = 0; run < 2; run++)
            {
                if (Directory.Exists(batch))
                    Directory.Delete(batch, true);
                string errors;
                Assert.True(0 == Run(root, out errors, "/script=" + script, "/silent"), errors);
            }
            foreach (string layout in Directory.GetFiles(Path.Combine(m_host.Root, "config"), "layout.*.config", SearchOption.AllDirectories))
                Assert.True(Path.GetFileName(layout).StartsWith("layout.method.") || !File.ReadAllText(layout).Contains("MethodTasksPane"), layout);

            using (AppCommandContext context = new AppCommandContext())
            {
                short id = context.BatchDataSet.OpenBatchTable(batch, "test.batch.xml", true);
                foreach (QuantitationDataSet.TargetCompoundRow row in context.BatchDataSet.TargetCompound)
                {
                    int sample = Array.IndexOf(names, context.BatchDataSet.Batch.FindByBatchIDSampleID(id, row.SampleID).SampleName);
                    int element = row.CompoundName == "Fe" ? 0 : 1;
                    // The least-squares line of the counts over the levels 0, 1 and 2 ppb.
                    double slope = (counts[2][element] - counts[0][element]) / 2;
                    double intercept = (counts[0][element] + counts[1][element] + counts[2][element]) / 3 - slope;
                    Assert.Equal((counts[sample][element] - intercept) / slope,
                        context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(id, row.SampleID, row.CompoundID, 0).CalculatedConcentration, 3);
                }
                context.BatchDataSet.CloseBatchTable(id);
            }
        }

        /// <summary>
        /// A user's analysis replayed silently to its end, Close Batch, with WinForms' cross-thread
        /// check on: the calibration pane clears its plot at the close on the window's thread, not
        /// on the script's (which the check stops, and which under Mono could corrupt a paint).
        /// </summary>
        [Fact]
        public void AReplayThatClosesItsAnalyzedBatchChangesNoControlOffTheWindowsThread()
        {
            string root;
            string[] samples = ProgramRun.Acquire(m_host, out root);
            string script = Path.Combine(root, "steps.ischx");
            File.WriteAllText(script, "//!<script><reference>System.Windows.Forms.dll</reference></script>\n" +
                "System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;\n" + ProgramRun.Steps(Path.Combine(root, "run.b"), samples, 0, 1, 2) +
                "QuantIcpAnalyze((short)0, (short)-1, false, false);\nIcpSaveBatchTable((short)0);\nIcpCloseBatchTable((short)0);\n");
            string errors;
            Assert.True(0 == Run(root, out errors, "/script=" + script, "/silent"), errors);
        }

        /// <summary>
        /// An error met while a silent run runs ends it as failed, with the error in the trace: a
        /// batch folder without batch file, a batch file cut in half (read by the batch helper), a
        /// user's steps replayed once the acquired sample folders are gone (a command of the script),
        /// an error that nothing handles on a worker thread that a script starts.
        /// </summary>
        [Fact]
        public void AnErrorEndsASilentRunAsFailedWithTheErrorInTheTrace()
        {
            Directory.CreateDirectory(Path.Combine(m_host.Root, "empty.b"));
            string errors;
            Assert.Equal(SilentFailure & 0xFF, Run(m_host.Root, out errors, "empty.b", "/silent"));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(m_host.Root, "empty.b")));
            Assert.Contains("The batch folder empty.b contains no batch file.", errors);

            string root = ProgramRun.MakeBatch(m_host);
            string batchFile = Path.Combine(root, "test.b", "QuantResults", "test.batch.xml");
            string batch = File.ReadAllText(batchFile);
            File.WriteAllText(batchFile, batch.Substring(0, batch.Length / 2));
            Assert.Equal(SilentFailure & 0xFF, Run(root, out errors, "test.b", "/silent"));
            Assert.Contains("The batch file could not be opened.", errors);

            string[] samples = ProgramRun.Acquire(m_host, out root);
            Directory.Delete(Path.GetDirectoryName(samples[0]), true);
            string script = Path.Combine(root, "steps.ischx");
            File.WriteAllText(script, ProgramRun.Steps(Path.Combine(root, "run.b"), samples, 0, 1, 2));
            Assert.Equal(SilentFailure & 0xFF, Run(root, out errors, "/script=" + script, "/silent"));
            Assert.Contains("DirectoryNotFoundException", errors);
            Assert.Contains(samples[0], errors);

            File.WriteAllText(script, "System.Threading.Thread worker = new System.Threading.Thread(delegate() {\n" +
                "  throw new System.InvalidOperationException(\"The worker stops.\"); });\nworker.Start();\nworker.Join();\n");
            Assert.Equal(SilentFailure & 0xFF, Run(root, out errors, "/script=" + script, "/silent"));
            Assert.Contains("The worker stops.", errors);
        }

        [Fact]
        public void AnUnknownSwitchIsReportedAndNothingRuns()
        {
            string errors;
            Assert.Equal(CommandLineError & 0xFF, Run(m_host.Root, out errors, "/scripts=x.ischx", "/silent"));
            Assert.Contains("scripts", errors);
        }

        /// <summary>CommandLine.ErrorCode, and the code of a silent run that failed while running.</summary>
        private const int CommandLineError = -1;
        private const int SilentFailure = -2;
    }
}
