namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SampleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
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
                this.columnAcqOperatorName = new global::System.Data.DataColumn("AcqOperatorName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAcqOperatorName);
                this.columnAnalysisMode = new global::System.Data.DataColumn("AnalysisMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalysisMode);
                this.columnAutoDilutionFactor = new global::System.Data.DataColumn("AutoDilutionFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoDilutionFactor);
                this.columnBkgndFileName = new global::System.Data.DataColumn("BkgndFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBkgndFileName);
                this.columnBkgndSubtractionMode = new global::System.Data.DataColumn("BkgndSubtractionMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBkgndSubtractionMode);
                this.columnCalibrationMethod = new global::System.Data.DataColumn("CalibrationMethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationMethod);
                this.columnCalibrationTitle = new global::System.Data.DataColumn("CalibrationTitle", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationTitle);
                this.columnComment = new global::System.Data.DataColumn("Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComment);
                this.columnDADateTime = new global::System.Data.DataColumn("DADateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDADateTime);
                this.columnDataFileName = new global::System.Data.DataColumn("DataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFileName);
                this.columnDataModeOfSample = new global::System.Data.DataColumn("DataModeOfSample", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataModeOfSample);
                this.columnDataPathName = new global::System.Data.DataColumn("DataPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataPathName);
                this.columnFailedQCCriteriaName = new global::System.Data.DataColumn("FailedQCCriteriaName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFailedQCCriteriaName);
                this.columnFQBlankDataFileName = new global::System.Data.DataColumn("FQBlankDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQBlankDataFileName);
                this.columnFQISTDRefDataFileName = new global::System.Data.DataColumn("FQISTDRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFQISTDRefDataFileName);
                this.columnGraphicSampleChart = new global::System.Data.DataColumn("GraphicSampleChart", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSampleChart);
                this.columnGraphicSpectrumTuneStep1 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep1);
                this.columnGraphicSpectrumTuneStep2 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep2);
                this.columnGraphicSpectrumTuneStep4 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep4);
                this.columnGraphicSpectrumTuneStep3 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep3);
                this.columnGraphicSpectrumTuneStep5 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep5);
                this.columnGraphicSpectrumTuneStep6 = new global::System.Data.DataColumn("GraphicSpectrumTuneStep6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicSpectrumTuneStep6);
                this.columnInstrumentName = new global::System.Data.DataColumn("InstrumentName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstrumentName);
                this.columnInstrumentSerialNumber = new global::System.Data.DataColumn("InstrumentSerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstrumentSerialNumber);
                this.columnInterferenceCorFileName = new global::System.Data.DataColumn("InterferenceCorFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterferenceCorFileName);
                this.columnIsoStdDataFileName = new global::System.Data.DataColumn("IsoStdDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsoStdDataFileName);
                this.columnISTDCheckPassFail = new global::System.Data.DataColumn("ISTDCheckPassFail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDCheckPassFail);
                this.columnLevelNumber = new global::System.Data.DataColumn("LevelNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelNumber);
                this.columnNumAllowedISTDFailure = new global::System.Data.DataColumn("NumAllowedISTDFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumAllowedISTDFailure);
                this.columnNumAllowedQCFailure = new global::System.Data.DataColumn("NumAllowedQCFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumAllowedQCFailure);
                this.columnNumISTDFailure = new global::System.Data.DataColumn("NumISTDFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumISTDFailure);
                this.columnNumQCFailure = new global::System.Data.DataColumn("NumQCFailure", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumQCFailure);
                this.columnPrepDilutionFactor = new global::System.Data.DataColumn("PrepDilutionFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrepDilutionFactor);
                this.columnPrepDilutionFactorFormula = new global::System.Data.DataColumn("PrepDilutionFactorFormula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrepDilutionFactorFormula);
                this.columnQCCheckPassFail = new global::System.Data.DataColumn("QCCheckPassFail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCCheckPassFail);
                this.columnQCRefDataFileName = new global::System.Data.DataColumn("QCRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCRefDataFileName);
                this.columnSampleRejected = new global::System.Data.DataColumn("SampleRejected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleRejected);
                this.columnSampleName = new global::System.Data.DataColumn("SampleName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleName);
                this.columnSampleType = new global::System.Data.DataColumn("SampleType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleType);
                this.columnSQBlankDataFileName = new global::System.Data.DataColumn("SQBlankDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQBlankDataFileName);
                this.columnSQISTDCorrectionMode = new global::System.Data.DataColumn("SQISTDCorrectionMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQISTDCorrectionMode);
                this.columnSQISTDRefDataFileName = new global::System.Data.DataColumn("SQISTDRefDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQISTDRefDataFileName);
                this.columnSQStdDataFileName = new global::System.Data.DataColumn("SQStdDataFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQStdDataFileName);
                this.columnSQTuneStep = new global::System.Data.DataColumn("SQTuneStep", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQTuneStep);
                this.columnTotalDilutionFactor = new global::System.Data.DataColumn("TotalDilutionFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDilutionFactor);
                this.columnVialNumber = new global::System.Data.DataColumn("VialNumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVialNumber);
                this.columnVISMassInterpolationFit = new global::System.Data.DataColumn("VISMassInterpolationFit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVISMassInterpolationFit);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("BatchKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ICPMSReportDataSet.SampleRow NewSampleRow() {
                return ((ICPMSReportDataSet.SampleRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SampleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SampleRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SampleRowChanged != null)) {
                    this.SampleRowChanged(this, new SampleRowChangeEvent(((SampleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SampleRowChanging != null)) {
                    this.SampleRowChanging(this, new SampleRowChangeEvent(((SampleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SampleRowDeleted != null)) {
                    this.SampleRowDeleted(this, new SampleRowChangeEvent(((SampleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SampleRowDeleting != null)) {
                    this.SampleRowDeleting(this, new SampleRowChangeEvent(((SampleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSampleRow(ICPMSReportDataSet.SampleRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ICPMSReportDataSet ds = new ICPMSReportDataSet();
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
                attribute2.FixedValue = "SampleDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AnalyteQualifierDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnQualifierID;
            
            private global::System.Data.DataColumn columnGraphicAnalyteQualifierChromatogram;
            
            private global::System.Data.DataColumn columnMZ__Chromatogram__;
            
            private global::System.Data.DataColumn columnRelativeResponse__Chromatogram__;
            
            private global::System.Data.DataColumn columnUncertainty__Chromatogram__;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteQualifierDataTable() {
                this.TableName = "AnalyteQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AnalyteQualifierDataTable(global::System.Data.DataTable table) {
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
            protected AnalyteQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicAnalyteQualifierChromatogramColumn {
                get {
                    return this.columnGraphicAnalyteQualifierChromatogram;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZ__Chromatogram__Column {
                get {
                    return this.columnMZ__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeResponse__Chromatogram__Column {
                get {
                    return this.columnRelativeResponse__Chromatogram__;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Uncertainty__Chromatogram__Column {
                get {
                    return this.columnUncertainty__Chromatogram__;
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
            public ICPMSReportDataSet.AnalyteQualifierRow this[int index] {
                get {
                    return ((ICPMSReportDataSet.AnalyteQualifierRow)(this.Rows[index]));
                }
            }
            
            public event AnalyteQualifierRowChangeEventHandler AnalyteQualifierRowChanging;
            
            public event AnalyteQualifierRowChangeEventHandler AnalyteQualifierRowChanged;
            
            public event AnalyteQualifierRowChangeEventHandler AnalyteQualifierRowDeleting;
            
            public event AnalyteQualifierRowChangeEventHandler AnalyteQualifierRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAnalyteQualifierRow(ICPMSReportDataSet.AnalyteQualifierRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ICPMSReportDataSet.AnalyteQualifierRow AddAnalyteQualifierRow(short BatchID, short SampleID, short AnalyteID, short QualifierID, string GraphicAnalyteQualifierChromatogram, double MZ__Chromatogram__, double RelativeResponse__Chromatogram__, double Uncertainty__Chromatogram__) {
                ICPMSReportDataSet.AnalyteQualifierRow rowAnalyteQualifierRow = ((ICPMSReportDataSet.AnalyteQualifierRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        AnalyteID,
                        QualifierID,
                        GraphicAnalyteQualifierChromatogram,
                        MZ__Chromatogram__,
                        RelativeResponse__Chromatogram__,
                        Uncertainty__Chromatogram__};
                rowAnalyteQualifierRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAnalyteQualifierRow);
                return rowAnalyteQualifierRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ICPMSReportDataSet.AnalyteQualifierRow FindByBatchIDSampleIDAnalyteIDQualifierID(short BatchID, short SampleID, short AnalyteID, short QualifierID) {
                return ((ICPMSReportDataSet.AnalyteQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            AnalyteID,
                            QualifierID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ICPMSReportDataSet.AnalyteQualifierDataTable cln = ((ICPMSReportDataSet.AnalyteQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AnalyteQualifierDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnGraphicAnalyteQualifierChromatogram = base.Columns["GraphicAnalyteQualifierChromatogram"];
                this.columnMZ__Chromatogram__ = base.Columns["MZ__Chromatogram__"];
                this.columnRelativeResponse__Chromatogram__ = base.Columns["RelativeResponse__Chromatogram__"];
                this.columnUncertainty__Chromatogram__ = base.Columns["Uncertainty__Chromatogram__"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnGraphicAnalyteQualifierChromatogram = new global::System.Data.DataColumn("GraphicAnalyteQualifierChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicAnalyteQualifierChromatogram);
                this.columnMZ__Chromatogram__ = new global::System.Data.DataColumn("MZ__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ__Chromatogram__);
                this.columnRelativeResponse__Chromatogram__ = new global::System.Data.DataColumn("RelativeResponse__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeResponse__Chromatogram__);
                this.columnUncertainty__Chromatogram__ = new global::System.Data.DataColumn("Uncertainty__Chromatogram__", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUncertainty__Chromatogram__);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnAnalyteID,
                                this.columnQualifierID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnAnalyteID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ICPMSReportDataSet.AnalyteQualifierRow NewAnalyteQualifierRow() {
                return ((ICPMSReportDataSet.AnalyteQualifierRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AnalyteQualifierRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AnalyteQualifierRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AnalyteQualifierRowChanged != null)) {
                    this.AnalyteQualifierRowChanged(this, new AnalyteQualifierRowChangeEvent(((AnalyteQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AnalyteQualifierRowChanging != null)) {
                    this.AnalyteQualifierRowChanging(this, new AnalyteQualifierRowChangeEvent(((AnalyteQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AnalyteQualifierRowDeleted != null)) {
                    this.AnalyteQualifierRowDeleted(this, new AnalyteQualifierRowChangeEvent(((AnalyteQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AnalyteQualifierRowDeleting != null)) {
                    this.AnalyteQualifierRowDeleting(this, new AnalyteQualifierRowChangeEvent(((AnalyteQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAnalyteQualifierRow(ICPMSReportDataSet.AnalyteQualifierRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
