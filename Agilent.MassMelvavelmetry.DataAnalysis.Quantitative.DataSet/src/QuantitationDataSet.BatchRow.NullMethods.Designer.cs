namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BatchRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDAMethodFileNameNull() {
                return this.IsNull(this.tableBatch.DAMethodFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDAMethodFileNameNull() {
                this[this.tableBatch.DAMethodFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDAMethodPathNameNull() {
                return this.IsNull(this.tableBatch.DAMethodPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDAMethodPathNameNull() {
                this[this.tableBatch.DAMethodPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataFileNameNull() {
                return this.IsNull(this.tableBatch.DataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataFileNameNull() {
                this[this.tableBatch.DataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataPathNameNull() {
                return this.IsNull(this.tableBatch.DataPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataPathNameNull() {
                this[this.tableBatch.DataPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionNull() {
                return this.IsNull(this.tableBatch.DilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionNull() {
                this[this.tableBatch.DilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEquilibrationTimeNull() {
                return this.IsNull(this.tableBatch.EquilibrationTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEquilibrationTimeNull() {
                this[this.tableBatch.EquilibrationTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSampleChromatogramNull() {
                return this.IsNull(this.tableBatch.GraphicSampleChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSampleChromatogramNull() {
                this[this.tableBatch.GraphicSampleChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInjectionsPerPositionNull() {
                return this.IsNull(this.tableBatch.InjectionsPerPositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInjectionsPerPositionNull() {
                this[this.tableBatch.InjectionsPerPositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInjectorVolumeNull() {
                return this.IsNull(this.tableBatch.InjectorVolumeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInjectorVolumeNull() {
                this[this.tableBatch.InjectorVolumeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentNameNull() {
                return this.IsNull(this.tableBatch.InstrumentNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentNameNull() {
                this[this.tableBatch.InstrumentNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentTypeNull() {
                return this.IsNull(this.tableBatch.InstrumentTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentTypeNull() {
                this[this.tableBatch.InstrumentTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableBatch.LevelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNameNull() {
                this[this.tableBatch.LevelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLockedNull() {
                return this.IsNull(this.tableBatch.LockedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLockedNull() {
                this[this.tableBatch.LockedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlateCodeNull() {
                return this.IsNull(this.tableBatch.PlateCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlateCodeNull() {
                this[this.tableBatch.PlateCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlatePositionNull() {
                return this.IsNull(this.tableBatch.PlatePositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlatePositionNull() {
                this[this.tableBatch.PlatePositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableBatch.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableBatch.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRackCodeNull() {
                return this.IsNull(this.tableBatch.RackCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRackCodeNull() {
                this[this.tableBatch.RackCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRackPositionNull() {
                return this.IsNull(this.tableBatch.RackPositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRackPositionNull() {
                this[this.tableBatch.RackPositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountNull() {
                return this.IsNull(this.tableBatch.SampleAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountNull() {
                this[this.tableBatch.SampleAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleApprovedNull() {
                return this.IsNull(this.tableBatch.SampleApprovedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleApprovedNull() {
                this[this.tableBatch.SampleApprovedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleInformationNull() {
                return this.IsNull(this.tableBatch.SampleInformationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleInformationNull() {
                this[this.tableBatch.SampleInformationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleNameNull() {
                return this.IsNull(this.tableBatch.SampleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleNameNull() {
                this[this.tableBatch.SampleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplePositionNull() {
                return this.IsNull(this.tableBatch.SamplePositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplePositionNull() {
                this[this.tableBatch.SamplePositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleTypeNull() {
                return this.IsNull(this.tableBatch.SampleTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleTypeNull() {
                this[this.tableBatch.SampleTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalSampleAmountNull() {
                return this.IsNull(this.tableBatch.TotalSampleAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalSampleAmountNull() {
                this[this.tableBatch.TotalSampleAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableBatch.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefinedNull() {
                this[this.tableBatch.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqKeywordNull() {
                return this.IsNull(this.tableBatch.AcqKeywordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqKeywordNull() {
                this[this.tableBatch.AcqKeywordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnalysisModeNull() {
                return this.IsNull(this.tableBatch.AnalysisModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnalysisModeNull() {
                this[this.tableBatch.AnalysisModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionNull() {
                return this.IsNull(this.tableBatch.AutoDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionNull() {
                this[this.tableBatch.AutoDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckAOFNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckAOFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckAOFNull() {
                this[this.tableBatch.AutoDilutionCheckAOFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckControlLimitNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckControlLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckControlLimitNull() {
                this[this.tableBatch.AutoDilutionCheckControlLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckFlagNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckFlagNull() {
                this[this.tableBatch.AutoDilutionCheckFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckReferenceValueNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckReferenceValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckReferenceValueNull() {
                this[this.tableBatch.AutoDilutionCheckReferenceValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckResultNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckResultColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckResultNull() {
                this[this.tableBatch.AutoDilutionCheckResultColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionCheckTuneStepNull() {
                return this.IsNull(this.tableBatch.AutoDilutionCheckTuneStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionCheckTuneStepNull() {
                this[this.tableBatch.AutoDilutionCheckTuneStepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionISTDMassNull() {
                return this.IsNull(this.tableBatch.AutoDilutionISTDMassColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionISTDMassNull() {
                this[this.tableBatch.AutoDilutionISTDMassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionSTDMassNull() {
                return this.IsNull(this.tableBatch.AutoDilutionSTDMassColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionSTDMassNull() {
                this[this.tableBatch.AutoDilutionSTDMassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBatchReportTemplateFilesNull() {
                return this.IsNull(this.tableBatch.BatchReportTemplateFilesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBatchReportTemplateFilesNull() {
                this[this.tableBatch.BatchReportTemplateFilesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgndFileNameNull() {
                return this.IsNull(this.tableBatch.BkgndFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgndFileNameNull() {
                this[this.tableBatch.BkgndFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgndSubtractionModeNull() {
                return this.IsNull(this.tableBatch.BkgndSubtractionModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgndSubtractionModeNull() {
                this[this.tableBatch.BkgndSubtractionModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibDisplayConfigNull() {
                return this.IsNull(this.tableBatch.CalibDisplayConfigColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibDisplayConfigNull() {
                this[this.tableBatch.CalibDisplayConfigColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationExecutionOrderNull() {
                return this.IsNull(this.tableBatch.CalibrationExecutionOrderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationExecutionOrderNull() {
                this[this.tableBatch.CalibrationExecutionOrderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationMethodNull() {
                return this.IsNull(this.tableBatch.CalibrationMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationMethodNull() {
                this[this.tableBatch.CalibrationMethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationTitleNull() {
                return this.IsNull(this.tableBatch.CalibrationTitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationTitleNull() {
                this[this.tableBatch.CalibrationTitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChromQualifierRatioUpdateNull() {
                return this.IsNull(this.tableBatch.ChromQualifierRatioUpdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChromQualifierRatioUpdateNull() {
                this[this.tableBatch.ChromQualifierRatioUpdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChromRecalibLevelNull() {
                return this.IsNull(this.tableBatch.ChromRecalibLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChromRecalibLevelNull() {
                this[this.tableBatch.ChromRecalibLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChromRetentionTimeUpdateNull() {
                return this.IsNull(this.tableBatch.ChromRetentionTimeUpdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChromRetentionTimeUpdateNull() {
                this[this.tableBatch.ChromRetentionTimeUpdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomLevelConcNull() {
                return this.IsNull(this.tableBatch.CustomLevelConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomLevelConcNull() {
                this[this.tableBatch.CustomLevelConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataModeOfSampleNull() {
                return this.IsNull(this.tableBatch.DataModeOfSampleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataModeOfSampleNull() {
                this[this.tableBatch.DataModeOfSampleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisabledNull() {
                return this.IsNull(this.tableBatch.DisabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisabledNull() {
                this[this.tableBatch.DisabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledAnalysisMethodsNull() {
                return this.IsNull(this.tableBatch.EnabledAnalysisMethodsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnabledAnalysisMethodsNull() {
                this[this.tableBatch.EnabledAnalysisMethodsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExecuteAnalysisFlagNull() {
                return this.IsNull(this.tableBatch.ExecuteAnalysisFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExecuteAnalysisFlagNull() {
                this[this.tableBatch.ExecuteAnalysisFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFailedQCCriteriaNameNull() {
                return this.IsNull(this.tableBatch.FailedQCCriteriaNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFailedQCCriteriaNameNull() {
                this[this.tableBatch.FailedQCCriteriaNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFixISTDRefDataFileNull() {
                return this.IsNull(this.tableBatch.FixISTDRefDataFileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFixISTDRefDataFileNull() {
                this[this.tableBatch.FixISTDRefDataFileColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQBlankDataFileNameNull() {
                return this.IsNull(this.tableBatch.FQBlankDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQBlankDataFileNameNull() {
                this[this.tableBatch.FQBlankDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicsDisplayFormatNull() {
                return this.IsNull(this.tableBatch.GraphicsDisplayFormatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicsDisplayFormatNull() {
                this[this.tableBatch.GraphicsDisplayFormatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentSerialNumberNull() {
                return this.IsNull(this.tableBatch.InstrumentSerialNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentSerialNumberNull() {
                this[this.tableBatch.InstrumentSerialNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParamApplyToAllFlagNull() {
                return this.IsNull(this.tableBatch.IntegrationParamApplyToAllFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParamApplyToAllFlagNull() {
                this[this.tableBatch.IntegrationParamApplyToAllFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterferenceCorFileNameNull() {
                return this.IsNull(this.tableBatch.InterferenceCorFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInterferenceCorFileNameNull() {
                this[this.tableBatch.InterferenceCorFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsoStdDataFileNameNull() {
                return this.IsNull(this.tableBatch.IsoStdDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsoStdDataFileNameNull() {
                this[this.tableBatch.IsoStdDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDCheckPassFailNull() {
                return this.IsNull(this.tableBatch.ISTDCheckPassFailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDCheckPassFailNull() {
                this[this.tableBatch.ISTDCheckPassFailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcLevelNull() {
                return this.IsNull(this.tableBatch.ISTDConcLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcLevelNull() {
                this[this.tableBatch.ISTDConcLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDRefDataFileNameNull() {
                return this.IsNull(this.tableBatch.ISTDRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDRefDataFileNameNull() {
                this[this.tableBatch.ISTDRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumAllowedISTDFailureNull() {
                return this.IsNull(this.tableBatch.NumAllowedISTDFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumAllowedISTDFailureNull() {
                this[this.tableBatch.NumAllowedISTDFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumAllowedQCFailureNull() {
                return this.IsNull(this.tableBatch.NumAllowedQCFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumAllowedQCFailureNull() {
                this[this.tableBatch.NumAllowedQCFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumISTDFailureNull() {
                return this.IsNull(this.tableBatch.NumISTDFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumISTDFailureNull() {
                this[this.tableBatch.NumISTDFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumQCFailureNull() {
                return this.IsNull(this.tableBatch.NumQCFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumQCFailureNull() {
                this[this.tableBatch.NumQCFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOperatorNameNull() {
                return this.IsNull(this.tableBatch.OperatorNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOperatorNameNull() {
                this[this.tableBatch.OperatorNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcessOrderNull() {
                return this.IsNull(this.tableBatch.ProcessOrderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcessOrderNull() {
                this[this.tableBatch.ProcessOrderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCCheckPassFailNull() {
                return this.IsNull(this.tableBatch.QCCheckPassFailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCCheckPassFailNull() {
                this[this.tableBatch.QCCheckPassFailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCRefDataFileNameNull() {
                return this.IsNull(this.tableBatch.QCRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCRefDataFileNameNull() {
                this[this.tableBatch.QCRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuickFQBatchReportNull() {
                return this.IsNull(this.tableBatch.QuickFQBatchReportColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuickFQBatchReportNull() {
                this[this.tableBatch.QuickFQBatchReportColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportTemplateFilesNull() {
                return this.IsNull(this.tableBatch.ReportTemplateFilesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportTemplateFilesNull() {
                this[this.tableBatch.ReportTemplateFilesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportedElementsNull() {
                return this.IsNull(this.tableBatch.ReportedElementsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportedElementsNull() {
                this[this.tableBatch.ReportedElementsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleCalibrationMethodNull() {
                return this.IsNull(this.tableBatch.SampleCalibrationMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleCalibrationMethodNull() {
                this[this.tableBatch.SampleCalibrationMethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpecificProcKeywordNull() {
                return this.IsNull(this.tableBatch.SpecificProcKeywordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpecificProcKeywordNull() {
                this[this.tableBatch.SpecificProcKeywordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBlankDataFileNameNull() {
                return this.IsNull(this.tableBatch.SQBlankDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBlankDataFileNameNull() {
                this[this.tableBatch.SQBlankDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQCorrectedFactorsNull() {
                return this.IsNull(this.tableBatch.SQCorrectedFactorsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQCorrectedFactorsNull() {
                this[this.tableBatch.SQCorrectedFactorsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFactorCorrectionParametersNull() {
                return this.IsNull(this.tableBatch.SQFactorCorrectionParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFactorCorrectionParametersNull() {
                this[this.tableBatch.SQFactorCorrectionParametersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQGlobFileInfoNull() {
                return this.IsNull(this.tableBatch.SQGlobFileInfoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQGlobFileInfoNull() {
                this[this.tableBatch.SQGlobFileInfoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDCorrectionParametersNull() {
                return this.IsNull(this.tableBatch.SQISTDCorrectionParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDCorrectionParametersNull() {
                this[this.tableBatch.SQISTDCorrectionParametersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDRefDataFileNameNull() {
                return this.IsNull(this.tableBatch.SQISTDRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDRefDataFileNameNull() {
                this[this.tableBatch.SQISTDRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQMinimumCPSToReportNull() {
                return this.IsNull(this.tableBatch.SQMinimumCPSToReportColumn);
            }
        }
    }
}

#pragma warning restore 1591
