#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The PeakQualifier table: one row per qualifier peak, keyed by BatchID, SampleID,
        ///CompoundID, QualifierID and PeakID.
        ///</summary>
        public partial class PeakQualifierDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnBatchID;
            private global::System.Data.DataColumn columnSampleID;
            private global::System.Data.DataColumn columnCompoundID;
            private global::System.Data.DataColumn columnQualifierID;
            private global::System.Data.DataColumn columnPeakID;
            private global::System.Data.DataColumn columnArea;
            private global::System.Data.DataColumn columnBaselineEnd;
            private global::System.Data.DataColumn columnBaselineStandardDeviation;
            private global::System.Data.DataColumn columnBaselineStart;
            private global::System.Data.DataColumn columnHeight;
            private global::System.Data.DataColumn columnIntegrationEndTime;
            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;
            private global::System.Data.DataColumn columnIntegrationQualityMetric;
            private global::System.Data.DataColumn columnIntegrationStartTime;
            private global::System.Data.DataColumn columnManuallyIntegrated;
            private global::System.Data.DataColumn columnOutlierQualifierIntegrationQualityMetric;
            private global::System.Data.DataColumn columnOutlierQualifierOutOfLimits;
            private global::System.Data.DataColumn columnQualifierResponseRatio;
            private global::System.Data.DataColumn columnQualifierResponse;
            private global::System.Data.DataColumn columnRetentionTime;
            private global::System.Data.DataColumn columnSignalToNoiseRatio;
            private global::System.Data.DataColumn columnUserCustomCalculation;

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
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineEndColumn {
                get {
                    return this.columnBaselineEnd;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineStandardDeviationColumn {
                get {
                    return this.columnBaselineStandardDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineStartColumn {
                get {
                    return this.columnBaselineStart;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationEndTimeColumn {
                get {
                    return this.columnIntegrationEndTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationMetricQualityFlagsColumn {
                get {
                    return this.columnIntegrationMetricQualityFlags;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationQualityMetricColumn {
                get {
                    return this.columnIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationStartTimeColumn {
                get {
                    return this.columnIntegrationStartTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQualifierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierQualifierIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQualifierOutOfLimitsColumn {
                get {
                    return this.columnOutlierQualifierOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierResponseRatioColumn {
                get {
                    return this.columnQualifierResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierResponseColumn {
                get {
                    return this.columnQualifierResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SignalToNoiseRatioColumn {
                get {
                    return this.columnSignalToNoiseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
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
            public PeakQualifierRow FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(short BatchID, short SampleID, short CompoundID, short QualifierID, short PeakID) {
                return ((PeakQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            QualifierID,
                            PeakID})));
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
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnArea = base.Columns["Area"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnOutlierQualifierIntegrationQualityMetric = base.Columns["OutlierQualifierIntegrationQualityMetric"];
                this.columnOutlierQualifierOutOfLimits = base.Columns["OutlierQualifierOutOfLimits"];
                this.columnQualifierResponseRatio = base.Columns["QualifierResponseRatio"];
                this.columnQualifierResponse = base.Columns["QualifierResponse"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnBaselineEnd = new global::System.Data.DataColumn("BaselineEnd", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEnd);
                this.columnBaselineStandardDeviation = new global::System.Data.DataColumn("BaselineStandardDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStandardDeviation);
                this.columnBaselineStart = new global::System.Data.DataColumn("BaselineStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStart);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnIntegrationEndTime = new global::System.Data.DataColumn("IntegrationEndTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime);
                this.columnIntegrationMetricQualityFlags = new global::System.Data.DataColumn("IntegrationMetricQualityFlags", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationMetricQualityFlags);
                this.columnIntegrationQualityMetric = new global::System.Data.DataColumn("IntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationQualityMetric);
                this.columnIntegrationStartTime = new global::System.Data.DataColumn("IntegrationStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime);
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnOutlierQualifierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierQualifierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierIntegrationQualityMetric);
                this.columnOutlierQualifierOutOfLimits = new global::System.Data.DataColumn("OutlierQualifierOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierOutOfLimits);
                this.columnQualifierResponseRatio = new global::System.Data.DataColumn("QualifierResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponseRatio);
                this.columnQualifierResponse = new global::System.Data.DataColumn("QualifierResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponse);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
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
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PeakQualifierRowChanging != null)) {
                    this.PeakQualifierRowChanging(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PeakQualifierRowChanged != null)) {
                    this.PeakQualifierRowChanged(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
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
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PeakQualifierRowDeleted != null)) {
                    this.PeakQualifierRowDeleted(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591

