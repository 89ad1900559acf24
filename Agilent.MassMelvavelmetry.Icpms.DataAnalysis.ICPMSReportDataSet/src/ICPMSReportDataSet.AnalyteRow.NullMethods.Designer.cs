namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {

    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        public partial class AnalyteRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnalyteTypeNull() {
                this[this.tableAnalyte.AnalyteTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBECNull() {
                return this.IsNull(this.tableAnalyte.BECColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBECNull() {
                this[this.tableAnalyte.BECColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgCPSOrCountNull() {
                return this.IsNull(this.tableAnalyte.BkgCPSOrCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgCPSOrCountNull() {
                this[this.tableAnalyte.BkgCPSOrCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationNull() {
                return this.IsNull(this.tableAnalyte.ConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationNull() {
                this[this.tableAnalyte.ConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationSDNull() {
                return this.IsNull(this.tableAnalyte.ConcentrationSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationSDNull() {
                this[this.tableAnalyte.ConcentrationSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationUnitsNull() {
                return this.IsNull(this.tableAnalyte.ConcentrationUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationUnitsNull() {
                this[this.tableAnalyte.ConcentrationUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChromatogramIntegrationParametersNull() {
                return this.IsNull(this.tableAnalyte.ChromatogramIntegrationParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChromatogramIntegrationParametersNull() {
                this[this.tableAnalyte.ChromatogramIntegrationParametersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitFormulaNull() {
                return this.IsNull(this.tableAnalyte.CurveFitFormulaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitFormulaNull() {
                this[this.tableAnalyte.CurveFitFormulaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitOriginNull() {
                return this.IsNull(this.tableAnalyte.CurveFitOriginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitOriginNull() {
                this[this.tableAnalyte.CurveFitOriginColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitTypeNull() {
                return this.IsNull(this.tableAnalyte.CurveFitTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitTypeNull() {
                this[this.tableAnalyte.CurveFitTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitWeightNull() {
                return this.IsNull(this.tableAnalyte.CurveFitWeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitWeightNull() {
                this[this.tableAnalyte.CurveFitWeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tableAnalyte.DetectorModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tableAnalyte.DetectorModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDLNull() {
                return this.IsNull(this.tableAnalyte.DLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDLNull() {
                this[this.tableAnalyte.DLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementFullNameNull() {
                return this.IsNull(this.tableAnalyte.ElementFullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetElementFullNameNull() {
                this[this.tableAnalyte.ElementFullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFinalConcentrationNull() {
                return this.IsNull(this.tableAnalyte.FinalConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFinalConcentrationNull() {
                this[this.tableAnalyte.FinalConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQBlankConcNull() {
                return this.IsNull(this.tableAnalyte.FQBlankConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQBlankConcNull() {
                this[this.tableAnalyte.FQBlankConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQReportFlagNull() {
                return this.IsNull(this.tableAnalyte.FQReportFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQReportFlagNull() {
                this[this.tableAnalyte.FQReportFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQUsedFlagNull() {
                return this.IsNull(this.tableAnalyte.FQUsedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQUsedFlagNull() {
                this[this.tableAnalyte.FQUsedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicAnalyteCalibrationNull() {
                return this.IsNull(this.tableAnalyte.GraphicAnalyteCalibrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicAnalyteCalibrationNull() {
                this[this.tableAnalyte.GraphicAnalyteCalibrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicEICNull() {
                return this.IsNull(this.tableAnalyte.GraphicEICColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicEICNull() {
                this[this.tableAnalyte.GraphicEICColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakChromatogramNull() {
                return this.IsNull(this.tableAnalyte.GraphicPeakChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakChromatogramNull() {
                this[this.tableAnalyte.GraphicPeakChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakQualifierNull() {
                return this.IsNull(this.tableAnalyte.GraphicPeakQualifierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakQualifierNull() {
                this[this.tableAnalyte.GraphicPeakQualifierColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationTimeNull() {
                return this.IsNull(this.tableAnalyte.IntegrationTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationTimeNull() {
                this[this.tableAnalyte.IntegrationTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcNull() {
                return this.IsNull(this.tableAnalyte.ISTDConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcNull() {
                this[this.tableAnalyte.ISTDConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDFlagNull() {
                return this.IsNull(this.tableAnalyte.ISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDFlagNull() {
                this[this.tableAnalyte.ISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDMZNull() {
                return this.IsNull(this.tableAnalyte.ISTDMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDMZNull() {
                this[this.tableAnalyte.ISTDMZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDRecoveryPercentNull() {
                return this.IsNull(this.tableAnalyte.ISTDRecoveryPercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDRecoveryPercentNull() {
                this[this.tableAnalyte.ISTDRecoveryPercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDRefCPSNull() {
                return this.IsNull(this.tableAnalyte.ISTDRefCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDRefCPSNull() {
                this[this.tableAnalyte.ISTDRefCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRAbundanceNull() {
                return this.IsNull(this.tableAnalyte.IRAbundanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRAbundanceNull() {
                this[this.tableAnalyte.IRAbundanceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRUsedFlagNull() {
                return this.IsNull(this.tableAnalyte.IRUsedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRUsedFlagNull() {
                this[this.tableAnalyte.IRUsedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRElementNameNull() {
                return this.IsNull(this.tableAnalyte.IRElementNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRElementNameNull() {
                this[this.tableAnalyte.IRElementNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumBlankConcCheckNull() {
                return this.IsNull(this.tableAnalyte.MaximumBlankConcCheckColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumBlankConcCheckNull() {
                this[this.tableAnalyte.MaximumBlankConcCheckColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumCountRSDNull() {
                return this.IsNull(this.tableAnalyte.MaximumCountRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumCountRSDNull() {
                this[this.tableAnalyte.MaximumCountRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumISTDRecoveryPercentNull() {
                return this.IsNull(this.tableAnalyte.MaximumISTDRecoveryPercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumISTDRecoveryPercentNull() {
                this[this.tableAnalyte.MaximumISTDRecoveryPercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel1Null() {
                return this.IsNull(this.tableAnalyte.MaximumQCLevel1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel1Null() {
                this[this.tableAnalyte.MaximumQCLevel1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel2Null() {
                return this.IsNull(this.tableAnalyte.MaximumQCLevel2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel2Null() {
                this[this.tableAnalyte.MaximumQCLevel2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumQCLevel3Null() {
                return this.IsNull(this.tableAnalyte.MaximumQCLevel3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumQCLevel3Null() {
                this[this.tableAnalyte.MaximumQCLevel3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumCurveFitRNull() {
                return this.IsNull(this.tableAnalyte.MinimumCurveFitRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumCurveFitRNull() {
                this[this.tableAnalyte.MinimumCurveFitRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumISTDRecoveryPercentNull() {
                return this.IsNull(this.tableAnalyte.MinimumISTDRecoveryPercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumISTDRecoveryPercentNull() {
                this[this.tableAnalyte.MinimumISTDRecoveryPercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel1Null() {
                return this.IsNull(this.tableAnalyte.MinimumQCLevel1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel1Null() {
                this[this.tableAnalyte.MinimumQCLevel1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel2Null() {
                return this.IsNull(this.tableAnalyte.MinimumQCLevel2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel2Null() {
                this[this.tableAnalyte.MinimumQCLevel2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumQCLevel3Null() {
                return this.IsNull(this.tableAnalyte.MinimumQCLevel3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumQCLevel3Null() {
                this[this.tableAnalyte.MinimumQCLevel3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableAnalyte.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableAnalyte.MZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBlankConcStabilityPercentNull() {
                return this.IsNull(this.tableAnalyte.OutlierBlankConcStabilityPercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBlankConcStabilityPercentNull() {
                this[this.tableAnalyte.OutlierBlankConcStabilityPercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCalCurveConcRangeNull() {
                return this.IsNull(this.tableAnalyte.OutlierCalCurveConcRangeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCalCurveConcRangeNull() {
                this[this.tableAnalyte.OutlierCalCurveConcRangeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCountRSDNull() {
                return this.IsNull(this.tableAnalyte.OutlierCountRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCountRSDNull() {
                this[this.tableAnalyte.OutlierCountRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierISTDRecoveryPercentNull() {
                return this.IsNull(this.tableAnalyte.OutlierISTDRecoveryPercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierISTDRecoveryPercentNull() {
                this[this.tableAnalyte.OutlierISTDRecoveryPercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMinimumCurveFitRNull() {
                return this.IsNull(this.tableAnalyte.OutlierMinimumCurveFitRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMinimumCurveFitRNull() {
                this[this.tableAnalyte.OutlierMinimumCurveFitRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQC1SampleConcStabilityNull() {
                return this.IsNull(this.tableAnalyte.OutlierQC1SampleConcStabilityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQC1SampleConcStabilityNull() {
                this[this.tableAnalyte.OutlierQC1SampleConcStabilityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQC2SampleConcStabilityNull() {
                return this.IsNull(this.tableAnalyte.OutlierQC2SampleConcStabilityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQC2SampleConcStabilityNull() {
                this[this.tableAnalyte.OutlierQC2SampleConcStabilityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQC3SampleConcStabilityNull() {
                return this.IsNull(this.tableAnalyte.OutlierQC3SampleConcStabilityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQC3SampleConcStabilityNull() {
                this[this.tableAnalyte.OutlierQC3SampleConcStabilityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryHitPeakIDNull() {
                return this.IsNull(this.tableAnalyte.PrimaryHitPeakIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryHitPeakIDNull() {
                this[this.tableAnalyte.PrimaryHitPeakIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCCheckedFlagNull() {
                return this.IsNull(this.tableAnalyte.QCCheckedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCCheckedFlagNull() {
                this[this.tableAnalyte.QCCheckedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCErrorFlagNull() {
                return this.IsNull(this.tableAnalyte.QCErrorFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCErrorFlagNull() {
                this[this.tableAnalyte.QCErrorFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaLowerExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.QCFilterCriteriaLowerExpectedValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaLowerExpectedValueNull() {
                this[this.tableAnalyte.QCFilterCriteriaLowerExpectedValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaLowerLimitNull() {
                return this.IsNull(this.tableAnalyte.QCFilterCriteriaLowerLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaLowerLimitNull() {
                this[this.tableAnalyte.QCFilterCriteriaLowerLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaMeasuredValueNull() {
                return this.IsNull(this.tableAnalyte.QCFilterCriteriaMeasuredValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaMeasuredValueNull() {
                this[this.tableAnalyte.QCFilterCriteriaMeasuredValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaUpperExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.QCFilterCriteriaUpperExpectedValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaUpperExpectedValueNull() {
                this[this.tableAnalyte.QCFilterCriteriaUpperExpectedValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCFilterCriteriaUpperLimitNull() {
                return this.IsNull(this.tableAnalyte.QCFilterCriteriaUpperLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCFilterCriteriaUpperLimitNull() {
                this[this.tableAnalyte.QCFilterCriteriaUpperLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaLowerExpectedValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerExpectedValueNull() {
                this[this.tableAnalyte.QCMainCriteriaLowerExpectedValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerLimit1Null() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaLowerLimit1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerLimit1Null() {
                this[this.tableAnalyte.QCMainCriteriaLowerLimit1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaLowerLimit2Null() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaLowerLimit2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaLowerLimit2Null() {
                this[this.tableAnalyte.QCMainCriteriaLowerLimit2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaMeasuredValueNull() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaMeasuredValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaMeasuredValueNull() {
                this[this.tableAnalyte.QCMainCriteriaMeasuredValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaUpperExpectedValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperExpectedValueNull() {
                this[this.tableAnalyte.QCMainCriteriaUpperExpectedValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperLimit1Null() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaUpperLimit1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperLimit1Null() {
                this[this.tableAnalyte.QCMainCriteriaUpperLimit1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMainCriteriaUpperLimit2Null() {
                return this.IsNull(this.tableAnalyte.QCMainCriteriaUpperLimit2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMainCriteriaUpperLimit2Null() {
                this[this.tableAnalyte.QCMainCriteriaUpperLimit2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCReportFlagNull() {
                return this.IsNull(this.tableAnalyte.QCReportFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCReportFlagNull() {
                this[this.tableAnalyte.QCReportFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRAmountNull() {
                return this.IsNull(this.tableAnalyte.RAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRAmountNull() {
                this[this.tableAnalyte.RAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRatioNull() {
                return this.IsNull(this.tableAnalyte.RatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatioNull() {
                this[this.tableAnalyte.RatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRawCountOrCPSNull() {
                return this.IsNull(this.tableAnalyte.RawCountOrCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRawCountOrCPSNull() {
                this[this.tableAnalyte.RawCountOrCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRawCPSOrCountSDNull() {
                return this.IsNull(this.tableAnalyte.RawCPSOrCountSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRawCPSOrCountSDNull() {
                this[this.tableAnalyte.RawCPSOrCountSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplicateNull() {
                return this.IsNull(this.tableAnalyte.ReplicateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplicateNull() {
                this[this.tableAnalyte.ReplicateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTime__Chromatogram__Null() {
                return this.IsNull(this.tableAnalyte.RetentionTime__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTime__Chromatogram__Null() {
                this[this.tableAnalyte.RetentionTime__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRorRPDrefValueNull() {
                return this.IsNull(this.tableAnalyte.RorRPDrefValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRorRPDrefValueNull() {
                this[this.tableAnalyte.RorRPDrefValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpikeConcNull() {
                return this.IsNull(this.tableAnalyte.SpikeConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpikeConcNull() {
                this[this.tableAnalyte.SpikeConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQAtomicNumberNull() {
                return this.IsNull(this.tableAnalyte.SQAtomicNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQAtomicNumberNull() {
                this[this.tableAnalyte.SQAtomicNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBkgCPSorCountNull() {
                return this.IsNull(this.tableAnalyte.SQBkgCPSorCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBkgCPSorCountNull() {
                this[this.tableAnalyte.SQBkgCPSorCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBlankConcNull() {
                return this.IsNull(this.tableAnalyte.SQBlankConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBlankConcNull() {
                this[this.tableAnalyte.SQBlankConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQCPSorCountNull() {
                return this.IsNull(this.tableAnalyte.SQCPSorCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQCPSorCountNull() {
                this[this.tableAnalyte.SQCPSorCountColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
