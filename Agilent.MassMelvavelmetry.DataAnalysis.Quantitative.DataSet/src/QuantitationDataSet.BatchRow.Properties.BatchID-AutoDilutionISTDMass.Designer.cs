namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        public partial class TargetCompoundRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQIntegrationTimeNull() {
                this[this.tableTargetCompound.SQIntegrationTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDFlagNull() {
                return this.IsNull(this.tableTargetCompound.SQISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDFlagNull() {
                this[this.tableTargetCompound.SQISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierArgideNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierArgideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierArgideNull() {
                this[this.tableTargetCompound.SQOutlierArgideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierBackgroundNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierBackgroundColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierBackgroundNull() {
                this[this.tableTargetCompound.SQOutlierBackgroundColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierDimerNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierDimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierDimerNull() {
                this[this.tableTargetCompound.SQOutlierDimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierDoublyChargedIonNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierDoublyChargedIonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierDoublyChargedIonNull() {
                this[this.tableTargetCompound.SQOutlierDoublyChargedIonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierHydrideNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierHydrideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierHydrideNull() {
                this[this.tableTargetCompound.SQOutlierHydrideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierIsotopeNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierIsotopeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierIsotopeNull() {
                this[this.tableTargetCompound.SQOutlierIsotopeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierOxideNull() {
                return this.IsNull(this.tableTargetCompound.SQOutlierOxideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierOxideNull() {
                this[this.tableTargetCompound.SQOutlierOxideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQRawCountOrCPSNull() {
                return this.IsNull(this.tableTargetCompound.SQRawCountOrCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQRawCountOrCPSNull() {
                this[this.tableTargetCompound.SQRawCountOrCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQResultNull() {
                return this.IsNull(this.tableTargetCompound.SQResultColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQResultNull() {
                this[this.tableTargetCompound.SQResultColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQResultUnitNull() {
                return this.IsNull(this.tableTargetCompound.SQResultUnitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQResultUnitNull() {
                this[this.tableTargetCompound.SQResultUnitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQStdCPSNull() {
                return this.IsNull(this.tableTargetCompound.SQStdCPSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQStdCPSNull() {
                this[this.tableTargetCompound.SQStdCPSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQUsedFlagNull() {
                return this.IsNull(this.tableTargetCompound.SQUsedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQUsedFlagNull() {
                this[this.tableTargetCompound.SQUsedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpikeConcNull() {
                return this.IsNull(this.tableTargetCompound.SpikeConcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpikeConcNull() {
                this[this.tableTargetCompound.SpikeConcColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSumPeaksIntegWindowNull() {
                return this.IsNull(this.tableTargetCompound.SumPeaksIntegWindowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSumPeaksIntegWindowNull() {
                this[this.tableTargetCompound.SumPeaksIntegWindowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetResponseSDNull() {
                return this.IsNull(this.tableTargetCompound.TargetResponseSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetResponseSDNull() {
                this[this.tableTargetCompound.TargetResponseSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneStepNull() {
                return this.IsNull(this.tableTargetCompound.TuneStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneStepNull() {
                this[this.tableTargetCompound.TuneStepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISFlagNull() {
                return this.IsNull(this.tableTargetCompound.VISFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISFlagNull() {
                this[this.tableTargetCompound.VISFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDenominatorRow[] GetIRDenominatorRows() {
                return ((IRDenominatorRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_IRDenominator"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow[] GetCalibrationRows() {
                return ((CalibrationRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Calibration"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow[] GetPeakRowsByFK_TargetCompound_Peak() {
                return ((PeakRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Peak"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow[] GetTargetQualifierRows() {
                return ((TargetQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                return ((TargetCompoundRow[])(this.GetChildRows(this.Table.ChildRelations["TargetCompound_ISTDCompoundID"])));
            }

            public string GetUniqueKey() {
                return this.CompoundID.ToString();
            }

            public string GetCompoundName() {
                if (IsCompoundNameNull())
                {
                    return string.Empty;
                }
                else
                {
                    return this.CompoundName;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class BatchRow : global::System.Data.DataRow {
            
            private BatchDataTable tableBatch;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BatchRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBatch = ((BatchDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableBatch.BatchIDColumn]));
                }
                set {
                    this[this.tableBatch.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableBatch.SampleIDColumn]));
                }
                set {
                    this[this.tableBatch.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CalibrationID {
                get {
                    try {
                        return ((short)(this[this.tableBatch.CalibrationIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationID\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AcqDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.AcqDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BalanceOverride {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BalanceOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BalanceOverride\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BalanceOverrideColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Barcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Barcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BarcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Completed {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.CompletedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Completed\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CompletedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DADateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.DADateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DADateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DADateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DAMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DAMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Dilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.DilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double EquilibrationTime {
                get {
                    try {
                        return ((double)(this[this.tableBatch.EquilibrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EquilibrationTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.EquilibrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSampleChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableBatch.GraphicSampleChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSampleChromatogram\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.GraphicSampleChromatogramColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InjectionsPerPosition {
                get {
                    try {
                        return ((int)(this[this.tableBatch.InjectionsPerPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectionsPerPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectionsPerPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InjectorVolume {
                get {
                    try {
                        return ((double)(this[this.tableBatch.InjectorVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectorVolume\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectorVolumeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstrumentName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstrumentType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LevelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Locked {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.LockedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Locked\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LockedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PlateCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlateCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlateCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlateCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PlatePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlatePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlatePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlatePositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableBatch.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QuantitationMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RackCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RackPosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SampleApproved {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.SampleApprovedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleApproved\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleApprovedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleInformation {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleInformationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleInformation\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleInformationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SamplePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalSampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.TotalSampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TotalSampleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefinedColumn] = value;
                }
            }

            public global::System.DateTime SamplingDateTime { get { return (global::System.DateTime)this["SamplingDateTime"]; } set { this["SamplingDateTime"] = value; } }
            public double ISTDDilution { get { return (double)this["ISTDDilution"]; } set { this["ISTDDilution"] = value; } }
            public string ExpectedBarcode { get { return (string)this["ExpectedBarcode"]; } set { this["ExpectedBarcode"] = value; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AcqKeyword {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqKeywordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqKeyword\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqKeywordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AnalysisMode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AnalysisModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AnalysisMode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AnalysisModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AutoDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.AutoDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AutoDilutionCheckAOF {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AutoDilutionCheckAOFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckAOF\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckAOFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AutoDilutionCheckControlLimit {
                get {
                    try {
                        return ((int)(this[this.tableBatch.AutoDilutionCheckControlLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckControlLimit\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckControlLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoDilutionCheckFlag {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.AutoDilutionCheckFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckFlag\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AutoDilutionCheckReferenceValue {
                get {
                    try {
                        return ((double)(this[this.tableBatch.AutoDilutionCheckReferenceValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckReferenceValue\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckReferenceValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AutoDilutionCheckResult {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AutoDilutionCheckResultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckResult\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckResultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AutoDilutionCheckTuneStep {
                get {
                    try {
                        return ((int)(this[this.tableBatch.AutoDilutionCheckTuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionCheckTuneStep\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionCheckTuneStepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AutoDilutionISTDMass {
                get {
                    try {
                        return ((int)(this[this.tableBatch.AutoDilutionISTDMassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoDilutionISTDMass\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AutoDilutionISTDMassColumn] = value;
                }
            }
        }
    }
}
