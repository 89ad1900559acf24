using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Provides data for the ChromStepChange eventthat provides notification that an ChromStepChange has occurred
    /// </summary>
    public class ChromTuneStepChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Immutable after construction; handlers receive the mode and step as they were when the
        /// event was raised.
        /// </summary>
        private ChromTuneStepSampleMode m_mode;
        private int m_tuneStep;

        /// <summary>
        /// Constructor for ChromTuneStepChangeEvent class
        /// </summary>
        /// <param name="sampleMode"></param>
        /// <param name="tuneStep"></param>
        public ChromTuneStepChangeEventArgs(ChromTuneStepSampleMode sampleMode, int tuneStep)
        {
            m_mode = sampleMode;
            // The tune step is stored as given, with no range check.
            m_tuneStep = tuneStep;
        }

        /// <summary>
        /// Gets the current sample mode 
        /// </summary>
        public ChromTuneStepSampleMode SampleMode { get { return m_mode; } }

        /// <summary>
        /// Get the current tune step
        /// </summary>
        public int TuneStep { get { return m_tuneStep; } }
    }   
}
