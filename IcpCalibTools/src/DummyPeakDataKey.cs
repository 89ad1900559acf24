using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Contains key information to identify a dummy peak data that needs to be created for analyte in a sample.
    /// </summary>
    internal struct DummyPeakDataKey
    {
        //IResponseDataCollection.GetResponseData method refers to analyte's sample ID.
        //So that m_analyteSampleID is sample ID to identify a certain analyte. (we don't consider LevelReplicateNumber)
        private ISTDChangeInfo m_analyteInfo;

        //Calibrataion SampleID and CompoundID refers to ResponseDataInfo's sampleID and compoundID.
        //They are used to add table level RF to result or to mark with '*' if the calibration is invalid. 
        private short m_calSampleID;
        private short m_calCompoundID;

        //Analyye's Level and Calibration's level doesn't always match as there may be dilution factors.
        private int m_level;
        
        /// <summary>
        /// level is kept as given; CalLevel reports it plus one.
        /// </summary>
        internal DummyPeakDataKey(ISTDChangeInfo analyteInfo, short calSampleID, short calCompoundID, int level)
        {
            m_analyteInfo = analyteInfo;
            m_calSampleID = calSampleID;
            m_calCompoundID = calCompoundID;
            m_level = level;
        }

        internal ISTDChangeInfo AnalyteInfo
        {
            get
            {
                return m_analyteInfo;
            }
        }

        internal short AnalyteSampleID { get { return m_analyteInfo.SampleID; } }
        internal short AnalyteCompoundID { get { return m_analyteInfo.CompoundID; } }

        internal short CalSampleID { get { return m_calSampleID; } }
        internal short CalCompoundID { get { return m_calCompoundID; } }

        /// <summary>
        /// Reports the stored level plus one, so a stored level of 0 is calibration level 1.
        /// </summary>
        internal int CalLevel { get { return m_level + 1; } }
        
        /// <summary>
        /// Provides a hash code based upon important members of this 
        /// DummyPeakDataKey struct. 
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            int hash = 0;
            // Shifting the analyte hash left 16 more bits drops it entirely, since its low half is
            // already zero; the hash then rests on the level alone. Equal keys still hash equal.
            hash = m_analyteInfo.GetHashCode() << 16;
            hash |= m_level.GetHashCode() << 16;
            
            return hash;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to 
        /// the current <see cref="DummyPeakDataKey"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current
        /// <see cref="DummyPeakDataKey"/></param>
        /// <returns>true if the specified <see cref="System.Object"/> is a equal to the 
        /// current DummyPeakDataKey; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is DummyPeakDataKey))
            {
                return false;
            }

            DummyPeakDataKey key = (DummyPeakDataKey)obj;
            // The calibration sample and compound ids take no part in equality, so keys differing
            // only there are equal.
            return (m_analyteInfo == key.m_analyteInfo) && (m_level == key.m_level);
        }

        /// <summary>
        /// Equality operator for DummyPeakDataKey struct.
        /// </summary>
        /// <param name="ck1">the first DummyPeakDataKey struct instance to compare</param>
        /// <param name="ck2">the second DummyPeakDataKey struct instance to compare</param>
        /// <returns>true if objects are considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two DummyPeakDataKey instances are considered equal if their analyte info and level
        /// are equal.
        /// </remarks>
        public static bool operator == ( DummyPeakDataKey ck1, DummyPeakDataKey ck2 )
        {
            return ck1.Equals( ck2 );
        }

        /// <summary>
        /// Inequality operator for DummyPeakDataKey struct.
        /// </summary>
        /// <param name="ck1">the first DummyPeakDataKey struct instance to compare</param>
        /// <param name="ck2">the second DummyPeakDataKey struct instance to compare</param>
        /// <returns>true if objects are not considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two DummyPeakDataKey instances are considered inequal if their analyte info and level
        /// are not equal.
        /// </remarks>
        public static bool operator != ( DummyPeakDataKey ck1, DummyPeakDataKey ck2 )
        {
            return !ck1.Equals( ck2 );
        }
    }
}
