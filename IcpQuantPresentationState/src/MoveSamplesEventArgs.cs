using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Carries only the Shift key state at the time of the sample-move request.
    /// </summary>
    public class MoveSamplesEventArgs : EventArgs
    {
        private bool m_isShiftDown;
        
        public MoveSamplesEventArgs(bool isShiftDown)
        {
            m_isShiftDown = isShiftDown;
        }

        /// <summary>
        /// Gets the value indicates whether the shift button is pressed
        /// </summary>
        public bool IsShiftDown { get { return m_isShiftDown; }}
    }
}
