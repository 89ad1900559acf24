using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// Tells that the ion peaks of a chromatogram peak are about to be found, and in how many
    /// steps (one per spectrum peak).
    /// </summary>
    public class DeconvolutionStartingEventArgs : EventArgs
    {
        private int stepCount;

        public DeconvolutionStartingEventArgs(int stepCount)
        {
            this.stepCount = stepCount;
        }

        public int StepCount
        {
            get { return stepCount; }
        }
    }

    /// <summary>
    /// Tells that one step of the ion peak search is done.
    /// </summary>
    public class DeconvolutionStepDoneEventArgs : EventArgs
    {
        private int step;
        private int stepCount;

        public DeconvolutionStepDoneEventArgs(int step, int stepCount)
        {
            this.step = step;
            this.stepCount = stepCount;
        }

        public int Step
        {
            get { return step; }
        }

        public int StepCount
        {
            get { return stepCount; }
        }
    }
}
