#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///The Sample row members that the other pieces use and no piece declares.
        ///</summary>
        public partial class SampleRow : global::System.Data.DataRow {
            
            private SampleDataTable tableSample;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SampleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSample = ((SampleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableSample.BatchIDColumn]));
                }
                set {
                    this[this.tableSample.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableSample.SampleIDColumn]));
                }
                set {
                    this[this.tableSample.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CalibrationID {
                get {
                    try {
                        return ((short)(this[this.tableSample.CalibrationIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationID\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.CalibrationIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime AcqDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSample.AcqDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqDateTime\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AcqDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.AcqMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AcqMethodFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableSample.AcqMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodPathName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AcqMethodPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqOperatorName {
                get {
                    try {
                        return ((string)(this[this.tableSample.AcqOperatorNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqOperatorName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AcqOperatorNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AnalysisMode {
                get {
                    try {
                        return ((string)(this[this.tableSample.AnalysisModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AnalysisMode\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AnalysisModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AutoDilutionFactor {
                get {
                    try {
                        return ((double)(this[this.tableSample.AutoDilutionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionFactor\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.AutoDilutionFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BkgndFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.BkgndFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgndFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.BkgndFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BkgndSubtractionMode {
                get {
                    try {
                        return ((string)(this[this.tableSample.BkgndSubtractionModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgndSubtractionMode\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.BkgndSubtractionModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationMethod {
                get {
                    try {
                        return ((string)(this[this.tableSample.CalibrationMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationMethod\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.CalibrationMethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationTitle {
                get {
                    try {
                        return ((string)(this[this.tableSample.CalibrationTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationTitle\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.CalibrationTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableSample.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DADateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSample.DADateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DADateTime\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.DADateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.DataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.DataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataModeOfSample {
                get {
                    try {
                        return ((string)(this[this.tableSample.DataModeOfSampleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataModeOfSample\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.DataModeOfSampleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataPathName {
                get {
                    try {
                        return ((string)(this[this.tableSample.DataPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataPathName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.DataPathNameColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class IRDenominatorRow : global::System.Data.DataRow {
            
            private IRDenominatorDataTable tableIRDenominator;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRDenominatorRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIRDenominator = ((IRDenominatorDataTable)(this.Table));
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
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableIRDenominator.AnalyteIDColumn]));
                }
                set {
                    this[this.tableIRDenominator.AnalyteIDColumn] = value;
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
            public string MZ {
                get {
                    try {
                        return ((string)(this[this.tableIRDenominator.MZColumn]));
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
            public string CPS {
                get {
                    try {
                        return ((string)(this[this.tableIRDenominator.CPSColumn]));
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
            public AnalyteRow AnalyteRowParent {
                get {
                    return ((AnalyteRow)(this.GetParentRow(this.Table.ParentRelations["FK_Analyte_IRDenominator"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Analyte_IRDenominator"]);
                }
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
            public bool IsCPSNull() {
                return this.IsNull(this.tableIRDenominator.CPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSNull() {
                this[this.tableIRDenominator.CPSColumn] = global::System.Convert.DBNull;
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
            public IRReplicateRow[] GetIRReplicateRows() {
                return ((IRReplicateRow[])(this.GetChildRows(this.Table.ChildRelations["FK_IRDenominator_IRReplicate"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class IRReplicateRow : global::System.Data.DataRow {
            
            private IRReplicateDataTable tableIRReplicate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRReplicateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIRReplicate = ((IRReplicateDataTable)(this.Table));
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
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableIRReplicate.AnalyteIDColumn]));
                }
                set {
                    this[this.tableIRReplicate.AnalyteIDColumn] = value;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CPS {
                get {
                    try {
                        return ((string)(this[this.tableIRReplicate.CPSColumn]));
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
            public IRDenominatorRow IRDenominatorRowParent {
                get {
                    return ((IRDenominatorRow)(this.GetParentRow(this.Table.ParentRelations["FK_IRDenominator_IRReplicate"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_IRDenominator_IRReplicate"]);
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
            public bool IsRatioNull() {
                return this.IsNull(this.tableIRReplicate.RatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatioNull() {
                this[this.tableIRReplicate.RatioColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class TuneRow : global::System.Data.DataRow {
            
            private TuneDataTable tableTune;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TuneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTune = ((TuneDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTune.BatchIDColumn]));
                }
                set {
                    this[this.tableTune.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTune.SampleIDColumn]));
                }
                set {
                    this[this.tableTune.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TuneID {
                get {
                    return ((short)(this[this.tableTune.TuneIDColumn]));
                }
                set {
                    this[this.tableTune.TuneIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TuneStep {
                get {
                    try {
                        return ((short)(this[this.tableTune.TuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneStep\' in table \'Tune\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTune.TuneStepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TuneFile {
                get {
                    try {
                        return ((string)(this[this.tableTune.TuneFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneFile\' in table \'Tune\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTune.TuneFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TunePath {
                get {
                    try {
                        return ((string)(this[this.tableTune.TunePathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TunePath\' in table \'Tune\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTune.TunePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TuneDate {
                get {
                    try {
                        return ((string)(this[this.tableTune.TuneDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneDate\' in table \'Tune\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTune.TuneDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow SampleRowParent {
                get {
                    return ((SampleRow)(this.GetParentRow(this.Table.ParentRelations["Sample_Tune"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Sample_Tune"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneStepNull() {
                return this.IsNull(this.tableTune.TuneStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneStepNull() {
                this[this.tableTune.TuneStepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneFileNull() {
                return this.IsNull(this.tableTune.TuneFileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneFileNull() {
                this[this.tableTune.TuneFileColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTunePathNull() {
                return this.IsNull(this.tableTune.TunePathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTunePathNull() {
                this[this.tableTune.TunePathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneDateNull() {
                return this.IsNull(this.tableTune.TuneDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneDateNull() {
                this[this.tableTune.TuneDateColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
