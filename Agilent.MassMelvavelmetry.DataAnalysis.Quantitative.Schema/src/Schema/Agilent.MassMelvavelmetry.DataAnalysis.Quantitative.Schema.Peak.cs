/*
 * Names the columns of the peak table as string constants, plus one relation name. No TableName
 * constant is defined here.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    public class Peak
    {
        // Columns
        public const string Area = "Area";
        public const string AreaCorrectionResponse = "AreaCorrectionResponse";
        public const string Accuracy = "Accuracy";
        public const string BaselineEnd = "BaselineEnd";
        public const string BaselineStandardDeviation = "BaselineStandardDeviation";
        public const string BaselineStart = "BaselineStart";
        public const string CalculatedConcentration = "CalculatedConcentration";
        public const string FinalConcentration = "FinalConcentration";
        public const string Height = "Height";
        public const string IntegrationEndTime = "IntegrationEndTime";
        public const string IntegrationStartTime = "IntegrationStartTime";
        /// <summary>
        /// IntegrationMetricDetail, IntegrationMetricQualityFlags and IntegrationQualityMetric
        /// differ mostly in word order, so use the constant rather than retyping the string.
        /// </summary>
        public const string IntegrationMetricDetail = "IntegrationMetricDetail";
        public const string IntegrationMetricQualityFlags = "IntegrationMetricQualityFlags";
        public const string IntegrationQualityMetric = "IntegrationQualityMetric";
        public const string ISTDConcentrationRatio = "ISTDConcentrationRatio";
        public const string ISTDRelativeResponseFactor = "ISTDRelativeResponseFactor";
        public const string ISTDResponseRatio = "ISTDResponseRatio";
        public const string MatrixSpikePercentRecovery = "MatrixSpikePercentRecovery";
        public const string MatrixSpikePercentDeviation = "MatrixSpikePercentDeviation";
        /// <summary>
        /// ManuallyIntegrated and SignalToNoiseRatio have the same text as the PeakQualifier
        /// constants, and RetentionTime matches TargetCompound. The table must therefore be known
        /// to tell those columns apart.
        /// </summary>
        public const string ManuallyIntegrated = "ManuallyIntegrated";
        public const string RelativeRetentionTime = "RelativeRetentionTime";
        public const string ResponseRatio = "ResponseRatio";
        public const string RetentionTime = "RetentionTime";
        public const string RetentionTimeDifference = "RetentionTimeDifference";
        public const string SelectedGroupRetentionTime = "SelectedGroupRetentionTime";
        public const string SelectedTargetRetentionTime = "SelectedTargetRetentionTime";
        public const string SignalToNoiseRatio = "SignalToNoiseRatio";
        public const string SurrogatePercentRecovery = "SurrogatePercentRecovery";
        public const string TargetResponse = "TargetResponse";
        public const string Width = "Width";

        /// <summary>
        /// The value is Relations.TargetCompoundISTDCompoundID and Relations.FKTargetCompoundPeak
        /// joined by an underscore. It is written out as a literal, so changing either Relations
        /// constant does not change this one.
        /// </summary>
        public const string RelationISTDCompoundPeak = "TargetCompound_ISTDCompoundID_FK_TargetCompound_Peak";

        #region Construction/Finalization

        /// <summary>
        /// The public constructor creates instances that carry no state.
        /// </summary>
        public Peak()
        {
        }

        #endregion Construction/Finalization
    } // class Peak
}
