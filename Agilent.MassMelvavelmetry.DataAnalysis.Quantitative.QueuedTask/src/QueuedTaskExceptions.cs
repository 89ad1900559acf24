using System;
using System.Runtime.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// A queue or service failure whose message is shown to the user.
    /// </summary>
    [Serializable]
    public class QueuedTaskException : ApplicationException
    {
        public QueuedTaskException(string message) : base(message)
        {
        }

        protected QueuedTaskException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Thrown when the cancel event of a running task is signaled. It crosses from the task
    /// domain to the queue, which then marks the task file as canceled.
    /// </summary>
    [Serializable]
    public class CancelSignalDetectedException : ApplicationException
    {
        public CancelSignalDetectedException() : base(Properties.Resources.ExceptionMsg_Canceled)
        {
        }

        protected CancelSignalDetectedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
