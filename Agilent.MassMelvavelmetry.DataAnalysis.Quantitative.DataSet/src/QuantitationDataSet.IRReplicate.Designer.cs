#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the IRReplicate table that the other pieces use and no piece declares.
        ///</summary>
        public partial class IRReplicateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            public event IRReplicateRowChangeEventHandler IRReplicateRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIRReplicateRow(IRReplicateRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRReplicateRow FindByBatchIDSampleIDCompoundIDDenominatorIDReplicateID(short BatchID, short SampleID, short CompoundID, short DenominatorID, short ReplicateID) {
                return ((IRReplicateRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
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
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnDenominatorID = base.Columns["DenominatorID"];
                this.columnReplicateID = base.Columns["ReplicateID"];
                this.columnCPS = base.Columns["CPS"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnRatio = base.Columns["Ratio"];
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
                this.columnReplicateID = new global::System.Data.DataColumn("ReplicateID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplicateID);
                this.columnCPS = new global::System.Data.DataColumn("CPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPS);
                this.columnDetectorMode = new global::System.Data.DataColumn("DetectorMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnRatio = new global::System.Data.DataColumn("Ratio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("IRReplicateKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnDenominatorID,
                                this.columnReplicateID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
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
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IRReplicateRowChanging != null)) {
                    this.IRReplicateRowChanging(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IRReplicateRowChanged != null)) {
                    this.IRReplicateRowChanged(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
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
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IRReplicateRowDeleted != null)) {
                    this.IRReplicateRowDeleted(this, new IRReplicateRowChangeEvent(((IRReplicateRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRReplicateRow(IRReplicateRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///The typed accessors of the IRReplicate row that no piece declares.
        ///</summary>
        public partial class IRReplicateRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CPS {
                get {
                    try {
                        return ((double)(this[this.tableIRReplicate.CPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPS\' in table \'IRReplicate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRReplicate.CPSColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tableIRReplicate.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'IRReplicate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRReplicate.DetectorModeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Ratio {
                get {
                    try {
                        return ((double)(this[this.tableIRReplicate.RatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ratio\' in table \'IRReplicate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRReplicate.RatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPSNull() {
                return this.IsNull(this.tableIRReplicate.CPSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSNull() {
                this[this.tableIRReplicate.CPSColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tableIRReplicate.DetectorModeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tableIRReplicate.DetectorModeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRatioNull() {
                return this.IsNull(this.tableIRReplicate.RatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatioNull() {
                this[this.tableIRReplicate.RatioColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

