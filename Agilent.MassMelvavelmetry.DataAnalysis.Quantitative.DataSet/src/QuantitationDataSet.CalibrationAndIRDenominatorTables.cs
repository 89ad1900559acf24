/*
 * Defines two strongly typed tables nested in QuantitationDataSet: a calibration table of twenty
 * typed columns keyed by four short IDs, and an IR denominator table whose per-column change
 * events are tracked by column name. A new calibration table is built by the public constructor,
 * which wraps InitClass in BeginInit/EndInit to create its columns and key constraint. The
 * serialization constructor and Clone instead rebind the cached column fields by name through
 * InitVars. Row events flow through the DataTable overrides, which run the base handling first and
 * then raise typed events carrying the cast row. Column events are routed through dictionaries
 * that map a column name to that column's current combined handler, and the event accessors keep
 * those dictionaries up to date.
 */
#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CalibrationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Runs the base notification first, so ordinary ColumnChanged subscribers always hear
            /// about the change. Only the per-column dispatch after it is skipped when
            /// ColumnEventsDisabled is true. The handler is looked up by the changed column's name,
            /// so a change to LevelResponse invokes whatever delegate is stored under the key
            /// "LevelResponse".
            /// </summary>
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanged(e);

                if ( ColumnEventsDisabled )
                    return;

                // Columns with no subscribed handler have no entry, and checking first avoids the
                // KeyNotFoundException the dictionary indexer would throw.
                if(this._changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    global::System.Data.DataColumnChangeEventHandler handler1 = this._changedDelegateTable[e.Column.ColumnName];
                    // An entry can still hold null after its last handler is removed, because
                    // removing the only delegate from a combination yields null and the accessors
                    // write that null back.
                    if (handler1 != null)
                    {
                        handler1(this, e);
                    }
                }
            }

            /// <summary>
            /// BeginInit and EndInit bracket InitClass, so the table is treated as being
            /// initialized while all columns and the key constraint are added as one batch.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationDataTable() {
                this.TableName = "Calibration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings from an existing table without creating or binding any
            /// columns. CaseSensitive, Locale and Namespace are set only when the source table
            /// differs from its own DataSet, so values that simply follow the DataSet are left to
            /// keep following it. The source table must belong to a DataSet, or reading
            /// table.DataSet throws a NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture names through ToString rather than by
                // reference.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base constructor restores the columns from the serialized data. Calling
            /// InitClass here would add a second column of each name and throw, so InitVars only
            /// points the cached fields at the restored columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected CalibrationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property returns the cached DataColumn set by InitClass or InitVars. It
            /// is null if InitVars ran against a Columns collection lacking that exact name.
            /// </summary>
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
            public global::System.Data.DataColumn LevelIDColumn {
                get {
                    return this.columnLevelID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoRejectDoneColumn {
                get {
                    return this.columnAutoRejectDone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationIDColumn {
                get {
                    return this.columnCalibrationID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalculatedConcColumn {
                get {
                    return this.columnCalculatedConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationSTDPathNameColumn {
                get {
                    return this.columnCalibrationSTDPathName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationTypeColumn {
                get {
                    return this.columnCalibrationType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DetectorModeColumn {
                get {
                    return this.columnDetectorMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelAverageCounterColumn {
                get {
                    return this.columnLevelAverageCounter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelConcentrationColumn {
                get {
                    return this.columnLevelConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelEnableColumn {
                get {
                    return this.columnLevelEnable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelNameColumn {
                get {
                    return this.columnLevelName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelNameForDisplayColumn {
                get {
                    return this.columnLevelNameForDisplay;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelResponseColumn {
                get {
                    return this.columnLevelResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelResponseFactorColumn {
                get {
                    return this.columnLevelResponseFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MasterCalParamColumn {
                get {
                    return this.columnMasterCalParam;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelRSDColumn {
                get {
                    return this.columnLevelRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeqMasterCalParamColumn {
                get {
                    return this.columnSeqMasterCalParam;
                }
            }
            
            /// <summary>
            /// Mirrors Rows.Count, including rows marked Deleted but not yet accepted.
            /// Browsable(false) keeps it out of property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds because NewRowFromBuilder makes every row of this table a
            /// CalibrationRow. An index outside 0 to Count-1 throws from the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow this[int index] {
                get {
                    return ((CalibrationRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Synchronized accessors lock on the table instance, so concurrent subscribe and
            /// unsubscribe calls on this event are serialized. OnRowChanging reads the backing
            /// field to raise it.
            /// </summary>
            public event CalibrationRowChangeEventHandler CalibrationRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._CalibrationRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._CalibrationRowChanging -= value;
                }
            }

            /// <summary>
            /// Raised by OnRowChanged after the base notification, with the same DataRowAction the
            /// base event reported.
            /// </summary>
            public event CalibrationRowChangeEventHandler CalibrationRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._CalibrationRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._CalibrationRowChanged -= value;
                }
            }
            
            /// <summary>
            /// Raised by OnRowDeleting while the row's current values can still be read.
            /// </summary>
            public event CalibrationRowChangeEventHandler CalibrationRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._CalibrationRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._CalibrationRowDeleting -= value;
                }
            }

            /// <summary>
            /// Raised by OnRowDeleted once the row is already in the Deleted state.
            /// </summary>
            public event CalibrationRowChangeEventHandler CalibrationRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._CalibrationRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._CalibrationRowDeleted -= value;
                }
            }
            
            /// <summary>
            /// The row must come from this table's NewCalibrationRow or NewRow; a row owned by
            /// another table is rejected by Rows.Add. A duplicate
            /// BatchID/SampleID/CompoundID/LevelID combination fails the CalibrationKey constraint.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCalibrationRow(CalibrationRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are assigned by position through ItemArray, so the argument order must match
            /// the column order in InitClass exactly. For example, element 0 is BatchID, element 12
            /// is LevelEnable and element 19 is SeqMasterCalParam. Adding or reordering a column
            /// means changing InitClass, this array and the parameter list together. The
            /// LevelEnable default of true does not apply here, because the argument always
            /// overwrites it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow AddCalibrationRow(short BatchID, short SampleID, short CompoundID, short LevelID, bool AutoRejectDone, short CalibrationID, double CalculatedConc, string CalibrationSTDPathName, string CalibrationType, string DetectorMode, double LevelAverageCounter, double LevelConcentration, bool LevelEnable, string LevelName, string LevelNameForDisplay, double LevelResponse, double LevelResponseFactor, string MasterCalParam, double LevelRSD, string SeqMasterCalParam) {
                CalibrationRow rowCalibrationRow = ((CalibrationRow)(this.NewRow()));
                rowCalibrationRow.ItemArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        LevelID,
                        AutoRejectDone,
                        CalibrationID,
                        CalculatedConc,
                        CalibrationSTDPathName,
                        CalibrationType,
                        DetectorMode,
                        LevelAverageCounter,
                        LevelConcentration,
                        LevelEnable,
                        LevelName,
                        LevelNameForDisplay,
                        LevelResponse,
                        LevelResponseFactor,
                        MasterCalParam,
                        LevelRSD,
                        SeqMasterCalParam};
                // Adding the row checks the key constraint and raises RowChanging and RowChanged
                // with the Add action, so the typed events fire from inside this call.
                this.Rows.Add(rowCalibrationRow);
                return rowCalibrationRow;
            }
            
            /// <summary>
            /// Works because the CalibrationKey constraint marks the four ID columns as the primary
            /// key, in the order BatchID, SampleID, CompoundID, LevelID. The values must be passed
            /// in that same order. For example, IDs (1, 2, 3, 4) return the row holding exactly
            /// those four values, or null when no row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow FindByBatchIDSampleIDCompoundIDLevelID(short BatchID, short SampleID, short CompoundID, short LevelID) {
                return ((CalibrationRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            LevelID})));
            }
            
            /// <summary>
            /// Enumerates the underlying Rows collection, so items come back as objects and must be
            /// cast to CalibrationRow. Adding or removing rows during enumeration invalidates the
            /// enumerator.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone copies only the schema, not the rows. InitVars then rebinds every
            /// cached column field by name, so the fields refer to columns held by the clone's own
            /// Columns collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CalibrationDataTable cln = ((CalibrationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets base-class operations that create a new table, such as Clone, produce a
            /// CalibrationDataTable instead of a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CalibrationDataTable();
            }
            
            /// <summary>
            /// Binds each cached field to the existing column of the same exact name, and creates
            /// nothing. It must run whenever the Columns collection was filled some other way than
            /// InitClass, as in the serialization constructor and Clone. A missing name leaves its
            /// field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnLevelID = base.Columns["LevelID"];
                this.columnAutoRejectDone = base.Columns["AutoRejectDone"];
                this.columnCalibrationID = base.Columns["CalibrationID"];
                this.columnCalculatedConc = base.Columns["CalculatedConc"];
                this.columnCalibrationSTDPathName = base.Columns["CalibrationSTDPathName"];
                this.columnCalibrationType = base.Columns["CalibrationType"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnLevelAverageCounter = base.Columns["LevelAverageCounter"];
                this.columnLevelConcentration = base.Columns["LevelConcentration"];
                this.columnLevelEnable = base.Columns["LevelEnable"];
                this.columnLevelName = base.Columns["LevelName"];
                this.columnLevelNameForDisplay = base.Columns["LevelNameForDisplay"];
                this.columnLevelResponse = base.Columns["LevelResponse"];
                this.columnLevelResponseFactor = base.Columns["LevelResponseFactor"];
                this.columnMasterCalParam = base.Columns["MasterCalParam"];
                this.columnLevelRSD = base.Columns["LevelRSD"];
                this.columnSeqMasterCalParam = base.Columns["SeqMasterCalParam"];
            }
            
            /// <summary>
            /// Creates the twenty columns in a fixed order, and that order defines the ItemArray
            /// positions AddCalibrationRow relies on. MappingType.Element makes each column
            /// serialize as a child XML element of the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnLevelID = new global::System.Data.DataColumn("LevelID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelID);
                this.columnAutoRejectDone = new global::System.Data.DataColumn("AutoRejectDone", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoRejectDone);
                this.columnCalibrationID = new global::System.Data.DataColumn("CalibrationID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationID);
                this.columnCalculatedConc = new global::System.Data.DataColumn("CalculatedConc", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalculatedConc);
                this.columnCalibrationSTDPathName = new global::System.Data.DataColumn("CalibrationSTDPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationSTDPathName);
                this.columnCalibrationType = new global::System.Data.DataColumn("CalibrationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationType);
                this.columnDetectorMode = new global::System.Data.DataColumn("DetectorMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnLevelAverageCounter = new global::System.Data.DataColumn("LevelAverageCounter", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelAverageCounter);
                this.columnLevelConcentration = new global::System.Data.DataColumn("LevelConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelConcentration);
                this.columnLevelEnable = new global::System.Data.DataColumn("LevelEnable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelEnable);
                this.columnLevelName = new global::System.Data.DataColumn("LevelName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelName);
                this.columnLevelNameForDisplay = new global::System.Data.DataColumn("LevelNameForDisplay", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelNameForDisplay);
                this.columnLevelResponse = new global::System.Data.DataColumn("LevelResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponse);
                this.columnLevelResponseFactor = new global::System.Data.DataColumn("LevelResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponseFactor);
                this.columnMasterCalParam = new global::System.Data.DataColumn("MasterCalParam", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterCalParam);
                this.columnLevelRSD = new global::System.Data.DataColumn("LevelRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelRSD);
                this.columnSeqMasterCalParam = new global::System.Data.DataColumn("SeqMasterCalParam", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeqMasterCalParam);
                // Passing true makes this constraint the table's primary key. That key is what
                // both Rows.Find and the uniqueness check use. Two rows may share three of the
                // four IDs, but not all four.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CalibrationKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnLevelID}, true));
                // The four key columns reject DBNull, so every row needs all four IDs before it
                // can be added. The other columns accept DBNull and start empty on a new row.
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnLevelID.AllowDBNull = false;
                // Rows from NewCalibrationRow start with LevelEnable true unless the caller sets
                // it otherwise.
                this.columnLevelEnable.DefaultValue = true;
            }
            
            /// <summary>
            /// Returns a detached row with column defaults applied. It is not part of the table
            /// until it is passed to AddCalibrationRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow NewCalibrationRow() {
                return ((CalibrationRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow calls this override, so every row the table creates is a CalibrationRow. That
            /// is what makes the casts in the indexer and the event overrides valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CalibrationRow(builder);
            }
            
            /// <summary>
            /// Reports CalibrationRow as the row type, matching what NewRowFromBuilder creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CalibrationRow);
            }
            
            /// <summary>
            /// Subscribers of the plain RowChanged event run before typed CalibrationRowChanged
            /// subscribers. Each typed call wraps the cast row and the original DataRowAction in a
            /// new CalibrationRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this._CalibrationRowChanged != null)) {
                    this._CalibrationRowChanged(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the change is committed. An exception thrown by a typed handler
            /// propagates out of the add or edit that triggered it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._CalibrationRowChanging != null)) {
                    this._CalibrationRowChanging(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// By the time this runs, the row is in the Deleted state. Handlers reading its values
            /// must ask for the Original version, or the read throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._CalibrationRowDeleted != null)) {
                    this._CalibrationRowDeleted(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The row is not yet marked Deleted here, so handlers can still read its current
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._CalibrationRowDeleting != null)) {
                    this._CalibrationRowDeleting(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once. Unlike marking a row
            /// Deleted, it leaves no pending deletion for later change tracking.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCalibrationRow(CalibrationRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type for this table when it is serialized by schema-aware XML
            /// serializers. The complete QuantitationDataSet schema is added to the given schema
            /// set, from a fresh data set created on every call. The returned complex type itself
            /// only wraps that schema and a diffgram.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // The first wildcard allows any number of elements in the XML Schema namespace,
                // from zero up to unbounded, so an inline schema may precede the data.
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                // The second wildcard requires at least one diffgram element, which holds the row
                // data and row states.
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // The fixed namespace attribute comes from the data set's Namespace, so it tracks
                // whatever namespace the data set declares.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                // The fixed tableTypeName attribute names the typed table class this schema
                // represents.
                attribute2.FixedValue = "CalibrationDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class IRDenominatorDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Maps an exact, case-sensitive column name to the combined Changing handler for that
            /// column. Each Changing accessor overwrites its own entry after every add or remove.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            /// <summary>
            /// Maps an exact column name to the combined Changed handler for that column. An entry
            /// keeps its key with a null value once its last handler is removed, so readers must
            /// check for null as well as for the key.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            /// <summary>
            /// A plain field-backed flag that defaults to false. In the calibration table, the
            /// same-named flag makes OnColumnChanged return before its per-column dispatch.
            /// </summary>
            private bool m_columnEventsDisabled;
            public bool ColumnEventsDisabled { get { return m_columnEventsDisabled; } set { m_columnEventsDisabled = value; } }
            
            /// <summary>
            /// Each column has a Changing and Changed delegate pair. Every accessor updates the
            /// field and then copies the resulting combination into the matching dictionary, so the
            /// field and the dictionary entry stay equal.
            /// </summary>
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _DenominatorIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _DenominatorIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AbundanceChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AbundanceChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CPSChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CPSChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CPSRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CPSRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _DetectorModeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MBCCChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MBCCChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RatioRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RatioRSDChanged;
            
            /// <summary>
            /// Cached column references, which let the column properties skip name lookups. They
            /// are meaningful only once they are bound to the table's actual columns.
            /// </summary>
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnDenominatorID;
            
            private global::System.Data.DataColumn columnAbundance;
            
            private global::System.Data.DataColumn columnCPS;
            
            private global::System.Data.DataColumn columnCPSRSD;
            
            private global::System.Data.DataColumn columnDetectorMode;
            
            private global::System.Data.DataColumn columnMBCC;
            
            private global::System.Data.DataColumn columnMZ;
            
            private global::System.Data.DataColumn columnRatio;
            
            private global::System.Data.DataColumn columnRatioRSD;
            
            /// <summary>
            /// Backing fields for the typed row events. They are null until a first handler
            /// subscribes.
            /// </summary>
            private IRDenominatorRowChangeEventHandler _IRDenominatorRowChanging;
            
            private IRDenominatorRowChangeEventHandler _IRDenominatorRowChanged;
            
            private IRDenominatorRowChangeEventHandler _IRDenominatorRowDeleting;
            
            private IRDenominatorRowChangeEventHandler _IRDenominatorRowDeleted;
            
            /// <summary>
            /// Adding combines the new handler into the field, then stores the whole combination
            /// under "BatchID", replacing the previous entry. For example, adding h1 and then h2
            /// leaves h1+h2 in the entry, and removing h1 leaves h2. Removing h2 as well leaves the
            /// key mapped to null.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }
            
            /// <summary>
            /// Mirrors the Changed combination under "BatchID" in the changed table. Removing a
            /// handler that was never added leaves the combination unchanged, but the entry is
            /// still rewritten.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;;
                }
                remove {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }
            
            /// <summary>
            /// The key must match the column name "SampleID" exactly, because the dictionaries use
            /// the default case-sensitive string comparer.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;;
                }
                remove {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }
            
            /// <summary>
            /// Keeps the "SampleID" entry of the changed table equal to the field after every add
            /// or remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;;
                }
                remove {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }
            
            /// <summary>
            /// Stores the combined CompoundID Changing handlers under "CompoundID", replacing any
            /// earlier entry.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }
            
            /// <summary>
            /// After the last CompoundID Changed handler is removed, the "CompoundID" key remains
            /// with a null value.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }
            
            /// <summary>
            /// The DenominatorID Changing combination is keyed by "DenominatorID". Renaming that
            /// column would need this key string changed as well.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DenominatorIDChanging {
                add {
                    this._DenominatorIDChanging += value;
                    this._changingDelegateTable["DenominatorID"] = this._DenominatorIDChanging;;
                }
                remove {
                    this._DenominatorIDChanging -= value;
                    this._changingDelegateTable["DenominatorID"] = this._DenominatorIDChanging;
                }
            }
            
            /// <summary>
            /// Writes the DenominatorID Changed combination back under its column name after each
            /// add or remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DenominatorIDChanged {
                add {
                    this._DenominatorIDChanged += value;
                    this._changedDelegateTable["DenominatorID"] = this._DenominatorIDChanged;;
                }
                remove {
                    this._DenominatorIDChanged -= value;
                    this._changedDelegateTable["DenominatorID"] = this._DenominatorIDChanged;
                }
            }
            
            /// <summary>
            /// Abundance Changing handlers are kept both in the field and under the "Abundance"
            /// key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AbundanceChanging {
                add {
                    this._AbundanceChanging += value;
                    this._changingDelegateTable["Abundance"] = this._AbundanceChanging;;
                }
                remove {
                    this._AbundanceChanging -= value;
                    this._changingDelegateTable["Abundance"] = this._AbundanceChanging;
                }
            }
            
            /// <summary>
            /// The changed table's "Abundance" entry always holds the same delegate as the
            /// Abundance Changed field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AbundanceChanged {
                add {
                    this._AbundanceChanged += value;
                    this._changedDelegateTable["Abundance"] = this._AbundanceChanged;;
                }
                remove {
                    this._AbundanceChanged -= value;
                    this._changedDelegateTable["Abundance"] = this._AbundanceChanged;
                }
            }
            
            /// <summary>
            /// Stores CPS Changing handlers under "CPS", written with the same casing as the column
            /// name.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CPSChanging {
                add {
                    this._CPSChanging += value;
                    this._changingDelegateTable["CPS"] = this._CPSChanging;;
                }
                remove {
                    this._CPSChanging -= value;
                    this._changingDelegateTable["CPS"] = this._CPSChanging;
                }
            }
            
            /// <summary>
            /// Adding the same handler twice puts it in the combination twice, so it runs twice per
            /// change until it is removed twice.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CPSChanged {
                add {
                    this._CPSChanged += value;
                    this._changedDelegateTable["CPS"] = this._CPSChanged;;
                }
                remove {
                    this._CPSChanged -= value;
                    this._changedDelegateTable["CPS"] = this._CPSChanged;
                }
            }
            
            /// <summary>
            /// The key "CPSRSD" is separate from "CPS", so handlers on one column never run for the
            /// other.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CPSRSDChanging {
                add {
                    this._CPSRSDChanging += value;
                    this._changingDelegateTable["CPSRSD"] = this._CPSRSDChanging;;
                }
                remove {
                    this._CPSRSDChanging -= value;
                    this._changingDelegateTable["CPSRSD"] = this._CPSRSDChanging;
                }
            }
            
            /// <summary>
            /// Mirrors CPSRSD Changed handlers into the changed table under "CPSRSD".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CPSRSDChanged {
                add {
                    this._CPSRSDChanged += value;
                    this._changedDelegateTable["CPSRSD"] = this._CPSRSDChanged;;
                }
                remove {
                    this._CPSRSDChanged -= value;
                    this._changedDelegateTable["CPSRSD"] = this._CPSRSDChanged;
                }
            }
            
            /// <summary>
            /// DetectorMode Changing handlers are keyed by "DetectorMode". The same column name
            /// appears in the calibration table, but each table keeps its own dictionaries.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DetectorModeChanging {
                add {
                    this._DetectorModeChanging += value;
                    this._changingDelegateTable["DetectorMode"] = this._DetectorModeChanging;;
                }
                remove {
                    this._DetectorModeChanging -= value;
                    this._changingDelegateTable["DetectorMode"] = this._DetectorModeChanging;
                }
            }
            
            /// <summary>
            /// Keeps the changed table's "DetectorMode" entry equal to the current combination of
            /// Changed handlers.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DetectorModeChanged {
                add {
                    this._DetectorModeChanged += value;
                    this._changedDelegateTable["DetectorMode"] = this._DetectorModeChanged;;
                }
                remove {
                    this._DetectorModeChanged -= value;
                    this._changedDelegateTable["DetectorMode"] = this._DetectorModeChanged;
                }
            }
            
            /// <summary>
            /// MBCC Changing handlers are stored under the exact key "MBCC".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MBCCChanging {
                add {
                    this._MBCCChanging += value;
                    this._changingDelegateTable["MBCC"] = this._MBCCChanging;;
                }
                remove {
                    this._MBCCChanging -= value;
                    this._changingDelegateTable["MBCC"] = this._MBCCChanging;
                }
            }
            
            /// <summary>
            /// The "MBCC" entry of the changed table is replaced on every add and remove, never
            /// merged.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MBCCChanged {
                add {
                    this._MBCCChanged += value;
                    this._changedDelegateTable["MBCC"] = this._MBCCChanged;;
                }
                remove {
                    this._MBCCChanged -= value;
                    this._changedDelegateTable["MBCC"] = this._MBCCChanged;
                }
            }
            
            /// <summary>
            /// Stores the MZ Changing combination under "MZ", overwriting any previous value.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging += value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;;
                }
                remove {
                    this._MZChanging -= value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
            }
            
            /// <summary>
            /// MZ Changed handlers are copied into the changed table under "MZ" after each
            /// subscription change.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;;
                }
                remove {
                    this._MZChanged -= value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }
            
            /// <summary>
            /// Ratio Changing handlers are keyed by "Ratio", which is distinct from "RatioRSD"
            /// because keys are compared exactly.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler RatioChanging {
                add {
                    this._RatioChanging += value;
                    this._changingDelegateTable["Ratio"] = this._RatioChanging;;
                }
                remove {
                    this._RatioChanging -= value;
                    this._changingDelegateTable["Ratio"] = this._RatioChanging;
                }
            }
            
            /// <summary>
            /// Keeps the "Ratio" entry of the changed table in step with the field. After the last
            /// removal it holds null while the key remains.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler RatioChanged {
                add {
                    this._RatioChanged += value;
                    this._changedDelegateTable["Ratio"] = this._RatioChanged;;
                }
                remove {
                    this._RatioChanged -= value;
                    this._changedDelegateTable["Ratio"] = this._RatioChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591
