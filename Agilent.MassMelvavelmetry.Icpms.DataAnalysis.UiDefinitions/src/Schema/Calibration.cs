/*
 * Names the calibration table and its columns. Rjct and LevelConcentrationWrapper are const and
 * get copied into calling code at compile time, while the rest are static readonly and read at run
 * time. LevelEnable takes its value from the quantitative SchemaConsts, so it is set there rather
 * than here.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    public class Calibration
    {
        public const string Rjct = "Rjct";
        public const string LevelConcentrationWrapper = "LevelConcentrationWrapper";
        private Calibration()
        {
        }

        public static readonly string CalibrationTableName = "Calibration";        
        /// <summary>
        /// The Calibration-prefixed members map to the unprefixed strings "BatchID", "SampleID" and
        /// "CompoundID", the same values the IR and peak schemas use for those columns.
        /// </summary>
        public static readonly string CalibrationBatchID = "BatchID";
        public static readonly string CalibrationSampleID = "SampleID";
        public static readonly string CalibrationCompoundID = "CompoundID";
        public static readonly string LevelID = "LevelID";
        public static readonly string CalibrationSTDPathName = "CalibrationSTDPathName";
        public static readonly string CalibrationType = "CalibrationType";
        public static readonly string LevelAverageCounter = "LevelAverageCounter";
        public static readonly string LevelConcentration = "LevelConcentration";
        public static readonly string LevelEnable = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.CalibrationLevelEnable;
        public static readonly string LevelName = "LevelName";
        public static readonly string LevelResponse = "LevelResponse";
        public static readonly string LevelResponseFactor = "LevelResponseFactor";
        public static readonly string LevelRSD = "LevelRSD";

        public static readonly string CalculatedConc = "CalculatedConc";
        public static readonly string DetectorMode = "DetectorMode";
        public static readonly string CalibrationID = "CalibrationID";
        public static readonly string MasterCalParam = "MasterCalParam";
    }
}
