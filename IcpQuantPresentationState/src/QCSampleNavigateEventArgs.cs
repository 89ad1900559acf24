using System;
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Event args for event QCSampleNavigateEventHandler.
    /// </summary>
    public class QCSampleNavigateEventArgs : EventArgs
    {
        /// <summary>
        /// Group id and qc sample id are both short and stored unvalidated; the pair together
        /// identifies the target, so swapping arguments compiles but navigates elsewhere.
        /// </summary>
        private short m_groupID;
        private short m_qcSampleID;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="groupID">The group id</param>
        /// <param name="qcSampleID">The qc sample id</param>
        public QCSampleNavigateEventArgs(short groupID,short qcSampleID)
        {
            m_groupID = groupID;
            m_qcSampleID = qcSampleID;
        }

        /// <summary>
        /// The group id
        /// </summary>
        public short GroupID
        {
            get { return m_groupID; }
        }

        /// <summary>
        /// The qc sample id
        /// </summary>
        public short QCSampleID
        {
            get { return m_qcSampleID; }
        }
    }
}
