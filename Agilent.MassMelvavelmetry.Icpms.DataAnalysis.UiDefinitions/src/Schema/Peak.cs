/*
 * Defines the peak-table column names. Most are literal strings equal to the member name, but Area
 * and CalculatedConcentration take their values from the quantitative SchemaConsts.
 * RelationISTDCompoundPeak is built from two relation names there. Those three values are
 * therefore fixed only when the class is first initialized at run time.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    // Schema definitions for the Peak Table. This primarily contain aliases for the original column
    // names. These aliases are used because the Dot Net Windows DataGrid does not allow two 
    // columns in the table style to have the same column name. The alias name are introduced in the
    // designed Table Style in the DataGrid
    public class Peak
    {
        /// <summary>
        /// The private constructor leaves the static fields as the only way to use the class.
        /// </summary>
        private Peak()
        {
        }

        /// <summary>
        /// This field and CalculatedConcentration change only when SchemaConsts changes; editing
        /// the literal members here has no effect on them.
        /// </summary>
        public static readonly string Area = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.PeakArea;
        public static readonly string AreaCorrectionResponse = "AreaCorrectionResponse";
		public static readonly string Accuracy = "Accuracy";
        public static readonly string BaselineEnd = "BaselineEnd";
        public static readonly string BaselineStandardDeviation = "BaselineStandardDeviation";
        public static readonly string BaselineStart = "BaselineStart";
        public static readonly string CalculatedConcentration = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.PeakCalculatedConcentration;
        public static readonly string FinalConcentration = "FinalConcentration";
        public static readonly string Height = "Height";
        public static readonly string IntegrationEndTime = "IntegrationEndTime";
        public static readonly string IntegrationStartTime = "IntegrationStartTime";
		public static readonly string IntegrationMetricDetail = "IntegrationMetricDetail";
		public static readonly string IntegrationMetricQualityFlags = "IntegrationMetricQualityFlags";
		public static readonly string IntegrationQualityMetric = "IntegrationQualityMetric";
        public static readonly string ISTDConcentrationRatio = "ISTDConcentrationRatio";
        public static readonly string ISTDRelativeResponseFactor = "ISTDRelativeResponseFactor";
        public static readonly string ISTDResponseRatio = "ISTDResponseRatio";
        public static readonly string MatrixSpikePercentRecovery = "MatrixSpikePercentRecovery";
        public static readonly string MatrixSpikePercentDeviation = "MatrixSpikePercentDeviation";
        public static readonly string ManuallyIntegrated = "ManuallyIntegrated";
        /// <summary>
        /// string.Concat joins the ISTD-compound relation name, an underscore and the
        /// target-compound-to-peak relation name, so parts "A" and "B" give "A_B". QCSchemaConsts
        /// builds RelationISTDTypeQCTypeFKQCSampleAnalyte with the same join pattern.
        /// </summary>
        public static readonly string RelationISTDCompoundPeak = string.Concat(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.RelationTargetCompoundISTDCompoundID, '_', Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.RelationFkTargetCompoundPeak);
        public static readonly string RelativeRetentionTime = "RelativeRetentionTime";
        public static readonly string ResponseRatio = "ResponseRatio";
        public static readonly string RetentionTimeDifference = "RetentionTimeDifference";
        public static readonly string SelectedGroupRetentionTime = "SelectedGroupRetentionTime";
        public static readonly string SelectedTargetRetentionTime = "SelectedTargetRetentionTime";
        public static readonly string SignalToNoiseRatio = "SignalToNoiseRatio";
        public static readonly string SurrogatePercentRecovery = "SurrogatePercentRecovery";
        public static readonly string TargetResponse = "TargetResponse";
        public static readonly string Width = "Width";
        public static readonly string IntegrationTime = "IntegrationTime";
        public static readonly string CalculatedConcentrationSD = "CalculatedConcentrationSD";
        /// <summary>
        /// Same value as the DetectorMode columns in the Calibration and IR schemas.
        /// </summary>
        public static readonly string DetectorMode = "DetectorMode";
        public static readonly string SQResult = "SQResult";
        public static readonly string SQResultFlag = "SQResultFlag";

        public static readonly string Count= "Count";
        public static readonly string CPSCorrectedByMassBias = "CPSCorrectedByMassBias";
        public static readonly string IDResult = "IDResult"; 
        public static readonly string ISTDCheckFailFlag = "ISTDCheckFailFlag";
        public static readonly string QCFailFlag = "QCFailFlag";
        /// <summary>
        /// Measured-value columns exist for QC numbers 1 to 4 and for the ISTD; there is no column
        /// for any other QC number.
        /// </summary>
        public static readonly string QC1MeasuredValue = "QC1MeasuredValue";
        public static readonly string QC2MeasuredValue = "QC2MeasuredValue";
        public static readonly string QC3MeasuredValue = "QC3MeasuredValue";
        public static readonly string QC4MeasuredValue = "QC4MeasuredValue";
        public static readonly string ISTDMeasuredValue = "ISTDMeasuredValue";
        public static readonly string RetentionTime = "RetentionTime";
        public static readonly string OutlierOutOfCalibrationRange = "OutlierOutOfCalibrationRange";
        public static readonly string CPS = "CPS";
        public static readonly string Reject = "Reject";

        /// <summary>
        /// These four carry a Peak prefix in their member names but not in their values, so
        /// PeakBatchID is "BatchID", the same string as Calibration.CalibrationBatchID and
        /// IRDenominator.BatchID.
        /// </summary>
        public static readonly string PeakBatchID = "BatchID";
        public static readonly string PeakSampleID = "SampleID";
        public static readonly string PeakCompoundID = "CompoundID";
        public static readonly string PeakPeakID = "PeakID";
        /// <summary>
        /// These two are separate from Count, CPS and CPSCorrectedByMassBias above, so each is
        /// addressed by its own distinct string.
        /// </summary>
        public static readonly string RawCountOrCPS = "RawCountOrCPS";
        public static readonly string MassBiasCorrectedCountOrCPS = "MassBiasCorrectedCountOrCPS";
    }
}
