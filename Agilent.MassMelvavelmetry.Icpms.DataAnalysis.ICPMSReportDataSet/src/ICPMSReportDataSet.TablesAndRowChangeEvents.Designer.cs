#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///The data set's own members: the tables, the relations between them, the table accessors,
    ///the row-change delegates and event classes.
    ///</summary>
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        
        private SampleDataTable tableSample;
        
        private AnalyteDataTable tableAnalyte;
        
        private AnalyteQualifierDataTable tableAnalyteQualifier;
        
        private ReplicateOrPeakDataTable tableReplicateOrPeak;
        
        private PeakQualifierDataTable tablePeakQualifier;
        
        private CalibrationDataTable tableCalibration;
        
        private IRDenominatorDataTable tableIRDenominator;
        
        private IRReplicateDataTable tableIRReplicate;
        
        private SQISTDCorrectionParametersDataTable tableSQISTDCorrectionParameters;
        
        private SQFactorCorrectionParametersDataTable tableSQFactorCorrectionParameters;
        
        private TuneDataTable tableTune;
        
        private global::System.Data.DataRelation relationFK_Batch_TargetCompound;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_TargetQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Peak;
        
        private global::System.Data.DataRelation relationFK_Peak_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetQualifier_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Calibration;
        
        private global::System.Data.DataRelation relationFK_Analyte_IRDenominator;
        
        private global::System.Data.DataRelation relationFK_IRDenominator_IRReplicate;
        
        private global::System.Data.DataRelation relationFK_Sample_SQISTDCorrectionParameters;
        
        private global::System.Data.DataRelation relationFK_Sample_SQFactorCorrectionParameters;
        
        private global::System.Data.DataRelation relationSample_Tune;
        
        private global::System.Data.DataRelation relationTargetCompound_ISTDCompoundID;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ICPMSReportDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SampleDataTable Sample {
            get {
                return this.tableSample;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AnalyteDataTable Analyte {
            get {
                return this.tableAnalyte;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AnalyteQualifierDataTable AnalyteQualifier {
            get {
                return this.tableAnalyteQualifier;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ReplicateOrPeakDataTable ReplicateOrPeak {
            get {
                return this.tableReplicateOrPeak;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakQualifierDataTable PeakQualifier {
            get {
                return this.tablePeakQualifier;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CalibrationDataTable Calibration {
            get {
                return this.tableCalibration;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IRDenominatorDataTable IRDenominator {
            get {
                return this.tableIRDenominator;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IRReplicateDataTable IRReplicate {
            get {
                return this.tableIRReplicate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SQISTDCorrectionParametersDataTable SQISTDCorrectionParameters {
            get {
                return this.tableSQISTDCorrectionParameters;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SQFactorCorrectionParametersDataTable SQFactorCorrectionParameters {
            get {
                return this.tableSQFactorCorrectionParameters;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TuneDataTable Tune {
            get {
                return this.tableTune;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            ICPMSReportDataSet cln = ((ICPMSReportDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableSample = ((SampleDataTable)(base.Tables["Sample"]));
            if ((this.tableSample != null)) {
                this.tableSample.InitVars();
            }
            this.tableAnalyte = ((AnalyteDataTable)(base.Tables["Analyte"]));
            if ((this.tableAnalyte != null)) {
                this.tableAnalyte.InitVars();
            }
            this.tableAnalyteQualifier = ((AnalyteQualifierDataTable)(base.Tables["AnalyteQualifier"]));
            if ((this.tableAnalyteQualifier != null)) {
                this.tableAnalyteQualifier.InitVars();
            }
            this.tableReplicateOrPeak = ((ReplicateOrPeakDataTable)(base.Tables["ReplicateOrPeak"]));
            if ((this.tableReplicateOrPeak != null)) {
                this.tableReplicateOrPeak.InitVars();
            }
            this.tablePeakQualifier = ((PeakQualifierDataTable)(base.Tables["PeakQualifier"]));
            if ((this.tablePeakQualifier != null)) {
                this.tablePeakQualifier.InitVars();
            }
            this.tableCalibration = ((CalibrationDataTable)(base.Tables["Calibration"]));
            if ((this.tableCalibration != null)) {
                this.tableCalibration.InitVars();
            }
            this.tableIRDenominator = ((IRDenominatorDataTable)(base.Tables["IRDenominator"]));
            if ((this.tableIRDenominator != null)) {
                this.tableIRDenominator.InitVars();
            }
            this.tableIRReplicate = ((IRReplicateDataTable)(base.Tables["IRReplicate"]));
            if ((this.tableIRReplicate != null)) {
                this.tableIRReplicate.InitVars();
            }
            this.tableSQISTDCorrectionParameters = ((SQISTDCorrectionParametersDataTable)(base.Tables["SQISTDCorrectionParameters"]));
            if ((this.tableSQISTDCorrectionParameters != null)) {
                this.tableSQISTDCorrectionParameters.InitVars();
            }
            this.tableSQFactorCorrectionParameters = ((SQFactorCorrectionParametersDataTable)(base.Tables["SQFactorCorrectionParameters"]));
            if ((this.tableSQFactorCorrectionParameters != null)) {
                this.tableSQFactorCorrectionParameters.InitVars();
            }
            this.tableTune = ((TuneDataTable)(base.Tables["Tune"]));
            if ((this.tableTune != null)) {
                this.tableTune.InitVars();
            }
            this.relationFK_Batch_TargetCompound = this.Relations["FK_Batch_TargetCompound"];
            this.relationFK_TargetCompound_TargetQualifier = this.Relations["FK_TargetCompound_TargetQualifier"];
            this.relationFK_TargetCompound_Peak = this.Relations["FK_TargetCompound_Peak"];
            this.relationFK_Peak_PeakQualifier = this.Relations["FK_Peak_PeakQualifier"];
            this.relationFK_TargetQualifier_PeakQualifier = this.Relations["FK_TargetQualifier_PeakQualifier"];
            this.relationFK_TargetCompound_Calibration = this.Relations["FK_TargetCompound_Calibration"];
            this.relationFK_Analyte_IRDenominator = this.Relations["FK_Analyte_IRDenominator"];
            this.relationFK_IRDenominator_IRReplicate = this.Relations["FK_IRDenominator_IRReplicate"];
            this.relationFK_Sample_SQISTDCorrectionParameters = this.Relations["FK_Sample_SQISTDCorrectionParameters"];
            this.relationFK_Sample_SQFactorCorrectionParameters = this.Relations["FK_Sample_SQFactorCorrectionParameters"];
            this.relationSample_Tune = this.Relations["Sample_Tune"];
            this.relationTargetCompound_ISTDCompoundID = this.Relations["TargetCompound_ISTDCompoundID"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "ICPMSReportDataSet";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableSample = new SampleDataTable();
            base.Tables.Add(this.tableSample);
            this.tableAnalyte = new AnalyteDataTable();
            base.Tables.Add(this.tableAnalyte);
            this.tableAnalyteQualifier = new AnalyteQualifierDataTable();
            base.Tables.Add(this.tableAnalyteQualifier);
            this.tableReplicateOrPeak = new ReplicateOrPeakDataTable();
            base.Tables.Add(this.tableReplicateOrPeak);
            this.tablePeakQualifier = new PeakQualifierDataTable();
            base.Tables.Add(this.tablePeakQualifier);
            this.tableCalibration = new CalibrationDataTable();
            base.Tables.Add(this.tableCalibration);
            this.tableIRDenominator = new IRDenominatorDataTable();
            base.Tables.Add(this.tableIRDenominator);
            this.tableIRReplicate = new IRReplicateDataTable();
            base.Tables.Add(this.tableIRReplicate);
            this.tableSQISTDCorrectionParameters = new SQISTDCorrectionParametersDataTable();
            base.Tables.Add(this.tableSQISTDCorrectionParameters);
            this.tableSQFactorCorrectionParameters = new SQFactorCorrectionParametersDataTable();
            base.Tables.Add(this.tableSQFactorCorrectionParameters);
            this.tableTune = new TuneDataTable();
            base.Tables.Add(this.tableTune);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn});
            this.tableAnalyte.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyteQualifier.BatchIDColumn,
                        this.tableAnalyteQualifier.SampleIDColumn,
                        this.tableAnalyteQualifier.AnalyteIDColumn});
            this.tableAnalyteQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableReplicateOrPeak.BatchIDColumn,
                        this.tableReplicateOrPeak.SampleIDColumn,
                        this.tableReplicateOrPeak.AnalyteIDColumn});
            this.tableReplicateOrPeak.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableReplicateOrPeak.BatchIDColumn,
                        this.tableReplicateOrPeak.SampleIDColumn,
                        this.tableReplicateOrPeak.AnalyteIDColumn,
                        this.tableReplicateOrPeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.AnalyteIDColumn,
                        this.tablePeakQualifier.PeakIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableAnalyteQualifier.BatchIDColumn,
                        this.tableAnalyteQualifier.SampleIDColumn,
                        this.tableAnalyteQualifier.AnalyteIDColumn,
                        this.tableAnalyteQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.AnalyteIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.AnalyteIDColumn});
            this.tableCalibration.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Analyte_IRDenominator", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.AnalyteIDColumn});
            this.tableIRDenominator.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_IRDenominator_IRReplicate", new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.AnalyteIDColumn,
                        this.tableIRDenominator.DenominatorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRReplicate.BatchIDColumn,
                        this.tableIRReplicate.SampleIDColumn,
                        this.tableIRReplicate.AnalyteIDColumn,
                        this.tableIRReplicate.DenominatorIDColumn});
            this.tableIRReplicate.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Sample_SQISTDCorrectionParameters", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSQISTDCorrectionParameters.BatchIDColumn,
                        this.tableSQISTDCorrectionParameters.SampleIDColumn});
            this.tableSQISTDCorrectionParameters.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Sample_SQFactorCorrectionParameters", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSQFactorCorrectionParameters.BatchIDColumn,
                        this.tableSQFactorCorrectionParameters.SampleIDColumn});
            this.tableSQFactorCorrectionParameters.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("Sample_Tune", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTune.BatchIDColumn,
                        this.tableTune.SampleIDColumn});
            this.tableTune.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK_Batch_TargetCompound = new global::System.Data.DataRelation("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Batch_TargetCompound);
            this.relationFK_TargetCompound_TargetQualifier = new global::System.Data.DataRelation("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyteQualifier.BatchIDColumn,
                        this.tableAnalyteQualifier.SampleIDColumn,
                        this.tableAnalyteQualifier.AnalyteIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_TargetQualifier);
            this.relationFK_TargetCompound_Peak = new global::System.Data.DataRelation("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableReplicateOrPeak.BatchIDColumn,
                        this.tableReplicateOrPeak.SampleIDColumn,
                        this.tableReplicateOrPeak.AnalyteIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Peak);
            this.relationFK_Peak_PeakQualifier = new global::System.Data.DataRelation("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableReplicateOrPeak.BatchIDColumn,
                        this.tableReplicateOrPeak.SampleIDColumn,
                        this.tableReplicateOrPeak.AnalyteIDColumn,
                        this.tableReplicateOrPeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.AnalyteIDColumn,
                        this.tablePeakQualifier.PeakIDColumn}, false);
            this.Relations.Add(this.relationFK_Peak_PeakQualifier);
            this.relationFK_TargetQualifier_PeakQualifier = new global::System.Data.DataRelation("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableAnalyteQualifier.BatchIDColumn,
                        this.tableAnalyteQualifier.SampleIDColumn,
                        this.tableAnalyteQualifier.AnalyteIDColumn,
                        this.tableAnalyteQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.AnalyteIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetQualifier_PeakQualifier);
            this.relationFK_TargetCompound_Calibration = new global::System.Data.DataRelation("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.AnalyteIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Calibration);
            this.relationFK_Analyte_IRDenominator = new global::System.Data.DataRelation("FK_Analyte_IRDenominator", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.AnalyteIDColumn}, false);
            this.Relations.Add(this.relationFK_Analyte_IRDenominator);
            this.relationFK_IRDenominator_IRReplicate = new global::System.Data.DataRelation("FK_IRDenominator_IRReplicate", new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.AnalyteIDColumn,
                        this.tableIRDenominator.DenominatorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRReplicate.BatchIDColumn,
                        this.tableIRReplicate.SampleIDColumn,
                        this.tableIRReplicate.AnalyteIDColumn,
                        this.tableIRReplicate.DenominatorIDColumn}, false);
            this.Relations.Add(this.relationFK_IRDenominator_IRReplicate);
            this.relationFK_Sample_SQISTDCorrectionParameters = new global::System.Data.DataRelation("FK_Sample_SQISTDCorrectionParameters", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSQISTDCorrectionParameters.BatchIDColumn,
                        this.tableSQISTDCorrectionParameters.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Sample_SQISTDCorrectionParameters);
            this.relationFK_Sample_SQFactorCorrectionParameters = new global::System.Data.DataRelation("FK_Sample_SQFactorCorrectionParameters", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSQFactorCorrectionParameters.BatchIDColumn,
                        this.tableSQFactorCorrectionParameters.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Sample_SQFactorCorrectionParameters);
            this.relationSample_Tune = new global::System.Data.DataRelation("Sample_Tune", new global::System.Data.DataColumn[] {
                        this.tableSample.BatchIDColumn,
                        this.tableSample.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTune.BatchIDColumn,
                        this.tableTune.SampleIDColumn}, false);
            this.Relations.Add(this.relationSample_Tune);
            this.relationTargetCompound_ISTDCompoundID = new global::System.Data.DataRelation("TargetCompound_ISTDCompoundID", new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.ISTDAnalyteIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyte.BatchIDColumn,
                        this.tableAnalyte.SampleIDColumn,
                        this.tableAnalyte.AnalyteIDColumn}, false);
            this.Relations.Add(this.relationTargetCompound_ISTDCompoundID);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSample() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeAnalyte() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeAnalyteQualifier() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeReplicateOrPeak() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePeakQualifier() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCalibration() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeIRDenominator() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeIRReplicate() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSQISTDCorrectionParameters() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSQFactorCorrectionParameters() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTune() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            ICPMSReportDataSet ds = new ICPMSReportDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public delegate void SampleRowChangeEventHandler(object sender, SampleRowChangeEvent e);
        
        public delegate void AnalyteRowChangeEventHandler(object sender, AnalyteRowChangeEvent e);
        
        public delegate void AnalyteQualifierRowChangeEventHandler(object sender, AnalyteQualifierRowChangeEvent e);
        
        public delegate void ReplicateOrPeakRowChangeEventHandler(object sender, ReplicateOrPeakRowChangeEvent e);
        
        public delegate void PeakQualifierRowChangeEventHandler(object sender, PeakQualifierRowChangeEvent e);
        
        public delegate void CalibrationRowChangeEventHandler(object sender, CalibrationRowChangeEvent e);
        
        public delegate void IRDenominatorRowChangeEventHandler(object sender, IRDenominatorRowChangeEvent e);
        
        public delegate void IRReplicateRowChangeEventHandler(object sender, IRReplicateRowChangeEvent e);
        
        public delegate void SQISTDCorrectionParametersRowChangeEventHandler(object sender, SQISTDCorrectionParametersRowChangeEvent e);
        
        public delegate void SQFactorCorrectionParametersRowChangeEventHandler(object sender, SQFactorCorrectionParametersRowChangeEvent e);
        
        public delegate void TuneRowChangeEventHandler(object sender, TuneRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SampleRowChangeEvent : global::System.EventArgs {
            
            private SampleRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRowChangeEvent(SampleRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class AnalyteRowChangeEvent : global::System.EventArgs {
            
            private AnalyteRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRowChangeEvent(AnalyteRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class AnalyteQualifierRowChangeEvent : global::System.EventArgs {
            
            private AnalyteQualifierRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteQualifierRowChangeEvent(AnalyteQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteQualifierRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ReplicateOrPeakRowChangeEvent : global::System.EventArgs {
            
            private ReplicateOrPeakRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakRowChangeEvent(ReplicateOrPeakRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class PeakQualifierRowChangeEvent : global::System.EventArgs {
            
            private PeakQualifierRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRowChangeEvent(PeakQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class CalibrationRowChangeEvent : global::System.EventArgs {
            
            private CalibrationRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRowChangeEvent(CalibrationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class IRDenominatorRowChangeEvent : global::System.EventArgs {
            
            private IRDenominatorRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRowChangeEvent(IRDenominatorRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class IRReplicateRowChangeEvent : global::System.EventArgs {
            
            private IRReplicateRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateRowChangeEvent(IRReplicateRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SQISTDCorrectionParametersRowChangeEvent : global::System.EventArgs {
            
            private SQISTDCorrectionParametersRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersRowChangeEvent(SQISTDCorrectionParametersRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SQFactorCorrectionParametersRowChangeEvent : global::System.EventArgs {
            
            private SQFactorCorrectionParametersRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersRowChangeEvent(SQFactorCorrectionParametersRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TuneRowChangeEvent : global::System.EventArgs {
            
            private TuneRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneRowChangeEvent(TuneRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
