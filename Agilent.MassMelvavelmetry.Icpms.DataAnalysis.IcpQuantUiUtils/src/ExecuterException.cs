/*
 * A serializable exception with no members of its own; each constructor passes its message, inner
 * exception or serialization data straight to Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [Serializable]
    public class ExecuterException : Exception
    {
        public ExecuterException()
            : base()
        {
        }

        public ExecuterException(string message)
            : base(message)
        {
        }

        public ExecuterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called during deserialization to restore the base Exception state.
        /// </summary>
        protected ExecuterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
