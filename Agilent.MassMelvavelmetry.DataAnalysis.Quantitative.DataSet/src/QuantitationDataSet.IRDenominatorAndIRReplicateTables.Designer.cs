namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class IRDenominatorDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event global::System.Data.DataColumnChangeEventHandler RatioRSDChanging {
                add {
                    this._RatioRSDChanging += value;
                    _changingDelegateTable["RatioRSD"] = this._RatioRSDChanging;
                }
                remove {
                    this._RatioRSDChanging -= value;
                    _changingDelegateTable["RatioRSD"] = this._RatioRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RatioRSDChanged {
                add {
                    this._RatioRSDChanged += value;
                    _changedDelegateTable["RatioRSD"] = this._RatioRSDChanged;
                }
                remove {
                    this._RatioRSDChanged -= value;
                    _changedDelegateTable["RatioRSD"] = this._RatioRSDChanged;
                }
            }
            
            private void BeginInit()
            {
                base.BeginInit();
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanging(e);
                if (ColumnEventsDisabled == true) return;
                if (_changingDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    var d = _changingDelegateTable[e.Column.ColumnName];
                    if (d != null)
                    {
                        d(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanged(e);
                if (ColumnEventsDisabled == true) return;
                if (_changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    var d = _changedDelegateTable[e.Column.ColumnName];
                    if (d != null)
                    {
                        d(this, e);
                    }
                }
            }
            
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
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DenominatorIDColumn {
                get {
                    return this.columnDenominatorID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AbundanceColumn {
                get {
                    return this.columnAbundance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPSColumn {
                get {
                    return this.columnCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPSRSDColumn {
                get {
                    return this.columnCPSRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DetectorModeColumn {
                get {
                    return this.columnDetectorMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MBCCColumn {
                get {
                    return this.columnMBCC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatioColumn {
                get {
                    return this.columnRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatioRSDColumn {
                get {
                    return this.columnRatioRSD;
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
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._IRDenominatorRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._IRDenominatorRowChanging -= value;
                }
            }
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._IRDenominatorRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._IRDenominatorRowChanged -= value;
                }
            }
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._IRDenominatorRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._IRDenominatorRowDeleting -= value;
                }
            }
            
            public event IRDenominatorRowChangeEventHandler IRDenominatorRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._IRDenominatorRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._IRDenominatorRowDeleted -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIRDenominatorRow(IRDenominatorRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow AddIRDenominatorRow(short BatchID, short SampleID, short CompoundID, short DenominatorID, double Abundance, double CPS, double CPSRSD, string DetectorMode, double MBCC, double MZ, double Ratio, double RatioRSD) {
                IRDenominatorRow rowIRDenominatorRow = ((IRDenominatorRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        DenominatorID,
                        Abundance,
                        CPS,
                        CPSRSD,
                        DetectorMode,
                        MBCC,
                        MZ,
                        Ratio,
                        RatioRSD};
                rowIRDenominatorRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIRDenominatorRow);
                return rowIRDenominatorRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow FindByBatchIDSampleIDCompoundIDDenominatorID(short BatchID, short SampleID, short CompoundID, short DenominatorID) {
                return ((IRDenominatorRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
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
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnDenominatorID = base.Columns["DenominatorID"];
                this.columnAbundance = base.Columns["Abundance"];
                this.columnCPS = base.Columns["CPS"];
                this.columnCPSRSD = base.Columns["CPSRSD"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnMBCC = base.Columns["MBCC"];
                this.columnMZ = base.Columns["MZ"];
                this.columnRatio = base.Columns["Ratio"];
                this.columnRatioRSD = base.Columns["RatioRSD"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnDenominatorID = new global::System.Data.DataColumn("DenominatorID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDenominatorID);
                this.columnAbundance = new global::System.Data.DataColumn("Abundance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbundance);
                this.columnCPS = new global::System.Data.DataColumn("CPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPS);
                this.columnCPSRSD = new global::System.Data.DataColumn("CPSRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPSRSD);
                this.columnDetectorMode = new global::System.Data.DataColumn("DetectorMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnMBCC = new global::System.Data.DataColumn("MBCC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMBCC);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnRatio = new global::System.Data.DataColumn("Ratio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.columnRatioRSD = new global::System.Data.DataColumn("RatioRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatioRSD);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("IRDenominatorKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnDenominatorID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnDenominatorID.AllowDBNull = false;
                this.columnMZ.Caption = "m/z";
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
                if ((this._IRDenominatorRowChanged != null)) {
                    this._IRDenominatorRowChanged(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._IRDenominatorRowChanging != null)) {
                    this._IRDenominatorRowChanging(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._IRDenominatorRowDeleted != null)) {
                    this._IRDenominatorRowDeleted(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._IRDenominatorRowDeleting != null)) {
                    this._IRDenominatorRowDeleting(this, new IRDenominatorRowChangeEvent(((IRDenominatorRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRDenominatorRow(IRDenominatorRow row) {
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
                attribute2.FixedValue = "IRDenominatorDataTable";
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
        public partial class IRReplicateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();

            private System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnDenominatorID;
            
            private global::System.Data.DataColumn columnReplicateID;
            
            private global::System.Data.DataColumn columnCPS;
            
            private global::System.Data.DataColumn columnDetectorMode;
            
            private global::System.Data.DataColumn columnRatio;

            public bool ColumnEventsDisabled {
                get {
                    return m_columnEventsDisabled;
                }
                set {
                    m_columnEventsDisabled = value;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    _changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    _changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    _changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _DenominatorIDChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler DenominatorIDChanging {
                add {
                    this._DenominatorIDChanging += value;
                    _changingDelegateTable["DenominatorID"] = this._DenominatorIDChanging;
                }
                remove {
                    this._DenominatorIDChanging -= value;
                    _changingDelegateTable["DenominatorID"] = this._DenominatorIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _DenominatorIDChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler DenominatorIDChanged {
                add {
                    this._DenominatorIDChanged += value;
                    _changedDelegateTable["DenominatorID"] = this._DenominatorIDChanged;
                }
                remove {
                    this._DenominatorIDChanged -= value;
                    _changedDelegateTable["DenominatorID"] = this._DenominatorIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _ReplicateIDChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler ReplicateIDChanging {
                add {
                    this._ReplicateIDChanging += value;
                    _changingDelegateTable["ReplicateID"] = this._ReplicateIDChanging;
                }
                remove {
                    this._ReplicateIDChanging -= value;
                    _changingDelegateTable["ReplicateID"] = this._ReplicateIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _ReplicateIDChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler ReplicateIDChanged {
                add {
                    this._ReplicateIDChanged += value;
                    _changedDelegateTable["ReplicateID"] = this._ReplicateIDChanged;
                }
                remove {
                    this._ReplicateIDChanged -= value;
                    _changedDelegateTable["ReplicateID"] = this._ReplicateIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CPSChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler CPSChanging {
                add {
                    this._CPSChanging += value;
                    _changingDelegateTable["CPS"] = this._CPSChanging;
                }
                remove {
                    this._CPSChanging -= value;
                    _changingDelegateTable["CPS"] = this._CPSChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CPSChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler CPSChanged {
                add {
                    this._CPSChanged += value;
                    _changedDelegateTable["CPS"] = this._CPSChanged;
                }
                remove {
                    this._CPSChanged -= value;
                    _changedDelegateTable["CPS"] = this._CPSChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler DetectorModeChanging {
                add {
                    this._DetectorModeChanging += value;
                    _changingDelegateTable["DetectorMode"] = this._DetectorModeChanging;
                }
                remove {
                    this._DetectorModeChanging -= value;
                    _changingDelegateTable["DetectorMode"] = this._DetectorModeChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler DetectorModeChanged {
                add {
                    this._DetectorModeChanged += value;
                    _changedDelegateTable["DetectorMode"] = this._DetectorModeChanged;
                }
                remove {
                    this._DetectorModeChanged -= value;
                    _changedDelegateTable["DetectorMode"] = this._DetectorModeChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _RatioChanging;
            
            public event global::System.Data.DataColumnChangeEventHandler RatioChanging {
                add {
                    this._RatioChanging += value;
                    _changingDelegateTable["Ratio"] = this._RatioChanging;
                }
                remove {
                    this._RatioChanging -= value;
                    _changingDelegateTable["Ratio"] = this._RatioChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _RatioChanged;
            
            public event global::System.Data.DataColumnChangeEventHandler RatioChanged {
                add {
                    this._RatioChanged += value;
                    _changedDelegateTable["Ratio"] = this._RatioChanged;
                }
                remove {
                    this._RatioChanged -= value;
                    _changedDelegateTable["Ratio"] = this._RatioChanged;
                }
            }
            
            private void BeginInit()
            {
                base.BeginInit();
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanging(e);
                if (ColumnEventsDisabled == true) return;
                if (_changingDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    var d = _changingDelegateTable[e.Column.ColumnName];
                    if (d != null)
                    {
                        d(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanged(e);
                if (ColumnEventsDisabled == true) return;
                if (_changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    var d = _changedDelegateTable[e.Column.ColumnName];
                    if (d != null)
                    {
                        d(this, e);
                    }
                }
            }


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
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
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
            public global::System.Data.DataColumn DetectorModeColumn {
                get {
                    return this.columnDetectorMode;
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
        }
    }
}

#pragma warning restore 1591
