namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {


            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel2Changing {
                add {
                    _OutlierQCLevel2Changing += value;
                    _changingDelegateTable["OutlierQCLevel2"] = _OutlierQCLevel2Changing;
                }
                remove {
                    _OutlierQCLevel2Changing -= value;
                    _changingDelegateTable["OutlierQCLevel2"] = _OutlierQCLevel2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel2Changed {
                add {
                    _OutlierQCLevel2Changed += value;
                    _changedDelegateTable["OutlierQCLevel2"] = _OutlierQCLevel2Changed;
                }
                remove {
                    _OutlierQCLevel2Changed -= value;
                    _changedDelegateTable["OutlierQCLevel2"] = _OutlierQCLevel2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel3Changing {
                add {
                    _OutlierQCLevel3Changing += value;
                    _changingDelegateTable["OutlierQCLevel3"] = _OutlierQCLevel3Changing;
                }
                remove {
                    _OutlierQCLevel3Changing -= value;
                    _changingDelegateTable["OutlierQCLevel3"] = _OutlierQCLevel3Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel3Changed {
                add {
                    _OutlierQCLevel3Changed += value;
                    _changedDelegateTable["OutlierQCLevel3"] = _OutlierQCLevel3Changed;
                }
                remove {
                    _OutlierQCLevel3Changed -= value;
                    _changedDelegateTable["OutlierQCLevel3"] = _OutlierQCLevel3Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC1StabilityPercentChanging {
                add {
                    _QC1StabilityPercentChanging += value;
                    _changingDelegateTable["QC1StabilityPercent"] = _QC1StabilityPercentChanging;
                }
                remove {
                    _QC1StabilityPercentChanging -= value;
                    _changingDelegateTable["QC1StabilityPercent"] = _QC1StabilityPercentChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC1StabilityPercentChanged {
                add {
                    _QC1StabilityPercentChanged += value;
                    _changedDelegateTable["QC1StabilityPercent"] = _QC1StabilityPercentChanged;
                }
                remove {
                    _QC1StabilityPercentChanged -= value;
                    _changedDelegateTable["QC1StabilityPercent"] = _QC1StabilityPercentChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC2StabilityPercentChanging {
                add {
                    _QC2StabilityPercentChanging += value;
                    _changingDelegateTable["QC2StabilityPercent"] = _QC2StabilityPercentChanging;
                }
                remove {
                    _QC2StabilityPercentChanging -= value;
                    _changingDelegateTable["QC2StabilityPercent"] = _QC2StabilityPercentChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC2StabilityPercentChanged {
                add {
                    _QC2StabilityPercentChanged += value;
                    _changedDelegateTable["QC2StabilityPercent"] = _QC2StabilityPercentChanged;
                }
                remove {
                    _QC2StabilityPercentChanged -= value;
                    _changedDelegateTable["QC2StabilityPercent"] = _QC2StabilityPercentChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC3StabilityPercentChanging {
                add {
                    _QC3StabilityPercentChanging += value;
                    _changingDelegateTable["QC3StabilityPercent"] = _QC3StabilityPercentChanging;
                }
                remove {
                    _QC3StabilityPercentChanging -= value;
                    _changingDelegateTable["QC3StabilityPercent"] = _QC3StabilityPercentChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QC3StabilityPercentChanged {
                add {
                    _QC3StabilityPercentChanged += value;
                    _changedDelegateTable["QC3StabilityPercent"] = _QC3StabilityPercentChanged;
                }
                remove {
                    _QC3StabilityPercentChanged -= value;
                    _changedDelegateTable["QC3StabilityPercent"] = _QC3StabilityPercentChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCCheckedFlagChanging {
                add {
                    _QCCheckedFlagChanging += value;
                    _changingDelegateTable["QCCheckedFlag"] = _QCCheckedFlagChanging;
                }
                remove {
                    _QCCheckedFlagChanging -= value;
                    _changingDelegateTable["QCCheckedFlag"] = _QCCheckedFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCCheckedFlagChanged {
                add {
                    _QCCheckedFlagChanged += value;
                    _changedDelegateTable["QCCheckedFlag"] = _QCCheckedFlagChanged;
                }
                remove {
                    _QCCheckedFlagChanged -= value;
                    _changedDelegateTable["QCCheckedFlag"] = _QCCheckedFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFailedFlagChanging {
                add {
                    _QCFailedFlagChanging += value;
                    _changingDelegateTable["QCFailedFlag"] = _QCFailedFlagChanging;
                }
                remove {
                    _QCFailedFlagChanging -= value;
                    _changingDelegateTable["QCFailedFlag"] = _QCFailedFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFailedFlagChanged {
                add {
                    _QCFailedFlagChanged += value;
                    _changedDelegateTable["QCFailedFlag"] = _QCFailedFlagChanged;
                }
                remove {
                    _QCFailedFlagChanged -= value;
                    _changedDelegateTable["QCFailedFlag"] = _QCFailedFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaErrorFlagChanging {
                add {
                    _QCFilterCriteriaErrorFlagChanging += value;
                    _changingDelegateTable["QCFilterCriteriaErrorFlag"] = _QCFilterCriteriaErrorFlagChanging;
                }
                remove {
                    _QCFilterCriteriaErrorFlagChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaErrorFlag"] = _QCFilterCriteriaErrorFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaErrorFlagChanged {
                add {
                    _QCFilterCriteriaErrorFlagChanged += value;
                    _changedDelegateTable["QCFilterCriteriaErrorFlag"] = _QCFilterCriteriaErrorFlagChanged;
                }
                remove {
                    _QCFilterCriteriaErrorFlagChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaErrorFlag"] = _QCFilterCriteriaErrorFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaLowerExpectedValueChanging {
                add {
                    _QCFilterCriteriaLowerExpectedValueChanging += value;
                    _changingDelegateTable["QCFilterCriteriaLowerExpectedValue"] = _QCFilterCriteriaLowerExpectedValueChanging;
                }
                remove {
                    _QCFilterCriteriaLowerExpectedValueChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaLowerExpectedValue"] = _QCFilterCriteriaLowerExpectedValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaLowerExpectedValueChanged {
                add {
                    _QCFilterCriteriaLowerExpectedValueChanged += value;
                    _changedDelegateTable["QCFilterCriteriaLowerExpectedValue"] = _QCFilterCriteriaLowerExpectedValueChanged;
                }
                remove {
                    _QCFilterCriteriaLowerExpectedValueChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaLowerExpectedValue"] = _QCFilterCriteriaLowerExpectedValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaUpperExpectedValueChanging {
                add {
                    _QCFilterCriteriaUpperExpectedValueChanging += value;
                    _changingDelegateTable["QCFilterCriteriaUpperExpectedValue"] = _QCFilterCriteriaUpperExpectedValueChanging;
                }
                remove {
                    _QCFilterCriteriaUpperExpectedValueChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaUpperExpectedValue"] = _QCFilterCriteriaUpperExpectedValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaUpperExpectedValueChanged {
                add {
                    _QCFilterCriteriaUpperExpectedValueChanged += value;
                    _changedDelegateTable["QCFilterCriteriaUpperExpectedValue"] = _QCFilterCriteriaUpperExpectedValueChanged;
                }
                remove {
                    _QCFilterCriteriaUpperExpectedValueChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaUpperExpectedValue"] = _QCFilterCriteriaUpperExpectedValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaLowerLimitChanging {
                add {
                    _QCFilterCriteriaLowerLimitChanging += value;
                    _changingDelegateTable["QCFilterCriteriaLowerLimit"] = _QCFilterCriteriaLowerLimitChanging;
                }
                remove {
                    _QCFilterCriteriaLowerLimitChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaLowerLimit"] = _QCFilterCriteriaLowerLimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaLowerLimitChanged {
                add {
                    _QCFilterCriteriaLowerLimitChanged += value;
                    _changedDelegateTable["QCFilterCriteriaLowerLimit"] = _QCFilterCriteriaLowerLimitChanged;
                }
                remove {
                    _QCFilterCriteriaLowerLimitChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaLowerLimit"] = _QCFilterCriteriaLowerLimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaMeasuredValueChanging {
                add {
                    _QCFilterCriteriaMeasuredValueChanging += value;
                    _changingDelegateTable["QCFilterCriteriaMeasuredValue"] = _QCFilterCriteriaMeasuredValueChanging;
                }
                remove {
                    _QCFilterCriteriaMeasuredValueChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaMeasuredValue"] = _QCFilterCriteriaMeasuredValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaMeasuredValueChanged {
                add {
                    _QCFilterCriteriaMeasuredValueChanged += value;
                    _changedDelegateTable["QCFilterCriteriaMeasuredValue"] = _QCFilterCriteriaMeasuredValueChanged;
                }
                remove {
                    _QCFilterCriteriaMeasuredValueChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaMeasuredValue"] = _QCFilterCriteriaMeasuredValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaUpperLimitChanging {
                add {
                    _QCFilterCriteriaUpperLimitChanging += value;
                    _changingDelegateTable["QCFilterCriteriaUpperLimit"] = _QCFilterCriteriaUpperLimitChanging;
                }
                remove {
                    _QCFilterCriteriaUpperLimitChanging -= value;
                    _changingDelegateTable["QCFilterCriteriaUpperLimit"] = _QCFilterCriteriaUpperLimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCFilterCriteriaUpperLimitChanged {
                add {
                    _QCFilterCriteriaUpperLimitChanged += value;
                    _changedDelegateTable["QCFilterCriteriaUpperLimit"] = _QCFilterCriteriaUpperLimitChanged;
                }
                remove {
                    _QCFilterCriteriaUpperLimitChanged -= value;
                    _changedDelegateTable["QCFilterCriteriaUpperLimit"] = _QCFilterCriteriaUpperLimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaErrorFlagChanging {
                add {
                    _QCMainCriteriaErrorFlagChanging += value;
                    _changingDelegateTable["QCMainCriteriaErrorFlag"] = _QCMainCriteriaErrorFlagChanging;
                }
                remove {
                    _QCMainCriteriaErrorFlagChanging -= value;
                    _changingDelegateTable["QCMainCriteriaErrorFlag"] = _QCMainCriteriaErrorFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaErrorFlagChanged {
                add {
                    _QCMainCriteriaErrorFlagChanged += value;
                    _changedDelegateTable["QCMainCriteriaErrorFlag"] = _QCMainCriteriaErrorFlagChanged;
                }
                remove {
                    _QCMainCriteriaErrorFlagChanged -= value;
                    _changedDelegateTable["QCMainCriteriaErrorFlag"] = _QCMainCriteriaErrorFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerExpectedValueChanging {
                add {
                    _QCMainCriteriaLowerExpectedValueChanging += value;
                    _changingDelegateTable["QCMainCriteriaLowerExpectedValue"] = _QCMainCriteriaLowerExpectedValueChanging;
                }
                remove {
                    _QCMainCriteriaLowerExpectedValueChanging -= value;
                    _changingDelegateTable["QCMainCriteriaLowerExpectedValue"] = _QCMainCriteriaLowerExpectedValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerExpectedValueChanged {
                add {
                    _QCMainCriteriaLowerExpectedValueChanged += value;
                    _changedDelegateTable["QCMainCriteriaLowerExpectedValue"] = _QCMainCriteriaLowerExpectedValueChanged;
                }
                remove {
                    _QCMainCriteriaLowerExpectedValueChanged -= value;
                    _changedDelegateTable["QCMainCriteriaLowerExpectedValue"] = _QCMainCriteriaLowerExpectedValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperExpectedValueChanging {
                add {
                    _QCMainCriteriaUpperExpectedValueChanging += value;
                    _changingDelegateTable["QCMainCriteriaUpperExpectedValue"] = _QCMainCriteriaUpperExpectedValueChanging;
                }
                remove {
                    _QCMainCriteriaUpperExpectedValueChanging -= value;
                    _changingDelegateTable["QCMainCriteriaUpperExpectedValue"] = _QCMainCriteriaUpperExpectedValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperExpectedValueChanged {
                add {
                    _QCMainCriteriaUpperExpectedValueChanged += value;
                    _changedDelegateTable["QCMainCriteriaUpperExpectedValue"] = _QCMainCriteriaUpperExpectedValueChanged;
                }
                remove {
                    _QCMainCriteriaUpperExpectedValueChanged -= value;
                    _changedDelegateTable["QCMainCriteriaUpperExpectedValue"] = _QCMainCriteriaUpperExpectedValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerError1LimitChanging {
                add {
                    _QCMainCriteriaLowerError1LimitChanging += value;
                    _changingDelegateTable["QCMainCriteriaLowerError1Limit"] = _QCMainCriteriaLowerError1LimitChanging;
                }
                remove {
                    _QCMainCriteriaLowerError1LimitChanging -= value;
                    _changingDelegateTable["QCMainCriteriaLowerError1Limit"] = _QCMainCriteriaLowerError1LimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerError1LimitChanged {
                add {
                    _QCMainCriteriaLowerError1LimitChanged += value;
                    _changedDelegateTable["QCMainCriteriaLowerError1Limit"] = _QCMainCriteriaLowerError1LimitChanged;
                }
                remove {
                    _QCMainCriteriaLowerError1LimitChanged -= value;
                    _changedDelegateTable["QCMainCriteriaLowerError1Limit"] = _QCMainCriteriaLowerError1LimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerError2LimitChanging {
                add {
                    _QCMainCriteriaLowerError2LimitChanging += value;
                    _changingDelegateTable["QCMainCriteriaLowerError2Limit"] = _QCMainCriteriaLowerError2LimitChanging;
                }
                remove {
                    _QCMainCriteriaLowerError2LimitChanging -= value;
                    _changingDelegateTable["QCMainCriteriaLowerError2Limit"] = _QCMainCriteriaLowerError2LimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaLowerError2LimitChanged {
                add {
                    _QCMainCriteriaLowerError2LimitChanged += value;
                    _changedDelegateTable["QCMainCriteriaLowerError2Limit"] = _QCMainCriteriaLowerError2LimitChanged;
                }
                remove {
                    _QCMainCriteriaLowerError2LimitChanged -= value;
                    _changedDelegateTable["QCMainCriteriaLowerError2Limit"] = _QCMainCriteriaLowerError2LimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaMeasuredValueChanging {
                add {
                    _QCMainCriteriaMeasuredValueChanging += value;
                    _changingDelegateTable["QCMainCriteriaMeasuredValue"] = _QCMainCriteriaMeasuredValueChanging;
                }
                remove {
                    _QCMainCriteriaMeasuredValueChanging -= value;
                    _changingDelegateTable["QCMainCriteriaMeasuredValue"] = _QCMainCriteriaMeasuredValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaMeasuredValueChanged {
                add {
                    _QCMainCriteriaMeasuredValueChanged += value;
                    _changedDelegateTable["QCMainCriteriaMeasuredValue"] = _QCMainCriteriaMeasuredValueChanged;
                }
                remove {
                    _QCMainCriteriaMeasuredValueChanged -= value;
                    _changedDelegateTable["QCMainCriteriaMeasuredValue"] = _QCMainCriteriaMeasuredValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperError1LimitChanging {
                add {
                    _QCMainCriteriaUpperError1LimitChanging += value;
                    _changingDelegateTable["QCMainCriteriaUpperError1Limit"] = _QCMainCriteriaUpperError1LimitChanging;
                }
                remove {
                    _QCMainCriteriaUpperError1LimitChanging -= value;
                    _changingDelegateTable["QCMainCriteriaUpperError1Limit"] = _QCMainCriteriaUpperError1LimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperError1LimitChanged {
                add {
                    _QCMainCriteriaUpperError1LimitChanged += value;
                    _changedDelegateTable["QCMainCriteriaUpperError1Limit"] = _QCMainCriteriaUpperError1LimitChanged;
                }
                remove {
                    _QCMainCriteriaUpperError1LimitChanged -= value;
                    _changedDelegateTable["QCMainCriteriaUpperError1Limit"] = _QCMainCriteriaUpperError1LimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperError2LimitChanging {
                add {
                    _QCMainCriteriaUpperError2LimitChanging += value;
                    _changingDelegateTable["QCMainCriteriaUpperError2Limit"] = _QCMainCriteriaUpperError2LimitChanging;
                }
                remove {
                    _QCMainCriteriaUpperError2LimitChanging -= value;
                    _changingDelegateTable["QCMainCriteriaUpperError2Limit"] = _QCMainCriteriaUpperError2LimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMainCriteriaUpperError2LimitChanged {
                add {
                    _QCMainCriteriaUpperError2LimitChanged += value;
                    _changedDelegateTable["QCMainCriteriaUpperError2Limit"] = _QCMainCriteriaUpperError2LimitChanged;
                }
                remove {
                    _QCMainCriteriaUpperError2LimitChanged -= value;
                    _changedDelegateTable["QCMainCriteriaUpperError2Limit"] = _QCMainCriteriaUpperError2LimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCReportFlagChanging {
                add {
                    _QCReportFlagChanging += value;
                    _changingDelegateTable["QCReportFlag"] = _QCReportFlagChanging;
                }
                remove {
                    _QCReportFlagChanging -= value;
                    _changingDelegateTable["QCReportFlag"] = _QCReportFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCReportFlagChanged {
                add {
                    _QCReportFlagChanged += value;
                    _changedDelegateTable["QCReportFlag"] = _QCReportFlagChanged;
                }
                remove {
                    _QCReportFlagChanged -= value;
                    _changedDelegateTable["QCReportFlag"] = _QCReportFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCTotalErrorFlagChanging {
                add {
                    _QCTotalErrorFlagChanging += value;
                    _changingDelegateTable["QCTotalErrorFlag"] = _QCTotalErrorFlagChanging;
                }
                remove {
                    _QCTotalErrorFlagChanging -= value;
                    _changingDelegateTable["QCTotalErrorFlag"] = _QCTotalErrorFlagChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCTotalErrorFlagChanged {
                add {
                    _QCTotalErrorFlagChanged += value;
                    _changedDelegateTable["QCTotalErrorFlag"] = _QCTotalErrorFlagChanged;
                }
                remove {
                    _QCTotalErrorFlagChanged -= value;
                    _changedDelegateTable["QCTotalErrorFlag"] = _QCTotalErrorFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RAmountChanging {
                add {
                    _RAmountChanging += value;
                    _changingDelegateTable["RAmount"] = _RAmountChanging;
                }
                remove {
                    _RAmountChanging -= value;
                    _changingDelegateTable["RAmount"] = _RAmountChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RAmountChanged {
                add {
                    _RAmountChanged += value;
                    _changedDelegateTable["RAmount"] = _RAmountChanged;
                }
                remove {
                    _RAmountChanged -= value;
                    _changedDelegateTable["RAmount"] = _RAmountChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel1Changing {
                add {
                    _ReferenceQCLevel1Changing += value;
                    _changingDelegateTable["ReferenceQCLevel1"] = _ReferenceQCLevel1Changing;
                }
                remove {
                    _ReferenceQCLevel1Changing -= value;
                    _changingDelegateTable["ReferenceQCLevel1"] = _ReferenceQCLevel1Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel1Changed {
                add {
                    _ReferenceQCLevel1Changed += value;
                    _changedDelegateTable["ReferenceQCLevel1"] = _ReferenceQCLevel1Changed;
                }
                remove {
                    _ReferenceQCLevel1Changed -= value;
                    _changedDelegateTable["ReferenceQCLevel1"] = _ReferenceQCLevel1Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel2Changing {
                add {
                    _ReferenceQCLevel2Changing += value;
                    _changingDelegateTable["ReferenceQCLevel2"] = _ReferenceQCLevel2Changing;
                }
                remove {
                    _ReferenceQCLevel2Changing -= value;
                    _changingDelegateTable["ReferenceQCLevel2"] = _ReferenceQCLevel2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel2Changed {
                add {
                    _ReferenceQCLevel2Changed += value;
                    _changedDelegateTable["ReferenceQCLevel2"] = _ReferenceQCLevel2Changed;
                }
                remove {
                    _ReferenceQCLevel2Changed -= value;
                    _changedDelegateTable["ReferenceQCLevel2"] = _ReferenceQCLevel2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel3Changing {
                add {
                    _ReferenceQCLevel3Changing += value;
                    _changingDelegateTable["ReferenceQCLevel3"] = _ReferenceQCLevel3Changing;
                }
                remove {
                    _ReferenceQCLevel3Changing -= value;
                    _changingDelegateTable["ReferenceQCLevel3"] = _ReferenceQCLevel3Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceQCLevel3Changed {
                add {
                    _ReferenceQCLevel3Changed += value;
                    _changedDelegateTable["ReferenceQCLevel3"] = _ReferenceQCLevel3Changed;
                }
                remove {
                    _ReferenceQCLevel3Changed -= value;
                    _changedDelegateTable["ReferenceQCLevel3"] = _ReferenceQCLevel3Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceBlankChanging {
                add {
                    _ReferenceBlankChanging += value;
                    _changingDelegateTable["ReferenceBlank"] = _ReferenceBlankChanging;
                }
                remove {
                    _ReferenceBlankChanging -= value;
                    _changingDelegateTable["ReferenceBlank"] = _ReferenceBlankChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceBlankChanged {
                add {
                    _ReferenceBlankChanged += value;
                    _changedDelegateTable["ReferenceBlank"] = _ReferenceBlankChanged;
                }
                remove {
                    _ReferenceBlankChanged -= value;
                    _changedDelegateTable["ReferenceBlank"] = _ReferenceBlankChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ROrRPDRefValueChanging {
                add {
                    _ROrRPDRefValueChanging += value;
                    _changingDelegateTable["ROrRPDRefValue"] = _ROrRPDRefValueChanging;
                }
                remove {
                    _ROrRPDRefValueChanging -= value;
                    _changingDelegateTable["ROrRPDRefValue"] = _ROrRPDRefValueChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ROrRPDRefValueChanged {
                add {
                    _ROrRPDRefValueChanged += value;
                    _changedDelegateTable["ROrRPDRefValue"] = _ROrRPDRefValueChanged;
                }
                remove {
                    _ROrRPDRefValueChanged -= value;
                    _changedDelegateTable["ROrRPDRefValue"] = _ROrRPDRefValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQAtomicNumberChanging {
                add {
                    _SQAtomicNumberChanging += value;
                    _changingDelegateTable["SQAtomicNumber"] = _SQAtomicNumberChanging;
                }
                remove {
                    _SQAtomicNumberChanging -= value;
                    _changingDelegateTable["SQAtomicNumber"] = _SQAtomicNumberChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQAtomicNumberChanged {
                add {
                    _SQAtomicNumberChanged += value;
                    _changedDelegateTable["SQAtomicNumber"] = _SQAtomicNumberChanged;
                }
                remove {
                    _SQAtomicNumberChanged -= value;
                    _changedDelegateTable["SQAtomicNumber"] = _SQAtomicNumberChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQBkgCPSChanging {
                add {
                    _SQBkgCPSChanging += value;
                    _changingDelegateTable["SQBkgCPS"] = _SQBkgCPSChanging;
                }
                remove {
                    _SQBkgCPSChanging -= value;
                    _changingDelegateTable["SQBkgCPS"] = _SQBkgCPSChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQBkgCPSChanged {
                add {
                    _SQBkgCPSChanged += value;
                    _changedDelegateTable["SQBkgCPS"] = _SQBkgCPSChanged;
                }
                remove {
                    _SQBkgCPSChanged -= value;
                    _changedDelegateTable["SQBkgCPS"] = _SQBkgCPSChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQBlankConcChanging {
                add {
                    _SQBlankConcChanging += value;
                    _changingDelegateTable["SQBlankConc"] = _SQBlankConcChanging;
                }
                remove {
                    _SQBlankConcChanging -= value;
                    _changingDelegateTable["SQBlankConc"] = _SQBlankConcChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQBlankConcChanged {
                add {
                    _SQBlankConcChanged += value;
                    _changedDelegateTable["SQBlankConc"] = _SQBlankConcChanged;
                }
                remove {
                    _SQBlankConcChanged -= value;
                    _changedDelegateTable["SQBlankConc"] = _SQBlankConcChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQCPSChanging {
                add {
                    _SQCPSChanging += value;
                    _changingDelegateTable["SQCPS"] = _SQCPSChanging;
                }
                remove {
                    _SQCPSChanging -= value;
                    _changingDelegateTable["SQCPS"] = _SQCPSChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SQCPSChanged {
                add {
                    _SQCPSChanged += value;
                    _changedDelegateTable["SQCPS"] = _SQCPSChanged;
                }
                remove {
                    _SQCPSChanged -= value;
                    _changedDelegateTable["SQCPS"] = _SQCPSChanged;
                }
            }
        }
    }
}
