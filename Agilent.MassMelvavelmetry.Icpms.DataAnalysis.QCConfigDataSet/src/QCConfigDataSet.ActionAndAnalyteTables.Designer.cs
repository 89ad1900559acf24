namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QCConfigDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ActionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();

            /// <summary>
            ///Gets or sets a value indicating whether column events are disabled.
            ///</summary>
            public bool ColumnEventsDisabled
            {
                get
                {
                    return m_columnEventsDisabled;
                }
                set
                {
                    m_columnEventsDisabled = value;
                }
            }
            
            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _GroupIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _GroupIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _QCSampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _QCSampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _ActionIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _ActionIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _TitleChanging;

            private global::System.Data.DataColumnChangeEventHandler _TitleChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedActionChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedActionChanged;

            private global::System.Data.DataColumnChangeEventHandler _NumberAllowedChanging;

            private global::System.Data.DataColumnChangeEventHandler _NumberAllowedChanged;

            private global::System.Data.DataColumn columnGroupID;

            private global::System.Data.DataColumn columnQCSampleID;

            private global::System.Data.DataColumn columnActionID;

            private global::System.Data.DataColumn columnTitle;

            private global::System.Data.DataColumn columnSelectedAction;

            private global::System.Data.DataColumn columnNumberAllowed;

            public event ActionRowChangeEventHandler ActionRowChanging;

            public event ActionRowChangeEventHandler ActionRowChanged;

            public event ActionRowChangeEventHandler ActionRowDeleting;

            public event ActionRowChangeEventHandler ActionRowDeleted;

            public event global::System.Data.DataColumnChangeEventHandler GroupIDChanging
            {
                add
                {
                    this._GroupIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._GroupIDChanging, value)));
                    this._changingDelegateTable["GroupID"] = this._GroupIDChanging;
                }
                remove
                {
                    this._GroupIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._GroupIDChanging, value)));
                    this._changingDelegateTable["GroupID"] = this._GroupIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GroupIDChanged
            {
                add
                {
                    this._GroupIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._GroupIDChanged, value)));
                    this._changedDelegateTable["GroupID"] = this._GroupIDChanged;
                }
                remove
                {
                    this._GroupIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._GroupIDChanged, value)));
                    this._changedDelegateTable["GroupID"] = this._GroupIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCSampleIDChanging
            {
                add
                {
                    this._QCSampleIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QCSampleIDChanging, value)));
                    this._changingDelegateTable["QCSampleID"] = this._QCSampleIDChanging;
                }
                remove
                {
                    this._QCSampleIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QCSampleIDChanging, value)));
                    this._changingDelegateTable["QCSampleID"] = this._QCSampleIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCSampleIDChanged
            {
                add
                {
                    this._QCSampleIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QCSampleIDChanged, value)));
                    this._changedDelegateTable["QCSampleID"] = this._QCSampleIDChanged;
                }
                remove
                {
                    this._QCSampleIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QCSampleIDChanged, value)));
                    this._changedDelegateTable["QCSampleID"] = this._QCSampleIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ActionIDChanging
            {
                add
                {
                    this._ActionIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ActionIDChanging, value)));
                    this._changingDelegateTable["ActionID"] = this._ActionIDChanging;
                }
                remove
                {
                    this._ActionIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ActionIDChanging, value)));
                    this._changingDelegateTable["ActionID"] = this._ActionIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ActionIDChanged
            {
                add
                {
                    this._ActionIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ActionIDChanged, value)));
                    this._changedDelegateTable["ActionID"] = this._ActionIDChanged;
                }
                remove
                {
                    this._ActionIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ActionIDChanged, value)));
                    this._changedDelegateTable["ActionID"] = this._ActionIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TitleChanging
            {
                add
                {
                    this._TitleChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TitleChanging, value)));
                    this._changingDelegateTable["Title"] = this._TitleChanging;
                }
                remove
                {
                    this._TitleChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TitleChanging, value)));
                    this._changingDelegateTable["Title"] = this._TitleChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TitleChanged
            {
                add
                {
                    this._TitleChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TitleChanged, value)));
                    this._changedDelegateTable["Title"] = this._TitleChanged;
                }
                remove
                {
                    this._TitleChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TitleChanged, value)));
                    this._changedDelegateTable["Title"] = this._TitleChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SelectedActionChanging
            {
                add
                {
                    this._SelectedActionChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedActionChanging, value)));
                    this._changingDelegateTable["SelectedAction"] = this._SelectedActionChanging;
                }
                remove
                {
                    this._SelectedActionChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedActionChanging, value)));
                    this._changingDelegateTable["SelectedAction"] = this._SelectedActionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SelectedActionChanged
            {
                add
                {
                    this._SelectedActionChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedActionChanged, value)));
                    this._changedDelegateTable["SelectedAction"] = this._SelectedActionChanged;
                }
                remove
                {
                    this._SelectedActionChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedActionChanged, value)));
                    this._changedDelegateTable["SelectedAction"] = this._SelectedActionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NumberAllowedChanging
            {
                add
                {
                    this._NumberAllowedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NumberAllowedChanging, value)));
                    this._changingDelegateTable["NumberAllowed"] = this._NumberAllowedChanging;
                }
                remove
                {
                    this._NumberAllowedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NumberAllowedChanging, value)));
                    this._changingDelegateTable["NumberAllowed"] = this._NumberAllowedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NumberAllowedChanged
            {
                add
                {
                    this._NumberAllowedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NumberAllowedChanged, value)));
                    this._changedDelegateTable["NumberAllowed"] = this._NumberAllowedChanged;
                }
                remove
                {
                    this._NumberAllowedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NumberAllowedChanged, value)));
                    this._changedDelegateTable["NumberAllowed"] = this._NumberAllowedChanged;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn GroupIDColumn {
                get {
                    return this.columnGroupID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn QCSampleIDColumn {
                get {
                    return this.columnQCSampleID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn ActionIDColumn {
                get {
                    return this.columnActionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn TitleColumn {
                get {
                    return this.columnTitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SelectedActionColumn {
                get {
                    return this.columnSelectedAction;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn NumberAllowedColumn {
                get {
                    return this.columnNumberAllowed;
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
            public ActionRow this[int index] {
                get {
                    return ((ActionRow)(this.Rows[index]));
                }
            }

            private void BeginInit() {
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                base.BeginInit();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true))
                {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    global::System.Data.DataColumnChangeEventHandler ccevent = this._changingDelegateTable[e.Column.ColumnName];
                    if ((ccevent != null))
                    {
                        ccevent(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true))
                {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    global::System.Data.DataColumnChangeEventHandler ccevent = this._changedDelegateTable[e.Column.ColumnName];
                    if ((ccevent != null))
                    {
                        ccevent(this, e);
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionDataTable() {
                this.TableName = "Action";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActionDataTable(global::System.Data.DataTable table) {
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
            protected ActionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddActionRow(ActionRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRow AddActionRow(short GroupID, short QCSampleID, short ActionID, string Title, string SelectedAction, short NumberAllowed) {
                ActionRow rowActionRow = ((ActionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        GroupID,
                        QCSampleID,
                        ActionID,
                        Title,
                        SelectedAction,
                        NumberAllowed};
                rowActionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowActionRow);
                return rowActionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRow FindByGroupIDQCSampleIDActionID(short GroupID, short QCSampleID, short ActionID) {
                return ((ActionRow)(this.Rows.Find(new object[] {
                            GroupID,
                            QCSampleID,
                            ActionID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ActionDataTable cln = ((ActionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ActionDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGroupID = base.Columns["GroupID"];
                this.columnQCSampleID = base.Columns["QCSampleID"];
                this.columnActionID = base.Columns["ActionID"];
                this.columnTitle = base.Columns["Title"];
                this.columnSelectedAction = base.Columns["SelectedAction"];
                this.columnNumberAllowed = base.Columns["NumberAllowed"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGroupID = new global::System.Data.DataColumn("GroupID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.columnQCSampleID = new global::System.Data.DataColumn("QCSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCSampleID);
                this.columnActionID = new global::System.Data.DataColumn("ActionID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActionID);
                this.columnTitle = new global::System.Data.DataColumn("Title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnSelectedAction = new global::System.Data.DataColumn("SelectedAction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedAction);
                this.columnNumberAllowed = new global::System.Data.DataColumn("NumberAllowed", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberAllowed);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("ActionKey", new global::System.Data.DataColumn[] {
                                this.columnGroupID,
                                this.columnQCSampleID,
                                this.columnActionID}, true));
                this.columnGroupID.AllowDBNull = false;
                this.columnQCSampleID.AllowDBNull = false;
                this.columnActionID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRow NewActionRow() {
                return ((ActionRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ActionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ActionRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ActionRowChanged != null)) {
                    this.ActionRowChanged(this, new ActionRowChangeEvent(((ActionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ActionRowChanging != null)) {
                    this.ActionRowChanging(this, new ActionRowChangeEvent(((ActionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ActionRowDeleted != null)) {
                    this.ActionRowDeleted(this, new ActionRowChangeEvent(((ActionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ActionRowDeleting != null)) {
                    this.ActionRowDeleting(this, new ActionRowChangeEvent(((ActionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveActionRow(ActionRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AnalyteDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow FindByGroupIDQCSampleIDAnalyteID(short GroupID, short QCSampleID, short AnalyteID) {
                return ((AnalyteRow)(this.Rows.Find(new object[] {
                            GroupID,
                            QCSampleID,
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
                this.columnGroupID = base.Columns["GroupID"];
                this.columnQCSampleID = base.Columns["QCSampleID"];
                this.columnAnalyteID = base.Columns["AnalyteID"];
                this.columnMZ = base.Columns["MZ"];
                this.columnTuneStep = base.Columns["TuneStep"];
                this.columnName = base.Columns["Name"];
                this.columnQCCheck = base.Columns["QCCheck"];
                this.columnReport = base.Columns["Report"];
                this.columnFilterLowerErrorLimit = base.Columns["FilterLowerErrorLimit"];
                this.columnFilterUpperErrorLimit = base.Columns["FilterUpperErrorLimit"];
                this.columnMainLowerError1Limit = base.Columns["MainLowerError1Limit"];
                this.columnMainUpperError1Limit = base.Columns["MainUpperError1Limit"];
                this.columnMainLowerError2Limit = base.Columns["MainLowerError2Limit"];
                this.columnMainUpperError2Limit = base.Columns["MainUpperError2Limit"];
                this.columnSpikeAmount = base.Columns["SpikeAmount"];
                this.columnFilterLowerExpectedValue = base.Columns["FilterLowerExpectedValue"];
                this.columnFilterUpperExpectedValue = base.Columns["FilterUpperExpectedValue"];
                this.columnMainLowerExpectedValue = base.Columns["MainLowerExpectedValue"];
                this.columnMainUpperExpectedValue = base.Columns["MainUpperExpectedValue"];
                this.columnRSDCheckMinCPS = base.Columns["RSDCheckMinCPS"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGroupID = new global::System.Data.DataColumn("GroupID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.columnQCSampleID = new global::System.Data.DataColumn("QCSampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCSampleID);
                this.columnAnalyteID = new global::System.Data.DataColumn("AnalyteID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyteID);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnTuneStep = new global::System.Data.DataColumn("TuneStep", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTuneStep);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnQCCheck = new global::System.Data.DataColumn("QCCheck", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCCheck);
                this.columnReport = new global::System.Data.DataColumn("Report", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReport);
                this.columnFilterLowerErrorLimit = new global::System.Data.DataColumn("FilterLowerErrorLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterLowerErrorLimit);
                this.columnFilterUpperErrorLimit = new global::System.Data.DataColumn("FilterUpperErrorLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterUpperErrorLimit);
                this.columnMainLowerError1Limit = new global::System.Data.DataColumn("MainLowerError1Limit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainLowerError1Limit);
                this.columnMainUpperError1Limit = new global::System.Data.DataColumn("MainUpperError1Limit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainUpperError1Limit);
                this.columnMainLowerError2Limit = new global::System.Data.DataColumn("MainLowerError2Limit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainLowerError2Limit);
                this.columnMainUpperError2Limit = new global::System.Data.DataColumn("MainUpperError2Limit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainUpperError2Limit);
                this.columnSpikeAmount = new global::System.Data.DataColumn("SpikeAmount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpikeAmount);
                this.columnFilterLowerExpectedValue = new global::System.Data.DataColumn("FilterLowerExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterLowerExpectedValue);
                this.columnFilterUpperExpectedValue = new global::System.Data.DataColumn("FilterUpperExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilterUpperExpectedValue);
                this.columnMainLowerExpectedValue = new global::System.Data.DataColumn("MainLowerExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainLowerExpectedValue);
                this.columnMainUpperExpectedValue = new global::System.Data.DataColumn("MainUpperExpectedValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainUpperExpectedValue);
                this.columnRSDCheckMinCPS = new global::System.Data.DataColumn("RSDCheckMinCPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSDCheckMinCPS);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AnalyteKey", new global::System.Data.DataColumn[] {
                                this.columnGroupID,
                                this.columnQCSampleID,
                                this.columnAnalyteID}, true));
                this.columnGroupID.AllowDBNull = false;
                this.columnQCSampleID.AllowDBNull = false;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QCConfigDataSet ds = new QCConfigDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny anySchema = new global::System.Xml.Schema.XmlSchemaAny();
                anySchema.Namespace = "http://www.w3.org/2001/XMLSchema";
                anySchema.MinOccurs = new decimal(0);
                anySchema.MaxOccurs = decimal.MaxValue;
                anySchema.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anySchema);
                global::System.Xml.Schema.XmlSchemaAny anyDiffgram = new global::System.Xml.Schema.XmlSchemaAny();
                anyDiffgram.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                anyDiffgram.MinOccurs = new decimal(1);
                anyDiffgram.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anyDiffgram);
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = ds.Namespace;
                type.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute tableTypeAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                tableTypeAttribute.Name = "tableTypeName";
                tableTypeAttribute.FixedValue = "AnalyteDataTable";
                type.Attributes.Add(tableTypeAttribute);
                type.Particle = sequence;
                return type;
            }
        }
    }
}

#pragma warning restore 1591
