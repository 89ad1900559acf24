/*
 * Reads one tandem-MS scan record. ReadOptionalFields walks the schema's field list over the scan
 * stream and keeps the cycle number, ion polarity and precursor m/z. ReadMzPoints then pulls that
 * scan's m/z and abundance values from the spectrum stream at a given offset. Both IsAcceptedBy
 * overloads test the kept precursor m/z against a filter's m/z set, so a record is selected only
 * by filters whose set contains it. The base ScanRecord drives these calls and owns cycleNumber
 * and spectrumData, which these overrides fill.
 */
using System;
using System.IO;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal class MsMsScanRecord : ScanRecord
    {
        #region Fields

        /// <summary>
        /// Polarity code taken from the IonPolarity field; it stays 0 when the schema has no such
        /// field.
        /// </summary>
        int ionPolarity;
        /// <summary>
        /// Precursor m/z taken from the MzOfInterest field; it stays 0.0 when the schema lacks that
        /// field, and that 0.0 is then what the filters are matched against.
        /// </summary>
        double mzOfInterest;
        #endregion Fields

        #region Constructors

        internal MsMsScanRecord()
        {
        }

        /// <summary>
        /// The capacity goes to the base class; MSScanData passes its running estimate of m/z
        /// points per scan.
        /// </summary>
        internal MsMsScanRecord(int capacity)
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

        #region Public Methods

        internal double MzOfInterest
        {
            get { return mzOfInterest; }
        }

        #endregion Public Methods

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
            mzOfInterest = reader.ReadDouble();
            reader.ReadDouble(); // abundanceLimit
            reader.ReadDouble(); // samplingPeriod
            reader.ReadDouble(); // measuredMassRangeMin
            reader.ReadDouble(); // measuredMassRangeMax
            reader.ReadInt32(); // actualsOffset
            reader.ReadInt32(); // numOfActualsPerScan
        }

        private void ReadPeakFields_V1(BinaryReader reader)
        {
            reader.ReadInt32(); // cycleNumber
            reader.ReadInt32(); // status
            ionPolarity = reader.ReadInt32();
            reader.ReadDouble(); // fragmentor
            reader.ReadDouble(); // collisionEnergy
            mzOfInterest = reader.ReadDouble();
            reader.ReadDouble(); // threshold
        }

        /// <summary>
        /// Fields are read in exactly the order the schema lists them. Every known kind consumes
        /// its full width (4 bytes for Int32, 8 for Double and Int64) even when the value is thrown
        /// away, so the scan reader ends at the next part of the record. A field kind not listed in
        /// the switch consumes no bytes.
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
                        mzOfInterest = reader.ReadDouble();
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
                    // MassCalOffset and ActualsOffset are read as 8-byte values, unlike the 4-byte
                    // ints used for the other integer fields.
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
            // The offset is an absolute position in the spectrum stream. Seeking by its difference
            // from the current position moves there, forwards or backwards, and no seek is done
            // when the reader is already in place.
            long pos = mzReader.BaseStream.Position;
            if (pos != offset)
            {
                mzReader.BaseStream.Seek(offset - pos, SeekOrigin.Current);
            }

            // The layout is always single-precision m/z with 32-bit integer abundances, and the
            // spectrum format argument is not consulted. Counts of one and two are read value by
            // value; with two points, both m/z values come before both abundances.
            if (pointCount == 1)
            {
                float mz = mzReader.ReadSingle();
                int abundance = mzReader.ReadInt32();
                spectrumData = new SpectrumDataFI(mz, abundance);
            }
            else if (pointCount == 2)
            {
                float mz1 = mzReader.ReadSingle();
                float mz2 = mzReader.ReadSingle();
                int abundance1 = mzReader.ReadInt32();
                int abundance2 = mzReader.ReadInt32();
                spectrumData = new SpectrumDataFI(new float[] {mz1, mz2},
                    new int[] { abundance1, abundance2 });
            }
            else
            {
                // Each point takes 8 bytes (4 for m/z, 4 for abundance). With 800 bytes left at
                // most 100 points fit, so a count of 101 throws before any allocation, as does a
                // negative count. A count of zero passes and yields empty arrays.
                long remaining = mzReader.BaseStream.Length - mzReader.BaseStream.Position;
                if (pointCount < 0 || pointCount > remaining / 8)
                {
                    throw new EndOfStreamException();
                }

                int byteCount = pointCount * 4;
                float[] mzArray = new float[pointCount];
                int[] abundanceArray = new int[pointCount];
                // The first block of pointCount floats holds all m/z values and the second holds
                // all abundances; BlockCopy reinterprets the raw bytes in the machine's byte
                // order.
                Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, mzArray, 0, byteCount);
                Buffer.BlockCopy(mzReader.ReadBytes(byteCount), 0, abundanceArray, 0, byteCount);
                spectrumData = new SpectrumDataFI(mzArray, abundanceArray);
            }
        }

        /// <summary>
        /// Only the precursor m/z decides acceptance, here for chromatograms and in the next
        /// overload for spectra.
        /// </summary>
        internal override bool IsAcceptedBy(ChromatogramFilter filter)
        {
            return filter.MzOfinterestFilter.Contains(mzOfInterest);
        }

        internal override bool IsAcceptedBy(SpectrumFilter filter)
        {
            return filter.MzOfInterestFilter.Contains(mzOfInterest);
        }

        #endregion Private Methods
    }
}
