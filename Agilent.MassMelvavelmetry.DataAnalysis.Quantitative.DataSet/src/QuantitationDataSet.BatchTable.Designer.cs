#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the Batch table that the other pieces use and no piece declares.
        ///</summary>
        public partial class BatchDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private BatchRowChangeEventHandler _BatchRowChanging;
            private BatchRowChangeEventHandler _BatchRowChanged;
            private BatchRowChangeEventHandler _BatchRowDeleting;
            private BatchRowChangeEventHandler _BatchRowDeleted;
            private global::System.Data.DataColumn columnBatchID;
            private global::System.Data.DataColumn columnSampleID;
            private global::System.Data.DataColumn columnCalibrationID;
            private global::System.Data.DataColumn columnAcqDateTime;
            private global::System.Data.DataColumn columnAcqMethodFileName;
            private global::System.Data.DataColumn columnAcqMethodPathName;
            private global::System.Data.DataColumn columnBalanceOverride;
            private global::System.Data.DataColumn columnBarcode;
            private global::System.Data.DataColumn columnComment;
            private global::System.Data.DataColumn columnCompleted;
            private global::System.Data.DataColumn columnDADateTime;
            private global::System.Data.DataColumn columnDAMethodFileName;
            private global::System.Data.DataColumn columnDAMethodPathName;
            private global::System.Data.DataColumn columnDataFileName;
            private global::System.Data.DataColumn columnDataPathName;
            private global::System.Data.DataColumn columnDilution;
            private global::System.Data.DataColumn columnEquilibrationTime;
            private global::System.Data.DataColumn columnGraphicSampleChromatogram;
            private global::System.Data.DataColumn columnInjectionsPerPosition;
            private global::System.Data.DataColumn columnInjectorVolume;
            private global::System.Data.DataColumn columnInstrumentName;
            private global::System.Data.DataColumn columnInstrumentType;
            private global::System.Data.DataColumn columnLevelName;
            private global::System.Data.DataColumn columnLocked;
            private global::System.Data.DataColumn columnPlateCode;
            private global::System.Data.DataColumn columnPlatePosition;
            private global::System.Data.DataColumn columnQuantitationMessage;
            private global::System.Data.DataColumn columnRackCode;
            private global::System.Data.DataColumn columnRackPosition;
            private global::System.Data.DataColumn columnSampleAmount;
            private global::System.Data.DataColumn columnSampleApproved;
            private global::System.Data.DataColumn columnSampleInformation;
            private global::System.Data.DataColumn columnSampleName;
            private global::System.Data.DataColumn columnSamplePosition;
            private global::System.Data.DataColumn columnSampleType;
            private global::System.Data.DataColumn columnTotalSampleAmount;
            private global::System.Data.DataColumn columnUserDefined;
            private global::System.Data.DataColumn columnAcqKeyword;
            private global::System.Data.DataColumn columnAnalysisMode;
            private global::System.Data.DataColumn columnAutoDilution;
            private global::System.Data.DataColumn columnAutoDilutionCheckAOF;
            private global::System.Data.DataColumn columnAutoDilutionCheckControlLimit;
            private global::System.Data.DataColumn columnAutoDilutionCheckFlag;
            private global::System.Data.DataColumn columnAutoDilutionCheckReferenceValue;
            private global::System.Data.DataColumn columnAutoDilutionCheckResult;
            private global::System.Data.DataColumn columnAutoDilutionCheckTuneStep;
            private global::System.Data.DataColumn columnAutoDilutionISTDMass;
            private global::System.Data.DataColumn columnAutoDilutionSTDMass;
            private global::System.Data.DataColumn columnBatchReportTemplateFiles;
            private global::System.Data.DataColumn columnBkgndFileName;
            private global::System.Data.DataColumn columnBkgndSubtractionMode;
            private global::System.Data.DataColumn columnCalibDisplayConfig;
            private global::System.Data.DataColumn columnCalibrationExecutionOrder;
            private global::System.Data.DataColumn columnCalibrationMethod;
            private global::System.Data.DataColumn columnCalibrationTitle;
            private global::System.Data.DataColumn columnChromQualifierRatioUpdate;
            private global::System.Data.DataColumn columnChromRecalibLevel;
            private global::System.Data.DataColumn columnChromRetentionTimeUpdate;
            private global::System.Data.DataColumn columnCustomLevelConc;
            private global::System.Data.DataColumn columnDataModeOfSample;
            private global::System.Data.DataColumn columnDisabled;
            private global::System.Data.DataColumn columnEnabledAnalysisMethods;
            private global::System.Data.DataColumn columnExecuteAnalysisFlag;
            private global::System.Data.DataColumn columnFailedQCCriteriaName;
            private global::System.Data.DataColumn columnFixISTDRefDataFile;
            private global::System.Data.DataColumn columnFQBlankDataFileName;
            private global::System.Data.DataColumn columnGraphicsDisplayFormat;
            private global::System.Data.DataColumn columnInstrumentSerialNumber;
            private global::System.Data.DataColumn columnIntegrationParamApplyToAllFlag;
            private global::System.Data.DataColumn columnInterferenceCorFileName;
            private global::System.Data.DataColumn columnIsoStdDataFileName;
            private global::System.Data.DataColumn columnISTDCheckPassFail;
            private global::System.Data.DataColumn columnISTDConcLevel;
            private global::System.Data.DataColumn columnISTDRefDataFileName;
            private global::System.Data.DataColumn columnNumAllowedISTDFailure;
            private global::System.Data.DataColumn columnNumAllowedQCFailure;
            private global::System.Data.DataColumn columnNumISTDFailure;
            private global::System.Data.DataColumn columnNumQCFailure;
            private global::System.Data.DataColumn columnOperatorName;
            private global::System.Data.DataColumn columnProcessOrder;
            private global::System.Data.DataColumn columnQCCheckPassFail;
            private global::System.Data.DataColumn columnQCRefDataFileName;
            private global::System.Data.DataColumn columnQuickFQBatchReport;
            private global::System.Data.DataColumn columnReportTemplateFiles;
            private global::System.Data.DataColumn columnReportedElements;
            private global::System.Data.DataColumn columnSampleCalibrationMethod;
            private global::System.Data.DataColumn columnSpecificProcKeyword;
            private global::System.Data.DataColumn columnSQBlankDataFileName;
            private global::System.Data.DataColumn columnSQCorrectedFactors;
            private global::System.Data.DataColumn columnSQFactorCorrectionParameters;
            private global::System.Data.DataColumn columnSQGlobFileInfo;
            private global::System.Data.DataColumn columnSQISTDCorrectionParameters;
            private global::System.Data.DataColumn columnSQISTDRefDataFileName;
            private global::System.Data.DataColumn columnSQMinimumCPSToReport;
            private global::System.Data.DataColumn columnSQRefSampleID;
            private global::System.Data.DataColumn columnSQStdRefDataFileName;
            private global::System.Data.DataColumn columnSQTuneStep;
            private global::System.Data.DataColumn columnSQUnit;
            private global::System.Data.DataColumn columnTotalDilution;
            private global::System.Data.DataColumn columnTuneFileInfo;
            private global::System.Data.DataColumn columnVISFit;
            private global::System.Data.DataColumn columnWorklistAction;
            private global::System.Data.DataColumn columnWorklistCustomAction;
            private global::System.Data.DataColumn columnWorklistGenerateReport;
            private global::System.Data.DataColumnChangeEventHandler _CompletedChanging;
            private global::System.Data.DataColumnChangeEventHandler _CompletedChanged;
            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanging;
            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanged;
            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _DilutionChanging;
            private global::System.Data.DataColumnChangeEventHandler _DilutionChanged;
            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanging;
            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanged;
            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanging;
            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanged;
            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanging;
            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanged;
            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanging;
            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanged;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanging;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanged;
            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _LockedChanging;
            private global::System.Data.DataColumnChangeEventHandler _LockedChanged;
            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanging;
            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanged;
            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanging;
            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanged;
            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;
            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;
            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanging;
            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanged;
            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanging;
            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanging;
            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanged;
            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanging;
            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanged;
            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;
            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;
            private global::System.Data.DataColumnChangeEventHandler _AcqKeywordChanging;
            private global::System.Data.DataColumnChangeEventHandler _AcqKeywordChanged;
            private global::System.Data.DataColumnChangeEventHandler _AnalysisModeChanging;
            private global::System.Data.DataColumnChangeEventHandler _AnalysisModeChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckAOFChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckAOFChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckControlLimitChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckControlLimitChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckFlagChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckFlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckReferenceValueChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckReferenceValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckResultChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckResultChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckTuneStepChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionCheckTuneStepChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionISTDMassChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionISTDMassChanged;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionSTDMassChanging;
            private global::System.Data.DataColumnChangeEventHandler _AutoDilutionSTDMassChanged;
            private global::System.Data.DataColumnChangeEventHandler _BatchReportTemplateFilesChanging;
            private global::System.Data.DataColumnChangeEventHandler _BatchReportTemplateFilesChanged;
            private global::System.Data.DataColumnChangeEventHandler _BkgndFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _BkgndFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _BkgndSubtractionModeChanging;
            private global::System.Data.DataColumnChangeEventHandler _BkgndSubtractionModeChanged;
            private global::System.Data.DataColumnChangeEventHandler _CalibDisplayConfigChanging;
            private global::System.Data.DataColumnChangeEventHandler _CalibDisplayConfigChanged;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationExecutionOrderChanging;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationExecutionOrderChanged;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationMethodChanging;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationMethodChanged;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationTitleChanging;
            private global::System.Data.DataColumnChangeEventHandler _CalibrationTitleChanged;
            private global::System.Data.DataColumnChangeEventHandler _ChromQualifierRatioUpdateChanging;
            private global::System.Data.DataColumnChangeEventHandler _ChromQualifierRatioUpdateChanged;
            private global::System.Data.DataColumnChangeEventHandler _ChromRecalibLevelChanging;
            private global::System.Data.DataColumnChangeEventHandler _ChromRecalibLevelChanged;
            private global::System.Data.DataColumnChangeEventHandler _ChromRetentionTimeUpdateChanging;
            private global::System.Data.DataColumnChangeEventHandler _ChromRetentionTimeUpdateChanged;
            private global::System.Data.DataColumnChangeEventHandler _CustomLevelConcChanging;
            private global::System.Data.DataColumnChangeEventHandler _CustomLevelConcChanged;
            private global::System.Data.DataColumnChangeEventHandler _DataModeOfSampleChanging;
            private global::System.Data.DataColumnChangeEventHandler _DataModeOfSampleChanged;
            private global::System.Data.DataColumnChangeEventHandler _DisabledChanging;
            private global::System.Data.DataColumnChangeEventHandler _DisabledChanged;
            private global::System.Data.DataColumnChangeEventHandler _EnabledAnalysisMethodsChanging;
            private global::System.Data.DataColumnChangeEventHandler _EnabledAnalysisMethodsChanged;
            private global::System.Data.DataColumnChangeEventHandler _ExecuteAnalysisFlagChanging;
            private global::System.Data.DataColumnChangeEventHandler _ExecuteAnalysisFlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _FailedQCCriteriaNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _FailedQCCriteriaNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _FixISTDRefDataFileChanging;
            private global::System.Data.DataColumnChangeEventHandler _FixISTDRefDataFileChanged;
            private global::System.Data.DataColumnChangeEventHandler _FQBlankDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _FQBlankDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _GraphicsDisplayFormatChanging;
            private global::System.Data.DataColumnChangeEventHandler _GraphicsDisplayFormatChanged;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentSerialNumberChanging;
            private global::System.Data.DataColumnChangeEventHandler _InstrumentSerialNumberChanged;
            private global::System.Data.DataColumnChangeEventHandler _IntegrationParamApplyToAllFlagChanging;
            private global::System.Data.DataColumnChangeEventHandler _IntegrationParamApplyToAllFlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _InterferenceCorFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _InterferenceCorFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _IsoStdDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _IsoStdDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _ISTDCheckPassFailChanging;
            private global::System.Data.DataColumnChangeEventHandler _ISTDCheckPassFailChanged;
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcLevelChanging;
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcLevelChanged;
            private global::System.Data.DataColumnChangeEventHandler _ISTDRefDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _ISTDRefDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _NumAllowedISTDFailureChanging;
            private global::System.Data.DataColumnChangeEventHandler _NumAllowedISTDFailureChanged;
            private global::System.Data.DataColumnChangeEventHandler _NumAllowedQCFailureChanging;
            private global::System.Data.DataColumnChangeEventHandler _NumAllowedQCFailureChanged;
            private global::System.Data.DataColumnChangeEventHandler _NumISTDFailureChanging;
            private global::System.Data.DataColumnChangeEventHandler _NumISTDFailureChanged;
            private global::System.Data.DataColumnChangeEventHandler _NumQCFailureChanging;
            private global::System.Data.DataColumnChangeEventHandler _NumQCFailureChanged;
            private global::System.Data.DataColumnChangeEventHandler _OperatorNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _OperatorNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _ProcessOrderChanging;
            private global::System.Data.DataColumnChangeEventHandler _ProcessOrderChanged;
            private global::System.Data.DataColumnChangeEventHandler _QCCheckPassFailChanging;
            private global::System.Data.DataColumnChangeEventHandler _QCCheckPassFailChanged;
            private global::System.Data.DataColumnChangeEventHandler _QCRefDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _QCRefDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _QuickFQBatchReportChanging;
            private global::System.Data.DataColumnChangeEventHandler _QuickFQBatchReportChanged;
            private global::System.Data.DataColumnChangeEventHandler _ReportTemplateFilesChanging;
            private global::System.Data.DataColumnChangeEventHandler _ReportTemplateFilesChanged;
            private global::System.Data.DataColumnChangeEventHandler _ReportedElementsChanging;
            private global::System.Data.DataColumnChangeEventHandler _ReportedElementsChanged;
            private global::System.Data.DataColumnChangeEventHandler _SampleCalibrationMethodChanging;
            private global::System.Data.DataColumnChangeEventHandler _SampleCalibrationMethodChanged;
            private global::System.Data.DataColumnChangeEventHandler _SpecificProcKeywordChanging;
            private global::System.Data.DataColumnChangeEventHandler _SpecificProcKeywordChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQBlankDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQBlankDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQCorrectedFactorsChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQCorrectedFactorsChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQFactorCorrectionParametersChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQFactorCorrectionParametersChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQGlobFileInfoChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQGlobFileInfoChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQISTDCorrectionParametersChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQISTDCorrectionParametersChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQISTDRefDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQISTDRefDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQMinimumCPSToReportChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQMinimumCPSToReportChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQRefSampleIDChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQRefSampleIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQStdRefDataFileNameChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQStdRefDataFileNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQTuneStepChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQTuneStepChanged;
            private global::System.Data.DataColumnChangeEventHandler _SQUnitChanging;
            private global::System.Data.DataColumnChangeEventHandler _SQUnitChanged;
            private global::System.Data.DataColumnChangeEventHandler _TotalDilutionChanging;
            private global::System.Data.DataColumnChangeEventHandler _TotalDilutionChanged;
            private global::System.Data.DataColumnChangeEventHandler _TuneFileInfoChanging;
            private global::System.Data.DataColumnChangeEventHandler _TuneFileInfoChanged;
            private global::System.Data.DataColumnChangeEventHandler _VISFitChanging;
            private global::System.Data.DataColumnChangeEventHandler _VISFitChanged;
            private global::System.Data.DataColumnChangeEventHandler _WorklistActionChanging;
            private global::System.Data.DataColumnChangeEventHandler _WorklistActionChanged;
            private global::System.Data.DataColumnChangeEventHandler _WorklistCustomActionChanging;
            private global::System.Data.DataColumnChangeEventHandler _WorklistCustomActionChanged;
            private global::System.Data.DataColumnChangeEventHandler _WorklistGenerateReportChanging;
            private global::System.Data.DataColumnChangeEventHandler _WorklistGenerateReportChanged;
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;
            private bool m_columnEventsDisabled;

            public bool ColumnEventsDisabled {
                get {
                    return this.m_columnEventsDisabled;
                }
                set {
                    this.m_columnEventsDisabled = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterferenceCorFileNameColumn {
                get {
                    return this.columnInterferenceCorFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsoStdDataFileNameColumn {
                get {
                    return this.columnIsoStdDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDCheckPassFailColumn {
                get {
                    return this.columnISTDCheckPassFail;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDConcLevelColumn {
                get {
                    return this.columnISTDConcLevel;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDRefDataFileNameColumn {
                get {
                    return this.columnISTDRefDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumAllowedISTDFailureColumn {
                get {
                    return this.columnNumAllowedISTDFailure;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumAllowedQCFailureColumn {
                get {
                    return this.columnNumAllowedQCFailure;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumISTDFailureColumn {
                get {
                    return this.columnNumISTDFailure;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumQCFailureColumn {
                get {
                    return this.columnNumQCFailure;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OperatorNameColumn {
                get {
                    return this.columnOperatorName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProcessOrderColumn {
                get {
                    return this.columnProcessOrder;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCCheckPassFailColumn {
                get {
                    return this.columnQCCheckPassFail;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCRefDataFileNameColumn {
                get {
                    return this.columnQCRefDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuickFQBatchReportColumn {
                get {
                    return this.columnQuickFQBatchReport;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportTemplateFilesColumn {
                get {
                    return this.columnReportTemplateFiles;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportedElementsColumn {
                get {
                    return this.columnReportedElements;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleCalibrationMethodColumn {
                get {
                    return this.columnSampleCalibrationMethod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SpecificProcKeywordColumn {
                get {
                    return this.columnSpecificProcKeyword;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBlankDataFileNameColumn {
                get {
                    return this.columnSQBlankDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQCorrectedFactorsColumn {
                get {
                    return this.columnSQCorrectedFactors;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQFactorCorrectionParametersColumn {
                get {
                    return this.columnSQFactorCorrectionParameters;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQGlobFileInfoColumn {
                get {
                    return this.columnSQGlobFileInfo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDCorrectionParametersColumn {
                get {
                    return this.columnSQISTDCorrectionParameters;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDRefDataFileNameColumn {
                get {
                    return this.columnSQISTDRefDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQMinimumCPSToReportColumn {
                get {
                    return this.columnSQMinimumCPSToReport;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQRefSampleIDColumn {
                get {
                    return this.columnSQRefSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQStdRefDataFileNameColumn {
                get {
                    return this.columnSQStdRefDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQTuneStepColumn {
                get {
                    return this.columnSQTuneStep;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQUnitColumn {
                get {
                    return this.columnSQUnit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalDilutionColumn {
                get {
                    return this.columnTotalDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneFileInfoColumn {
                get {
                    return this.columnTuneFileInfo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VISFitColumn {
                get {
                    return this.columnVISFit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorklistActionColumn {
                get {
                    return this.columnWorklistAction;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorklistCustomActionColumn {
                get {
                    return this.columnWorklistCustomAction;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorklistGenerateReportColumn {
                get {
                    return this.columnWorklistGenerateReport;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow this[int index] {
                get {
                    return ((BatchRow)(this.Rows[index]));
                }
            }

            public event BatchRowChangeEventHandler BatchRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._BatchRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._BatchRowChanging -= value;
                }
            }

            public event BatchRowChangeEventHandler BatchRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._BatchRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._BatchRowChanged -= value;
                }
            }

            public event BatchRowChangeEventHandler BatchRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._BatchRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._BatchRowDeleting -= value;
                }
            }

            public event BatchRowChangeEventHandler BatchRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._BatchRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._BatchRowDeleted -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBatchRow(BatchRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow FindByBatchIDSampleID(short BatchID, short SampleID) {
                return ((BatchRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BatchDataTable cln = ((BatchDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BatchDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCalibrationID = base.Columns["CalibrationID"];
                this.columnAcqDateTime = base.Columns["AcqDateTime"];
                this.columnAcqMethodFileName = base.Columns["AcqMethodFileName"];
                this.columnAcqMethodPathName = base.Columns["AcqMethodPathName"];
                this.columnBalanceOverride = base.Columns["BalanceOverride"];
                this.columnBarcode = base.Columns["Barcode"];
                this.columnComment = base.Columns["Comment"];
                this.columnCompleted = base.Columns["Completed"];
                this.columnDADateTime = base.Columns["DADateTime"];
                this.columnDAMethodFileName = base.Columns["DAMethodFileName"];
                this.columnDAMethodPathName = base.Columns["DAMethodPathName"];
                this.columnDataFileName = base.Columns["DataFileName"];
                this.columnDataPathName = base.Columns["DataPathName"];
                this.columnDilution = base.Columns["Dilution"];
                this.columnEquilibrationTime = base.Columns["EquilibrationTime"];
                this.columnGraphicSampleChromatogram = base.Columns["GraphicSampleChromatogram"];
                this.columnInjectionsPerPosition = base.Columns["InjectionsPerPosition"];
                this.columnInjectorVolume = base.Columns["InjectorVolume"];
                this.columnInstrumentName = base.Columns["InstrumentName"];
                this.columnInstrumentType = base.Columns["InstrumentType"];
                this.columnLevelName = base.Columns["LevelName"];
                this.columnLocked = base.Columns["Locked"];
                this.columnPlateCode = base.Columns["PlateCode"];
                this.columnPlatePosition = base.Columns["PlatePosition"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnRackCode = base.Columns["RackCode"];
                this.columnRackPosition = base.Columns["RackPosition"];
                this.columnSampleAmount = base.Columns["SampleAmount"];
                this.columnSampleApproved = base.Columns["SampleApproved"];
                this.columnSampleInformation = base.Columns["SampleInformation"];
                this.columnSampleName = base.Columns["SampleName"];
                this.columnSamplePosition = base.Columns["SamplePosition"];
                this.columnSampleType = base.Columns["SampleType"];
                this.columnTotalSampleAmount = base.Columns["TotalSampleAmount"];
                this.columnUserDefined = base.Columns["UserDefined"];
                this.columnAcqKeyword = base.Columns["AcqKeyword"];
                this.columnAnalysisMode = base.Columns["AnalysisMode"];
                this.columnAutoDilution = base.Columns["AutoDilution"];
                this.columnAutoDilutionCheckAOF = base.Columns["AutoDilutionCheckAOF"];
                this.columnAutoDilutionCheckControlLimit = base.Columns["AutoDilutionCheckControlLimit"];
                this.columnAutoDilutionCheckFlag = base.Columns["AutoDilutionCheckFlag"];
                this.columnAutoDilutionCheckReferenceValue = base.Columns["AutoDilutionCheckReferenceValue"];
                this.columnAutoDilutionCheckResult = base.Columns["AutoDilutionCheckResult"];
                this.columnAutoDilutionCheckTuneStep = base.Columns["AutoDilutionCheckTuneStep"];
                this.columnAutoDilutionISTDMass = base.Columns["AutoDilutionISTDMass"];
                this.columnAutoDilutionSTDMass = base.Columns["AutoDilutionSTDMass"];
                this.columnBatchReportTemplateFiles = base.Columns["BatchReportTemplateFiles"];
                this.columnBkgndFileName = base.Columns["BkgndFileName"];
                this.columnBkgndSubtractionMode = base.Columns["BkgndSubtractionMode"];
                this.columnCalibDisplayConfig = base.Columns["CalibDisplayConfig"];
                this.columnCalibrationExecutionOrder = base.Columns["CalibrationExecutionOrder"];
                this.columnCalibrationMethod = base.Columns["CalibrationMethod"];
                this.columnCalibrationTitle = base.Columns["CalibrationTitle"];
                this.columnChromQualifierRatioUpdate = base.Columns["ChromQualifierRatioUpdate"];
                this.columnChromRecalibLevel = base.Columns["ChromRecalibLevel"];
                this.columnChromRetentionTimeUpdate = base.Columns["ChromRetentionTimeUpdate"];
                this.columnCustomLevelConc = base.Columns["CustomLevelConc"];
                this.columnDataModeOfSample = base.Columns["DataModeOfSample"];
                this.columnDisabled = base.Columns["Disabled"];
                this.columnEnabledAnalysisMethods = base.Columns["EnabledAnalysisMethods"];
                this.columnExecuteAnalysisFlag = base.Columns["ExecuteAnalysisFlag"];
                this.columnFailedQCCriteriaName = base.Columns["FailedQCCriteriaName"];
                this.columnFixISTDRefDataFile = base.Columns["FixISTDRefDataFile"];
                this.columnFQBlankDataFileName = base.Columns["FQBlankDataFileName"];
                this.columnGraphicsDisplayFormat = base.Columns["GraphicsDisplayFormat"];
                this.columnInstrumentSerialNumber = base.Columns["InstrumentSerialNumber"];
                this.columnIntegrationParamApplyToAllFlag = base.Columns["IntegrationParamApplyToAllFlag"];
                this.columnInterferenceCorFileName = base.Columns["InterferenceCorFileName"];
                this.columnIsoStdDataFileName = base.Columns["IsoStdDataFileName"];
                this.columnISTDCheckPassFail = base.Columns["ISTDCheckPassFail"];
                this.columnISTDConcLevel = base.Columns["ISTDConcLevel"];
                this.columnISTDRefDataFileName = base.Columns["ISTDRefDataFileName"];
                this.columnNumAllowedISTDFailure = base.Columns["NumAllowedISTDFailure"];
                this.columnNumAllowedQCFailure = base.Columns["NumAllowedQCFailure"];
                this.columnNumISTDFailure = base.Columns["NumISTDFailure"];
                this.columnNumQCFailure = base.Columns["NumQCFailure"];
                this.columnOperatorName = base.Columns["OperatorName"];
                this.columnProcessOrder = base.Columns["ProcessOrder"];
                this.columnQCCheckPassFail = base.Columns["QCCheckPassFail"];
                this.columnQCRefDataFileName = base.Columns["QCRefDataFileName"];
                this.columnQuickFQBatchReport = base.Columns["QuickFQBatchReport"];
                this.columnReportTemplateFiles = base.Columns["ReportTemplateFiles"];
                this.columnReportedElements = base.Columns["ReportedElements"];
                this.columnSampleCalibrationMethod = base.Columns["SampleCalibrationMethod"];
                this.columnSpecificProcKeyword = base.Columns["SpecificProcKeyword"];
                this.columnSQBlankDataFileName = base.Columns["SQBlankDataFileName"];
                this.columnSQCorrectedFactors = base.Columns["SQCorrectedFactors"];
                this.columnSQFactorCorrectionParameters = base.Columns["SQFactorCorrectionParameters"];
                this.columnSQGlobFileInfo = base.Columns["SQGlobFileInfo"];
                this.columnSQISTDCorrectionParameters = base.Columns["SQISTDCorrectionParameters"];
                this.columnSQISTDRefDataFileName = base.Columns["SQISTDRefDataFileName"];
                this.columnSQMinimumCPSToReport = base.Columns["SQMinimumCPSToReport"];
                this.columnSQRefSampleID = base.Columns["SQRefSampleID"];
                this.columnSQStdRefDataFileName = base.Columns["SQStdRefDataFileName"];
                this.columnSQTuneStep = base.Columns["SQTuneStep"];
                this.columnSQUnit = base.Columns["SQUnit"];
                this.columnTotalDilution = base.Columns["TotalDilution"];
                this.columnTuneFileInfo = base.Columns["TuneFileInfo"];
                this.columnVISFit = base.Columns["VISFit"];
                this.columnWorklistAction = base.Columns["WorklistAction"];
                this.columnWorklistCustomAction = base.Columns["WorklistCustomAction"];
                this.columnWorklistGenerateReport = base.Columns["WorklistGenerateReport"];
            }
        }
    }
}

#pragma warning restore 1591

