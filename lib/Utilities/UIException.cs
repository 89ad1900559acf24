using System;
using System.Runtime.Serialization;

namespace Agilent.MassMelvavelmetry
{
    /// <summary>
    /// An error to be shown to the user as a message.
    /// </summary>
    [Serializable]
    public class UIException : Exception
    {
        public UIException()
        {
        }

        public UIException(string message)
            : base(message)
        {
        }

        public UIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UIException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
