#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The members of the TargetCompound table that the other pieces use and no piece declares.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            public event global::System.Data.DataColumnChangeEventHandler ISTDFlagChanged {
                add {
                    this._ISTDFlagChanged += value;
                    this._changedDelegateTable["ISTDFlag"] = this._ISTDFlagChanged;
                }
                remove {
                    this._ISTDFlagChanged -= value;
                    this._changedDelegateTable["ISTDFlag"] = this._ISTDFlagChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
                remove {
                    this._MZChanged -= value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TuneStepChanged {
                add {
                    this._TuneStepChanged += value;
                    this._changedDelegateTable["TuneStep"] = this._TuneStepChanged;
                }
                remove {
                    this._TuneStepChanged -= value;
                    this._changedDelegateTable["TuneStep"] = this._TuneStepChanged;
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
            public TargetCompoundDataTable() {
                this.TableName = "TargetCompound";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetCompoundDataTable(global::System.Data.DataTable table) {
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
            public global::System.Data.DataColumn AccuracyLimitMultiplierLOQColumn {
                get {
                    return this.columnAccuracyLimitMultiplierLOQ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccuracyMaximumPercentDeviationColumn {
                get {
                    return this.columnAccuracyMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionFactorColumn {
                get {
                    return this.columnAreaCorrectionFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionMZColumn {
                get {
                    return this.columnAreaCorrectionMZ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageRelativeRetentionTimeColumn {
                get {
                    return this.columnAverageRelativeRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageResponseFactorColumn {
                get {
                    return this.columnAverageResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BlankResponseOffsetColumn {
                get {
                    return this.columnBlankResponseOffset;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CASNumberColumn {
                get {
                    return this.columnCASNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollisionEnergyColumn {
                get {
                    return this.columnCollisionEnergy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundNameColumn {
                get {
                    return this.columnCompoundName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundTypeColumn {
                get {
                    return this.columnCompoundType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationUnitsColumn {
                get {
                    return this.columnConcentrationUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitColumn {
                get {
                    return this.columnCurveFit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitFormulaColumn {
                get {
                    return this.columnCurveFitFormula;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitLimitHighColumn {
                get {
                    return this.columnCurveFitLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitLimitLowColumn {
                get {
                    return this.columnCurveFitLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitMinimumR2Column {
                get {
                    return this.columnCurveFitMinimumR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitOriginColumn {
                get {
                    return this.columnCurveFitOrigin;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitR2Column {
                get {
                    return this.columnCurveFitR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitStatusColumn {
                get {
                    return this.columnCurveFitStatus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitWeightColumn {
                get {
                    return this.columnCurveFitWeight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DilutionHighestConcentrationColumn {
                get {
                    return this.columnDilutionHighestConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DilutionPatternColumn {
                get {
                    return this.columnDilutionPattern;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedConcentrationColumn {
                get {
                    return this.columnExpectedConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FragmentorVoltageColumn {
                get {
                    return this.columnFragmentorVoltage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakChromatogramColumn {
                get {
                    return this.columnGraphicPeakChromatogram;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakQualifiersColumn {
                get {
                    return this.columnGraphicPeakQualifiers;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakSpectrumColumn {
                get {
                    return this.columnGraphicPeakSpectrum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicTargetCompoundCalibrationColumn {
                get {
                    return this.columnGraphicTargetCompoundCalibration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationParametersColumn {
                get {
                    return this.columnIntegrationParameters;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegratorColumn {
                get {
                    return this.columnIntegrator;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IonPolarityColumn {
                get {
                    return this.columnIonPolarity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IonSourceColumn {
                get {
                    return this.columnIonSource;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDCompoundIDColumn {
                get {
                    return this.columnISTDCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDConcentrationColumn {
                get {
                    return this.columnISTDConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDFlagColumn {
                get {
                    return this.columnISTDFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseLimitHighColumn {
                get {
                    return this.columnISTDResponseLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseLimitLowColumn {
                get {
                    return this.columnISTDResponseLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LeftRetentionTimeDeltaColumn {
                get {
                    return this.columnLeftRetentionTimeDelta;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LimitOfDetectionColumn {
                get {
                    return this.columnLimitOfDetection;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LimitOfQuantitationColumn {
                get {
                    return this.columnLimitOfQuantitation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixAConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixAConcentrationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixAConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixAConcentrationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixBConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixBConcentrationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixBConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixBConcentrationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikeConcentrationColumn {
                get {
                    return this.columnMatrixSpikeConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMaximumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMinimumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikeMaximumPercentDeviationColumn {
                get {
                    return this.columnMatrixSpikeMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumBlankConcentrationColumn {
                get {
                    return this.columnMaximumBlankConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumNumberOfHitsColumn {
                get {
                    return this.columnMaximumNumberOfHits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumPercentResidualColumn {
                get {
                    return this.columnMaximumPercentResidual;
                }
            }
        }
        
        /// <summary>
        ///The typed accessors of the TargetCompound row that no piece declares.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {
            private TargetCompoundDataTable tableTargetCompound;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetCompoundRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetCompound = ((TargetCompoundDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetCompound.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetCompound.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableTargetCompound.CompoundIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AccuracyLimitMultiplierLOQ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyLimitMultiplierLOQ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AccuracyMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AreaCorrectionFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AreaCorrectionMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageRelativeRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageRelativeRetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BlankResponseOffset {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.BlankResponseOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BlankResponseOffset\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.BlankResponseOffsetColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CollisionEnergyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompoundName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompoundType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConcentrationUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ConcentrationUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ConcentrationUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitFormula {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitFormula\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitFormulaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitMinimumR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitMinimumR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitMinimumR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitOrigin {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitOriginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitOrigin\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitOriginColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitStatus\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitStatusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitWeight {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitWeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitWeight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitWeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DilutionHighestConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.DilutionHighestConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionHighestConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DilutionPattern {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.DilutionPatternColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionPattern\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DilutionPatternColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExpectedConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ExpectedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ExpectedConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FragmentorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FragmentorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FragmentorVoltageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicPeakChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.GraphicPeakChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakChromatogram\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegrationParametersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Integrator {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IntegratorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Integrator\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegratorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IonPolarity {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IonPolarityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IonPolarityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IonSource {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IonSourceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonSource\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IonSourceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISTDCompoundID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.ISTDCompoundIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDCompoundID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDCompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ISTDFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.ISTDFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDFlagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDResponseLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDResponseLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LeftRetentionTimeDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LeftRetentionTimeDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LimitOfDetection {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LimitOfDetectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LimitOfDetection\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LimitOfDetectionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LimitOfQuantitation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LimitOfQuantitationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LimitOfQuantitation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LimitOfQuantitationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixAConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixAConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixBConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixBConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikeConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikePercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMaximum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikePercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikeMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumBlankConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumBlankConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaximumNumberOfHits {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.MaximumNumberOfHitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumNumberOfHits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumPercentResidual {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumPercentResidualColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumPercentResidual\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumPercentResidualColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumAverageResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumAverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumSignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumSignalToNoiseRatio\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Multiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Multiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterLeft {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterRight {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MZExtractionWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MZExtractionWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZScanRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZScanRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZScanRangeLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZScanRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZScanRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZScanRangeHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double NeutralLossGain {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NeutralLossGainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NeutralLossGain\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NeutralLossGainColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NoiseAlgorithmType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.NoiseAlgorithmTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseAlgorithmType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double NoiseStandardDeviationMultiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseStandardDeviationMultiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierAverageResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMinimumCurveFitR2 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRelativeResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierResponseCheckBelowLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseCheckBelowLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakSelectionCriterion {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakSelectionCriterionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakSelectionCriterion\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakSelectionCriterionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PrimaryHitPeakID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.PrimaryHitPeakIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryHitPeakID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMaximumDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMaximumPercentRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumPercentRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumPercentRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QualifierFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.QualifierFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QualifierFlagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QualifierRatioMethod {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.QualifierRatioMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRatioMethod\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QualifierRatioMethodColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QuantitateByHeight {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.QuantitateByHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitateByHeight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitateByHeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitationMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReferenceMSPathName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ReferenceMSPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceMSPathName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ReferenceMSPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponseFactorMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeRetentionTimeMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeRetentionTimeMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ResponseCheckMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseCheckMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseCheckMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseCheckMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseFactorMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RetentionTimeDeltaUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDeltaUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTimeWindow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeWindowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RetentionTimeWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RightRetentionTimeDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RightRetentionTimeDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RightRetentionTimeDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RxUnlabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RxUnlabeledIsotopicDilution\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RyLabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RyLabeledIsotopicDilution\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleAmountLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleAmountLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ScanType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ScanTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ScanTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SelectedMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SignalType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SignalTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalTypeColumn] = value;
                }
            }

            public string SignalName { get { return (string)this["SignalName"]; } set { this["SignalName"] = value; } }
            public bool IsSignalNameNull() { return this.IsNull("SignalName"); }
            public int SignalInstance { get { return (int)this["SignalInstance"]; } set { this["SignalInstance"] = value; } }
            public bool IsSignalInstanceNull() { return this.IsNull("SignalInstance"); }
        }
    }
}

#pragma warning restore 1591

