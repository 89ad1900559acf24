#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetCompoundRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Smoothing {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SmoothingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Smoothing\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SmoothingFunctionWidth {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.SmoothingFunctionWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingFunctionWidth\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SmoothingGaussianWidth {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SmoothingGaussianWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingGaussianWidth\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentration\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitHigh\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitLow\' in table \'TargetCompound\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMaximum\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMinimum\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetCompoundIDStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TargetCompoundIDStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetCompoundIDStatus\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool TimeReferenceFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.TimeReferenceFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeReferenceFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeReferenceFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeSegment {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.TimeSegmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeSegment\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeSegmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TransitionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UncertaintyRelativeOrAbsolute {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UncertaintyRelativeOrAbsolute\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserCustomCalculation {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageConcentration\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageRawCountOrCPS {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageRawCountOrCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageRawCountOrCPS\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageRawCountOrCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageTargetResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageTargetResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTargetResponse\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageTargetResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BkgCPS {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.BkgCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BkgCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.BkgCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BlankConcCheckLevel {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.BlankConcCheckLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BlankConcCheckLevel\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.BlankConcCheckLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CalculatedConcentrationSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CalculatedConcentrationSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConcentrationSD\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CalculatedConcentrationSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalStabilityCheckLevel {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CalStabilityCheckLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalStabilityCheckLevel\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CalStabilityCheckLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CountRSDThresholdValue {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.CountRSDThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CountRSDThresholdValue\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CountRSDThresholdValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CPSSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CPSSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPSSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CPSSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitA {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitA\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitB {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitB\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitC {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitC\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitBEC {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitBECColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitBEC\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitBECColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitR {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DetectorModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FinalAverageConcentration {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.FinalAverageConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinalAverageConcentration\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FinalAverageConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FQBlankConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FQBlankConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQBlankConcentration\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FQBlankConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FQUsedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.FQUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FQUsedFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FQUsedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDAnalyteName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IDAnalyteNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDAnalyteName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDAnalyteNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IDAtomicNumber {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.IDAtomicNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDAtomicNumber\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDAtomicNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDIsotopeAbundanceInSample {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IDIsotopeAbundanceInSampleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDIsotopeAbundanceInSample\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDIsotopeAbundanceInSampleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDIsotopeAbundanceInSpike {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IDIsotopeAbundanceInSpikeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDIsotopeAbundanceInSpike\' in table \'TargetCompound\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDIsotopeAbundanceInSpikeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDMassBiasCorrectionFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IDMassBiasCorrectionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDMassBiasCorrectionFactor\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDMassBiasCorrectionFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IDPartnerMass {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.IDPartnerMassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDPartnerMass\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDPartnerMassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDSampleUnit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IDSampleUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDSampleUnit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDSampleUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDSampleWeightOrVolume {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IDSampleWeightOrVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDSampleWeightOrVolume\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDSampleWeightOrVolumeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDSpikeUnit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IDSpikeUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDSpikeUnit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDSpikeUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDSpikeWeightOrVolume {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IDSpikeWeightOrVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDSpikeWeightOrVolume\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDSpikeWeightOrVolumeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDUnit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IDUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDUnit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IntegrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IRAbundance {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IRAbundanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRAbundance\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IRAbundanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IRUsedFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.IRUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRUsedFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IRUsedFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRElementName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IRElementNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRElementName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IRElementNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IsoStdCPS {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.IsoStdCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsoStdCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IsoStdCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISTDMZ {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ISTDMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDMZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDRecoveryPercent {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDRecoveryPercent\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDRefCPS {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDRefCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDRefCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDRefCPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MasterCurveFitFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MasterCurveFitFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCurveFitFactor\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MasterCurveFitFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MasterISTD {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MasterISTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterISTD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MasterISTDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumBlankConcCheck {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumBlankConcCheckColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankConcCheck\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumBlankConcCheckColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumCalStabilityCheck {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumCalStabilityCheckColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumCalStabilityCheck\' in table \'TargetCompound\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumCalStabilityCheckColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumCountRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumCountRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumCountRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumCountRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumISTDRecoveryPercent {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumISTDRecoveryPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumISTDRecoveryPercent\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumISTDRecoveryPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel1 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumQCLevel1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel1\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumQCLevel1Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
