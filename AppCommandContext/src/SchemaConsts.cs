/*
 * Holds the string names of the Batch, TargetCompound, Calibration, TargetQualifier, Peak and
 * PeakQualifier tables, their columns and the relations between them, plus names of batch-level
 * attributes. Other code uses them to index tables and rows by name instead of repeating literals.
 * The class cannot be instantiated and has only static members.
 */
#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Constants of tables and relations
    /// </summary>
    public sealed class SchemaConsts
    {
        /// <summary>
        /// These four are const, so their values are copied into compiled callers at build time;
        /// the static readonly fields below are read at run time, so changing a const needs its
        /// callers rebuilt.
        /// </summary>
        public const string BatchAttrSchemaVersion = "SchemaVersion";
        public const string BatchAttrDataTimeStamp = "TimeStamp";
        public const string BatchAttrDataVersion = "DataVersion";
        public const string BatchAttrBatchState = "BatchState";

        /// <summary>
        /// prohibit instantiation
        /// </summary>
        private SchemaConsts()
        {
        }

        // Table names
        public static readonly string BatchTableName = "Batch";
        /// <summary>
        /// BatchID and SampleID together address a Batch row, as in SampleRowId, which writes and
        /// looks up a row through these two column names.
        /// </summary>
        public static readonly string BatchBatchID = "BatchID";
        public static readonly string BatchSampleID = "SampleID";
        public static readonly string BatchDAMethod = "DAMethod";
        public static readonly string BatchSampleName = "SampleName";
        public static readonly string BatchSamplePosition = "SamplePosition";
        public static readonly string BatchSampleType = "SampleType";
        public static readonly string BatchLevelName = "LevelName";

        /// <summary>
        /// TargetCompound repeats the Batch key columns and adds CompoundID, the three-part key
        /// that TargetCompoundRowId uses.
        /// </summary>
        public static readonly string TargetCompoundTableName = "TargetCompound";
        /// <summary>
        /// Every table here spells its batch and sample columns "BatchID" and "SampleID";
        /// MethodReader relies on that by writing the Batch column names into added rows of any
        /// table.
        /// </summary>
        public static readonly string TargetCompoundBatchID = "BatchID";
        public static readonly string TargetCompoundSampleID = "SampleID";
        public static readonly string TargetCompoundCompoundID = "CompoundID";
        public static readonly string TargetCompoundCompoundName = "CompoundName";
        public static readonly string TargetCompoundCompoundType = "CompoundType";
        public static readonly string TargetCompoundMZ = "MZ";
        public static readonly string TargetCompoundRetentionTime = "RetentionTime";
        public static readonly string TargetCompoundCurveFit = "CurveFit";
        public static readonly string TargetCompoundCurveFitWeight = "CurveFitWeight";
        public static readonly string TargetCompoundCurveFitOrigin = "CurveFitOrigin";
        public static readonly string TargetCompoundPrimaryHitPeakID = "PrimaryHitPeakID";
        public static readonly string TargetCompoundISTDConcentration = "ISTDConcentration";
        public static readonly string TargetCompoundExpectedConcentration = "ExpectedConcentration";
        public static readonly string TargetCompoundTransition = "Transition";

        /// <summary>
        /// Calibration rows carry the compound key (batch, sample, compound) plus a LevelID per
        /// calibration level.
        /// </summary>
        public static readonly string CalibrationTableName = "Calibration";
        public static readonly string CalibrationBatchID = "BatchID";
        public static readonly string CalibrationSampleID = "SampleID";
        public static readonly string CalibrationCompoundID = "CompoundID";
        public static readonly string CalibrationLevelID = "LevelID";
        public static readonly string CalibrationCalibrationName = "CalibrationName";
        public static readonly string CalibrationLevelName = "LevelName";
        public static readonly string CalibrationLevelResponse = "LevelResponse";
        public static readonly string CalibrationLevelConcentration = "LevelConcentration";
        public static readonly string CalibrationLevelEnable = "LevelEnable";

        /// <summary>
        /// TargetQualifier adds QualifierID to the compound key, matching the four-part key of
        /// TargetQualifierRowId.
        /// </summary>
        public static readonly string TargetQualifierTableName = "TargetQualifier";
        public static readonly string TargetQualifierBatchID = "BatchID";
        public static readonly string TargetQualifierSampleID = "SampleID";
        public static readonly string TargetQualifierCompoundID = "CompoundID";
        public static readonly string TargetQualifierQualifierID = "QualifierID";
        public static readonly string TargetQualifierMZ = "MZ";
        public static readonly string TargetQualifierRelativeResponse = "RelativeResponse";

        /// <summary>
        /// Peak rows carry the compound key plus their own PeakID; area, retention time, response
        /// and calculated concentration are stored per peak.
        /// </summary>
        public static readonly string PeakTableName = "Peak";
        public static readonly string PeakBatchID = "BatchID";
        public static readonly string PeakSampleID = "SampleID";
        public static readonly string PeakCompoundID = "CompoundID";
        public static readonly string PeakPeakID = "PeakID";
        public static readonly string PeakArea = "Area";
        public static readonly string PeakRetentionTime = "RetentionTime";
        public static readonly string PeakTargetResponse = "TargetResponse";
        public static readonly string PeakCalculatedConcentration = "CalculatedConcentration";

        /// <summary>
        /// Column names such as Area and RetentionTime repeat across tables, so a name alone does
        /// not say which table it belongs to.
        /// </summary>
        public static readonly string PeakQualifierTableName = "PeakQualifier";
        public static readonly string PeakQualifierBatchID = "BatchID";
        public static readonly string PeakQualifierSampleID = "SampleID";
        public static readonly string PeakQualifierCompoundID = "CompoundID";
        public static readonly string PeakQualifierArea = "Area";
        public static readonly string PeakQualifierRetentionTime = "RetentionTime";

        // Relation names
        public static readonly string RelationFkBatchTargetCompound = "FK_Batch_TargetCompound";
        /// <summary>
        /// Each FK name joins two table names from above, such as Batch and TargetCompound.
        /// </summary>
        public static readonly string RelationFkTargetCompoundTargetQualifier = "FK_TargetCompound_TargetQualifier";
        public static readonly string RelationFkTargetQualifierPeakQualifier = "FK_TargetQualifier_PeakQualifier";
        public static readonly string RelationFkTargetCompoundPeak = "FK_TargetCompound_Peak";
        public static readonly string RelationFkPeakPeakQualifier = "FK_Peak_PeakQualifier";
        public static readonly string RelationFkTargetCompoundCalibration = "FK_TargetCompound_Calibration";
        /// <summary>
        /// Unlike the others this relation name has no FK prefix and names the TargetCompound table
        /// together with an ISTDCompoundID column.
        /// </summary>
        public static readonly string RelationTargetCompoundISTDCompoundID = "TargetCompound_ISTDCompoundID";
    }
}
