namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    using System;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("ICPMSReportDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        public partial class AnalyteRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCountRSD {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierCountRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCountRSD\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierCountRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierISTDRecoveryPercent {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDRecoveryPercent\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMinimumCurveFitR {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierMinimumCurveFitRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierMinimumCurveFitRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQC1SampleConcStability {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierQC1SampleConcStabilityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQC1SampleConcStability\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierQC1SampleConcStabilityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQC2SampleConcStability {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierQC2SampleConcStabilityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQC2SampleConcStability\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierQC2SampleConcStabilityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQC3SampleConcStability {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.OutlierQC3SampleConcStabilityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQC3SampleConcStability\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.OutlierQC3SampleConcStabilityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PrimaryHitPeakID {
                get {
                    try {
                        return ((short)(this[this.tableAnalyte.PrimaryHitPeakIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryHitPeakID\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.PrimaryHitPeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCCheckedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.QCCheckedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCCheckedFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCCheckedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCErrorFlag {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.QCErrorFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCErrorFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCErrorFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaLowerExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCFilterCriteriaLowerExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaLowerExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCFilterCriteriaLowerExpectedValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaLowerLimit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCFilterCriteriaLowerLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaLowerLimit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCFilterCriteriaLowerLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaMeasuredValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCFilterCriteriaMeasuredValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaMeasuredValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCFilterCriteriaMeasuredValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaUpperExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCFilterCriteriaUpperExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaUpperExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCFilterCriteriaUpperExpectedValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaUpperLimit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCFilterCriteriaUpperLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaUpperLimit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCFilterCriteriaUpperLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaLowerExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaLowerExpectedValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerLimit1 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaLowerLimit1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerLimit1\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaLowerLimit1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerLimit2 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaLowerLimit2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerLimit2\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaLowerLimit2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaMeasuredValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaMeasuredValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaMeasuredValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaMeasuredValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaUpperExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaUpperExpectedValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperLimit1 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaUpperLimit1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperLimit1\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaUpperLimit1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperLimit2 {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.QCMainCriteriaUpperLimit2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperLimit2\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCMainCriteriaUpperLimit2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCReportFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.QCReportFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCReportFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCReportFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RAmount {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.RAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAmount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Ratio {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.RatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ratio\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RawCountOrCPS {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.RawCountOrCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RawCountOrCPS\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RawCountOrCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RawCPSOrCountSD {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.RawCPSOrCountSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RawCPSOrCountSD\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RawCPSOrCountSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Replicate {
                get {
                    try {
                        return ((int)(this[this.tableAnalyte.ReplicateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Replicate\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ReplicateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.RetentionTime__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime__Chromatogram__\' in table \'Analyte\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RetentionTime__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RorRPDrefValue {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.RorRPDrefValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RorRPDrefValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RorRPDrefValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SpikeConc {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.SpikeConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpikeConc\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SpikeConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SQAtomicNumber {
                get {
                    try {
                        return ((int)(this[this.tableAnalyte.SQAtomicNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQAtomicNumber\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQAtomicNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQBkgCPSorCount {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQBkgCPSorCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBkgCPSorCount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQBkgCPSorCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQBlankConc {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.SQBlankConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBlankConc\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQBlankConcColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQCPSorCount {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQCPSorCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQCPSorCount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQCPSorCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQElementFullName {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQElementFullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQElementFullName\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQElementFullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQElementSymbol {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQElementSymbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQElementSymbol\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQElementSymbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQFactor {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.SQFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFactor\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQFinalResult {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQFinalResultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFinalResult\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQFinalResultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQIntegrationTime {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.SQIntegrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQIntegrationTime\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQIntegrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SQISTDFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.SQISTDFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQISTDFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierArgide {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierArgideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierArgide\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierArgideColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierBackground {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierBackgroundColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierBackground\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierBackgroundColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierDimer {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierDimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierDimer\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierDimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierDoublyChargedIon {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierDoublyChargedIonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierDoublyChargedIon\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierDoublyChargedIonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierFailed {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierFailedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierFailed\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierFailedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierHydride {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierHydrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierHydride\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierHydrideColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierIsotope {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierIsotopeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierIsotope\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierIsotopeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierOxide {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQOutlierOxideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierOxide\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQOutlierOxideColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQResult {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQResultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQResult\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQResultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQResultUnit {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.SQResultUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQResultUnit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQResultUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SQUsedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.SQUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQUsedFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SQUsedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StdCPSOrCount {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.StdCPSOrCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StdCPSOrCount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.StdCPSOrCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeChartIntegrationCorrectionPoint {
                get {
                    try {
                        return ((int)(this[this.tableAnalyte.TimeChartIntegrationCorrectionPointColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeChartIntegrationCorrectionPoint\' in table \'Analyte\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.TimeChartIntegrationCorrectionPointColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TimeChartIntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.TimeChartIntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeChartIntegrationEndTime\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.TimeChartIntegrationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TimeChartIntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.TimeChartIntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeChartIntegrationStartTime\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.TimeChartIntegrationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TuneStep__Spectrum__ {
                get {
                    try {
                        return ((int)(this[this.tableAnalyte.TuneStep__Spectrum__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneStep__Spectrum__\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.TuneStep__Spectrum__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool VISFlag {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.VISFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISFlag\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.VISFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SampleRow SampleRowParent {
                get {
                    return ((SampleRow)(this.GetParentRow(this.Table.ParentRelations["FK_Batch_TargetCompound"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Batch_TargetCompound"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow AnalyteRowParent {
                get {
                    return ((AnalyteRow)(this.GetParentRow(this.Table.ParentRelations["TargetCompound_ISTDCompoundID"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TargetCompound_ISTDCompoundID"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDAnalyteIDNull() {
                return this.IsNull(this.tableAnalyte.ISTDAnalyteIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDAnalyteIDNull() {
                this[this.tableAnalyte.ISTDAnalyteIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnalyteNameNull() {
                return this.IsNull(this.tableAnalyte.AnalyteNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnalyteNameNull() {
                this[this.tableAnalyte.AnalyteNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnalyteTypeNull() {
                return this.IsNull(this.tableAnalyte.AnalyteTypeColumn);
            }
        }
    }
}

#pragma warning restore 1591
