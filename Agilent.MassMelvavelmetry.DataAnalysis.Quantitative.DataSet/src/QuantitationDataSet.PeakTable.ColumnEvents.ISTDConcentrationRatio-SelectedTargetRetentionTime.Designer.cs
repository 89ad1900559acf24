namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PeakDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationRatioChanged {
                add {
                    _ISTDConcentrationRatioChanged += value;
                    _changedDelegateTable["ISTDConcentrationRatio"] = _ISTDConcentrationRatioChanged;
                }
                remove {
                    _ISTDConcentrationRatioChanged -= value;
                    _changedDelegateTable["ISTDConcentrationRatio"] = _ISTDConcentrationRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseRatioChanging {
                add {
                    _ISTDResponseRatioChanging += value;
                    _changingDelegateTable["ISTDResponseRatio"] = _ISTDResponseRatioChanging;
                }
                remove {
                    _ISTDResponseRatioChanging -= value;
                    _changingDelegateTable["ISTDResponseRatio"] = _ISTDResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseRatioChanged {
                add {
                    _ISTDResponseRatioChanged += value;
                    _changedDelegateTable["ISTDResponseRatio"] = _ISTDResponseRatioChanged;
                }
                remove {
                    _ISTDResponseRatioChanged -= value;
                    _changedDelegateTable["ISTDResponseRatio"] = _ISTDResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanging {
                add {
                    _ManuallyIntegratedChanging += value;
                    _changingDelegateTable["ManuallyIntegrated"] = _ManuallyIntegratedChanging;
                }
                remove {
                    _ManuallyIntegratedChanging -= value;
                    _changingDelegateTable["ManuallyIntegrated"] = _ManuallyIntegratedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanged {
                add {
                    _ManuallyIntegratedChanged += value;
                    _changedDelegateTable["ManuallyIntegrated"] = _ManuallyIntegratedChanged;
                }
                remove {
                    _ManuallyIntegratedChanged -= value;
                    _changedDelegateTable["ManuallyIntegrated"] = _ManuallyIntegratedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryChanging {
                add {
                    _MatrixSpikePercentRecoveryChanging += value;
                    _changingDelegateTable["MatrixSpikePercentRecovery"] = _MatrixSpikePercentRecoveryChanging;
                }
                remove {
                    _MatrixSpikePercentRecoveryChanging -= value;
                    _changingDelegateTable["MatrixSpikePercentRecovery"] = _MatrixSpikePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryChanged {
                add {
                    _MatrixSpikePercentRecoveryChanged += value;
                    _changedDelegateTable["MatrixSpikePercentRecovery"] = _MatrixSpikePercentRecoveryChanged;
                }
                remove {
                    _MatrixSpikePercentRecoveryChanged -= value;
                    _changedDelegateTable["MatrixSpikePercentRecovery"] = _MatrixSpikePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentDeviationChanging {
                add {
                    _MatrixSpikePercentDeviationChanging += value;
                    _changingDelegateTable["MatrixSpikePercentDeviation"] = _MatrixSpikePercentDeviationChanging;
                }
                remove {
                    _MatrixSpikePercentDeviationChanging -= value;
                    _changingDelegateTable["MatrixSpikePercentDeviation"] = _MatrixSpikePercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentDeviationChanged {
                add {
                    _MatrixSpikePercentDeviationChanged += value;
                    _changedDelegateTable["MatrixSpikePercentDeviation"] = _MatrixSpikePercentDeviationChanged;
                }
                remove {
                    _MatrixSpikePercentDeviationChanged -= value;
                    _changedDelegateTable["MatrixSpikePercentDeviation"] = _MatrixSpikePercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierAccuracyChanging {
                add {
                    _OutlierAccuracyChanging += value;
                    _changingDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanging;
                }
                remove {
                    _OutlierAccuracyChanging -= value;
                    _changingDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierAccuracyChanged {
                add {
                    _OutlierAccuracyChanged += value;
                    _changedDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanged;
                }
                remove {
                    _OutlierAccuracyChanged -= value;
                    _changedDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfDetectionChanging {
                add {
                    _OutlierBelowLimitOfDetectionChanging += value;
                    _changingDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanging;
                }
                remove {
                    _OutlierBelowLimitOfDetectionChanging -= value;
                    _changingDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfDetectionChanged {
                add {
                    _OutlierBelowLimitOfDetectionChanged += value;
                    _changedDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanged;
                }
                remove {
                    _OutlierBelowLimitOfDetectionChanged -= value;
                    _changedDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfQuantitationChanging {
                add {
                    _OutlierBelowLimitOfQuantitationChanging += value;
                    _changingDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanging;
                }
                remove {
                    _OutlierBelowLimitOfQuantitationChanging -= value;
                    _changingDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfQuantitationChanged {
                add {
                    _OutlierBelowLimitOfQuantitationChanged += value;
                    _changedDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanged;
                }
                remove {
                    _OutlierBelowLimitOfQuantitationChanged -= value;
                    _changedDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcentrationOutsideLimitChanging {
                add {
                    _OutlierBlankConcentrationOutsideLimitChanging += value;
                    _changingDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanging;
                }
                remove {
                    _OutlierBlankConcentrationOutsideLimitChanging -= value;
                    _changingDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcentrationOutsideLimitChanged {
                add {
                    _OutlierBlankConcentrationOutsideLimitChanged += value;
                    _changedDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanged;
                }
                remove {
                    _OutlierBlankConcentrationOutsideLimitChanged -= value;
                    _changedDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierOutOfCalibrationRangeChanging {
                add {
                    _OutlierOutOfCalibrationRangeChanging += value;
                    _changingDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanging;
                }
                remove {
                    _OutlierOutOfCalibrationRangeChanging -= value;
                    _changingDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierOutOfCalibrationRangeChanged {
                add {
                    _OutlierOutOfCalibrationRangeChanged += value;
                    _changedDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanged;
                }
                remove {
                    _OutlierOutOfCalibrationRangeChanged -= value;
                    _changedDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierIntegrationQualityMetricChanging {
                add {
                    _OutlierIntegrationQualityMetricChanging += value;
                    _changingDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanging;
                }
                remove {
                    _OutlierIntegrationQualityMetricChanging -= value;
                    _changingDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierIntegrationQualityMetricChanged {
                add {
                    _OutlierIntegrationQualityMetricChanged += value;
                    _changedDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanged;
                }
                remove {
                    _OutlierIntegrationQualityMetricChanged -= value;
                    _changedDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponseChanging {
                add {
                    _OutlierISTDResponseChanging += value;
                    _changingDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanging;
                }
                remove {
                    _OutlierISTDResponseChanging -= value;
                    _changingDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponseChanged {
                add {
                    _OutlierISTDResponseChanged += value;
                    _changedDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanged;
                }
                remove {
                    _OutlierISTDResponseChanged -= value;
                    _changedDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutOfLimitsChanging {
                add {
                    _OutlierMatrixSpikeOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanging;
                }
                remove {
                    _OutlierMatrixSpikeOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutOfLimitsChanged {
                add {
                    _OutlierMatrixSpikeOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanged;
                }
                remove {
                    _OutlierMatrixSpikeOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutsidePercentDeviationChanging {
                add {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanging;
                }
                remove {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutsidePercentDeviationChanged {
                add {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanged;
                }
                remove {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikePercentRecoveryChanging {
                add {
                    _OutlierMatrixSpikePercentRecoveryChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanging;
                }
                remove {
                    _OutlierMatrixSpikePercentRecoveryChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikePercentRecoveryChanged {
                add {
                    _OutlierMatrixSpikePercentRecoveryChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanged;
                }
                remove {
                    _OutlierMatrixSpikePercentRecoveryChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutOfLimitsChanging {
                add {
                    _OutlierQCOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanging;
                }
                remove {
                    _OutlierQCOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutOfLimitsChanged {
                add {
                    _OutlierQCOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanged;
                }
                remove {
                    _OutlierQCOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanging {
                add {
                    _OutlierQCOutsideRSDChanging += value;
                    _changingDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanging;
                }
                remove {
                    _OutlierQCOutsideRSDChanging -= value;
                    _changingDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanged {
                add {
                    _OutlierQCOutsideRSDChanged += value;
                    _changedDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanged;
                }
                remove {
                    _OutlierQCOutsideRSDChanged -= value;
                    _changedDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanging {
                add {
                    _OutlierRelativeRetentionTimeChanging += value;
                    _changingDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanging;
                }
                remove {
                    _OutlierRelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanged {
                add {
                    _OutlierRelativeRetentionTimeChanged += value;
                    _changedDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanged;
                }
                remove {
                    _OutlierRelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanging {
                add {
                    _OutlierRetentionTimeChanging += value;
                    _changingDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanging;
                }
                remove {
                    _OutlierRetentionTimeChanging -= value;
                    _changingDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanged {
                add {
                    _OutlierRetentionTimeChanged += value;
                    _changedDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanged;
                }
                remove {
                    _OutlierRetentionTimeChanged -= value;
                    _changedDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanging {
                add {
                    _OutlierSampleAmountOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanging;
                }
                remove {
                    _OutlierSampleAmountOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanged {
                add {
                    _OutlierSampleAmountOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanged;
                }
                remove {
                    _OutlierSampleAmountOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanging {
                add {
                    _OutlierSignalToNoiseRatioBelowLimitChanging += value;
                    _changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanging;
                }
                remove {
                    _OutlierSignalToNoiseRatioBelowLimitChanging -= value;
                    _changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanged {
                add {
                    _OutlierSignalToNoiseRatioBelowLimitChanged += value;
                    _changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanged;
                }
                remove {
                    _OutlierSignalToNoiseRatioBelowLimitChanged -= value;
                    _changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanging {
                add {
                    _OutlierSurrogateOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanging;
                }
                remove {
                    _OutlierSurrogateOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanged {
                add {
                    _OutlierSurrogateOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanged;
                }
                remove {
                    _OutlierSurrogateOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanging {
                add {
                    _OutlierSurrogatePercentRecoveryChanging += value;
                    _changingDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanging;
                }
                remove {
                    _OutlierSurrogatePercentRecoveryChanging -= value;
                    _changingDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanged {
                add {
                    _OutlierSurrogatePercentRecoveryChanged += value;
                    _changedDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanged;
                }
                remove {
                    _OutlierSurrogatePercentRecoveryChanged -= value;
                    _changedDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanging {
                add {
                    _QValueComputedChanging += value;
                    _changingDelegateTable["QValueComputed"] = _QValueComputedChanging;
                }
                remove {
                    _QValueComputedChanging -= value;
                    _changingDelegateTable["QValueComputed"] = _QValueComputedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanged {
                add {
                    _QValueComputedChanged += value;
                    _changedDelegateTable["QValueComputed"] = _QValueComputedChanged;
                }
                remove {
                    _QValueComputedChanged -= value;
                    _changedDelegateTable["QValueComputed"] = _QValueComputedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanging {
                add {
                    _QValueSortChanging += value;
                    _changingDelegateTable["QValueSort"] = _QValueSortChanging;
                }
                remove {
                    _QValueSortChanging -= value;
                    _changingDelegateTable["QValueSort"] = _QValueSortChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanged {
                add {
                    _QValueSortChanged += value;
                    _changedDelegateTable["QValueSort"] = _QValueSortChanged;
                }
                remove {
                    _QValueSortChanged -= value;
                    _changedDelegateTable["QValueSort"] = _QValueSortChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanging {
                add {
                    _RelativeRetentionTimeChanging += value;
                    _changingDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanging;
                }
                remove {
                    _RelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanged {
                add {
                    _RelativeRetentionTimeChanged += value;
                    _changedDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanged;
                }
                remove {
                    _RelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanging {
                add {
                    _ResponseRatioChanging += value;
                    _changingDelegateTable["ResponseRatio"] = _ResponseRatioChanging;
                }
                remove {
                    _ResponseRatioChanging -= value;
                    _changingDelegateTable["ResponseRatio"] = _ResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanged {
                add {
                    _ResponseRatioChanged += value;
                    _changedDelegateTable["ResponseRatio"] = _ResponseRatioChanged;
                }
                remove {
                    _ResponseRatioChanged -= value;
                    _changedDelegateTable["ResponseRatio"] = _ResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    _RetentionTimeChanging += value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
                remove {
                    _RetentionTimeChanging -= value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    _RetentionTimeChanged += value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
                remove {
                    _RetentionTimeChanged -= value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanging {
                add {
                    _RetentionTimeDifferenceChanging += value;
                    _changingDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanging;
                }
                remove {
                    _RetentionTimeDifferenceChanging -= value;
                    _changingDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanged {
                add {
                    _RetentionTimeDifferenceChanged += value;
                    _changedDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanged;
                }
                remove {
                    _RetentionTimeDifferenceChanged -= value;
                    _changedDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanging {
                add {
                    _RetentionTimeDifferenceKeyChanging += value;
                    _changingDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanging;
                }
                remove {
                    _RetentionTimeDifferenceKeyChanging -= value;
                    _changingDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanged {
                add {
                    _RetentionTimeDifferenceKeyChanged += value;
                    _changedDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanged;
                }
                remove {
                    _RetentionTimeDifferenceKeyChanged -= value;
                    _changedDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanging {
                add {
                    _SelectedGroupRetentionTimeChanging += value;
                    _changingDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanging;
                }
                remove {
                    _SelectedGroupRetentionTimeChanging -= value;
                    _changingDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanged {
                add {
                    _SelectedGroupRetentionTimeChanged += value;
                    _changedDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanged;
                }
                remove {
                    _SelectedGroupRetentionTimeChanged -= value;
                    _changedDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanging {
                add {
                    _SelectedTargetRetentionTimeChanging += value;
                    _changingDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanging;
                }
                remove {
                    _SelectedTargetRetentionTimeChanging -= value;
                    _changingDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanged {
                add {
                    _SelectedTargetRetentionTimeChanged += value;
                    _changedDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanged;
                }
                remove {
                    _SelectedTargetRetentionTimeChanged -= value;
                    _changedDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591
