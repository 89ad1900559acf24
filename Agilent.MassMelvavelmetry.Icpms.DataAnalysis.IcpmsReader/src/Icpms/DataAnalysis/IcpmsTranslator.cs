using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Translates an ICP-MS data file of the compound-signal format (the .ms file that IcpmsReader
    /// reads) into the AcqData folder that the data access reads: one time segment (tune step)
    /// with one scan per spectrum record, each point with its m/z, abundance, detector mode and
    /// accumulation time, stored as peak lists.
    /// </summary>
    public class IcpmsTranslator : IIcpmsTranslator
    {
        private const string CatError = "[ERROR] IcpmsTranslator";
        private const int IcpIonMode = 1024;

        private sealed class Scan
        {
            internal double Time;
            internal double Tic;
            internal double[] Masses;
            internal double[] Abundances;
            internal float[] AccumulationTimes;
        }

        /// <summary>
        /// Translates csFileName (the .ms file, or the folder holding it) into the AcqData folder of
        /// archerFileName (the sample folder).
        /// </summary>
        public void DoTranslation(string csFileName, string archerFileName)
        {
            string source = csFileName;
            if (Directory.Exists(source))
            {
                string[] files = Directory.GetFiles(source, "*.ms");
                if (files.Length == 0)
                    files = Directory.GetFiles(source, "*.MS");
                if (files.Length == 0)
                    throw new ApplicationException(string.Format(Properties.Resources.InvalidDataFile, csFileName));
                source = files[0];
            }
            string acqData = Path.Combine(archerFileName, "AcqData");

            List<Scan> scans = new List<Scan>();
            Dictionary<double, int> detectorModes = new Dictionary<double, int>();
            Dictionary<double, string> names = new Dictionary<double, string>();
            string acquired;
            string model;
            using (IcpmsReader reader = new IcpmsReader(source))
            {
                foreach (CSIonRec ion in reader.IonRec)
                {
                    detectorModes[ion.mass] = ion.det_mode;
                    names[ion.mass] = ion.ionname;
                }
                do
                {
                    scans.Add(ToScan(reader.SpecRec));
                }
                while (reader.ReadNextSpecRec());
                DateTime time;
                acquired = (DateTime.TryParse(reader.HeaderRec.date_time, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                    ? time : File.GetLastWriteTime(source)).ToString("s", CultureInfo.InvariantCulture);
                string serial;
                reader.SplitModelName(out model, out serial);
            }

            try
            {
                Directory.CreateDirectory(acqData);
                WriteXml(acqData, scans, names, acquired, model);
                WriteScans(acqData, scans, detectorModes);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to translate " + source + ": " + e.Message, CatError);
                throw;
            }
        }

        private static Scan ToScan(CSSpecRec record)
        {
            int count = record.spec_peaklist == null ? 0 : record.spec_peaklist.Length;
            Scan scan = new Scan();
            scan.Time = record.ret_time;
            scan.Masses = new double[count];
            scan.Abundances = new double[count];
            scan.AccumulationTimes = new float[count];
            for (int i = 0; i < count; i++)
            {
                CSSpecPeak peak = record.spec_peaklist[i];
                scan.Masses[i] = peak.mass;
                scan.Abundances[i] = peak.abundance;
                scan.AccumulationTimes[i] = peak.integ_time;
                scan.Tic += peak.abundance;
            }
            return scan;
        }

        private static string Number(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static void WriteXml(string acqData, List<Scan> scans, Dictionary<double, string> names, string acquired, string model)
        {
            File.WriteAllText(Path.Combine(acqData, "Contents.xml"),
                "<Contents><AcquiredTime>" + acquired + "</AcquiredTime><MeasurementType>1</MeasurementType>" +
                "<InstrumentName>" + System.Security.SecurityElement.Escape(model) + "</InstrumentName></Contents>");
            File.WriteAllText(Path.Combine(acqData, "Devices.xml"),
                "<Devices><Device><DeviceID>1</DeviceID><Name>ICPMS</Name><Type>Quadrupole</Type><OrdinalNumber>1</OrdinalNumber></Device></Devices>");
            double start = scans.Count == 0 ? 0 : scans[0].Time;
            double end = scans.Count == 0 ? 0 : scans[scans.Count - 1].Time;
            File.WriteAllText(Path.Combine(acqData, "MSTS.xml"),
                "<MSTimeSegments><TimeSegment><TimeSegmentID>1</TimeSegmentID><StartTime>" + Number(start) + "</StartTime>" +
                "<EndTime>" + Number(end) + "</EndTime><NumberOfScans>" + scans.Count + "</NumberOfScans></TimeSegment></MSTimeSegments>");

            StringBuilder masses = new StringBuilder();
            if (scans.Count != 0)
            {
                Scan first = scans[0];
                for (int i = 0; i < first.Masses.Length; i++)
                {
                    string name;
                    names.TryGetValue(first.Masses[i], out name);
                    masses.Append("<MSTS_XSpecific_Masses><XValue>" + Number(first.Masses[i]) + "</XValue><Name>" +
                        System.Security.SecurityElement.Escape(name ?? string.Empty) + "</Name><AccumulationTime>" +
                        Number(first.AccumulationTimes[i]) + "</AccumulationTime></MSTS_XSpecific_Masses>");
                }
            }
            File.WriteAllText(Path.Combine(acqData, "MSTS_XSpecific.xml"),
                "<MSTS_XSpecificList><MSTS_XSpecific><TimeSegmentID>1</TimeSegmentID><Masses>" + masses +
                "</Masses></MSTS_XSpecific></MSTS_XSpecificList>");
            File.WriteAllText(Path.Combine(acqData, "MSScan.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='ScanRecord'><xs:complexType><xs:sequence>" +
                "<xs:element name='ScanID' type='xs:int'/><xs:element name='ScanTime' type='xs:double'/>" +
                "<xs:element name='CycleNumber' type='xs:int'/><xs:element name='IonMode' type='xs:int'/>" +
                "<xs:element name='IonPolarity' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
        }

        /// <summary>
        /// MSPeak.bin (the point lists: all m/z, then all abundances, as doubles), MSScan.bin (the
        /// header with one peak-list format, then one record per scan in time segment 1) and
        /// MSScan_XSpecific.bin (detector mode and accumulation time of each point).
        /// </summary>
        private static void WriteScans(string acqData, List<Scan> scans, Dictionary<double, int> detectorModes)
        {
            long[] offsets = new long[scans.Count];
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(acqData, "MSPeak.bin"))))
            {
                w.Write(1);
                w.Write(new byte[64]);
                for (int i = 0; i < scans.Count; i++)
                {
                    offsets[i] = w.BaseStream.Position;
                    foreach (double mass in scans[i].Masses) w.Write(mass);
                    foreach (double abundance in scans[i].Abundances) w.Write(abundance);
                }
            }

            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(acqData, "MSScan.bin"))))
            {
                w.Write(257);                 // spectrum scan file
                w.Write(1);                   // version
                w.Write(92L);                 // the records start after this 92-byte header
                w.Write(1);                   // spectra per scan
                w.Write(0);                   // record padding
                w.Write(1);                   // one spectrum format: id, point lists, peak storage
                w.Write(1);
                w.Write(8);
                w.Write(3);
                w.Write(2);                   // m/z and abundance, both doubles
                WritePointFormat(w, 1);
                WritePointFormat(w, 2);
                for (int i = 0; i < scans.Count; i++)
                {
                    w.Write(i + 1);           // scan id
                    w.Write(1);               // time segment
                    w.Write(0);
                    w.Write(scans[i].Time);
                    w.Write(0);
                    w.Write(1);               // full scan
                    w.Write(scans[i].Tic);
                    w.Write(0.0);
                    w.Write(0.0);
                    w.Write(i + 1);           // cycle
                    w.Write(IcpIonMode);
                    w.Write(0);               // positive
                    w.Write(1);               // spectrum descriptor: format id, offset, point count
                    w.Write(offsets[i]);
                    w.Write(0);
                    w.Write(scans[i].Masses.Length);
                    for (int k = 0; k < 4; k++)
                    {
                        w.Write(0.0);
                    }
                }
            }

            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(acqData, "MSScan_XSpecific.bin"))))
            {
                w.Write(0x113);
                foreach (Scan scan in scans)
                {
                    for (int p = 0; p < scan.Masses.Length; p++)
                    {
                        int mode;
                        detectorModes.TryGetValue(scan.Masses[p], out mode);
                        w.Write(scan.Masses[p]);
                        w.Write(mode);
                        w.Write(scan.AccumulationTimes[p]);
                    }
                }
            }
        }

        private static void WritePointFormat(BinaryWriter w, int id)
        {
            w.Write(id);
            w.Write(0);
            w.Write(1.0);
            w.Write(6);                       // double
            w.Write(0);
        }
    }
}
