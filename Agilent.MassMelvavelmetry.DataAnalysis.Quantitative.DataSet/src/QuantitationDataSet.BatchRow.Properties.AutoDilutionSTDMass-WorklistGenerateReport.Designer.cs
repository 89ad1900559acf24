namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BatchRow : global::System.Data.DataRow {
            #region Class properties

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AutoDilutionSTDMass {
                get {
                    try {
                        return ((int)(this[this.tableBatch.AutoDilutionSTDMassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionSTDMass\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionSTDMassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BatchReportTemplateFiles {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BatchReportTemplateFilesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BatchReportTemplateFiles\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BatchReportTemplateFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BkgndFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BkgndFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgndFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BkgndFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BkgndSubtractionMode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BkgndSubtractionModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgndSubtractionMode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BkgndSubtractionModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibDisplayConfig {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CalibDisplayConfigColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibDisplayConfig\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibDisplayConfigColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationExecutionOrder {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CalibrationExecutionOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationExecutionOrder\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationExecutionOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationMethod {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CalibrationMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationMethod\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationMethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationTitle {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CalibrationTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationTitle\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ChromQualifierRatioUpdate {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ChromQualifierRatioUpdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChromQualifierRatioUpdate\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ChromQualifierRatioUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ChromRecalibLevel {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ChromRecalibLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChromRecalibLevel\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ChromRecalibLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ChromRetentionTimeUpdate {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ChromRetentionTimeUpdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChromRetentionTimeUpdate\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ChromRetentionTimeUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomLevelConc {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CustomLevelConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CustomLevelConc\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CustomLevelConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataModeOfSample {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataModeOfSampleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataModeOfSample\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataModeOfSampleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Disabled {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.DisabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Disabled\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DisabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EnabledAnalysisMethods {
                get {
                    try {
                        return ((string)(this[this.tableBatch.EnabledAnalysisMethodsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EnabledAnalysisMethods\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.EnabledAnalysisMethodsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExecuteAnalysisFlag {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.ExecuteAnalysisFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExecuteAnalysisFlag\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ExecuteAnalysisFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FailedQCCriteriaName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.FailedQCCriteriaNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FailedQCCriteriaName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.FailedQCCriteriaNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FixISTDRefDataFile {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.FixISTDRefDataFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FixISTDRefDataFile\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.FixISTDRefDataFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FQBlankDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.FQBlankDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQBlankDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.FQBlankDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicsDisplayFormat {
                get {
                    try {
                        return ((string)(this[this.tableBatch.GraphicsDisplayFormatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicsDisplayFormat\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.GraphicsDisplayFormatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstrumentSerialNumber {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentSerialNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentSerialNumber\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentSerialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IntegrationParamApplyToAllFlag {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.IntegrationParamApplyToAllFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParamApplyToAllFlag\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.IntegrationParamApplyToAllFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InterferenceCorFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InterferenceCorFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InterferenceCorFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InterferenceCorFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IsoStdDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.IsoStdDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsoStdDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.IsoStdDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISTDCheckPassFail {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ISTDCheckPassFailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDCheckPassFail\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ISTDCheckPassFailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ISTDConcLevel {
                get {
                    try {
                        return ((int)(this[this.tableBatch.ISTDConcLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcLevel\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ISTDConcLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISTDRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ISTDRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDRefDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ISTDRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumAllowedISTDFailure {
                get {
                    try {
                        return ((int)(this[this.tableBatch.NumAllowedISTDFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumAllowedISTDFailure\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.NumAllowedISTDFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumAllowedQCFailure {
                get {
                    try {
                        return ((int)(this[this.tableBatch.NumAllowedQCFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumAllowedQCFailure\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.NumAllowedQCFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumISTDFailure {
                get {
                    try {
                        return ((int)(this[this.tableBatch.NumISTDFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumISTDFailure\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.NumISTDFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumQCFailure {
                get {
                    try {
                        return ((int)(this[this.tableBatch.NumQCFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumQCFailure\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.NumQCFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OperatorName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.OperatorNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OperatorName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.OperatorNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProcessOrder {
                get {
                    try {
                        return ((int)(this[this.tableBatch.ProcessOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcessOrder\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ProcessOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCCheckPassFail {
                get {
                    try {
                        return ((string)(this[this.tableBatch.QCCheckPassFailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCCheckPassFail\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QCCheckPassFailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.QCRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCRefDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QCRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QuickFQBatchReport {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.QuickFQBatchReportColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuickFQBatchReport\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QuickFQBatchReportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReportTemplateFiles {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ReportTemplateFilesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReportTemplateFiles\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ReportTemplateFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReportedElements {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ReportedElementsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReportedElements\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ReportedElementsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleCalibrationMethod {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleCalibrationMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleCalibrationMethod\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleCalibrationMethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SpecificProcKeyword {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SpecificProcKeywordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpecificProcKeyword\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SpecificProcKeywordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQBlankDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQBlankDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBlankDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQBlankDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQCorrectedFactors {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQCorrectedFactorsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQCorrectedFactors\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQCorrectedFactorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQFactorCorrectionParameters {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQFactorCorrectionParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFactorCorrectionParameters\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQFactorCorrectionParametersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQGlobFileInfo {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQGlobFileInfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQGlobFileInfo\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQGlobFileInfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQISTDCorrectionParameters {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQISTDCorrectionParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDCorrectionParameters\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQISTDCorrectionParametersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQISTDRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQISTDRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDRefDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQISTDRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQMinimumCPSToReport {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SQMinimumCPSToReportColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQMinimumCPSToReport\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQMinimumCPSToReportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SQRefSampleID {
                get {
                    try {
                        return ((short)(this[this.tableBatch.SQRefSampleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQRefSampleID\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQRefSampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQStdRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQStdRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQStdRefDataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQStdRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SQTuneStep {
                get {
                    try {
                        return ((int)(this[this.tableBatch.SQTuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQTuneStep\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQTuneStepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQUnit {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SQUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQUnit\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SQUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.TotalDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TotalDilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TuneFileInfo {
                get {
                    try {
                        return ((string)(this[this.tableBatch.TuneFileInfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneFileInfo\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TuneFileInfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VISFit {
                get {
                    try {
                        return ((string)(this[this.tableBatch.VISFitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISFit\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.VISFitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WorklistAction {
                get {
                    try {
                        return ((string)(this[this.tableBatch.WorklistActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorklistAction\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.WorklistActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WorklistCustomAction {
                get {
                    try {
                        return ((string)(this[this.tableBatch.WorklistCustomActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorklistCustomAction\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.WorklistCustomActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WorklistGenerateReport {
                get {
                    try {
                        return ((string)(this[this.tableBatch.WorklistGenerateReportColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorklistGenerateReport\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.WorklistGenerateReportColumn] = value;
                }
            }
            #endregion
            
            #region Class methods
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationIDNull() {
                return this.IsNull(this.tableBatch.CalibrationIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationIDNull() {
                this[this.tableBatch.CalibrationIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqDateTimeNull() {
                return this.IsNull(this.tableBatch.AcqDateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqDateTimeNull() {
                this[this.tableBatch.AcqDateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodFileNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodFileNameNull() {
                this[this.tableBatch.AcqMethodFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodPathNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodPathNameNull() {
                this[this.tableBatch.AcqMethodPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBalanceOverrideNull() {
                return this.IsNull(this.tableBatch.BalanceOverrideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBalanceOverrideNull() {
                this[this.tableBatch.BalanceOverrideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBarcodeNull() {
                return this.IsNull(this.tableBatch.BarcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBarcodeNull() {
                this[this.tableBatch.BarcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableBatch.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableBatch.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompletedNull() {
                return this.IsNull(this.tableBatch.CompletedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompletedNull() {
                this[this.tableBatch.CompletedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDADateTimeNull() {
                return this.IsNull(this.tableBatch.DADateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDADateTimeNull() {
                this[this.tableBatch.DADateTimeColumn] = global::System.Convert.DBNull;
            }
            #endregion
        }
    }
}
