using System;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Event args for event MethodCompoundNavigateEventHandler.
    /// </summary>
    public class MethodCompoundNavigateEventArgs : EventArgs
    {
        /// <summary>
        /// Same three short ids as IntegCompoundNavigateEventArgs, but the properties are named
        /// BatchID, SampleID and CompoundID without the Integ prefix, so handlers cannot share code
        /// by property name.
        /// </summary>
        private short m_batchID;
        private short m_sampleID;
        private short m_compoundID;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="batchID">The batch id</param>
        /// <param name="sampleID">The sample id</param>
        /// <param name="compoundID">the compound id</param>
        public MethodCompoundNavigateEventArgs(short batchID, short sampleID, short compoundID)
        {
            // No validation; any short value, including zero or negatives, is stored and returned
            // unchanged.
            m_batchID = batchID;
            m_sampleID = sampleID;
            m_compoundID = compoundID;
        }

        /// <summary>
        /// The batch id.
        /// </summary>
        public short BatchID
        {
            get { return m_batchID; }
        }

        /// <summary>
        /// The sample id
        /// </summary>
        public short SampleID
        {
            get { return m_sampleID; }
        }

        /// <summary>
        /// The compound id.
        /// </summary>
        public short CompoundID
        {
            get { return m_compoundID; }
        }
    }

    /// <summary>
    /// Event args for event <see cref="EditMethodTaskModeChangedEventHandler"/>.
    /// </summary>
    public class EditMethodTaskModeChangeInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Holds only the new mode; the previous mode is not carried, so a handler needing it must
        /// track it itself.
        /// </summary>
        private MethodEditTaskMode m_task;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="task">The new method edit task mode</param>
        public EditMethodTaskModeChangeInfoEventArgs(MethodEditTaskMode task)
        {
            m_task = task;
        }

        /// <summary>
        /// New method edit task mode.
        /// </summary>
        public MethodEditTaskMode NewMethodEditTaskMode
        {
            get { return m_task; }
        }
    }
}
