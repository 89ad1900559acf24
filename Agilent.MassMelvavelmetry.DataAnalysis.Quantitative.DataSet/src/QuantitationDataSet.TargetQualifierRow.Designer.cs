namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BatchRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQMinimumCPSToReportNull() {
                this[this.tableBatch.SQMinimumCPSToReportColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQRefSampleIDNull() {
                return this.IsNull(this.tableBatch.SQRefSampleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQRefSampleIDNull() {
                this[this.tableBatch.SQRefSampleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQStdRefDataFileNameNull() {
                return this.IsNull(this.tableBatch.SQStdRefDataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQStdRefDataFileNameNull() {
                this[this.tableBatch.SQStdRefDataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQTuneStepNull() {
                return this.IsNull(this.tableBatch.SQTuneStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQTuneStepNull() {
                this[this.tableBatch.SQTuneStepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQUnitNull() {
                return this.IsNull(this.tableBatch.SQUnitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQUnitNull() {
                this[this.tableBatch.SQUnitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalDilutionNull() {
                return this.IsNull(this.tableBatch.TotalDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalDilutionNull() {
                this[this.tableBatch.TotalDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneFileInfoNull() {
                return this.IsNull(this.tableBatch.TuneFileInfoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneFileInfoNull() {
                this[this.tableBatch.TuneFileInfoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISFitNull() {
                return this.IsNull(this.tableBatch.VISFitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISFitNull() {
                this[this.tableBatch.VISFitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorklistActionNull() {
                return this.IsNull(this.tableBatch.WorklistActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWorklistActionNull() {
                this[this.tableBatch.WorklistActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorklistCustomActionNull() {
                return this.IsNull(this.tableBatch.WorklistCustomActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWorklistCustomActionNull() {
                this[this.tableBatch.WorklistCustomActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorklistGenerateReportNull() {
                return this.IsNull(this.tableBatch.WorklistGenerateReportColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWorklistGenerateReportNull() {
                this[this.tableBatch.WorklistGenerateReportColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                return ((TargetCompoundRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Batch_TargetCompound"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TargetQualifierRow : global::System.Data.DataRow {
            
            private TargetQualifierDataTable tableTargetQualifier;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetQualifier = ((TargetQualifierDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableTargetQualifier.CompoundIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    return ((short)(this[this.tableTargetQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.QualifierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AreaSum {
                get {
                    try {
                        return ((bool)(this[this.tableTargetQualifier.AreaSumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaSum\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.AreaSumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.CollisionEnergyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FragmentorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.FragmentorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.FragmentorVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicPeakQualifierChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifierChromatogram\' in table \'TargetQualifie" +
                                "r\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.IntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetQualifier\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IntegrationParametersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterLeft {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetQualifier" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterRight {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetQualifier" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MZExtractionWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetQualifier\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetQualifier\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetQualifier\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierRangeMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMaximum\' in table \'TargetQualifier\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierRangeMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMinimum\' in table \'TargetQualifier\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetQualifier\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QuantitationMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.RelativeResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponse\' in table \'TargetQualifier\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.RelativeResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.SelectedMZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetQualifier\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.TransitionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Uncertainty {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.UncertaintyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Uncertainty\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UncertaintyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UserDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MethodRelativeResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MethodRelativeResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MethodRelativeResponse\' in table \'TargetQualifier\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MethodRelativeResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaSumNull() {
                return this.IsNull(this.tableTargetQualifier.AreaSumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaSumNull() {
                this[this.tableTargetQualifier.AreaSumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetQualifier.CollisionEnergyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyNull() {
                this[this.tableTargetQualifier.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageNull() {
                return this.IsNull(this.tableTargetQualifier.FragmentorVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageNull() {
                this[this.tableTargetQualifier.FragmentorVoltageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakQualifierChromatogramNull() {
                return this.IsNull(this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakQualifierChromatogramNull() {
                this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersNull() {
                return this.IsNull(this.tableTargetQualifier.IntegrationParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersNull() {
                this[this.tableTargetQualifier.IntegrationParametersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetQualifier.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableTargetQualifier.MZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterLeftNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterRightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRangeMaximumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRangeMaximumNull() {
                this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRangeMinimumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRangeMinimumNull() {
                this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetQualifier.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetQualifier.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeResponseNull() {
                return this.IsNull(this.tableTargetQualifier.RelativeResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeResponseNull() {
                this[this.tableTargetQualifier.RelativeResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetQualifier.SelectedMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedMZNull() {
                this[this.tableTargetQualifier.SelectedMZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetQualifier.ThresholdNumberOfPeaksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetQualifier.TransitionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTransitionNull() {
                this[this.tableTargetQualifier.TransitionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUncertaintyNull() {
                return this.IsNull(this.tableTargetQualifier.UncertaintyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUncertaintyNull() {
                this[this.tableTargetQualifier.UncertaintyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetQualifier.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefinedNull() {
                this[this.tableTargetQualifier.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMethodRelativeResponseNull() {
                return this.IsNull(this.tableTargetQualifier.MethodRelativeResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMethodRelativeResponseNull() {
                this[this.tableTargetQualifier.MethodRelativeResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                return ((PeakQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PeakRow : global::System.Data.DataRow {
            
            private PeakDataTable tablePeak;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePeak = ((PeakDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeak.BatchIDColumn]));
                }
                set {
                    this[this.tablePeak.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeak.SampleIDColumn]));
                }
                set {
                    this[this.tablePeak.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeak.CompoundIDColumn]));
                }
                set {
                    this[this.tablePeak.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeak.PeakIDColumn]));
                }
                set {
                    this[this.tablePeak.PeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Accuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Accuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AccuracyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AreaCorrectionResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaCorrectionResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaCorrectionResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BaselineDraw {
                get {
                    try {
                        return ((string)(this[this.tablePeak.BaselineDrawColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineDraw\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineDrawColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStandardDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStart {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CalculatedConcentration {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CalculatedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CalculatedConcentrationColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
