namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet  {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PeakQualifierRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationEndTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTimeNull() {
                this[this.tablePeakQualifier.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationMetricQualityFlagsNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationMetricQualityFlagsNull() {
                this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationStartTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTimeNull() {
                this[this.tablePeakQualifier.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegratedNull() {
                return this.IsNull(this.tablePeakQualifier.ManuallyIntegratedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegratedNull() {
                this[this.tablePeakQualifier.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierOutOfLimitsNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierOutOfLimitsNull() {
                this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierResponseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierResponseRatioNull() {
                this[this.tablePeakQualifier.QualifierResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierResponseNull() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierResponseNull() {
                this[this.tablePeakQualifier.QualifierResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tablePeakQualifier.RetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tablePeakQualifier.RetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.SignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeakQualifier.UserCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeakQualifier.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CalibrationRow : global::System.Data.DataRow {
            
            private QuantitationDataSet.CalibrationDataTable tableCalibration;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCalibration = ((QuantitationDataSet.CalibrationDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableCalibration.BatchIDColumn]));
                }
                set {
                    this[this.tableCalibration.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableCalibration.SampleIDColumn]));
                }
                set {
                    this[this.tableCalibration.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableCalibration.CompoundIDColumn]));
                }
                set {
                    this[this.tableCalibration.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short LevelID {
                get {
                    return ((short)(this[this.tableCalibration.LevelIDColumn]));
                }
                set {
                    this[this.tableCalibration.LevelIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoRejectDone {
                get {
                    try {
                        return ((bool)(this[this.tableCalibration.AutoRejectDoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoRejectDone\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.AutoRejectDoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CalibrationID {
                get {
                    try {
                        return ((short)(this[this.tableCalibration.CalibrationIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationID\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CalculatedConc {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.CalculatedConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConc\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalculatedConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationSTDPathName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationSTDPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationSTDPathName\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationSTDPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationType {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationType\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.DetectorModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelAverageCounter {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelAverageCounterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelAverageCounter\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelAverageCounterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelConcentration {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelConcentration\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LevelEnable {
                get {
                    try {
                        return ((bool)(this[this.tableCalibration.LevelEnableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelEnable\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelEnableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelNameForDisplay {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelNameForDisplayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelNameForDisplay\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelNameForDisplayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelResponse {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponse\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponseFactor\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MasterCalParam {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.MasterCalParamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCalParam\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.MasterCalParamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelRSD {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelRSD\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SeqMasterCalParam {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.SeqMasterCalParamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SeqMasterCalParam\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.SeqMasterCalParamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuantitationDataSet.TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((QuantitationDataSet.TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Calibration"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Calibration"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoRejectDoneNull() {
                return this.IsNull(this.tableCalibration.AutoRejectDoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoRejectDoneNull() {
                this[this.tableCalibration.AutoRejectDoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationIDNull() {
                return this.IsNull(this.tableCalibration.CalibrationIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationIDNull() {
                this[this.tableCalibration.CalibrationIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculatedConcNull() {
                return this.IsNull(this.tableCalibration.CalculatedConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalculatedConcNull() {
                this[this.tableCalibration.CalculatedConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationSTDPathNameNull() {
                return this.IsNull(this.tableCalibration.CalibrationSTDPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationSTDPathNameNull() {
                this[this.tableCalibration.CalibrationSTDPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationTypeNull() {
                return this.IsNull(this.tableCalibration.CalibrationTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationTypeNull() {
                this[this.tableCalibration.CalibrationTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tableCalibration.DetectorModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tableCalibration.DetectorModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelAverageCounterNull() {
                return this.IsNull(this.tableCalibration.LevelAverageCounterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelAverageCounterNull() {
                this[this.tableCalibration.LevelAverageCounterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelConcentrationNull() {
                return this.IsNull(this.tableCalibration.LevelConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelConcentrationNull() {
                this[this.tableCalibration.LevelConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelEnableNull() {
                return this.IsNull(this.tableCalibration.LevelEnableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelEnableNull() {
                this[this.tableCalibration.LevelEnableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableCalibration.LevelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNameNull() {
                this[this.tableCalibration.LevelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNameForDisplayNull() {
                return this.IsNull(this.tableCalibration.LevelNameForDisplayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNameForDisplayNull() {
                this[this.tableCalibration.LevelNameForDisplayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelResponseNull() {
                return this.IsNull(this.tableCalibration.LevelResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelResponseNull() {
                this[this.tableCalibration.LevelResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelResponseFactorNull() {
                return this.IsNull(this.tableCalibration.LevelResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelResponseFactorNull() {
                this[this.tableCalibration.LevelResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMasterCalParamNull() {
                return this.IsNull(this.tableCalibration.MasterCalParamColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMasterCalParamNull() {
                this[this.tableCalibration.MasterCalParamColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelRSDNull() {
                return this.IsNull(this.tableCalibration.LevelRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelRSDNull() {
                this[this.tableCalibration.LevelRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeqMasterCalParamNull() {
                return this.IsNull(this.tableCalibration.SeqMasterCalParamColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeqMasterCalParamNull() {
                this[this.tableCalibration.SeqMasterCalParamColumn] = global::System.Convert.DBNull;
            }

            public bool IsLevelEnabled() { return (IsLevelEnableNull() == false && LevelEnable);}
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IRDenominatorRow : global::System.Data.DataRow {
            
            private QuantitationDataSet.IRDenominatorDataTable tableIRDenominator;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRDenominatorRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIRDenominator = ((QuantitationDataSet.IRDenominatorDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableIRDenominator.BatchIDColumn]));
                }
                set {
                    this[this.tableIRDenominator.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableIRDenominator.SampleIDColumn]));
                }
                set {
                    this[this.tableIRDenominator.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableIRDenominator.CompoundIDColumn]));
                }
                set {
                    this[this.tableIRDenominator.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DenominatorID {
                get {
                    return ((short)(this[this.tableIRDenominator.DenominatorIDColumn]));
                }
                set {
                    this[this.tableIRDenominator.DenominatorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Abundance {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.AbundanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Abundance\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.AbundanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CPS {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.CPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPS\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.CPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CPSRSD {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.CPSRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPSRSD\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.CPSRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tableIRDenominator.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.DetectorModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MBCC {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.MBCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MBCC\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.MBCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.MZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Ratio {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.RatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ratio\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.RatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RatioRSD {
                get {
                    try {
                        return ((double)(this[this.tableIRDenominator.RatioRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RatioRSD\' in table \'IRDenominator\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDenominator.RatioRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuantitationDataSet.TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((QuantitationDataSet.TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_IRDenominator"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_IRDenominator"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAbundanceNull() {
                return this.IsNull(this.tableIRDenominator.AbundanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAbundanceNull() {
                this[this.tableIRDenominator.AbundanceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPSNull() {
                return this.IsNull(this.tableIRDenominator.CPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSNull() {
                this[this.tableIRDenominator.CPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPSRSDNull() {
                return this.IsNull(this.tableIRDenominator.CPSRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSRSDNull() {
                this[this.tableIRDenominator.CPSRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tableIRDenominator.DetectorModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tableIRDenominator.DetectorModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMBCCNull() {
                return this.IsNull(this.tableIRDenominator.MBCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMBCCNull() {
                this[this.tableIRDenominator.MBCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableIRDenominator.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableIRDenominator.MZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRatioNull() {
                return this.IsNull(this.tableIRDenominator.RatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatioNull() {
                this[this.tableIRDenominator.RatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRatioRSDNull() {
                return this.IsNull(this.tableIRDenominator.RatioRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatioRSDNull() {
                this[this.tableIRDenominator.RatioRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuantitationDataSet.IRReplicateRow[] GetIRReplicateRows() {
                return ((QuantitationDataSet.IRReplicateRow[])(this.GetChildRows(this.Table.ChildRelations["FK_IRDenominator_IRReplicate"])));
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IRReplicateRow : global::System.Data.DataRow {
            
            private QuantitationDataSet.IRReplicateDataTable tableIRReplicate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRReplicateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIRReplicate = ((QuantitationDataSet.IRReplicateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableIRReplicate.BatchIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableIRReplicate.SampleIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableIRReplicate.CompoundIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DenominatorID {
                get {
                    return ((short)(this[this.tableIRReplicate.DenominatorIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.DenominatorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ReplicateID {
                get {
                    return ((short)(this[this.tableIRReplicate.ReplicateIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.ReplicateIDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
