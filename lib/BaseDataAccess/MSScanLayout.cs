using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Optional fields of a scan record. The scan record schema (AcqData/MSScan.xsd) lists the ones a
    /// file holds, in the order they follow the required fields (DATA_LAYOUT.md).
    /// </summary>
    public enum ScanRecordField
    {
        CycleNumber,
        Status,
        IonMode,
        IonPolarity,
        Fragmentor,
        CollisionEnergy,
        MzOfInterest,
        AbundanceLimit,
        SamplingPeriod,
        MeasuredMassRangeMin,
        MeasuredMassRangeMax,
        Threshold,
        ChargeState,
        FragmentationMode,
        IsFragmentorDynamic,
        IsCollisionEnergyDynamic,
        MassCalOffset,
        ActualsOffset,
        NumOfActualsPerScan
    }

    /// <summary>The parts of the MS scan file layout that the sample readers share.</summary>
    public static class MSScanLayout
    {
        /// <summary>
        /// The optional scan record fields of a schema file: each xs:element named after a
        /// ScanRecordField, in document order; the other elements describe the required fields.
        /// </summary>
        public static List<ScanRecordField> ReadScanRecordFields(string schemaFile)
        {
            List<ScanRecordField> fields = new List<ScanRecordField>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(schemaFile);
            foreach (XmlElement element in doc.GetElementsByTagName("element", "http://www.w3.org/2001/XMLSchema"))
            {
                string name = element.GetAttribute("name");
                if (name.Length > 0 && Enum.IsDefined(typeof(ScanRecordField), name))
                {
                    fields.Add((ScanRecordField)Enum.Parse(typeof(ScanRecordField), name));
                }
            }
            return fields;
        }

        /// <summary>Bytes an optional field takes in a scan record: doubles and the two offsets take 8, the others 4.</summary>
        public static int FieldSize(ScanRecordField field)
        {
            switch (field)
            {
                case ScanRecordField.Fragmentor:
                case ScanRecordField.CollisionEnergy:
                case ScanRecordField.MzOfInterest:
                case ScanRecordField.AbundanceLimit:
                case ScanRecordField.SamplingPeriod:
                case ScanRecordField.MeasuredMassRangeMin:
                case ScanRecordField.MeasuredMassRangeMax:
                case ScanRecordField.Threshold:
                case ScanRecordField.MassCalOffset:
                case ScanRecordField.ActualsOffset:
                    return 8;
                default:
                    return 4;
            }
        }
    }

    /// <summary>
    /// Header of the MS scan file: file type, version, where the scan records start, how many
    /// spectra each record describes, the padding after the optional fields, then the spectrum
    /// formats the spectrum descriptors refer to. A reader gives the messages of the errors.
    /// </summary>
    public abstract class MSScanFileHeader<TFormat> where TFormat : MSSpectrumFormat, new()
    {
        /// <summary>File type of a scan file whose records describe spectra.</summary>
        public const int SpectrumFileType = 257;

        private int m_fileType;
        private int m_version;
        private long m_scanRecordOffset;
        private int m_numSpectraPerScan;
        private int m_scanRecordPadding;
        private TFormat[] m_spectrumFormats = new TFormat[0];

        public int FileType { get { return m_fileType; } }
        public int Version { get { return m_version; } }
        public long ScanRecordOffset { get { return m_scanRecordOffset; } }
        public int NumSpectraPerScan { get { return m_numSpectraPerScan; } }
        public int ScanRecordPadding { get { return m_scanRecordPadding; } }

        /// <summary>The format of a 0-based index; the spectrum descriptors number them from 1.</summary>
        public TFormat GetSpectrumFormat(int index)
        {
            return m_spectrumFormats[index];
        }

        protected abstract Exception NoSpectrumFormatsError();

        protected abstract Exception BadScanRecordOffsetError(long offset);

        /// <summary>
        /// Reads the header and leaves the reader at the first scan record. A file of another type
        /// is read no further, so the caller can report its type.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            m_fileType = reader.ReadInt32();
            if (m_fileType != SpectrumFileType)
            {
                return;
            }
            m_version = reader.ReadInt32();
            m_scanRecordOffset = reader.ReadInt64();
            m_numSpectraPerScan = reader.ReadInt32();
            m_scanRecordPadding = reader.ReadInt32();

            int formatCount = reader.ReadInt32();
            if (formatCount <= 0)
            {
                throw NoSpectrumFormatsError();
            }
            m_spectrumFormats = new TFormat[formatCount];
            for (int i = 0; i < formatCount; i++)
            {
                m_spectrumFormats[i] = new TFormat();
                m_spectrumFormats[i].Read(reader);
            }

            Stream stream = reader.BaseStream;
            if (m_scanRecordOffset < stream.Position || m_scanRecordOffset > stream.Length)
            {
                throw BadScanRecordOffsetError(m_scanRecordOffset);
            }
            stream.Seek(m_scanRecordOffset, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// How the points of a spectrum are sampled and stored: the x sampling, the storage mode
    /// (which spectrum file holds the points) and one point value format per stored value, m/z
    /// first, abundance second.
    /// </summary>
    public class MSSpectrumFormat
    {
        private int m_formatID;
        private XSamplingType m_xSamplingType;
        private MSStorageMode m_msStorageMode;
        private DataFileValueDataType[] m_pointDataTypes;

        public int FormatID { get { return m_formatID; } }
        public XSamplingType XSamplingType { get { return m_xSamplingType; } }
        public MSStorageMode MSStorageMode { get { return m_msStorageMode; } }

        /// <summary>The data type of each point value format.</summary>
        public DataFileValueDataType[] PointDataTypes { get { return m_pointDataTypes; } }

        /// <summary>
        /// Layout: int format id, int x sampling type, int storage mode, int count of point value
        /// formats, then the point value formats.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            m_formatID = reader.ReadInt32();
            m_xSamplingType = (XSamplingType)reader.ReadInt32();
            m_msStorageMode = (MSStorageMode)reader.ReadInt32();
            int count = reader.ReadInt32();
            m_pointDataTypes = new DataFileValueDataType[count];
            for (int i = 0; i < count; i++)
            {
                m_pointDataTypes[i] = ReadPointValueFormat(reader, i, count);
            }
        }

        /// <summary>
        /// Reads point value format index of count (int point id, int value type, double scale
        /// factor, int data type, int storage scheme: 24 bytes) and returns its data type.
        /// </summary>
        protected virtual DataFileValueDataType ReadPointValueFormat(BinaryReader reader, int index, int count)
        {
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadDouble();
            DataFileValueDataType dataType = (DataFileValueDataType)reader.ReadInt32();
            reader.ReadInt32();
            return dataType;
        }
    }
}
