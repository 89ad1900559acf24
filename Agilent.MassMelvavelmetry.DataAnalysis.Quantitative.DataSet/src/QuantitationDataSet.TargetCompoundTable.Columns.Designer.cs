namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Returns strongly typed DataTable for TargetCompoundDataTable.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumAverageResponseFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumAverageResponseFactorColumn {
                get {
                    return this.columnMinimumAverageResponseFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumSignalToNoiseRatio.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumSignalToNoiseRatioColumn {
                get {
                    return this.columnMinimumSignalToNoiseRatio;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for Multiplier.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MultiplierColumn {
                get {
                    return this.columnMultiplier;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZ.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZExtractionWindowFilterLeft.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterLeftColumn {
                get {
                    return this.columnMZExtractionWindowFilterLeft;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZExtractionWindowFilterRight.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterRightColumn {
                get {
                    return this.columnMZExtractionWindowFilterRight;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZExtractionWindowUnits.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowUnitsColumn {
                get {
                    return this.columnMZExtractionWindowUnits;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZScanRangeLow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZScanRangeLowColumn {
                get {
                    return this.columnMZScanRangeLow;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MZScanRangeHigh.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZScanRangeHighColumn {
                get {
                    return this.columnMZScanRangeHigh;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for NeutralLossGain.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NeutralLossGainColumn {
                get {
                    return this.columnNeutralLossGain;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for NoiseAlgorithmType.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoiseAlgorithmTypeColumn {
                get {
                    return this.columnNoiseAlgorithmType;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for NoiseStandardDeviationMultiplier.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoiseStandardDeviationMultiplierColumn {
                get {
                    return this.columnNoiseStandardDeviationMultiplier;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierAverageResponseFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierAverageResponseFactorColumn {
                get {
                    return this.columnOutlierAverageResponseFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierMinimumCurveFitR2.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMinimumCurveFitR2Column {
                get {
                    return this.columnOutlierMinimumCurveFitR2;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierRelativeResponseFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierRelativeResponseFactorColumn {
                get {
                    return this.columnOutlierRelativeResponseFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierResponseCheckBelowLimit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierResponseCheckBelowLimitColumn {
                get {
                    return this.columnOutlierResponseCheckBelowLimit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierResponseFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierResponseFactorColumn {
                get {
                    return this.columnOutlierResponseFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for PeakFilterThreshold.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdColumn {
                get {
                    return this.columnPeakFilterThreshold;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for PeakFilterThresholdValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdValueColumn {
                get {
                    return this.columnPeakFilterThresholdValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for PeakSelectionCriterion.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakSelectionCriterionColumn {
                get {
                    return this.columnPeakSelectionCriterion;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for PrimaryHitPeakID.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrimaryHitPeakIDColumn {
                get {
                    return this.columnPrimaryHitPeakID;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMaximumDeviation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMaximumDeviationColumn {
                get {
                    return this.columnQCMaximumDeviation;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMaximumPercentRSD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMaximumPercentRSDColumn {
                get {
                    return this.columnQCMaximumPercentRSD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QualifierFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierFlagColumn {
                get {
                    return this.columnQualifierFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QualifierRatioMethod.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierRatioMethodColumn {
                get {
                    return this.columnQualifierRatioMethod;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QuantitateByHeight.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantitateByHeightColumn {
                get {
                    return this.columnQuantitateByHeight;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QuantitationMessage.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantitationMessageColumn {
                get {
                    return this.columnQuantitationMessage;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ReferenceMSPathName.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceMSPathNameColumn {
                get {
                    return this.columnReferenceMSPathName;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RelativeResponseFactorMaximumPercentDeviation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeResponseFactorMaximumPercentDeviationColumn {
                get {
                    return this.columnRelativeResponseFactorMaximumPercentDeviation;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RelativeRetentionTimeMaximumPercentDeviation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeRetentionTimeMaximumPercentDeviationColumn {
                get {
                    return this.columnRelativeRetentionTimeMaximumPercentDeviation;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ResponseCheckMinimum.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResponseCheckMinimumColumn {
                get {
                    return this.columnResponseCheckMinimum;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ResponseFactorMaximumPercentDeviation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResponseFactorMaximumPercentDeviationColumn {
                get {
                    return this.columnResponseFactorMaximumPercentDeviation;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RetentionTime.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RetentionTimeDeltaUnits.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeDeltaUnitsColumn {
                get {
                    return this.columnRetentionTimeDeltaUnits;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RetentionTimeWindow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeWindowColumn {
                get {
                    return this.columnRetentionTimeWindow;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RetentionTimeWindowUnits.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeWindowUnitsColumn {
                get {
                    return this.columnRetentionTimeWindowUnits;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RightRetentionTimeDelta.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RightRetentionTimeDeltaColumn {
                get {
                    return this.columnRightRetentionTimeDelta;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RxUnlabeledIsotopicDilution.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RxUnlabeledIsotopicDilutionColumn {
                get {
                    return this.columnRxUnlabeledIsotopicDilution;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RyLabeledIsotopicDilution.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RyLabeledIsotopicDilutionColumn {
                get {
                    return this.columnRyLabeledIsotopicDilution;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SampleAmountLimitHigh.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleAmountLimitHighColumn {
                get {
                    return this.columnSampleAmountLimitHigh;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SampleAmountLimitLow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleAmountLimitLowColumn {
                get {
                    return this.columnSampleAmountLimitLow;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ScanType.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ScanTypeColumn {
                get {
                    return this.columnScanType;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SelectedMZ.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedMZColumn {
                get {
                    return this.columnSelectedMZ;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SignalType.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SignalTypeColumn {
                get {
                    return this.columnSignalType;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for Smoothing.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmoothingColumn {
                get {
                    return this.columnSmoothing;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SmoothingFunctionWidth.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmoothingFunctionWidthColumn {
                get {
                    return this.columnSmoothingFunctionWidth;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SmoothingGaussianWidth.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmoothingGaussianWidthColumn {
                get {
                    return this.columnSmoothingGaussianWidth;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SurrogateConcentration.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogateConcentrationColumn {
                get {
                    return this.columnSurrogateConcentration;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SurrogateConcentrationLimitHigh.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogateConcentrationLimitHighColumn {
                get {
                    return this.columnSurrogateConcentrationLimitHigh;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SurrogateConcentrationLimitLow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogateConcentrationLimitLowColumn {
                get {
                    return this.columnSurrogateConcentrationLimitLow;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SurrogatePercentRecoveryMaximum.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogatePercentRecoveryMaximumColumn {
                get {
                    return this.columnSurrogatePercentRecoveryMaximum;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SurrogatePercentRecoveryMinimum.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogatePercentRecoveryMinimumColumn {
                get {
                    return this.columnSurrogatePercentRecoveryMinimum;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for TargetCompoundIDStatus.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetCompoundIDStatusColumn {
                get {
                    return this.columnTargetCompoundIDStatus;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ThresholdNumberOfPeaks.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ThresholdNumberOfPeaksColumn {
                get {
                    return this.columnThresholdNumberOfPeaks;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for TimeReferenceFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeReferenceFlagColumn {
                get {
                    return this.columnTimeReferenceFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for TimeSegment.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeSegmentColumn {
                get {
                    return this.columnTimeSegment;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for Transition.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TransitionColumn {
                get {
                    return this.columnTransition;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for UncertaintyRelativeOrAbsolute.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UncertaintyRelativeOrAbsoluteColumn {
                get {
                    return this.columnUncertaintyRelativeOrAbsolute;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for UserCustomCalculation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for UserDefined.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserDefinedColumn {
                get {
                    return this.columnUserDefined;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for AverageConcentration.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageConcentrationColumn {
                get {
                    return this.columnAverageConcentration;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for AverageRawCountOrCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageRawCountOrCPSColumn {
                get {
                    return this.columnAverageRawCountOrCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for AverageTargetResponse.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageTargetResponseColumn {
                get {
                    return this.columnAverageTargetResponse;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for BkgCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BkgCPSColumn {
                get {
                    return this.columnBkgCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for BlankConcCheckLevel.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BlankConcCheckLevelColumn {
                get {
                    return this.columnBlankConcCheckLevel;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CalculatedConcentrationSD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalculatedConcentrationSDColumn {
                get {
                    return this.columnCalculatedConcentrationSD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CalStabilityCheckLevel.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalStabilityCheckLevelColumn {
                get {
                    return this.columnCalStabilityCheckLevel;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CountRSDThresholdValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CountRSDThresholdValueColumn {
                get {
                    return this.columnCountRSDThresholdValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CPSSD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPSSDColumn {
                get {
                    return this.columnCPSSD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CurveFitA.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitAColumn {
                get {
                    return this.columnCurveFitA;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CurveFitB.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitBColumn {
                get {
                    return this.columnCurveFitB;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CurveFitC.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitCColumn {
                get {
                    return this.columnCurveFitC;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CurveFitBEC.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitBECColumn {
                get {
                    return this.columnCurveFitBEC;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for CurveFitR.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitRColumn {
                get {
                    return this.columnCurveFitR;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for DetectorMode.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DetectorModeColumn {
                get {
                    return this.columnDetectorMode;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for FinalAverageConcentration.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinalAverageConcentrationColumn {
                get {
                    return this.columnFinalAverageConcentration;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for FQBlankConcentration.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQBlankConcentrationColumn {
                get {
                    return this.columnFQBlankConcentration;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for FQUsedFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQUsedFlagColumn {
                get {
                    return this.columnFQUsedFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDAnalyteName.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDAnalyteNameColumn {
                get {
                    return this.columnIDAnalyteName;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDAtomicNumber.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDAtomicNumberColumn {
                get {
                    return this.columnIDAtomicNumber;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDIsotopeAbundanceInSample.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDIsotopeAbundanceInSampleColumn {
                get {
                    return this.columnIDIsotopeAbundanceInSample;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDIsotopeAbundanceInSpike.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDIsotopeAbundanceInSpikeColumn {
                get {
                    return this.columnIDIsotopeAbundanceInSpike;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDMassBiasCorrectionFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDMassBiasCorrectionFactorColumn {
                get {
                    return this.columnIDMassBiasCorrectionFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDPartnerMass.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDPartnerMassColumn {
                get {
                    return this.columnIDPartnerMass;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDSampleUnit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDSampleUnitColumn {
                get {
                    return this.columnIDSampleUnit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDSampleWeightOrVolume.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDSampleWeightOrVolumeColumn {
                get {
                    return this.columnIDSampleWeightOrVolume;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDSpikeUnit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDSpikeUnitColumn {
                get {
                    return this.columnIDSpikeUnit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDSpikeWeightOrVolume.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDSpikeWeightOrVolumeColumn {
                get {
                    return this.columnIDSpikeWeightOrVolume;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IDUnit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDUnitColumn {
                get {
                    return this.columnIDUnit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IntegrationTime.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationTimeColumn {
                get {
                    return this.columnIntegrationTime;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IRAbundance.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRAbundanceColumn {
                get {
                    return this.columnIRAbundance;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IRUsedFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRUsedFlagColumn {
                get {
                    return this.columnIRUsedFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IRElementName.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRElementNameColumn {
                get {
                    return this.columnIRElementName;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for IsoStdCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsoStdCPSColumn {
                get {
                    return this.columnIsoStdCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ISTDMZ.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDMZColumn {
                get {
                    return this.columnISTDMZ;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ISTDRecoveryPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDRecoveryPercentColumn {
                get {
                    return this.columnISTDRecoveryPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ISTDRefCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDRefCPSColumn {
                get {
                    return this.columnISTDRefCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MasterCurveFitFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MasterCurveFitFactorColumn {
                get {
                    return this.columnMasterCurveFitFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MasterISTD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MasterISTDColumn {
                get {
                    return this.columnMasterISTD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumBlankConcCheck.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumBlankConcCheckColumn {
                get {
                    return this.columnMaximumBlankConcCheck;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumCalStabilityCheck.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumCalStabilityCheckColumn {
                get {
                    return this.columnMaximumCalStabilityCheck;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumCountRSD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumCountRSDColumn {
                get {
                    return this.columnMaximumCountRSD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumISTDRecoveryPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumISTDRecoveryPercentColumn {
                get {
                    return this.columnMaximumISTDRecoveryPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumQCLevel1.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel1Column {
                get {
                    return this.columnMaximumQCLevel1;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumQCLevel2.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel2Column {
                get {
                    return this.columnMaximumQCLevel2;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MaximumQCLevel3.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel3Column {
                get {
                    return this.columnMaximumQCLevel3;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MethodRetentionTime.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MethodRetentionTimeColumn {
                get {
                    return this.columnMethodRetentionTime;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumCalStabilityCheck.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumCalStabilityCheckColumn {
                get {
                    return this.columnMinimumCalStabilityCheck;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumConcentrationToReport.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumConcentrationToReportColumn {
                get {
                    return this.columnMinimumConcentrationToReport;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumCurveFitR.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumCurveFitRColumn {
                get {
                    return this.columnMinimumCurveFitR;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumISTDRecoveryPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumISTDRecoveryPercentColumn {
                get {
                    return this.columnMinimumISTDRecoveryPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumQCLevel1.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel1Column {
                get {
                    return this.columnMinimumQCLevel1;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumQCLevel2.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel2Column {
                get {
                    return this.columnMinimumQCLevel2;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for MinimumQCLevel3.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel3Column {
                get {
                    return this.columnMinimumQCLevel3;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OriginalCalibConcs.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OriginalCalibConcsColumn {
                get {
                    return this.columnOriginalCalibConcs;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierBlankConcCheck.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBlankConcCheckColumn {
                get {
                    return this.columnOutlierBlankConcCheck;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierCalStabilityCheck.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCalStabilityCheckColumn {
                get {
                    return this.columnOutlierCalStabilityCheck;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierISTDRecoveryPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierISTDRecoveryPercentColumn {
                get {
                    return this.columnOutlierISTDRecoveryPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierMaximumCountRSD.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMaximumCountRSDColumn {
                get {
                    return this.columnOutlierMaximumCountRSD;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierMinimumCurveFitR.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMinimumCurveFitRColumn {
                get {
                    return this.columnOutlierMinimumCurveFitR;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierQCLevel1.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCLevel1Column {
                get {
                    return this.columnOutlierQCLevel1;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierQCLevel2.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCLevel2Column {
                get {
                    return this.columnOutlierQCLevel2;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for OutlierQCLevel3.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCLevel3Column {
                get {
                    return this.columnOutlierQCLevel3;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QC1StabilityPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QC1StabilityPercentColumn {
                get {
                    return this.columnQC1StabilityPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QC2StabilityPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QC2StabilityPercentColumn {
                get {
                    return this.columnQC2StabilityPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QC3StabilityPercent.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QC3StabilityPercentColumn {
                get {
                    return this.columnQC3StabilityPercent;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCCheckedFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCCheckedFlagColumn {
                get {
                    return this.columnQCCheckedFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFailedFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFailedFlagColumn {
                get {
                    return this.columnQCFailedFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaErrorFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaErrorFlagColumn {
                get {
                    return this.columnQCFilterCriteriaErrorFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaLowerExpectedValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaLowerExpectedValueColumn {
                get {
                    return this.columnQCFilterCriteriaLowerExpectedValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaUpperExpectedValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaUpperExpectedValueColumn {
                get {
                    return this.columnQCFilterCriteriaUpperExpectedValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaLowerLimit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaLowerLimitColumn {
                get {
                    return this.columnQCFilterCriteriaLowerLimit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaMeasuredValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaMeasuredValueColumn {
                get {
                    return this.columnQCFilterCriteriaMeasuredValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCFilterCriteriaUpperLimit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaUpperLimitColumn {
                get {
                    return this.columnQCFilterCriteriaUpperLimit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaErrorFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaErrorFlagColumn {
                get {
                    return this.columnQCMainCriteriaErrorFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaLowerExpectedValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerExpectedValueColumn {
                get {
                    return this.columnQCMainCriteriaLowerExpectedValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaUpperExpectedValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperExpectedValueColumn {
                get {
                    return this.columnQCMainCriteriaUpperExpectedValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaLowerError1Limit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerError1LimitColumn {
                get {
                    return this.columnQCMainCriteriaLowerError1Limit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaLowerError2Limit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerError2LimitColumn {
                get {
                    return this.columnQCMainCriteriaLowerError2Limit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaMeasuredValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaMeasuredValueColumn {
                get {
                    return this.columnQCMainCriteriaMeasuredValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaUpperError1Limit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperError1LimitColumn {
                get {
                    return this.columnQCMainCriteriaUpperError1Limit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCMainCriteriaUpperError2Limit.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperError2LimitColumn {
                get {
                    return this.columnQCMainCriteriaUpperError2Limit;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCReportFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCReportFlagColumn {
                get {
                    return this.columnQCReportFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for QCTotalErrorFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCTotalErrorFlagColumn {
                get {
                    return this.columnQCTotalErrorFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for RAmount.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RAmountColumn {
                get {
                    return this.columnRAmount;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ReferenceQCLevel1.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceQCLevel1Column {
                get {
                    return this.columnReferenceQCLevel1;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ReferenceQCLevel2.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceQCLevel2Column {
                get {
                    return this.columnReferenceQCLevel2;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ReferenceQCLevel3.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceQCLevel3Column {
                get {
                    return this.columnReferenceQCLevel3;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ReferenceBlank.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceBlankColumn {
                get {
                    return this.columnReferenceBlank;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for ROrRPDRefValue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ROrRPDRefValueColumn {
                get {
                    return this.columnROrRPDRefValue;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQAtomicNumber.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQAtomicNumberColumn {
                get {
                    return this.columnSQAtomicNumber;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQBkgCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBkgCPSColumn {
                get {
                    return this.columnSQBkgCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQBlankConc.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBlankConcColumn {
                get {
                    return this.columnSQBlankConc;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQCPS.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQCPSColumn {
                get {
                    return this.columnSQCPS;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQDuplicatedRow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQDuplicatedRowColumn {
                get {
                    return this.columnSQDuplicatedRow;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQElementName.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQElementNameColumn {
                get {
                    return this.columnSQElementName;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQFactor.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQFactorColumn {
                get {
                    return this.columnSQFactor;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQFinalResult.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQFinalResultColumn {
                get {
                    return this.columnSQFinalResult;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQIntegrationTime.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQIntegrationTimeColumn {
                get {
                    return this.columnSQIntegrationTime;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQISTDFlag.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDFlagColumn {
                get {
                    return this.columnSQISTDFlag;
                }
            }
            
            /// <summary>
            ///Gets strongly typed DataColumn for SQOutlierArgide.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierArgideColumn {
                get {
                    return this.columnSQOutlierArgide;
                }
            }
        }
    }
}

#pragma warning restore 1591
