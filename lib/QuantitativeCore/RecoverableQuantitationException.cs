using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This exception occurs when a predictable issue occurs in the quant algorithm
    /// and entire quant should not be abandoned. (The quant twin of the ICP class.)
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

        public RecoverableQuantitationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
