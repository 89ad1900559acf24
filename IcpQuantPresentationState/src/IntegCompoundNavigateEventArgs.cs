using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Event args for event IntegCompoundNavigateEventHandler.
    /// </summary>
    public class IntegCompoundNavigateEventArgs : EventArgs
    {
        /// <summary>
        /// Ids are short, so callers holding int ids must narrow them; values outside -32768 to
        /// 32767 wrap or throw depending on checked context.
        /// </summary>
        private short m_batchID;
        private short m_sampleID;
        private short m_compoundID;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="batchID">The batch ID to use</param>
        /// <param name="sampleID">The sample ID to use</param>
        /// <param name="compoundID">The compound ID to use</param>
        public IntegCompoundNavigateEventArgs(short batchID, short sampleID, short compoundID)
        {
            // Ids are copied as given with no range check; zero or negative values pass through to
            // handlers unchanged.
            m_batchID = batchID;
            m_sampleID = sampleID;
            m_compoundID = compoundID;
        }

        /// <summary>
        /// Integration batch id
        /// </summary>
        public short IntegBatchID
        {
            get { return m_batchID; }
        }

        /// <summary>
        /// Integration sample id
        /// </summary>
        public short IntegSampleID
        {
            get { return m_sampleID; }
        }

        /// <summary>
        /// Integration batch compound id
        /// </summary>
        public short IntegCompoundID
        {
            get { return m_compoundID; }
        }
    }
}
