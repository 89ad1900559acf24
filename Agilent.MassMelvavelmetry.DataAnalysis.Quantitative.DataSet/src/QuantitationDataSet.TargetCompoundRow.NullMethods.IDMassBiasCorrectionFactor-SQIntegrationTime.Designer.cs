namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;
    using System.Data;


    public partial class QuantitationDataSet : System.Data.DataSet {
        public partial class TargetCompoundRow : System.Data.DataRow {
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDMassBiasCorrectionFactorNull() {
                return this.IsNull(this.tableTargetCompound.IDMassBiasCorrectionFactorColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDMassBiasCorrectionFactorNull() {
                this[this.tableTargetCompound.IDMassBiasCorrectionFactorColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDPartnerMassNull() {
                return this.IsNull(this.tableTargetCompound.IDPartnerMassColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDPartnerMassNull() {
                this[this.tableTargetCompound.IDPartnerMassColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDSampleUnitNull() {
                return this.IsNull(this.tableTargetCompound.IDSampleUnitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDSampleUnitNull() {
                this[this.tableTargetCompound.IDSampleUnitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDSampleWeightOrVolumeNull() {
                return this.IsNull(this.tableTargetCompound.IDSampleWeightOrVolumeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDSampleWeightOrVolumeNull() {
                this[this.tableTargetCompound.IDSampleWeightOrVolumeColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDSpikeUnitNull() {
                return this.IsNull(this.tableTargetCompound.IDSpikeUnitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDSpikeUnitNull() {
                this[this.tableTargetCompound.IDSpikeUnitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDSpikeWeightOrVolumeNull() {
                return this.IsNull(this.tableTargetCompound.IDSpikeWeightOrVolumeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDSpikeWeightOrVolumeNull() {
                this[this.tableTargetCompound.IDSpikeWeightOrVolumeColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDUnitNull() {
                return this.IsNull(this.tableTargetCompound.IDUnitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDUnitNull() {
                this[this.tableTargetCompound.IDUnitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationTimeNull() {
                return this.IsNull(this.tableTargetCompound.IntegrationTimeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationTimeNull() {
                this[this.tableTargetCompound.IntegrationTimeColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRAbundanceNull() {
                return this.IsNull(this.tableTargetCompound.IRAbundanceColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRAbundanceNull() {
                this[this.tableTargetCompound.IRAbundanceColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRUsedFlagNull() {
                return this.IsNull(this.tableTargetCompound.IRUsedFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRUsedFlagNull() {
                this[this.tableTargetCompound.IRUsedFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRElementNameNull() {
                return this.IsNull(this.tableTargetCompound.IRElementNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRElementNameNull() {
                this[this.tableTargetCompound.IRElementNameColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsoStdCPSNull() {
                return this.IsNull(this.tableTargetCompound.IsoStdCPSColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsoStdCPSNull() {
                this[this.tableTargetCompound.IsoStdCPSColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDMZNull() {
                return this.IsNull(this.tableTargetCompound.ISTDMZColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDMZNull() {
                this[this.tableTargetCompound.ISTDMZColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDRecoveryPercentNull() {
                return this.IsNull(this.tableTargetCompound.ISTDRecoveryPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDRecoveryPercentNull() {
                this[this.tableTargetCompound.ISTDRecoveryPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDRefCPSNull() {
                return this.IsNull(this.tableTargetCompound.ISTDRefCPSColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDRefCPSNull() {
                this[this.tableTargetCompound.ISTDRefCPSColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMasterCurveFitFactorNull() {
                return this.IsNull(this.tableTargetCompound.MasterCurveFitFactorColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMasterCurveFitFactorNull() {
                this[this.tableTargetCompound.MasterCurveFitFactorColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMasterISTDNull() {
                return this.IsNull(this.tableTargetCompound.MasterISTDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMasterISTDNull() {
                this[this.tableTargetCompound.MasterISTDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumBlankConcCheckNull() {
                return this.IsNull(this.tableTargetCompound.MaximumBlankConcCheckColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumBlankConcCheckNull() {
                this[this.tableTargetCompound.MaximumBlankConcCheckColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumCalStabilityCheckNull() {
                return this.IsNull(this.tableTargetCompound.MaximumCalStabilityCheckColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumCalStabilityCheckNull() {
                this[this.tableTargetCompound.MaximumCalStabilityCheckColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumCountRSDNull() {
                return this.IsNull(this.tableTargetCompound.MaximumCountRSDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumCountRSDNull() {
                this[this.tableTargetCompound.MaximumCountRSDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumISTDRecoveryPercentNull() {
                return this.IsNull(this.tableTargetCompound.MaximumISTDRecoveryPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumISTDRecoveryPercentNull() {
                this[this.tableTargetCompound.MaximumISTDRecoveryPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel1Null() {
                return this.IsNull(this.tableTargetCompound.MaximumQCLevel1Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel1Null() {
                this[this.tableTargetCompound.MaximumQCLevel1Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel2Null() {
                return this.IsNull(this.tableTargetCompound.MaximumQCLevel2Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel2Null() {
                this[this.tableTargetCompound.MaximumQCLevel2Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel3Null() {
                return this.IsNull(this.tableTargetCompound.MaximumQCLevel3Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel3Null() {
                this[this.tableTargetCompound.MaximumQCLevel3Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMethodRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.MethodRetentionTimeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMethodRetentionTimeNull() {
                this[this.tableTargetCompound.MethodRetentionTimeColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumCalStabilityCheckNull() {
                return this.IsNull(this.tableTargetCompound.MinimumCalStabilityCheckColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumCalStabilityCheckNull() {
                this[this.tableTargetCompound.MinimumCalStabilityCheckColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumConcentrationToReportNull() {
                return this.IsNull(this.tableTargetCompound.MinimumConcentrationToReportColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumConcentrationToReportNull() {
                this[this.tableTargetCompound.MinimumConcentrationToReportColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumCurveFitRNull() {
                return this.IsNull(this.tableTargetCompound.MinimumCurveFitRColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumCurveFitRNull() {
                this[this.tableTargetCompound.MinimumCurveFitRColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumISTDRecoveryPercentNull() {
                return this.IsNull(this.tableTargetCompound.MinimumISTDRecoveryPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumISTDRecoveryPercentNull() {
                this[this.tableTargetCompound.MinimumISTDRecoveryPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel1Null() {
                return this.IsNull(this.tableTargetCompound.MinimumQCLevel1Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel1Null() {
                this[this.tableTargetCompound.MinimumQCLevel1Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel2Null() {
                return this.IsNull(this.tableTargetCompound.MinimumQCLevel2Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel2Null() {
                this[this.tableTargetCompound.MinimumQCLevel2Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel3Null() {
                return this.IsNull(this.tableTargetCompound.MinimumQCLevel3Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel3Null() {
                this[this.tableTargetCompound.MinimumQCLevel3Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalCalibConcsNull() {
                return this.IsNull(this.tableTargetCompound.OriginalCalibConcsColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalCalibConcsNull() {
                this[this.tableTargetCompound.OriginalCalibConcsColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBlankConcCheckNull() {
                return this.IsNull(this.tableTargetCompound.OutlierBlankConcCheckColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBlankConcCheckNull() {
                this[this.tableTargetCompound.OutlierBlankConcCheckColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCalStabilityCheckNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCalStabilityCheckColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCalStabilityCheckNull() {
                this[this.tableTargetCompound.OutlierCalStabilityCheckColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierISTDRecoveryPercentNull() {
                return this.IsNull(this.tableTargetCompound.OutlierISTDRecoveryPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierISTDRecoveryPercentNull() {
                this[this.tableTargetCompound.OutlierISTDRecoveryPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMaximumCountRSDNull() {
                return this.IsNull(this.tableTargetCompound.OutlierMaximumCountRSDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMaximumCountRSDNull() {
                this[this.tableTargetCompound.OutlierMaximumCountRSDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMinimumCurveFitRNull() {
                return this.IsNull(this.tableTargetCompound.OutlierMinimumCurveFitRColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMinimumCurveFitRNull() {
                this[this.tableTargetCompound.OutlierMinimumCurveFitRColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCLevel1Null() {
                return this.IsNull(this.tableTargetCompound.OutlierQCLevel1Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCLevel1Null() {
                this[this.tableTargetCompound.OutlierQCLevel1Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCLevel2Null() {
                return this.IsNull(this.tableTargetCompound.OutlierQCLevel2Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCLevel2Null() {
                this[this.tableTargetCompound.OutlierQCLevel2Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCLevel3Null() {
                return this.IsNull(this.tableTargetCompound.OutlierQCLevel3Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCLevel3Null() {
                this[this.tableTargetCompound.OutlierQCLevel3Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQC1StabilityPercentNull() {
                return this.IsNull(this.tableTargetCompound.QC1StabilityPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQC1StabilityPercentNull() {
                this[this.tableTargetCompound.QC1StabilityPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQC2StabilityPercentNull() {
                return this.IsNull(this.tableTargetCompound.QC2StabilityPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQC2StabilityPercentNull() {
                this[this.tableTargetCompound.QC2StabilityPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQC3StabilityPercentNull() {
                return this.IsNull(this.tableTargetCompound.QC3StabilityPercentColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQC3StabilityPercentNull() {
                this[this.tableTargetCompound.QC3StabilityPercentColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCCheckedFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCCheckedFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCCheckedFlagNull() {
                this[this.tableTargetCompound.QCCheckedFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFailedFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCFailedFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFailedFlagNull() {
                this[this.tableTargetCompound.QCFailedFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaErrorFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaErrorFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaErrorFlagNull() {
                this[this.tableTargetCompound.QCFilterCriteriaErrorFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaLowerExpectedValueNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaLowerExpectedValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaLowerExpectedValueNull() {
                this[this.tableTargetCompound.QCFilterCriteriaLowerExpectedValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaUpperExpectedValueNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaUpperExpectedValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaUpperExpectedValueNull() {
                this[this.tableTargetCompound.QCFilterCriteriaUpperExpectedValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaLowerLimitNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaLowerLimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaLowerLimitNull() {
                this[this.tableTargetCompound.QCFilterCriteriaLowerLimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaMeasuredValueNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaMeasuredValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaMeasuredValueNull() {
                this[this.tableTargetCompound.QCFilterCriteriaMeasuredValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaUpperLimitNull() {
                return this.IsNull(this.tableTargetCompound.QCFilterCriteriaUpperLimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaUpperLimitNull() {
                this[this.tableTargetCompound.QCFilterCriteriaUpperLimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaErrorFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaErrorFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaErrorFlagNull() {
                this[this.tableTargetCompound.QCMainCriteriaErrorFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerExpectedValueNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaLowerExpectedValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerExpectedValueNull() {
                this[this.tableTargetCompound.QCMainCriteriaLowerExpectedValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperExpectedValueNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaUpperExpectedValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperExpectedValueNull() {
                this[this.tableTargetCompound.QCMainCriteriaUpperExpectedValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerError1LimitNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaLowerError1LimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerError1LimitNull() {
                this[this.tableTargetCompound.QCMainCriteriaLowerError1LimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerError2LimitNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaLowerError2LimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerError2LimitNull() {
                this[this.tableTargetCompound.QCMainCriteriaLowerError2LimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaMeasuredValueNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaMeasuredValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaMeasuredValueNull() {
                this[this.tableTargetCompound.QCMainCriteriaMeasuredValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperError1LimitNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaUpperError1LimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperError1LimitNull() {
                this[this.tableTargetCompound.QCMainCriteriaUpperError1LimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperError2LimitNull() {
                return this.IsNull(this.tableTargetCompound.QCMainCriteriaUpperError2LimitColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperError2LimitNull() {
                this[this.tableTargetCompound.QCMainCriteriaUpperError2LimitColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCReportFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCReportFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCReportFlagNull() {
                this[this.tableTargetCompound.QCReportFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCTotalErrorFlagNull() {
                return this.IsNull(this.tableTargetCompound.QCTotalErrorFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCTotalErrorFlagNull() {
                this[this.tableTargetCompound.QCTotalErrorFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRAmountNull() {
                return this.IsNull(this.tableTargetCompound.RAmountColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRAmountNull() {
                this[this.tableTargetCompound.RAmountColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceQCLevel1Null() {
                return this.IsNull(this.tableTargetCompound.ReferenceQCLevel1Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceQCLevel1Null() {
                this[this.tableTargetCompound.ReferenceQCLevel1Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceQCLevel2Null() {
                return this.IsNull(this.tableTargetCompound.ReferenceQCLevel2Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceQCLevel2Null() {
                this[this.tableTargetCompound.ReferenceQCLevel2Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceQCLevel3Null() {
                return this.IsNull(this.tableTargetCompound.ReferenceQCLevel3Column);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceQCLevel3Null() {
                this[this.tableTargetCompound.ReferenceQCLevel3Column] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceBlankNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceBlankColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceBlankNull() {
                this[this.tableTargetCompound.ReferenceBlankColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsROrRPDRefValueNull() {
                return this.IsNull(this.tableTargetCompound.ROrRPDRefValueColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetROrRPDRefValueNull() {
                this[this.tableTargetCompound.ROrRPDRefValueColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQAtomicNumberNull() {
                return this.IsNull(this.tableTargetCompound.SQAtomicNumberColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQAtomicNumberNull() {
                this[this.tableTargetCompound.SQAtomicNumberColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBkgCPSNull() {
                return this.IsNull(this.tableTargetCompound.SQBkgCPSColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBkgCPSNull() {
                this[this.tableTargetCompound.SQBkgCPSColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBlankConcNull() {
                return this.IsNull(this.tableTargetCompound.SQBlankConcColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBlankConcNull() {
                this[this.tableTargetCompound.SQBlankConcColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQCPSNull() {
                return this.IsNull(this.tableTargetCompound.SQCPSColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQCPSNull() {
                this[this.tableTargetCompound.SQCPSColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQDuplicatedRowNull() {
                return this.IsNull(this.tableTargetCompound.SQDuplicatedRowColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQDuplicatedRowNull() {
                this[this.tableTargetCompound.SQDuplicatedRowColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQElementNameNull() {
                return this.IsNull(this.tableTargetCompound.SQElementNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQElementNameNull() {
                this[this.tableTargetCompound.SQElementNameColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFactorNull() {
                return this.IsNull(this.tableTargetCompound.SQFactorColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFactorNull() {
                this[this.tableTargetCompound.SQFactorColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFinalResultNull() {
                return this.IsNull(this.tableTargetCompound.SQFinalResultColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFinalResultNull() {
                this[this.tableTargetCompound.SQFinalResultColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQIntegrationTimeNull() {
                return this.IsNull(this.tableTargetCompound.SQIntegrationTimeColumn);
            }
        }
    }
}
