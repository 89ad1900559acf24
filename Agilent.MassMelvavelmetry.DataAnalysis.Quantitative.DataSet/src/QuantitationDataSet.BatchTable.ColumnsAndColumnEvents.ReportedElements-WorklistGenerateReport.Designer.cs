namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BatchDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchDataTable() {
                this.TableName = "Batch";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BatchDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected BatchDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationIDColumn {
                get {
                    return this.columnCalibrationID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AcqDateTimeColumn {
                get {
                    return this.columnAcqDateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AcqMethodFileNameColumn {
                get {
                    return this.columnAcqMethodFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AcqMethodPathNameColumn {
                get {
                    return this.columnAcqMethodPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BalanceOverrideColumn {
                get {
                    return this.columnBalanceOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BarcodeColumn {
                get {
                    return this.columnBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompletedColumn {
                get {
                    return this.columnCompleted;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DADateTimeColumn {
                get {
                    return this.columnDADateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DAMethodFileNameColumn {
                get {
                    return this.columnDAMethodFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DAMethodPathNameColumn {
                get {
                    return this.columnDAMethodPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataFileNameColumn {
                get {
                    return this.columnDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataPathNameColumn {
                get {
                    return this.columnDataPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DilutionColumn {
                get {
                    return this.columnDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EquilibrationTimeColumn {
                get {
                    return this.columnEquilibrationTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSampleChromatogramColumn {
                get {
                    return this.columnGraphicSampleChromatogram;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InjectionsPerPositionColumn {
                get {
                    return this.columnInjectionsPerPosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InjectorVolumeColumn {
                get {
                    return this.columnInjectorVolume;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstrumentNameColumn {
                get {
                    return this.columnInstrumentName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstrumentTypeColumn {
                get {
                    return this.columnInstrumentType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelNameColumn {
                get {
                    return this.columnLevelName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LockedColumn {
                get {
                    return this.columnLocked;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PlateCodeColumn {
                get {
                    return this.columnPlateCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PlatePositionColumn {
                get {
                    return this.columnPlatePosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantitationMessageColumn {
                get {
                    return this.columnQuantitationMessage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RackCodeColumn {
                get {
                    return this.columnRackCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RackPositionColumn {
                get {
                    return this.columnRackPosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleAmountColumn {
                get {
                    return this.columnSampleAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleApprovedColumn {
                get {
                    return this.columnSampleApproved;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleInformationColumn {
                get {
                    return this.columnSampleInformation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleNameColumn {
                get {
                    return this.columnSampleName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SamplePositionColumn {
                get {
                    return this.columnSamplePosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleTypeColumn {
                get {
                    return this.columnSampleType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalSampleAmountColumn {
                get {
                    return this.columnTotalSampleAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserDefinedColumn {
                get {
                    return this.columnUserDefined;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AcqKeywordColumn {
                get {
                    return this.columnAcqKeyword;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnalysisModeColumn {
                get {
                    return this.columnAnalysisMode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionColumn {
                get {
                    return this.columnAutoDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckAOFColumn {
                get {
                    return this.columnAutoDilutionCheckAOF;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckControlLimitColumn {
                get {
                    return this.columnAutoDilutionCheckControlLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckFlagColumn {
                get {
                    return this.columnAutoDilutionCheckFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckReferenceValueColumn {
                get {
                    return this.columnAutoDilutionCheckReferenceValue;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckResultColumn {
                get {
                    return this.columnAutoDilutionCheckResult;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionCheckTuneStepColumn {
                get {
                    return this.columnAutoDilutionCheckTuneStep;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionISTDMassColumn {
                get {
                    return this.columnAutoDilutionISTDMass;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionSTDMassColumn {
                get {
                    return this.columnAutoDilutionSTDMass;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchReportTemplateFilesColumn {
                get {
                    return this.columnBatchReportTemplateFiles;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BkgndFileNameColumn {
                get {
                    return this.columnBkgndFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BkgndSubtractionModeColumn {
                get {
                    return this.columnBkgndSubtractionMode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibDisplayConfigColumn {
                get {
                    return this.columnCalibDisplayConfig;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationExecutionOrderColumn {
                get {
                    return this.columnCalibrationExecutionOrder;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationMethodColumn {
                get {
                    return this.columnCalibrationMethod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationTitleColumn {
                get {
                    return this.columnCalibrationTitle;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChromQualifierRatioUpdateColumn {
                get {
                    return this.columnChromQualifierRatioUpdate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChromRecalibLevelColumn {
                get {
                    return this.columnChromRecalibLevel;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChromRetentionTimeUpdateColumn {
                get {
                    return this.columnChromRetentionTimeUpdate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomLevelConcColumn {
                get {
                    return this.columnCustomLevelConc;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataModeOfSampleColumn {
                get {
                    return this.columnDataModeOfSample;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisabledColumn {
                get {
                    return this.columnDisabled;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnabledAnalysisMethodsColumn {
                get {
                    return this.columnEnabledAnalysisMethods;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExecuteAnalysisFlagColumn {
                get {
                    return this.columnExecuteAnalysisFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FailedQCCriteriaNameColumn {
                get {
                    return this.columnFailedQCCriteriaName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FixISTDRefDataFileColumn {
                get {
                    return this.columnFixISTDRefDataFile;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQBlankDataFileNameColumn {
                get {
                    return this.columnFQBlankDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicsDisplayFormatColumn {
                get {
                    return this.columnGraphicsDisplayFormat;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstrumentSerialNumberColumn {
                get {
                    return this.columnInstrumentSerialNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationParamApplyToAllFlagColumn {
                get {
                    return this.columnIntegrationParamApplyToAllFlag;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler ReportedElementsChanged {
                add {
                    this._ReportedElementsChanged += value;
                    this._changedDelegateTable["ReportedElements"] = this._ReportedElementsChanged;
                }
                remove {
                    this._ReportedElementsChanged -= value;
                    this._changedDelegateTable["ReportedElements"] = this._ReportedElementsChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleCalibrationMethodChanging {
                add {
                    this._SampleCalibrationMethodChanging += value;
                    this._changingDelegateTable["SampleCalibrationMethod"] = this._SampleCalibrationMethodChanging;
                }
                remove {
                    this._SampleCalibrationMethodChanging -= value;
                    this._changingDelegateTable["SampleCalibrationMethod"] = this._SampleCalibrationMethodChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleCalibrationMethodChanged {
                add {
                    this._SampleCalibrationMethodChanged += value;
                    this._changedDelegateTable["SampleCalibrationMethod"] = this._SampleCalibrationMethodChanged;
                }
                remove {
                    this._SampleCalibrationMethodChanged -= value;
                    this._changedDelegateTable["SampleCalibrationMethod"] = this._SampleCalibrationMethodChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SpecificProcKeywordChanging {
                add {
                    this._SpecificProcKeywordChanging += value;
                    this._changingDelegateTable["SpecificProcKeyword"] = this._SpecificProcKeywordChanging;
                }
                remove {
                    this._SpecificProcKeywordChanging -= value;
                    this._changingDelegateTable["SpecificProcKeyword"] = this._SpecificProcKeywordChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SpecificProcKeywordChanged {
                add {
                    this._SpecificProcKeywordChanged += value;
                    this._changedDelegateTable["SpecificProcKeyword"] = this._SpecificProcKeywordChanged;
                }
                remove {
                    this._SpecificProcKeywordChanged -= value;
                    this._changedDelegateTable["SpecificProcKeyword"] = this._SpecificProcKeywordChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQBlankDataFileNameChanging {
                add {
                    this._SQBlankDataFileNameChanging += value;
                    this._changingDelegateTable["SQBlankDataFileName"] = this._SQBlankDataFileNameChanging;
                }
                remove {
                    this._SQBlankDataFileNameChanging -= value;
                    this._changingDelegateTable["SQBlankDataFileName"] = this._SQBlankDataFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQBlankDataFileNameChanged {
                add {
                    this._SQBlankDataFileNameChanged += value;
                    this._changedDelegateTable["SQBlankDataFileName"] = this._SQBlankDataFileNameChanged;
                }
                remove {
                    this._SQBlankDataFileNameChanged -= value;
                    this._changedDelegateTable["SQBlankDataFileName"] = this._SQBlankDataFileNameChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQCorrectedFactorsChanging {
                add {
                    this._SQCorrectedFactorsChanging += value;
                    this._changingDelegateTable["SQCorrectedFactors"] = this._SQCorrectedFactorsChanging;
                }
                remove {
                    this._SQCorrectedFactorsChanging -= value;
                    this._changingDelegateTable["SQCorrectedFactors"] = this._SQCorrectedFactorsChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQCorrectedFactorsChanged {
                add {
                    this._SQCorrectedFactorsChanged += value;
                    this._changedDelegateTable["SQCorrectedFactors"] = this._SQCorrectedFactorsChanged;
                }
                remove {
                    this._SQCorrectedFactorsChanged -= value;
                    this._changedDelegateTable["SQCorrectedFactors"] = this._SQCorrectedFactorsChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQFactorCorrectionParametersChanging {
                add {
                    this._SQFactorCorrectionParametersChanging += value;
                    this._changingDelegateTable["SQFactorCorrectionParameters"] = this._SQFactorCorrectionParametersChanging;
                }
                remove {
                    this._SQFactorCorrectionParametersChanging -= value;
                    this._changingDelegateTable["SQFactorCorrectionParameters"] = this._SQFactorCorrectionParametersChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQFactorCorrectionParametersChanged {
                add {
                    this._SQFactorCorrectionParametersChanged += value;
                    this._changedDelegateTable["SQFactorCorrectionParameters"] = this._SQFactorCorrectionParametersChanged;
                }
                remove {
                    this._SQFactorCorrectionParametersChanged -= value;
                    this._changedDelegateTable["SQFactorCorrectionParameters"] = this._SQFactorCorrectionParametersChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQGlobFileInfoChanging {
                add {
                    this._SQGlobFileInfoChanging += value;
                    this._changingDelegateTable["SQGlobFileInfo"] = this._SQGlobFileInfoChanging;
                }
                remove {
                    this._SQGlobFileInfoChanging -= value;
                    this._changingDelegateTable["SQGlobFileInfo"] = this._SQGlobFileInfoChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQGlobFileInfoChanged {
                add {
                    this._SQGlobFileInfoChanged += value;
                    this._changedDelegateTable["SQGlobFileInfo"] = this._SQGlobFileInfoChanged;
                }
                remove {
                    this._SQGlobFileInfoChanged -= value;
                    this._changedDelegateTable["SQGlobFileInfo"] = this._SQGlobFileInfoChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQISTDCorrectionParametersChanging {
                add {
                    this._SQISTDCorrectionParametersChanging += value;
                    this._changingDelegateTable["SQISTDCorrectionParameters"] = this._SQISTDCorrectionParametersChanging;
                }
                remove {
                    this._SQISTDCorrectionParametersChanging -= value;
                    this._changingDelegateTable["SQISTDCorrectionParameters"] = this._SQISTDCorrectionParametersChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQISTDCorrectionParametersChanged {
                add {
                    this._SQISTDCorrectionParametersChanged += value;
                    this._changedDelegateTable["SQISTDCorrectionParameters"] = this._SQISTDCorrectionParametersChanged;
                }
                remove {
                    this._SQISTDCorrectionParametersChanged -= value;
                    this._changedDelegateTable["SQISTDCorrectionParameters"] = this._SQISTDCorrectionParametersChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQISTDRefDataFileNameChanging {
                add {
                    this._SQISTDRefDataFileNameChanging += value;
                    this._changingDelegateTable["SQISTDRefDataFileName"] = this._SQISTDRefDataFileNameChanging;
                }
                remove {
                    this._SQISTDRefDataFileNameChanging -= value;
                    this._changingDelegateTable["SQISTDRefDataFileName"] = this._SQISTDRefDataFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQISTDRefDataFileNameChanged {
                add {
                    this._SQISTDRefDataFileNameChanged += value;
                    this._changedDelegateTable["SQISTDRefDataFileName"] = this._SQISTDRefDataFileNameChanged;
                }
                remove {
                    this._SQISTDRefDataFileNameChanged -= value;
                    this._changedDelegateTable["SQISTDRefDataFileName"] = this._SQISTDRefDataFileNameChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQMinimumCPSToReportChanging {
                add {
                    this._SQMinimumCPSToReportChanging += value;
                    this._changingDelegateTable["SQMinimumCPSToReport"] = this._SQMinimumCPSToReportChanging;
                }
                remove {
                    this._SQMinimumCPSToReportChanging -= value;
                    this._changingDelegateTable["SQMinimumCPSToReport"] = this._SQMinimumCPSToReportChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQMinimumCPSToReportChanged {
                add {
                    this._SQMinimumCPSToReportChanged += value;
                    this._changedDelegateTable["SQMinimumCPSToReport"] = this._SQMinimumCPSToReportChanged;
                }
                remove {
                    this._SQMinimumCPSToReportChanged -= value;
                    this._changedDelegateTable["SQMinimumCPSToReport"] = this._SQMinimumCPSToReportChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQRefSampleIDChanging {
                add {
                    this._SQRefSampleIDChanging += value;
                    this._changingDelegateTable["SQRefSampleID"] = this._SQRefSampleIDChanging;
                }
                remove {
                    this._SQRefSampleIDChanging -= value;
                    this._changingDelegateTable["SQRefSampleID"] = this._SQRefSampleIDChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQRefSampleIDChanged {
                add {
                    this._SQRefSampleIDChanged += value;
                    this._changedDelegateTable["SQRefSampleID"] = this._SQRefSampleIDChanged;
                }
                remove {
                    this._SQRefSampleIDChanged -= value;
                    this._changedDelegateTable["SQRefSampleID"] = this._SQRefSampleIDChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQStdRefDataFileNameChanging {
                add {
                    this._SQStdRefDataFileNameChanging += value;
                    this._changingDelegateTable["SQStdRefDataFileName"] = this._SQStdRefDataFileNameChanging;
                }
                remove {
                    this._SQStdRefDataFileNameChanging -= value;
                    this._changingDelegateTable["SQStdRefDataFileName"] = this._SQStdRefDataFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQStdRefDataFileNameChanged {
                add {
                    this._SQStdRefDataFileNameChanged += value;
                    this._changedDelegateTable["SQStdRefDataFileName"] = this._SQStdRefDataFileNameChanged;
                }
                remove {
                    this._SQStdRefDataFileNameChanged -= value;
                    this._changedDelegateTable["SQStdRefDataFileName"] = this._SQStdRefDataFileNameChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQTuneStepChanging {
                add {
                    this._SQTuneStepChanging += value;
                    this._changingDelegateTable["SQTuneStep"] = this._SQTuneStepChanging;
                }
                remove {
                    this._SQTuneStepChanging -= value;
                    this._changingDelegateTable["SQTuneStep"] = this._SQTuneStepChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQTuneStepChanged {
                add {
                    this._SQTuneStepChanged += value;
                    this._changedDelegateTable["SQTuneStep"] = this._SQTuneStepChanged;
                }
                remove {
                    this._SQTuneStepChanged -= value;
                    this._changedDelegateTable["SQTuneStep"] = this._SQTuneStepChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQUnitChanging {
                add {
                    this._SQUnitChanging += value;
                    this._changingDelegateTable["SQUnit"] = this._SQUnitChanging;
                }
                remove {
                    this._SQUnitChanging -= value;
                    this._changingDelegateTable["SQUnit"] = this._SQUnitChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SQUnitChanged {
                add {
                    this._SQUnitChanged += value;
                    this._changedDelegateTable["SQUnit"] = this._SQUnitChanged;
                }
                remove {
                    this._SQUnitChanged -= value;
                    this._changedDelegateTable["SQUnit"] = this._SQUnitChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TotalDilutionChanging {
                add {
                    this._TotalDilutionChanging += value;
                    this._changingDelegateTable["TotalDilution"] = this._TotalDilutionChanging;
                }
                remove {
                    this._TotalDilutionChanging -= value;
                    this._changingDelegateTable["TotalDilution"] = this._TotalDilutionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TotalDilutionChanged {
                add {
                    this._TotalDilutionChanged += value;
                    this._changedDelegateTable["TotalDilution"] = this._TotalDilutionChanged;
                }
                remove {
                    this._TotalDilutionChanged -= value;
                    this._changedDelegateTable["TotalDilution"] = this._TotalDilutionChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TuneFileInfoChanging {
                add {
                    this._TuneFileInfoChanging += value;
                    this._changingDelegateTable["TuneFileInfo"] = this._TuneFileInfoChanging;
                }
                remove {
                    this._TuneFileInfoChanging -= value;
                    this._changingDelegateTable["TuneFileInfo"] = this._TuneFileInfoChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TuneFileInfoChanged {
                add {
                    this._TuneFileInfoChanged += value;
                    this._changedDelegateTable["TuneFileInfo"] = this._TuneFileInfoChanged;
                }
                remove {
                    this._TuneFileInfoChanged -= value;
                    this._changedDelegateTable["TuneFileInfo"] = this._TuneFileInfoChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler VISFitChanging {
                add {
                    this._VISFitChanging += value;
                    this._changingDelegateTable["VISFit"] = this._VISFitChanging;
                }
                remove {
                    this._VISFitChanging -= value;
                    this._changingDelegateTable["VISFit"] = this._VISFitChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler VISFitChanged {
                add {
                    this._VISFitChanged += value;
                    this._changedDelegateTable["VISFit"] = this._VISFitChanged;
                }
                remove {
                    this._VISFitChanged -= value;
                    this._changedDelegateTable["VISFit"] = this._VISFitChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistActionChanging {
                add {
                    this._WorklistActionChanging += value;
                    this._changingDelegateTable["WorklistAction"] = this._WorklistActionChanging;
                }
                remove {
                    this._WorklistActionChanging -= value;
                    this._changingDelegateTable["WorklistAction"] = this._WorklistActionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistActionChanged {
                add {
                    this._WorklistActionChanged += value;
                    this._changedDelegateTable["WorklistAction"] = this._WorklistActionChanged;
                }
                remove {
                    this._WorklistActionChanged -= value;
                    this._changedDelegateTable["WorklistAction"] = this._WorklistActionChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistCustomActionChanging {
                add {
                    this._WorklistCustomActionChanging += value;
                    this._changingDelegateTable["WorklistCustomAction"] = this._WorklistCustomActionChanging;
                }
                remove {
                    this._WorklistCustomActionChanging -= value;
                    this._changingDelegateTable["WorklistCustomAction"] = this._WorklistCustomActionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistCustomActionChanged {
                add {
                    this._WorklistCustomActionChanged += value;
                    this._changedDelegateTable["WorklistCustomAction"] = this._WorklistCustomActionChanged;
                }
                remove {
                    this._WorklistCustomActionChanged -= value;
                    this._changedDelegateTable["WorklistCustomAction"] = this._WorklistCustomActionChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistGenerateReportChanging {
                add {
                    this._WorklistGenerateReportChanging += value;
                    this._changingDelegateTable["WorklistGenerateReport"] = this._WorklistGenerateReportChanging;
                }
                remove {
                    this._WorklistGenerateReportChanging -= value;
                    this._changingDelegateTable["WorklistGenerateReport"] = this._WorklistGenerateReportChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WorklistGenerateReportChanged {
                add {
                    this._WorklistGenerateReportChanged += value;
                    this._changedDelegateTable["WorklistGenerateReport"] = this._WorklistGenerateReportChanged;
                }
                remove {
                    this._WorklistGenerateReportChanged -= value;
                    this._changedDelegateTable["WorklistGenerateReport"] = this._WorklistGenerateReportChanged;
                }
            }

            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler handler = this._changingDelegateTable[e.Column.ColumnName];
                    if ((handler != null)) {
                        handler(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler handler = this._changedDelegateTable[e.Column.ColumnName];
                    if ((handler != null)) {
                        handler(this, e);
                    }
                }
            }
        }
    }
}
