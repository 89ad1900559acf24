namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        public partial class SampleRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrepDilutionFactorFormulaNull() {
                return this.IsNull(this.tableSample.PrepDilutionFactorFormulaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrepDilutionFactorFormulaNull() {
                this[this.tableSample.PrepDilutionFactorFormulaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCCheckPassFailNull() {
                return this.IsNull(this.tableSample.QCCheckPassFailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCCheckPassFailNull() {
                this[this.tableSample.QCCheckPassFailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCRefDataFileNameNull() {
                return this.IsNull(this.tableSample.QCRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCRefDataFileNameNull() {
                this[this.tableSample.QCRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleRejectedNull() {
                return this.IsNull(this.tableSample.SampleRejectedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleRejectedNull() {
                this[this.tableSample.SampleRejectedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleNameNull() {
                return this.IsNull(this.tableSample.SampleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleNameNull() {
                this[this.tableSample.SampleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleTypeNull() {
                return this.IsNull(this.tableSample.SampleTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleTypeNull() {
                this[this.tableSample.SampleTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQBlankDataFileNameNull() {
                return this.IsNull(this.tableSample.SQBlankDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQBlankDataFileNameNull() {
                this[this.tableSample.SQBlankDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDCorrectionModeNull() {
                return this.IsNull(this.tableSample.SQISTDCorrectionModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDCorrectionModeNull() {
                this[this.tableSample.SQISTDCorrectionModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDRefDataFileNameNull() {
                return this.IsNull(this.tableSample.SQISTDRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDRefDataFileNameNull() {
                this[this.tableSample.SQISTDRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQStdDataFileNameNull() {
                return this.IsNull(this.tableSample.SQStdDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQStdDataFileNameNull() {
                this[this.tableSample.SQStdDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQTuneStepNull() {
                return this.IsNull(this.tableSample.SQTuneStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQTuneStepNull() {
                this[this.tableSample.SQTuneStepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalDilutionFactorNull() {
                return this.IsNull(this.tableSample.TotalDilutionFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalDilutionFactorNull() {
                this[this.tableSample.TotalDilutionFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVialNumberNull() {
                return this.IsNull(this.tableSample.VialNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVialNumberNull() {
                this[this.tableSample.VialNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISMassInterpolationFitNull() {
                return this.IsNull(this.tableSample.VISMassInterpolationFitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISMassInterpolationFitNull() {
                this[this.tableSample.VISMassInterpolationFitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TuneRow[] GetTuneRows() {
                return ((TuneRow[])(this.GetChildRows(this.Table.ChildRelations["Sample_Tune"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQFactorCorrectionParametersRow[] GetSQFactorCorrectionParametersRows() {
                return ((SQFactorCorrectionParametersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Sample_SQFactorCorrectionParameters"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SQISTDCorrectionParametersRow[] GetSQISTDCorrectionParametersRows() {
                return ((SQISTDCorrectionParametersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Sample_SQISTDCorrectionParameters"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow[] GetAnalyteRows() {
                return ((AnalyteRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Batch_TargetCompound"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AnalyteRow : global::System.Data.DataRow {
            
            private AnalyteDataTable tableAnalyte;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AnalyteRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAnalyte = ((AnalyteDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableAnalyte.BatchIDColumn]));
                }
                set {
                    this[this.tableAnalyte.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableAnalyte.SampleIDColumn]));
                }
                set {
                    this[this.tableAnalyte.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableAnalyte.AnalyteIDColumn]));
                }
                set {
                    this[this.tableAnalyte.AnalyteIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISTDAnalyteID {
                get {
                    try {
                        return ((short)(this[this.tableAnalyte.ISTDAnalyteIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDAnalyteID\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDAnalyteIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AnalyteName {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.AnalyteNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AnalyteName\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.AnalyteNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AnalyteType {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.AnalyteTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AnalyteType\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.AnalyteTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BEC {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.BECColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BEC\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.BECColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BkgCPSOrCount {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.BkgCPSOrCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgCPSOrCount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.BkgCPSOrCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Concentration {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Concentration\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConcentrationSD {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ConcentrationSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationSD\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ConcentrationSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConcentrationUnits {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ConcentrationUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationUnits\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ConcentrationUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ChromatogramIntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ChromatogramIntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChromatogramIntegrationParameters\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ChromatogramIntegrationParametersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitFormula {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.CurveFitFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitFormula\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.CurveFitFormulaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitOrigin {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.CurveFitOriginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitOrigin\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.CurveFitOriginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitType {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.CurveFitTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitType\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.CurveFitTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitWeight {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.CurveFitWeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitWeight\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.CurveFitWeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.DetectorModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DL {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.DLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DL\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.DLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementFullName {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ElementFullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ElementFullName\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ElementFullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FinalConcentration {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.FinalConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinalConcentration\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FinalConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FQBlankConc {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.FQBlankConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQBlankConc\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FQBlankConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FQReportFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.FQReportFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQReportFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FQReportFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FQUsedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.FQUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQUsedFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FQUsedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicAnalyteCalibration {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.GraphicAnalyteCalibrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicAnalyteCalibration\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.GraphicAnalyteCalibrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicEIC {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.GraphicEICColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicEIC\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.GraphicEICColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicPeakChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.GraphicPeakChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakChromatogram\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.GraphicPeakChromatogramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicPeakQualifier {

                get {

                    try {

                        return ((string)(this[this.tableAnalyte.GraphicPeakQualifierColumn]));

                    } catch (global::System.InvalidCastException e) {

                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifier\' in table \'Analyte\' is DBNull.", e);

                    }

                }

                set {
                    this[this.tableAnalyte.GraphicPeakQualifierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationTime {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.IntegrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationTime\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.IntegrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDConc {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.ISTDConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConc\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ISTDFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.ISTDFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISTDMZ {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.ISTDMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDMZ\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDMZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDRecoveryPercent {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.ISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDRecoveryPercent\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDRefCPS {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.ISTDRefCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDRefCPS\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ISTDRefCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IRAbundance {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.IRAbundanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRAbundance\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.IRAbundanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IRUsedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.IRUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRUsedFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.IRUsedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRElementName {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.IRElementNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRElementName\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.IRElementNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumBlankConcCheck {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MaximumBlankConcCheckColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankConcCheck\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MaximumBlankConcCheckColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumCountRSD {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MaximumCountRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumCountRSD\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MaximumCountRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumISTDRecoveryPercent {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MaximumISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumISTDRecoveryPercent\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MaximumISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel1 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MaximumQCLevel1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel1\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MaximumQCLevel1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel2 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MaximumQCLevel2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel2\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MaximumQCLevel2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel3 {

                get {

                    try {

                        return ((double)(this[this.tableAnalyte.MaximumQCLevel3Column]));

                    } catch (global::System.InvalidCastException e) {

                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel3\' in table \'Analyte\' is DBNull.", e);

                    }

                }

                set {
                    this[this.tableAnalyte.MaximumQCLevel3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumCurveFitR {

                get {

                    try {

                        return ((double)(this[this.tableAnalyte.MinimumCurveFitRColumn]));

                    } catch (global::System.InvalidCastException e) {

                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumCurveFitR\' in table \'Analyte\' is DBNull.", e);

                    }

                }

                set {
                    this[this.tableAnalyte.MinimumCurveFitRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumISTDRecoveryPercent {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MinimumISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumISTDRecoveryPercent\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MinimumISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel1 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MinimumQCLevel1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel1\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MinimumQCLevel1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel2 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MinimumQCLevel2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel2\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MinimumQCLevel2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel3 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MinimumQCLevel3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel3\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MinimumQCLevel3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBlankConcStabilityPercent {

                get {

                    try {

                        return ((string)(this[this.tableAnalyte.OutlierBlankConcStabilityPercentColumn]));

                    } catch (global::System.InvalidCastException e) {

                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcStabilityPercent\' in table \'Analyte\' is DBNull.", e);

                    }

                }

                set {
                    this[this.tableAnalyte.OutlierBlankConcStabilityPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCalCurveConcRange {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierCalCurveConcRangeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCalCurveConcRange\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierCalCurveConcRangeColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
