/*
 * Gathers ISTDChangeInfo entries built from target compound rows. They are kept in insertion
 * order, which Count, ToArray and enumeration use, and grouped by sample ID, which the sample
 * lookups use. Beside them it holds three per-sample tables filled by separate calls: a
 * sample-to-calibration ID map, CPS hashtables stored under a calibDataTag, and PeakDataSeries
 * lists found by compound and level. CpsDictContains and GetPeakDataSeries treat a sample as
 * absent unless Add was called for it, even when side data was stored, so Add should come before
 * those lookups.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    //ISTDChangeInfoCollection : collection of ISTDChangeInfo struct.
    public class ISTDChangeInfoCollection : IEnumerable<ISTDChangeInfo>
    {
        /// <summary>
        /// Keys of this collection.
        /// </summary>
        List<ISTDChangeInfo> m_keys;

        /// <summary>
        /// Key : SampleID, Value : ISTDChangeKey Collection.
        /// </summary>
        Dictionary<short, List<ISTDChangeInfo>> m_dict;


        /// <summary>
        /// Sample ID to calibration ID; the reverse lookup scans it linearly.
        /// </summary>
        Dictionary<short, short> m_smplCalDict;

        /// <summary>
        /// Sample ID to a Hashtable mapping each calibDataTag to the sampleCalInfo passed with it.
        /// </summary>
        Dictionary<short, Hashtable> m_sampleCpsDict;

        /// <summary>
        /// Sample ID to its PeakDataSeries list, searched linearly by compound and level.
        /// </summary>
        Dictionary<short, List<PeakDataSeries>> m_peakDataDict;

        public ISTDChangeInfoCollection()
        {
            m_keys = new List<ISTDChangeInfo>();
            m_dict = new Dictionary<short, List<ISTDChangeInfo>>();
            m_smplCalDict = new Dictionary<short, short>();
            m_sampleCpsDict = new Dictionary<short, Hashtable>();
            m_peakDataDict = new Dictionary<short, List<PeakDataSeries>>();
        }

        /// <summary>
        /// Add target compound
        /// </summary>
        /// <param name="compound"></param>
        public void Add(QuantitationDataSet.TargetCompoundRow compound)
        {
            // The ISTDChangeInfo constructor throws ArgumentNullException on a null row before
            // anything is stored.
            ISTDChangeInfo newKey = new ISTDChangeInfo(compound);
            // Duplicates are not rejected: adding the same row twice stores two equal keys here
            // and in the sample's list, and Count counts both.
            m_keys.Add(newKey);

            if (!m_dict.ContainsKey(compound.SampleID))
            {
                m_dict.Add(compound.SampleID, new List<ISTDChangeInfo>());
            }

            m_dict[compound.SampleID].Add(newKey);
        }

        public bool Contains(short sampleID)
        {
            return m_dict.ContainsKey(sampleID);
        }

        public int Count
        {
            get
            {
                return m_keys.Count;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a sample never added; the returned array is a new copy,
        /// so changing it leaves the collection untouched.
        /// </summary>
        public ISTDChangeInfo[] this[short sampleID]
        {
            get
            {
                return m_dict[sampleID].ToArray();
            }
        }

        public ISTDChangeInfo[] ToArray()
        {
            return m_keys.ToArray();
        }

        #region IEnumerable<ISTDChangeInfo> Members

        /// <summary>
        /// Yields keys in Add order; calling Add while enumerating makes the List enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<ISTDChangeInfo> GetEnumerator()
        {
            foreach (ISTDChangeInfo key in m_keys)
            {
                yield return key;
            }
        }
        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Only the first call per sample takes effect: SetCurrentCalibrationID(5, 10) then (5, 12)
        /// leaves 5 mapped to 10.
        /// </summary>
        public void SetCurrentCalibrationID(short sampleID, short crntCalID)
        {
            if (!m_smplCalDict.ContainsKey(sampleID))
            {
                m_smplCalDict.Add(sampleID, crntCalID);
            }
        }

        /// <summary>
        /// If several samples share the calibration ID, the first one met while enumerating the
        /// dictionary is returned; -1 when none match.
        /// </summary>
        public short GetSampleIDFromCalibID(short calibID)
        {
            foreach (short smplID in m_smplCalDict.Keys)
            {
                if (m_smplCalDict[smplID] == calibID)
                {
                    return smplID;
                }
            }

            return -1;
        }
        
        /// <summary>
        /// Gives the same result as a keyed lookup, with -1 when the sample has no calibration ID.
        /// </summary>
        public short GetCalibIDFromSampleID(short sampleID)
        {
            foreach (short smplID in m_smplCalDict.Keys)
            {
                if (smplID == sampleID)
                {
                    return m_smplCalDict[smplID];
                }
            }

            return -1;
        }

        public bool HasCompoundIDFromSampleID(short sampleID, short compoundID, out ISTDChangeInfo istdChangeInfo)
        {
            // On a false return the out value stays the default struct: IDs 0 and a null ISTDMZ.
            istdChangeInfo = new ISTDChangeInfo();

            if (!m_dict.ContainsKey(sampleID))
            {
                return false;
            }

            foreach (ISTDChangeInfo ici in m_dict[sampleID])
            {
                if (ici.CompoundID == compoundID)
                {
                    istdChangeInfo = ici;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An existing compound and level is not replaced; a second call appends another series,
        /// and GetPeakDataSeries returns the first. Duplicate PeakIDs in dummyPeakData make the
        /// PeakDataSeries constructor throw.
        /// </summary>
        internal void SetPeakDataSeries(short sampleID, short compoundID, int level, DummyPeakData[] dummyPeakData)
        {
            CompoundLevelKey compoundLevelKey = new CompoundLevelKey(compoundID, level);
            PeakDataSeries peakDataSeries = new PeakDataSeries(compoundLevelKey, dummyPeakData);

            if (m_peakDataDict.ContainsKey(sampleID))
            {
                m_peakDataDict[sampleID].Add(peakDataSeries);
            }
            else
            {
                List<PeakDataSeries> peakDataSeriesColl = new List<PeakDataSeries>();
                peakDataSeriesColl.Add(peakDataSeries);
                m_peakDataDict.Add(sampleID, peakDataSeriesColl);
            }
        }

        internal PeakDataSeries GetPeakDataSeries(short analyteSampleID, short analyteCompoundID, int level)
        {
            // A sample not added, or added but never given a peak series, returns null.
            if (!m_dict.ContainsKey(analyteSampleID) || !m_peakDataDict.ContainsKey(analyteSampleID))
            {
                return null;
            }

            // Matching uses CompoundLevelKey equality on compound ID and level, so level must use
            // the same convention as in SetPeakDataSeries.
            CompoundLevelKey key = new CompoundLevelKey(analyteCompoundID, level);

            foreach (PeakDataSeries peakDataSeries in m_peakDataDict[analyteSampleID])
            {
                if (peakDataSeries.CompoundLevelKey == key)
                {
                    return peakDataSeries;
                }
            }

            return null;
        }


        /// <summary>
        /// Add CPS Information to CpsDict.
        /// </summary>
        /// <param name="sampleID">the sample ID</param>
        /// <param name="calibDataTag">"GetPeakData" happens 2 times.  This flag discern weather its for calibration or for sample.</param>
        /// <param name="sampleCalInfo">its signature is AnalyteID ： Hashtable[CaliID : CalInfo] </param>
        public void CpsDictAdd(short sampleID, string calibDataTag, Hashtable sampleCalInfo)
        {
            if (m_sampleCpsDict.ContainsKey(sampleID))
            {
                // Hashtable.Add throws ArgumentException if this tag is already stored for the
                // sample, so each tag can be added only once per sample.
                m_sampleCpsDict[sampleID].Add(calibDataTag, sampleCalInfo);
                return;
            }

            Hashtable h = new Hashtable();
            h.Add(calibDataTag, sampleCalInfo);

            m_sampleCpsDict.Add(sampleID, h);
        }

        /// <summary>
        /// Check if there is data that need to be added to CpsDict.
        /// </summary>
        /// <param name="sampleID">the sample ID</param>
        /// <param name="calibDataTag">"GetPeakData" happens 2 times.  This flag discern weather its for calibration or for sample.</param>        
        public bool CpsDictContains(short sampleID, string calibDataTag)
        {
            // CpsDictAdd does not check this, so CPS data stored for a sample that was never added
            // is reported as absent.
            if (m_dict.ContainsKey(sampleID) == false)
            {
                return false;
            }

            if (m_sampleCpsDict.ContainsKey(sampleID) == false)
            {
                return false;
            }

            return m_sampleCpsDict[sampleID].ContainsKey(calibDataTag);
        }
        
        /// <summary>
        /// Extract CPS Information from m_sampleCpsDict
        /// </summary>
        /// <param name="sampleID">the sample ID</param>
        /// <returns>The CPS Information assosiated with the sample</returns>
        public Hashtable GetCpsDict(short sampleID)
        {
            // Throws KeyNotFoundException when no CpsDictAdd was made for the sample; the stored
            // Hashtable itself is returned, so changes to it alter the stored data.
            return m_sampleCpsDict[sampleID];
        }
    }
}
