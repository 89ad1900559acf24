#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the Sample table that the other pieces use and no piece declares.
        ///</summary>
        public partial class SampleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCalibrationID;
            
            private global::System.Data.DataColumn columnAcqDateTime;
            
            private global::System.Data.DataColumn columnAcqMethodFileName;
            
            private global::System.Data.DataColumn columnAcqMethodPathName;
            
            private global::System.Data.DataColumn columnAcqOperatorName;
            
            private global::System.Data.DataColumn columnAnalysisMode;
            
            private global::System.Data.DataColumn columnAutoDilutionFactor;
            
            private global::System.Data.DataColumn columnBkgndFileName;
            
            private global::System.Data.DataColumn columnBkgndSubtractionMode;
            
            private global::System.Data.DataColumn columnCalibrationMethod;
            
            private global::System.Data.DataColumn columnCalibrationTitle;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnDADateTime;
            
            private global::System.Data.DataColumn columnDataFileName;
            
            private global::System.Data.DataColumn columnDataModeOfSample;
            
            private global::System.Data.DataColumn columnDataPathName;
            
            private global::System.Data.DataColumn columnFailedQCCriteriaName;
            
            private global::System.Data.DataColumn columnFQBlankDataFileName;
            
            private global::System.Data.DataColumn columnFQISTDRefDataFileName;
            
            private global::System.Data.DataColumn columnGraphicSampleChart;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep1;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep2;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep4;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep3;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep5;
            
            private global::System.Data.DataColumn columnGraphicSpectrumTuneStep6;
            
            private global::System.Data.DataColumn columnInstrumentName;
            
            private global::System.Data.DataColumn columnInstrumentSerialNumber;
            
            private global::System.Data.DataColumn columnInterferenceCorFileName;
            
            private global::System.Data.DataColumn columnIsoStdDataFileName;
            
            private global::System.Data.DataColumn columnISTDCheckPassFail;
            
            private global::System.Data.DataColumn columnLevelNumber;
            
            private global::System.Data.DataColumn columnNumAllowedISTDFailure;
            
            private global::System.Data.DataColumn columnNumAllowedQCFailure;
            
            private global::System.Data.DataColumn columnNumISTDFailure;
            
            private global::System.Data.DataColumn columnNumQCFailure;
            
            private global::System.Data.DataColumn columnPrepDilutionFactor;
            
            private global::System.Data.DataColumn columnPrepDilutionFactorFormula;
            
            private global::System.Data.DataColumn columnQCCheckPassFail;
            
            private global::System.Data.DataColumn columnQCRefDataFileName;
            
            private global::System.Data.DataColumn columnSampleRejected;
            
            private global::System.Data.DataColumn columnSampleName;
            
            private global::System.Data.DataColumn columnSampleType;
            
            private global::System.Data.DataColumn columnSQBlankDataFileName;
            
            private global::System.Data.DataColumn columnSQISTDCorrectionMode;
            
            private global::System.Data.DataColumn columnSQISTDRefDataFileName;
            
            private global::System.Data.DataColumn columnSQStdDataFileName;
            
            private global::System.Data.DataColumn columnSQTuneStep;
            
            private global::System.Data.DataColumn columnTotalDilutionFactor;
            
            private global::System.Data.DataColumn columnVialNumber;
            
            private global::System.Data.DataColumn columnVISMassInterpolationFit;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleDataTable() {
                this.TableName = "Sample";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SampleDataTable(global::System.Data.DataTable table) {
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
            protected SampleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AcqOperatorNameColumn {
                get {
                    return this.columnAcqOperatorName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnalysisModeColumn {
                get {
                    return this.columnAnalysisMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoDilutionFactorColumn {
                get {
                    return this.columnAutoDilutionFactor;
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
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DADateTimeColumn {
                get {
                    return this.columnDADateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataFileNameColumn {
                get {
                    return this.columnDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataModeOfSampleColumn {
                get {
                    return this.columnDataModeOfSample;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataPathNameColumn {
                get {
                    return this.columnDataPathName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FailedQCCriteriaNameColumn {
                get {
                    return this.columnFailedQCCriteriaName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQBlankDataFileNameColumn {
                get {
                    return this.columnFQBlankDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQISTDRefDataFileNameColumn {
                get {
                    return this.columnFQISTDRefDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSampleChartColumn {
                get {
                    return this.columnGraphicSampleChart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep1Column {
                get {
                    return this.columnGraphicSpectrumTuneStep1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep2Column {
                get {
                    return this.columnGraphicSpectrumTuneStep2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep4Column {
                get {
                    return this.columnGraphicSpectrumTuneStep4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep3Column {
                get {
                    return this.columnGraphicSpectrumTuneStep3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep5Column {
                get {
                    return this.columnGraphicSpectrumTuneStep5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicSpectrumTuneStep6Column {
                get {
                    return this.columnGraphicSpectrumTuneStep6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstrumentNameColumn {
                get {
                    return this.columnInstrumentName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstrumentSerialNumberColumn {
                get {
                    return this.columnInstrumentSerialNumber;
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
            public global::System.Data.DataColumn LevelNumberColumn {
                get {
                    return this.columnLevelNumber;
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
            public global::System.Data.DataColumn PrepDilutionFactorColumn {
                get {
                    return this.columnPrepDilutionFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrepDilutionFactorFormulaColumn {
                get {
                    return this.columnPrepDilutionFactorFormula;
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
            public global::System.Data.DataColumn SampleRejectedColumn {
                get {
                    return this.columnSampleRejected;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleNameColumn {
                get {
                    return this.columnSampleName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleTypeColumn {
                get {
                    return this.columnSampleType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBlankDataFileNameColumn {
                get {
                    return this.columnSQBlankDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDCorrectionModeColumn {
                get {
                    return this.columnSQISTDCorrectionMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDRefDataFileNameColumn {
                get {
                    return this.columnSQISTDRefDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQStdDataFileNameColumn {
                get {
                    return this.columnSQStdDataFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQTuneStepColumn {
                get {
                    return this.columnSQTuneStep;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalDilutionFactorColumn {
                get {
                    return this.columnTotalDilutionFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VialNumberColumn {
                get {
                    return this.columnVialNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VISMassInterpolationFitColumn {
                get {
                    return this.columnVISMassInterpolationFit;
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
            public SampleRow this[int index] {
                get {
                    return ((SampleRow)(this.Rows[index]));
                }
            }
            
            public event SampleRowChangeEventHandler SampleRowChanging;
            
            public event SampleRowChangeEventHandler SampleRowChanged;
            
            public event SampleRowChangeEventHandler SampleRowDeleting;
            
            public event SampleRowChangeEventHandler SampleRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSampleRow(SampleRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow FindByBatchIDSampleID(short BatchID, short SampleID) {
                return ((SampleRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SampleDataTable cln = ((SampleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SampleDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCalibrationID = base.Columns["CalibrationID"];
                this.columnAcqDateTime = base.Columns["AcqDateTime"];
                this.columnAcqMethodFileName = base.Columns["AcqMethodFileName"];
                this.columnAcqMethodPathName = base.Columns["AcqMethodPathName"];
                this.columnAcqOperatorName = base.Columns["AcqOperatorName"];
                this.columnAnalysisMode = base.Columns["AnalysisMode"];
                this.columnAutoDilutionFactor = base.Columns["AutoDilutionFactor"];
                this.columnBkgndFileName = base.Columns["BkgndFileName"];
                this.columnBkgndSubtractionMode = base.Columns["BkgndSubtractionMode"];
                this.columnCalibrationMethod = base.Columns["CalibrationMethod"];
                this.columnCalibrationTitle = base.Columns["CalibrationTitle"];
                this.columnComment = base.Columns["Comment"];
                this.columnDADateTime = base.Columns["DADateTime"];
                this.columnDataFileName = base.Columns["DataFileName"];
                this.columnDataModeOfSample = base.Columns["DataModeOfSample"];
                this.columnDataPathName = base.Columns["DataPathName"];
                this.columnFailedQCCriteriaName = base.Columns["FailedQCCriteriaName"];
                this.columnFQBlankDataFileName = base.Columns["FQBlankDataFileName"];
                this.columnFQISTDRefDataFileName = base.Columns["FQISTDRefDataFileName"];
                this.columnGraphicSampleChart = base.Columns["GraphicSampleChart"];
                this.columnGraphicSpectrumTuneStep1 = base.Columns["GraphicSpectrumTuneStep1"];
                this.columnGraphicSpectrumTuneStep2 = base.Columns["GraphicSpectrumTuneStep2"];
                this.columnGraphicSpectrumTuneStep4 = base.Columns["GraphicSpectrumTuneStep4"];
                this.columnGraphicSpectrumTuneStep3 = base.Columns["GraphicSpectrumTuneStep3"];
                this.columnGraphicSpectrumTuneStep5 = base.Columns["GraphicSpectrumTuneStep5"];
                this.columnGraphicSpectrumTuneStep6 = base.Columns["GraphicSpectrumTuneStep6"];
                this.columnInstrumentName = base.Columns["InstrumentName"];
                this.columnInstrumentSerialNumber = base.Columns["InstrumentSerialNumber"];
                this.columnInterferenceCorFileName = base.Columns["InterferenceCorFileName"];
                this.columnIsoStdDataFileName = base.Columns["IsoStdDataFileName"];
                this.columnISTDCheckPassFail = base.Columns["ISTDCheckPassFail"];
                this.columnLevelNumber = base.Columns["LevelNumber"];
                this.columnNumAllowedISTDFailure = base.Columns["NumAllowedISTDFailure"];
                this.columnNumAllowedQCFailure = base.Columns["NumAllowedQCFailure"];
                this.columnNumISTDFailure = base.Columns["NumISTDFailure"];
                this.columnNumQCFailure = base.Columns["NumQCFailure"];
                this.columnPrepDilutionFactor = base.Columns["PrepDilutionFactor"];
                this.columnPrepDilutionFactorFormula = base.Columns["PrepDilutionFactorFormula"];
                this.columnQCCheckPassFail = base.Columns["QCCheckPassFail"];
                this.columnQCRefDataFileName = base.Columns["QCRefDataFileName"];
                this.columnSampleRejected = base.Columns["SampleRejected"];
                this.columnSampleName = base.Columns["SampleName"];
                this.columnSampleType = base.Columns["SampleType"];
                this.columnSQBlankDataFileName = base.Columns["SQBlankDataFileName"];
                this.columnSQISTDCorrectionMode = base.Columns["SQISTDCorrectionMode"];
                this.columnSQISTDRefDataFileName = base.Columns["SQISTDRefDataFileName"];
                this.columnSQStdDataFileName = base.Columns["SQStdDataFileName"];
                this.columnSQTuneStep = base.Columns["SQTuneStep"];
                this.columnTotalDilutionFactor = base.Columns["TotalDilutionFactor"];
                this.columnVialNumber = base.Columns["VialNumber"];
                this.columnVISMassInterpolationFit = base.Columns["VISMassInterpolationFit"];
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class AnalyteDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnISTDAnalyteID;
            
            private global::System.Data.DataColumn columnAnalyteName;
            
            private global::System.Data.DataColumn columnAnalyteType;
            
            private global::System.Data.DataColumn columnBEC;
            
            private global::System.Data.DataColumn columnBkgCPSOrCount;
            
            private global::System.Data.DataColumn columnConcentration;
            
            private global::System.Data.DataColumn columnConcentrationSD;
            
            private global::System.Data.DataColumn columnConcentrationUnits;
            
            private global::System.Data.DataColumn columnChromatogramIntegrationParameters;
            
            private global::System.Data.DataColumn columnCurveFitFormula;
            
            private global::System.Data.DataColumn columnCurveFitOrigin;
            
            private global::System.Data.DataColumn columnCurveFitType;
            
            private global::System.Data.DataColumn columnCurveFitWeight;
            
            private global::System.Data.DataColumn columnDetectorMode;
            
            private global::System.Data.DataColumn columnDL;
            
            private global::System.Data.DataColumn columnElementFullName;
            
            private global::System.Data.DataColumn columnFinalConcentration;
            
            private global::System.Data.DataColumn columnFQBlankConc;
            
            private global::System.Data.DataColumn columnFQReportFlag;
            
            private global::System.Data.DataColumn columnFQUsedFlag;
            
            private global::System.Data.DataColumn columnGraphicAnalyteCalibration;
            
            private global::System.Data.DataColumn columnGraphicEIC;
            
            private global::System.Data.DataColumn columnGraphicPeakChromatogram;
            
            private global::System.Data.DataColumn columnGraphicPeakQualifier;
            
            private global::System.Data.DataColumn columnIntegrationTime;
            
            private global::System.Data.DataColumn columnISTDConc;
            
            private global::System.Data.DataColumn columnISTDFlag;
            
            private global::System.Data.DataColumn columnISTDMZ;
            
            private global::System.Data.DataColumn columnISTDRecoveryPercent;
            
            private global::System.Data.DataColumn columnISTDRefCPS;
            
            private global::System.Data.DataColumn columnIRAbundance;
            
            private global::System.Data.DataColumn columnIRUsedFlag;
            
            private global::System.Data.DataColumn columnIRElementName;
            
            private global::System.Data.DataColumn columnMaximumBlankConcCheck;
            
            private global::System.Data.DataColumn columnMaximumCountRSD;
            
            private global::System.Data.DataColumn columnMaximumISTDRecoveryPercent;
            
            private global::System.Data.DataColumn columnMaximumQCLevel1;
            
            private global::System.Data.DataColumn columnMaximumQCLevel2;
            
            private global::System.Data.DataColumn columnMaximumQCLevel3;
            
            private global::System.Data.DataColumn columnMinimumCurveFitR;
            
            private global::System.Data.DataColumn columnMinimumISTDRecoveryPercent;
            
            private global::System.Data.DataColumn columnMinimumQCLevel1;
            
            private global::System.Data.DataColumn columnMinimumQCLevel2;
            
            private global::System.Data.DataColumn columnMinimumQCLevel3;
            
            private global::System.Data.DataColumn columnMZ;
            
            private global::System.Data.DataColumn columnOutlierBlankConcStabilityPercent;
            
            private global::System.Data.DataColumn columnOutlierCalCurveConcRange;
            
            private global::System.Data.DataColumn columnOutlierCountRSD;
            
            private global::System.Data.DataColumn columnOutlierISTDRecoveryPercent;
            
            private global::System.Data.DataColumn columnOutlierMinimumCurveFitR;
            
            private global::System.Data.DataColumn columnOutlierQC1SampleConcStability;
            
            private global::System.Data.DataColumn columnOutlierQC2SampleConcStability;
            
            private global::System.Data.DataColumn columnOutlierQC3SampleConcStability;
            
            private global::System.Data.DataColumn columnPrimaryHitPeakID;
            
            private global::System.Data.DataColumn columnQCCheckedFlag;
            
            private global::System.Data.DataColumn columnQCErrorFlag;
            
            private global::System.Data.DataColumn columnQCFilterCriteriaLowerExpectedValue;
            
            private global::System.Data.DataColumn columnQCFilterCriteriaLowerLimit;
            
            private global::System.Data.DataColumn columnQCFilterCriteriaMeasuredValue;
            
            private global::System.Data.DataColumn columnQCFilterCriteriaUpperExpectedValue;
            
            private global::System.Data.DataColumn columnQCFilterCriteriaUpperLimit;
            
            private global::System.Data.DataColumn columnQCMainCriteriaLowerExpectedValue;
            
            private global::System.Data.DataColumn columnQCMainCriteriaLowerLimit1;
            
            private global::System.Data.DataColumn columnQCMainCriteriaLowerLimit2;
            
            private global::System.Data.DataColumn columnQCMainCriteriaMeasuredValue;
            
            private global::System.Data.DataColumn columnQCMainCriteriaUpperExpectedValue;
            
            private global::System.Data.DataColumn columnQCMainCriteriaUpperLimit1;
            
            private global::System.Data.DataColumn columnQCMainCriteriaUpperLimit2;
            
            private global::System.Data.DataColumn columnQCReportFlag;
            
            private global::System.Data.DataColumn columnRAmount;
            
            private global::System.Data.DataColumn columnRatio;
            
            private global::System.Data.DataColumn columnRawCountOrCPS;
            
            private global::System.Data.DataColumn columnRawCPSOrCountSD;
            
            private global::System.Data.DataColumn columnReplicate;
            
            private global::System.Data.DataColumn columnRetentionTime__Chromatogram__;
            
            private global::System.Data.DataColumn columnRorRPDrefValue;
            
            private global::System.Data.DataColumn columnSpikeConc;
            
            private global::System.Data.DataColumn columnSQAtomicNumber;
            
            private global::System.Data.DataColumn columnSQBkgCPSorCount;
            
            private global::System.Data.DataColumn columnSQBlankConc;
            
            private global::System.Data.DataColumn columnSQCPSorCount;
            
            private global::System.Data.DataColumn columnSQElementFullName;
            
            private global::System.Data.DataColumn columnSQElementSymbol;
            
            private global::System.Data.DataColumn columnSQFactor;
            
            private global::System.Data.DataColumn columnSQFinalResult;
            
            private global::System.Data.DataColumn columnSQIntegrationTime;
            
            private global::System.Data.DataColumn columnSQISTDFlag;
            
            private global::System.Data.DataColumn columnSQOutlierArgide;
            
            private global::System.Data.DataColumn columnSQOutlierBackground;
            
            private global::System.Data.DataColumn columnSQOutlierDimer;
            
            private global::System.Data.DataColumn columnSQOutlierDoublyChargedIon;
            
            private global::System.Data.DataColumn columnSQOutlierFailed;
            
            private global::System.Data.DataColumn columnSQOutlierHydride;
            
            private global::System.Data.DataColumn columnSQOutlierIsotope;
            
            private global::System.Data.DataColumn columnSQOutlierOxide;
            
            private global::System.Data.DataColumn columnSQResult;
            
            private global::System.Data.DataColumn columnSQResultUnit;
            
            private global::System.Data.DataColumn columnSQUsedFlag;
            
            private global::System.Data.DataColumn columnStdCPSOrCount;
            
            private global::System.Data.DataColumn columnTimeChartIntegrationCorrectionPoint;
            
            private global::System.Data.DataColumn columnTimeChartIntegrationEndTime;
            
            private global::System.Data.DataColumn columnTimeChartIntegrationStartTime;
            
            private global::System.Data.DataColumn columnTuneStep__Spectrum__;
            
            private global::System.Data.DataColumn columnVISFlag;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteDataTable() {
                this.TableName = "Analyte";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AnalyteDataTable(global::System.Data.DataTable table) {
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
            protected AnalyteDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDAnalyteIDColumn {
                get {
                    return this.columnISTDAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnalyteNameColumn {
                get {
                    return this.columnAnalyteName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnalyteTypeColumn {
                get {
                    return this.columnAnalyteType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BECColumn {
                get {
                    return this.columnBEC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BkgCPSOrCountColumn {
                get {
                    return this.columnBkgCPSOrCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationColumn {
                get {
                    return this.columnConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationSDColumn {
                get {
                    return this.columnConcentrationSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationUnitsColumn {
                get {
                    return this.columnConcentrationUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChromatogramIntegrationParametersColumn {
                get {
                    return this.columnChromatogramIntegrationParameters;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitFormulaColumn {
                get {
                    return this.columnCurveFitFormula;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitOriginColumn {
                get {
                    return this.columnCurveFitOrigin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitTypeColumn {
                get {
                    return this.columnCurveFitType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitWeightColumn {
                get {
                    return this.columnCurveFitWeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DetectorModeColumn {
                get {
                    return this.columnDetectorMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DLColumn {
                get {
                    return this.columnDL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ElementFullNameColumn {
                get {
                    return this.columnElementFullName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinalConcentrationColumn {
                get {
                    return this.columnFinalConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQBlankConcColumn {
                get {
                    return this.columnFQBlankConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQReportFlagColumn {
                get {
                    return this.columnFQReportFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FQUsedFlagColumn {
                get {
                    return this.columnFQUsedFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicAnalyteCalibrationColumn {
                get {
                    return this.columnGraphicAnalyteCalibration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicEICColumn {
                get {
                    return this.columnGraphicEIC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakChromatogramColumn {
                get {
                    return this.columnGraphicPeakChromatogram;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakQualifierColumn {
                get {
                    return this.columnGraphicPeakQualifier;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationTimeColumn {
                get {
                    return this.columnIntegrationTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDConcColumn {
                get {
                    return this.columnISTDConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDFlagColumn {
                get {
                    return this.columnISTDFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDMZColumn {
                get {
                    return this.columnISTDMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDRecoveryPercentColumn {
                get {
                    return this.columnISTDRecoveryPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDRefCPSColumn {
                get {
                    return this.columnISTDRefCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRAbundanceColumn {
                get {
                    return this.columnIRAbundance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRUsedFlagColumn {
                get {
                    return this.columnIRUsedFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IRElementNameColumn {
                get {
                    return this.columnIRElementName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumBlankConcCheckColumn {
                get {
                    return this.columnMaximumBlankConcCheck;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumCountRSDColumn {
                get {
                    return this.columnMaximumCountRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumISTDRecoveryPercentColumn {
                get {
                    return this.columnMaximumISTDRecoveryPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel1Column {
                get {
                    return this.columnMaximumQCLevel1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel2Column {
                get {
                    return this.columnMaximumQCLevel2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumQCLevel3Column {
                get {
                    return this.columnMaximumQCLevel3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumCurveFitRColumn {
                get {
                    return this.columnMinimumCurveFitR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumISTDRecoveryPercentColumn {
                get {
                    return this.columnMinimumISTDRecoveryPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel1Column {
                get {
                    return this.columnMinimumQCLevel1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel2Column {
                get {
                    return this.columnMinimumQCLevel2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinimumQCLevel3Column {
                get {
                    return this.columnMinimumQCLevel3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBlankConcStabilityPercentColumn {
                get {
                    return this.columnOutlierBlankConcStabilityPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCalCurveConcRangeColumn {
                get {
                    return this.columnOutlierCalCurveConcRange;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCountRSDColumn {
                get {
                    return this.columnOutlierCountRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierISTDRecoveryPercentColumn {
                get {
                    return this.columnOutlierISTDRecoveryPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMinimumCurveFitRColumn {
                get {
                    return this.columnOutlierMinimumCurveFitR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQC1SampleConcStabilityColumn {
                get {
                    return this.columnOutlierQC1SampleConcStability;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQC2SampleConcStabilityColumn {
                get {
                    return this.columnOutlierQC2SampleConcStability;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQC3SampleConcStabilityColumn {
                get {
                    return this.columnOutlierQC3SampleConcStability;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrimaryHitPeakIDColumn {
                get {
                    return this.columnPrimaryHitPeakID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCCheckedFlagColumn {
                get {
                    return this.columnQCCheckedFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCErrorFlagColumn {
                get {
                    return this.columnQCErrorFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaLowerExpectedValueColumn {
                get {
                    return this.columnQCFilterCriteriaLowerExpectedValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaLowerLimitColumn {
                get {
                    return this.columnQCFilterCriteriaLowerLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaMeasuredValueColumn {
                get {
                    return this.columnQCFilterCriteriaMeasuredValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaUpperExpectedValueColumn {
                get {
                    return this.columnQCFilterCriteriaUpperExpectedValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCFilterCriteriaUpperLimitColumn {
                get {
                    return this.columnQCFilterCriteriaUpperLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerExpectedValueColumn {
                get {
                    return this.columnQCMainCriteriaLowerExpectedValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerLimit1Column {
                get {
                    return this.columnQCMainCriteriaLowerLimit1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaLowerLimit2Column {
                get {
                    return this.columnQCMainCriteriaLowerLimit2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaMeasuredValueColumn {
                get {
                    return this.columnQCMainCriteriaMeasuredValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperExpectedValueColumn {
                get {
                    return this.columnQCMainCriteriaUpperExpectedValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperLimit1Column {
                get {
                    return this.columnQCMainCriteriaUpperLimit1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCMainCriteriaUpperLimit2Column {
                get {
                    return this.columnQCMainCriteriaUpperLimit2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCReportFlagColumn {
                get {
                    return this.columnQCReportFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RAmountColumn {
                get {
                    return this.columnRAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatioColumn {
                get {
                    return this.columnRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RawCountOrCPSColumn {
                get {
                    return this.columnRawCountOrCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RawCPSOrCountSDColumn {
                get {
                    return this.columnRawCPSOrCountSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateColumn {
                get {
                    return this.columnReplicate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTime__Chromatogram__Column {
                get {
                    return this.columnRetentionTime__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RorRPDrefValueColumn {
                get {
                    return this.columnRorRPDrefValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SpikeConcColumn {
                get {
                    return this.columnSpikeConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQAtomicNumberColumn {
                get {
                    return this.columnSQAtomicNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBkgCPSorCountColumn {
                get {
                    return this.columnSQBkgCPSorCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQBlankConcColumn {
                get {
                    return this.columnSQBlankConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQCPSorCountColumn {
                get {
                    return this.columnSQCPSorCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQElementFullNameColumn {
                get {
                    return this.columnSQElementFullName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQElementSymbolColumn {
                get {
                    return this.columnSQElementSymbol;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQFactorColumn {
                get {
                    return this.columnSQFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQFinalResultColumn {
                get {
                    return this.columnSQFinalResult;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQIntegrationTimeColumn {
                get {
                    return this.columnSQIntegrationTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQISTDFlagColumn {
                get {
                    return this.columnSQISTDFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierArgideColumn {
                get {
                    return this.columnSQOutlierArgide;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierBackgroundColumn {
                get {
                    return this.columnSQOutlierBackground;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierDimerColumn {
                get {
                    return this.columnSQOutlierDimer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierDoublyChargedIonColumn {
                get {
                    return this.columnSQOutlierDoublyChargedIon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierFailedColumn {
                get {
                    return this.columnSQOutlierFailed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierHydrideColumn {
                get {
                    return this.columnSQOutlierHydride;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierIsotopeColumn {
                get {
                    return this.columnSQOutlierIsotope;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierOxideColumn {
                get {
                    return this.columnSQOutlierOxide;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQResultColumn {
                get {
                    return this.columnSQResult;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQResultUnitColumn {
                get {
                    return this.columnSQResultUnit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQUsedFlagColumn {
                get {
                    return this.columnSQUsedFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StdCPSOrCountColumn {
                get {
                    return this.columnStdCPSOrCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeChartIntegrationCorrectionPointColumn {
                get {
                    return this.columnTimeChartIntegrationCorrectionPoint;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeChartIntegrationEndTimeColumn {
                get {
                    return this.columnTimeChartIntegrationEndTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeChartIntegrationStartTimeColumn {
                get {
                    return this.columnTimeChartIntegrationStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneStep__Spectrum__Column {
                get {
                    return this.columnTuneStep__Spectrum__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VISFlagColumn {
                get {
                    return this.columnVISFlag;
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
            public AnalyteRow this[int index] {
                get {
                    return ((AnalyteRow)(this.Rows[index]));
                }
            }
            
            public event AnalyteRowChangeEventHandler AnalyteRowChanging;
            
            public event AnalyteRowChangeEventHandler AnalyteRowChanged;
            
            public event AnalyteRowChangeEventHandler AnalyteRowDeleting;
            
            public event AnalyteRowChangeEventHandler AnalyteRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAnalyteRow(AnalyteRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow FindByBatchIDSampleIDAnalyteID(short BatchID, short SampleID, short AnalyteID) {
                return ((AnalyteRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AnalyteDataTable cln = ((AnalyteDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AnalyteDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnISTDAnalyteID = base.Columns["ISTDAnalyteID"];
                this.columnAnalyteName = base.Columns["AnalyteName"];
                this.columnAnalyteType = base.Columns["AnalyteType"];
                this.columnBEC = base.Columns["BEC"];
                this.columnBkgCPSOrCount = base.Columns["BkgCPSOrCount"];
                this.columnConcentration = base.Columns["Concentration"];
                this.columnConcentrationSD = base.Columns["ConcentrationSD"];
                this.columnConcentrationUnits = base.Columns["ConcentrationUnits"];
                this.columnChromatogramIntegrationParameters = base.Columns["ChromatogramIntegrationParameters"];
                this.columnCurveFitFormula = base.Columns["CurveFitFormula"];
                this.columnCurveFitOrigin = base.Columns["CurveFitOrigin"];
                this.columnCurveFitType = base.Columns["CurveFitType"];
                this.columnCurveFitWeight = base.Columns["CurveFitWeight"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnDL = base.Columns["DL"];
                this.columnElementFullName = base.Columns["ElementFullName"];
                this.columnFinalConcentration = base.Columns["FinalConcentration"];
                this.columnFQBlankConc = base.Columns["FQBlankConc"];
                this.columnFQReportFlag = base.Columns["FQReportFlag"];
                this.columnFQUsedFlag = base.Columns["FQUsedFlag"];
                this.columnGraphicAnalyteCalibration = base.Columns["GraphicAnalyteCalibration"];
                this.columnGraphicEIC = base.Columns["GraphicEIC"];
                this.columnGraphicPeakChromatogram = base.Columns["GraphicPeakChromatogram"];
                this.columnGraphicPeakQualifier = base.Columns["GraphicPeakQualifier"];
                this.columnIntegrationTime = base.Columns["IntegrationTime"];
                this.columnISTDConc = base.Columns["ISTDConc"];
                this.columnISTDFlag = base.Columns["ISTDFlag"];
                this.columnISTDMZ = base.Columns["ISTDMZ"];
                this.columnISTDRecoveryPercent = base.Columns["ISTDRecoveryPercent"];
                this.columnISTDRefCPS = base.Columns["ISTDRefCPS"];
                this.columnIRAbundance = base.Columns["IRAbundance"];
                this.columnIRUsedFlag = base.Columns["IRUsedFlag"];
                this.columnIRElementName = base.Columns["IRElementName"];
                this.columnMaximumBlankConcCheck = base.Columns["MaximumBlankConcCheck"];
                this.columnMaximumCountRSD = base.Columns["MaximumCountRSD"];
                this.columnMaximumISTDRecoveryPercent = base.Columns["MaximumISTDRecoveryPercent"];
                this.columnMaximumQCLevel1 = base.Columns["MaximumQCLevel1"];
                this.columnMaximumQCLevel2 = base.Columns["MaximumQCLevel2"];
                this.columnMaximumQCLevel3 = base.Columns["MaximumQCLevel3"];
                this.columnMinimumCurveFitR = base.Columns["MinimumCurveFitR"];
                this.columnMinimumISTDRecoveryPercent = base.Columns["MinimumISTDRecoveryPercent"];
                this.columnMinimumQCLevel1 = base.Columns["MinimumQCLevel1"];
                this.columnMinimumQCLevel2 = base.Columns["MinimumQCLevel2"];
                this.columnMinimumQCLevel3 = base.Columns["MinimumQCLevel3"];
                this.columnMZ = base.Columns["MZ"];
                this.columnOutlierBlankConcStabilityPercent = base.Columns["OutlierBlankConcStabilityPercent"];
                this.columnOutlierCalCurveConcRange = base.Columns["OutlierCalCurveConcRange"];
                this.columnOutlierCountRSD = base.Columns["OutlierCountRSD"];
                this.columnOutlierISTDRecoveryPercent = base.Columns["OutlierISTDRecoveryPercent"];
                this.columnOutlierMinimumCurveFitR = base.Columns["OutlierMinimumCurveFitR"];
                this.columnOutlierQC1SampleConcStability = base.Columns["OutlierQC1SampleConcStability"];
                this.columnOutlierQC2SampleConcStability = base.Columns["OutlierQC2SampleConcStability"];
                this.columnOutlierQC3SampleConcStability = base.Columns["OutlierQC3SampleConcStability"];
                this.columnPrimaryHitPeakID = base.Columns["PrimaryHitPeakID"];
                this.columnQCCheckedFlag = base.Columns["QCCheckedFlag"];
                this.columnQCErrorFlag = base.Columns["QCErrorFlag"];
                this.columnQCFilterCriteriaLowerExpectedValue = base.Columns["QCFilterCriteriaLowerExpectedValue"];
                this.columnQCFilterCriteriaLowerLimit = base.Columns["QCFilterCriteriaLowerLimit"];
                this.columnQCFilterCriteriaMeasuredValue = base.Columns["QCFilterCriteriaMeasuredValue"];
                this.columnQCFilterCriteriaUpperExpectedValue = base.Columns["QCFilterCriteriaUpperExpectedValue"];
                this.columnQCFilterCriteriaUpperLimit = base.Columns["QCFilterCriteriaUpperLimit"];
                this.columnQCMainCriteriaLowerExpectedValue = base.Columns["QCMainCriteriaLowerExpectedValue"];
                this.columnQCMainCriteriaLowerLimit1 = base.Columns["QCMainCriteriaLowerLimit1"];
                this.columnQCMainCriteriaLowerLimit2 = base.Columns["QCMainCriteriaLowerLimit2"];
                this.columnQCMainCriteriaMeasuredValue = base.Columns["QCMainCriteriaMeasuredValue"];
                this.columnQCMainCriteriaUpperExpectedValue = base.Columns["QCMainCriteriaUpperExpectedValue"];
                this.columnQCMainCriteriaUpperLimit1 = base.Columns["QCMainCriteriaUpperLimit1"];
                this.columnQCMainCriteriaUpperLimit2 = base.Columns["QCMainCriteriaUpperLimit2"];
                this.columnQCReportFlag = base.Columns["QCReportFlag"];
                this.columnRAmount = base.Columns["RAmount"];
                this.columnRatio = base.Columns["Ratio"];
                this.columnRawCountOrCPS = base.Columns["RawCountOrCPS"];
                this.columnRawCPSOrCountSD = base.Columns["RawCPSOrCountSD"];
                this.columnReplicate = base.Columns["Replicate"];
                this.columnRetentionTime__Chromatogram__ = base.Columns["RetentionTime__Chromatogram__"];
                this.columnRorRPDrefValue = base.Columns["RorRPDrefValue"];
                this.columnSpikeConc = base.Columns["SpikeConc"];
                this.columnSQAtomicNumber = base.Columns["SQAtomicNumber"];
                this.columnSQBkgCPSorCount = base.Columns["SQBkgCPSorCount"];
                this.columnSQBlankConc = base.Columns["SQBlankConc"];
                this.columnSQCPSorCount = base.Columns["SQCPSorCount"];
                this.columnSQElementFullName = base.Columns["SQElementFullName"];
                this.columnSQElementSymbol = base.Columns["SQElementSymbol"];
                this.columnSQFactor = base.Columns["SQFactor"];
                this.columnSQFinalResult = base.Columns["SQFinalResult"];
                this.columnSQIntegrationTime = base.Columns["SQIntegrationTime"];
                this.columnSQISTDFlag = base.Columns["SQISTDFlag"];
                this.columnSQOutlierArgide = base.Columns["SQOutlierArgide"];
                this.columnSQOutlierBackground = base.Columns["SQOutlierBackground"];
                this.columnSQOutlierDimer = base.Columns["SQOutlierDimer"];
                this.columnSQOutlierDoublyChargedIon = base.Columns["SQOutlierDoublyChargedIon"];
                this.columnSQOutlierFailed = base.Columns["SQOutlierFailed"];
                this.columnSQOutlierHydride = base.Columns["SQOutlierHydride"];
                this.columnSQOutlierIsotope = base.Columns["SQOutlierIsotope"];
                this.columnSQOutlierOxide = base.Columns["SQOutlierOxide"];
                this.columnSQResult = base.Columns["SQResult"];
                this.columnSQResultUnit = base.Columns["SQResultUnit"];
                this.columnSQUsedFlag = base.Columns["SQUsedFlag"];
                this.columnStdCPSOrCount = base.Columns["StdCPSOrCount"];
                this.columnTimeChartIntegrationCorrectionPoint = base.Columns["TimeChartIntegrationCorrectionPoint"];
                this.columnTimeChartIntegrationEndTime = base.Columns["TimeChartIntegrationEndTime"];
                this.columnTimeChartIntegrationStartTime = base.Columns["TimeChartIntegrationStartTime"];
                this.columnTuneStep__Spectrum__ = base.Columns["TuneStep__Spectrum__"];
                this.columnVISFlag = base.Columns["VISFlag"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnISTDAnalyteID = new global::System.Data.DataColumn("ISTDAnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDAnalyteID);
                this.columnAnalyteName = new global::System.Data.DataColumn("AnalyteName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteName);
                this.columnAnalyteType = new global::System.Data.DataColumn("AnalyteType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteType);
                this.columnBEC = new global::System.Data.DataColumn("BEC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBEC);
                this.columnBkgCPSOrCount = new global::System.Data.DataColumn("BkgCPSOrCount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBkgCPSOrCount);
                this.columnConcentration = new global::System.Data.DataColumn("Concentration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentration);
                this.columnConcentrationSD = new global::System.Data.DataColumn("ConcentrationSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentrationSD);
                this.columnConcentrationUnits = new global::System.Data.DataColumn("ConcentrationUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentrationUnits);
                this.columnChromatogramIntegrationParameters = new global::System.Data.DataColumn("ChromatogramIntegrationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChromatogramIntegrationParameters);
                this.columnCurveFitFormula = new global::System.Data.DataColumn("CurveFitFormula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitFormula);
                this.columnCurveFitOrigin = new global::System.Data.DataColumn("CurveFitOrigin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitOrigin);
                this.columnCurveFitType = new global::System.Data.DataColumn("CurveFitType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitType);
                this.columnCurveFitWeight = new global::System.Data.DataColumn("CurveFitWeight", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitWeight);
                this.columnDetectorMode = new global::System.Data.DataColumn("DetectorMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnDL = new global::System.Data.DataColumn("DL", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDL);
                this.columnElementFullName = new global::System.Data.DataColumn("ElementFullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementFullName);
                this.columnFinalConcentration = new global::System.Data.DataColumn("FinalConcentration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinalConcentration);
                this.columnFQBlankConc = new global::System.Data.DataColumn("FQBlankConc", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQBlankConc);
                this.columnFQReportFlag = new global::System.Data.DataColumn("FQReportFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQReportFlag);
                this.columnFQUsedFlag = new global::System.Data.DataColumn("FQUsedFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQUsedFlag);
                this.columnGraphicAnalyteCalibration = new global::System.Data.DataColumn("GraphicAnalyteCalibration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicAnalyteCalibration);
                this.columnGraphicEIC = new global::System.Data.DataColumn("GraphicEIC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicEIC);
                this.columnGraphicPeakChromatogram = new global::System.Data.DataColumn("GraphicPeakChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakChromatogram);
                this.columnGraphicPeakQualifier = new global::System.Data.DataColumn("GraphicPeakQualifier", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakQualifier);
                this.columnIntegrationTime = new global::System.Data.DataColumn("IntegrationTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationTime);
                this.columnISTDConc = new global::System.Data.DataColumn("ISTDConc", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConc);
                this.columnISTDFlag = new global::System.Data.DataColumn("ISTDFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDFlag);
                this.columnISTDMZ = new global::System.Data.DataColumn("ISTDMZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDMZ);
                this.columnISTDRecoveryPercent = new global::System.Data.DataColumn("ISTDRecoveryPercent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDRecoveryPercent);
                this.columnISTDRefCPS = new global::System.Data.DataColumn("ISTDRefCPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDRefCPS);
                this.columnIRAbundance = new global::System.Data.DataColumn("IRAbundance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIRAbundance);
                this.columnIRUsedFlag = new global::System.Data.DataColumn("IRUsedFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIRUsedFlag);
                this.columnIRElementName = new global::System.Data.DataColumn("IRElementName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIRElementName);
                this.columnMaximumBlankConcCheck = new global::System.Data.DataColumn("MaximumBlankConcCheck", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumBlankConcCheck);
                this.columnMaximumCountRSD = new global::System.Data.DataColumn("MaximumCountRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumCountRSD);
                this.columnMaximumISTDRecoveryPercent = new global::System.Data.DataColumn("MaximumISTDRecoveryPercent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumISTDRecoveryPercent);
                this.columnMaximumQCLevel1 = new global::System.Data.DataColumn("MaximumQCLevel1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumQCLevel1);
                this.columnMaximumQCLevel2 = new global::System.Data.DataColumn("MaximumQCLevel2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumQCLevel2);
                this.columnMaximumQCLevel3 = new global::System.Data.DataColumn("MaximumQCLevel3", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumQCLevel3);
                this.columnMinimumCurveFitR = new global::System.Data.DataColumn("MinimumCurveFitR", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumCurveFitR);
                this.columnMinimumISTDRecoveryPercent = new global::System.Data.DataColumn("MinimumISTDRecoveryPercent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumISTDRecoveryPercent);
                this.columnMinimumQCLevel1 = new global::System.Data.DataColumn("MinimumQCLevel1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumQCLevel1);
                this.columnMinimumQCLevel2 = new global::System.Data.DataColumn("MinimumQCLevel2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumQCLevel2);
                this.columnMinimumQCLevel3 = new global::System.Data.DataColumn("MinimumQCLevel3", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumQCLevel3);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnOutlierBlankConcStabilityPercent = new global::System.Data.DataColumn("OutlierBlankConcStabilityPercent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBlankConcStabilityPercent);
                this.columnOutlierCalCurveConcRange = new global::System.Data.DataColumn("OutlierCalCurveConcRange", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCalCurveConcRange);
                this.columnOutlierCountRSD = new global::System.Data.DataColumn("OutlierCountRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCountRSD);
                this.columnOutlierISTDRecoveryPercent = new global::System.Data.DataColumn("OutlierISTDRecoveryPercent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDRecoveryPercent);
                this.columnOutlierMinimumCurveFitR = new global::System.Data.DataColumn("OutlierMinimumCurveFitR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMinimumCurveFitR);
                this.columnOutlierQC1SampleConcStability = new global::System.Data.DataColumn("OutlierQC1SampleConcStability", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQC1SampleConcStability);
                this.columnOutlierQC2SampleConcStability = new global::System.Data.DataColumn("OutlierQC2SampleConcStability", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQC2SampleConcStability);
                this.columnOutlierQC3SampleConcStability = new global::System.Data.DataColumn("OutlierQC3SampleConcStability", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQC3SampleConcStability);
                this.columnPrimaryHitPeakID = new global::System.Data.DataColumn("PrimaryHitPeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrimaryHitPeakID);
                this.columnQCCheckedFlag = new global::System.Data.DataColumn("QCCheckedFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCCheckedFlag);
                this.columnQCErrorFlag = new global::System.Data.DataColumn("QCErrorFlag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCErrorFlag);
                this.columnQCFilterCriteriaLowerExpectedValue = new global::System.Data.DataColumn("QCFilterCriteriaLowerExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCFilterCriteriaLowerExpectedValue);
                this.columnQCFilterCriteriaLowerLimit = new global::System.Data.DataColumn("QCFilterCriteriaLowerLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCFilterCriteriaLowerLimit);
                this.columnQCFilterCriteriaMeasuredValue = new global::System.Data.DataColumn("QCFilterCriteriaMeasuredValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCFilterCriteriaMeasuredValue);
                this.columnQCFilterCriteriaUpperExpectedValue = new global::System.Data.DataColumn("QCFilterCriteriaUpperExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCFilterCriteriaUpperExpectedValue);
                this.columnQCFilterCriteriaUpperLimit = new global::System.Data.DataColumn("QCFilterCriteriaUpperLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCFilterCriteriaUpperLimit);
                this.columnQCMainCriteriaLowerExpectedValue = new global::System.Data.DataColumn("QCMainCriteriaLowerExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaLowerExpectedValue);
                this.columnQCMainCriteriaLowerLimit1 = new global::System.Data.DataColumn("QCMainCriteriaLowerLimit1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaLowerLimit1);
                this.columnQCMainCriteriaLowerLimit2 = new global::System.Data.DataColumn("QCMainCriteriaLowerLimit2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaLowerLimit2);
                this.columnQCMainCriteriaMeasuredValue = new global::System.Data.DataColumn("QCMainCriteriaMeasuredValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaMeasuredValue);
                this.columnQCMainCriteriaUpperExpectedValue = new global::System.Data.DataColumn("QCMainCriteriaUpperExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaUpperExpectedValue);
                this.columnQCMainCriteriaUpperLimit1 = new global::System.Data.DataColumn("QCMainCriteriaUpperLimit1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaUpperLimit1);
                this.columnQCMainCriteriaUpperLimit2 = new global::System.Data.DataColumn("QCMainCriteriaUpperLimit2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMainCriteriaUpperLimit2);
                this.columnQCReportFlag = new global::System.Data.DataColumn("QCReportFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCReportFlag);
                this.columnRAmount = new global::System.Data.DataColumn("RAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAmount);
                this.columnRatio = new global::System.Data.DataColumn("Ratio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.columnRawCountOrCPS = new global::System.Data.DataColumn("RawCountOrCPS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRawCountOrCPS);
                this.columnRawCPSOrCountSD = new global::System.Data.DataColumn("RawCPSOrCountSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRawCPSOrCountSD);
                this.columnReplicate = new global::System.Data.DataColumn("Replicate", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicate);
                this.columnRetentionTime__Chromatogram__ = new global::System.Data.DataColumn("RetentionTime__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime__Chromatogram__);
                this.columnRorRPDrefValue = new global::System.Data.DataColumn("RorRPDrefValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRorRPDrefValue);
                this.columnSpikeConc = new global::System.Data.DataColumn("SpikeConc", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpikeConc);
                this.columnSQAtomicNumber = new global::System.Data.DataColumn("SQAtomicNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQAtomicNumber);
                this.columnSQBkgCPSorCount = new global::System.Data.DataColumn("SQBkgCPSorCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQBkgCPSorCount);
                this.columnSQBlankConc = new global::System.Data.DataColumn("SQBlankConc", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQBlankConc);
                this.columnSQCPSorCount = new global::System.Data.DataColumn("SQCPSorCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQCPSorCount);
                this.columnSQElementFullName = new global::System.Data.DataColumn("SQElementFullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQElementFullName);
                this.columnSQElementSymbol = new global::System.Data.DataColumn("SQElementSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQElementSymbol);
                this.columnSQFactor = new global::System.Data.DataColumn("SQFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQFactor);
                this.columnSQFinalResult = new global::System.Data.DataColumn("SQFinalResult", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQFinalResult);
                this.columnSQIntegrationTime = new global::System.Data.DataColumn("SQIntegrationTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQIntegrationTime);
                this.columnSQISTDFlag = new global::System.Data.DataColumn("SQISTDFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQISTDFlag);
                this.columnSQOutlierArgide = new global::System.Data.DataColumn("SQOutlierArgide", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierArgide);
                this.columnSQOutlierBackground = new global::System.Data.DataColumn("SQOutlierBackground", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierBackground);
                this.columnSQOutlierDimer = new global::System.Data.DataColumn("SQOutlierDimer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierDimer);
                this.columnSQOutlierDoublyChargedIon = new global::System.Data.DataColumn("SQOutlierDoublyChargedIon", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierDoublyChargedIon);
                this.columnSQOutlierFailed = new global::System.Data.DataColumn("SQOutlierFailed", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierFailed);
                this.columnSQOutlierHydride = new global::System.Data.DataColumn("SQOutlierHydride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierHydride);
                this.columnSQOutlierIsotope = new global::System.Data.DataColumn("SQOutlierIsotope", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierIsotope);
                this.columnSQOutlierOxide = new global::System.Data.DataColumn("SQOutlierOxide", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQOutlierOxide);
                this.columnSQResult = new global::System.Data.DataColumn("SQResult", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQResult);
                this.columnSQResultUnit = new global::System.Data.DataColumn("SQResultUnit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQResultUnit);
                this.columnSQUsedFlag = new global::System.Data.DataColumn("SQUsedFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQUsedFlag);
                this.columnStdCPSOrCount = new global::System.Data.DataColumn("StdCPSOrCount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStdCPSOrCount);
                this.columnTimeChartIntegrationCorrectionPoint = new global::System.Data.DataColumn("TimeChartIntegrationCorrectionPoint", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeChartIntegrationCorrectionPoint);
                this.columnTimeChartIntegrationEndTime = new global::System.Data.DataColumn("TimeChartIntegrationEndTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeChartIntegrationEndTime);
                this.columnTimeChartIntegrationStartTime = new global::System.Data.DataColumn("TimeChartIntegrationStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeChartIntegrationStartTime);
                this.columnTuneStep__Spectrum__ = new global::System.Data.DataColumn("TuneStep__Spectrum__", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneStep__Spectrum__);
                this.columnVISFlag = new global::System.Data.DataColumn("VISFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVISFlag);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetCompoundKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow NewAnalyteRow() {
                return ((AnalyteRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AnalyteRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AnalyteRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AnalyteRowChanged != null)) {
                    this.AnalyteRowChanged(this, new AnalyteRowChangeEvent(((AnalyteRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AnalyteRowChanging != null)) {
                    this.AnalyteRowChanging(this, new AnalyteRowChangeEvent(((AnalyteRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AnalyteRowDeleted != null)) {
                    this.AnalyteRowDeleted(this, new AnalyteRowChangeEvent(((AnalyteRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AnalyteRowDeleting != null)) {
                    this.AnalyteRowDeleting(this, new AnalyteRowChangeEvent(((AnalyteRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAnalyteRow(AnalyteRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class ReplicateOrPeakDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnPeakID;
            
            private global::System.Data.DataColumn columnIntegrationEndTime__ChromatogramOrTimechart__;
            
            private global::System.Data.DataColumn columnIntegrationStartTime__ChromatogramOrTimechart__;
            
            private global::System.Data.DataColumn columnManuallyIntegrated__ChromatogramOrTimechart__;
            
            private global::System.Data.DataColumn columnPeakArea__Chromatogram__;
            
            private global::System.Data.DataColumn columnPeakHeight__Chromatogram__;
            
            private global::System.Data.DataColumn columnPeakTargetResponse__Chromatogram__;
            
            private global::System.Data.DataColumn columnReplicateCPS__Spectrum__;
            
            private global::System.Data.DataColumn columnReplicateDetectorMode__Spectrum__;
            
            private global::System.Data.DataColumn columnReplicateRatio__Spectrum__;
            
            private global::System.Data.DataColumn columnReplicateReject__Spectrum__;
            
            private global::System.Data.DataColumn columnRetentionTime__Chromatogram__;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakDataTable() {
                this.TableName = "ReplicateOrPeak";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReplicateOrPeakDataTable(global::System.Data.DataTable table) {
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
            protected ReplicateOrPeakDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationEndTime__ChromatogramOrTimechart__Column {
                get {
                    return this.columnIntegrationEndTime__ChromatogramOrTimechart__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationStartTime__ChromatogramOrTimechart__Column {
                get {
                    return this.columnIntegrationStartTime__ChromatogramOrTimechart__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ManuallyIntegrated__ChromatogramOrTimechart__Column {
                get {
                    return this.columnManuallyIntegrated__ChromatogramOrTimechart__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakArea__Chromatogram__Column {
                get {
                    return this.columnPeakArea__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakHeight__Chromatogram__Column {
                get {
                    return this.columnPeakHeight__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakTargetResponse__Chromatogram__Column {
                get {
                    return this.columnPeakTargetResponse__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateCPS__Spectrum__Column {
                get {
                    return this.columnReplicateCPS__Spectrum__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateDetectorMode__Spectrum__Column {
                get {
                    return this.columnReplicateDetectorMode__Spectrum__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateRatio__Spectrum__Column {
                get {
                    return this.columnReplicateRatio__Spectrum__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateReject__Spectrum__Column {
                get {
                    return this.columnReplicateReject__Spectrum__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTime__Chromatogram__Column {
                get {
                    return this.columnRetentionTime__Chromatogram__;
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
            public ReplicateOrPeakRow this[int index] {
                get {
                    return ((ReplicateOrPeakRow)(this.Rows[index]));
                }
            }
            
            public event ReplicateOrPeakRowChangeEventHandler ReplicateOrPeakRowChanging;
            
            public event ReplicateOrPeakRowChangeEventHandler ReplicateOrPeakRowChanged;
            
            public event ReplicateOrPeakRowChangeEventHandler ReplicateOrPeakRowDeleting;
            
            public event ReplicateOrPeakRowChangeEventHandler ReplicateOrPeakRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddReplicateOrPeakRow(ReplicateOrPeakRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakRow FindByBatchIDSampleIDAnalyteIDPeakID(short BatchID, short SampleID, short AnalyteID, short PeakID) {
                return ((ReplicateOrPeakRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            PeakID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ReplicateOrPeakDataTable cln = ((ReplicateOrPeakDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ReplicateOrPeakDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnIntegrationEndTime__ChromatogramOrTimechart__ = base.Columns["IntegrationEndTime__ChromatogramOrTimechart__"];
                this.columnIntegrationStartTime__ChromatogramOrTimechart__ = base.Columns["IntegrationStartTime__ChromatogramOrTimechart__"];
                this.columnManuallyIntegrated__ChromatogramOrTimechart__ = base.Columns["ManuallyIntegrated__ChromatogramOrTimechart__"];
                this.columnPeakArea__Chromatogram__ = base.Columns["PeakArea__Chromatogram__"];
                this.columnPeakHeight__Chromatogram__ = base.Columns["PeakHeight__Chromatogram__"];
                this.columnPeakTargetResponse__Chromatogram__ = base.Columns["PeakTargetResponse__Chromatogram__"];
                this.columnReplicateCPS__Spectrum__ = base.Columns["ReplicateCPS__Spectrum__"];
                this.columnReplicateDetectorMode__Spectrum__ = base.Columns["ReplicateDetectorMode__Spectrum__"];
                this.columnReplicateRatio__Spectrum__ = base.Columns["ReplicateRatio__Spectrum__"];
                this.columnReplicateReject__Spectrum__ = base.Columns["ReplicateReject__Spectrum__"];
                this.columnRetentionTime__Chromatogram__ = base.Columns["RetentionTime__Chromatogram__"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnIntegrationEndTime__ChromatogramOrTimechart__ = new global::System.Data.DataColumn("IntegrationEndTime__ChromatogramOrTimechart__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime__ChromatogramOrTimechart__);
                this.columnIntegrationStartTime__ChromatogramOrTimechart__ = new global::System.Data.DataColumn("IntegrationStartTime__ChromatogramOrTimechart__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime__ChromatogramOrTimechart__);
                this.columnManuallyIntegrated__ChromatogramOrTimechart__ = new global::System.Data.DataColumn("ManuallyIntegrated__ChromatogramOrTimechart__", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated__ChromatogramOrTimechart__);
                this.columnPeakArea__Chromatogram__ = new global::System.Data.DataColumn("PeakArea__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakArea__Chromatogram__);
                this.columnPeakHeight__Chromatogram__ = new global::System.Data.DataColumn("PeakHeight__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakHeight__Chromatogram__);
                this.columnPeakTargetResponse__Chromatogram__ = new global::System.Data.DataColumn("PeakTargetResponse__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakTargetResponse__Chromatogram__);
                this.columnReplicateCPS__Spectrum__ = new global::System.Data.DataColumn("ReplicateCPS__Spectrum__", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateCPS__Spectrum__);
                this.columnReplicateDetectorMode__Spectrum__ = new global::System.Data.DataColumn("ReplicateDetectorMode__Spectrum__", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateDetectorMode__Spectrum__);
                this.columnReplicateRatio__Spectrum__ = new global::System.Data.DataColumn("ReplicateRatio__Spectrum__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateRatio__Spectrum__);
                this.columnReplicateReject__Spectrum__ = new global::System.Data.DataColumn("ReplicateReject__Spectrum__", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateReject__Spectrum__);
                this.columnRetentionTime__Chromatogram__ = new global::System.Data.DataColumn("RetentionTime__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime__Chromatogram__);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakRow NewReplicateOrPeakRow() {
                return ((ReplicateOrPeakRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ReplicateOrPeakRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ReplicateOrPeakRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ReplicateOrPeakRowChanged != null)) {
                    this.ReplicateOrPeakRowChanged(this, new ReplicateOrPeakRowChangeEvent(((ReplicateOrPeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ReplicateOrPeakRowChanging != null)) {
                    this.ReplicateOrPeakRowChanging(this, new ReplicateOrPeakRowChangeEvent(((ReplicateOrPeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ReplicateOrPeakRowDeleted != null)) {
                    this.ReplicateOrPeakRowDeleted(this, new ReplicateOrPeakRowChangeEvent(((ReplicateOrPeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ReplicateOrPeakRowDeleting != null)) {
                    this.ReplicateOrPeakRowDeleting(this, new ReplicateOrPeakRowChangeEvent(((ReplicateOrPeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveReplicateOrPeakRow(ReplicateOrPeakRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class PeakQualifierDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnPeakID;
            
            private global::System.Data.DataColumn columnQualifierID;
            
            private global::System.Data.DataColumn columnIntegrationEndTime__Chromatogram__;
            
            private global::System.Data.DataColumn columnIntegrationStartTime__Chromatogram__;
            
            private global::System.Data.DataColumn columnManuallyIntegrated__Chromatogram__;
            
            private global::System.Data.DataColumn columnPeakArea__Chromatogram__;
            
            private global::System.Data.DataColumn columnPeakHeight__Chromatogram__;
            
            private global::System.Data.DataColumn columnQualifierResponseRatio__Chromatogram__;
            
            private global::System.Data.DataColumn columnRetentionTime__Chromatogram__;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierDataTable() {
                this.TableName = "PeakQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakQualifierDataTable(global::System.Data.DataTable table) {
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
            protected PeakQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationEndTime__Chromatogram__Column {
                get {
                    return this.columnIntegrationEndTime__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationStartTime__Chromatogram__Column {
                get {
                    return this.columnIntegrationStartTime__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ManuallyIntegrated__Chromatogram__Column {
                get {
                    return this.columnManuallyIntegrated__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakArea__Chromatogram__Column {
                get {
                    return this.columnPeakArea__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakHeight__Chromatogram__Column {
                get {
                    return this.columnPeakHeight__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierResponseRatio__Chromatogram__Column {
                get {
                    return this.columnQualifierResponseRatio__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTime__Chromatogram__Column {
                get {
                    return this.columnRetentionTime__Chromatogram__;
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
            public PeakQualifierRow this[int index] {
                get {
                    return ((PeakQualifierRow)(this.Rows[index]));
                }
            }
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanging;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanged;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleting;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow FindByBatchIDSampleIDAnalyteIDPeakIDQualifierID(short BatchID, short SampleID, short AnalyteID, short PeakID, short QualifierID) {
                return ((PeakQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            PeakID,
                            QualifierID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PeakQualifierDataTable cln = ((PeakQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakQualifierDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnIntegrationEndTime__Chromatogram__ = base.Columns["IntegrationEndTime__Chromatogram__"];
                this.columnIntegrationStartTime__Chromatogram__ = base.Columns["IntegrationStartTime__Chromatogram__"];
                this.columnManuallyIntegrated__Chromatogram__ = base.Columns["ManuallyIntegrated__Chromatogram__"];
                this.columnPeakArea__Chromatogram__ = base.Columns["PeakArea__Chromatogram__"];
                this.columnPeakHeight__Chromatogram__ = base.Columns["PeakHeight__Chromatogram__"];
                this.columnQualifierResponseRatio__Chromatogram__ = base.Columns["QualifierResponseRatio__Chromatogram__"];
                this.columnRetentionTime__Chromatogram__ = base.Columns["RetentionTime__Chromatogram__"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnIntegrationEndTime__Chromatogram__ = new global::System.Data.DataColumn("IntegrationEndTime__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime__Chromatogram__);
                this.columnIntegrationStartTime__Chromatogram__ = new global::System.Data.DataColumn("IntegrationStartTime__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime__Chromatogram__);
                this.columnManuallyIntegrated__Chromatogram__ = new global::System.Data.DataColumn("ManuallyIntegrated__Chromatogram__", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated__Chromatogram__);
                this.columnPeakArea__Chromatogram__ = new global::System.Data.DataColumn("PeakArea__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakArea__Chromatogram__);
                this.columnPeakHeight__Chromatogram__ = new global::System.Data.DataColumn("PeakHeight__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakHeight__Chromatogram__);
                this.columnQualifierResponseRatio__Chromatogram__ = new global::System.Data.DataColumn("QualifierResponseRatio__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponseRatio__Chromatogram__);
                this.columnRetentionTime__Chromatogram__ = new global::System.Data.DataColumn("RetentionTime__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime__Chromatogram__);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnPeakID,
                                this.columnQualifierID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow NewPeakQualifierRow() {
                return ((PeakQualifierRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakQualifierRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PeakQualifierRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PeakQualifierRowChanged != null)) {
                    this.PeakQualifierRowChanged(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PeakQualifierRowChanging != null)) {
                    this.PeakQualifierRowChanging(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PeakQualifierRowDeleted != null)) {
                    this.PeakQualifierRowDeleted(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PeakQualifierRowDeleting != null)) {
                    this.PeakQualifierRowDeleting(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class CalibrationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnLevelID;
            
            private global::System.Data.DataColumn columnCalibrationID;
            
            private global::System.Data.DataColumn columnCalibrationSTDFileName;
            
            private global::System.Data.DataColumn columnLevelCalculatedConc;
            
            private global::System.Data.DataColumn columnLevelConcentration;
            
            private global::System.Data.DataColumn columnLevelRSD;
            
            private global::System.Data.DataColumn columnLevelCPSOrCount;
            
            private global::System.Data.DataColumn columnLevelDetMode;
            
            private global::System.Data.DataColumn columnLevelNumber;
            
            private global::System.Data.DataColumn columnLevelRatio;
            
            private global::System.Data.DataColumn columnLevelReject;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationDataTable() {
                this.TableName = "Calibration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationDataTable(global::System.Data.DataTable table) {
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
            protected CalibrationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelIDColumn {
                get {
                    return this.columnLevelID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationIDColumn {
                get {
                    return this.columnCalibrationID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationSTDFileNameColumn {
                get {
                    return this.columnCalibrationSTDFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelCalculatedConcColumn {
                get {
                    return this.columnLevelCalculatedConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelConcentrationColumn {
                get {
                    return this.columnLevelConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelRSDColumn {
                get {
                    return this.columnLevelRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelCPSOrCountColumn {
                get {
                    return this.columnLevelCPSOrCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelDetModeColumn {
                get {
                    return this.columnLevelDetMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelNumberColumn {
                get {
                    return this.columnLevelNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelRatioColumn {
                get {
                    return this.columnLevelRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelRejectColumn {
                get {
                    return this.columnLevelReject;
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
            public CalibrationRow this[int index] {
                get {
                    return ((CalibrationRow)(this.Rows[index]));
                }
            }
            
            public event CalibrationRowChangeEventHandler CalibrationRowChanging;
            
            public event CalibrationRowChangeEventHandler CalibrationRowChanged;
            
            public event CalibrationRowChangeEventHandler CalibrationRowDeleting;
            
            public event CalibrationRowChangeEventHandler CalibrationRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCalibrationRow(CalibrationRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow FindByBatchIDSampleIDAnalyteIDLevelID(short BatchID, short SampleID, short AnalyteID, short LevelID) {
                return ((CalibrationRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            LevelID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CalibrationDataTable cln = ((CalibrationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CalibrationDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnLevelID = base.Columns["LevelID"];
                this.columnCalibrationID = base.Columns["CalibrationID"];
                this.columnCalibrationSTDFileName = base.Columns["CalibrationSTDFileName"];
                this.columnLevelCalculatedConc = base.Columns["LevelCalculatedConc"];
                this.columnLevelConcentration = base.Columns["LevelConcentration"];
                this.columnLevelRSD = base.Columns["LevelRSD"];
                this.columnLevelCPSOrCount = base.Columns["LevelCPSOrCount"];
                this.columnLevelDetMode = base.Columns["LevelDetMode"];
                this.columnLevelNumber = base.Columns["LevelNumber"];
                this.columnLevelRatio = base.Columns["LevelRatio"];
                this.columnLevelReject = base.Columns["LevelReject"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnLevelID = new global::System.Data.DataColumn("LevelID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelID);
                this.columnCalibrationID = new global::System.Data.DataColumn("CalibrationID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationID);
                this.columnCalibrationSTDFileName = new global::System.Data.DataColumn("CalibrationSTDFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationSTDFileName);
                this.columnLevelCalculatedConc = new global::System.Data.DataColumn("LevelCalculatedConc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelCalculatedConc);
                this.columnLevelConcentration = new global::System.Data.DataColumn("LevelConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelConcentration);
                this.columnLevelRSD = new global::System.Data.DataColumn("LevelRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelRSD);
                this.columnLevelCPSOrCount = new global::System.Data.DataColumn("LevelCPSOrCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelCPSOrCount);
                this.columnLevelDetMode = new global::System.Data.DataColumn("LevelDetMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelDetMode);
                this.columnLevelNumber = new global::System.Data.DataColumn("LevelNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelNumber);
                this.columnLevelRatio = new global::System.Data.DataColumn("LevelRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelRatio);
                this.columnLevelReject = new global::System.Data.DataColumn("LevelReject", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelReject);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CalibrationKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnLevelID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnLevelID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow NewCalibrationRow() {
                return ((CalibrationRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CalibrationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CalibrationRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CalibrationRowChanged != null)) {
                    this.CalibrationRowChanged(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CalibrationRowChanging != null)) {
                    this.CalibrationRowChanging(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CalibrationRowDeleted != null)) {
                    this.CalibrationRowDeleted(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CalibrationRowDeleting != null)) {
                    this.CalibrationRowDeleting(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCalibrationRow(CalibrationRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class IRDenominatorDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnDenominatorID;
            
            private global::System.Data.DataColumn columnMZ;
            
            private global::System.Data.DataColumn columnCPS;
            
            private global::System.Data.DataColumn columnRatio;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorDataTable() {
                this.TableName = "IRDenominator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRDenominatorDataTable(global::System.Data.DataTable table) {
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
            protected IRDenominatorDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DenominatorIDColumn {
                get {
                    return this.columnDenominatorID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPSColumn {
                get {
                    return this.columnCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatioColumn {
                get {
                    return this.columnRatio;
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
            public IRDenominatorRow this[int index] {
                get {
                    return ((IRDenominatorRow)(this.Rows[index]));
                }
            }
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowChanging;
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowChanged;
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowDeleting;
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIRDenominatorRow(IRDenominatorRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow FindByBatchIDSampleIDAnalyteIDDenominatorID(short BatchID, short SampleID, short AnalyteID, short DenominatorID) {
                return ((IRDenominatorRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            DenominatorID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IRDenominatorDataTable cln = ((IRDenominatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IRDenominatorDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnDenominatorID = base.Columns["DenominatorID"];
                this.columnMZ = base.Columns["MZ"];
                this.columnCPS = base.Columns["CPS"];
                this.columnRatio = base.Columns["Ratio"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnDenominatorID = new global::System.Data.DataColumn("DenominatorID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDenominatorID);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnCPS = new global::System.Data.DataColumn("CPS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPS);
                this.columnRatio = new global::System.Data.DataColumn("Ratio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("IRDenominatorKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnDenominatorID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnDenominatorID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow NewIRDenominatorRow() {
                return ((IRDenominatorRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IRDenominatorRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IRDenominatorRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IRDenominatorRowChanged != null)) {
                    this.IRDenominatorRowChanged(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IRDenominatorRowChanging != null)) {
                    this.IRDenominatorRowChanging(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IRDenominatorRowDeleted != null)) {
                    this.IRDenominatorRowDeleted(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IRDenominatorRowDeleting != null)) {
                    this.IRDenominatorRowDeleting(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRDenominatorRow(IRDenominatorRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class IRReplicateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnDenominatorID;
            
            private global::System.Data.DataColumn columnReplicateID;
            
            private global::System.Data.DataColumn columnCPS;
            
            private global::System.Data.DataColumn columnRatio;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateDataTable() {
                this.TableName = "IRReplicate";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRReplicateDataTable(global::System.Data.DataTable table) {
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
            protected IRReplicateDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DenominatorIDColumn {
                get {
                    return this.columnDenominatorID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplicateIDColumn {
                get {
                    return this.columnReplicateID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPSColumn {
                get {
                    return this.columnCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatioColumn {
                get {
                    return this.columnRatio;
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
            public IRReplicateRow this[int index] {
                get {
                    return ((IRReplicateRow)(this.Rows[index]));
                }
            }
            
            public event IRReplicateRowChangeEventHandler IRReplicateRowChanging;
            
            public event IRReplicateRowChangeEventHandler IRReplicateRowChanged;
            
            public event IRReplicateRowChangeEventHandler IRReplicateRowDeleting;
            
            public event IRReplicateRowChangeEventHandler IRReplicateRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIRReplicateRow(IRReplicateRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateRow FindByBatchIDSampleIDAnalyteIDDenominatorIDReplicateID(short BatchID, short SampleID, short AnalyteID, short DenominatorID, short ReplicateID) {
                return ((IRReplicateRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            DenominatorID,
                            ReplicateID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IRReplicateDataTable cln = ((IRReplicateDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IRReplicateDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnDenominatorID = base.Columns["DenominatorID"];
                this.columnReplicateID = base.Columns["ReplicateID"];
                this.columnCPS = base.Columns["CPS"];
                this.columnRatio = base.Columns["Ratio"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnDenominatorID = new global::System.Data.DataColumn("DenominatorID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDenominatorID);
                this.columnReplicateID = new global::System.Data.DataColumn("ReplicateID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateID);
                this.columnCPS = new global::System.Data.DataColumn("CPS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPS);
                this.columnRatio = new global::System.Data.DataColumn("Ratio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("IRReplicateKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnDenominatorID,
                                this.columnReplicateID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnDenominatorID.AllowDBNull = false;
                this.columnReplicateID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateRow NewIRReplicateRow() {
                return ((IRReplicateRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IRReplicateRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IRReplicateRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IRReplicateRowChanged != null)) {
                    this.IRReplicateRowChanged(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IRReplicateRowChanging != null)) {
                    this.IRReplicateRowChanging(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IRReplicateRowDeleted != null)) {
                    this.IRReplicateRowDeleted(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IRReplicateRowDeleting != null)) {
                    this.IRReplicateRowDeleting(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRReplicateRow(IRReplicateRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SQISTDCorrectionParametersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCorrectionID;
            
            private global::System.Data.DataColumn columnAtomicNumber;
            
            private global::System.Data.DataColumn columnConcentration;
            
            private global::System.Data.DataColumn columnElementSymbol;
            
            private global::System.Data.DataColumn columnUnit;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersDataTable() {
                this.TableName = "SQISTDCorrectionParameters";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SQISTDCorrectionParametersDataTable(global::System.Data.DataTable table) {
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
            protected SQISTDCorrectionParametersDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CorrectionIDColumn {
                get {
                    return this.columnCorrectionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AtomicNumberColumn {
                get {
                    return this.columnAtomicNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationColumn {
                get {
                    return this.columnConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ElementSymbolColumn {
                get {
                    return this.columnElementSymbol;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnitColumn {
                get {
                    return this.columnUnit;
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
            public SQISTDCorrectionParametersRow this[int index] {
                get {
                    return ((SQISTDCorrectionParametersRow)(this.Rows[index]));
                }
            }
            
            public event SQISTDCorrectionParametersRowChangeEventHandler SQISTDCorrectionParametersRowChanging;
            
            public event SQISTDCorrectionParametersRowChangeEventHandler SQISTDCorrectionParametersRowChanged;
            
            public event SQISTDCorrectionParametersRowChangeEventHandler SQISTDCorrectionParametersRowDeleting;
            
            public event SQISTDCorrectionParametersRowChangeEventHandler SQISTDCorrectionParametersRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSQISTDCorrectionParametersRow(SQISTDCorrectionParametersRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersRow FindByBatchIDSampleIDCorrectionID(short BatchID, short SampleID, short CorrectionID) {
                return ((SQISTDCorrectionParametersRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CorrectionID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SQISTDCorrectionParametersDataTable cln = ((SQISTDCorrectionParametersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SQISTDCorrectionParametersDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCorrectionID = base.Columns["CorrectionID"];
                this.columnAtomicNumber = base.Columns["AtomicNumber"];
                this.columnConcentration = base.Columns["Concentration"];
                this.columnElementSymbol = base.Columns["ElementSymbol"];
                this.columnUnit = base.Columns["Unit"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCorrectionID = new global::System.Data.DataColumn("CorrectionID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCorrectionID);
                this.columnAtomicNumber = new global::System.Data.DataColumn("AtomicNumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAtomicNumber);
                this.columnConcentration = new global::System.Data.DataColumn("Concentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentration);
                this.columnElementSymbol = new global::System.Data.DataColumn("ElementSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSymbol);
                this.columnUnit = new global::System.Data.DataColumn("Unit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnit);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("SQISTDCorrectionParametersKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCorrectionID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCorrectionID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersRow NewSQISTDCorrectionParametersRow() {
                return ((SQISTDCorrectionParametersRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SQISTDCorrectionParametersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SQISTDCorrectionParametersRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SQISTDCorrectionParametersRowChanged != null)) {
                    this.SQISTDCorrectionParametersRowChanged(this, new SQISTDCorrectionParametersRowChangeEvent(((SQISTDCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SQISTDCorrectionParametersRowChanging != null)) {
                    this.SQISTDCorrectionParametersRowChanging(this, new SQISTDCorrectionParametersRowChangeEvent(((SQISTDCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SQISTDCorrectionParametersRowDeleted != null)) {
                    this.SQISTDCorrectionParametersRowDeleted(this, new SQISTDCorrectionParametersRowChangeEvent(((SQISTDCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SQISTDCorrectionParametersRowDeleting != null)) {
                    this.SQISTDCorrectionParametersRowDeleting(this, new SQISTDCorrectionParametersRowChangeEvent(((SQISTDCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSQISTDCorrectionParametersRow(SQISTDCorrectionParametersRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SQFactorCorrectionParametersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCorrectionID;
            
            private global::System.Data.DataColumn columnAtomicNumber;
            
            private global::System.Data.DataColumn columnConcentration;
            
            private global::System.Data.DataColumn columnElementSymbol;
            
            private global::System.Data.DataColumn columnUnit;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersDataTable() {
                this.TableName = "SQFactorCorrectionParameters";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SQFactorCorrectionParametersDataTable(global::System.Data.DataTable table) {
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
            protected SQFactorCorrectionParametersDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CorrectionIDColumn {
                get {
                    return this.columnCorrectionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AtomicNumberColumn {
                get {
                    return this.columnAtomicNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationColumn {
                get {
                    return this.columnConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ElementSymbolColumn {
                get {
                    return this.columnElementSymbol;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnitColumn {
                get {
                    return this.columnUnit;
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
            public SQFactorCorrectionParametersRow this[int index] {
                get {
                    return ((SQFactorCorrectionParametersRow)(this.Rows[index]));
                }
            }
            
            public event SQFactorCorrectionParametersRowChangeEventHandler SQFactorCorrectionParametersRowChanging;
            
            public event SQFactorCorrectionParametersRowChangeEventHandler SQFactorCorrectionParametersRowChanged;
            
            public event SQFactorCorrectionParametersRowChangeEventHandler SQFactorCorrectionParametersRowDeleting;
            
            public event SQFactorCorrectionParametersRowChangeEventHandler SQFactorCorrectionParametersRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSQFactorCorrectionParametersRow(SQFactorCorrectionParametersRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersRow FindByBatchIDSampleIDCorrectionID(short BatchID, short SampleID, int CorrectionID) {
                return ((SQFactorCorrectionParametersRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CorrectionID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SQFactorCorrectionParametersDataTable cln = ((SQFactorCorrectionParametersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SQFactorCorrectionParametersDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCorrectionID = base.Columns["CorrectionID"];
                this.columnAtomicNumber = base.Columns["AtomicNumber"];
                this.columnConcentration = base.Columns["Concentration"];
                this.columnElementSymbol = base.Columns["ElementSymbol"];
                this.columnUnit = base.Columns["Unit"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCorrectionID = new global::System.Data.DataColumn("CorrectionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCorrectionID);
                this.columnAtomicNumber = new global::System.Data.DataColumn("AtomicNumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAtomicNumber);
                this.columnConcentration = new global::System.Data.DataColumn("Concentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentration);
                this.columnElementSymbol = new global::System.Data.DataColumn("ElementSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSymbol);
                this.columnUnit = new global::System.Data.DataColumn("Unit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnit);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("SQFactorCorrectionParametersKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCorrectionID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCorrectionID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersRow NewSQFactorCorrectionParametersRow() {
                return ((SQFactorCorrectionParametersRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SQFactorCorrectionParametersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SQFactorCorrectionParametersRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SQFactorCorrectionParametersRowChanged != null)) {
                    this.SQFactorCorrectionParametersRowChanged(this, new SQFactorCorrectionParametersRowChangeEvent(((SQFactorCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SQFactorCorrectionParametersRowChanging != null)) {
                    this.SQFactorCorrectionParametersRowChanging(this, new SQFactorCorrectionParametersRowChangeEvent(((SQFactorCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SQFactorCorrectionParametersRowDeleted != null)) {
                    this.SQFactorCorrectionParametersRowDeleted(this, new SQFactorCorrectionParametersRowChangeEvent(((SQFactorCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SQFactorCorrectionParametersRowDeleting != null)) {
                    this.SQFactorCorrectionParametersRowDeleting(this, new SQFactorCorrectionParametersRowChangeEvent(((SQFactorCorrectionParametersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSQFactorCorrectionParametersRow(SQFactorCorrectionParametersRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class TuneDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnTuneID;
            
            private global::System.Data.DataColumn columnTuneStep;
            
            private global::System.Data.DataColumn columnTuneFile;
            
            private global::System.Data.DataColumn columnTunePath;
            
            private global::System.Data.DataColumn columnTuneDate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneDataTable() {
                this.TableName = "Tune";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TuneDataTable(global::System.Data.DataTable table) {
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
            protected TuneDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn TuneIDColumn {
                get {
                    return this.columnTuneID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneStepColumn {
                get {
                    return this.columnTuneStep;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneFileColumn {
                get {
                    return this.columnTuneFile;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TunePathColumn {
                get {
                    return this.columnTunePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneDateColumn {
                get {
                    return this.columnTuneDate;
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
            public TuneRow this[int index] {
                get {
                    return ((TuneRow)(this.Rows[index]));
                }
            }
            
            public event TuneRowChangeEventHandler TuneRowChanging;
            
            public event TuneRowChangeEventHandler TuneRowChanged;
            
            public event TuneRowChangeEventHandler TuneRowDeleting;
            
            public event TuneRowChangeEventHandler TuneRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTuneRow(TuneRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneRow FindByBatchIDSampleIDTuneID(short BatchID, short SampleID, short TuneID) {
                return ((TuneRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            TuneID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TuneDataTable cln = ((TuneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TuneDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnTuneID = base.Columns["TuneID"];
                this.columnTuneStep = base.Columns["TuneStep"];
                this.columnTuneFile = base.Columns["TuneFile"];
                this.columnTunePath = base.Columns["TunePath"];
                this.columnTuneDate = base.Columns["TuneDate"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnTuneID = new global::System.Data.DataColumn("TuneID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneID);
                this.columnTuneStep = new global::System.Data.DataColumn("TuneStep", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneStep);
                this.columnTuneFile = new global::System.Data.DataColumn("TuneFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneFile);
                this.columnTunePath = new global::System.Data.DataColumn("TunePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTunePath);
                this.columnTuneDate = new global::System.Data.DataColumn("TuneDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneDate);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TuneKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnTuneID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnTuneID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneRow NewTuneRow() {
                return ((TuneRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TuneRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TuneRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TuneRowChanged != null)) {
                    this.TuneRowChanged(this, new TuneRowChangeEvent(((TuneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TuneRowChanging != null)) {
                    this.TuneRowChanging(this, new TuneRowChangeEvent(((TuneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TuneRowDeleted != null)) {
                    this.TuneRowDeleted(this, new TuneRowChangeEvent(((TuneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TuneRowDeleting != null)) {
                    this.TuneRowDeleting(this, new TuneRowChangeEvent(((TuneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTuneRow(TuneRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
