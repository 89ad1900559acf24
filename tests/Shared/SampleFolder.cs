using System;
using System.IO;

namespace SampleData
{
    /// <summary>
    /// Writes a small sample folder "Sample.d" in a temp folder, in the layout of
    /// lib/BaseDataAccess/DATA_LAYOUT.md that both the base (DataAccess) and the quant (Quantitative.DataAccess) data
    /// access read: AcqData/MSScan.xsd (optional fields CycleNumber, IonMode, IonPolarity),
    /// AcqData/MSScan.bin (header with one spectrum format, then the scan records) and the point file.
    /// Shared by the DataAccess and QuantTools tests.
    /// </summary>
    internal sealed class SampleFolder : IDisposable
    {
        private static readonly double[] Times = { 0.1, 0.2, 0.3 };
        private static readonly double[] DefaultMasses = { 56.0, 63.0 };
        private static readonly System.Collections.Generic.Dictionary<double, string> Elements =
            new System.Collections.Generic.Dictionary<double, string> { { 45.0, "Sc" }, { 56.0, "Fe" }, { 63.0, "Cu" }, { 65.0, "Cu" } };
        private static readonly double[][] Counts = { new double[] { 100, 10 }, new double[] { 200, 20 }, new double[] { 300, 30 } };

        private readonly string m_root;
        private double[] m_times;
        private double[][] m_counts;
        private double[] m_masses = DefaultMasses;
        internal readonly string Path;
        internal readonly string AcqData;

