using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ProgId("BaseDataWriter.BinaryFileInfo")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("975269B9-E517-4836-996B-25AD4A991FA9")]
    public class BinaryFileInfo
    {
        public BinaryFileInfo()
        {
            // Both dictionaries must exist before any other member is used; every accessor assumes
            // they are non-null.
            Initialize();
        }

        /// <summary>
        /// Replaces both dictionaries with new empty ones, dropping all stored scan data without
        /// touching the old instances.
        /// </summary>
        public void Initialize()
        {
            m_scanDataDictionary = new Dictionary<int, Dictionary<DataValueType, object>>();
            m_IsDummySpectrumFormatDataList = new Dictionary<int, bool>();
        }

        public void ClearData()
        {
            Dictionary<DataValueType, object> innerScanDataHash;
            DataValueType[] arrDataValTypes;
            // Removing from the inner dictionaries is safe here because only the outer key
            // collection is being enumerated; the inner keys are copied first.
            foreach (int TheKey in m_scanDataDictionary.Keys)
            {
                innerScanDataHash = m_scanDataDictionary[TheKey];
                //make a copy of the key list to allow delete from the original collection
                arrDataValTypes = new DataValueType[innerScanDataHash.Keys.Count];
                innerScanDataHash.Keys.CopyTo(arrDataValTypes, 0);
                foreach (DataValueType val in arrDataValTypes)
                {
                    innerScanDataHash.Remove(val);
                }
                //Dispose the leaf content of the colection, if any.
                //In proposed design it is simple array and exposed as Object. Nothing to clean here.
            }
            // After this both dictionaries are empty, so Validate throws until SetScanData is
            // called again.
            m_scanDataDictionary.Clear();
            m_IsDummySpectrumFormatDataList.Clear();
        }

        public void SetScanData(int spectrumFormatId, DataValueType pointValueType, object dataArray)
        {
            // Records the format as real data, so later calls for the same format id must also
            // pass false.
            SetScanData(spectrumFormatId, false, pointValueType, dataArray);
        }

        /// <summary>
        /// Populates the scan data
        /// </summary>
        /// <param name="spectrumFormatId">Spectrum format type or data type
        /// Each set of array must have the dummy spectrum type set correctly in the
        /// isDummySpectrumFormatData field</param>
        /// <param name="bDummySpectrumFormatData">TRUE to create a dummy data
        /// This data can only contain one data element with value as zero.
        /// FALSE to create actual data set</param>
        /// <param name="pointValueType">Type of data in the data array</param>
        /// <param name="dataArray">input array containing data elements</param>
        public void SetScanData(int spectrumFormatId, bool bDummySpectrumFormatData, DataValueType pointValueType, object dataArray)
        {
            // Runs before any dictionary changes, so a rejected array leaves no empty entry or
            // dummy flag behind.
            ValidateDataArray(dataArray);

            Dictionary<DataValueType, object> innerScanDataHash = null;
            // The two dictionaries are always keyed by the same format ids; the flag is fixed by
            // the first call for an id.
            if (!m_scanDataDictionary.ContainsKey(spectrumFormatId))
            {
                //Add new data record
                innerScanDataHash = new Dictionary<DataValueType, object>();
                m_scanDataDictionary.Add(spectrumFormatId, innerScanDataHash);
                m_IsDummySpectrumFormatDataList.Add(spectrumFormatId, bDummySpectrumFormatData);
            }
            else
            {
                innerScanDataHash = m_scanDataDictionary[spectrumFormatId];
                // Confirm that bDummySpectrumFormatData is the same as previously
                bool bCurrentDummyflag = m_IsDummySpectrumFormatDataList[spectrumFormatId];
                // Mixing real and dummy arrays under one format id is refused; the stored flag
                // never changes for that id.
                if (bDummySpectrumFormatData != bCurrentDummyflag)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("DummyFlagMismatch", true));
                }
            }

            // Dictionary.Add throws ArgumentException when this point value type is already stored
            // for the format, so an array cannot be replaced.
            innerScanDataHash.Add(pointValueType, dataArray);
        }

        public object GetScanData(int spectrumFormatId, DataValueType pointValueType)
        {
            try
            {
                // An unknown format id or value type ends in the catch and yields null rather than
                // an exception.
                Dictionary<DataValueType, object> innerScanDataHash = m_scanDataDictionary[spectrumFormatId];
                return innerScanDataHash[pointValueType];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool GetDummyFlagInfo(int spectrumFormatId)
        {
            try
            {
                // An unknown format id yields false, which cannot be told apart from a real-data
                // format.
                return m_IsDummySpectrumFormatDataList[spectrumFormatId];
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void Validate()
        {
            // At least one format must have been added since the last Initialize or ClearData.
            if (m_scanDataDictionary.Count <= 0)
            {
                throw new System.Exception(BaseUtilities.GetResourceString("Err_ScanData", true));
            }
            if (m_IsDummySpectrumFormatDataList.Count <= 0) 
            {
                throw new System.Exception(BaseUtilities.GetResourceString("IncorrectDummyData", true));
            }
        }

        private void ValidateDataArray(object dataArray)
        {
            if (dataArray == null)
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("NullDataArray", true));
            }
            Array TheArray = dataArray as Array;
            if (null == TheArray)
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
            }
            Type theType = dataArray.GetType();
            // Exact type match: only one-dimensional short, int, long, float or double arrays
            // pass; for example double[,] or byte[] are rejected.
            if ((theType != typeof(Int16[])) && (theType != typeof(Int32[])) &&
                 (theType != typeof(Int64[])) && (theType != typeof(float[])) &&
                 (theType != typeof(double[]))) 
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
            }
        }
        Dictionary<int, Dictionary<DataValueType, object>> m_scanDataDictionary;

        Dictionary<int, bool> m_IsDummySpectrumFormatDataList;
    }
}
