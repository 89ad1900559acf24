#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data: the tables, the relations and the
    ///table accessors that InitClass and InitVars fill in.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        private BatchDataTable tableBatch;
        
        private TargetCompoundDataTable tableTargetCompound;
        
        private TargetQualifierDataTable tableTargetQualifier;
        
        private PeakDataTable tablePeak;
        
        private PeakQualifierDataTable tablePeakQualifier;
        
        private CalibrationDataTable tableCalibration;
        
        private IRDenominatorDataTable tableIRDenominator;
        
        private IRReplicateDataTable tableIRReplicate;
        
        private global::System.Data.DataRelation relationFK_Batch_TargetCompound;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_TargetQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Peak;
        
        private global::System.Data.DataRelation relationFK_Peak_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetQualifier_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Calibration;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_IRDenominator;
        
        private global::System.Data.DataRelation relationFK_IRDenominator_IRReplicate;
        
        private global::System.Data.DataRelation relationTargetCompound_ISTDCompoundID;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QuantitationDataSet() {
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
        public BatchDataTable Batch {
            get {
                return this.tableBatch;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetCompoundDataTable TargetCompound {
            get {
                return this.tableTargetCompound;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetQualifierDataTable TargetQualifier {
            get {
                return this.tableTargetQualifier;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakDataTable Peak {
            get {
                return this.tablePeak;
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
        public override global::System.Data.DataSet Clone() {
            QuantitationDataSet cln = ((QuantitationDataSet)(base.Clone()));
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
            this.tableBatch = ((BatchDataTable)(base.Tables["Batch"]));
            if ((this.tableBatch != null)) {
                this.tableBatch.InitVars();
            }
            this.tableTargetCompound = ((TargetCompoundDataTable)(base.Tables["TargetCompound"]));
            if ((this.tableTargetCompound != null)) {
                this.tableTargetCompound.InitVars();
            }
            this.tableTargetQualifier = ((TargetQualifierDataTable)(base.Tables["TargetQualifier"]));
            if ((this.tableTargetQualifier != null)) {
                this.tableTargetQualifier.InitVars();
            }
            this.tablePeak = ((PeakDataTable)(base.Tables["Peak"]));
            if ((this.tablePeak != null)) {
                this.tablePeak.InitVars();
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
            this.relationFK_Batch_TargetCompound = this.Relations["FK_Batch_TargetCompound"];
            this.relationFK_TargetCompound_TargetQualifier = this.Relations["FK_TargetCompound_TargetQualifier"];
            this.relationFK_TargetCompound_Peak = this.Relations["FK_TargetCompound_Peak"];
            this.relationFK_Peak_PeakQualifier = this.Relations["FK_Peak_PeakQualifier"];
            this.relationFK_TargetQualifier_PeakQualifier = this.Relations["FK_TargetQualifier_PeakQualifier"];
            this.relationFK_TargetCompound_Calibration = this.Relations["FK_TargetCompound_Calibration"];
            this.relationFK_TargetCompound_IRDenominator = this.Relations["FK_TargetCompound_IRDenominator"];
            this.relationFK_IRDenominator_IRReplicate = this.Relations["FK_IRDenominator_IRReplicate"];
            this.relationTargetCompound_ISTDCompoundID = this.Relations["TargetCompound_ISTDCompoundID"];
        }
        
        public delegate void BatchRowChangeEventHandler(object sender, BatchRowChangeEvent e);
        
        public delegate void TargetCompoundRowChangeEventHandler(object sender, TargetCompoundRowChangeEvent e);
        
        public delegate void TargetQualifierRowChangeEventHandler(object sender, TargetQualifierRowChangeEvent e);
        
        public delegate void PeakRowChangeEventHandler(object sender, PeakRowChangeEvent e);
        
        public delegate void PeakQualifierRowChangeEventHandler(object sender, PeakQualifierRowChangeEvent e);
        
        public delegate void CalibrationRowChangeEventHandler(object sender, CalibrationRowChangeEvent e);
        
        public delegate void IRDenominatorRowChangeEventHandler(object sender, IRDenominatorRowChangeEvent e);
        
        public delegate void IRReplicateRowChangeEventHandler(object sender, IRReplicateRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BatchRowChangeEvent : global::System.EventArgs {
            
            private BatchRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRowChangeEvent(BatchRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow Row {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TargetCompoundRowChangeEvent : global::System.EventArgs {
            
            private TargetCompoundRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRowChangeEvent(TargetCompoundRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow Row {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TargetQualifierRowChangeEvent : global::System.EventArgs {
            
            private TargetQualifierRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRowChangeEvent(TargetQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow Row {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PeakRowChangeEvent : global::System.EventArgs {
            
            private PeakRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRowChangeEvent(PeakRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow Row {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
    }
}

#pragma warning restore 1591
