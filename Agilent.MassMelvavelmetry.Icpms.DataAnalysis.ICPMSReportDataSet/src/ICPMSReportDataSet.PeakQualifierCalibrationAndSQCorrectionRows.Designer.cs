#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ReplicateOrPeakRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                return ((PeakQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Peak_PeakQualifier"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PeakQualifierRow : global::System.Data.DataRow {
            
            private PeakQualifierDataTable tablePeakQualifier;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePeakQualifier = ((PeakQualifierDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeakQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeakQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AnalyteID {
                get {
                    return ((short)(this[this.tablePeakQualifier.AnalyteIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.AnalyteIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeakQualifier.PeakIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.PeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    return ((short)(this[this.tablePeakQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.QualifierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationEndTime__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime__Chromatogram__\' in table \'PeakQualifier\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationEndTime__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationStartTime__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime__Chromatogram__\' in table \'PeakQualifier\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationStartTime__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated__Chromatogram__ {
                get {
                    try {
                        return ((bool)(this[this.tablePeakQualifier.ManuallyIntegrated__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated__Chromatogram__\' in table \'PeakQualifier\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.ManuallyIntegrated__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakArea__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.PeakArea__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakArea__Chromatogram__\' in table \'PeakQualifier\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.PeakArea__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakHeight__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.PeakHeight__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakHeight__Chromatogram__\' in table \'PeakQualifier\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.PeakHeight__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierResponseRatio__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseRatio__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatio__Chromatogram__\' in table \'PeakQuali" +
                                "fier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.QualifierResponseRatio__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.RetentionTime__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime__Chromatogram__\' in table \'PeakQualifier\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.RetentionTime__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReplicateOrPeakRow PeakRowParent {
                get {
                    return ((ReplicateOrPeakRow)(this.GetParentRow(this.Table.ParentRelations["FK_Peak_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Peak_PeakQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteQualifierRow TargetQualifierRowParent {
                get {
                    return ((AnalyteQualifierRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTime__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.IntegrationEndTime__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTime__Chromatogram__Null() {
                this[this.tablePeakQualifier.IntegrationEndTime__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTime__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.IntegrationStartTime__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTime__Chromatogram__Null() {
                this[this.tablePeakQualifier.IntegrationStartTime__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegrated__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.ManuallyIntegrated__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegrated__Chromatogram__Null() {
                this[this.tablePeakQualifier.ManuallyIntegrated__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakArea__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.PeakArea__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakArea__Chromatogram__Null() {
                this[this.tablePeakQualifier.PeakArea__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakHeight__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.PeakHeight__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakHeight__Chromatogram__Null() {
                this[this.tablePeakQualifier.PeakHeight__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierResponseRatio__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseRatio__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierResponseRatio__Chromatogram__Null() {
                this[this.tablePeakQualifier.QualifierResponseRatio__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTime__Chromatogram__Null() {
                return this.IsNull(this.tablePeakQualifier.RetentionTime__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTime__Chromatogram__Null() {
                this[this.tablePeakQualifier.RetentionTime__Chromatogram__Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CalibrationRow : global::System.Data.DataRow {
            
            private CalibrationDataTable tableCalibration;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCalibration = ((CalibrationDataTable)(this.Table));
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
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableCalibration.AnalyteIDColumn]));
                }
                set {
                    this[this.tableCalibration.AnalyteIDColumn] = value;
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
            public string CalibrationSTDFileName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationSTDFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationSTDFileName\' in table \'Calibration\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationSTDFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelCalculatedConc {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelCalculatedConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelCalculatedConc\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelCalculatedConcColumn] = value;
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
            public string LevelRSD {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelRSDColumn]));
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
            public string LevelCPSOrCount {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelCPSOrCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelCPSOrCount\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelCPSOrCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelDetMode {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelDetModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelDetMode\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelDetModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelNumber {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelNumber\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelRatio {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelRatio\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LevelReject {
                get {
                    try {
                        return ((bool)(this[this.tableCalibration.LevelRejectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelReject\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelRejectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow TargetCompoundRowParent {
                get {
                    return ((AnalyteRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Calibration"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Calibration"]);
                }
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
            public bool IsCalibrationSTDFileNameNull() {
                return this.IsNull(this.tableCalibration.CalibrationSTDFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationSTDFileNameNull() {
                this[this.tableCalibration.CalibrationSTDFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelCalculatedConcNull() {
                return this.IsNull(this.tableCalibration.LevelCalculatedConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelCalculatedConcNull() {
                this[this.tableCalibration.LevelCalculatedConcColumn] = global::System.Convert.DBNull;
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
            public bool IsLevelRSDNull() {
                return this.IsNull(this.tableCalibration.LevelRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelRSDNull() {
                this[this.tableCalibration.LevelRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelCPSOrCountNull() {
                return this.IsNull(this.tableCalibration.LevelCPSOrCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelCPSOrCountNull() {
                this[this.tableCalibration.LevelCPSOrCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelDetModeNull() {
                return this.IsNull(this.tableCalibration.LevelDetModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelDetModeNull() {
                this[this.tableCalibration.LevelDetModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNumberNull() {
                return this.IsNull(this.tableCalibration.LevelNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNumberNull() {
                this[this.tableCalibration.LevelNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelRatioNull() {
                return this.IsNull(this.tableCalibration.LevelRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelRatioNull() {
                this[this.tableCalibration.LevelRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelRejectNull() {
                return this.IsNull(this.tableCalibration.LevelRejectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelRejectNull() {
                this[this.tableCalibration.LevelRejectColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SQISTDCorrectionParametersRow : global::System.Data.DataRow {
            
            private SQISTDCorrectionParametersDataTable tableSQISTDCorrectionParameters;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SQISTDCorrectionParametersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSQISTDCorrectionParameters = ((SQISTDCorrectionParametersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableSQISTDCorrectionParameters.BatchIDColumn]));
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableSQISTDCorrectionParameters.SampleIDColumn]));
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CorrectionID {
                get {
                    return ((short)(this[this.tableSQISTDCorrectionParameters.CorrectionIDColumn]));
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.CorrectionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AtomicNumber {
                get {
                    try {
                        return ((short)(this[this.tableSQISTDCorrectionParameters.AtomicNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AtomicNumber\' in table \'SQISTDCorrectionParameters\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.AtomicNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Concentration {
                get {
                    try {
                        return ((double)(this[this.tableSQISTDCorrectionParameters.ConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Concentration\' in table \'SQISTDCorrectionParameters\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.ConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSymbol {
                get {
                    try {
                        return ((string)(this[this.tableSQISTDCorrectionParameters.ElementSymbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ElementSymbol\' in table \'SQISTDCorrectionParameters\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.ElementSymbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Unit {
                get {
                    try {
                        return ((string)(this[this.tableSQISTDCorrectionParameters.UnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Unit\' in table \'SQISTDCorrectionParameters\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQISTDCorrectionParameters.UnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow SampleRowParent {
                get {
                    return ((SampleRow)(this.GetParentRow(this.Table.ParentRelations["FK_Sample_SQISTDCorrectionParameters"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Sample_SQISTDCorrectionParameters"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAtomicNumberNull() {
                return this.IsNull(this.tableSQISTDCorrectionParameters.AtomicNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAtomicNumberNull() {
                this[this.tableSQISTDCorrectionParameters.AtomicNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationNull() {
                return this.IsNull(this.tableSQISTDCorrectionParameters.ConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationNull() {
                this[this.tableSQISTDCorrectionParameters.ConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSymbolNull() {
                return this.IsNull(this.tableSQISTDCorrectionParameters.ElementSymbolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetElementSymbolNull() {
                this[this.tableSQISTDCorrectionParameters.ElementSymbolColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnitNull() {
                return this.IsNull(this.tableSQISTDCorrectionParameters.UnitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnitNull() {
                this[this.tableSQISTDCorrectionParameters.UnitColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SQFactorCorrectionParametersRow : global::System.Data.DataRow {
            
            private SQFactorCorrectionParametersDataTable tableSQFactorCorrectionParameters;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SQFactorCorrectionParametersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSQFactorCorrectionParameters = ((SQFactorCorrectionParametersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableSQFactorCorrectionParameters.BatchIDColumn]));
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableSQFactorCorrectionParameters.SampleIDColumn]));
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CorrectionID {
                get {
                    return ((int)(this[this.tableSQFactorCorrectionParameters.CorrectionIDColumn]));
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.CorrectionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AtomicNumber {
                get {
                    try {
                        return ((short)(this[this.tableSQFactorCorrectionParameters.AtomicNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AtomicNumber\' in table \'SQFactorCorrectionParameters\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.AtomicNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Concentration {
                get {
                    try {
                        return ((double)(this[this.tableSQFactorCorrectionParameters.ConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Concentration\' in table \'SQFactorCorrectionParameters\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.ConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSymbol {
                get {
                    try {
                        return ((string)(this[this.tableSQFactorCorrectionParameters.ElementSymbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ElementSymbol\' in table \'SQFactorCorrectionParameters\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.ElementSymbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Unit {
                get {
                    try {
                        return ((string)(this[this.tableSQFactorCorrectionParameters.UnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Unit\' in table \'SQFactorCorrectionParameters\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableSQFactorCorrectionParameters.UnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow SampleRowParent {
                get {
                    return ((SampleRow)(this.GetParentRow(this.Table.ParentRelations["FK_Sample_SQFactorCorrectionParameters"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Sample_SQFactorCorrectionParameters"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAtomicNumberNull() {
                return this.IsNull(this.tableSQFactorCorrectionParameters.AtomicNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAtomicNumberNull() {
                this[this.tableSQFactorCorrectionParameters.AtomicNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationNull() {
                return this.IsNull(this.tableSQFactorCorrectionParameters.ConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationNull() {
                this[this.tableSQFactorCorrectionParameters.ConcentrationColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
