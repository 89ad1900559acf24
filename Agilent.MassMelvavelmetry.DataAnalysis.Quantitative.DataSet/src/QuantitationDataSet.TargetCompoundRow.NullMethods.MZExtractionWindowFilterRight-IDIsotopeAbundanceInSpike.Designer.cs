namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZScanRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZScanRangeLowNull() {
                this[this.tableTargetCompound.MZScanRangeLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZScanRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZScanRangeHighNull() {
                this[this.tableTargetCompound.MZScanRangeHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNeutralLossGainNull() {
                return this.IsNull(this.tableTargetCompound.NeutralLossGainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNeutralLossGainNull() {
                this[this.tableTargetCompound.NeutralLossGainColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseAlgorithmTypeNull() {
                return this.IsNull(this.tableTargetCompound.NoiseAlgorithmTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseAlgorithmTypeNull() {
                this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseStandardDeviationMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseStandardDeviationMultiplierNull() {
                this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierAverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierAverageResponseFactorNull() {
                this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMinimumCurveFitR2Null() {
                return this.IsNull(this.tableTargetCompound.OutlierMinimumCurveFitR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMinimumCurveFitR2Null() {
                this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierRelativeResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRelativeResponseFactorNull() {
                this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierResponseCheckBelowLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierResponseCheckBelowLimitNull() {
                this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierResponseFactorNull() {
                this[this.tableTargetCompound.OutlierResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetCompound.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakSelectionCriterionNull() {
                return this.IsNull(this.tableTargetCompound.PeakSelectionCriterionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakSelectionCriterionNull() {
                this[this.tableTargetCompound.PeakSelectionCriterionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryHitPeakIDNull() {
                return this.IsNull(this.tableTargetCompound.PrimaryHitPeakIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryHitPeakIDNull() {
                this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMaximumDeviationNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMaximumDeviationNull() {
                this[this.tableTargetCompound.QCMaximumDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMaximumPercentRSDNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumPercentRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMaximumPercentRSDNull() {
                this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierFlagNull() {
                return this.IsNull(this.tableTargetCompound.QualifierFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierFlagNull() {
                this[this.tableTargetCompound.QualifierFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRatioMethodNull() {
                return this.IsNull(this.tableTargetCompound.QualifierRatioMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRatioMethodNull() {
                this[this.tableTargetCompound.QualifierRatioMethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitateByHeightNull() {
                return this.IsNull(this.tableTargetCompound.QuantitateByHeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitateByHeightNull() {
                this[this.tableTargetCompound.QuantitateByHeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetCompound.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetCompound.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceMSPathNameNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceMSPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceMSPathNameNull() {
                this[this.tableTargetCompound.ReferenceMSPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeRetentionTimeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeRetentionTimeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseCheckMinimumNull() {
                return this.IsNull(this.tableTargetCompound.ResponseCheckMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseCheckMinimumNull() {
                this[this.tableTargetCompound.ResponseCheckMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tableTargetCompound.RetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDeltaUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeDeltaUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDeltaUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeWindowNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeWindowNull() {
                this[this.tableTargetCompound.RetentionTimeWindowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeWindowUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRightRetentionTimeDeltaNull() {
                return this.IsNull(this.tableTargetCompound.RightRetentionTimeDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRightRetentionTimeDeltaNull() {
                this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRxUnlabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRxUnlabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRyLabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RyLabeledIsotopicDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRyLabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountLimitHighNull() {
                this[this.tableTargetCompound.SampleAmountLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountLimitLowNull() {
                this[this.tableTargetCompound.SampleAmountLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScanTypeNull() {
                return this.IsNull(this.tableTargetCompound.ScanTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScanTypeNull() {
                this[this.tableTargetCompound.ScanTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetCompound.SelectedMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedMZNull() {
                this[this.tableTargetCompound.SelectedMZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalTypeNull() {
                return this.IsNull(this.tableTargetCompound.SignalTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalTypeNull() {
                this[this.tableTargetCompound.SignalTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingNull() {
                this[this.tableTargetCompound.SmoothingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingFunctionWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingFunctionWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingFunctionWidthNull() {
                this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingGaussianWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingGaussianWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingGaussianWidthNull() {
                this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationNull() {
                this[this.tableTargetCompound.SurrogateConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationLimitHighNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationLimitLowNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetCompoundIDStatusNull() {
                return this.IsNull(this.tableTargetCompound.TargetCompoundIDStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetCompoundIDStatusNull() {
                this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetCompound.ThresholdNumberOfPeaksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeReferenceFlagNull() {
                return this.IsNull(this.tableTargetCompound.TimeReferenceFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeReferenceFlagNull() {
                this[this.tableTargetCompound.TimeReferenceFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeSegmentNull() {
                return this.IsNull(this.tableTargetCompound.TimeSegmentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeSegmentNull() {
                this[this.tableTargetCompound.TimeSegmentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetCompound.TransitionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTransitionNull() {
                this[this.tableTargetCompound.TransitionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUncertaintyRelativeOrAbsoluteNull() {
                return this.IsNull(this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUncertaintyRelativeOrAbsoluteNull() {
                this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserCustomCalculationNull() {
                this[this.tableTargetCompound.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetCompound.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefinedNull() {
                this[this.tableTargetCompound.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.AverageConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageConcentrationNull() {
                this[this.tableTargetCompound.AverageConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageRawCountOrCPSNull() {
                return this.IsNull(this.tableTargetCompound.AverageRawCountOrCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageRawCountOrCPSNull() {
                this[this.tableTargetCompound.AverageRawCountOrCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTargetResponseNull() {
                return this.IsNull(this.tableTargetCompound.AverageTargetResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTargetResponseNull() {
                this[this.tableTargetCompound.AverageTargetResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgCPSNull() {
                return this.IsNull(this.tableTargetCompound.BkgCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgCPSNull() {
                this[this.tableTargetCompound.BkgCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBlankConcCheckLevelNull() {
                return this.IsNull(this.tableTargetCompound.BlankConcCheckLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBlankConcCheckLevelNull() {
                this[this.tableTargetCompound.BlankConcCheckLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculatedConcentrationSDNull() {
                return this.IsNull(this.tableTargetCompound.CalculatedConcentrationSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalculatedConcentrationSDNull() {
                this[this.tableTargetCompound.CalculatedConcentrationSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalStabilityCheckLevelNull() {
                return this.IsNull(this.tableTargetCompound.CalStabilityCheckLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalStabilityCheckLevelNull() {
                this[this.tableTargetCompound.CalStabilityCheckLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountRSDThresholdValueNull() {
                return this.IsNull(this.tableTargetCompound.CountRSDThresholdValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountRSDThresholdValueNull() {
                this[this.tableTargetCompound.CountRSDThresholdValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPSSDNull() {
                return this.IsNull(this.tableTargetCompound.CPSSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSSDNull() {
                this[this.tableTargetCompound.CPSSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitANull() {
                return this.IsNull(this.tableTargetCompound.CurveFitAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitANull() {
                this[this.tableTargetCompound.CurveFitAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitBNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitBNull() {
                this[this.tableTargetCompound.CurveFitBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitCNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitCNull() {
                this[this.tableTargetCompound.CurveFitCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitBECNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitBECColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitBECNull() {
                this[this.tableTargetCompound.CurveFitBECColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitRNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitRNull() {
                this[this.tableTargetCompound.CurveFitRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tableTargetCompound.DetectorModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tableTargetCompound.DetectorModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFinalAverageConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.FinalAverageConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFinalAverageConcentrationNull() {
                this[this.tableTargetCompound.FinalAverageConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQBlankConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.FQBlankConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQBlankConcentrationNull() {
                this[this.tableTargetCompound.FQBlankConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQUsedFlagNull() {
                return this.IsNull(this.tableTargetCompound.FQUsedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQUsedFlagNull() {
                this[this.tableTargetCompound.FQUsedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDAnalyteNameNull() {
                return this.IsNull(this.tableTargetCompound.IDAnalyteNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDAnalyteNameNull() {
                this[this.tableTargetCompound.IDAnalyteNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDAtomicNumberNull() {
                return this.IsNull(this.tableTargetCompound.IDAtomicNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDAtomicNumberNull() {
                this[this.tableTargetCompound.IDAtomicNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDIsotopeAbundanceInSampleNull() {
                return this.IsNull(this.tableTargetCompound.IDIsotopeAbundanceInSampleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDIsotopeAbundanceInSampleNull() {
                this[this.tableTargetCompound.IDIsotopeAbundanceInSampleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDIsotopeAbundanceInSpikeNull() {
                return this.IsNull(this.tableTargetCompound.IDIsotopeAbundanceInSpikeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDIsotopeAbundanceInSpikeNull() {
                this[this.tableTargetCompound.IDIsotopeAbundanceInSpikeColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
