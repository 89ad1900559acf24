using System;
using System.Runtime.Serialization;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse
{
    /// <summary>
    /// A command line that does not fit the switches of its target; the message tells the user why.
    /// </summary>
    [Serializable]
    public class CommandLineException : Exception
    {
        public CommandLineException(string message)
            : base(message)
        {
        }

        protected CommandLineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
