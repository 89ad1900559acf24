/*
 * Names relations between tables. Each FK name joins "FK" and two table names with underscores,
 * for example FK_Batch_TargetCompound.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
// relations between tables!

    public class Relations
{
        public const string FKBatchTargetCompound = "FK_Batch_TargetCompound";
        public const string FKTargetCompoundTargetQualifier = "FK_TargetCompound_TargetQualifier";
        public const string FKTargetQualifierPeakQualifier = "FK_TargetQualifier_PeakQualifier";

        public const string FKTargetCompoundPeak = "FK_TargetCompound_Peak";
        public const string FKPeakPeakQualifier = "FK_Peak_PeakQualifier";
        public const string FKTargetCompoundCalibration = "FK_TargetCompound_Calibration";

        /// <summary>
        /// This is the only name without the FK prefix. It equals TargetCompound.TableName, an
        /// underscore and TargetCompound.ISTDCompoundID, and Peak.RelationISTDCompoundPeak embeds
        /// it.
        /// </summary>
        public const string TargetCompoundISTDCompoundID = "TargetCompound_ISTDCompoundID";
}
}
