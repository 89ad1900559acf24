using System;
using System.Globalization;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Header of the MS scan file, read by the layout shared with the base data access
    /// (MSScanFileHeader); the spectrum formats hold this reader's point value formats.
    /// </summary>
    internal class ScanHeader : MSScanFileHeader<SpectrumFormat>
    {
        protected override Exception NoSpectrumFormatsError()
        {
            return new ApplicationException(Resources.Msg_NoSpectrumFormatsFound);
        }

        protected override Exception BadScanRecordOffsetError(long offset)
        {
            return new ApplicationException(
                string.Format(CultureInfo.CurrentUICulture, Resources.Msg_BadScanRecordOffset, offset));
        }
    }

    /// <summary>
    /// A spectrum format whose point value formats, m/z first, abundance second, are kept as read.
    /// </summary>
    internal class SpectrumFormat : MSSpectrumFormat
    {
        static readonly PointValueFormat[] NoPointValueFormats = new PointValueFormat[0];
        PointValueFormat[] pointValueFormats = NoPointValueFormats;

        internal PointValueFormat[] PointValueFormats
        {
            get { return pointValueFormats; }
        }

        protected override DataFileValueDataType ReadPointValueFormat(BinaryReader reader, int index, int count)
        {
            if (index == 0)
            {
                pointValueFormats = new PointValueFormat[count];
            }
            pointValueFormats[index] = new PointValueFormat();
            pointValueFormats[index].Read(reader);
            return pointValueFormats[index].DataType;
        }
    }
}
