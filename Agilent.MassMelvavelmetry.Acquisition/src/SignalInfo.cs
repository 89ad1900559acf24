/*
 * Describes one signal and holds its Y values. AddSignal fills in the entry and two DataPoint
 * descriptors, and WriteSignalInfo puts the data into the chromatogram file at the stored offset
 * and the entry into the directory file at the writer's current position. Close releases the
 * dictionary and the array after the write.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Agilent.MassMelvavelmetry.Acquisition
{
    internal class SignalInfo
    {
        string m_Name;
        string m_Description;
        int m_Type;
        long m_Offset;
        int m_NumberOfDataPoints;
        int m_XSamplingType;
        int m_NumberOfValuesPerPoint;
         

        Dictionary<int, DataPoint> m_DataPoints;
        double m_XStart;
        double m_XDelta;
        double[] m_YArray;

        public SignalInfo()
        {
            m_Name = String.Empty;
            m_Description = String.Empty;
            m_Type = 0;
            m_Offset = 0;
            m_NumberOfDataPoints = 0;
            m_XSamplingType = 0;
            m_NumberOfValuesPerPoint = 0;

            m_DataPoints = new Dictionary<int, DataPoint>();
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        public long Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public int NumberOfDataPoints
        {
            get { return m_NumberOfDataPoints; }
            set { m_NumberOfDataPoints = value; }
        }

        public int XSamplingType
        {
            get { return m_XSamplingType; }
            set { m_XSamplingType = value; }
        }

        public int NumberOfValuesPerPoint
        {
            get { return m_NumberOfValuesPerPoint; }
            set { m_NumberOfValuesPerPoint = value; }
        }

        public void Close()
        {
            // A second Close throws, because the dictionary is already null by then.
            m_DataPoints.Clear();
            m_DataPoints = null;

            m_YArray = null;

        }
        public void AddSignal(string Name, string Description, long CurrentOffset, int Type, double XStart, double XDelta, string YAxisLabel, 
            double[] YArray)
        {
            m_Name = Name;
            m_Description = Description;
            m_Type = Type;
            // A null YArray throws here; an empty one is accepted and stores zero points.
            m_NumberOfDataPoints = YArray.GetLength(0);
            m_XSamplingType = 1; // Uniform
            // Reset before the two AddDataPoint calls, which raise it to 2 and use 1 and 2 as
            // descriptor IDs and keys.
            m_NumberOfValuesPerPoint = 0;
            m_Offset = CurrentOffset;
            
            // A fresh dictionary on each call, so descriptors from an earlier signal on the same
            // instance do not remain.
            m_DataPoints = new Dictionary<int, DataPoint>();

            m_XStart = XStart;
            m_XDelta = XDelta;
            m_YArray = YArray;

            // Both descriptors are doubles that carry the Y axis label: the first uses the uniform
            // storage scheme with value type 2, the second the explicit scheme with value type 0.
            AddDataPoint(2, (int)DataPoint.DataType.DataType_Double, (int)DataPoint.StorageScheme.StorageScheme_Uniform, YAxisLabel);
            AddDataPoint(0, (int)DataPoint.DataType.DataType_Double, (int)DataPoint.StorageScheme.StorageScheme_Explicit, YAxisLabel);
        }


        private void AddDataPoint(int ValueType, int ValueDataType, int StorageScheme, string YAxisLabel)
        {
            m_NumberOfValuesPerPoint++;
            DataPoint dp = new DataPoint(m_NumberOfValuesPerPoint, ValueType, ValueDataType, StorageScheme, YAxisLabel);
            // Dictionary.Add rejects duplicate keys, and the counter makes each key new.
            m_DataPoints.Add(m_NumberOfValuesPerPoint, dp);
        }

        public void WriteSignalInfo(BinaryWriter chromDirWriter, BinaryWriter chromFileWriter)
        {
            // The data at m_Offset is XStart, XDelta and then each Y value, all 8-byte doubles; 10
            // points take 96 bytes.
            chromFileWriter.BaseStream.Seek(m_Offset, SeekOrigin.Begin);
            chromFileWriter.Write(m_XStart);
            chromFileWriter.Write(m_XDelta);

            foreach(double YValue in m_YArray)
            {
                chromFileWriter.Write(YValue);
            }

            // BinaryWriter writes each string with a length prefix, so entries have no fixed size.
            chromDirWriter.Write(m_Name);
            chromDirWriter.Write(m_Description);
            chromDirWriter.Write(m_Type);
            chromDirWriter.Write(m_Offset);
            chromDirWriter.Write(m_NumberOfDataPoints);
            chromDirWriter.Write(m_XSamplingType);
            chromDirWriter.Write(m_NumberOfValuesPerPoint);
            Dictionary<int, DataPoint>.Enumerator e = m_DataPoints.GetEnumerator();
            KeyValuePair<int, DataPoint> cur = e.Current;
            // Descriptors follow in the dictionary's enumeration order, and
            // DataPoint.WriteDataPointInfo writes each one.
            while (e.MoveNext())
            {
                cur = e.Current;
                DataPoint dp = cur.Value;
                dp.WriteDataPointInfo(chromDirWriter);
            }

        }
    }
}
