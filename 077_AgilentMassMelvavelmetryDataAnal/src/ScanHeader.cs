using System;
using System.Globalization;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Header of the MS scan file: file type, version, where the scan records start, how many
    /// spectra each record describes, the padding after the optional fields, then the spectrum
    /// formats the spectrum descriptors refer to.
    /// </summary>
    internal class ScanHeader
    {
        #region Fields

        /// <summary>
        /// File type of a scan file whose records describe spectra.
        /// </summary>
        internal const int SPECTRUM_FILE_TYPE = 257;

        int fileType;
        int version;
        long scanRecordOffset;
        int numSpectraPerScan;
        int scanRecordPadding;
        SpectrumFormat[] spectrumFormats = new SpectrumFormat[0];

        #endregion Fields

        #region Properties

        internal int FileType
        {
            get { return fileType; }
        }

        internal int Version
        {
            get { return version; }
        }

        internal long ScanRecordOffset
        {
            get { return scanRecordOffset; }
        }

        internal int NumSpectraPerScan
        {
            get { return numSpectraPerScan; }
        }

        internal int ScanRecordPadding
        {
            get { return scanRecordPadding; }
        }

        #endregion Properties

        internal SpectrumFormat GetSpectrumFormat(int index)
        {
            return spectrumFormats[index];
        }

        /// <summary>
        /// Reads the header and leaves the reader at the first scan record. A file of another type
        /// is read no further, so the caller can report its type.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            fileType = reader.ReadInt32();
            if (fileType != SPECTRUM_FILE_TYPE)
            {
                return;
            }
            version = reader.ReadInt32();
            scanRecordOffset = reader.ReadInt64();
            numSpectraPerScan = reader.ReadInt32();
            scanRecordPadding = reader.ReadInt32();

            int formatCount = reader.ReadInt32();
            if (formatCount <= 0)
            {
                throw new ApplicationException(Resources.Msg_NoSpectrumFormatsFound);
            }
            spectrumFormats = new SpectrumFormat[formatCount];
            for (int i = 0; i < formatCount; i++)
            {
                spectrumFormats[i] = new SpectrumFormat();
                spectrumFormats[i].Read(reader);
            }

            Stream stream = reader.BaseStream;
            if (scanRecordOffset < stream.Position || scanRecordOffset > stream.Length)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Resources.Msg_BadScanRecordOffset, scanRecordOffset));
            }
            stream.Seek(scanRecordOffset, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// How the points of a spectrum are sampled and stored: the x sampling, the storage mode
    /// (which spectrum file holds the points) and one point value format per stored value, m/z
    /// first, abundance second.
    /// </summary>
    internal class SpectrumFormat
    {
        int formatID;
        XSamplingType xSamplingType;
        MSStorageMode msStorageMode;
        PointValueFormat[] pointValueFormats;

        internal int FormatID
        {
            get { return formatID; }
        }

        internal XSamplingType XSamplingType
        {
            get { return xSamplingType; }
        }

        internal MSStorageMode MSStorageMode
        {
            get { return msStorageMode; }
        }

        internal PointValueFormat[] PointValueFormats
        {
            get { return pointValueFormats; }
        }

        /// <summary>
        /// Layout: int format id, int x sampling type, int storage mode, int count of point value
        /// formats, then the point value formats.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            formatID = reader.ReadInt32();
            xSamplingType = (XSamplingType)reader.ReadInt32();
            msStorageMode = (MSStorageMode)reader.ReadInt32();
            int count = reader.ReadInt32();
            pointValueFormats = new PointValueFormat[count];
            for (int i = 0; i < count; i++)
            {
                pointValueFormats[i] = new PointValueFormat();
                pointValueFormats[i].Read(reader);
            }
        }
    }
}
