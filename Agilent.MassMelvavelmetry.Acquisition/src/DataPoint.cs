namespace Agilent.MassMelvavelmetry.Acquisition
{
    using System;
    using System.IO;
    using System.IO.Compression;

    #region DataPoint
    /// <summary>
    /// DataPoint represents the Device ,Signal infomration.
    /// Write _sigDire entry for corresponding Device ,Signal file
    /// </summary>
    /// 
    /// Even if it is a 2D acquisition this class will be used.
    internal class DataPoint
    {
        /// <summary>
        /// Value data type codes of the data file value data types.
        /// </summary>
        internal enum DataType
        {
            DataType_Double = SharedMSConstants.DataFileValueDataType_Float64
        }

        /// <summary>
        /// Storage scheme codes: a uniform axis is stored as start and delta, explicit values as a
        /// value series.
        /// </summary>
        internal enum StorageScheme
        {
            StorageScheme_Explicit = SharedMSConstants.PointValueStorageScheme_Series,
            StorageScheme_Uniform = SharedMSConstants.PointValueStorageScheme_StartAndDelta
        }

        /// <summary>
        /// Class DataPoint object member fields.
        /// </summary>
        private int m_PointValueID;

        /// <summary>
        /// When this value is 0, WriteDataPointInfo adds the y-axis label to the record.
        /// </summary>
        private int m_PointValueType;

        /// <summary>
        /// This is null after the parameterless constructor. BinaryWriter.Write throws on a null
        /// string, so it must be set before writing with value type 0.
        /// </summary>
        private string m_YAxisLabel;

        /// <summary>
        /// This is always 1 in both constructors and has no setter here, so 1.0 is always written.
        /// </summary>
        private double m_PointValueScaleFactor;

        private int m_PointValueDataType;

        private int m_PointValueStorageScheme;


        /// <summary>
        /// Init function with default values.
        /// </summary>
        public DataPoint()
        {
            // Defaults: ID, type, data type and storage scheme are 0, the scale is 1, and the
            // label is unset.
            m_PointValueID = 0;
            m_PointValueType = 0;
            m_PointValueScaleFactor = 1;
            m_PointValueDataType = 0;
            m_PointValueStorageScheme = 0;
        }

        /// <summary>
        /// Final Init
        /// </summary>
        /// <param name="ValueID"></param>
        /// <param name="ValueType"></param>
        /// <param name="ValueDataType"></param>
        /// <param name="ValueStorageScheme"></param>
        /// <param name="YAxisLabel"></param>
        public DataPoint(int ValueID, int ValueType, int ValueDataType, 
            int ValueStorageScheme, string YAxisLabel)
        {
            m_PointValueID = ValueID;
            m_PointValueType = ValueType;
            m_PointValueDataType = ValueDataType;
            m_PointValueStorageScheme = ValueStorageScheme;
            m_PointValueScaleFactor = 1;
            m_YAxisLabel = YAxisLabel;
        }

        /// <summary> 
        /// Called by classes that own instances of a DataPoint in order to append data point information to the Signal Index file.
        /// </summary>
        /// <param name="sigDirWriter">Reference of the output data stream for the <c>DataPoint</c>.</param>
        /// <returns></returns>
        public void WriteDataPointInfo(System.IO.BinaryWriter sigDirWriter)
        {
            try
            {
                // Record layout: int32 ID, int32 type, then a length-prefixed label only when the
                // type is 0, then float64 scale, int32 data type, int32 storage scheme. A reader
                // must follow the same condition on the type.
                sigDirWriter.Write(m_PointValueID);
                sigDirWriter.Write(m_PointValueType);
                if (m_PointValueType == 0)
                {
                    sigDirWriter.Write(m_YAxisLabel);
                }

                sigDirWriter.Write(m_PointValueScaleFactor);
                sigDirWriter.Write(m_PointValueDataType);
                sigDirWriter.Write(m_PointValueStorageScheme);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
    #endregion
}
