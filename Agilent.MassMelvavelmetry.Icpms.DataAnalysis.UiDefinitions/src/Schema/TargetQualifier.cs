using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    /// <summary>
    /// 
    /// TargetQualifier ColumnName
    /// 
    /// Represents strongly named DataRow class.
    /// </summary>
    
    public class TargetQualifier
    {
        #region constructor

        /// <summary>
        /// Private, so the class cannot be created and only supplies column names of the qualifier
        /// table. BatchID, SampleID and CompoundID, together with QualifierID, identify a row and
        /// link it to its parent compound. QualifierMZ maps to the plain column "MZ", not to a name
        /// that matches the field, so searching for the string "QualifierMZ" will not find the
        /// column. Several of these names, such as PeakFilterThreshold and ThresholdNumberOfPeaks,
        /// are also spelled the same way in TargetCompound.
        /// </summary>
        private TargetQualifier() : base()
        {
        }

        #endregion
        #region Constants

        /// <summary>
        /// Variable to store Integration Parameters
        /// </summary>
        public static readonly string IntegrationParameters = "IntegrationParameters";

        /// <summary>
        /// MZExtractionWindow Filter Left field name.
        /// </summary>
        public static readonly string MZExtractionWindowFilterLeft = "MZExtractionWindowFilterLeft";

        /// <summary>
        /// MZExtraction Window Filter Right field name.
        /// </summary>
        public static readonly string MZExtractionWindowFilterRight = "MZExtractionWindowFilterRight";

        /// <summary>
        /// PeakFilter Threshold Value field name.
        /// </summary>
        public static readonly string PeakFilterThreshold = "PeakFilterThreshold";

        /// <summary>
        /// PeakFilter ThresholdValue field name.
        /// </summary>
        public static readonly string PeakFilterThresholdValue = "PeakFilterThresholdValue";

        /// <summary>
        /// Qualifier RangeMaximum field name.
        /// </summary>
        public static readonly string QualifierRangeMaximum = "QualifierRangeMaximum";

        /// <summary>
        /// Qualifier Range Minimum field name.
        /// </summary>
        public static readonly string QualifierRangeMinimum = "QualifierRangeMinimum";

        /// <summary>
        /// Relative Response field name.
        /// </summary>
        public static readonly string RelativeResponse = "RelativeResponse";

        /// <summary>
        /// Threshold Number Of Peaks field name.
        /// </summary>
        public static readonly string ThresholdNumberOfPeaks = "ThresholdNumberOfPeaks";

        /// <summary>
        /// Uncertainty field name.
        /// </summary>
        public static readonly string Uncertainty = "Uncertainty";

        /// <summary>
        /// Qualifier AreaSum field name.
        /// </summary>
        public static readonly string AreaSum = "AreaSum";

        /// <summary>
        /// UserDefined field name.
        /// </summary>
        public static readonly string UserDefined = "UserDefined";

        /// <summary>
        /// Batch ID field name.
        /// </summary>
        public static readonly string BatchID = "BatchID";

        /// <summary>
        /// Sample ID field name.
        /// </summary>
        public static readonly string SampleID = "SampleID";

        /// <summary>
        /// Compound ID field name.
        /// </summary>
        public static readonly string CompoundID = "CompoundID";

        /// <summary>
        /// Qualifier ID field name.
        /// </summary>
        public static readonly string QualifierID = "QualifierID";

        /// <summary>
        /// Qualifier M/Z field name.
        /// </summary>
        public static readonly string QualifierMZ = "MZ";

        /// <summary>
        /// Method Relative Response field name.
        /// </summary>
        public static readonly string MethodRelativeResponse = "MethodRelativeResponse";

        #endregion
    }
}
