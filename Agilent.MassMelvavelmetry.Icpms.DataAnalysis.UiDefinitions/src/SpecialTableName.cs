using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{
    /// <summary>
    /// Represents Special Table name and relation name.
    /// </summary>
    public class SpecialTableName
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public SpecialTableName()
        {
        }

        /// <summary>
        /// The constant names for Semi quant method.
        /// </summary>
        public class SQ
        {
            /// <summary>
            /// Private so the nested class only groups static names and is never instantiated.
            /// </summary>
            private SQ()
            {
            }

            /// <summary>
            /// Every SQ name below is the shared schema name with this prefix in front, so a
            /// semi-quant table or relation never collides with the full-quant one of the same base
            /// name in a single DataSet. Changing the prefix renames every SQ table and relation at
            /// once, and data or code that looks them up by the old names will no longer find them.
            /// </summary>
            private static readonly string Prefix = "SQ_";

            /// <summary>
            /// Gets the table name for Batch.
            /// </summary>
            public static readonly string BatchTableName = Prefix + SchemaConsts.BatchTableName;
            /// <summary>
            /// Gets the relation name for Batch-TargetCompound relation.
            /// </summary>
            public static readonly string RelationFkBatchTargetCompound = Prefix + SchemaConsts.RelationFkBatchTargetCompound;
            /// <summary>
            /// Gets the relation name for TargetCompound-Calibration relation.
            /// </summary>
            public static readonly string RelationFkTargetCompoundCalibration = Prefix + SchemaConsts.RelationFkTargetCompoundCalibration;
            /// <summary>
            /// Gets the relation name for TargetCompound-TargetQualifier relation.
            /// </summary>
            public static readonly string RelationFkTargetCompoundTargetQualifier = Prefix + SchemaConsts.RelationFkTargetCompoundTargetQualifier;
            /// <summary>
            /// Gets the relation name for TargetCompound-Peak relation.
            /// </summary>
            public static readonly string RelationFkTargetCompoundPeak = Prefix + SchemaConsts.RelationFkTargetCompoundPeak;
            /// <summary>
            /// Gets the relation name for TargetQualifier-PeakQualifier relation.
            /// </summary>
            public static readonly string RelationFkTargetQualifierPeakQualifier = Prefix + SchemaConsts.RelationFkTargetQualifierPeakQualifier;
            /// <summary>
            /// Gets the relation name for TargetCompound-ISTDCompoundID relation.
            /// </summary>
            public static readonly string RelationTargetCompoundISTDCompoundID = Prefix + SchemaConsts.RelationTargetCompoundISTDCompoundID;
            /// <summary>
            /// Gets the relation name for ISTDCompound-Peak relation.
            /// </summary>
            public static readonly string RelationISTDCompoundPeak = Prefix + SchemaConsts.RelationTargetCompoundISTDCompoundID + "_" + SchemaConsts.RelationFkTargetCompoundPeak;
        }
    }
}
