/*
 * Reads the masses and element names of a data file once and caches the result per path.
 * GetInstance keys a static dictionary by the upper-cased path, so paths that differ only in
 * letter case share one reader. On a miss it runs OpenData, ReadData and CloseData in that order,
 * and it stores the reader only after all three return. ReadData sets the data mode from the
 * measurement type and turns each mass of tune steps 1 to 6 into a MassInfo entry tagged with its
 * step. Cached readers stay until ClearInstance or ClearAllInstance removes them, so a changed
 * file is not reread before then.
 */
using System;
using System.Collections;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Diagnostics;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class DataInfoReader
    {
        private ArrayList m_massInfo;
        IIcpDataAccess m_dataAccess;
        string m_DataMode;
        List<int> m_TuneSteps;
        private static int MaxTuneStep = 6;
        /// <summary>
        /// Created on the first GetInstance call and null until then; both clear methods allow for
        /// the null.
        /// </summary>
        private static Dictionary<string, DataInfoReader> m_storage = null;
        /// <summary>
        /// 根据传入的数据文件，返回存储在此文件中MassInformation的DataInfoReader类
        /// </summary>
        /// <param name="dataFullpath"></param>
        /// <returns></returns>
        public static DataInfoReader GetInstance(string dataFullpath)
        {
            if (m_storage == null)
            {
                m_storage = new Dictionary<string, DataInfoReader>();
            }
            // Keys are upper-cased, so C:\Data\a.d and c:\data\A.D find the same entry.
            if (m_storage.ContainsKey(dataFullpath.ToUpper()))
            {
                return m_storage[dataFullpath.ToUpper()];
            }
            else
            {
                DataInfoReader dIR = new DataInfoReader();
                dIR.OpenData(dataFullpath);
                dIR.ReadData();
                dIR.CloseData();
                // If any of the three calls above throws, the exception propagates and nothing is
                // cached, so the next call for that path tries again.
                m_storage.Add(dataFullpath.ToUpper(), dIR);
                return dIR;
            }
        }
        /// <summary>
        /// 清除指定dataFullpath的DataInfoReader对象实例
        /// </summary>
        /// <param name="dataFullpath"></param>
        public static void ClearInstance(string dataFullpath)
        {
            if (m_storage != null && m_storage.ContainsKey(dataFullpath.ToUpper())) { m_storage.Remove(dataFullpath.ToUpper()); }
        }
        /// <summary>
        /// 清除所有的DataInfoReader对象实例
        /// </summary>
        public static void ClearAllInstance()
        {
            if (m_storage != null)
                m_storage.Clear();
        }
        /// <summary>
        /// Holds, in ascending order, the steps that yielded at least one mass; a step whose read
        /// failed or returned no masses is absent.
        /// </summary>
        public List<int> TuneSteps
        {
            get
            {
                return m_TuneSteps;
            }
        }
        private DataInfoReader()
        {
            m_TuneSteps = new List<int>();
            m_massInfo = new ArrayList();
            m_dataAccess = null;
            m_DataMode = null;
        }
        private void ReadData()
        {
            if (m_dataAccess.MeasurementType == MeasurementType.SampleData)
            {
                // Only SampleData counts as spectrum; every other measurement type is treated as
                // time-resolved.
                m_DataMode = DataModeOfSample.Spectrum.ToString();
            }
            else { m_DataMode = DataModeOfSample.TimeResolved.ToString(); }
            m_massInfo.Clear();
            Dictionary<double, string> elemNameCollection;
            for (int i = 1; i <= MaxTuneStep; i++)
            {
                try{
                    elemNameCollection = m_dataAccess.GetElementNameCollection(i);
                    }
                catch (ApplicationException appEx)
                {
                    System.Diagnostics.Trace.WriteLine(appEx.Message);
                    continue;
                }
                double tempMass;
                MassInfo mI;
                foreach (double dMass in elemNameCollection.Keys)
                {
                    tempMass = (double)dMass;
                    mI = new MassInfo();
                    // Convert.ToInt32 rounds to the nearest integer with ties to even, so 55.6
                    // gives 56 and 54.5 gives 54, and two close masses can end up with the same
                    // integer mass.
                    mI.Mass = Convert.ToInt32(tempMass);
                    mI.ElementName = elemNameCollection[tempMass];
                    mI.TuneStep = i;
                    if (!m_TuneSteps.Contains(i)) m_TuneSteps.Add(i);
                    m_massInfo.Add(mI);
                }
                // Time-resolved data reads only the first tune step that succeeds.
                if (m_DataMode == DataModeOfSample.TimeResolved.ToString()) break;
            }
        }
        private void CloseData()
        {
            if (m_dataAccess != null)
            {
                m_dataAccess.CloseSampleData();
            }
            // Released after reading, so a cached reader keeps only its mass list and its mode.
            m_dataAccess = null;
        }
        /// <summary>
        /// Returns the stored list of MassInfo objects itself, so a caller that changes it also
        /// changes the copy that every later GetInstance call for this path returns.
        /// </summary>
        public ArrayList MassInfo
        {
            get
            {
                return m_massInfo;
            }
        }
        public string DataMode
        {
            get
            {
                return m_DataMode;
            }
        }
    }
}
