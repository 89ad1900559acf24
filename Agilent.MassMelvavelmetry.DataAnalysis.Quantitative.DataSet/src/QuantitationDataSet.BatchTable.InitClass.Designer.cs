namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class BatchDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCalibrationID = new global::System.Data.DataColumn("CalibrationID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationID);
                this.columnAcqDateTime = new global::System.Data.DataColumn("AcqDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAcqDateTime);
                this.columnAcqMethodFileName = new global::System.Data.DataColumn("AcqMethodFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAcqMethodFileName);
                this.columnAcqMethodPathName = new global::System.Data.DataColumn("AcqMethodPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAcqMethodPathName);
                this.columnBalanceOverride = new global::System.Data.DataColumn("BalanceOverride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBalanceOverride);
                this.columnBarcode = new global::System.Data.DataColumn("Barcode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBarcode);
                this.columnComment = new global::System.Data.DataColumn("Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComment);
                this.columnCompleted = new global::System.Data.DataColumn("Completed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompleted);
                this.columnDADateTime = new global::System.Data.DataColumn("DADateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDADateTime);
                this.columnDAMethodFileName = new global::System.Data.DataColumn("DAMethodFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAMethodFileName);
                this.columnDAMethodPathName = new global::System.Data.DataColumn("DAMethodPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDAMethodPathName);
                this.columnDataFileName = new global::System.Data.DataColumn("DataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFileName);
                this.columnDataPathName = new global::System.Data.DataColumn("DataPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataPathName);
                this.columnDilution = new global::System.Data.DataColumn("Dilution", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDilution);
                this.columnEquilibrationTime = new global::System.Data.DataColumn("EquilibrationTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEquilibrationTime);
                this.columnGraphicSampleChromatogram = new global::System.Data.DataColumn("GraphicSampleChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSampleChromatogram);
                this.columnInjectionsPerPosition = new global::System.Data.DataColumn("InjectionsPerPosition", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInjectionsPerPosition);
                this.columnInjectorVolume = new global::System.Data.DataColumn("InjectorVolume", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInjectorVolume);
                this.columnInstrumentName = new global::System.Data.DataColumn("InstrumentName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstrumentName);
                this.columnInstrumentType = new global::System.Data.DataColumn("InstrumentType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstrumentType);
                this.columnLevelName = new global::System.Data.DataColumn("LevelName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelName);
                this.columnLocked = new global::System.Data.DataColumn("Locked", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocked);
                this.columnPlateCode = new global::System.Data.DataColumn("PlateCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlateCode);
                this.columnPlatePosition = new global::System.Data.DataColumn("PlatePosition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlatePosition);
                this.columnQuantitationMessage = new global::System.Data.DataColumn("QuantitationMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitationMessage);
                this.columnRackCode = new global::System.Data.DataColumn("RackCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRackCode);
                this.columnRackPosition = new global::System.Data.DataColumn("RackPosition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRackPosition);
                this.columnSampleAmount = new global::System.Data.DataColumn("SampleAmount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleAmount);
                this.columnSampleApproved = new global::System.Data.DataColumn("SampleApproved", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleApproved);
                this.columnSampleInformation = new global::System.Data.DataColumn("SampleInformation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleInformation);
                this.columnSampleName = new global::System.Data.DataColumn("SampleName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleName);
                this.columnSamplePosition = new global::System.Data.DataColumn("SamplePosition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSamplePosition);
                this.columnSampleType = new global::System.Data.DataColumn("SampleType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleType);
                this.columnTotalSampleAmount = new global::System.Data.DataColumn("TotalSampleAmount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalSampleAmount);
                this.columnUserDefined = new global::System.Data.DataColumn("UserDefined", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined);
                base.Columns.Add(new global::System.Data.DataColumn("SamplingDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("ISTDDilution", typeof(double), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("ExpectedBarcode", typeof(string), null, global::System.Data.MappingType.Element));
                this.columnAcqKeyword = new global::System.Data.DataColumn("AcqKeyword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAcqKeyword);
                this.columnAnalysisMode = new global::System.Data.DataColumn("AnalysisMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalysisMode);
                this.columnAutoDilution = new global::System.Data.DataColumn("AutoDilution", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilution);
                this.columnAutoDilutionCheckAOF = new global::System.Data.DataColumn("AutoDilutionCheckAOF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckAOF);
                this.columnAutoDilutionCheckControlLimit = new global::System.Data.DataColumn("AutoDilutionCheckControlLimit", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckControlLimit);
                this.columnAutoDilutionCheckFlag = new global::System.Data.DataColumn("AutoDilutionCheckFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckFlag);
                this.columnAutoDilutionCheckReferenceValue = new global::System.Data.DataColumn("AutoDilutionCheckReferenceValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckReferenceValue);
                this.columnAutoDilutionCheckResult = new global::System.Data.DataColumn("AutoDilutionCheckResult", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckResult);
                this.columnAutoDilutionCheckTuneStep = new global::System.Data.DataColumn("AutoDilutionCheckTuneStep", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionCheckTuneStep);
                this.columnAutoDilutionISTDMass = new global::System.Data.DataColumn("AutoDilutionISTDMass", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionISTDMass);
                this.columnAutoDilutionSTDMass = new global::System.Data.DataColumn("AutoDilutionSTDMass", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionSTDMass);
                this.columnBatchReportTemplateFiles = new global::System.Data.DataColumn("BatchReportTemplateFiles", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchReportTemplateFiles);
                this.columnBkgndFileName = new global::System.Data.DataColumn("BkgndFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBkgndFileName);
                this.columnBkgndSubtractionMode = new global::System.Data.DataColumn("BkgndSubtractionMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBkgndSubtractionMode);
                this.columnCalibDisplayConfig = new global::System.Data.DataColumn("CalibDisplayConfig", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibDisplayConfig);
                this.columnCalibrationExecutionOrder = new global::System.Data.DataColumn("CalibrationExecutionOrder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationExecutionOrder);
                this.columnCalibrationMethod = new global::System.Data.DataColumn("CalibrationMethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationMethod);
                this.columnCalibrationTitle = new global::System.Data.DataColumn("CalibrationTitle", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationTitle);
                this.columnChromQualifierRatioUpdate = new global::System.Data.DataColumn("ChromQualifierRatioUpdate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChromQualifierRatioUpdate);
                this.columnChromRecalibLevel = new global::System.Data.DataColumn("ChromRecalibLevel", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChromRecalibLevel);
                this.columnChromRetentionTimeUpdate = new global::System.Data.DataColumn("ChromRetentionTimeUpdate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChromRetentionTimeUpdate);
                this.columnCustomLevelConc = new global::System.Data.DataColumn("CustomLevelConc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomLevelConc);
                this.columnDataModeOfSample = new global::System.Data.DataColumn("DataModeOfSample", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataModeOfSample);
                this.columnDisabled = new global::System.Data.DataColumn("Disabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisabled);
                this.columnEnabledAnalysisMethods = new global::System.Data.DataColumn("EnabledAnalysisMethods", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnabledAnalysisMethods);
                this.columnExecuteAnalysisFlag = new global::System.Data.DataColumn("ExecuteAnalysisFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExecuteAnalysisFlag);
                this.columnFailedQCCriteriaName = new global::System.Data.DataColumn("FailedQCCriteriaName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFailedQCCriteriaName);
                this.columnFixISTDRefDataFile = new global::System.Data.DataColumn("FixISTDRefDataFile", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixISTDRefDataFile);
                this.columnFQBlankDataFileName = new global::System.Data.DataColumn("FQBlankDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQBlankDataFileName);
                this.columnGraphicsDisplayFormat = new global::System.Data.DataColumn("GraphicsDisplayFormat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicsDisplayFormat);
                this.columnInstrumentSerialNumber = new global::System.Data.DataColumn("InstrumentSerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstrumentSerialNumber);
                this.columnIntegrationParamApplyToAllFlag = new global::System.Data.DataColumn("IntegrationParamApplyToAllFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParamApplyToAllFlag);
                this.columnInterferenceCorFileName = new global::System.Data.DataColumn("InterferenceCorFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterferenceCorFileName);
                this.columnIsoStdDataFileName = new global::System.Data.DataColumn("IsoStdDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsoStdDataFileName);
                this.columnISTDCheckPassFail = new global::System.Data.DataColumn("ISTDCheckPassFail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDCheckPassFail);
                this.columnISTDConcLevel = new global::System.Data.DataColumn("ISTDConcLevel", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConcLevel);
                this.columnISTDRefDataFileName = new global::System.Data.DataColumn("ISTDRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDRefDataFileName);
                this.columnNumAllowedISTDFailure = new global::System.Data.DataColumn("NumAllowedISTDFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumAllowedISTDFailure);
                this.columnNumAllowedQCFailure = new global::System.Data.DataColumn("NumAllowedQCFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumAllowedQCFailure);
                this.columnNumISTDFailure = new global::System.Data.DataColumn("NumISTDFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumISTDFailure);
                this.columnNumQCFailure = new global::System.Data.DataColumn("NumQCFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumQCFailure);
                this.columnOperatorName = new global::System.Data.DataColumn("OperatorName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOperatorName);
                this.columnProcessOrder = new global::System.Data.DataColumn("ProcessOrder", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessOrder);
                this.columnQCCheckPassFail = new global::System.Data.DataColumn("QCCheckPassFail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCCheckPassFail);
                this.columnQCRefDataFileName = new global::System.Data.DataColumn("QCRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCRefDataFileName);
                this.columnQuickFQBatchReport = new global::System.Data.DataColumn("QuickFQBatchReport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuickFQBatchReport);
                this.columnReportTemplateFiles = new global::System.Data.DataColumn("ReportTemplateFiles", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportTemplateFiles);
                this.columnReportedElements = new global::System.Data.DataColumn("ReportedElements", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportedElements);
                this.columnSampleCalibrationMethod = new global::System.Data.DataColumn("SampleCalibrationMethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleCalibrationMethod);
                this.columnSpecificProcKeyword = new global::System.Data.DataColumn("SpecificProcKeyword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecificProcKeyword);
                this.columnSQBlankDataFileName = new global::System.Data.DataColumn("SQBlankDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQBlankDataFileName);
                this.columnSQCorrectedFactors = new global::System.Data.DataColumn("SQCorrectedFactors", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQCorrectedFactors);
                this.columnSQFactorCorrectionParameters = new global::System.Data.DataColumn("SQFactorCorrectionParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQFactorCorrectionParameters);
                this.columnSQGlobFileInfo = new global::System.Data.DataColumn("SQGlobFileInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQGlobFileInfo);
                this.columnSQISTDCorrectionParameters = new global::System.Data.DataColumn("SQISTDCorrectionParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQISTDCorrectionParameters);
                this.columnSQISTDRefDataFileName = new global::System.Data.DataColumn("SQISTDRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQISTDRefDataFileName);
                this.columnSQMinimumCPSToReport = new global::System.Data.DataColumn("SQMinimumCPSToReport", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQMinimumCPSToReport);
                this.columnSQRefSampleID = new global::System.Data.DataColumn("SQRefSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQRefSampleID);
                this.columnSQStdRefDataFileName = new global::System.Data.DataColumn("SQStdRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQStdRefDataFileName);
                this.columnSQTuneStep = new global::System.Data.DataColumn("SQTuneStep", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQTuneStep);
                this.columnSQUnit = new global::System.Data.DataColumn("SQUnit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQUnit);
                this.columnTotalDilution = new global::System.Data.DataColumn("TotalDilution", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDilution);
                this.columnTuneFileInfo = new global::System.Data.DataColumn("TuneFileInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneFileInfo);
                this.columnVISFit = new global::System.Data.DataColumn("VISFit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVISFit);
                this.columnWorklistAction = new global::System.Data.DataColumn("WorklistAction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorklistAction);
                this.columnWorklistCustomAction = new global::System.Data.DataColumn("WorklistCustomAction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorklistCustomAction);
                this.columnWorklistGenerateReport = new global::System.Data.DataColumn("WorklistGenerateReport", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorklistGenerateReport);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("BatchKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompleted.DefaultValue = false;
                this.columnLocked.DefaultValue = false;
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow NewBatchRow() {
                return ((BatchRow)(this.NewRow()));
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BatchRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BatchRow);
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this._BatchRowChanged != null)) {
                    this._BatchRowChanged(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._BatchRowChanging != null)) {
                    this._BatchRowChanging(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._BatchRowDeleted != null)) {
                    this._BatchRowDeleted(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._BatchRowDeleting != null)) {
                    this._BatchRowDeleting(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBatchRow(BatchRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "BatchDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
    }
}

#pragma warning restore 1591
