/*
 * Names the TargetCompound table and its many columns as string constants for by-name access.
 * Every column value equals its member name, so a constant's symbol and its text read the same.
 * Several strings, such as BatchID, MZ, RetentionTime and the MZ extraction window names, match
 * constants in Batch, TargetQualifier or Peak. The table must therefore be known to tell those
 * columns apart.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    public sealed class TargetCompound
    {
        /// <summary>
        /// TableName equals the class name. The BatchID column below has the same text as
        /// Batch.BatchID.
        /// </summary>
        public const string TableName = "TargetCompound";

        // Columns
        public const string BatchID = "BatchID";
        public const string CompoundID = "CompoundID";
        public const string AccuracyLimitMultiplierLOQ = "AccuracyLimitMultiplierLOQ";
        public const string AccuracyMaximumPercentDeviation = "AccuracyMaximumPercentDeviation";
        public const string AreaCorrectionMZ = "AreaCorrectionMZ";
        public const string AverageRelativeRetentionTime = "AverageRelativeRetentionTime";
        public const string AverageResponseFactor = "AverageResponseFactor";
        public const string CollisionEnergy = "CollisionEnergy";
        public const string CompoundName = "CompoundName";
        public const string CompoundGroup = "CompoundGroup";
        public const string CompoundType = "CompoundType";
        /// <summary>
        /// The CurveFit prefix groups the fit type, origin, weight, limits and R2 columns.
        /// </summary>
        public const string CurveFit = "CurveFit";
        public const string CurveFitOrigin = "CurveFitOrigin";
        public const string CurveFitWeight = "CurveFitWeight";
        public const string CurveFitLimitHigh = "CurveFitLimitHigh";
        public const string CurveFitLimitLow = "CurveFitLimitLow";
        /// <summary>
        /// CurveFitMinimumR2 and CurveFitR2 differ only by the word Minimum, so pick the constant
        /// rather than a similar literal.
        /// </summary>
        public const string CurveFitMinimumR2 = "CurveFitMinimumR2";
        public const string CurveFitR2 = "CurveFitR2";
        public const string DilutionHighestConcentration = "DilutionHighestConcentration";
        public const string ExpectedConcentration = "ExpectedConcentration";
        public const string FragmentorVoltage = "FragmentorVoltage";
        public const string IonPolarity = "IonPolarity";
        public const string IonSource = "IonSource";
        public const string CASNumber = "CASNumber";
        public const string ISTDConcentration = "ISTDConcentration";
        public const string ISTDResponseLimitLow = "ISTDResponseLimitLow";
        public const string ISTDResponseLimitHigh = "ISTDResponseLimitHigh";
        /// <summary>
        /// LeftRetentionTimeDelta and RightRetentionTimeDelta are not adjacent. The right one sits
        /// next to RetentionTimeWindow, and RetentionTimeDeltaUnits is near the end, so the list is
        /// not strictly grouped.
        /// </summary>
        public const string LeftRetentionTimeDelta = "LeftRetentionTimeDelta";
        public const string LimitOfDetection = "LimitOfDetection";
        public const string LimitOfQuantitation = "LimitOfQuantitation";
        /// <summary>
        /// The four matrix limits differ only by the A or B letter and the High or Low suffix.
        /// </summary>
        public const string MatrixAConcentrationLimitHigh = "MatrixAConcentrationLimitHigh";
        public const string MatrixAConcentrationLimitLow = "MatrixAConcentrationLimitLow";
        public const string MatrixBConcentrationLimitHigh = "MatrixBConcentrationLimitHigh";
        public const string MatrixBConcentrationLimitLow = "MatrixBConcentrationLimitLow";
        /// <summary>
        /// Peak has MatrixSpikePercentRecovery and MatrixSpikePercentDeviation. The names here add
        /// Maximum or Minimum and are distinct strings.
        /// </summary>
        public const string MatrixSpikeConcentration = "MatrixSpikeConcentration";
        public const string MatrixSpikePercentRecoveryMaximum = "MatrixSpikePercentRecoveryMaximum";
        public const string MatrixSpikePercentRecoveryMinimum = "MatrixSpikePercentRecoveryMinimum";
        public const string MatrixSpikeMaximumPercentDeviation = "MatrixSpikeMaximumPercentDeviation";
        public const string MaximumPercentResidual = "MaximumPercentResidual";
        public const string MaximumBlankConcentration = "MaximumBlankConcentration";
        public const string MinimumSignalToNoiseRatio = "MinimumSignalToNoiseRatio";
        public const string MinimumAverageResponseFactor = "MinimumAverageResponseFactor";
        public const string Multiplier = "Multiplier";
        /// <summary>
        /// MZ and the three MZExtractionWindow names have the same text as the TargetQualifier
        /// constants.
        /// </summary>
        public const string MZ = "MZ";
        public const string MZExtractionWindowFilterLeft = "MZExtractionWindowFilterLeft";
        public const string MZExtractionWindowFilterRight = "MZExtractionWindowFilterRight";
        public const string MZExtractionWindowUnits = "MZExtractionWindowUnits";
        public const string MZScanRangeLow = "MZScanRangeLow";
        public const string MZScanRangeHigh = "MZScanRangeHigh";
        public const string NeutralLossGain = "NeutralLossGain";
        public const string NoiseStandardDeviationMultiplier = "NoiseStandardDeviationMultiplier";
        /// <summary>
        /// PeakFilterThresholdValue here and PeakFilterThreshold further down are separate columns,
        /// and TargetQualifier has the same pair.
        /// </summary>
        public const string PeakFilterThresholdValue = "PeakFilterThresholdValue";
        public const string QCMaximumDeviation = "QCMaximumDeviation";
        public const string QuantitateByHeight = "QuantitateByHeight";
        public const string RelativeResponseFactorMaximumPercentDeviation = "RelativeResponseFactorMaximumPercentDeviation";
        public const string RelativeRetentionTimeMaximumPercentDeviation = "RelativeRetentionTimeMaximumPercentDeviation";
        public const string ResponseCheckMinimum = "ResponseCheckMinimum";
        public const string ResponseFactorMaximumPercentDeviation = "ResponseFactorMaximumPercentDeviation";
        public const string QCMaximumPercentRSD = "QCMaximumPercentRSD";
        public const string RetentionTimeWindow = "RetentionTimeWindow";
        public const string RightRetentionTimeDelta = "RightRetentionTimeDelta";
        public const string RxUnlabeledIsotopicDilution = "RxUnlabeledIsotopicDilution";
        public const string RyLabeledIsotopicDilution = "RyLabeledIsotopicDilution";
        public const string SampleAmountLimitHigh = "SampleAmountLimitHigh";
        public const string SampleAmountLimitLow = "SampleAmountLimitLow";
        public const string SignalType = "SignalType";
        public const string SignalInstance = "SignalInstance";
        public const string SignalName = "SignalName";
        /// <summary>
        /// Peak has SurrogatePercentRecovery. The surrogate names here add Concentration limits or
        /// Maximum and Minimum, so none of them equals the Peak string.
        /// </summary>
        public const string SurrogateConcentration = "SurrogateConcentration";
        public const string SurrogateConcentrationLimitHigh = "SurrogateConcentrationLimitHigh";
        public const string SurrogateConcentrationLimitLow = "SurrogateConcentrationLimitLow";
        public const string SurrogatePercentRecoveryMaximum = "SurrogatePercentRecoveryMaximum";
        public const string SurrogatePercentRecoveryMinimum = "SurrogatePercentRecoveryMinimum";
        public const string TimeReferenceFlag = "TimeReferenceFlag";
        public const string Transition = "Transition";
        /// <summary>
        /// Same text as Peak.RetentionTime.
        /// </summary>
        public const string RetentionTime = "RetentionTime";
        public const string SelectedMZ = "SelectedMZ";
        public const string ISTDFlag = "ISTDFlag";
        /// <summary>
        /// Relations.TargetCompoundISTDCompoundID is TableName, an underscore and this value, and
        /// Peak.RelationISTDCompoundPeak extends it further. All three are separate literals, so
        /// renaming this one does not carry over to the others.
        /// </summary>
        public const string ISTDCompoundID = "ISTDCompoundID";
        public const string TimeSegment = "TimeSegment";
        public const string Signal = "Signal";
        public const string ScanType = "ScanType";
        public const string UserDefined = "UserDefined";
        public const string Integrator = "Integrator";
        /// <summary>
        /// IntegrationParameters, PeakFilterThreshold, ThresholdNumberOfPeaks and UserDefined above
        /// also appear with the same text in TargetQualifier.
        /// </summary>
        public const string IntegrationParameters = "IntegrationParameters";
        public const string PeakFilterThreshold = "PeakFilterThreshold";
        public const string ThresholdNumberOfPeaks = "ThresholdNumberOfPeaks";
        public const string DilutionPattern = "DilutionPattern";
        public const string AreaCorrectionFactor = "AreaCorrectionFactor";
        public const string PeakSelectionCriterion = "PeakSelectionCriterion";
        public const string QualifierRatioMethod = "QualifierRatioMethod";
        public const string ReferenceMSPathName = "ReferenceMSPathName";
        /// <summary>
        /// Units are kept in separate columns: MZExtractionWindowUnits above, plus
        /// RetentionTimeDeltaUnits, ConcentrationUnits and RetentionTimeWindowUnits here.
        /// </summary>
        public const string RetentionTimeDeltaUnits = "RetentionTimeDeltaUnits";
        public const string UncertaintyRelativeOrAbsolute = "UncertaintyRelativeOrAbsolute";
        public const string ConcentrationUnits = "ConcentrationUnits";
        public const string RetentionTimeWindowUnits = "RetentionTimeWindowUnits";
        public const string NoiseAlgorithmType = "NoiseAlgorithmType";
        /// <summary>
        /// Smoothing is followed by its two width columns, which differ only by Function or
        /// Gaussian.
        /// </summary>
        public const string Smoothing = "Smoothing";
        public const string SmoothingFunctionWidth = "SmoothingFunctionWidth";
        public const string SmoothingGaussianWidth = "SmoothingGaussianWidth";
        

        #region Construction/Finalization

        /// <summary>
        /// The public constructor creates instances that carry no state.
        /// </summary>
        public TargetCompound()
        {
        }

        #endregion Construction/Finalization
    } // class TargetCompound
}
