using System.Security;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// <para>Represents the operation status.</para>
    /// </summary>
    public enum QueuedTaskStatus
    {
        /// <summary>
        /// <para>Unknown, used for unrecognized queued tasks.</para>
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// <para>Waiting to be processed.</para>
        /// </summary>
        Waiting = 1,
        /// <summary>
        /// <para>Being processed.</para>
        /// </summary>
        Processing = 2,
        /// <summary>
        /// <para>Canceled.</para>
        /// </summary>
        Canceled = 3,
        /// <summary>
        /// <para>Done.</para>
        /// </summary>
        Done = 4,
        /// <summary>
        /// <para>Error.</para>
        /// </summary>
        Error = 5
    }

    /// <summary>
    /// <para>Represents the queued task priority.</para>
    /// </summary>
    /// <remarks>
    /// <para>Queued tasks are processed in the following order from highest to lowest: <see cref="PriorityEnum.Highest"/>,
    /// <see cref="PriorityEnum.VeryHigh"/>, <see cref="PriorityEnum.High"/>, <see cref="PriorityEnum.AboveNormal"/>,
    /// <see cref="PriorityEnum.Normal"/>, <see cref="PriorityEnum.Low"/>, <see cref="PriorityEnum.VeryLow"/>, and
    /// finally, <see cref="PriorityEnum.Lowest"/>.  Within each of the processing priority categories, tasks are
    /// processed in last-in, first-out order.</para>
    /// </remarks>
    public enum PriorityEnum
    {
        /// <summary>
        /// <para>Highest priority.</para>
        /// </summary>
        Highest = 0,
        /// <summary>
        /// <para>Very high priority.</para>
        /// </summary>
        VeryHigh = 1,
        /// <summary>
        /// <para>High priority.</para>
        /// </summary>
        High = 2,
        /// <summary>
        /// <para>Above normal priority.</para>
        /// </summary>
        AboveNormal = 3,
        /// <summary>
        /// <para>Normal priority.</para>
        /// </summary>
        Normal = 4,
        /// <summary>
        /// <para>Low priority.</para>
        /// </summary>
        Low = 5,
        /// <summary>
        /// <para>Very low priority.</para>
        /// </summary>
        VeryLow = 6,
        /// <summary>
        /// <para>Lowest priority.</para>
        /// </summary>
        Lowest = 7
    }
}
