using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This exception occurs when a predictable issue occurs in the quant algorithm
    /// and entire quant should not be abandoned.
    /// </summary>
    [Serializable]
    public class RecoverableQuantitationException : ApplicationException
    {
        public RecoverableQuantitationException()
        {
        }

        public RecoverableQuantitationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException, so a caller reporting this as a warning
        /// can still show its cause.
        /// </summary>
        public RecoverableQuantitationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
