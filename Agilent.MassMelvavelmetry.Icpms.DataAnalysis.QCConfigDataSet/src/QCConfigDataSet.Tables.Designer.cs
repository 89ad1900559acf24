namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    // The data set level, and the members of the QCGroup, QCSample and Analyte tables that the
    // other pieces of this typed data set use but do not hold.
    public partial class QCConfigDataSet : global::System.Data.DataSet {
        
        private QCGroupDataTable tableQCGroup;
        
        private QCSampleDataTable tableQCSample;
        
        private AnalyteDataTable tableAnalyte;
        
        private ActionDataTable tableAction;
        
        private global::System.Data.DataRelation relationFK_QCGroup_QCType;
        
        private global::System.Data.DataRelation relationISTDType_QCType;
        
        private global::System.Data.DataRelation relationFK_QCSample_Analyte;
        
        private global::System.Data.DataRelation relationFK_QCSample_Action;
        
        private bool m_columnEventsDisabled = false;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QCConfigDataSet() {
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
        public QCGroupDataTable QCGroup {
            get {
                return this.tableQCGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public QCSampleDataTable QCSample {
            get {
                return this.tableQCSample;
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
        public ActionDataTable Action {
            get {
                return this.tableAction;
            }
        }
        
        /// <summary>
        ///Gets or sets a value indicating whether the column events of every table are disabled.
        ///</summary>
        public bool ColumnEventsDisabled {
            get {
                return this.m_columnEventsDisabled;
            }
            set {
                this.m_columnEventsDisabled = value;
                this.tableQCSample.ColumnEventsDisabled = value;
                this.tableAnalyte.ColumnEventsDisabled = value;
                this.tableAction.ColumnEventsDisabled = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            QCConfigDataSet cln = ((QCConfigDataSet)(base.Clone()));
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
            this.tableQCGroup = ((QCGroupDataTable)(base.Tables["QCGroup"]));
            if ((this.tableQCGroup != null)) {
                this.tableQCGroup.InitVars();
            }
            this.tableQCSample = ((QCSampleDataTable)(base.Tables["QCSample"]));
            if ((this.tableQCSample != null)) {
                this.tableQCSample.InitVars();
            }
            this.tableAnalyte = ((AnalyteDataTable)(base.Tables["Analyte"]));
            if ((this.tableAnalyte != null)) {
                this.tableAnalyte.InitVars();
            }
            this.tableAction = ((ActionDataTable)(base.Tables["Action"]));
            if ((this.tableAction != null)) {
                this.tableAction.InitVars();
            }
            this.relationFK_QCGroup_QCType = this.Relations["FK_QCGroup_QCType"];
            this.relationISTDType_QCType = this.Relations["ISTDType_QCType"];
            this.relationFK_QCSample_Analyte = this.Relations["FK_QCSample_Analyte"];
            this.relationFK_QCSample_Action = this.Relations["FK_QCSample_Action"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "QCConfigDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/QCConfigDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableQCGroup = new QCGroupDataTable();
            base.Tables.Add(this.tableQCGroup);
            this.tableQCSample = new QCSampleDataTable();
            base.Tables.Add(this.tableQCSample);
            this.tableAnalyte = new AnalyteDataTable();
            base.Tables.Add(this.tableAnalyte);
            this.tableAction = new ActionDataTable();
            base.Tables.Add(this.tableAction);
            // The relations carry no foreign key constraints: a sample may name a group, an
            // internal standard type or a parent that is not (yet) there.
            this.relationFK_QCGroup_QCType = new global::System.Data.DataRelation("FK_QCGroup_QCType", new global::System.Data.DataColumn[] {
                        this.tableQCGroup.GroupIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableQCSample.GroupIDColumn}, false);
            this.Relations.Add(this.relationFK_QCGroup_QCType);
            this.relationISTDType_QCType = new global::System.Data.DataRelation("ISTDType_QCType", new global::System.Data.DataColumn[] {
                        this.tableQCSample.QCSampleIDColumn,
                        this.tableQCSample.GroupIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableQCSample.ISTDTypeIDColumn,
                        this.tableQCSample.GroupIDColumn}, false);
            this.Relations.Add(this.relationISTDType_QCType);
            this.relationFK_QCSample_Analyte = new global::System.Data.DataRelation("FK_QCSample_Analyte", new global::System.Data.DataColumn[] {
                        this.tableQCSample.QCSampleIDColumn,
                        this.tableQCSample.GroupIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAnalyte.QCSampleIDColumn,
                        this.tableAnalyte.GroupIDColumn}, false);
            this.Relations.Add(this.relationFK_QCSample_Analyte);
            this.relationFK_QCSample_Action = new global::System.Data.DataRelation("FK_QCSample_Action", new global::System.Data.DataColumn[] {
                        this.tableQCSample.QCSampleIDColumn,
                        this.tableQCSample.GroupIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAction.QCSampleIDColumn,
                        this.tableAction.GroupIDColumn}, false);
            this.Relations.Add(this.relationFK_QCSample_Action);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            QCConfigDataSet ds = new QCConfigDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public partial class QCGroupDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnGroupName;
            
            private global::System.Data.DataColumn columnTitle;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnGroupID;
            
            private QCGroupRowChangeEventHandler QCGroupRowChanging;
            
            private QCGroupRowChangeEventHandler QCGroupRowChanged;
            
            private QCGroupRowChangeEventHandler QCGroupRowDeleting;
            
            private QCGroupRowChangeEventHandler QCGroupRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupDataTable() {
                this.TableName = "QCGroup";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupNameColumn {
                get {
                    return this.columnGroupName;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TitleColumn {
                get {
                    return this.columnTitle;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupIDColumn {
                get {
                    return this.columnGroupID;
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
            public QCGroupRow this[int index] {
                get {
                    return ((QCGroupRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddQCGroupRow(QCGroupRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupRow NewQCGroupRow() {
                return ((QCGroupRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupRow FindByGroupID(short GroupID) {
                return ((QCGroupRow)(this.Rows.Find(new object[] {
                            GroupID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QCGroupDataTable cln = ((QCGroupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QCGroupDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGroupName = base.Columns["GroupName"];
                this.columnTitle = base.Columns["Title"];
                this.columnComment = base.Columns["Comment"];
                this.columnGroupID = base.Columns["GroupID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGroupName = new global::System.Data.DataColumn("GroupName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupName);
                this.columnTitle = new global::System.Data.DataColumn("Title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnComment = new global::System.Data.DataColumn("Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComment);
                this.columnGroupID = new global::System.Data.DataColumn("GroupID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("QCGroupKey", new global::System.Data.DataColumn[] {
                                this.columnGroupID}, true));
                this.columnGroupID.AllowDBNull = false;
            }
        }
        
        public partial class QCSampleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleDataTable() {
                this.TableName = "QCSample";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShortNameColumn {
                get {
                    return this.columnShortName;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullNameColumn {
                get {
                    return this.columnFullName;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuffixColumn {
                get {
                    return this.columnSuffix;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CategoryColumn {
                get {
                    return this.columnCategory;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CountAsSampleColumn {
                get {
                    return this.columnCountAsSample;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDFlagColumn {
                get {
                    return this.columnISTDFlag;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCSampleIDColumn {
                get {
                    return this.columnQCSampleID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupIDColumn {
                get {
                    return this.columnGroupID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDTypeIDColumn {
                get {
                    return this.columnISTDTypeID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceSampleIDColumn {
                get {
                    return this.columnReferenceSampleID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrepBlankSampleIDColumn {
                get {
                    return this.columnPrepBlankSampleID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterCheckOnColumn {
                get {
                    return this.columnFilterCheckOn;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterMeasuredValueColumn {
                get {
                    return this.columnFilterMeasuredValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterLowerReferenceValueColumn {
                get {
                    return this.columnFilterLowerReferenceValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterLowerReferenceSignColumn {
                get {
                    return this.columnFilterLowerReferenceSign;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterUpperReferenceValueColumn {
                get {
                    return this.columnFilterUpperReferenceValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterUpperReferenceSignColumn {
                get {
                    return this.columnFilterUpperReferenceSign;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainMeasuredValueColumn {
                get {
                    return this.columnMainMeasuredValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainLowerReferenceValueColumn {
                get {
                    return this.columnMainLowerReferenceValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainLowerReferenceSignColumn {
                get {
                    return this.columnMainLowerReferenceSign;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainUpperReferenceValueColumn {
                get {
                    return this.columnMainUpperReferenceValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainUpperReferenceSignColumn {
                get {
                    return this.columnMainUpperReferenceSign;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterErrorFlagColumn {
                get {
                    return this.columnFilterErrorFlag;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainError1FlagColumn {
                get {
                    return this.columnMainError1Flag;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainError2FlagColumn {
                get {
                    return this.columnMainError2Flag;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportTemplateColumn {
                get {
                    return this.columnReportTemplate;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseError2Column {
                get {
                    return this.columnUseError2;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Enable2ndAOFColumn {
                get {
                    return this.columnEnable2ndAOF;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Enable3rdAOFColumn {
                get {
                    return this.columnEnable3rdAOF;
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
            public QCSampleRow this[int index] {
                get {
                    return ((QCSampleRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddQCSampleRow(QCSampleRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow NewQCSampleRow() {
                return ((QCSampleRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow FindByQCSampleIDGroupID(short QCSampleID, short GroupID) {
                return ((QCSampleRow)(this.Rows.Find(new object[] {
                            QCSampleID,
                            GroupID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveQCSampleRow(QCSampleRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QCSampleDataTable cln = ((QCSampleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QCSampleDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QCSampleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QCSampleRow);
            }
            
            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                global::System.Data.DataColumnChangeEventHandler ccevent;
                if (this._changingDelegateTable.TryGetValue(e.Column.ColumnName, out ccevent) && (ccevent != null)) {
                    ccevent(this, e);
                }
            }
            
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                global::System.Data.DataColumnChangeEventHandler ccevent;
                if (this._changedDelegateTable.TryGetValue(e.Column.ColumnName, out ccevent) && (ccevent != null)) {
                    ccevent(this, e);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnShortName = base.Columns["ShortName"];
                this.columnFullName = base.Columns["FullName"];
                this.columnSuffix = base.Columns["Suffix"];
                this.columnCategory = base.Columns["Category"];
                this.columnCountAsSample = base.Columns["CountAsSample"];
                this.columnISTDFlag = base.Columns["ISTDFlag"];
                this.columnQCSampleID = base.Columns["QCSampleID"];
                this.columnGroupID = base.Columns["GroupID"];
                this.columnISTDTypeID = base.Columns["ISTDTypeID"];
                this.columnReferenceSampleID = base.Columns["ReferenceSampleID"];
                this.columnPrepBlankSampleID = base.Columns["PrepBlankSampleID"];
                this.columnFilterCheckOn = base.Columns["FilterCheckOn"];
                this.columnFilterMeasuredValue = base.Columns["FilterMeasuredValue"];
                this.columnFilterLowerReferenceValue = base.Columns["FilterLowerReferenceValue"];
                this.columnFilterLowerReferenceSign = base.Columns["FilterLowerReferenceSign"];
                this.columnFilterUpperReferenceValue = base.Columns["FilterUpperReferenceValue"];
                this.columnFilterUpperReferenceSign = base.Columns["FilterUpperReferenceSign"];
                this.columnMainMeasuredValue = base.Columns["MainMeasuredValue"];
                this.columnMainLowerReferenceValue = base.Columns["MainLowerReferenceValue"];
                this.columnMainLowerReferenceSign = base.Columns["MainLowerReferenceSign"];
                this.columnMainUpperReferenceValue = base.Columns["MainUpperReferenceValue"];
                this.columnMainUpperReferenceSign = base.Columns["MainUpperReferenceSign"];
                this.columnFilterErrorFlag = base.Columns["FilterErrorFlag"];
                this.columnMainError1Flag = base.Columns["MainError1Flag"];
                this.columnMainError2Flag = base.Columns["MainError2Flag"];
                this.columnReportTemplate = base.Columns["ReportTemplate"];
                this.columnUseError2 = base.Columns["UseError2"];
                this.columnEnable2ndAOF = base.Columns["Enable2ndAOF"];
                this.columnEnable3rdAOF = base.Columns["Enable3rdAOF"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnShortName = new global::System.Data.DataColumn("ShortName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortName);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnSuffix = new global::System.Data.DataColumn("Suffix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuffix);
                this.columnCategory = new global::System.Data.DataColumn("Category", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategory);
                this.columnCountAsSample = new global::System.Data.DataColumn("CountAsSample", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCountAsSample);
                this.columnISTDFlag = new global::System.Data.DataColumn("ISTDFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDFlag);
                this.columnQCSampleID = new global::System.Data.DataColumn("QCSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCSampleID);
                this.columnGroupID = new global::System.Data.DataColumn("GroupID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.columnISTDTypeID = new global::System.Data.DataColumn("ISTDTypeID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDTypeID);
                this.columnReferenceSampleID = new global::System.Data.DataColumn("ReferenceSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceSampleID);
                this.columnPrepBlankSampleID = new global::System.Data.DataColumn("PrepBlankSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrepBlankSampleID);
                this.columnFilterCheckOn = new global::System.Data.DataColumn("FilterCheckOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterCheckOn);
                this.columnFilterMeasuredValue = new global::System.Data.DataColumn("FilterMeasuredValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterMeasuredValue);
                this.columnFilterLowerReferenceValue = new global::System.Data.DataColumn("FilterLowerReferenceValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterLowerReferenceValue);
                this.columnFilterLowerReferenceSign = new global::System.Data.DataColumn("FilterLowerReferenceSign", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterLowerReferenceSign);
                this.columnFilterUpperReferenceValue = new global::System.Data.DataColumn("FilterUpperReferenceValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterUpperReferenceValue);
                this.columnFilterUpperReferenceSign = new global::System.Data.DataColumn("FilterUpperReferenceSign", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterUpperReferenceSign);
                this.columnMainMeasuredValue = new global::System.Data.DataColumn("MainMeasuredValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainMeasuredValue);
                this.columnMainLowerReferenceValue = new global::System.Data.DataColumn("MainLowerReferenceValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainLowerReferenceValue);
                this.columnMainLowerReferenceSign = new global::System.Data.DataColumn("MainLowerReferenceSign", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainLowerReferenceSign);
                this.columnMainUpperReferenceValue = new global::System.Data.DataColumn("MainUpperReferenceValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainUpperReferenceValue);
                this.columnMainUpperReferenceSign = new global::System.Data.DataColumn("MainUpperReferenceSign", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainUpperReferenceSign);
                this.columnFilterErrorFlag = new global::System.Data.DataColumn("FilterErrorFlag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterErrorFlag);
                this.columnMainError1Flag = new global::System.Data.DataColumn("MainError1Flag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainError1Flag);
                this.columnMainError2Flag = new global::System.Data.DataColumn("MainError2Flag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainError2Flag);
                this.columnReportTemplate = new global::System.Data.DataColumn("ReportTemplate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportTemplate);
                this.columnUseError2 = new global::System.Data.DataColumn("UseError2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseError2);
                this.columnEnable2ndAOF = new global::System.Data.DataColumn("Enable2ndAOF", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnable2ndAOF);
                this.columnEnable3rdAOF = new global::System.Data.DataColumn("Enable3rdAOF", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnable3rdAOF);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("QCSampleKey", new global::System.Data.DataColumn[] {
                                this.columnQCSampleID,
                                this.columnGroupID}, true));
                this.columnQCSampleID.AllowDBNull = false;
                this.columnGroupID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QCConfigDataSet ds = new QCConfigDataSet();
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
                attribute2.FixedValue = "QCSampleDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        public partial class AnalyteDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            
            private bool m_columnEventsDisabled = false;
            
            public bool ColumnEventsDisabled {
                get {
                    return this.m_columnEventsDisabled;
                }
                set {
                    this.m_columnEventsDisabled = value;
                }
            }
            
            private global::System.Data.DataColumn columnGroupID;
            
            private global::System.Data.DataColumn columnQCSampleID;
            
            private global::System.Data.DataColumn columnAnalyteID;
            
            private global::System.Data.DataColumn columnMZ;
            
            private global::System.Data.DataColumn columnTuneStep;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnQCCheck;
            
            private global::System.Data.DataColumn columnReport;
            
            private global::System.Data.DataColumn columnFilterLowerErrorLimit;
            
            private global::System.Data.DataColumn columnFilterUpperErrorLimit;
            
            private global::System.Data.DataColumn columnMainLowerError1Limit;
            
            private global::System.Data.DataColumn columnMainUpperError1Limit;
            
            private global::System.Data.DataColumn columnMainLowerError2Limit;
            
            private global::System.Data.DataColumn columnMainUpperError2Limit;
            
            private global::System.Data.DataColumn columnSpikeAmount;
            
            private global::System.Data.DataColumn columnFilterLowerExpectedValue;
            
            private global::System.Data.DataColumn columnFilterUpperExpectedValue;
            
            private global::System.Data.DataColumn columnMainLowerExpectedValue;
            
            private global::System.Data.DataColumn columnMainUpperExpectedValue;
            
            private global::System.Data.DataColumn columnRSDCheckMinCPS;
            
            private AnalyteRowChangeEventHandler AnalyteRowChanging;
            
            private AnalyteRowChangeEventHandler AnalyteRowChanged;
            
            private AnalyteRowChangeEventHandler AnalyteRowDeleting;
            
            private AnalyteRowChangeEventHandler AnalyteRowDeleted;
            
            private global::System.Data.DataColumnChangeEventHandler _ReportChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterLowerExpectedValueChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterUpperExpectedValueChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MainLowerExpectedValueChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MainUpperExpectedValueChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RSDCheckMinCPSChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler ReportChanged {
                add {
                    this._ReportChanged += value;
                    this._changedDelegateTable["Report"] = this._ReportChanged;
                }
                remove {
                    this._ReportChanged -= value;
                    this._changedDelegateTable["Report"] = this._ReportChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterLowerExpectedValueChanged {
                add {
                    this._FilterLowerExpectedValueChanged += value;
                    this._changedDelegateTable["FilterLowerExpectedValue"] = this._FilterLowerExpectedValueChanged;
                }
                remove {
                    this._FilterLowerExpectedValueChanged -= value;
                    this._changedDelegateTable["FilterLowerExpectedValue"] = this._FilterLowerExpectedValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterUpperExpectedValueChanged {
                add {
                    this._FilterUpperExpectedValueChanged += value;
                    this._changedDelegateTable["FilterUpperExpectedValue"] = this._FilterUpperExpectedValueChanged;
                }
                remove {
                    this._FilterUpperExpectedValueChanged -= value;
                    this._changedDelegateTable["FilterUpperExpectedValue"] = this._FilterUpperExpectedValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainLowerExpectedValueChanged {
                add {
                    this._MainLowerExpectedValueChanged += value;
                    this._changedDelegateTable["MainLowerExpectedValue"] = this._MainLowerExpectedValueChanged;
                }
                remove {
                    this._MainLowerExpectedValueChanged -= value;
                    this._changedDelegateTable["MainLowerExpectedValue"] = this._MainLowerExpectedValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainUpperExpectedValueChanged {
                add {
                    this._MainUpperExpectedValueChanged += value;
                    this._changedDelegateTable["MainUpperExpectedValue"] = this._MainUpperExpectedValueChanged;
                }
                remove {
                    this._MainUpperExpectedValueChanged -= value;
                    this._changedDelegateTable["MainUpperExpectedValue"] = this._MainUpperExpectedValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RSDCheckMinCPSChanged {
                add {
                    this._RSDCheckMinCPSChanged += value;
                    this._changedDelegateTable["RSDCheckMinCPS"] = this._RSDCheckMinCPSChanged;
                }
                remove {
                    this._RSDCheckMinCPSChanged -= value;
                    this._changedDelegateTable["RSDCheckMinCPS"] = this._RSDCheckMinCPSChanged;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteDataTable() {
                this.TableName = "Analyte";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupIDColumn {
                get {
                    return this.columnGroupID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCSampleIDColumn {
                get {
                    return this.columnQCSampleID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnalyteIDColumn {
                get {
                    return this.columnAnalyteID;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneStepColumn {
                get {
                    return this.columnTuneStep;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QCCheckColumn {
                get {
                    return this.columnQCCheck;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportColumn {
                get {
                    return this.columnReport;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterLowerErrorLimitColumn {
                get {
                    return this.columnFilterLowerErrorLimit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterUpperErrorLimitColumn {
                get {
                    return this.columnFilterUpperErrorLimit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainLowerError1LimitColumn {
                get {
                    return this.columnMainLowerError1Limit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainUpperError1LimitColumn {
                get {
                    return this.columnMainUpperError1Limit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainLowerError2LimitColumn {
                get {
                    return this.columnMainLowerError2Limit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainUpperError2LimitColumn {
                get {
                    return this.columnMainUpperError2Limit;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SpikeAmountColumn {
                get {
                    return this.columnSpikeAmount;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterLowerExpectedValueColumn {
                get {
                    return this.columnFilterLowerExpectedValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterUpperExpectedValueColumn {
                get {
                    return this.columnFilterUpperExpectedValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainLowerExpectedValueColumn {
                get {
                    return this.columnMainLowerExpectedValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MainUpperExpectedValueColumn {
                get {
                    return this.columnMainUpperExpectedValue;
                }
            }
                        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RSDCheckMinCPSColumn {
                get {
                    return this.columnRSDCheckMinCPS;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAnalyteRow(AnalyteRow row) {
                this.Rows.Add(row);
            }
            
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                global::System.Data.DataColumnChangeEventHandler ccevent;
                if (this._changedDelegateTable.TryGetValue(e.Column.ColumnName, out ccevent) && (ccevent != null)) {
                    ccevent(this, e);
                }
            }
        }
    }
}