        internal SampleFolder()
            : this(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SampleData_" + Guid.NewGuid().ToString("N")), "Sample.d")
        {
        }

        /// <summary>
        /// The sample folder name in the folder root (e.g. a batch folder), which Dispose deletes.
        /// </summary>
        internal SampleFolder(string root, string name)
        {
            m_root = root;
            Path = System.IO.Path.Combine(m_root, name);
            AcqData = System.IO.Path.Combine(Path, "AcqData");
            Directory.CreateDirectory(AcqData);
        }

        internal string File(string name)
        {
            return System.IO.Path.Combine(AcqData, name);
        }

        /// <summary>
        /// Writes one positive full scan per time; scan i has cycle cycles[i], total ion current
        /// tics[i] and the profile spectrum firstMz, firstMz + step, ... with abundances spectra[i]
        /// (stepped, in MSProfile.bin).
        /// </summary>
        internal void Write(double[] times, int[] cycles, double[] tics, double firstMz, double step, float[][] spectra)
        {
            WriteScans(2, 1, 5, 0, times, cycles, tics, (w, i) =>
            {
                w.Write(firstMz);
                w.Write(step);
                foreach (float y in spectra[i])
                {
                    w.Write(y);
                }
                return spectra[i].Length;
            });
        }

        /// <summary>
        /// An ICP-MS sample: one tune step (time segment 1, 0 to 1 min) with three scans (cycles 1 to
        /// 3) at 0.1, 0.2 and 0.3 min of the masses 56 (Fe) and 63 (Cu), counts 100/10, 200/20 and
        /// 300/30, stored as peak lists in MSPeak.bin, with the XML files of the base data access and
        /// the detector mode (pulse) and accumulation time (0.1 s, 0.2 s) of each point.
        /// </summary>
        internal SampleFolder WriteIcpData()
        {
            return WriteIcpData(Times, Counts);
        }

        /// <summary>
        /// The same ICP-MS sample with one scan (cycle) at each of the times (min, within the first
        /// minute), counts[i] holding the Fe and Cu counts of scan i. As the acquisition leaves it,
        /// the instrument's own data file data.ms (a sample of the type Sample, named as the folder)
        /// stands beside AcqData, which was made later. The masses (of Sc, Fe or Cu), when given,
        /// take the place of Fe's and Cu's, counts[i] holding their counts in that order.
        /// </summary>
        internal SampleFolder WriteIcpData(double[] times, double[][] counts, params double[] masses)
        {
            m_times = times;
            m_counts = counts;
            if (masses.Length > 0)
                m_masses = masses;
            WriteInstrumentData(System.IO.Path.GetFileNameWithoutExtension(Path), 101, 0);
            System.IO.File.WriteAllText(File("Contents.xml"),
                "<Contents><AcquiredTime>2024-05-06T10:00:00</AcquiredTime><MeasurementType>1</MeasurementType></Contents>");
            System.IO.File.WriteAllText(File("Devices.xml"),
                "<Devices><Device><DeviceID>1</DeviceID><Name>ICPMS</Name><Type>Quadrupole</Type><OrdinalNumber>1</OrdinalNumber></Device></Devices>");
            System.IO.File.WriteAllText(File("MSTS.xml"),
                "<MSTimeSegments><TimeSegment><TimeSegmentID>1</TimeSegmentID><StartTime>0</StartTime>" +
                "<EndTime>1</EndTime><NumberOfScans>" + times.Length + "</NumberOfScans></TimeSegment></MSTimeSegments>");
            System.IO.File.WriteAllText(File("MSTS_XSpecific.xml"),
                "<MSTS_XSpecificList><MSTS_XSpecific><TimeSegmentID>1</TimeSegmentID><Masses>" +
                string.Concat(Array.ConvertAll(m_masses, m => "<MSTS_XSpecific_Masses><XValue>" + m + "</XValue><Name>" + Elements[m] +
                    "</Name><AccumulationTime>" + (m == m_masses[0] ? "0.1" : "0.2") + "</AccumulationTime></MSTS_XSpecific_Masses>")) +
                "</Masses></MSTS_XSpecific></MSTS_XSpecificList>");

            double[] tics = Array.ConvertAll(counts, c => System.Linq.Enumerable.Sum(c));
            int[] cycles = new int[times.Length];
            for (int i = 0; i < cycles.Length; i++)
            {
                cycles[i] = i + 1;
            }
            WriteScans(3, 8, 6, 1024, times, cycles, tics, (w, i) =>
            {
                foreach (double mass in m_masses) w.Write(mass);
                foreach (double count in counts[i]) w.Write(count);
                return m_masses.Length;
            });

            using (BinaryWriter xSpecific = new BinaryWriter(System.IO.File.Create(File("MSScan_XSpecific.bin"))))
            {
                xSpecific.Write(0x113);
                for (int s = 0; s < times.Length; s++)
                {
                    for (int p = 0; p < m_masses.Length; p++)
                    {
                        xSpecific.Write(m_masses[p]);
                        xSpecific.Write(1);                       // IonDetectorMode.Pulse
                        xSpecific.Write(p == 0 ? 0.1f : 0.2f);    // accumulation time
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// The sample acquired time-resolved (TRA) instead of as a spectrum of each tune step: the
        /// measurement type of AcqData/Contents.xml is 2, not 1 (primary data).
        /// </summary>
        internal SampleFolder TimeResolved()
        {
            string contents = File("Contents.xml");
            System.IO.File.WriteAllText(contents, System.IO.File.ReadAllText(contents).Replace("<MeasurementType>1<", "<MeasurementType>2<"));
            return this;
        }

        /// <summary>
        /// The acquisition's worklist entry (AcqData/Worklist.xml): a sample of that name, type and
        /// calibration level (none without), acquired with Methods/tune.m (which the table builders
        /// head their tables with) at 10:00 plus minute on 2024-05-06. The instrument keeps the same
        /// entry beside its data: name, run type number (runtype.ini's: Sample 101, CalBlk 301,
        /// CalStd 302) and time in the header of data.ms, the level in lvlinfo.icp.
        /// </summary>
        internal SampleFolder WriteWorklist(string sampleName, string sampleType = "Sample", string level = null, int minute = 0)
        {
            string time = new DateTime(2024, 5, 6, 10, minute, 0).ToString("s");
            System.IO.File.WriteAllText(File("Worklist.xml"),
                "<Worklist><WorklistInfo><Params><AcqMethodPath>Methods</AcqMethodPath></Params><JobDataList><JobData><SampleInfo>" +
                "<Name>" + sampleName + "</Name><AcqMethod>Methods/tune.m</AcqMethod><SampleType>" + sampleType + "</SampleType>" +
                (level == null ? "" : "<CalibLevelName>" + level + "</CalibLevelName>") + "<AcqTime>" + time + "</AcqTime><RunCompletedFlag>-1</RunCompletedFlag>" +
                "</SampleInfo></JobData></JobDataList></WorklistInfo></Worklist>");
            WriteInstrumentData(sampleName, sampleType == "CalBlk" ? 301 : sampleType == "CalStd" ? 302 : 101, minute);
            if (level != null)
                System.IO.File.WriteAllText(System.IO.Path.Combine(Path, "lvlinfo.icp"), "[LevelInfo]\r\nLevel=" + level + "\r\n");
            return this;
        }

        /// <summary>
        /// The acquired samples of the acquisition host's install (stubs/IcpHost/host/Data holds what
        /// this writes there): a blank (CalBlk, level 1), two standards (CalStd, levels 2 and 3) and
        /// two unknowns, three scans each of the same Fe/Cu counts. From the repository root:
        ///   echo 'class W { static void Main(string[] a) { SampleData.SampleFolder.WriteHostSamples(a[0]); } }' > /tmp/w.cs
        ///   mcs -out:/tmp/w.exe tests/Shared/SampleFolder.cs /tmp/w.cs &amp;&amp; mono /tmp/w.exe stubs/IcpHost/host/Data
        /// </summary>
        internal static void WriteHostSamples(string folder)
        {
            string[] names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
            string[] types = { "CalBlk", "CalStd", "CalStd", "Sample", "Sample" };
            string[] levels = { "1", "2", "3", null, null };
            double[][] counts = { new double[] { 50, 20 }, new double[] { 1050, 520 }, new double[] { 2050, 1020 },
                                  new double[] { 1550, 270 }, new double[] { 550, 770 } };
            for (int i = 0; i < names.Length; i++)
            {
                new SampleFolder(folder, names[i] + ".d").WriteIcpData(Times, new[] { counts[i], counts[i], counts[i] })
                    .WriteWorklist(names[i], types[i], levels[i], i);
            }
            foreach (string file in Directory.GetFiles(folder, "*.x*", SearchOption.AllDirectories))
            {
                System.IO.File.WriteAllText(file, "<!-- Stands in for a file of a sample that the acquisition host acquired. -->" + System.IO.File.ReadAllText(file));
            }
        }

        /// <summary>
        /// data.ms as IcpmsReader reads it: the 512-byte header (sample name, the run type
        /// number as the file type, acquisition time), the ion records of Fe and Cu (pulse), one
        /// directory record and one spectrum record (nominal mass, accumulation time, count of
        /// each point) per scan. Offsets count 2-byte words from 1. The file is dated at its
        /// acquisition, before AcqData.
        /// </summary>
        private void WriteInstrumentData(string sampleName, int runType, int minute)
        {
            string[] ions = Array.ConvertAll(m_masses, m => Elements[m]);
            DateTime time = new DateTime(2024, 5, 6, 10, minute, 0);
            int dirPosition = 512 + 24 * ions.Length;
            int dataPosition = dirPosition + 20 * m_times.Length;
            string file = System.IO.Path.Combine(Path, "data.ms");
            using (BinaryWriter w = new BinaryWriter(System.IO.File.Create(file)))
            {
                // file number and version, sample name, other information, operator, time, model,
                // inlet, method
                string[] texts = { "1", "ICP-MS DATA 3201", sampleName, "", "", time.ToString("s"), "", "", "tune.m" };
                int[] lengths = { 3, 19, 61, 61, 29, 29, 9, 9, 19 };
                for (int t = 0; t < texts.Length; t++)
                {
                    WriteText(w, texts[t], lengths[t]);
                }
                w.Write(runType);
                w.Write(new byte[8]);                                   // sequence index, vial, replicate, entry type
                w.Write(dirPosition / 2 + 1);
                w.Write(dataPosition / 2 + 1);
                w.Write(new byte[10]);                                  // run table, normalisation, extra records
                w.Write(m_times.Length);
                w.Write(m_times[0]);
                w.Write(m_times[m_times.Length - 1]);
                w.Write(new byte[8]);                                   // maximum and minimum signal
                w.Write((short)ions.Length);
                w.Write(512 / 2 + 1);
                w.Write(new byte[10]);                                  // multiplier, auto dilution
                WriteText(w, "", 33);
                w.Write(new byte[512 - w.BaseStream.Position]);
                for (int p = 0; p < ions.Length; p++)
                {
                    w.Write((short)m_masses[p]);
                    WriteText(w, ions[p], 9);
                    w.Write(new byte[10]);                              // abundance, repeats, deviation
                    w.Write((short)1);                                  // pulse
                }
                for (int i = 0; i < m_times.Length; i++)
                {
                    w.Write((dataPosition + (34 + 10 * m_masses.Length) * i) / 2 + 1);
                    w.Write(m_times[i]);
                    w.Write(new byte[8]);
                }
                for (int i = 0; i < m_times.Length; i++)
                {
                    w.Write((short)(17 + 5 * m_masses.Length));         // words of the record
                    w.Write(m_times[i]);
                    w.Write(new byte[6]);
                    w.Write((short)m_masses.Length);
                    w.Write(new byte[6]);                               // base peak
                    for (int p = 0; p < m_masses.Length; p++)
                    {
                        w.Write((ushort)m_masses[p]);
                        w.Write(p == 0 ? 0.1f : 0.2f);
                        w.Write((float)m_counts[i][p]);
                    }
                    w.Write(new byte[10]);                              // extension
                }
            }
            System.IO.File.SetLastWriteTimeUtc(file, time);
        }

        private static void WriteText(BinaryWriter w, string text, int length)
        {
            w.Write((byte)text.Length);
            w.Write(System.Text.Encoding.ASCII.GetBytes(text.PadRight(length, '\0')));
        }

        /// <summary>
        /// MSScan.xsd, MSScan.bin and the point file of the storage mode (2: MSProfile.bin, 3:
        /// MSPeak.bin) for one positive full scan per time in time segment 1; points(writer, i) writes
        /// the points of scan i and returns their count.
        /// </summary>
        private void WriteScans(int storageMode, int xSampling, int abundanceType, int ionMode,
                                double[] times, int[] cycles, double[] tics, Func<BinaryWriter, int, int> points)
        {
            System.IO.File.WriteAllText(File("MSScan.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='ScanRecord'><xs:complexType><xs:sequence>" +
                "<xs:element name='ScanID' type='xs:int'/><xs:element name='ScanTime' type='xs:double'/>" +
                "<xs:element name='CycleNumber' type='xs:int'/><xs:element name='IonMode' type='xs:int'/>" +
                "<xs:element name='IonPolarity' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>");

            long[] offsets = new long[times.Length];
            int[] counts = new int[times.Length];
            using (BinaryWriter w = new BinaryWriter(System.IO.File.Create(File(storageMode == 3 ? "MSPeak.bin" : "MSProfile.bin"))))
            {
                w.Write(1);                           // version
                w.Write(new byte[64]);
                for (int i = 0; i < times.Length; i++)
                {
                    offsets[i] = w.BaseStream.Position;
                    counts[i] = points(w, i);
                }
            }

            using (BinaryWriter w = new BinaryWriter(System.IO.File.Create(File("MSScan.bin"))))
            {
                w.Write(257);                     // spectrum scan file
                w.Write(1);                       // version
                w.Write(92L);                     // scan records start after this 92-byte header
                w.Write(1);                       // spectra per scan
                w.Write(0);                       // record padding
                w.Write(1);                       // one spectrum format:
                w.Write(1);                       //   id
                w.Write(xSampling);
                w.Write(storageMode);
                w.Write(2);                       //   m/z and abundance point formats
                WritePointFormat(w, 1, 6);        //   m/z as double
                WritePointFormat(w, 2, abundanceType);
                for (int i = 0; i < times.Length; i++)
                {
                    w.Write(i + 1);               // scan id
                    w.Write(1);                   // scan method (time segment)
                    w.Write(0);
                    w.Write(times[i]);
                    w.Write(0);
                    w.Write(1);                   // full scan
                    w.Write(tics[i]);
                    w.Write(0.0);
                    w.Write(0.0);
                    w.Write(cycles[i]);           // optional fields of the schema
                    w.Write(ionMode);
                    w.Write(0);                   // positive
                    w.Write(1);                   // spectrum descriptor: format id
                    w.Write(offsets[i]);
                    w.Write(0);
                    w.Write(counts[i]);
                    for (int k = 0; k < 4; k++)
                    {
                        w.Write(0.0);
                    }
                }
            }
        }

        private static void WritePointFormat(BinaryWriter w, int id, int dataType)
        {
            w.Write(id);
            w.Write(0);
            w.Write(1.0);
            w.Write(dataType);
            w.Write(0);
        }

        public void Dispose()
        {
            if (Directory.Exists(m_root))
            {
                Directory.Delete(m_root, true);
            }
        }
    }
}
