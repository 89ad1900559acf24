using System;
using System.IO;
using SampleData;
using Xunit;

namespace PresentationTests
{
    /// <summary>
    /// A temp folder with what a batch needs from the acquisition host: ICP sample folders of the
    /// sample type Sample, acquired at 10:30 (after standards of 10:01 to 10:03), and the host's
    /// install (IcpCommands.Tests.IcpHost.Install).
    /// </summary>
    public sealed class IcpHost : IDisposable
    {
        internal readonly string Root;
        internal readonly string Samples;
        private readonly string m_hostKey;
        private readonly string m_oldRegistryPath = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        /// <summary>
        /// The tests that open batches share one host and run one after the other: Mono reads
        /// MONO_REGISTRY_PATH once a process, and the analysis context holds one open batch.
        /// </summary>
        internal const string Collection = "ICP host";

        public IcpHost()
            : this("Blank.d", "Std1.d", "Unk.d")
        {
        }

        internal IcpHost(params string[] sampleNames)
        {
            Root = Path.Combine(Path.GetTempPath(), "PresentationStateTests_" + Guid.NewGuid().ToString("N"));
            Samples = Path.Combine(Root, "acquired");
            foreach (string name in sampleNames)
            {
                new SampleFolder(Samples, name).WriteIcpData().WriteWorklist(Path.GetFileNameWithoutExtension(name), "Sample", null, 30);
            }

            m_hostKey = IcpCommands.Tests.IcpHost.Install(Root);
        }

        internal string Sample(string name)
        {
            return Path.Combine(Samples, name);
        }

        public void Dispose()
        {
            IcpCommands.Tests.IcpHost.Uninstall(m_hostKey, m_oldRegistryPath);
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition(IcpHost.Collection)]
    public sealed class IcpHostCollection : ICollectionFixture<IcpHost>
    {
    }
}
