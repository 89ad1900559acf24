/*
 * Names three peak qualifier columns. ManuallyIntegrated and SignalToNoiseRatio share their
 * strings with Peak.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    public sealed class PeakQualifier
    {
        // Columns
        public const string QualifierResponseRatio = "QualifierResponseRatio";
        public const string ManuallyIntegrated = "ManuallyIntegrated";
        public const string SignalToNoiseRatio = "SignalToNoiseRatio";
        
        #region Construction/Finalization

        /// <summary>
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        private PeakQualifier()
        {
        }

        #endregion Construction/Finalization
    } // class PeakQualifier
}
