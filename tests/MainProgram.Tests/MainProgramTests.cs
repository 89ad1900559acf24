using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpAnalysis.Tests;
using IcpCommands.Tests;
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
            using (IcpBatchFolder batch = new IcpBatchFolder())
            {
                ProgramRun.Prepare(batch);
                string analyze = Path.Combine(batch.Root, "analyze.ischx");
                File.WriteAllText(analyze, "QuantIcpAnalyze((short)0, (short)-1, false, true);\n");
                string save = Path.Combine(batch.Root, "save.ischx");
                File.WriteAllText(save, "IcpSaveBatchTable((short)0);\n");

                // The batch is named relative to the working folder: an absolute path here starts
                // with '/', which the command line takes for a switch.
                string errors;
                Assert.True(0 == Run(batch.Root, out errors, "test.b", "/script=" + analyze, "/script=" + save, "/silent"), errors);

                // The unknown's Cu, corrected by its ISTD (IcpBatchFolder): 2 ppb, saved.
                using (AppCommandContext context = new AppCommandContext())
                {
                    short id = context.BatchDataSet.OpenBatchTable(batch.Folder, IcpBatchFolder.BatchFile, true);
                    QuantitationDataSet.PeakRow cu = context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(id, 4, 2, 0);
                    Assert.Equal(2.0, cu.CalculatedConcentration, 3);
                    context.BatchDataSet.CloseBatchTable(id);
                }
                // The command log beside the program holds the commands the scripts ran.
                string log = File.ReadAllText(Path.Combine(ProgramRun.Bin, "quantcommand.log"));
                Assert.Contains("QuantIcpAnalyze(", log);
                Assert.Contains("IcpSaveBatchTable(", log);
            }
        }

        [Fact]
        public void AFolderWithoutBatchFileEndsASilentRunAsFailed()
        {
            Directory.CreateDirectory(Path.Combine(m_host.Root, "empty.b"));
            string errors;
            Assert.Equal(SilentFailure & 0xFF, Run(m_host.Root, out errors, "empty.b", "/silent"));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(m_host.Root, "empty.b")));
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
