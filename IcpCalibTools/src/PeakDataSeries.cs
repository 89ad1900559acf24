using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Holds, for one compound and level, the response ratio, CPS and target response of each peak,
    /// keyed by peak id.
    /// </summary>
    internal class PeakDataSeries
    {
        CompoundLevelKey m_key;
        Dictionary<short, object> m_respDict;
        Dictionary<short, object> m_cpsDict;
        Dictionary<short, object> m_targetRespDict;

        internal PeakDataSeries(CompoundLevelKey key, DummyPeakData[] peakData)
        {
            m_key = key;
            m_respDict = new Dictionary<short, object>();
            m_cpsDict = new Dictionary<short, object>();
            m_targetRespDict = new Dictionary<short, object>();

            Initialize(peakData);
        }

        private void Initialize(DummyPeakData[] peakData)
        {
            // Dictionary.Add throws if two entries share a PeakID, so the array must hold each
            // peak id once. A null array throws here.
            foreach (DummyPeakData data in peakData)
            {
                m_respDict.Add(data.PeakID, data.ResponseRatio);
                m_cpsDict.Add(data.PeakID, data.CPS);
                m_targetRespDict.Add(data.PeakID, data.TargetResponse);
            }
        }

        internal CompoundLevelKey CompoundLevelKey
        {
            get
            {
                return m_key;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a peak id not given at construction; the setters below
        /// add a new entry instead.
        /// </summary>
        internal object GetResponseRatio(short peakID)
        {
            return m_respDict[peakID];
        }

        internal void SetResponseRatio(short peakID, object value)
        {
            m_respDict[peakID] = value;
        }

        internal void SetResponseRatioNull(short peakID)
        {
            // Null marks a missing ratio; IsResponseRatioNull tests for exactly this value.
            m_respDict[peakID] = null;
        }

        internal bool IsResponseRatioNull(short peakID)
        {
            return m_respDict[peakID] == null;
        }

        /// <summary>
        /// The live dictionaries are returned, so callers' changes alter this series.
        /// </summary>
        internal Dictionary<short, object> CPSDict
        {
            get
            {
                return m_cpsDict;
            }
        }

        internal Dictionary<short, object> TargetResponseDict
        {
            get
            {
                return m_targetRespDict;
            }
        }

        internal Dictionary<short, object> ResponseRatioDict
        {
            get
            {
                return m_respDict;
            }
        }
    }

    /// <summary>
    /// Contains key information to a certain calibration series of a compound for which we perfrom ISTD change 
    /// along with new ISTD.
    /// </summary>
    /// <remarks>
    /// There must be several calibration series which belong to a compound, so we need to identify them from
    /// each other.
    /// </remarks>
    internal struct CompoundLevelKey
    {
        short m_compoundID;
        int m_level;

        /// <summary>
        /// Key equality needs both the compound id and the level to match.
        /// </summary>
        internal CompoundLevelKey(short compoundID, int level)
        {
            m_compoundID = compoundID;
            m_level = level;            
        }

        /// <summary>
        /// Provides a hash code based upon the compound id field and level 
        /// in this struct. 
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            int hash = 0;
            // As in ISTDChangeInfo, both parts land in the high 16 bits, so levels that differ
            // only in their high bits hash alike; equal keys still hash equal.
            hash = m_compoundID.GetHashCode() << 16;
            hash |= m_level.GetHashCode() << 16;
            
            return hash;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to 
        /// the current <see cref="CompoundLevelKey"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current
        /// <see cref="CompoundLevelKey"/></param>
        /// <returns>true if the specified <see cref="System.Object"/> is a equal to the 
        /// current CompoundLevelKey; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is CompoundLevelKey))
            {
                return false;
            }

            CompoundLevelKey key = (CompoundLevelKey)obj;
            return (m_compoundID == key.m_compoundID) &&  (m_level == key.m_level);
        }

        /// <summary>
        /// Equality operator for Key struct.
        /// </summary>
        /// <param name="ck1">the first CompoundLevelKey struct instance to compare</param>
        /// <param name="ck2">the second CompoundLevelKey struct instance to compare</param>
        /// <returns>true if objects are considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two CompoundLevelKey instances are considered equal if their compound and level field are 
        /// equal.
        /// </remarks>
        public static bool operator == ( CompoundLevelKey ck1, CompoundLevelKey ck2 )
        {
            return ck1.Equals( ck2 );
        }

        /// <summary>
        /// Inequality operator for CompoundLevelKey struct.
        /// </summary>
        /// <param name="ck1">the first CompoundLevelKey struct instance to compare</param>
        /// <param name="ck2">the second CompoundLevelKey struct instance to compare</param>
        /// <returns>true if objects are not considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two CompoundLevelKey instances are considered inequal if their compound and level field 
        /// are not equal.
        /// </remarks>
        public static bool operator != ( CompoundLevelKey ck1, CompoundLevelKey ck2 )
        {
            return !ck1.Equals( ck2 );
        }
    }
}
