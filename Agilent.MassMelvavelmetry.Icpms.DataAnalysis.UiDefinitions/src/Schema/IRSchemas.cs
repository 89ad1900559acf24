namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    /// <summary>
    /// Contains constants for the IR denominator table
    /// </summary>
    public class IRDenominator
    {
        #region Tables & Columns

        /// <summary>
        /// Name of the IR denominator table
        /// </summary>
        public static readonly string IRDenominatorTableName = "IRDenominator";
        /// <summary>
        /// Name of the batch ID column in the table 
        /// </summary>
        public static readonly string BatchID = "BatchID";
        /// <summary>
        /// Name of the sample ID column in the table 
        /// </summary>
        public static readonly string SampleID = "SampleID";
        /// <summary>
        /// Name of the compound ID column in the table 
        /// </summary>
        public static readonly string CompoundID = "CompoundID";
        /// <summary>
        /// Name of the denominator ID column in the table 
        /// </summary>
        public static readonly string DenominatorID = "DenominatorID";
        /// <summary>
        /// Name of the count per second column in the table 
        /// </summary>
        public static readonly string CPS = "CPS";
        /// <summary>
        /// Name of the mass bias corrected column in the table 
        /// </summary>
        public static readonly string MBCC = "MBCC";
        /// <summary>
        /// Name of the ratio column in the table. 
        /// </summary>
        public static readonly string Ratio = "Ratio";
        /// <summary>
        /// Name of the count per second relative standard deviation column in the table 
        /// </summary>
        public static readonly string CPSRSD = "CPSRSD";
        /// <summary>
        /// Name of the ratio relative standard deviation column in the table 
        /// </summary>
        public static readonly string RatioRSD = "RatioRSD";
        /// <summary>
        /// Name of the mass spec detector mode column in the table.  
        /// This MSDetectorMode type value indicates the Analog / Pulse mode of the mass spec detector 
        /// when the corresponding IR denominator value was generated. 
        /// </summary>
        public static readonly string DetectorMode = "DetectorMode";
        /// <summary>
        /// Name of the abundance column in the DataTable 
        /// </summary>
        /// <remarks>Although this is not an actual column in the table, there is hash table with this key in the results block</remarks>
        public const string Abundance = "Abundance";
        /// <summary>
        /// Name of the M/Z column in the DataTable 
        /// </summary>
        /// <remarks>Although this is not an actual column in the table, there is hash table with this key in the results block</remarks>
        public const string MZ = "MZ";
        #endregion

        #region Relations
        /// <summary>
        /// Name of the foreign key relation that joins the IR denominator table to the IR target compound table
        /// </summary>
        public static readonly string RelationFKTargetCompoundIRDenominator = "FK_TargetCompound_IRDenominator";
        #endregion
    }
    /// <summary>
    /// Contains constants for the IR replicate table
    /// </summary>
    public class IRReplicate 
    {
        #region Tables & Columns

        /// <summary>
        /// Name of the relation between IR denominator & IR replicate tables. 
        /// </summary>
        public static readonly string RelationFKIRDenominatorIRReplicate = "FK_IRDenominator_IRReplicate";
        /// <summary>
        /// Name of the IR replicate tables
        /// </summary>
        public static readonly string IRReplicateTableName = "IRReplicate";
        /// <summary>
        /// Name of the batch ID column in the table 
        /// </summary>
        public static readonly string BatchID = "BatchID";
        /// <summary>
        /// Name of the sample ID column in the table 
        /// </summary>
        public static readonly string SampleID = "SampleID";
        /// <summary>
        /// Name of the compound ID column in the table 
        /// </summary>
        public static readonly string CompoundID = "CompoundID";
        /// <summary>
        /// Name of the denominator ID column in the table 
        /// </summary>
        public static readonly string DenominatorID = "DenominatorID";
        /// <summary>
        /// Name of the replicate column in the table 
        /// </summary>
        public static readonly string ReplicateID = "ReplicateID";
        /// <summary>
        /// Name of the count per second column in the table 
        /// </summary>
        public static readonly string CPS = "CPS";
        /// <summary>
        /// Name of the ratio column in the table. 
        /// </summary>
        public static readonly string Ratio = "Ratio";
        /// <summary>
        /// Name of the mass spec detector mode column in the table.  
        /// This MSDetectorMode type value indicates the Analog / Pulse mode of the mass spec detector 
        /// when the corresponding IR denominator value was generated. 
        /// </summary>
        public static readonly string DetectorMode = "DetectorMode";

        #endregion
    }
}
