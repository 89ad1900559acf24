using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Microsoft.Win32;
using SampleData;

namespace IcpCommands.Tests
{
    /// <summary>
    /// What the acquisition host leaves on the machine for the main program: the acquired sample
    /// folders (Blank.d, Std1.d, Std2.d, Unk.d, each with its worklist), and the install that the
    /// registry names (stubs/IcpHost). Mono keeps the registry under MONO_REGISTRY_PATH, here this
    /// fixture's own folder; it is made once for the test class.
    /// </summary>
    public sealed class IcpHost : IDisposable
    {
        private static readonly string[] SampleNames = { "Blank.d", "Std1.d", "Std2.d", "Unk.d" };
        private static readonly string[] SampleTypes = { "CalBlk", "CalStd", "CalStd", "Sample" };
        private static readonly string[] Levels = { "1", "2", "3", null };

        public readonly string Root = Path.Combine(Path.GetTempPath(), "IcpCommandsTests_" + Guid.NewGuid().ToString("N"));
        private readonly string m_samples;
        private readonly string m_hostKey;
        private readonly string m_oldRegistryPath = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        private static string s_registry;

        public IcpHost()
        {
            m_samples = Path.Combine(Root, "acquired");
            for (int i = 0; i < SampleNames.Length; i++)
            {
                // The acquisition's worklist of each sample: its name, type, level and time.
                new SampleFolder(m_samples, SampleNames[i]).WriteIcpData()
                    .WriteWorklist(Path.GetFileNameWithoutExtension(SampleNames[i]), SampleTypes[i], Levels[i], i);
            }

            m_hostKey = Install(Root);
        }

        /// <summary>
        /// The acquisition host's install of stubs/IcpHost as its install.sh puts it below root:
        /// root/host with ICPEXE/icpgen.ist, the default QC configuration, the element database and
        /// the default semi-quant parameters, which the registry value Path names; the registry key
        /// written, which Uninstall removes.
        /// </summary>
        internal static string Install(string root)
        {
            // Mono reads MONO_REGISTRY_PATH once a process: a later host of the same process keeps
            // the folder its registry values go to.
            if (s_registry == null)
                s_registry = Path.Combine(root, "registry");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_registry);
            string script = Path.Combine(Path.GetDirectoryName(typeof(IcpHost).Assembly.Location), "..", "stubs", "IcpHost", "install.sh");
            using (Process install = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" \"" + root + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                install.StandardOutput.ReadToEnd();
                install.WaitForExit();
            }
            string hostKey = (string)typeof(IcpGenIst).GetField("ChemStationKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(hostKey))
            {
                key.SetValue("Path", Path.Combine(root, "host"));
            }
            return hostKey;
        }

        /// <summary>Removes the registry key of Install and gives the process its registry folder back.</summary>
        internal static void Uninstall(string hostKey, string oldRegistryPath)
        {
            Registry.LocalMachine.DeleteSubKeyTree(hostKey.Substring(0, hostKey.IndexOf('\\')));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", oldRegistryPath);
        }

        /// <summary>The folder of acquired sample i (0 blank, 1 and 2 standards, 3 unknown).</summary>
        public string Sample(int i)
        {
            return Path.Combine(m_samples, SampleNames[i]);
        }

        public void Dispose()
        {
            Uninstall(m_hostKey, m_oldRegistryPath);
            Directory.Delete(Root, true);
        }
    }
}
