/*
 * Holds one spectrum's data and its summary values, filled by AddSpectrum and then written by
 * WriteScanInfo as Y data appended to the spectrum file plus one fixed-size record in the scan
 * directory. AddSpectrum must run before WriteScanInfo, and Close drops the Y array once the
 * record is written.
 */
using System.IO;
namespace Agilent.MassMelvavelmetry.Acquisition
{
    internal class ScanRecord
    {
        int m_ScanID;
        double m_ScanTime;
        double m_TotalYValue;
        double m_SamplingPeriod;
        int m_SpectraFormatID;
        long m_SpectrumOffset;
        int m_ByteCount;
        int m_PointCount; // Number of data points in this spectrum (i.e. map).
        double m_MinX;
        double m_MaxX;
        double m_MinY;
        double m_MaxY;
        double m_XStart;
        double m_XDelta;
        double[] m_YArray;


        public ScanRecord()
        {
            m_ScanID = 0;
            m_ScanTime = 0.0;
            m_TotalYValue = 0.0;
            m_SamplingPeriod = 0.0;
            m_SpectrumOffset = 0;
            m_ByteCount = 0;
            m_PointCount = 0;
            m_MinX = 0.0;
            m_MaxX = 0.0;
            m_MinY = 0.0;
            m_MaxY = 0.0;
        }
        public void Close()
        {
            m_YArray = null;
        }
        public void AddSpectrum(int ScanID, long SpectrumOffset, double ScanTime, double SamplingPeriod, int SpectraFormatID, double XStart, double[] YArray)
        {
            m_ScanID = ScanID;
            m_ScanTime = ScanTime;

            foreach(double YValue in YArray)
            {
                // The total accumulates onto the field with no reset, so one instance sums every
                // array it is given; for [1, 2, 3] alone it is 6.
                m_TotalYValue += YValue;
            }


            m_SamplingPeriod = SamplingPeriod;
            m_SpectraFormatID = SpectraFormatID;
            m_SpectrumOffset = SpectrumOffset;
            // Two leading doubles, XStart and SamplingPeriod, plus 8 bytes per Y value, matching
            // what WriteScanInfo appends; 100 points give 816 bytes.
            m_ByteCount = 16 + 8 * YArray.GetLength(0);
            m_PointCount = YArray.GetLength(0);
            
            m_MinX = XStart;
            // Points are evenly spaced by SamplingPeriod, so XStart 200 with period 0.5 and 5
            // points gives a maximum of 202.
            m_MaxX = XStart + (m_PointCount - 1) * SamplingPeriod;
            // Scans the whole array for the smallest and largest Y values.
            m_MinY = YArray[0];
            m_MaxY = YArray[0];
            foreach(double YValue in YArray)
            {
                m_MinY = System.Math.Min(m_MinY, YValue);
                m_MaxY = System.Math.Max(m_MaxY, YValue);
            }
            m_XStart = XStart;
            m_YArray = YArray;
        }

        public void WriteScanInfo(BinaryWriter spectrumScanDirWriter, BinaryWriter spectrumFileWriter)
        {
            // The data always goes to the end of the spectrum file and m_SpectrumOffset is only
            // recorded, so the caller must keep that offset equal to the file length before this
            // write.
            spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.End);
            spectrumFileWriter.Write(m_XStart);
            spectrumFileWriter.Write(m_SamplingPeriod);
            foreach(double YValue in m_YArray)
            {
                spectrumFileWriter.Write(YValue);
            }

            // Each directory record is 80 bytes (four ints, one long and seven doubles), written
            // at the directory writer's current position.
            spectrumScanDirWriter.Write(m_ScanID);
            spectrumScanDirWriter.Write(m_ScanTime);
            spectrumScanDirWriter.Write(m_TotalYValue);
            spectrumScanDirWriter.Write(m_SamplingPeriod);
            spectrumScanDirWriter.Write(m_SpectraFormatID);
            spectrumScanDirWriter.Write(m_SpectrumOffset);
            spectrumScanDirWriter.Write(m_ByteCount);
            spectrumScanDirWriter.Write(m_PointCount);
            spectrumScanDirWriter.Write(m_MinX);
            spectrumScanDirWriter.Write(m_MaxX);
            spectrumScanDirWriter.Write(m_MinY);
            spectrumScanDirWriter.Write(m_MaxY);
        }
    }
}
