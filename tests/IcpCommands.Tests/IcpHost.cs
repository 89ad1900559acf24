using System;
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
    /// registry names, whose ICPEXE/icpgen.ist gives the folders of the default QC configuration,
    /// the element database and the default semi-quant parameters. Mono keeps the registry under
    /// MONO_REGISTRY_PATH, here this fixture's own folder; it is made once for the test class.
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
                WriteWorklist(new SampleFolder(m_samples, SampleNames[i]).WriteIcpData(), SampleTypes[i], Levels[i], i);
            }

            m_hostKey = Install(Root, DefaultQC());
        }

        /// <summary>
        /// The acquisition's worklist of the sample: its name (the folder's), type, calibration
        /// level (null: none) and time (10:0minute).
        /// </summary>
        internal static void WriteWorklist(SampleFolder sample, string type, string level, int minute)
        {
            File.WriteAllText(sample.File("Worklist.xml"),
                "<Worklist><WorklistInfo><JobDataList><JobData><SampleInfo>" +
                "<Name>" + Path.GetFileNameWithoutExtension(sample.Path) + "</Name><SampleType>" + type + "</SampleType>" +
                (level == null ? "" : "<CalibLevelName>" + level + "</CalibLevelName>") +
                "<AcqTime>2024-05-06T10:0" + minute + ":00</AcqTime><RunCompletedFlag>-1</RunCompletedFlag>" +
                "</SampleInfo></JobData></JobDataList></WorklistInfo></Worklist>");
        }

        /// <summary>
        /// The install below root that the registry names (ICPEXE/icpgen.ist, the QC configuration
        /// folder with qc as its default.qc.xml, the element database and the default semi-quant
        /// parameters); the registry key written, which Uninstall removes.
        /// </summary>
        internal static string Install(string root, QCConfigDataSet qc)
        {
            // Mono reads MONO_REGISTRY_PATH once a process: a later host of the same process keeps
            // the folder its registry values go to.
            if (s_registry == null)
                s_registry = Path.Combine(root, "registry");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_registry);
            string host = Path.Combine(root, "host");
            Directory.CreateDirectory(Path.Combine(host, "ICPEXE"));
            string hostKey = (string)typeof(IcpGenIst).GetField("ChemStationKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(hostKey))
            {
                key.SetValue("Path", host);
            }
            string qcFolder = Path.Combine(root, "qc");
            Directory.CreateDirectory(Path.Combine(qcFolder, "standard"));
            IcpGenIst genIst = new IcpGenIst(Path.Combine(Path.Combine(host, "ICPEXE"), "icpgen.ist"));
            genIst.SetPCS1String("_QCMDPATH$", qcFolder);
            genIst.SetPCS1String("_QCMDFILE$", "standard");
            qc.WriteXml(Path.Combine(Path.Combine(qcFolder, "standard"), "default.qc.xml"));
            // Its element database: number, symbol, name, ten mass/abundance pairs, two
            // potentials, melting and boiling point.
            string library = Path.Combine(root, "lib");
            Directory.CreateDirectory(library);
            genIst.SetPCS1String("_LIBPATH$", library);
            genIst.SetPCS1String("_TUNEPATH$", library);
            string[] symbols = { "H", "He", "Li", "Be", "B", "C", "N", "O", "F", "Ne", "Na", "Mg", "Al", "Si", "P", "S", "Cl",
                                 "Ar", "K", "Ca", "Sc", "Ti", "V", "Cr", "Mn", "Fe", "Co", "Ni", "Cu" };
            string[] elements = new string[symbols.Length];
            for (int z = 1; z <= symbols.Length; z++)
            {
                string isotopes = z == 26 ? "54,5.8,56,91.72,57,2.2,58,0.28,,,,"
                                : z == 29 ? "63,69.17,65,30.83,,,,,,,,"
                                : z == 21 ? "45,100,,,,,,,,,,"
                                : (2 * z + (z > 21 ? 4 : 0)) + ",100,,,,,,,,,,";
                elements[z - 1] = z + "," + symbols[z - 1] + "," + symbols[z - 1] + "," + isotopes + ",,,,,,,,,7.0,,1000,2000";
            }
            File.WriteAllLines(Path.Combine(library, "element.db"), elements);
            // Its default semi-quant basic parameters (tune folder).
            File.WriteAllText(Path.Combine(library, "defaultHeGas.sqd.xml"),
                "<IcpSQGlobDataSet DataVersion=\"3\"><SqGlobalInfo><GlobalInfoID>0</GlobalInfoID><Title>He</Title><MinimumPeak>0</MinimumPeak></SqGlobalInfo>" +
                "<ElemParam><GlobalInfoID>0</GlobalInfoID><ElemParamID>1</ElemParamID><AtomicNumber>29</AtomicNumber><ReportedMass>63,65,63</ReportedMass></ElemParam></IcpSQGlobDataSet>");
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

        /// <summary>A QC configuration whose CalBlk and CalStd sample types are calibration samples.</summary>
        private static QCConfigDataSet DefaultQC()
        {
            QCConfigDataSet qc = new QCConfigDataSet();
            QCConfigDataSet.QCGroupRow group = qc.QCGroup.NewQCGroupRow();
            group.GroupID = 0;
            group.GroupName = "";
            qc.QCGroup.AddQCGroupRow(group);
            foreach (string type in new[] { "CalBlk", "CalStd" })
            {
                QCConfigDataSet.QCSampleRow row = qc.QCSample.NewQCSampleRow();
                row.GroupID = 0;
                row.QCSampleID = (short)qc.QCSample.Count;
                row.ShortName = type;
                row.Category = QCCategory.Calib.ToString();
                qc.QCSample.AddQCSampleRow(row);
            }
            return qc;
        }

        public void Dispose()
        {
            Uninstall(m_hostKey, m_oldRegistryPath);
            Directory.Delete(Root, true);
        }
    }
}
