/*
 * Describes how one value of a spectrum point is stored, filled by Read from a 24-byte binary
 * block. MsScanRecord inspects the DataType of the second entry in a spectrum format's list of
 * these to choose its point layout.
 */
using System.IO;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Data format of a mz/abundance pair within a MS spectrum.
    /// </summary>
    class PointValueFormat
    {
        #region Constructors
        public PointValueFormat()
        {
        }

        #endregion

        #region Fields

        internal const int SIZE_IN_BYTES = 24;
        int pointID;
        int pointValueType;
        double scaleFactor;
        int dataTypeCode;
        int storageScheme;
        DataFileValueDataType dataType;
        #endregion Fields

        #region Properties

        internal int PointID
        {
            get { return pointID; }
        }

        internal int PointValueType
        {
            get { return pointValueType; }
        }

        internal double ScaleFactor
        {
            get { return scaleFactor; }
        }

        internal int DataTypeCode
        {
            get { return dataTypeCode; }
        }

        internal DataFileValueDataType DataType
        {
            get { return dataType; }
        }

        internal int StorageScheme
        {
            get { return storageScheme; }
        }

        #endregion Properties

        /// <summary>
        /// Consumes 4 + 4 + 8 + 4 + 4 = 24 bytes, matching SIZE_IN_BYTES; until it runs, every
        /// property is zero.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            pointID = reader.ReadInt32();
            pointValueType = reader.ReadInt32();
            scaleFactor = reader.ReadDouble();
            dataTypeCode = reader.ReadInt32();
            storageScheme = reader.ReadInt32();
            InitDerivedFields();
        }

        private void InitDerivedFields()
        {
            // The code is cast without validation, so a value not defined in the enum passes
            // through unnamed, and MsScanRecord then reads that spectrum as doubles.
            dataType = (DataFileValueDataType)dataTypeCode;
        }
    }
}
