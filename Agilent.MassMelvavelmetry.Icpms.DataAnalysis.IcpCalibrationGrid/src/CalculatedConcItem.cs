/*
 * Holds a calculated concentration keyed by sample, compound and level IDs. The three IDs are
 * fixed at construction, and only the concentration can change afterwards. Equality and hashing
 * use only these keys, so items can be looked up in hashed collections by key.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class CalculatedConcItem
    {
        private short m_sampleID;
        private short m_compoundID;
        private short m_levelID;

        private object m_calculatedConc;

        internal CalculatedConcItem(short sampleID, short compoundID, short levelID)
        {
            m_sampleID = sampleID;
            m_compoundID = compoundID;
            m_levelID = levelID;
        }

        public short LevelID
        {
            get { return m_levelID; }
        }

        public short SampleID
        {
            get { return m_sampleID; }
        }

        public short CompoundID
        {
            get { return m_compoundID; }
        }

        public object CalculatedConc
        {
            get { return m_calculatedConc; }
            set { m_calculatedConc = value; }
        }

        /// <summary>
        /// The match uses only the three IDs, and CalculatedConc is ignored. Null or any other type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CalculatedConcItem)
            {
                CalculatedConcItem item = obj as CalculatedConcItem;
                return item.SampleID == m_sampleID && item.CompoundID == m_compoundID && item.LevelID == m_levelID;
            }
            return false;
        }

        /// <summary>
        /// For IDs 1, 2 and 3, 1&lt;&lt;16|2 gives 0x10002, and the next shift moves the sample
        /// bits past bit 31. The result is 0x20003: the compound ID in the upper half and the level
        /// ID in the lower half.
        /// </summary>
        public override int GetHashCode()
        {
            int sidHash = m_sampleID.GetHashCode() << 16;
            sidHash |= m_compoundID.GetHashCode();
            sidHash = ((sidHash << 16) | m_levelID.GetHashCode());
            return sidHash;
        }
    }
}
