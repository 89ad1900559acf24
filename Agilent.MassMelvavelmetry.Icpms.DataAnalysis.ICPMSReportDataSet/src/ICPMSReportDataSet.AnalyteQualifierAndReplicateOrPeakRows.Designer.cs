#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ICPMSReportDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AnalyteRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQElementFullNameNull() {
                return this.IsNull(this.tableAnalyte.SQElementFullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQElementFullNameNull() {
                this[this.tableAnalyte.SQElementFullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQElementSymbolNull() {
                return this.IsNull(this.tableAnalyte.SQElementSymbolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQElementSymbolNull() {
                this[this.tableAnalyte.SQElementSymbolColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFactorNull() {
                return this.IsNull(this.tableAnalyte.SQFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFactorNull() {
                this[this.tableAnalyte.SQFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFinalResultNull() {
                return this.IsNull(this.tableAnalyte.SQFinalResultColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFinalResultNull() {
                this[this.tableAnalyte.SQFinalResultColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQIntegrationTimeNull() {
                return this.IsNull(this.tableAnalyte.SQIntegrationTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQIntegrationTimeNull() {
                this[this.tableAnalyte.SQIntegrationTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQISTDFlagNull() {
                return this.IsNull(this.tableAnalyte.SQISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQISTDFlagNull() {
                this[this.tableAnalyte.SQISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierArgideNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierArgideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierArgideNull() {
                this[this.tableAnalyte.SQOutlierArgideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierBackgroundNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierBackgroundColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierBackgroundNull() {
                this[this.tableAnalyte.SQOutlierBackgroundColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierDimerNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierDimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierDimerNull() {
                this[this.tableAnalyte.SQOutlierDimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierDoublyChargedIonNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierDoublyChargedIonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierDoublyChargedIonNull() {
                this[this.tableAnalyte.SQOutlierDoublyChargedIonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierFailedNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierFailedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierFailedNull() {
                this[this.tableAnalyte.SQOutlierFailedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierHydrideNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierHydrideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierHydrideNull() {
                this[this.tableAnalyte.SQOutlierHydrideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierIsotopeNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierIsotopeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierIsotopeNull() {
                this[this.tableAnalyte.SQOutlierIsotopeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQOutlierOxideNull() {
                return this.IsNull(this.tableAnalyte.SQOutlierOxideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQOutlierOxideNull() {
                this[this.tableAnalyte.SQOutlierOxideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQResultNull() {
                return this.IsNull(this.tableAnalyte.SQResultColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQResultNull() {
                this[this.tableAnalyte.SQResultColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQResultUnitNull() {
                return this.IsNull(this.tableAnalyte.SQResultUnitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQResultUnitNull() {
                this[this.tableAnalyte.SQResultUnitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQUsedFlagNull() {
                return this.IsNull(this.tableAnalyte.SQUsedFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQUsedFlagNull() {
                this[this.tableAnalyte.SQUsedFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStdCPSOrCountNull() {
                return this.IsNull(this.tableAnalyte.StdCPSOrCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStdCPSOrCountNull() {
                this[this.tableAnalyte.StdCPSOrCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeChartIntegrationCorrectionPointNull() {
                return this.IsNull(this.tableAnalyte.TimeChartIntegrationCorrectionPointColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeChartIntegrationCorrectionPointNull() {
                this[this.tableAnalyte.TimeChartIntegrationCorrectionPointColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeChartIntegrationEndTimeNull() {
                return this.IsNull(this.tableAnalyte.TimeChartIntegrationEndTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeChartIntegrationEndTimeNull() {
                this[this.tableAnalyte.TimeChartIntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeChartIntegrationStartTimeNull() {
                return this.IsNull(this.tableAnalyte.TimeChartIntegrationStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeChartIntegrationStartTimeNull() {
                this[this.tableAnalyte.TimeChartIntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneStep__Spectrum__Null() {
                return this.IsNull(this.tableAnalyte.TuneStep__Spectrum__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneStep__Spectrum__Null() {
                this[this.tableAnalyte.TuneStep__Spectrum__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISFlagNull() {
                return this.IsNull(this.tableAnalyte.VISFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISFlagNull() {
                this[this.tableAnalyte.VISFlagColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.IRDenominatorRow[] GetIRDenominatorRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.IRDenominatorRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Analyte_IRDenominator"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.CalibrationRow[] GetCalibrationRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.CalibrationRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Calibration"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.ReplicateOrPeakRow[] GetReplicateOrPeakRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.ReplicateOrPeakRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Peak"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteQualifierRow[] GetAnalyteQualifierRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow[] GetAnalyteRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow[])(this.GetChildRows(this.Table.ChildRelations["TargetCompound_ISTDCompoundID"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AnalyteQualifierRow : global::System.Data.DataRow {
            
            private global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteQualifierDataTable tableAnalyteQualifier;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AnalyteQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAnalyteQualifier = ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteQualifierDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableAnalyteQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tableAnalyteQualifier.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableAnalyteQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tableAnalyteQualifier.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableAnalyteQualifier.AnalyteIDColumn]));
                }
                set {
                    this[this.tableAnalyteQualifier.AnalyteIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    return ((short)(this[this.tableAnalyteQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tableAnalyteQualifier.QualifierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicAnalyteQualifierChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableAnalyteQualifier.GraphicAnalyteQualifierChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicAnalyteQualifierChromatogram\' in table \'AnalyteQualifier" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyteQualifier.GraphicAnalyteQualifierChromatogramColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableAnalyteQualifier.MZ__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ__Chromatogram__\' in table \'AnalyteQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableAnalyteQualifier.MZ__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeResponse__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableAnalyteQualifier.RelativeResponse__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponse__Chromatogram__\' in table \'AnalyteQualifie" +
                                "r\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyteQualifier.RelativeResponse__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Uncertainty__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableAnalyteQualifier.Uncertainty__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Uncertainty__Chromatogram__\' in table \'AnalyteQualifier\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyteQualifier.Uncertainty__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow TargetCompoundRowParent {
                get {
                    return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicAnalyteQualifierChromatogramNull() {
                return this.IsNull(this.tableAnalyteQualifier.GraphicAnalyteQualifierChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicAnalyteQualifierChromatogramNull() {
                this[this.tableAnalyteQualifier.GraphicAnalyteQualifierChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZ__Chromatogram__Null() {
                return this.IsNull(this.tableAnalyteQualifier.MZ__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZ__Chromatogram__Null() {
                this[this.tableAnalyteQualifier.MZ__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeResponse__Chromatogram__Null() {
                return this.IsNull(this.tableAnalyteQualifier.RelativeResponse__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeResponse__Chromatogram__Null() {
                this[this.tableAnalyteQualifier.RelativeResponse__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUncertainty__Chromatogram__Null() {
                return this.IsNull(this.tableAnalyteQualifier.Uncertainty__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUncertainty__Chromatogram__Null() {
                this[this.tableAnalyteQualifier.Uncertainty__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.PeakQualifierRow[] GetPeakQualifierRows() {
                return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.PeakQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ReplicateOrPeakRow : global::System.Data.DataRow {
            
            private global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.ReplicateOrPeakDataTable tableReplicateOrPeak;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReplicateOrPeakRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableReplicateOrPeak = ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.ReplicateOrPeakDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableReplicateOrPeak.BatchIDColumn]));
                }
                set {
                    this[this.tableReplicateOrPeak.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableReplicateOrPeak.SampleIDColumn]));
                }
                set {
                    this[this.tableReplicateOrPeak.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableReplicateOrPeak.AnalyteIDColumn]));
                }
                set {
                    this[this.tableReplicateOrPeak.AnalyteIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    return ((short)(this[this.tableReplicateOrPeak.PeakIDColumn]));
                }
                set {
                    this[this.tableReplicateOrPeak.PeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime__ChromatogramOrTimechart__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.IntegrationEndTime__ChromatogramOrTimechart__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime__ChromatogramOrTimechart__\' in table \'R" +
                                "eplicateOrPeak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.IntegrationEndTime__ChromatogramOrTimechart__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime__ChromatogramOrTimechart__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.IntegrationStartTime__ChromatogramOrTimechart__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime__ChromatogramOrTimechart__\' in table" +
                                " \'ReplicateOrPeak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.IntegrationStartTime__ChromatogramOrTimechart__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated__ChromatogramOrTimechart__ {
                get {
                    try {
                        return ((bool)(this[this.tableReplicateOrPeak.ManuallyIntegrated__ChromatogramOrTimechart__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated__ChromatogramOrTimechart__\' in table " +
                                "\'ReplicateOrPeak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.ManuallyIntegrated__ChromatogramOrTimechart__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakArea__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.PeakArea__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakArea__Chromatogram__\' in table \'ReplicateOrPeak\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.PeakArea__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakHeight__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.PeakHeight__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakHeight__Chromatogram__\' in table \'ReplicateOrPeak" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.PeakHeight__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakTargetResponse__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.PeakTargetResponse__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakTargetResponse__Chromatogram__\' in table \'Replicat" +
                                "eOrPeak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.PeakTargetResponse__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplicateCPS__Spectrum__ {
                get {
                    try {
                        return ((string)(this[this.tableReplicateOrPeak.ReplicateCPS__Spectrum__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplicateCPS__Spectrum__\' in table \'ReplicateOrPeak\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.ReplicateCPS__Spectrum__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplicateDetectorMode__Spectrum__ {
                get {
                    try {
                        return ((string)(this[this.tableReplicateOrPeak.ReplicateDetectorMode__Spectrum__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplicateDetectorMode__Spectrum__\' in table \'ReplicateO" +
                                "rPeak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.ReplicateDetectorMode__Spectrum__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ReplicateRatio__Spectrum__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.ReplicateRatio__Spectrum__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplicateRatio__Spectrum__\' in table \'ReplicateOrPeak" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.ReplicateRatio__Spectrum__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReplicateReject__Spectrum__ {
                get {
                    try {
                        return ((bool)(this[this.tableReplicateOrPeak.ReplicateReject__Spectrum__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplicateReject__Spectrum__\' in table \'ReplicateOrPea" +
                                "k\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.ReplicateReject__Spectrum__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime__Chromatogram__ {
                get {
                    try {
                        return ((double)(this[this.tableReplicateOrPeak.RetentionTime__Chromatogram__Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime__Chromatogram__\' in table \'ReplicateOrPe" +
                                "ak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReplicateOrPeak.RetentionTime__Chromatogram__Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow TargetCompoundRowParent {
                get {
                    return ((global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPMSReportDataSet.AnalyteRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Peak"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Peak"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTime__ChromatogramOrTimechart__Null() {
                return this.IsNull(this.tableReplicateOrPeak.IntegrationEndTime__ChromatogramOrTimechart__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTime__ChromatogramOrTimechart__Null() {
                this[this.tableReplicateOrPeak.IntegrationEndTime__ChromatogramOrTimechart__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTime__ChromatogramOrTimechart__Null() {
                return this.IsNull(this.tableReplicateOrPeak.IntegrationStartTime__ChromatogramOrTimechart__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTime__ChromatogramOrTimechart__Null() {
                this[this.tableReplicateOrPeak.IntegrationStartTime__ChromatogramOrTimechart__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegrated__ChromatogramOrTimechart__Null() {
                return this.IsNull(this.tableReplicateOrPeak.ManuallyIntegrated__ChromatogramOrTimechart__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegrated__ChromatogramOrTimechart__Null() {
                this[this.tableReplicateOrPeak.ManuallyIntegrated__ChromatogramOrTimechart__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakArea__Chromatogram__Null() {
                return this.IsNull(this.tableReplicateOrPeak.PeakArea__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakArea__Chromatogram__Null() {
                this[this.tableReplicateOrPeak.PeakArea__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakHeight__Chromatogram__Null() {
                return this.IsNull(this.tableReplicateOrPeak.PeakHeight__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakHeight__Chromatogram__Null() {
                this[this.tableReplicateOrPeak.PeakHeight__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakTargetResponse__Chromatogram__Null() {
                return this.IsNull(this.tableReplicateOrPeak.PeakTargetResponse__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakTargetResponse__Chromatogram__Null() {
                this[this.tableReplicateOrPeak.PeakTargetResponse__Chromatogram__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplicateCPS__Spectrum__Null() {
                return this.IsNull(this.tableReplicateOrPeak.ReplicateCPS__Spectrum__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplicateCPS__Spectrum__Null() {
                this[this.tableReplicateOrPeak.ReplicateCPS__Spectrum__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplicateDetectorMode__Spectrum__Null() {
                return this.IsNull(this.tableReplicateOrPeak.ReplicateDetectorMode__Spectrum__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplicateDetectorMode__Spectrum__Null() {
                this[this.tableReplicateOrPeak.ReplicateDetectorMode__Spectrum__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplicateRatio__Spectrum__Null() {
                return this.IsNull(this.tableReplicateOrPeak.ReplicateRatio__Spectrum__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplicateRatio__Spectrum__Null() {
                this[this.tableReplicateOrPeak.ReplicateRatio__Spectrum__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplicateReject__Spectrum__Null() {
                return this.IsNull(this.tableReplicateOrPeak.ReplicateReject__Spectrum__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplicateReject__Spectrum__Null() {
                this[this.tableReplicateOrPeak.ReplicateReject__Spectrum__Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTime__Chromatogram__Null() {
                return this.IsNull(this.tableReplicateOrPeak.RetentionTime__Chromatogram__Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTime__Chromatogram__Null() {
                this[this.tableReplicateOrPeak.RetentionTime__Chromatogram__Column] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
