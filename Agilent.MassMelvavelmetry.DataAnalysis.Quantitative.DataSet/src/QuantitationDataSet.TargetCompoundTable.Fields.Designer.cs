#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnAccuracyLimitMultiplierLOQ;

            private global::System.Data.DataColumn columnAccuracyMaximumPercentDeviation;

            private global::System.Data.DataColumn columnAreaCorrectionFactor;

            private global::System.Data.DataColumn columnAreaCorrectionMZ;

            private global::System.Data.DataColumn columnAverageRelativeRetentionTime;

            private global::System.Data.DataColumn columnAverageResponseFactor;

            private global::System.Data.DataColumn columnBlankResponseOffset;

            private global::System.Data.DataColumn columnCASNumber;

            private global::System.Data.DataColumn columnCollisionEnergy;

            private global::System.Data.DataColumn columnCompoundName;

            private global::System.Data.DataColumn columnCompoundType;

            private global::System.Data.DataColumn columnConcentrationUnits;

            private global::System.Data.DataColumn columnCurveFit;

            private global::System.Data.DataColumn columnCurveFitFormula;
            
            private global::System.Data.DataColumn columnCurveFitLimitHigh;

            private global::System.Data.DataColumn columnCurveFitLimitLow;

            private global::System.Data.DataColumn columnCurveFitMinimumR2;

            private global::System.Data.DataColumn columnCurveFitOrigin;

            private global::System.Data.DataColumn columnCurveFitR2;

            private global::System.Data.DataColumn columnCurveFitStatus;

            private global::System.Data.DataColumn columnCurveFitWeight;

            private global::System.Data.DataColumn columnDilutionHighestConcentration;

            private global::System.Data.DataColumn columnDilutionPattern;

            private global::System.Data.DataColumn columnExpectedConcentration;

            private global::System.Data.DataColumn columnFragmentorVoltage;

            private global::System.Data.DataColumn columnGraphicPeakChromatogram;

            private global::System.Data.DataColumn columnGraphicPeakQualifiers;

            private global::System.Data.DataColumn columnGraphicPeakSpectrum;

            private global::System.Data.DataColumn columnGraphicTargetCompoundCalibration;

            private global::System.Data.DataColumn columnIntegrationParameters;

            private global::System.Data.DataColumn columnIntegrator;

            private global::System.Data.DataColumn columnIonPolarity;

            private global::System.Data.DataColumn columnIonSource;

            private global::System.Data.DataColumn columnISTDCompoundID;

            private global::System.Data.DataColumn columnISTDConcentration;

            private global::System.Data.DataColumn columnISTDFlag;

            private global::System.Data.DataColumn columnISTDResponseLimitHigh;

            private global::System.Data.DataColumn columnISTDResponseLimitLow;

            private global::System.Data.DataColumn columnLeftRetentionTimeDelta;
            
            private global::System.Data.DataColumn columnLimitOfDetection;

            private global::System.Data.DataColumn columnLimitOfQuantitation;

            private global::System.Data.DataColumn columnMatrixAConcentrationLimitHigh;

            private global::System.Data.DataColumn columnMatrixAConcentrationLimitLow;

            private global::System.Data.DataColumn columnMatrixBConcentrationLimitHigh;

            private global::System.Data.DataColumn columnMatrixBConcentrationLimitLow;

            private global::System.Data.DataColumn columnMatrixSpikeConcentration;

            private global::System.Data.DataColumn columnMatrixSpikePercentRecoveryMaximum;

            private global::System.Data.DataColumn columnMatrixSpikePercentRecoveryMinimum;

            private global::System.Data.DataColumn columnMatrixSpikeMaximumPercentDeviation;

            private global::System.Data.DataColumn columnMaximumBlankConcentration;

            private global::System.Data.DataColumn columnMaximumNumberOfHits;

            private global::System.Data.DataColumn columnMaximumPercentResidual;

            private global::System.Data.DataColumn columnMinimumAverageResponseFactor;

            private global::System.Data.DataColumn columnMinimumSignalToNoiseRatio;

            private global::System.Data.DataColumn columnMultiplier;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterLeft;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterRight;

            private global::System.Data.DataColumn columnMZExtractionWindowUnits;

            private global::System.Data.DataColumn columnMZScanRangeLow;
            
            private global::System.Data.DataColumn columnMZScanRangeHigh;

            private global::System.Data.DataColumn columnNeutralLossGain;

            private global::System.Data.DataColumn columnNoiseAlgorithmType;

            private global::System.Data.DataColumn columnNoiseStandardDeviationMultiplier;

            private global::System.Data.DataColumn columnOutlierAverageResponseFactor;

            private global::System.Data.DataColumn columnOutlierMinimumCurveFitR2;

            private global::System.Data.DataColumn columnOutlierRelativeResponseFactor;

            private global::System.Data.DataColumn columnOutlierResponseCheckBelowLimit;

            private global::System.Data.DataColumn columnOutlierResponseFactor;

            private global::System.Data.DataColumn columnPeakFilterThreshold;

            private global::System.Data.DataColumn columnPeakFilterThresholdValue;

            private global::System.Data.DataColumn columnPeakSelectionCriterion;

            private global::System.Data.DataColumn columnPrimaryHitPeakID;

            private global::System.Data.DataColumn columnQCMaximumDeviation;

            private global::System.Data.DataColumn columnQCMaximumPercentRSD;
            
            private global::System.Data.DataColumn columnQualifierFlag;

            private global::System.Data.DataColumn columnQualifierRatioMethod;

            private global::System.Data.DataColumn columnQuantitateByHeight;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnReferenceMSPathName;

            private global::System.Data.DataColumn columnRelativeResponseFactorMaximumPercentDeviation;

            private global::System.Data.DataColumn columnRelativeRetentionTimeMaximumPercentDeviation;

            private global::System.Data.DataColumn columnResponseCheckMinimum;

            private global::System.Data.DataColumn columnResponseFactorMaximumPercentDeviation;

            private global::System.Data.DataColumn columnRetentionTime;

            private global::System.Data.DataColumn columnRetentionTimeDeltaUnits;

            private global::System.Data.DataColumn columnRetentionTimeWindow;

            private global::System.Data.DataColumn columnRetentionTimeWindowUnits;

            private global::System.Data.DataColumn columnRightRetentionTimeDelta;

            private global::System.Data.DataColumn columnRxUnlabeledIsotopicDilution;

            private global::System.Data.DataColumn columnRyLabeledIsotopicDilution;

            private global::System.Data.DataColumn columnSampleAmountLimitHigh;

            private global::System.Data.DataColumn columnSampleAmountLimitLow;

            private global::System.Data.DataColumn columnScanType;

            private global::System.Data.DataColumn columnSelectedMZ;

            private global::System.Data.DataColumn columnSignalType;

            private global::System.Data.DataColumn columnSmoothing;

            private global::System.Data.DataColumn columnSmoothingFunctionWidth;

            private global::System.Data.DataColumn columnSmoothingGaussianWidth;

            private global::System.Data.DataColumn columnSurrogateConcentration;
            
            private global::System.Data.DataColumn columnSurrogateConcentrationLimitHigh;

            private global::System.Data.DataColumn columnSurrogateConcentrationLimitLow;

            private global::System.Data.DataColumn columnSurrogatePercentRecoveryMaximum;

            private global::System.Data.DataColumn columnSurrogatePercentRecoveryMinimum;

            private global::System.Data.DataColumn columnTargetCompoundIDStatus;

            private global::System.Data.DataColumn columnThresholdNumberOfPeaks;

            private global::System.Data.DataColumn columnTimeReferenceFlag;

            private global::System.Data.DataColumn columnTimeSegment;

            private global::System.Data.DataColumn columnTransition;

            private global::System.Data.DataColumn columnUncertaintyRelativeOrAbsolute;

            private global::System.Data.DataColumn columnUserCustomCalculation;

            private global::System.Data.DataColumn columnUserDefined;

            private global::System.Data.DataColumn columnAverageConcentration;

            private global::System.Data.DataColumn columnAverageRawCountOrCPS;

            private global::System.Data.DataColumn columnAverageTargetResponse;

            private global::System.Data.DataColumn columnBkgCPS;

            private global::System.Data.DataColumn columnBlankConcCheckLevel;

            private global::System.Data.DataColumn columnCalculatedConcentrationSD;

            private global::System.Data.DataColumn columnCalStabilityCheckLevel;

            private global::System.Data.DataColumn columnCountRSDThresholdValue;

            private global::System.Data.DataColumn columnCPSSD;

            private global::System.Data.DataColumn columnCurveFitA;

            private global::System.Data.DataColumn columnCurveFitB;

            private global::System.Data.DataColumn columnCurveFitC;
            
            private global::System.Data.DataColumn columnCurveFitBEC;

            private global::System.Data.DataColumn columnCurveFitR;

            private global::System.Data.DataColumn columnDetectorMode;

            private global::System.Data.DataColumn columnFinalAverageConcentration;

            private global::System.Data.DataColumn columnFQBlankConcentration;

            private global::System.Data.DataColumn columnFQUsedFlag;

            private global::System.Data.DataColumn columnIDAnalyteName;

            private global::System.Data.DataColumn columnIDAtomicNumber;

            private global::System.Data.DataColumn columnIDIsotopeAbundanceInSample;

            private global::System.Data.DataColumn columnIDIsotopeAbundanceInSpike;

            private global::System.Data.DataColumn columnIDMassBiasCorrectionFactor;

            private global::System.Data.DataColumn columnIDPartnerMass;

            private global::System.Data.DataColumn columnIDSampleUnit;

            private global::System.Data.DataColumn columnIDSampleWeightOrVolume;

            private global::System.Data.DataColumn columnIDSpikeUnit;

            private global::System.Data.DataColumn columnIDSpikeWeightOrVolume;

            private global::System.Data.DataColumn columnIDUnit;

            private global::System.Data.DataColumn columnIntegrationTime;

            private global::System.Data.DataColumn columnIRAbundance;

            private global::System.Data.DataColumn columnIRUsedFlag;

            private global::System.Data.DataColumn columnIRElementName;
            
            private global::System.Data.DataColumn columnIsoStdCPS;

            private global::System.Data.DataColumn columnISTDMZ;

            private global::System.Data.DataColumn columnISTDRecoveryPercent;

            private global::System.Data.DataColumn columnISTDRefCPS;
            
            private global::System.Data.DataColumn columnMasterCurveFitFactor;

            private global::System.Data.DataColumn columnMasterISTD;

            private global::System.Data.DataColumn columnMaximumBlankConcCheck;

            private global::System.Data.DataColumn columnMaximumCalStabilityCheck;

            private global::System.Data.DataColumn columnMaximumCountRSD;

            private global::System.Data.DataColumn columnMaximumISTDRecoveryPercent;

            private global::System.Data.DataColumn columnMaximumQCLevel1;

            private global::System.Data.DataColumn columnMaximumQCLevel2;

            private global::System.Data.DataColumn columnMaximumQCLevel3;

            private global::System.Data.DataColumn columnMethodRetentionTime;

            private global::System.Data.DataColumn columnMinimumCalStabilityCheck;

            private global::System.Data.DataColumn columnMinimumConcentrationToReport;

            private global::System.Data.DataColumn columnMinimumCurveFitR;

            private global::System.Data.DataColumn columnMinimumISTDRecoveryPercent;

            private global::System.Data.DataColumn columnMinimumQCLevel1;

            private global::System.Data.DataColumn columnMinimumQCLevel2;

            private global::System.Data.DataColumn columnMinimumQCLevel3;

            private global::System.Data.DataColumn columnOriginalCalibConcs;

            private global::System.Data.DataColumn columnOutlierBlankConcCheck;

            private global::System.Data.DataColumn columnOutlierCalStabilityCheck;

            private global::System.Data.DataColumn columnOutlierISTDRecoveryPercent;

            private global::System.Data.DataColumn columnOutlierMaximumCountRSD;

            private global::System.Data.DataColumn columnOutlierMinimumCurveFitR;

            private global::System.Data.DataColumn columnOutlierQCLevel1;

            private global::System.Data.DataColumn columnOutlierQCLevel2;

            private global::System.Data.DataColumn columnOutlierQCLevel3;

            private global::System.Data.DataColumn columnQC1StabilityPercent;

            private global::System.Data.DataColumn columnQC2StabilityPercent;

            private global::System.Data.DataColumn columnQC3StabilityPercent;

            private global::System.Data.DataColumn columnQCCheckedFlag;

            private global::System.Data.DataColumn columnQCFailedFlag;

            private global::System.Data.DataColumn columnQCFilterCriteriaErrorFlag;

            private global::System.Data.DataColumn columnQCFilterCriteriaLowerExpectedValue;

            private global::System.Data.DataColumn columnQCFilterCriteriaUpperExpectedValue;

            private global::System.Data.DataColumn columnQCFilterCriteriaLowerLimit;

            private global::System.Data.DataColumn columnQCFilterCriteriaMeasuredValue;

            private global::System.Data.DataColumn columnQCFilterCriteriaUpperLimit;
            
            private global::System.Data.DataColumn columnQCMainCriteriaErrorFlag;

            private global::System.Data.DataColumn columnQCMainCriteriaLowerExpectedValue;

            private global::System.Data.DataColumn columnQCMainCriteriaUpperExpectedValue;

            private global::System.Data.DataColumn columnQCMainCriteriaLowerError1Limit;

            private global::System.Data.DataColumn columnQCMainCriteriaLowerError2Limit;

            private global::System.Data.DataColumn columnQCMainCriteriaMeasuredValue;

            private global::System.Data.DataColumn columnQCMainCriteriaUpperError1Limit;

            private global::System.Data.DataColumn columnQCMainCriteriaUpperError2Limit;

            private global::System.Data.DataColumn columnQCReportFlag;

            private global::System.Data.DataColumn columnQCTotalErrorFlag;

            private global::System.Data.DataColumn columnRAmount;

            private global::System.Data.DataColumn columnReferenceQCLevel1;

            private global::System.Data.DataColumn columnReferenceQCLevel2;

            private global::System.Data.DataColumn columnReferenceQCLevel3;

            private global::System.Data.DataColumn columnReferenceBlank;

            private global::System.Data.DataColumn columnROrRPDRefValue;

            private global::System.Data.DataColumn columnSQAtomicNumber;
            
            private global::System.Data.DataColumn columnSQBkgCPS;

            private global::System.Data.DataColumn columnSQBlankConc;

            private global::System.Data.DataColumn columnSQCPS;

            private global::System.Data.DataColumn columnSQDuplicatedRow;
            
            private global::System.Data.DataColumn columnSQElementName;

            private global::System.Data.DataColumn columnSQFactor;

            private global::System.Data.DataColumn columnSQFinalResult;

            private global::System.Data.DataColumn columnSQIntegrationTime;

            private global::System.Data.DataColumn columnSQISTDFlag;

            private global::System.Data.DataColumn columnSQOutlierArgide;

            private global::System.Data.DataColumn columnSQOutlierBackground;

            private global::System.Data.DataColumn columnSQOutlierDimer;

            private global::System.Data.DataColumn columnSQOutlierDoublyChargedIon;

            private global::System.Data.DataColumn columnSQOutlierHydride;

            private global::System.Data.DataColumn columnSQOutlierIsotope;

            private global::System.Data.DataColumn columnSQOutlierOxide;

            private global::System.Data.DataColumn columnSQRawCountOrCPS;

            private global::System.Data.DataColumn columnSQResult;

            private global::System.Data.DataColumn columnSQResultUnit;

            private global::System.Data.DataColumn columnSQStdCPS;

            private global::System.Data.DataColumn columnSQUsedFlag;

            private global::System.Data.DataColumn columnSpikeConc;

            private global::System.Data.DataColumn columnSumPeaksIntegWindow;

            private global::System.Data.DataColumn columnTargetResponseSD;

            private global::System.Data.DataColumn columnTuneStep;
            
            private global::System.Data.DataColumn columnVISFlag;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanging;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanged;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanged;

            private global::System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanging;

            private global::System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanged;

            private global::System.Data.DataColumnChangeEventHandler _CASNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _CASNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changing;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changed;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitOriginChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitOriginChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitR2Changing;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitR2Changed;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitStatusChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitStatusChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitWeightChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitWeightChanged;

            private global::System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _DilutionPatternChanging;

            private global::System.Data.DataColumnChangeEventHandler _DilutionPatternChanged;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegratorChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegratorChanged;

            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanging;

            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanged;

            private global::System.Data.DataColumnChangeEventHandler _IonSourceChanging;

            private global::System.Data.DataColumnChangeEventHandler _IonSourceChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanging;

            private global::System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanged;

            private global::System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanging;

            private global::System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanged;

            private global::System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanging;

            private global::System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _MultiplierChanging;

            private global::System.Data.DataColumnChangeEventHandler _MultiplierChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _NeutralLossGainChanging;

            private global::System.Data.DataColumnChangeEventHandler _NeutralLossGainChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changing;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changed;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanged;

            private global::System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanging;

            private global::System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanged;

            private global::System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanged;

            private global::System.Data.DataColumnChangeEventHandler _SignalTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SignalTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingChanging;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingChanged;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanging;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanged;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanging;

            private global::System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanged;

            private global::System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanging;

            private global::System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanged;

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;

            private global::System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _TimeSegmentChanging;

            private global::System.Data.DataColumnChangeEventHandler _TimeSegmentChanged;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanging;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanged;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanging;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumnChangeEventHandler _AverageConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _AverageConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _AverageRawCountOrCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _AverageRawCountOrCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _AverageTargetResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _AverageTargetResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _BkgCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _BkgCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _BlankConcCheckLevelChanging;

            private global::System.Data.DataColumnChangeEventHandler _BlankConcCheckLevelChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalStabilityCheckLevelChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalStabilityCheckLevelChanged;

            private global::System.Data.DataColumnChangeEventHandler _CountRSDThresholdValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _CountRSDThresholdValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _CPSSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CPSSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitAChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitAChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitBChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitBChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitCChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitCChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitBECChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitBECChanged;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitRChanging;

            private global::System.Data.DataColumnChangeEventHandler _CurveFitRChanged;

            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanged;

            private global::System.Data.DataColumnChangeEventHandler _FinalAverageConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _FinalAverageConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _FQBlankConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _FQBlankConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _FQUsedFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _FQUsedFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDAnalyteNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDAnalyteNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDAtomicNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDAtomicNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDIsotopeAbundanceInSampleChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDIsotopeAbundanceInSampleChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDIsotopeAbundanceInSpikeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDIsotopeAbundanceInSpikeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDMassBiasCorrectionFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDMassBiasCorrectionFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDPartnerMassChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDPartnerMassChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDSampleUnitChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDSampleUnitChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDSampleWeightOrVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDSampleWeightOrVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDSpikeUnitChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDSpikeUnitChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDSpikeWeightOrVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDSpikeWeightOrVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IDUnitChanging;

            private global::System.Data.DataColumnChangeEventHandler _IDUnitChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IRAbundanceChanging;

            private global::System.Data.DataColumnChangeEventHandler _IRAbundanceChanged;

            private global::System.Data.DataColumnChangeEventHandler _IRUsedFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _IRUsedFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _IRElementNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _IRElementNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _IsoStdCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _IsoStdCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDMZChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDMZChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDRecoveryPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDRecoveryPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDRefCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDRefCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _MasterCurveFitFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _MasterCurveFitFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _MasterISTDChanging;

            private global::System.Data.DataColumnChangeEventHandler _MasterISTDChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcCheckChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcCheckChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumCalStabilityCheckChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumCalStabilityCheckChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumCountRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumCountRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumISTDRecoveryPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _MaximumISTDRecoveryPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel1Changing;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel1Changed;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel2Changing;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel2Changed;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel3Changing;

            private global::System.Data.DataColumnChangeEventHandler _MaximumQCLevel3Changed;

            private global::System.Data.DataColumnChangeEventHandler _MethodRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _MethodRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumCalStabilityCheckChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumCalStabilityCheckChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumConcentrationToReportChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumConcentrationToReportChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumCurveFitRChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumCurveFitRChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumISTDRecoveryPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumISTDRecoveryPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel1Changing;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel1Changed;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel2Changing;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel2Changed;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel3Changing;

            private global::System.Data.DataColumnChangeEventHandler _MinimumQCLevel3Changed;

            private global::System.Data.DataColumnChangeEventHandler _OriginalCalibConcsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OriginalCalibConcsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcCheckChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcCheckChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCalStabilityCheckChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCalStabilityCheckChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDRecoveryPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDRecoveryPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMaximumCountRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMaximumCountRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitRChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitRChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel1Changing;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel1Changed;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel2Changing;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel2Changed;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel3Changing;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLevel3Changed;

            private global::System.Data.DataColumnChangeEventHandler _QC1StabilityPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _QC1StabilityPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _QC2StabilityPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _QC2StabilityPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _QC3StabilityPercentChanging;

            private global::System.Data.DataColumnChangeEventHandler _QC3StabilityPercentChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCCheckedFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCCheckedFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFailedFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFailedFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaErrorFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaErrorFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaLowerExpectedValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaLowerExpectedValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaUpperExpectedValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaUpperExpectedValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaLowerLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaLowerLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaMeasuredValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaMeasuredValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaUpperLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCFilterCriteriaUpperLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaErrorFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaErrorFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerExpectedValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerExpectedValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperExpectedValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperExpectedValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerError1LimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerError1LimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerError2LimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaLowerError2LimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaMeasuredValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaMeasuredValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperError1LimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperError1LimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperError2LimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCMainCriteriaUpperError2LimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCReportFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCReportFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCTotalErrorFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCTotalErrorFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _RAmountChanging;

            private global::System.Data.DataColumnChangeEventHandler _RAmountChanged;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel1Changing;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel1Changed;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel2Changing;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel2Changed;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel3Changing;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceQCLevel3Changed;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceBlankChanging;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceBlankChanged;

            private global::System.Data.DataColumnChangeEventHandler _ROrRPDRefValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _ROrRPDRefValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQAtomicNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQAtomicNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQBkgCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQBkgCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQBlankConcChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQBlankConcChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQDuplicatedRowChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQDuplicatedRowChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQElementNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQElementNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQFinalResultChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQFinalResultChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQIntegrationTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQIntegrationTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQISTDFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQISTDFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierArgideChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierArgideChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierBackgroundChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierBackgroundChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierDimerChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierDimerChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierDoublyChargedIonChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierDoublyChargedIonChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierHydrideChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierHydrideChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierIsotopeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierIsotopeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierOxideChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQOutlierOxideChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQRawCountOrCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQRawCountOrCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQResultChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQResultChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQResultUnitChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQResultUnitChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQStdCPSChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQStdCPSChanged;

            private global::System.Data.DataColumnChangeEventHandler _SQUsedFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _SQUsedFlagChanged;

            private global::System.Data.DataColumnChangeEventHandler _SpikeConcChanging;

            private global::System.Data.DataColumnChangeEventHandler _SpikeConcChanged;

            private global::System.Data.DataColumnChangeEventHandler _SumPeaksIntegWindowChanging;

            private global::System.Data.DataColumnChangeEventHandler _SumPeaksIntegWindowChanged;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _TuneStepChanging;

            private global::System.Data.DataColumnChangeEventHandler _TuneStepChanged;

            private global::System.Data.DataColumnChangeEventHandler _VISFlagChanging;

            private global::System.Data.DataColumnChangeEventHandler _VISFlagChanged;
            
            private TargetCompoundRowChangeEventHandler _TargetCompoundRowChanged;
            
            private TargetCompoundRowChangeEventHandler _TargetCompoundRowChanging;
            
            private TargetCompoundRowChangeEventHandler _TargetCompoundRowDeleted;
            
            private TargetCompoundRowChangeEventHandler _TargetCompoundRowDeleting;
        }
    }
}

#pragma warning restore 1591
