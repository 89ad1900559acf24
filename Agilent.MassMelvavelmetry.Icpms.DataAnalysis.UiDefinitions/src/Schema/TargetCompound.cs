using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    /// <summary> 
    /// Represents strongly named DataRow class.
    /// </summary>
    public class TargetCompound {
      /// <summary>
      /// Constructor
      /// </summary>
      public TargetCompound() {
      }
      
      /// <summary>
      ///	Constant TargetCompound table name.
      /// </summary>
      public static readonly string TargetCompoundTableName = SchemaConsts.TargetCompoundTableName;

      /// <summary>
      ///	Stability field name.
      /// </summary>
      public const string Stability = "Stability";


      /// <summary>
      ///	QualifierRatio field name.
      /// </summary>
      public const string QualifierRatio = "QualifierRatio";


      /// <summary>
      /// SampleID field name.
      /// </summary>
      public static readonly string SampleID = SchemaConsts.TargetCompoundSampleID;

      /// <summary>
      /// BatchID field name.
      /// </summary>
      public static readonly string BatchID = SchemaConsts.TargetCompoundBatchID;

      /// <summary>
      /// CompoundID field name.
      /// </summary>
      public static readonly string CompoundID = SchemaConsts.TargetCompoundCompoundID;

      /// <summary>
      /// Compound Name field Name
      /// </summary>
      public static readonly string CompoundName = SchemaConsts.TargetCompoundCompoundName;

      /// <summary>
      /// CompoundType field Name
      /// </summary>
      public static readonly string CompoundType = SchemaConsts.TargetCompoundCompoundType;

      /// <summary>
      /// CPSRSD field name.
      /// </summary>
      public const string CPSRSD = "CPSRSD";

      /// <summary>
      /// MZ field name.
      /// </summary>
      public static readonly string MZ = SchemaConsts.TargetCompoundMZ;

      /// <summary>
      /// ConcentrationRSD field name.
      /// </summary>
      public const string ConcentrationRSD = "ConcentrationRSD";

      /// <summary>
      /// Replicate field name.
      /// </summary>
      public const string Replicate = "Replicate";

      /// <summary>
      /// Area field name.
      /// </summary>
      public const string Area = "Area";

      /// <summary>
      /// RetentionTime field Name
      /// </summary>
      public static readonly string RetentionTime = SchemaConsts.TargetCompoundRetentionTime;

      /// <summary>
      /// Height field name.
      /// </summary>
      public const string Height = "Height";

      /// <summary>
      /// FinalAverageConcWrapper field name.
      /// </summary>
      public const string FinalAverageConcWrapper = "FinalAverageConcWrapper";

      /// <summary>
      /// SQFinalResultWrapper field name.
      /// </summary>
      public const string SQFinalResultWrapper = "SQFinalResultWrapper";

      /// <summary>
      /// SQBkgCPSWrapper field name.
      /// </summary>
      public const string SQBkgCPSWrapper = "SQBkgCPSWrapper";

      /// <summary>
      /// ISTDConcentration field Name
      /// </summary>
      public static readonly string ISTDConcentration = SchemaConsts.TargetCompoundISTDConcentration;

      /// <summary>
      /// ISTDRatio field name.
      /// </summary>
      public const string ISTDRatio = "ISTDRatio";

      /// <summary>
      /// CurveFitA field name.
      /// </summary>
      public const string CurveFitA = "CurveFitA";

      /// <summary>
      /// CurveFitB field name.
      /// </summary>
      public const string CurveFitB = "CurveFitB";

      /// <summary>
      /// CurveFitC field name.
      /// </summary>
      public const string CurveFitC = "CurveFitC";
     
      /// <summary>
      /// CurveFitR field name.
      /// </summary>
      public const string CurveFitR = "CurveFitR";

      /// <summary>
      /// ExpectedConcentration field Name
      /// </summary>
      public static readonly string ExpectedConcentration = SchemaConsts.TargetCompoundExpectedConcentration;

      /// <summary>
      /// LimitOfDetection field name.
      /// </summary>
      public const string LimitOfDetection = "LimitOfDetection";

      /// <summary>
      /// AccuracyMaximumPercentDeviation field Name
      /// </summary>
      public static readonly string AccuracyMaximumPercentDeviation = "AccuracyMaximumPercentDeviation";

      /// <summary>
      /// AreaCorrectionMZ field Name
      /// </summary>
      public static readonly string AreaCorrectionMZ = "AreaCorrectionMZ";

      /// <summary>
      /// AverageRelativeRetentionTime field Name
      /// </summary>
      public static readonly string AverageRelativeRetentionTime = "AverageRelativeRetentionTime";

      /// <summary>
      /// AverageResponseFactor field Name
      /// </summary>
      public static readonly string AverageResponseFactor = "AverageResponseFactor";

      /// <summary>
      /// CollisionEnergy field Name
      /// </summary>
      public static readonly string CollisionEnergy = "CollisionEnergy";

      /// <summary>
      /// CurveFitLimitHigh field Name
      /// </summary>
      public static readonly string CurveFitLimitHigh = "CurveFitLimitHigh";

      /// <summary>
      /// CurveFitLimitLow field Name
      /// </summary>
      public static readonly string CurveFitLimitLow = "CurveFitLimitLow";

      /// <summary>
      /// CurveFitMinimumR2 field Name
      /// </summary>
      public static readonly string CurveFitMinimumR2 = "CurveFitMinimumR2";

      /// <summary>
      /// CurveFitR2 field Name
      /// </summary>
      public static readonly string CurveFitR2 = "CurveFitR2";

      /// <summary>
      /// CurveFitBEC field Name
      /// </summary>
      public const string CurveFitBEC = "CurveFitBEC";

      /// <summary>
      /// DilutionHighestConcentration field Name
      /// </summary>
      public static readonly string DilutionHighestConcentration = "DilutionHighestConcentration";

      /// <summary>
      /// FragmentorVoltage field Name
      /// </summary>
      public static readonly string FragmentorVoltage = "FragmentorVoltage";

      /// <summary>
      /// IonPolarity field Name
      /// </summary>
      public static readonly string IonPolarity = "IonPolarity";

      /// <summary>
      /// IonSource field Name
      /// </summary>
      public static readonly string IonSource = "IonSource";

      /// <summary>
      /// ISTDResponseLimitLow field Name
      /// </summary>
      public static readonly string ISTDResponseLimitLow = "ISTDResponseLimitLow";

      /// <summary>
      /// ISTDResponseLimitHigh field Name
      /// </summary>
      public static readonly string ISTDResponseLimitHigh = "ISTDResponseLimitHigh";

      /// <summary>
      /// LeftRetentionTimeDelta field Name
      /// </summary>
      public static readonly string LeftRetentionTimeDelta = "LeftRetentionTimeDelta";

      /// <summary>
      /// LimitOfQuantitation field Name
      /// </summary>
      public static readonly string LimitOfQuantitation = "LimitOfQuantitation";

      /// <summary>
      /// MatrixAConcentrationLimitHigh field Name
      /// </summary>
      public static readonly string MatrixAConcentrationLimitHigh = "MatrixAConcentrationLimitHigh";

      /// <summary>
      /// MatrixAConcentrationLimitLow field Name
      /// </summary>
      public static readonly string MatrixAConcentrationLimitLow = "MatrixAConcentrationLimitLow";

      /// <summary>
      /// MatrixBConcentrationLimitHigh field Name
      /// </summary>
      public static readonly string MatrixBConcentrationLimitHigh = "MatrixBConcentrationLimitHigh";

      /// <summary>
      /// MatrixBConcentrationLimitLow field Name
      /// </summary>
      public static readonly string MatrixBConcentrationLimitLow = "MatrixBConcentrationLimitLow";

      /// <summary>
      /// MatrixSpikeConcentration field Name
      /// </summary>
      public static readonly string MatrixSpikeConcentration = "MatrixSpikeConcentration";

      /// <summary>
      /// MatrixSpikePercentRecoveryMaximum field Name
      /// </summary>
      public static readonly string MatrixSpikePercentRecoveryMaximum = "MatrixSpikePercentRecoveryMaximum";

      /// <summary>
      /// MatrixSpikePercentRecoveryMinimum field Name
      /// </summary>
      public static readonly string MatrixSpikePercentRecoveryMinimum = "MatrixSpikePercentRecoveryMinimum";

      /// <summary>
      /// MatrixSpikeMaximumPercentDeviation field Name
      /// </summary>
      public static readonly string MatrixSpikeMaximumPercentDeviation = "MatrixSpikeMaximumPercentDeviation";

      /// <summary>
      /// MaximumPercentResidual field Name
      /// </summary>
      public static readonly string MaximumPercentResidual = "MaximumPercentResidual";

      /// <summary>
      /// MaximumBlankConcentration field Name
      /// </summary>
      public static readonly string MaximumBlankConcentration = "MaximumBlankConcentration";

      /// <summary>
      /// MinimumSignalToNoiseRatio field Name
      /// </summary>
      public static readonly string MinimumSignalToNoiseRatio = "MinimumSignalToNoiseRatio";

      /// <summary>
      /// MinimumAverageResponseFactor field Name
      /// </summary>
      public static readonly string MinimumAverageResponseFactor = "MinimumAverageResponseFactor";

      /// <summary>
      /// Multiplier field Name
      /// </summary>
      public static readonly string Multiplier = "Multiplier";

      /// <summary>
      /// MZExtractionWindowFilterLeft field Name
      /// </summary>
      public static readonly string MZExtractionWindowFilterLeft = "MZExtractionWindowFilterLeft";

      /// <summary>
      /// MZExtractionWindowFilterRight field Name
      /// </summary>
      public static readonly string MZExtractionWindowFilterRight = "MZExtractionWindowFilterRight";

      /// <summary>
      /// MZScanRangeLow field Name
      /// </summary>
      public static readonly string MZScanRangeLow = "MZScanRangeLow";

      /// <summary>
      /// MZScanRangeHigh field Name
      /// </summary>
      public static readonly string MZScanRangeHigh = "MZScanRangeHigh";

      /// <summary>
      /// NeutralLossGain field Name
      /// </summary>
      public static readonly string NeutralLossGain = "NeutralLossGain";

      /// <summary>
      /// NoiseStandardDeviationMultiplier field Name
      /// </summary>
      public static readonly string NoiseStandardDeviationMultiplier = "NoiseStandardDeviationMultiplier";

      /// <summary>
      /// PeakFilterThresholdValue field Name
      /// </summary>
      public static readonly string PeakFilterThresholdValue = "PeakFilterThresholdValue";

      /// <summary>
      /// QCMaximumDeviation field Name
      /// </summary>
      public static readonly string QCMaximumDeviation = "QCMaximumDeviation";

      /// <summary>
      /// QuantitateByHeight field Name
      /// </summary>
      public static readonly string QuantitateByHeight = "QuantitateByHeight";

      /// <summary>
      /// RelativeResponseFactorMaximumPercentDeviation field Name
      /// </summary>
      public static readonly string RelativeResponseFactorMaximumPercentDeviation = "RelativeResponseFactorMaximumPercentDeviation";

      /// <summary>
      /// RelativeRetentionTimeMaximumPercentDeviation field Name
      /// </summary>
      public static readonly string RelativeRetentionTimeMaximumPercentDeviation = "RelativeRetentionTimeMaximumPercentDeviation";

      /// <summary>
      /// ResponseCheckMinimum field Name
      /// </summary>
      public static readonly string ResponseCheckMinimum = "ResponseCheckMinimum";

      /// <summary>
      /// ResponseFactorMaximumPercentDeviation field Name
      /// </summary>
      public static readonly string ResponseFactorMaximumPercentDeviation = "ResponseFactorMaximumPercentDeviation";

      /// <summary>
      /// QCMaximumPercentRSD field Name
      /// </summary>
      public static readonly string QCMaximumPercentRSD = "QCMaximumPercentRSD";

      /// <summary>
      /// RetentionTimeWindow field Name
      /// </summary>
      public static readonly string RetentionTimeWindow = "RetentionTimeWindow";

      /// <summary>
      /// RightRetentionTimeDelta field Name
      /// </summary>
      public static readonly string RightRetentionTimeDelta = "RightRetentionTimeDelta";

      /// <summary>
      /// RxUnlabeledIsotopicDilution field Name
      /// </summary>
      public static readonly string RxUnlabeledIsotopicDilution = "RxUnlabeledIsotopicDilution";

      /// <summary>
      /// RyLabeledIsotopicDilution field Name
      /// </summary>
      public static readonly string RyLabeledIsotopicDilution = "RyLabeledIsotopicDilution";

      /// <summary>
      /// SampleAmountLimitHigh field Name
      /// </summary>
      public static readonly string SampleAmountLimitHigh = "SampleAmountLimitHigh";

      /// <summary>
      /// SampleAmountLimitLow field Name
      /// </summary>
      public static readonly string SampleAmountLimitLow = "SampleAmountLimitLow";

      /// <summary>
      /// SurrogateConcentration field Name
      /// </summary>
      public static readonly string SurrogateConcentration = "SurrogateConcentration";

      /// <summary>
      /// SurrogateConcentrationLimitHigh field Name
      /// </summary>
      public static readonly string SurrogateConcentrationLimitHigh = "SurrogateConcentrationLimitHigh";

      /// <summary>
      /// SurrogateConcentrationLimitLow field Name
      /// </summary>
      public static readonly string SurrogateConcentrationLimitLow = "SurrogateConcentrationLimitLow";

      /// <summary>
      /// SurrogatePercentRecoveryMaximum field Name
      /// </summary>
      public static readonly string SurrogatePercentRecoveryMaximum = "SurrogatePercentRecoveryMaximum";

      /// <summary>
      /// SurrogatePercentRecoveryMinimum field Name
      /// </summary>
      public static readonly string SurrogatePercentRecoveryMinimum = "SurrogatePercentRecoveryMinimum";

      /// <summary>
      /// TimeReferenceFlag field Name
      /// </summary>
      public static readonly string TimeReferenceFlag = "TimeReferenceFlag";

      /// <summary>
      /// SelectedMZ field Name
      /// </summary>
      public static readonly string SelectedMZ = "SelectedMZ";

      /// <summary>
      /// ISTDFlag field Name
      /// </summary>
      public static readonly string ISTDFlag = "ISTDFlag";

      /// <summary>
      /// SQISTDFlag field Name
      /// </summary>
      public static readonly string SQISTDFlag = "SQISTDFlag";

      /// <summary>
      /// ISTDCompoundID field Name
      /// </summary>
      public static readonly string ISTDCompoundID = "ISTDCompoundID";
      
      /// <summary>
      /// TimeSegment field Name
      /// </summary>
      public static readonly string TimeSegment = "TimeSegment";

      /// <summary>
      /// Signal field Name
      /// </summary>
      public static readonly string Signal = "Signal";

      /// <summary>
      /// ScanType field Name
      /// </summary>
      public static readonly string ScanType = "ScanType";

      /// <summary>
      /// UserDefined field Name
      /// </summary>
      public static readonly string UserDefined = "UserDefined";

      /// <summary>
      /// Integrator field Name
      /// </summary>
      public static readonly string Integrator = "Integrator";

      /// <summary>
      /// IntegrationParameters field Name
      /// </summary>
      public static readonly string IntegrationParameters = "IntegrationParameters";

      /// <summary>
      /// PeakFilterThreshold field Name
      /// </summary>
      public static readonly string PeakFilterThreshold = "PeakFilterThreshold";

      /// <summary>
      /// ThresholdNumberOfPeaks field Name
      /// </summary>
      public static readonly string ThresholdNumberOfPeaks = "ThresholdNumberOfPeaks";

      /// <summary>
      /// DilutionPattern field Name
      /// </summary>
      public static readonly string DilutionPattern = "DilutionPattern";

      /// <summary>
      /// AreaCorrectionFactor field Name
      /// </summary>
      public static readonly string AreaCorrectionFactor = "AreaCorrectionFactor";

      /// <summary>
      /// PeakSelectionCriterion field Name
      /// </summary>
      public static readonly string PeakSelectionCriterion = "PeakSelectionCriterion";

      /// <summary>
      /// QualifierRatioMethod field Name
      /// </summary>
      public static readonly string QualifierRatioMethod = "QualifierRatioMethod";

      /// <summary>
      /// ReferenceMSPathName field Name
      /// </summary>
      public static readonly string ReferenceMSPathName = "ReferenceMSPathName";

      /// <summary>
      /// RetentionTimeDeltaUnits field Name
      /// </summary>
      public static readonly string RetentionTimeDeltaUnits = "RetentionTimeDeltaUnits";

      /// <summary>
      /// UncertaintyRelativeOrAbsolute field Name
      /// </summary>
      public static readonly string UncertaintyRelativeOrAbsolute = "UncertaintyRelativeOrAbsolute";

      /// <summary>
      /// ConcentrationUnits field Name
      /// </summary>
      public static readonly string ConcentrationUnits = "ConcentrationUnits";

      /// <summary>
      /// RetentionTimeWindowUnits field Name
      /// </summary>
      public static readonly string RetentionTimeWindowUnits = "RetentionTimeWindowUnits";

      /// <summary>
      /// NoiseAlgorithmType field Name
      /// </summary>
      public static readonly string NoiseAlgorithmType = "NoiseAlgorithmType";

      /// <summary>
      /// PrimaryHitPeakID field Name
      /// </summary>
      public static readonly string PrimaryHitPeakID = "PrimaryHitPeakID";

      /// <summary>
      /// OutlierMinimumConc field Name
      /// </summary>
      public static readonly string OutlierMinimumConc = "OutlierMinimumConc";

      /// <summary>
      /// ElementFullName field Name
      /// </summary>
      public static readonly string ElementFullName = "ElementFullName";

      /// <summary>
      /// CurveFitFormulaX field Name
      /// </summary>
      public static readonly string CurveFitFormulaX = "CurveFitFormulaX";

      /// <summary>
      /// CurveFitWeightStatus field Name
      /// </summary>
      public static readonly string CurveFitWeightStatus = "CurveFitWeightStatus";

      /// <summary>
      /// MinimumConcentrationToReport field Name
      /// </summary>
      public static readonly string MinimumConcentrationToReport = "MinimumConcentrationToReport";

      /// <summary>
      /// MinimumCurveFitR field Name
      /// </summary>
      public static readonly string MinimumCurveFitR = "MinimumCurveFitR";

      /// <summary>
      /// OutlierMinimumCurveFitR field Name
      /// </summary>
      public static readonly string OutlierMinimumCurveFitR = "OutlierMinimumCurveFitR";

      /// <summary>
      /// MaximumCountRSD field Name
      /// </summary>
      public static readonly string MaximumCountRSD = "MaximumCountRSD";

      /// <summary>
      /// OutlierMaximumCountRSD field Name
      /// </summary>
      public static readonly string OutlierMaximumCountRSD = "OutlierMaximumCountRSD";

      /// <summary>
      /// MinimumCalibConc field Name
      /// </summary>
      public static readonly string MinimumCalibConc = "MinimumCalibConc";

      /// <summary>
      /// OutlierMinimumCalibConc field Name
      /// </summary>
      public static readonly string OutlierMinimumCalibConc = "OutlierMinimumCalibConc";

      /// <summary>
      /// MaximumCalibConc field Name
      /// </summary>
      public static readonly string MaximumCalibConc = "MaximumCalibConc";

      /// <summary>
      /// OutlierMaximumCalibConc field Name
      /// </summary>
      public static readonly string OutlierMaximumCalibConc = "OutlierMaximumCalibConc";

      /// <summary>
      /// ISTDRecoveryPercent field Name
      /// </summary>
      public static readonly string ISTDRecoveryPercent = "ISTDRecoveryPercent";

      /// <summary>
      /// MinimumISTDRecoveryPercent field Name
      /// </summary>
      public static readonly string MinimumISTDRecoveryPercent = "MinimumISTDRecoveryPercent";

      /// <summary>
      /// OutlierMinimumISTDRecoveryPercent field Name
      /// </summary>
      public static readonly string OutlierMinimumISTDRecoveryPercent = "OutlierMinimumISTDRecoveryPercent";

      /// <summary>
      /// MaximumISTDRecoveryPercent field Name
      /// </summary>
      public static readonly string MaximumISTDRecoveryPercent = "MaximumISTDRecoveryPercent";

      /// <summary>
      /// OutlierMaximumISTDRecovery field Name
      /// </summary>
      public static readonly string OutlierMaximumISTDRecoveryPercent = "OutlierMaximumISTDRecovery";

      /// <summary>
      /// CurveFitUnit field Name
      /// </summary>
      public static readonly string CurveFitUnit = "CurveFitUnit";

      /// <summary>
      /// CurveFitDetectionLimit field Name
      /// </summary>
      public static readonly string CurveFitDetectionLimit = "CurveFitDetectionLimit";

      /// <summary>
      /// CurveFitMassInterpolationFit field Name
      /// </summary>
      public static readonly string CurveFitMassInterpolationFit = "CurveFitMassInterpolationFit";

      /// <summary>
      /// SQElementNameandAtomicNumber field Name
      /// </summary>
      public static readonly string SQElementNameandAtomicNumber = "SQElementNameandAtomicNumber";

      /// <summary>
      /// SQFactorCorrectionParameters field Name
      /// </summary>
      public static readonly string SQFactorCorrectionParameters = "SQFactorCorrectionParameters";

      /// <summary>
      /// SQISTDCorrectionParameters field Name
      /// </summary>
      public static readonly string SQISTDCorrectionParameters = "SQISTDCorrectionParameters";

      /// <summary>
      /// SQISTDCorrectionMethod field Name
      /// </summary>
      public static readonly string SQISTDCorrectionMethod = "SQISTDCorrectionMethod";

      /// <summary>
      /// SQMinimumCPSToReport field Name
      /// </summary>
      public static readonly string SQMinimumCPSToReport = "SQMinimumCPSToReport";

      /// <summary>
      /// IDUsedFlag field Name
      /// </summary>
      public static readonly string IDUsedFlag = "IDUsedFlag";

      /// <summary>
      /// IDPartnerMass field Name
      /// </summary>
      public static readonly string IDPartnerMass = "IDPartnerMass";

      /// <summary>
      /// IDMassBiasFactor field Name
      /// </summary>
      public static readonly string IDMassBiasFactor = "IDMassBiasFactor";

      /// <summary>
      /// IDIsotopeAbundanceInStandard field Name
      /// </summary>
      public static readonly string IDIsotopeAbundanceInStandard = "IDIsotopeAbundanceInStandard";

      /// <summary>
      /// IDIsotopeAbundanceInSpike field Name
      /// </summary>
      public static readonly string IDIsotopeAbundanceInSpike = "IDIsotopeAbundanceInSpike";

      /// <summary>
      /// IDStandardWeightOrVolume field Name
      /// </summary>
      public static readonly string IDStandardWeightOrVolume = "IDStandardWeightOrVolume";

      /// <summary>
      /// IDSpikeWeightOrVolume field Name
      /// </summary>
      public static readonly string IDSpikeWeightOrVolume = "IDSpikeWeightOrVolume";

      /// <summary>
      /// IDStandardUnit field Name
      /// </summary>
      public static readonly string IDStandardUnit = "IDStandardUnit";

      /// <summary>
      /// IDSpikeUnit field Name
      /// </summary>
      public static readonly string IDSpikeUnit = "IDSpikeUnit";

      /// <summary>
      /// IDPeakName field Name
      /// </summary>
      public static readonly string IDPeakName = "IDPeakName";

      /// <summary>
      /// QC1ExpectedValue field Name
      /// </summary>
      public static readonly string QC1ExpectedValue = "QC1ExpectedValue";

      /// <summary>
      /// QC1LowerLimit field Name
      /// </summary>
      public static readonly string QC1LowerLimit = "QC1LowerLimit";

      /// <summary>
      /// QC1UpperLimit field Name
      /// </summary>
      public static readonly string QC1UpperLimit = "QC1UpperLimit";

      /// <summary>
      /// QC2ExpectedValue field Name
      /// </summary>
      public static readonly string QC2ExpectedValue = "QC2ExpectedValue";

      /// <summary>
      /// QC2LowerLimit field Name
      /// </summary>
      public static readonly string QC2LowerLimit = "QC2LowerLimit";

      /// <summary>
      /// QC2UpperLimit field Name
      /// </summary>
      public static readonly string QC2UpperLimit = "QC2UpperLimit";

      /// <summary>
      /// QC3ExpectedValue field Name
      /// </summary>
      public static readonly string QC3ExpectedValue = "QC3ExpectedValue";

      /// <summary>
      /// QC3LowerLimit field Name
      /// </summary>
      public static readonly string QC3LowerLimit = "QC3LowerLimit";

      /// <summary>
      /// QC3UpperLimit field Name
      /// </summary>
      public static readonly string QC3UpperLimit = "QC3UpperLimit";

      /// <summary>
      /// QC4ExpectedValue field Name
      /// </summary>
      public static readonly string QC4ExpectedValue = "QC4ExpectedValue";

      /// <summary>
      /// QC4LowerLimit field Name
      /// </summary>
      public static readonly string QC4LowerLimit = "QC4LowerLimit";

      /// <summary>
      /// QC4UpperLimit field Name
      /// </summary>
      public static readonly string QC4UpperLimit = "QC4UpperLimit";

      /// <summary>
      /// ISTDExpectedValue field Name
      /// </summary>
      public static readonly string ISTDExpectedValue = "ISTDExpectedValue";

      /// <summary>
      /// ISTDLowerLimit field Name
      /// </summary>
      public static readonly string ISTDLowerLimit = "ISTDLowerLimit";

      /// <summary>
      /// ISTDUpperLimit field Name
      /// </summary>
      public static readonly string ISTDUpperLimit = "ISTDUpperLimit";

      /// <summary>
      /// TuneStep field Name
      /// </summary>
      public static readonly string TuneStep = "TuneStep";

      /// <summary>
      /// AverageConcentration field Name
      /// </summary>
      public static readonly string AverageConcentration = "AverageConcentration";

      /// <summary>
      /// IntegrationTime field Name
      /// </summary>
      public static readonly string IntegrationTime = "IntegrationTime";

      /// <summary>
      /// CalculatedConcentration field Name
      /// </summary>
      public static readonly string CalculatedConcentration = "CalculatedConcentration";

      /// <summary>
      /// CPSSD field Name
      /// </summary>
      public static readonly string CPSSD = "CPSSD";

      /// <summary>
      /// FQUsedFlag field Name
      /// </summary>
      public static readonly string FQUsedFlag = "FQUsedFlag";

      /// <summary>
      /// ISTDMZ field Name
      /// </summary>
      public static readonly string ISTDMZ = "ISTDMZ";

      /// <summary>
      /// ChildISTDMZ field Name
      /// </summary>
      public static readonly string ChildISTDMZ = "ChildISTDMZ";

      /// <summary>
      /// CalculatedConcentrationSD field Name
      /// </summary>
      public static readonly string CalculatedConcentrationSD = "CalculatedConcentrationSD";

      /// <summary>
      /// CalStabilityCheckLevel field Name
      /// </summary>
      public static readonly string CalStabilityCheckLevel = "CalStabilityCheckLevel";

      /// <summary>
      /// CurveFit field Name
      /// </summary>
      public static readonly string CurveFit = "CurveFit";

      /// <summary>
      /// CurveFitOrigin field Name
      /// </summary>
      public static readonly string CurveFitOrigin = "CurveFitOrigin";

      /// <summary>
      /// CurveFitWeight field Name
      /// </summary>
      public static readonly string CurveFitWeight = "CurveFitWeight";

      /// <summary>
      /// FinalAverageConcentration field Name
      /// </summary>
      public static readonly string FinalAverageConcentration = "FinalAverageConcentration";

      /// <summary>
      /// VISFlag field Name
      /// </summary>
      public static readonly string VISFlag = "VISFlag";

      /// <summary>
      /// QualifierFlag field Name
      /// </summary>
      public static readonly string QualifierFlag = "QualifierFlag";

      /// <summary>
      /// MaximumCalStabilityCheck field Name
      /// </summary>
      public static readonly string MaximumCalStabilityCheck = "MaximumCalStabilityCheck";

      /// <summary>
      /// MinimumCalStabilityCheck field Name
      /// </summary>
      public static readonly string MinimumCalStabilityCheck = "MinimumCalStabilityCheck";

      /// <summary>
      /// QCFilterCriteriaMeasuredValue field Name
      /// </summary>
      public static readonly string QCFilterCriteriaMeasuredValue = "QCFilterCriteriaMeasuredValue";

      /// <summary>
      /// QCFilterCriteriaExpectedValue field Name
      /// </summary>
      public static readonly string QCFilterCriteriaExpectedValue = "QCFilterCriteriaExpectedValue";

      /// <summary>
      /// QCFilterCriteriaLowerLimit field Name
      /// </summary>
      public static readonly string QCFilterCriteriaLowerLimit = "QCFilterCriteriaLowerLimit";

      /// <summary>
      /// QCFilterCriteriaUpperLimit field Name
      /// </summary>
      public static readonly string QCFilterCriteriaUpperLimit = "QCFilterCriteriaUpperLimit";

      /// <summary>
      /// QCMainCriteriaMeasuredValue field Name
      /// </summary>
      public static readonly string QCMainCriteriaMeasuredValue = "QCMainCriteriaMeasuredValue";

      /// <summary>
      /// QCMainCriteriaExpectedValue field Name
      /// </summary>
      public static readonly string QCMainCriteriaExpectedValue = "QCMainCriteriaExpectedValue";

      /// <summary>
      /// IDSampleWeightOrVolume field Name
      /// </summary>
      public static readonly string IDSampleWeightOrVolume = "IDSampleWeightOrVolume";

      /// <summary>
      /// MaximumBlankConcCheck field Name
      /// </summary>
      public static readonly string MaximumBlankConcCheck = "MaximumBlankConcCheck";

      /// <summary>
      /// QCMainCriteriaLowerError1Limit field Name
      /// </summary>
      public static readonly string QCMainCriteriaLowerError1Limit = "QCMainCriteriaLowerError1Limit";

      /// <summary>
      /// QCMainCriteriaUpperError1Limit field Name
      /// </summary>
      public static readonly string QCMainCriteriaUpperError1Limit = "QCMainCriteriaUpperError1Limit";

      /// <summary>
      /// QCMainCriteriaLowerError2Limit field Name
      /// </summary>
      public static readonly string QCMainCriteriaLowerError2Limit = "QCMainCriteriaLowerError2Limit";

      /// <summary>
      /// QCMainCriteriaUpperError2Limit field Name
      /// </summary>
      public static readonly string QCMainCriteriaUpperError2Limit = "QCMainCriteriaUpperError2Limit";

      /// <summary>
      /// QCFilterCriteriaErrorFlag field Name
      /// </summary>
      public static readonly string QCFilterCriteriaErrorFlag = "QCFilterCriteriaErrorFlag";

      /// <summary>
      /// QCMainCriteriaErrorFlag field Name
      /// </summary>
      public static readonly string QCMainCriteriaErrorFlag = "QCMainCriteriaErrorFlag";

      /// <summary>
      /// BlankConcCheckLevel field Name
      /// </summary>
      public static readonly string BlankConcCheckLevel = "BlankConcCheckLevel";

      /// <summary>
      /// QCTotalErrorFlag field Name
      /// </summary>
      public static readonly string QCTotalErrorFlag = "QCTotalErrorFlag";

      /// <summary>
      /// SQFinalResult field Name
      /// </summary>
      public static readonly string SQFinalResult = "SQFinalResult";

      /// <summary>
      /// SQAtomicNumber field Name
      /// </summary>
      public static readonly string SQAtomicNumber = "SQAtomicNumber";

      /// <summary>
      /// SQFactor field Name
      /// </summary>
      public static readonly string SQFactor = "SQFactor";

      /// <summary>
      /// SQUsedFlag field Name
      /// </summary>
      public static readonly string SQUsedFlag = "SQUsedFlag";

      /// <summary>
      /// SQResult field Name
      /// </summary>
      public static readonly string SQResult = "SQResult";

      /// <summary>
      /// SQResultUnit field Name
      /// </summary>
      public static readonly string SQResultUnit = "SQResultUnit";

      /// <summary>
      /// SQCPS field Name
      /// </summary>
      public static readonly string SQCPS = "SQCPS";

      /// <summary>
      /// SQBkgCPS field Name
      /// </summary>
      public static readonly string SQBkgCPS = "SQBkgCPS";

      /// <summary>
      /// SQOutlierBackground field Name
      /// </summary>
      public static readonly string SQOutlierBackground = "SQOutlierBackground";

      /// <summary>
      /// SQOutlierDimer field Name
      /// </summary>
      public static readonly string SQOutlierDimer = "SQOutlierDimer";

      /// <summary>
      /// SQOutlierDoublyChargedIon field Name
      /// </summary>
      public static readonly string SQOutlierDoublyChargedIon = "SQOutlierDoublyChargedIon";

      /// <summary>
      /// SQOutlierHydride field Name
      /// </summary>
      public static readonly string SQOutlierHydride = "SQOutlierHydride";

      /// <summary>
      /// SQOutlierIsotope field Name
      /// </summary>
      public static readonly string SQOutlierIsotope = "SQOutlierIsotope";

      /// <summary>
      /// SQOutlierOxide field Name
      /// </summary>
      public static readonly string SQOutlierOxide = "SQOutlierOxide";

      /// <summary>
      /// SQRawCountOrCPS field Name
      /// </summary>
      public static readonly string SQRawCountOrCPS = "SQRawCountOrCPS";

      /// <summary>
      /// SpikeConc field Name
      /// </summary>
      public static readonly string SpikeConc = "SpikeConc";

      /// <summary>
      /// SumPeaksIntegWindow field Name
      /// </summary>
      public static readonly string SumPeaksIntegWindow = "SumPeaksIntegWindow";

      /// <summary>
      /// CountRSDThresholdValue field Name
      /// </summary>
      public static readonly string CountRSDThresholdValue = "CountRSDThresholdValue";

      /// <summary>
      /// OutlierQCLevel1 field Name
      /// </summary>
      public static readonly string OutlierQCLevel1 = "OutlierQCLevel1";

      /// <summary>
      /// OutlierQCLevel2 field Name
      /// </summary>
      public static readonly string OutlierQCLevel2 = "OutlierQCLevel2";

      /// <summary>
      /// OutlierQCLevel3 field Name
      /// </summary>
      public static readonly string OutlierQCLevel3 = "OutlierQCLevel3";

      /// <summary>
      /// MinimumQCLevel1 field Name
      /// </summary>
      public static readonly string MinimumQCLevel1 = "MinimumQCLevel1";

      /// <summary>
      /// MinimumQCLevel2 field Name
      /// </summary>
      public static readonly string MinimumQCLevel2 = "MinimumQCLevel2";

      /// <summary>
      /// MinimumQCLevel3 field Name
      /// </summary>
      public static readonly string MinimumQCLevel3 = "MinimumQCLevel3";

      /// <summary>
      /// MaximumQCLevel1 field Name
      /// </summary>
      public static readonly string MaximumQCLevel1 = "MaximumQCLevel1";

      /// <summary>
      /// MaximumQCLevel2 field Name
      /// </summary>
      public static readonly string MaximumQCLevel2 = "MaximumQCLevel2";

      /// <summary>
      /// MaximumQCLevel3 field Name
      /// </summary>
      public static readonly string MaximumQCLevel3 = "MaximumQCLevel3";

      /// <summary>
      /// ReferenceQCLevel1 field Name
      /// </summary>
      public static readonly string ReferenceQCLevel1 = "ReferenceQCLevel1";

      /// <summary>
      /// ReferenceQCLevel2 field Name
      /// </summary>
      public static readonly string ReferenceQCLevel2 = "ReferenceQCLevel2";

      /// <summary>
      /// ReferenceQCLevel3 field Name
      /// </summary>
      public static readonly string ReferenceQCLevel3 = "ReferenceQCLevel3";

      /// <summary>
      /// ReferenceBlank field Name
      /// </summary>
      public static readonly string ReferenceBlank = "ReferenceBlank";

      /// <summary>
      /// QC1StabilityPercent field Name
      /// </summary>
      public static readonly string QC1StabilityPercent = "QC1StabilityPercent";

      /// <summary>
      /// QC2StabilityPercent field Name
      /// </summary>
      public static readonly string QC2StabilityPercent = "QC2StabilityPercent";

      /// <summary>
      /// QC3StabilityPercent field Name
      /// </summary>
      public static readonly string QC3StabilityPercent = "QC3StabilityPercent";

      /// <summary>
      /// DetectorMode field Name
      /// </summary>
      public static readonly string DetectorMode = "DetectorMode";

      /// <summary>
      /// FQBlankConcentration field Name
      /// </summary>
      public static readonly string FQBlankConcentration = "FQBlankConcentration";

      /// <summary>
      /// AverageTargetResponse field Name
      /// </summary>
      public static readonly string AverageTargetResponse = "AverageTargetResponse";

      /// <summary>
      /// AverageRawCountOrCPS field Name
      /// </summary>
      public static readonly string AverageRawCountOrCPS = "AverageRawCountOrCPS";

      /// <summary>
      /// MasterCurveFitFactor field Name
      /// </summary>
      public static readonly string MasterCurveFitFactor = "MasterCurveFitFactor";

      /// <summary>
      /// MasterISTD field Name
      /// </summary>
      public static readonly string MasterISTD = "MasterISTD";

      /// <summary>
      /// MethodRetentionTime field Name
      /// </summary>
      public static readonly string MethodRetentionTime = "MethodRetentionTime";

      /// <summary>
      /// SQElementName field Name
      /// </summary>
      public static readonly string SQElementName = "SQElementName";

      /// <summary>
      /// SQIntegrationTime field Name
      /// </summary>
      public static readonly string SQIntegrationTime = "SQIntegrationTime";

      /// <summary>
      /// IRUsedFlag field Name
      /// </summary>
      public static readonly string IRUsedFlag = "IRUsedFlag";

      /// <summary>
      /// IRAbundance field Name
      /// </summary>
      public static readonly string IRAbundance = "IRAbundance";

      /// <summary>
      /// IRElementName field Name
      /// </summary>
      public static readonly string IRElementName = "IRElementName";

    }
}
