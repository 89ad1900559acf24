namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    using System;
    using System.Collections.Generic;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;

    /// <summary>
    /// MarshalByRefObject sink to be used between AppDomains that know <see cref="IQueuedTaskEventSink"/>. This sink object
    /// delegates all calls to another sink object of type <see cref="IQueuedTaskEventSink"/> via multiple sinks.
    /// Additional sinks can be added or removed during the life of this object. Changes on the list of sink objects are
    /// not thread safe, so it is up to the programmer to ensure thread serialization here.
    /// </summary>
    internal sealed class EventSinkBridge : MarshalByRefObject, IQueuedTaskEventSink
    {
        private List<IQueuedTaskEventSink> m_sinkList;

        /// <summary>Creates an instance of this bridge object.</summary>
        internal EventSinkBridge()
        {
            m_sinkList = new List<IQueuedTaskEventSink>();
        }

        /// <summary> Bridge objects' destructor. </summary>
        ~EventSinkBridge()
        {                                
        }

        /// <summary>
        /// Disposes the resources that are allocated by this object. Called by the object containing this object.
        /// </summary>
        internal void Dispose()
        {                       
        }

        /// <summary>
        /// Registers or removes a sink object to this sink object. This method should be called in a thread safe manner
        /// to ensure consistency on the object's status.
        /// </summary>
        /// <param name="sink">Sink object to be registered or removed to this sink</param>
        /// <param name="register">A flag indicating whether to register or remove <paramref name="sink"/>.</param>
        internal void EventSink(IQueuedTaskEventSink sink, bool register)
        {
            if (register)
            {
                // Duplicates are kept, so a sink registered twice is notified twice, in
                // registration order.
                m_sinkList.Add(sink);
            }
            else
            {
                // Removes only the first matching entry; removing a sink that is not registered is
                // ignored without error.
                m_sinkList.Remove(sink);
            }
        }

        #region IQueuedTaskEventSink Members

        void IQueuedTaskEventSink.OnTaskFinish(QueuedTaskInformation info, Exception e)
        {
            // Enumerating the list throws InvalidOperationException if a sink registers or removes
            // a sink from inside this callback. A sink that throws stops the remaining sinks from
            // being notified and passes the exception to the caller.
            foreach (IQueuedTaskEventSink sink in m_sinkList)
            {
                sink.OnTaskFinish(info, e);
            }
        }

        void IQueuedTaskEventSink.OnTaskStart(QueuedTaskInformation info)
        {
            // Same rules as OnTaskFinish: the list must not change during the loop, and one
            // throwing sink skips the rest.
            foreach (IQueuedTaskEventSink sink in m_sinkList)
            {
                sink.OnTaskStart(info);
            }
        }

        #endregion
    }
}
