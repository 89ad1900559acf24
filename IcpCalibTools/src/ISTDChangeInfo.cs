using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Contains key information to identify a Compound for which we perfrom ISTD change 
    /// along with new ISTD.
    /// </summary>
    public struct ISTDChangeInfo : IComparable<ISTDChangeInfo>
    {
        private short m_sampleId;
        private short m_compoundId;
        private short m_istdCompoundID;
        private string m_istdMz;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="row"></param>
        public ISTDChangeInfo(QuantitationDataSet.TargetCompoundRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            m_sampleId = row.SampleID;
            m_compoundId = row.CompoundID;

            // A null ISTD compound id is stored as -1, so callers can test for it without a
            // nullable type.
            m_istdCompoundID = ( row.IsISTDCompoundIDNull() ) ? ((short)(-1)) : row.ISTDCompoundID;
            m_istdMz = row.ISTDMZ;
        }

        public short SampleID { get { return m_sampleId; } }

        public short CompoundID { get { return m_compoundId; } }
        
        public short ISTDCompoundID { get { return m_istdCompoundID; } }

        public bool IsVISCorrection
        {
            get
            {
                // True only when the stored m/z text equals the name of the Vis member of
                // VirtualISTD; a null ISTDMZ gives false.
                return m_istdMz == VirtualISTD.VIS.ToString();
            }
        }

        public string ISTDMZ { get { return m_istdMz; } }

        /// <summary>
        /// Provides a hash code based upon important members of this 
        /// ISTDChangeInfo struct. 
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Both ids are shifted into the high 16 bits and ORed, so the low half is always zero
            // and ids sharing set bits collide; this stays consistent with Equals because only the
            // sample and compound ids feed it.
            int hash = 0;
            hash = m_sampleId.GetHashCode() << 16;
            hash |= m_compoundId.GetHashCode() << 16;
            
            return hash;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to 
        /// the current <see cref="ISTDChangeInfo"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current
        /// <see cref="ISTDChangeInfo"/></param>
        /// <returns>true if the specified <see cref="System.Object"/> is a equal to the 
        /// current ISTDChangeInfo; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is ISTDChangeInfo))
            {
                return false;
            }

            ISTDChangeInfo key = (ISTDChangeInfo)obj;
            // Equality ignores the ISTD compound id and m/z, so two changes for the same sample
            // and compound count as the same key even if they name different ISTDs.
            return (m_sampleId == key.m_sampleId) &&  (m_compoundId == key.m_compoundId);
        }

        /// <summary>
        /// Equality operator for ISTDChangeInfo struct.
        /// </summary>
        /// <param name="ck1">the first ISTDChangeInfo struct instance to compare</param>
        /// <param name="ck2">the second ISTDChangeInfo struct instance to compare</param>
        /// <returns>true if objects are considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two ISTDChangeInfo instances are considered equal if their sampleId and compoundId
        /// are equal.
        /// </remarks>
        public static bool operator == ( ISTDChangeInfo ck1, ISTDChangeInfo ck2 )
        {
            return ck1.Equals( ck2 );
        }

        /// <summary>
        /// Inequality operator for ISTDChangeInfo struct.
        /// </summary>
        /// <param name="ck1">the first ISTDChangeInfo struct instance to compare</param>
        /// <param name="ck2">the second ISTDChangeInfo struct instance to compare</param>
        /// <returns>true if objects are not considered equal; otherwise false.</returns>
        /// <remarks>
        /// Two ISTDChangeInfo instances are considered inequal if their sampleId and compoundId
        /// are not equal.
        /// </remarks>
        public static bool operator != ( ISTDChangeInfo ck1, ISTDChangeInfo ck2 )
        {
            return !ck1.Equals( ck2 );
        }


        /// <summary>
        /// Compares two ISTDChangeInfo instances to determine their relative
        /// order in a sorted ISTDChangeInfo grouping.
        /// </summary>
        /// <param name="k1">the first ISTDChangeInfo key</param>
        /// <param name="k2">the second ISTDChangeInfo key</param>
        /// <returns>a negative value if key2 is greater than key1, 0 if the keys are equal, a positive
        /// value if key1 is greater than key2</returns>
        public static int Compare( ISTDChangeInfo k1, ISTDChangeInfo k2 )
        {
            // Ordering is by sample id, then compound id; the second sample test repeats the first
            // and never changes the result. Shorts widen to int, so the subtraction cannot
            // overflow.
            int diff = k1.SampleID;
            int diff2 = k2.SampleID;
            
            int tmpDiff = diff - diff2;
            if ( tmpDiff == 0 )
                tmpDiff = k1.m_sampleId - k2.m_sampleId;
            
            if ( tmpDiff == 0 )
                tmpDiff = k1.m_compoundId - k2.m_compoundId;

            return tmpDiff;
        }

        int IComparable<ISTDChangeInfo>.CompareTo( ISTDChangeInfo key )
        {
            return Compare(this, key);
        }
    }
}
