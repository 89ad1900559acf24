using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using IcpAnalysis.Tests;
using IcpCommands.Tests;
using Xunit;

namespace MainProgram.Tests
{
    /// <summary>
    /// The acquisition host of every class here: one for the test process, since Mono reads
    /// MONO_REGISTRY_PATH once a process; the classes' program runs take turns.
    /// </summary>
    [CollectionDefinition(ProgramRun.Collection)]
    public sealed class IcpHostCollection : ICollectionFixture<IcpHost>
    {
    }

    /// <summary>IcpQuantAnalysis.exe started as a user starts it (mono, under the test's X display).</summary>
    internal static class ProgramRun
    {
        internal const string Collection = "IcpQuantAnalysis";

        internal static readonly string Bin = Path.GetDirectoryName(typeof(ProgramRun).Assembly.Location);

        /// <summary>
        /// Runs the program in the folder with the arguments and the roaming user settings (window
        /// layout, recent batches) under config; its exit code, and its output.
        /// </summary>
        internal static int Run(string folder, string config, out string errors, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "IcpQuantAnalysis.exe") + "\" " +
                string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.WorkingDirectory = folder;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            using (Process program = Process.Start(start))
            {
                Task<string> output = program.StandardOutput.ReadToEndAsync();
                Task<string> error = program.StandardError.ReadToEndAsync();
                bool ended = program.WaitForExit(180000);
                if (!ended)
                    program.Kill();
                errors = output.Result + error.Result;
                Assert.True(ended, "the program did not end");
                return program.ExitCode;
            }
        }

        /// <summary>The batch as its method leaves it: every sample to be analyzed, its data folder beside the batch.</summary>
        internal static void Prepare(IcpBatchFolder batch, Action<QuantitationDataSet.BatchRow> more = null)
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short id = context.BatchDataSet.OpenBatchTable(batch.Folder, IcpBatchFolder.BatchFile, false);
                foreach (QuantitationDataSet.BatchRow row in context.BatchDataSet.Batch)
                {
                    row.ExecuteAnalysisFlag = true;
                    row.DataPathName = ".";
                    if (more != null)
                        more(row);
                }
                context.BatchDataSet.SaveBatchTable(id);
                context.BatchDataSet.CloseBatchTable(id);
            }
        }
    }
}
