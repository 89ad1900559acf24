/*
 * Names the TargetQualifier table and its columns. Most of them reuse the exact strings of
 * TargetCompound columns: IntegrationParameters, MZ, the MZ extraction window names,
 * PeakFilterThreshold, PeakFilterThresholdValue, ThresholdNumberOfPeaks and UserDefined.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    public class TargetQualifier
    {
        public const string TableName = "TargetQualifier";

        // Columns
        public const string IntegrationParameters = "IntegrationParameters";
        public const string MZ = "MZ";
        public const string MZExtractionWindowFilterLeft = "MZExtractionWindowFilterLeft";
        public const string MZExtractionWindowFilterRight = "MZExtractionWindowFilterRight";
        public const string MZExtractionWindowUnits = "MZExtractionWindowUnits";
        public const string PeakFilterThreshold = "PeakFilterThreshold";
        public const string PeakFilterThresholdValue = "PeakFilterThresholdValue";
        public const string QualifierRangeMaximum = "QualifierRangeMaximum";
        public const string QualifierRangeMinimum = "QualifierRangeMinimum";
        /// <summary>
        /// RelativeResponse, Uncertainty and AreaSum have no same-named constant in the other
        /// classes here. TargetCompound.UncertaintyRelativeOrAbsolute is a different string.
        /// </summary>
        public const string RelativeResponse = "RelativeResponse";
        public const string ThresholdNumberOfPeaks = "ThresholdNumberOfPeaks";
        public const string Uncertainty = "Uncertainty";
        public const string AreaSum = "AreaSum";
        public const string UserDefined = "UserDefined";

        #region Construction/Finalization
        /// <summary>
        /// The public constructor creates instances that carry no state.
        /// </summary>
        public TargetQualifier()
        {
        }
        #endregion

    } // class TargetQualifier
}
