/*
 * Names qualifier-peak columns; all except QualifierResponseRatio reuse strings from the Peak
 * class.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    public class PeakQualifier
    {
        private PeakQualifier()
        {

        }

        public static readonly string QualifierResponseRatio="QualifierResponseRatio";
        public static readonly string ManuallyIntegrated="ManuallyIntegrated";
        public static readonly string SignalToNoiseRatio="SignalToNoiseRatio";
        public static readonly string PeakID="PeakID";
    }
}
