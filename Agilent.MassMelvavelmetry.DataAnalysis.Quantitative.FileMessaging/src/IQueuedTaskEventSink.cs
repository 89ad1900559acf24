using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// <para>Defines a queued task event recipient.</para>
    /// </summary>
    public interface IQueuedTaskEventSink
    {
        /// <summary>
        /// <para>Handles task start events.</para>
        /// </summary>
        /// <param name="info">Task to handle the start event for.</param>
        void OnTaskStart(QueuedTaskInformation info);

        /// <summary>
        /// <para>Handles task completion events.</para>
        /// </summary>
        /// <param name="info">Task to handle the completion event for.</param>
        /// <param name="e">The exception which occurred during processing,
        /// or null if no exception occurred.</param>
        void OnTaskFinish(QueuedTaskInformation info, Exception e);
    }
}
