using System;
using System.IO;

namespace QuantTools.Tests
{
    /// <summary>
    /// Writes a small MS sample folder in the layout the quant data access reads: AcqData/MSScan.bin
    /// (header, one profile spectrum format, scan records with a cycle number and polarity),
    /// AcqData/MSScan.xsd (the optional fields) and AcqData/MSProfile.bin (stepped profile
    /// spectra: first m/z and step as doubles, float abundances).
    /// </summary>
    internal sealed class SampleFolder : IDisposable
    {
        internal readonly string Path;

        internal SampleFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quanttools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "AcqData"));
        }

        /// <summary>
        /// Writes one positive full scan per time; scan i has cycle cycles[i], total ion current
        /// tics[i] and the profile spectrum firstMz, firstMz + step, ... with abundances spectra[i].
        /// </summary>
        internal void Write(double[] times, int[] cycles, double[] tics, double firstMz, double step, float[][] spectra)
        {
            string acq = System.IO.Path.Combine(Path, "AcqData");
            File.WriteAllText(System.IO.Path.Combine(acq, "MSScan.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='ScanRecord'><xs:complexType><xs:sequence>" +
                "<xs:element name='ScanID' type='xs:int'/><xs:element name='ScanTime' type='xs:double'/>" +
                "<xs:element name='CycleNumber' type='xs:int'/><xs:element name='IonPolarity' type='xs:int'/>" +
                "</xs:sequence></xs:complexType></xs:element></xs:schema>");

            long[] offsets = new long[times.Length];
            using (BinaryWriter w = new BinaryWriter(File.Create(System.IO.Path.Combine(acq, "MSProfile.bin"))))
            {
                w.Write(1);
                w.Write(new byte[64]);
                for (int i = 0; i < times.Length; i++)
                {
                    offsets[i] = w.BaseStream.Position;
                    w.Write(firstMz);
                    w.Write(step);
                    foreach (float y in spectra[i])
                    {
                        w.Write(y);
                    }
                }
            }

            using (BinaryWriter w = new BinaryWriter(File.Create(System.IO.Path.Combine(acq, "MSScan.bin"))))
            {
                w.Write(257);                     // spectrum scan file
                w.Write(1);                       // version
                w.Write(92L);                     // scan records start after this 92-byte header
                w.Write(1);                       // spectra per scan
                w.Write(0);                       // record padding
                w.Write(1);                       // one spectrum format:
                w.Write(1);                       //   id
                w.Write(1);                       //   stepped x sampling (StandardMS)
                w.Write(2);                       //   profile storage
                w.Write(2);                       //   m/z and abundance point formats
                WritePointFormat(w, 1, 6);        //   m/z as double
                WritePointFormat(w, 2, 5);        //   abundance as float
                for (int i = 0; i < times.Length; i++)
                {
                    w.Write(i + 1);               // scan id
                    w.Write(0);                   // scan method
                    w.Write(0);
                    w.Write(times[i]);
                    w.Write(0);
                    w.Write(1);                   // full scan
                    w.Write(tics[i]);
                    w.Write(0.0);
                    w.Write(0.0);
                    w.Write(cycles[i]);           // optional fields of the schema
                    w.Write(0);                   // positive
                    w.Write(1);                   // spectrum descriptor: format id
                    w.Write(offsets[i]);
                    w.Write(0);
                    w.Write(spectra[i].Length);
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
            Directory.Delete(Path, true);
        }
    }
}
