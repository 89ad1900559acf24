using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DataAccess.Tests
{
    /// <summary>
    /// Writes a small ICP-MS sample folder "Sample.d" in a temp folder, in the layout of
    /// lib/BaseDataAccess/DATA_LAYOUT.md: one tune step (time segment 1, 0 to 1 min) with three
    /// scans at 0.1, 0.2 and 0.3 min of the masses 56 (Fe) and 63 (Cu).
    /// </summary>
    internal sealed class SampleFolder : IDisposable
    {
        public static readonly double[] Times = { 0.1, 0.2, 0.3 };
        public static readonly double[] Masses = { 56.0, 63.0 };
        public static readonly float[][] Counts = { new float[] { 100, 10 }, new float[] { 200, 20 }, new float[] { 300, 30 } };

        private readonly string m_root;

        public SampleFolder()
        {
            m_root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DataAccessTests_" + Guid.NewGuid().ToString("N"));
            Path = System.IO.Path.Combine(m_root, "Sample.d");
            AcqData = System.IO.Path.Combine(Path, "AcqData");
            Directory.CreateDirectory(AcqData);
        }

        public string Path { get; private set; }
        public string AcqData { get; private set; }

        public string File(string name)
        {
            return System.IO.Path.Combine(AcqData, name);
        }

        public SampleFolder WriteIcpData()
        {
            System.IO.File.WriteAllText(File("Contents.xml"),
                "<Contents><AcquiredTime>2024-05-06T10:00:00</AcquiredTime><MeasurementType>1</MeasurementType></Contents>");
            System.IO.File.WriteAllText(File("Devices.xml"),
                "<Devices><Device><DeviceID>1</DeviceID><Name>ICPMS</Name><Type>Quadrupole</Type><OrdinalNumber>1</OrdinalNumber></Device></Devices>");
            System.IO.File.WriteAllText(File("MSTS.xml"),
                "<MSTimeSegments><Timesegment><TimeSegmentID>1</TimeSegmentID><Starttime>0</Starttime>" +
                "<Endtime>1</Endtime><NumberOfScans>3</NumberOfScans></Timesegment></MSTimeSegments>");
            System.IO.File.WriteAllText(File("MSTS_XSpecific.xml"),
                "<MSTS_XSpecificList><MSTS_XSpecific><TimeSegmentID>1</TimeSegmentID><Masses>" +
                "<MSTS_XSpecific_Masses><XValue>56</XValue><Name>Fe</Name><AccumulationTime>0.1</AccumulationTime></MSTS_XSpecific_Masses>" +
                "<MSTS_XSpecific_Masses><XValue>63</XValue><Name>Cu</Name><AccumulationTime>0.2</AccumulationTime></MSTS_XSpecific_Masses>" +
                "</Masses></MSTS_XSpecific></MSTS_XSpecificList>");

            using (BinaryWriter scans = new BinaryWriter(System.IO.File.Create(File("MSScan.bin"))))
            using (BinaryWriter points = new BinaryWriter(System.IO.File.Create(File("MSProfile.bin"))))
            using (BinaryWriter xSpecific = new BinaryWriter(System.IO.File.Create(File("MSScan_XSpecific.bin"))))
            {
                scans.Write(0x101);
                scans.Write(Times.Length);
                points.Write(0x102);
                xSpecific.Write(0x113);
                for (int s = 0; s < Times.Length; s++)
                {
                    scans.Write(s + 1);           // ScanID
                    scans.Write(Times[s]);        // ScanTime
                    scans.Write(1);               // TimeSegmentID
                    scans.Write(1);               // MSScanType.Scan
                    scans.Write(1);               // MSLevel.MS
                    scans.Write(0);               // IonPolarity.Positive
                    scans.Write(1024);            // IonizationMode.ICP
                    scans.Write(3);               // MSStorageMode.Centroid
                    scans.Write(Masses.Length);   // point count
                    scans.Write(points.BaseStream.Position);
                    foreach (double mass in Masses) points.Write(mass);
                    foreach (float count in Counts[s]) points.Write(count);
                    for (int p = 0; p < Masses.Length; p++)
                    {
                        xSpecific.Write(Masses[p]);
                        xSpecific.Write(1);                       // IonDetectorMode.Pulse
                        xSpecific.Write(p == 0 ? 0.1f : 0.2f);    // accumulation time
                    }
                }
            }
            return this;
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
