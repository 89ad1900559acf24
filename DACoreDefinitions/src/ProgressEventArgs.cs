using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// ProgressEventArgs 
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Immutable progress report; all fields are set only in the constructors.
        /// </summary>
        private ProgressStage m_stage;
        private string m_stageMessage;
        /// <summary>
        /// Stored as given; the shown code does not limit it to 0 to 100.
        /// </summary>
        private int m_percentComplete;
        private bool m_canCancelTask;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="stageMessage"></param>
        /// <param name="percentComplete"></param>
        /// <param name="canCancelTask"></param>
        public ProgressEventArgs(ProgressStage stage, string stageMessage, int percentComplete,
            bool canCancelTask)
        {
            this.m_percentComplete = percentComplete;
            this.m_stage = stage;
            this.m_stageMessage = stageMessage;
            this.m_canCancelTask = canCancelTask;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="stageMessage"></param>
        /// <param name="percentComplete"></param>
        public ProgressEventArgs(ProgressStage stage, string stageMessage, int percentComplete)
        {
            this.m_percentComplete = percentComplete;
            this.m_stage = stage;
            this.m_stageMessage = stageMessage;
            // Without an explicit flag the task is reported as cancellable.
            this.m_canCancelTask = true;
        }

        /// <summary>
        /// StageMessage  property
        /// </summary>
        /// <returns></returns>
        public string StageMessage
        {
            get
            {
                return this.m_stageMessage;
            }
        }

        /// <summary>
        /// ProgressStage  property
        /// </summary>
        /// <returns></returns>
        public ProgressStage ProgressStage
        {
            get
            {
                return this.m_stage;
            }
        }

        /// <summary>
        /// PercentComplete  property
        /// </summary>
        /// <returns></returns>
        public int PercentComplete
        {
            get
            {
                return this.m_percentComplete;
            }
        }

        /// <summary>
        /// CanCancelTask  property
        /// </summary>
        /// <returns></returns>
        public virtual bool CanCancelTask
        {
            get
            {
                return this.m_canCancelTask;
            }
        }

    }
}   // end namespace Agilent.MassMelvavelmetry.DataAnalysis
