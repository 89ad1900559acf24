#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the Calibration table that the other pieces use and no piece declares.
        ///</summary>
        public partial class CalibrationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private CalibrationRowChangeEventHandler _CalibrationRowChanging;
            private CalibrationRowChangeEventHandler _CalibrationRowChanged;
            private CalibrationRowChangeEventHandler _CalibrationRowDeleting;
            private CalibrationRowChangeEventHandler _CalibrationRowDeleted;
            private global::System.Data.DataColumn columnBatchID;
            private global::System.Data.DataColumn columnSampleID;
            private global::System.Data.DataColumn columnCompoundID;
            private global::System.Data.DataColumn columnLevelID;
            private global::System.Data.DataColumn columnAutoRejectDone;
            private global::System.Data.DataColumn columnCalibrationID;
            private global::System.Data.DataColumn columnCalculatedConc;
            private global::System.Data.DataColumn columnCalibrationSTDPathName;
            private global::System.Data.DataColumn columnCalibrationType;
            private global::System.Data.DataColumn columnDetectorMode;
            private global::System.Data.DataColumn columnLevelAverageCounter;
            private global::System.Data.DataColumn columnLevelConcentration;
            private global::System.Data.DataColumn columnLevelEnable;
            private global::System.Data.DataColumn columnLevelName;
            private global::System.Data.DataColumn columnLevelNameForDisplay;
            private global::System.Data.DataColumn columnLevelResponse;
            private global::System.Data.DataColumn columnLevelResponseFactor;
            private global::System.Data.DataColumn columnMasterCalParam;
            private global::System.Data.DataColumn columnLevelRSD;
            private global::System.Data.DataColumn columnSeqMasterCalParam;

            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanged {
                add {
                    this._LevelConcentrationChanged += value;
                    this._changedDelegateTable["LevelConcentration"] = this._LevelConcentrationChanged;
                }
                remove {
                    this._LevelConcentrationChanged -= value;
                    this._changedDelegateTable["LevelConcentration"] = this._LevelConcentrationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelEnableChanged {
                add {
                    this._LevelEnableChanged += value;
                    this._changedDelegateTable["LevelEnable"] = this._LevelEnableChanged;
                }
                remove {
                    this._LevelEnableChanged -= value;
                    this._changedDelegateTable["LevelEnable"] = this._LevelEnableChanged;
                }
            }
            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanged;
            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanging;

            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanging {
                add { this._LevelConcentrationChanging += value; this._changingDelegateTable["LevelConcentration"] = this._LevelConcentrationChanging; }
                remove { this._LevelConcentrationChanging -= value; this._changingDelegateTable["LevelConcentration"] = this._LevelConcentrationChanging; }
            }
            private global::System.Data.DataColumnChangeEventHandler _LevelEnableChanged;
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;
            private bool m_columnEventsDisabled;

            public bool ColumnEventsDisabled {
                get {
                    return this.m_columnEventsDisabled;
                }
                set {
                    this.m_columnEventsDisabled = value;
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
        }
    }
}

#pragma warning restore 1591

