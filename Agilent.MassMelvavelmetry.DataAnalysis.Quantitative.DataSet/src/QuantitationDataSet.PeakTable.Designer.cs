#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the Peak table that the other pieces use and no piece declares.
        ///</summary>
        public partial class PeakDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            public event global::System.Data.DataColumnChangeEventHandler RejectChanged {
                add {
                    this._RejectChanged += value;
                    this._changedDelegateTable["Reject"] = this._RejectChanged;
                }
                remove {
                    this._RejectChanged -= value;
                    this._changedDelegateTable["Reject"] = this._RejectChanged;
                }
            }

            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                global::System.Data.DataColumnChangeEventHandler handler;
                if (this._changingDelegateTable.TryGetValue(e.Column.ColumnName, out handler) && (handler != null)) {
                    handler(this, e);
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                global::System.Data.DataColumnChangeEventHandler handler;
                if (this._changedDelegateTable.TryGetValue(e.Column.ColumnName, out handler) && (handler != null)) {
                    handler(this, e);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakDataTable() {
                this.TableName = "Peak";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakDataTable(global::System.Data.DataTable table) {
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
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccuracyColumn {
                get {
                    return this.columnAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionResponseColumn {
                get {
                    return this.columnAreaCorrectionResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineDrawColumn {
                get {
                    return this.columnBaselineDraw;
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
            public global::System.Data.DataColumn CalculatedConcentrationColumn {
                get {
                    return this.columnCalculatedConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinalConcentrationColumn {
                get {
                    return this.columnFinalConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupNumberColumn {
                get {
                    return this.columnGroupNumber;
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
            public global::System.Data.DataColumn ISTDConcentrationRatioColumn {
                get {
                    return this.columnISTDConcentrationRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseRatioColumn {
                get {
                    return this.columnISTDResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnMatrixSpikePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentDeviationColumn {
                get {
                    return this.columnMatrixSpikePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierAccuracyColumn {
                get {
                    return this.columnOutlierAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBelowLimitOfDetectionColumn {
                get {
                    return this.columnOutlierBelowLimitOfDetection;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBelowLimitOfQuantitationColumn {
                get {
                    return this.columnOutlierBelowLimitOfQuantitation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBlankConcentrationOutsideLimitColumn {
                get {
                    return this.columnOutlierBlankConcentrationOutsideLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierOutOfCalibrationRangeColumn {
                get {
                    return this.columnOutlierOutOfCalibrationRange;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierISTDResponseColumn {
                get {
                    return this.columnOutlierISTDResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutOfLimitsColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutsidePercentDeviationColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutsidePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnOutlierMatrixSpikePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCOutOfLimitsColumn {
                get {
                    return this.columnOutlierQCOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCOutsideRSDColumn {
                get {
                    return this.columnOutlierQCOutsideRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierRelativeRetentionTimeColumn {
                get {
                    return this.columnOutlierRelativeRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierRetentionTimeColumn {
                get {
                    return this.columnOutlierRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSampleAmountOutOfLimitsColumn {
                get {
                    return this.columnOutlierSampleAmountOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSignalToNoiseRatioBelowLimitColumn {
                get {
                    return this.columnOutlierSignalToNoiseRatioBelowLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSurrogateOutOfLimitsColumn {
                get {
                    return this.columnOutlierSurrogateOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSurrogatePercentRecoveryColumn {
                get {
                    return this.columnOutlierSurrogatePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QValueComputedColumn {
                get {
                    return this.columnQValueComputed;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QValueSortColumn {
                get {
                    return this.columnQValueSort;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeRetentionTimeColumn {
                get {
                    return this.columnRelativeRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResponseRatioColumn {
                get {
                    return this.columnResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeDifferenceColumn {
                get {
                    return this.columnRetentionTimeDifference;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeDifferenceKeyColumn {
                get {
                    return this.columnRetentionTimeDifferenceKey;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedGroupRetentionTimeColumn {
                get {
                    return this.columnSelectedGroupRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedTargetRetentionTimeColumn {
                get {
                    return this.columnSelectedTargetRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SignalToNoiseRatioColumn {
                get {
                    return this.columnSignalToNoiseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogatePercentRecoveryColumn {
                get {
                    return this.columnSurrogatePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetResponseColumn {
                get {
                    return this.columnTargetResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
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
            public global::System.Data.DataColumn IDResultColumn {
                get {
                    return this.columnIDResult;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MassBiasCorrectedCountOrCPSColumn {
                get {
                    return this.columnMassBiasCorrectedCountOrCPS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RawCountOrCPSColumn {
                get {
                    return this.columnRawCountOrCPS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RejectColumn {
                get {
                    return this.columnReject;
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
            public PeakRow this[int index] {
                get {
                    return ((PeakRow)(this.Rows[index]));
                }
            }

            public event PeakRowChangeEventHandler PeakRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._PeakRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._PeakRowChanging -= value;
                }
            }

            public event PeakRowChangeEventHandler PeakRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._PeakRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._PeakRowChanged -= value;
                }
            }

            public event PeakRowChangeEventHandler PeakRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._PeakRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._PeakRowDeleting -= value;
                }
            }

            public event PeakRowChangeEventHandler PeakRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._PeakRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._PeakRowDeleted -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPeakRow(PeakRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow FindByBatchIDSampleIDCompoundIDPeakID(short BatchID, short SampleID, short CompoundID, short PeakID) {
                return ((PeakRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            PeakID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PeakDataTable cln = ((PeakDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnAccuracy = base.Columns["Accuracy"];
                this.columnArea = base.Columns["Area"];
                this.columnAreaCorrectionResponse = base.Columns["AreaCorrectionResponse"];
                this.columnBaselineDraw = base.Columns["BaselineDraw"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnCalculatedConcentration = base.Columns["CalculatedConcentration"];
                this.columnFinalConcentration = base.Columns["FinalConcentration"];
                this.columnGroupNumber = base.Columns["GroupNumber"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnISTDConcentrationRatio = base.Columns["ISTDConcentrationRatio"];
                this.columnISTDResponseRatio = base.Columns["ISTDResponseRatio"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnMatrixSpikePercentRecovery = base.Columns["MatrixSpikePercentRecovery"];
                this.columnMatrixSpikePercentDeviation = base.Columns["MatrixSpikePercentDeviation"];
                this.columnOutlierAccuracy = base.Columns["OutlierAccuracy"];
                this.columnOutlierBelowLimitOfDetection = base.Columns["OutlierBelowLimitOfDetection"];
                this.columnOutlierBelowLimitOfQuantitation = base.Columns["OutlierBelowLimitOfQuantitation"];
                this.columnOutlierBlankConcentrationOutsideLimit = base.Columns["OutlierBlankConcentrationOutsideLimit"];
                this.columnOutlierOutOfCalibrationRange = base.Columns["OutlierOutOfCalibrationRange"];
                this.columnOutlierIntegrationQualityMetric = base.Columns["OutlierIntegrationQualityMetric"];
                this.columnOutlierISTDResponse = base.Columns["OutlierISTDResponse"];
                this.columnOutlierMatrixSpikeOutOfLimits = base.Columns["OutlierMatrixSpikeOutOfLimits"];
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = base.Columns["OutlierMatrixSpikeOutsidePercentDeviation"];
                this.columnOutlierMatrixSpikePercentRecovery = base.Columns["OutlierMatrixSpikePercentRecovery"];
                this.columnOutlierQCOutOfLimits = base.Columns["OutlierQCOutOfLimits"];
                this.columnOutlierQCOutsideRSD = base.Columns["OutlierQCOutsideRSD"];
                this.columnOutlierRelativeRetentionTime = base.Columns["OutlierRelativeRetentionTime"];
                this.columnOutlierRetentionTime = base.Columns["OutlierRetentionTime"];
                this.columnOutlierSampleAmountOutOfLimits = base.Columns["OutlierSampleAmountOutOfLimits"];
                this.columnOutlierSignalToNoiseRatioBelowLimit = base.Columns["OutlierSignalToNoiseRatioBelowLimit"];
                this.columnOutlierSurrogateOutOfLimits = base.Columns["OutlierSurrogateOutOfLimits"];
                this.columnOutlierSurrogatePercentRecovery = base.Columns["OutlierSurrogatePercentRecovery"];
                this.columnQValueComputed = base.Columns["QValueComputed"];
                this.columnQValueSort = base.Columns["QValueSort"];
                this.columnRelativeRetentionTime = base.Columns["RelativeRetentionTime"];
                this.columnResponseRatio = base.Columns["ResponseRatio"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnRetentionTimeDifference = base.Columns["RetentionTimeDifference"];
                this.columnRetentionTimeDifferenceKey = base.Columns["RetentionTimeDifferenceKey"];
                this.columnSelectedGroupRetentionTime = base.Columns["SelectedGroupRetentionTime"];
                this.columnSelectedTargetRetentionTime = base.Columns["SelectedTargetRetentionTime"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnSurrogatePercentRecovery = base.Columns["SurrogatePercentRecovery"];
                this.columnTargetResponse = base.Columns["TargetResponse"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
                this.columnWidth = base.Columns["Width"];
                this.columnCPS = base.Columns["CPS"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnIDResult = base.Columns["IDResult"];
                this.columnMassBiasCorrectedCountOrCPS = base.Columns["MassBiasCorrectedCountOrCPS"];
                this.columnRawCountOrCPS = base.Columns["RawCountOrCPS"];
                this.columnReject = base.Columns["Reject"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnAccuracy = new global::System.Data.DataColumn("Accuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccuracy);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnAreaCorrectionResponse = new global::System.Data.DataColumn("AreaCorrectionResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionResponse);
                this.columnBaselineDraw = new global::System.Data.DataColumn("BaselineDraw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineDraw);
                this.columnBaselineEnd = new global::System.Data.DataColumn("BaselineEnd", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEnd);
                this.columnBaselineStandardDeviation = new global::System.Data.DataColumn("BaselineStandardDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStandardDeviation);
                this.columnBaselineStart = new global::System.Data.DataColumn("BaselineStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStart);
                this.columnCalculatedConcentration = new global::System.Data.DataColumn("CalculatedConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalculatedConcentration);
                this.columnFinalConcentration = new global::System.Data.DataColumn("FinalConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinalConcentration);
                this.columnGroupNumber = new global::System.Data.DataColumn("GroupNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupNumber);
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
                this.columnISTDConcentrationRatio = new global::System.Data.DataColumn("ISTDConcentrationRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConcentrationRatio);
                this.columnISTDResponseRatio = new global::System.Data.DataColumn("ISTDResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseRatio);
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnMatrixSpikePercentRecovery = new global::System.Data.DataColumn("MatrixSpikePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentRecovery);
                this.columnMatrixSpikePercentDeviation = new global::System.Data.DataColumn("MatrixSpikePercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentDeviation);
                this.columnOutlierAccuracy = new global::System.Data.DataColumn("OutlierAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAccuracy);
                this.columnOutlierBelowLimitOfDetection = new global::System.Data.DataColumn("OutlierBelowLimitOfDetection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfDetection);
                this.columnOutlierBelowLimitOfQuantitation = new global::System.Data.DataColumn("OutlierBelowLimitOfQuantitation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfQuantitation);
                this.columnOutlierBlankConcentrationOutsideLimit = new global::System.Data.DataColumn("OutlierBlankConcentrationOutsideLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBlankConcentrationOutsideLimit);
                this.columnOutlierOutOfCalibrationRange = new global::System.Data.DataColumn("OutlierOutOfCalibrationRange", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierOutOfCalibrationRange);
                this.columnOutlierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierIntegrationQualityMetric);
                this.columnOutlierISTDResponse = new global::System.Data.DataColumn("OutlierISTDResponse", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDResponse);
                this.columnOutlierMatrixSpikeOutOfLimits = new global::System.Data.DataColumn("OutlierMatrixSpikeOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutOfLimits);
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = new global::System.Data.DataColumn("OutlierMatrixSpikeOutsidePercentDeviation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutsidePercentDeviation);
                this.columnOutlierMatrixSpikePercentRecovery = new global::System.Data.DataColumn("OutlierMatrixSpikePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikePercentRecovery);
                this.columnOutlierQCOutOfLimits = new global::System.Data.DataColumn("OutlierQCOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutOfLimits);
                this.columnOutlierQCOutsideRSD = new global::System.Data.DataColumn("OutlierQCOutsideRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutsideRSD);
                this.columnOutlierRelativeRetentionTime = new global::System.Data.DataColumn("OutlierRelativeRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRelativeRetentionTime);
                this.columnOutlierRetentionTime = new global::System.Data.DataColumn("OutlierRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRetentionTime);
                this.columnOutlierSampleAmountOutOfLimits = new global::System.Data.DataColumn("OutlierSampleAmountOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSampleAmountOutOfLimits);
                this.columnOutlierSignalToNoiseRatioBelowLimit = new global::System.Data.DataColumn("OutlierSignalToNoiseRatioBelowLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSignalToNoiseRatioBelowLimit);
                this.columnOutlierSurrogateOutOfLimits = new global::System.Data.DataColumn("OutlierSurrogateOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogateOutOfLimits);
                this.columnOutlierSurrogatePercentRecovery = new global::System.Data.DataColumn("OutlierSurrogatePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogatePercentRecovery);
                this.columnQValueComputed = new global::System.Data.DataColumn("QValueComputed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueComputed);
                this.columnQValueSort = new global::System.Data.DataColumn("QValueSort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueSort);
                this.columnRelativeRetentionTime = new global::System.Data.DataColumn("RelativeRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeRetentionTime);
                this.columnResponseRatio = new global::System.Data.DataColumn("ResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseRatio);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnRetentionTimeDifference = new global::System.Data.DataColumn("RetentionTimeDifference", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifference);
                this.columnRetentionTimeDifferenceKey = new global::System.Data.DataColumn("RetentionTimeDifferenceKey", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifferenceKey);
                this.columnSelectedGroupRetentionTime = new global::System.Data.DataColumn("SelectedGroupRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedGroupRetentionTime);
                this.columnSelectedTargetRetentionTime = new global::System.Data.DataColumn("SelectedTargetRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedTargetRetentionTime);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnSurrogatePercentRecovery = new global::System.Data.DataColumn("SurrogatePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogatePercentRecovery);
                this.columnTargetResponse = new global::System.Data.DataColumn("TargetResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetResponse);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.columnCPS = new global::System.Data.DataColumn("CPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPS);
                this.columnDetectorMode = new global::System.Data.DataColumn("DetectorMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnIDResult = new global::System.Data.DataColumn("IDResult", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDResult);
                this.columnMassBiasCorrectedCountOrCPS = new global::System.Data.DataColumn("MassBiasCorrectedCountOrCPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassBiasCorrectedCountOrCPS);
                this.columnRawCountOrCPS = new global::System.Data.DataColumn("RawCountOrCPS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRawCountOrCPS);
                this.columnReject = new global::System.Data.DataColumn("Reject", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReject);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
                this.columnManuallyIntegrated.DefaultValue = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow NewPeakRow() {
                return ((PeakRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PeakRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._PeakRowChanging != null)) {
                    this._PeakRowChanging(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this._PeakRowChanged != null)) {
                    this._PeakRowChanged(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._PeakRowDeleting != null)) {
                    this._PeakRowDeleting(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._PeakRowDeleted != null)) {
                    this._PeakRowDeleted(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePeakRow(PeakRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591

