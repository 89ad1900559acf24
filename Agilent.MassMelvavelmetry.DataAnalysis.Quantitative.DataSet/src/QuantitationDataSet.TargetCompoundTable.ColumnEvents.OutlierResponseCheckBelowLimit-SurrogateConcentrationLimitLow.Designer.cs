namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {


        ///<summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseCheckBelowLimitChanged {
                add {
                    _OutlierResponseCheckBelowLimitChanged += value;
                    _changedDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanged;
                }
                remove {
                    _OutlierResponseCheckBelowLimitChanged -= value;
                    _changedDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanging {
                add {
                    _OutlierResponseFactorChanging += value;
                    _changingDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanging;
                }
                remove {
                    _OutlierResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanged {
                add {
                    _OutlierResponseFactorChanged += value;
                    _changedDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanged;
                }
                remove {
                    _OutlierResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanging {
                add {
                    _PeakFilterThresholdChanging += value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
                remove {
                    _PeakFilterThresholdChanging -= value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanged {
                add {
                    _PeakFilterThresholdChanged += value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
                remove {
                    _PeakFilterThresholdChanged -= value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanging {
                add {
                    _PeakFilterThresholdValueChanging += value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
                remove {
                    _PeakFilterThresholdValueChanging -= value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanged {
                add {
                    _PeakFilterThresholdValueChanged += value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
                remove {
                    _PeakFilterThresholdValueChanged -= value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanging {
                add {
                    _PeakSelectionCriterionChanging += value;
                    _changingDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanging;
                }
                remove {
                    _PeakSelectionCriterionChanging -= value;
                    _changingDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanged {
                add {
                    _PeakSelectionCriterionChanged += value;
                    _changedDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanged;
                }
                remove {
                    _PeakSelectionCriterionChanged -= value;
                    _changedDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanging {
                add {
                    _PrimaryHitPeakIDChanging += value;
                    _changingDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanging;
                }
                remove {
                    _PrimaryHitPeakIDChanging -= value;
                    _changingDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanged {
                add {
                    _PrimaryHitPeakIDChanged += value;
                    _changedDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanged;
                }
                remove {
                    _PrimaryHitPeakIDChanged -= value;
                    _changedDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanging {
                add {
                    _QCMaximumDeviationChanging += value;
                    _changingDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanging;
                }
                remove {
                    _QCMaximumDeviationChanging -= value;
                    _changingDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanged {
                add {
                    _QCMaximumDeviationChanged += value;
                    _changedDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanged;
                }
                remove {
                    _QCMaximumDeviationChanged -= value;
                    _changedDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanging {
                add {
                    _QCMaximumPercentRSDChanging += value;
                    _changingDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanging;
                }
                remove {
                    _QCMaximumPercentRSDChanging -= value;
                    _changingDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanged {
                add {
                    _QCMaximumPercentRSDChanged += value;
                    _changedDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanged;
                }
                remove {
                    _QCMaximumPercentRSDChanged -= value;
                    _changedDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierFlagChanging {
                add {
                    _QualifierFlagChanging += value;
                    _changingDelegateTable["QualifierFlag"] = _QualifierFlagChanging;
                }
                remove {
                    _QualifierFlagChanging -= value;
                    _changingDelegateTable["QualifierFlag"] = _QualifierFlagChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierFlagChanged {
                add {
                    _QualifierFlagChanged += value;
                    _changedDelegateTable["QualifierFlag"] = _QualifierFlagChanged;
                }
                remove {
                    _QualifierFlagChanged -= value;
                    _changedDelegateTable["QualifierFlag"] = _QualifierFlagChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanging {
                add {
                    _QualifierRatioMethodChanging += value;
                    _changingDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanging;
                }
                remove {
                    _QualifierRatioMethodChanging -= value;
                    _changingDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanged {
                add {
                    _QualifierRatioMethodChanged += value;
                    _changedDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanged;
                }
                remove {
                    _QualifierRatioMethodChanged -= value;
                    _changedDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanging {
                add {
                    _QuantitateByHeightChanging += value;
                    _changingDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanging;
                }
                remove {
                    _QuantitateByHeightChanging -= value;
                    _changingDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanged {
                add {
                    _QuantitateByHeightChanged += value;
                    _changedDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanged;
                }
                remove {
                    _QuantitateByHeightChanged -= value;
                    _changedDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanging {
                add {
                    _QuantitationMessageChanging += value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
                remove {
                    _QuantitationMessageChanging -= value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanged {
                add {
                    _QuantitationMessageChanged += value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
                remove {
                    _QuantitationMessageChanged -= value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanging {
                add {
                    _ReferenceMSPathNameChanging += value;
                    _changingDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanging;
                }
                remove {
                    _ReferenceMSPathNameChanging -= value;
                    _changingDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanged {
                add {
                    _ReferenceMSPathNameChanged += value;
                    _changedDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanged;
                }
                remove {
                    _ReferenceMSPathNameChanged -= value;
                    _changedDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanging {
                add {
                    _RelativeResponseFactorMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    _RelativeResponseFactorMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanged {
                add {
                    _RelativeResponseFactorMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    _RelativeResponseFactorMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanging {
                add {
                    _RelativeRetentionTimeMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
                remove {
                    _RelativeRetentionTimeMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanged {
                add {
                    _RelativeRetentionTimeMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
                remove {
                    _RelativeRetentionTimeMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanging {
                add {
                    _ResponseCheckMinimumChanging += value;
                    _changingDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanging;
                }
                remove {
                    _ResponseCheckMinimumChanging -= value;
                    _changingDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanged {
                add {
                    _ResponseCheckMinimumChanged += value;
                    _changedDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanged;
                }
                remove {
                    _ResponseCheckMinimumChanged -= value;
                    _changedDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanging {
                add {
                    _ResponseFactorMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    _ResponseFactorMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanged {
                add {
                    _ResponseFactorMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    _ResponseFactorMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanged;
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
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanging {
                add {
                    _RetentionTimeDeltaUnitsChanging += value;
                    _changingDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanging;
                }
                remove {
                    _RetentionTimeDeltaUnitsChanging -= value;
                    _changingDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanged {
                add {
                    _RetentionTimeDeltaUnitsChanged += value;
                    _changedDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanged;
                }
                remove {
                    _RetentionTimeDeltaUnitsChanged -= value;
                    _changedDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanging {
                add {
                    _RetentionTimeWindowChanging += value;
                    _changingDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanging;
                }
                remove {
                    _RetentionTimeWindowChanging -= value;
                    _changingDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanged {
                add {
                    _RetentionTimeWindowChanged += value;
                    _changedDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanged;
                }
                remove {
                    _RetentionTimeWindowChanged -= value;
                    _changedDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanging {
                add {
                    _RetentionTimeWindowUnitsChanging += value;
                    _changingDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanging;
                }
                remove {
                    _RetentionTimeWindowUnitsChanging -= value;
                    _changingDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanged {
                add {
                    _RetentionTimeWindowUnitsChanged += value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
                remove {
                    _RetentionTimeWindowUnitsChanged -= value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanging {
                add {
                    _RightRetentionTimeDeltaChanging += value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
                remove {
                    _RightRetentionTimeDeltaChanging -= value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanged {
                add {
                    _RightRetentionTimeDeltaChanged += value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
                remove {
                    _RightRetentionTimeDeltaChanged -= value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanging {
                add {
                    _RxUnlabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanged {
                add {
                    _RxUnlabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanging {
                add {
                    _RyLabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanged {
                add {
                    _RyLabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanging {
                add {
                    _SampleAmountLimitHighChanging += value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
                remove {
                    _SampleAmountLimitHighChanging -= value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanged {
                add {
                    _SampleAmountLimitHighChanged += value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
                remove {
                    _SampleAmountLimitHighChanged -= value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanging {
                add {
                    _SampleAmountLimitLowChanging += value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
                remove {
                    _SampleAmountLimitLowChanging -= value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanged {
                add {
                    _SampleAmountLimitLowChanged += value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
                remove {
                    _SampleAmountLimitLowChanged -= value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanging {
                add {
                    _ScanTypeChanging += value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
                remove {
                    _ScanTypeChanging -= value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanged {
                add {
                    _ScanTypeChanged += value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
                remove {
                    _ScanTypeChanged -= value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanging {
                add {
                    _SelectedMZChanging += value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
                remove {
                    _SelectedMZChanging -= value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanged {
                add {
                    _SelectedMZChanged += value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
                remove {
                    _SelectedMZChanged -= value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanging {
                add {
                    _SignalTypeChanging += value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
                remove {
                    _SignalTypeChanging -= value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanged {
                add {
                    _SignalTypeChanged += value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
                remove {
                    _SignalTypeChanged -= value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanging {
                add {
                    _SmoothingChanging += value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
                remove {
                    _SmoothingChanging -= value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanged {
                add {
                    _SmoothingChanged += value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
                remove {
                    _SmoothingChanged -= value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanging {
                add {
                    _SmoothingFunctionWidthChanging += value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
                remove {
                    _SmoothingFunctionWidthChanging -= value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanged {
                add {
                    _SmoothingFunctionWidthChanged += value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
                remove {
                    _SmoothingFunctionWidthChanged -= value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanging {
                add {
                    _SmoothingGaussianWidthChanging += value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
                remove {
                    _SmoothingGaussianWidthChanging -= value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanged {
                add {
                    _SmoothingGaussianWidthChanged += value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
                remove {
                    _SmoothingGaussianWidthChanged -= value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanging {
                add {
                    _SurrogateConcentrationChanging += value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
                remove {
                    _SurrogateConcentrationChanging -= value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanged {
                add {
                    _SurrogateConcentrationChanged += value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
                remove {
                    _SurrogateConcentrationChanged -= value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanging {
                add {
                    _SurrogateConcentrationLimitHighChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanged {
                add {
                    _SurrogateConcentrationLimitHighChanged += value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanged -= value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitLowChanging {
                add {
                    _SurrogateConcentrationLimitLowChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
                remove {
                    _SurrogateConcentrationLimitLowChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
            }
        }
    }
}
