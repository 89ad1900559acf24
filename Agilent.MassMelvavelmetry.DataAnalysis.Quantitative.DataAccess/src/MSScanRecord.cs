/*
 * Reads one plain MS scan record. ReadOptionalFields walks the schema's field list over the scan
 * stream and keeps the cycle number and ion polarity. ReadMzPoints then reads the scan's points
 * from the spectrum stream at a given offset. Unlike the tandem record, the point layout follows
 * the spectrum format's second point value format: either single-precision m/z with integer
 * abundances, or double-precision pairs. Both filter checks accept every record. The base
 * ScanRecord calls these overrides and owns cycleNumber and spectrumData.
 */
using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal class MsScanRecord : ScanRecord
    {
        #region Fields
        protected static double[] dMzBuffer = new double[2];
        protected static double[] dAbundanceBuffer = new double[2];
        protected static int dBufferSize = 2;

        /// <summary>
        /// Polarity code taken from the IonPolarity field; it stays 0 if the schema lacks that
        /// field.
        /// </summary>
        int ionPolarity;
        #endregion Fields

        #region Constructors

        internal MsScanRecord()
        {
        }

        /// <summary>
        /// The capacity goes to the base class; MSScanData passes its running estimate of m/z
        /// points per scan.
        /// </summary>
        internal MsScanRecord(int capacity)
            : base(capacity)
        {
        }

        #endregion Constructors

        #region Properties

        internal override int IonPolarity
        {
            get { return ionPolarity; }
        }

        #endregion Properties

        #region Private Methods

        #region I/O

        private void ReadProfileFields_V1(BinaryReader reader)
        {
            cycleNumber = reader.ReadInt32();
            reader.ReadInt32(); // status
            reader.ReadInt32(); // ionMode
            ionPolarity = reader.ReadInt32();
            reader.ReadDouble(); // fragmentor
            reader.ReadDouble(); // collisionEnergy
            reader.ReadDouble(); // mzOfInterest
            reader.ReadDouble(); // abundanceLimit
            reader.ReadDouble(); // samplingPeriod
            reader.ReadDouble(); // measuredMassRangeMin
            reader.ReadDouble(); // measuredMassRangeMax
            reader.ReadInt32(); // actualsOffset
            reader.ReadInt32(); // numOfActualsPerScan
        }

        private void ReadPeakFields_V1(BinaryReader reader)
        {
            ionPolarity = reader.ReadInt32();
            reader.ReadDouble(); // fragmentor
            reader.ReadDouble(); // collisionEnergy
            reader.ReadDouble(); // mzOfInterest
            reader.ReadDouble(); // threshold
        }

        /// <summary>
        /// Uses the same field order and widths as the tandem record, except that the MzOfInterest
        /// value is read and discarded. Every listed kind must still be read so the reader stays
        /// aligned with the next part of the record; a kind missing from the switch consumes
        /// nothing.
        /// </summary>
        protected override void ReadOptionalFields(MSScanData scanData)
        {
            BinaryReader reader = scanData.ScanReader;
            foreach (ScanRecordField f in scanData.ScanRecordSchema.Fields)
            {
                switch (f)
                {
                    case ScanRecordField.CycleNumber:
                        cycleNumber = reader.ReadInt32();
                        break;
                    case ScanRecordField.Status:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.IonMode:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.IonPolarity:
                        ionPolarity = reader.ReadInt32();
                        break;
                    case ScanRecordField.Fragmentor:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.CollisionEnergy:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.MzOfInterest:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.AbundanceLimit:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.SamplingPeriod:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.MeasuredMassRangeMin:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.MeasuredMassRangeMax:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.Threshold:
                        reader.ReadDouble();
                        break;
                    case ScanRecordField.ChargeState:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.FragmentationMode:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.IsFragmentorDynamic:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.IsCollisionEnergyDynamic:
                        reader.ReadInt32();
                        break;
                    case ScanRecordField.MassCalOffset:
                        reader.ReadInt64();
                        break;
                    case ScanRecordField.ActualsOffset:
                        reader.ReadInt64();
                        break;
                    case ScanRecordField.NumOfActualsPerScan:
                        reader.ReadInt32();
                        break;
                }
            }
        }
        #endregion I/O

        protected override void ReadMzPoints(SpectrumFormat spectrumFormat,
            BinaryReader mzReader, long offset, int pointCount)
        {
            // Moves to the absolute offset with a relative seek, and does nothing when already
            // there.
            long pos = mzReader.BaseStream.Position;
            if (pos != offset)
            {
                mzReader.BaseStream.Seek(offset - pos, SeekOrigin.Current);
            }

            // At least two point value formats are required because index 1 gives the abundance
            // type; a list of zero or one throws.
            if (spectrumFormat.PointValueFormats.Length <= 1)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.Msg_TooFewSpectrumFormats,
                        spectrumFormat.PointValueFormats.Length));
            }

            // now the intensity using the X and Y-axes we assume format[1] is intensity format
            // and format[0] is the x-axis value format.
            DataFileValueDataType type = spectrumFormat.PointValueFormats[1].DataType;

            // Only an Integer abundance type selects float m/z with int abundances. Every other
            // type, including any undefined code, is read as doubles.
            if (pointCount == 1)
            {
                if (type == DataFileValueDataType.Integer)
                {
                    // single precision m/z with integer abundances
                    float mz = mzReader.ReadSingle();
                    int abundance = mzReader.ReadInt32();
                    spectrumData = new SpectrumDataFI(mz, abundance);
                }
                else
                {
                    // double precision values
                    double mz = mzReader.ReadDouble();
                    double abundance = mzReader.ReadDouble();
                    spectrumData = new SpectrumDataDD(mz, abundance);
                }
            }
            else if (pointCount == 2)
            {
                // For two points, both m/z values come before both abundances in either layout.
                if (type == DataFileValueDataType.Integer)
                {
                    // single precision m/z with integer abundances
                    float mz1 = mzReader.ReadSingle();
                    float mz2 = mzReader.ReadSingle();
                    int abundance1 = mzReader.ReadInt32();
                    int abundance2 = mzReader.ReadInt32();
                    spectrumData = new SpectrumDataFI(new float[] { mz1, mz2 }, new int[] { abundance1, abundance2 });
                }
                else
                {
                    // double precision values
                    double mz1 = mzReader.ReadDouble();
                    double mz2 = mzReader.ReadDouble();
                    double abundance1 = mzReader.ReadDouble();
                    double abundance2 = mzReader.ReadDouble();
                    spectrumData = new SpectrumDataDD(new double[] { mz1, mz2 }, new double[] { abundance1, abundance2 });
                }
            }
            else
            {
                // Points take 8 bytes in the float/int layout and 16 in the double layout. With
                // 480 bytes left, 60 float/int points or 30 double points fit, and one more
                // throws. A negative count also throws; a count of zero gives empty arrays.
                long remaining = mzReader.BaseStream.Length - mzReader.BaseStream.Position;
                int bytesPerPoint = (type == DataFileValueDataType.Integer) ? 8 : 16;
                if (pointCount < 0 || pointCount > remaining / bytesPerPoint)
                {
                    throw new EndOfStreamException();
                }

                if (type == DataFileValueDataType.Integer)
                {
                    // single precision m/z with integer abundances
                    int byteCount = pointCount * 4;
                    float[] mzArray = new float[pointCount];
                    int[] abundanceArray = new int[pointCount];
                    // The first block of pointCount values holds all m/z values and the second
                    // holds all abundances, copied from raw bytes in the machine's byte order.
                    Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, mzArray, 0, byteCount);
                    Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, abundanceArray, 0, byteCount);
                    spectrumData = new SpectrumDataFI(mzArray, abundanceArray);
                }
                else
                {
                    // double precision values
                    int byteCount = pointCount * 8;
                    double[] mzArray = new double[pointCount];
                    double[] abundanceArray = new double[pointCount];
                    Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, mzArray, 0, byteCount);
                    Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, abundanceArray, 0, byteCount);
                    spectrumData = new SpectrumDataDD(mzArray, abundanceArray);
                }
            }
        }

        /// <summary>
        /// No precursor m/z is kept, so chromatogram and spectrum filters accept every such record.
        /// </summary>
        internal override bool IsAcceptedBy(ChromatogramFilter filter)
        {
            return true;
        }

        internal override bool IsAcceptedBy(SpectrumFilter filter)
        {
            return true;
        }

        #endregion Private Methods
    }
}
