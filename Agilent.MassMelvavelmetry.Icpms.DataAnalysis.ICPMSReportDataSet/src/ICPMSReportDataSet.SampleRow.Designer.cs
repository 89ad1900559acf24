namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        public partial class SampleRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FailedQCCriteriaName {
                get {
                    try {
                        return ((string)(this[this.tableSample.FailedQCCriteriaNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FailedQCCriteriaName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.FailedQCCriteriaNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FQBlankDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.FQBlankDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQBlankDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.FQBlankDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FQISTDRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.FQISTDRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQISTDRefDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.FQISTDRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSampleChart {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSampleChartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSampleChart\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSampleChartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep1 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep1\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep2 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep2\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep4 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep4\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep3 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep3\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep5 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep5\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicSpectrumTuneStep6 {
                get {
                    try {
                        return ((string)(this[this.tableSample.GraphicSpectrumTuneStep6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSpectrumTuneStep6\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.GraphicSpectrumTuneStep6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstrumentName {
                get {
                    try {
                        return ((string)(this[this.tableSample.InstrumentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.InstrumentNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstrumentSerialNumber {
                get {
                    try {
                        return ((string)(this[this.tableSample.InstrumentSerialNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentSerialNumber\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.InstrumentSerialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InterferenceCorFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.InterferenceCorFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InterferenceCorFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.InterferenceCorFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IsoStdDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.IsoStdDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsoStdDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.IsoStdDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISTDCheckPassFail {
                get {
                    try {
                        return ((string)(this[this.tableSample.ISTDCheckPassFailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDCheckPassFail\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.ISTDCheckPassFailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelNumber {
                get {
                    try {
                        return ((string)(this[this.tableSample.LevelNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelNumber\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.LevelNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumAllowedISTDFailure {
                get {
                    try {
                        return ((int)(this[this.tableSample.NumAllowedISTDFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumAllowedISTDFailure\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.NumAllowedISTDFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumAllowedQCFailure {
                get {
                    try {
                        return ((int)(this[this.tableSample.NumAllowedQCFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumAllowedQCFailure\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.NumAllowedQCFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumISTDFailure {
                get {
                    try {
                        return ((int)(this[this.tableSample.NumISTDFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumISTDFailure\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.NumISTDFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumQCFailure {
                get {
                    try {
                        return ((int)(this[this.tableSample.NumQCFailureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumQCFailure\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.NumQCFailureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrepDilutionFactor {
                get {
                    try {
                        return ((double)(this[this.tableSample.PrepDilutionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrepDilutionFactor\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.PrepDilutionFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrepDilutionFactorFormula {
                get {
                    try {
                        return ((string)(this[this.tableSample.PrepDilutionFactorFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrepDilutionFactorFormula\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.PrepDilutionFactorFormulaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCCheckPassFail {
                get {
                    try {
                        return ((string)(this[this.tableSample.QCCheckPassFailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCCheckPassFail\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.QCCheckPassFailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.QCRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCRefDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.QCRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SampleRejected {
                get {
                    try {
                        return ((bool)(this[this.tableSample.SampleRejectedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleRejected\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SampleRejectedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleName {
                get {
                    try {
                        return ((string)(this[this.tableSample.SampleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SampleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleType {
                get {
                    try {
                        return ((string)(this[this.tableSample.SampleTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleType\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SampleTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQBlankDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.SQBlankDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBlankDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SQBlankDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQISTDCorrectionMode {
                get {
                    try {
                        return ((string)(this[this.tableSample.SQISTDCorrectionModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDCorrectionMode\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SQISTDCorrectionModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQISTDRefDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.SQISTDRefDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDRefDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SQISTDRefDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQStdDataFileName {
                get {
                    try {
                        return ((string)(this[this.tableSample.SQStdDataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQStdDataFileName\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SQStdDataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SQTuneStep {
                get {
                    try {
                        return ((int)(this[this.tableSample.SQTuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQTuneStep\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.SQTuneStepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalDilutionFactor {
                get {
                    try {
                        return ((double)(this[this.tableSample.TotalDilutionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDilutionFactor\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.TotalDilutionFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short VialNumber {
                get {
                    try {
                        return ((short)(this[this.tableSample.VialNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VialNumber\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.VialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VISMassInterpolationFit {
                get {
                    try {
                        return ((string)(this[this.tableSample.VISMassInterpolationFitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISMassInterpolationFit\' in table \'Sample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSample.VISMassInterpolationFitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationIDNull() {
                return this.IsNull(this.tableSample.CalibrationIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationIDNull() {
                this[this.tableSample.CalibrationIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqDateTimeNull() {
                return this.IsNull(this.tableSample.AcqDateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqDateTimeNull() {
                this[this.tableSample.AcqDateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodFileNameNull() {
                return this.IsNull(this.tableSample.AcqMethodFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodFileNameNull() {
                this[this.tableSample.AcqMethodFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodPathNameNull() {
                return this.IsNull(this.tableSample.AcqMethodPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodPathNameNull() {
                this[this.tableSample.AcqMethodPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqOperatorNameNull() {
                return this.IsNull(this.tableSample.AcqOperatorNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqOperatorNameNull() {
                this[this.tableSample.AcqOperatorNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnalysisModeNull() {
                return this.IsNull(this.tableSample.AnalysisModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnalysisModeNull() {
                this[this.tableSample.AnalysisModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoDilutionFactorNull() {
                return this.IsNull(this.tableSample.AutoDilutionFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoDilutionFactorNull() {
                this[this.tableSample.AutoDilutionFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgndFileNameNull() {
                return this.IsNull(this.tableSample.BkgndFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgndFileNameNull() {
                this[this.tableSample.BkgndFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBkgndSubtractionModeNull() {
                return this.IsNull(this.tableSample.BkgndSubtractionModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBkgndSubtractionModeNull() {
                this[this.tableSample.BkgndSubtractionModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationMethodNull() {
                return this.IsNull(this.tableSample.CalibrationMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationMethodNull() {
                this[this.tableSample.CalibrationMethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationTitleNull() {
                return this.IsNull(this.tableSample.CalibrationTitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationTitleNull() {
                this[this.tableSample.CalibrationTitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableSample.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableSample.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDADateTimeNull() {
                return this.IsNull(this.tableSample.DADateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDADateTimeNull() {
                this[this.tableSample.DADateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataFileNameNull() {
                return this.IsNull(this.tableSample.DataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataFileNameNull() {
                this[this.tableSample.DataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataModeOfSampleNull() {
                return this.IsNull(this.tableSample.DataModeOfSampleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataModeOfSampleNull() {
                this[this.tableSample.DataModeOfSampleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataPathNameNull() {
                return this.IsNull(this.tableSample.DataPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataPathNameNull() {
                this[this.tableSample.DataPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFailedQCCriteriaNameNull() {
                return this.IsNull(this.tableSample.FailedQCCriteriaNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFailedQCCriteriaNameNull() {
                this[this.tableSample.FailedQCCriteriaNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQBlankDataFileNameNull() {
                return this.IsNull(this.tableSample.FQBlankDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQBlankDataFileNameNull() {
                this[this.tableSample.FQBlankDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFQISTDRefDataFileNameNull() {
                return this.IsNull(this.tableSample.FQISTDRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFQISTDRefDataFileNameNull() {
                this[this.tableSample.FQISTDRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSampleChartNull() {
                return this.IsNull(this.tableSample.GraphicSampleChartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSampleChartNull() {
                this[this.tableSample.GraphicSampleChartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep1Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep1Null() {
                this[this.tableSample.GraphicSpectrumTuneStep1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep2Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep2Null() {
                this[this.tableSample.GraphicSpectrumTuneStep2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep4Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep4Null() {
                this[this.tableSample.GraphicSpectrumTuneStep4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep3Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep3Null() {
                this[this.tableSample.GraphicSpectrumTuneStep3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep5Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep5Null() {
                this[this.tableSample.GraphicSpectrumTuneStep5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSpectrumTuneStep6Null() {
                return this.IsNull(this.tableSample.GraphicSpectrumTuneStep6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSpectrumTuneStep6Null() {
                this[this.tableSample.GraphicSpectrumTuneStep6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentNameNull() {
                return this.IsNull(this.tableSample.InstrumentNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentNameNull() {
                this[this.tableSample.InstrumentNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentSerialNumberNull() {
                return this.IsNull(this.tableSample.InstrumentSerialNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentSerialNumberNull() {
                this[this.tableSample.InstrumentSerialNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterferenceCorFileNameNull() {
                return this.IsNull(this.tableSample.InterferenceCorFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInterferenceCorFileNameNull() {
                this[this.tableSample.InterferenceCorFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsoStdDataFileNameNull() {
                return this.IsNull(this.tableSample.IsoStdDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsoStdDataFileNameNull() {
                this[this.tableSample.IsoStdDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDCheckPassFailNull() {
                return this.IsNull(this.tableSample.ISTDCheckPassFailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDCheckPassFailNull() {
                this[this.tableSample.ISTDCheckPassFailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNumberNull() {
                return this.IsNull(this.tableSample.LevelNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNumberNull() {
                this[this.tableSample.LevelNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumAllowedISTDFailureNull() {
                return this.IsNull(this.tableSample.NumAllowedISTDFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumAllowedISTDFailureNull() {
                this[this.tableSample.NumAllowedISTDFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumAllowedQCFailureNull() {
                return this.IsNull(this.tableSample.NumAllowedQCFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumAllowedQCFailureNull() {
                this[this.tableSample.NumAllowedQCFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumISTDFailureNull() {
                return this.IsNull(this.tableSample.NumISTDFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumISTDFailureNull() {
                this[this.tableSample.NumISTDFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumQCFailureNull() {
                return this.IsNull(this.tableSample.NumQCFailureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumQCFailureNull() {
                this[this.tableSample.NumQCFailureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrepDilutionFactorNull() {
                return this.IsNull(this.tableSample.PrepDilutionFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrepDilutionFactorNull() {
                this[this.tableSample.PrepDilutionFactorColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
