using System;
using System.IO;
using System.Reflection;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Microsoft.Win32;
using SampleData;
using Xunit;

namespace PresentationTests
{
    /// <summary>
    /// A temp folder with what a batch needs from the acquisition host: ICP sample folders, the
    /// host's registered folder with ICPEXE/ICPGEN.IST (Mono keeps the registry under
    /// MONO_REGISTRY_PATH, here the test's own folder), the default QC configuration it names and
    /// its element database and default semi-quant parameters.
    /// </summary>
    public sealed class IcpHost : IDisposable
    {
        internal readonly string Root;
        internal readonly string Samples;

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
                new SampleFolder(Samples, name).WriteIcpData().WriteWorklist(Path.GetFileNameWithoutExtension(name));
            }

            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            string host = Path.Combine(Root, "host");
            Directory.CreateDirectory(Path.Combine(host, "ICPEXE"));
            string hostKey = (string)typeof(IcpGenIst).GetField("ChemStationKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(hostKey))
            {
                key.SetValue("Path", host);
            }
            string qcFolder = Path.Combine(Root, "qc");
            Directory.CreateDirectory(Path.Combine(qcFolder, "standard"));
            IcpGenIst genIst = new IcpGenIst(Path.Combine(Path.Combine(host, "ICPEXE"), "icpgen.ist"));
            genIst.SetPCS1String("_QCMDPATH$", qcFolder);
            genIst.SetPCS1String("_QCMDFILE$", "standard");
            QCConfigDataSet qc = new QCConfigDataSet();
            QCConfigDataSet.QCGroupRow group = qc.QCGroup.NewQCGroupRow();
            group.GroupID = 0;
            group.GroupName = "";
            qc.QCGroup.AddQCGroupRow(group);
            qc.WriteXml(Path.Combine(Path.Combine(qcFolder, "standard"), "default.qc.xml"));
            string library = Path.Combine(Root, "lib");
            Directory.CreateDirectory(library);
            genIst.SetPCS1String("_LIBPATH$", library);
            genIst.SetPCS1String("_TUNEPATH$", library);
            File.WriteAllLines(Path.Combine(library, "element.db"), ElementDatabase());
            // Its default semi-quant basic parameters (tune folder).
            File.WriteAllText(Path.Combine(library, "defaultHeGas.sqd.xml"),
                "<IcpSQGlobDataSet DataVersion=\"3\"><SqGlobalInfo><GlobalInfoID>0</GlobalInfoID><Title>He</Title><MinimumPeak>0</MinimumPeak></SqGlobalInfo>" +
                "<ElemParam><GlobalInfoID>0</GlobalInfoID><ElemParamID>1</ElemParamID><AtomicNumber>29</AtomicNumber><ReportedMass>63,65,63</ReportedMass></ElemParam></IcpSQGlobDataSet>");
        }

        /// <summary>
        /// Elements 1 to 29 in atomic-number order, as the database is read: number, symbol,
        /// name, ten mass/abundance pairs, two potentials, melting and boiling point.
        /// </summary>
        private static string[] ElementDatabase()
        {
            string[] symbols = { "H", "He", "Li", "Be", "B", "C", "N", "O", "F", "Ne", "Na", "Mg", "Al", "Si", "P",
                "S", "Cl", "Ar", "K", "Ca", "Sc", "Ti", "V", "Cr", "Mn", "Fe", "Co", "Ni", "Cu" };
            int[] masses = { 1, 4, 7, 9, 11, 12, 14, 16, 19, 20, 23, 24, 27, 28, 31, 32, 35, 40, 39, 40, 45, 48, 51, 52, 55, 56, 59, 58, 63 };
            string[] lines = new string[symbols.Length];
            for (int i = 0; i < symbols.Length; i++)
            {
                string isotopes = symbols[i] == "Cu" ? "63,69.17,65,30.83" : masses[i] + ",100,,";
                lines[i] = (i + 1) + "," + symbols[i] + "," + symbols[i] + "," + isotopes + new string(',', 16) + ",7,,1000,2000";
            }
            return lines;
        }

        internal string Sample(string name)
        {
            return Path.Combine(Samples, name);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition(IcpHost.Collection)]
    public sealed class IcpHostCollection : ICollectionFixture<IcpHost>
    {
    }
}
