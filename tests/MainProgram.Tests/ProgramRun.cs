using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using IcpCommands.Tests;
using SampleData;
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
        /// layout, recent batches) under config; its exit code, and its output with the trace, where
        /// the README has a silent run's error read.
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
            start.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Error";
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

        /// <summary>
        /// A folder of its own below the host's, with the host's acquired samples in it
        /// (SampleFolder.WriteHostSamples: Blank, Std1, Std2, Unk1 and Unk2, Fe and Cu); their folders.
        /// </summary>
        internal static string[] Acquire(IcpHost host, out string root)
        {
            root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            string acquired = Path.Combine(root, "acquired");
            SampleFolder.WriteHostSamples(acquired);
            return Array.ConvertAll(new[] { "Blank", "Std1", "Std2", "Unk1", "Unk2" }, n => Path.Combine(acquired, n + ".d"));
        }

        /// <summary>
        /// The batch root/test.b made from the host's acquired samples by the user's commands
        /// (UserBatch): calibrated at 0, 1 and 2 ppb and analyzed; root.
        /// </summary>
        internal static string MakeBatch(IcpHost host)
        {
            string root;
            string[] samples = Acquire(host, out root);
            UserBatch.Make(Path.Combine(root, "test.b"), "test.batch.xml", samples, 0, 1, 2);
            return root;
        }

        /// <summary>
        /// A user's steps as the command log records them, for a script: File > New Batch at batch
        /// (its file test.batch.xml), Add Samples of the acquired samples, Method > Edit
        /// from the first sample with the analyte list loaded from its acquired data, the levels 1,
        /// 2, ... of Fe and Cu at the concentrations given, Exit with save.
        /// </summary>
        internal static string Steps(string batch, string[] samples, params double[] levels)
        {
            StringBuilder steps = new StringBuilder();
            steps.AppendFormat("NewBatchFolder(\"{0}\", \"test.batch.xml\");\nIcpOpenBatchTable(\"{0}\", \"test.batch.xml\", false, false);\nNotifyBatchOpened();\n", batch);
            steps.AppendFormat("ImportSamplesFromBatch(new string[] {{ \"{0}\" }}, (short)0, false);\nNotifyImportAccomplish();\n", string.Join("\", \"", samples));
            steps.AppendFormat("IcpStartMethodEditing();\nIcpImportMethodFromSample((short)0, (short)1);\n" +
                "ImportAnalyteFromSample(\"{0}\", (short)0, new int[] {{ 1, 2, 3, 4, 5, 6 }});\n",
                Path.Combine(batch, Path.GetFileNameWithoutExtension(samples[0]) + "_acquired.D"));
            for (int compound = 0; compound < 2; compound++)
                for (int level = 0; level < levels.Length; level++)
                    steps.AppendFormat("QuantSetMethodCalibrationAttribute((short){0}, (short){1}, \"LevelConcentration\", \"{2}\");\n", compound, level, levels[level]);
            return steps.Append("IcpApplyMethodToAllSamples((short)0);\nQuantMethodClear();\nIcpEndMethodEditing();\n").ToString();
        }
    }
}
