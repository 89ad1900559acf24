/*
 * Names the Calibration table and its columns. Most of the column names share the Level prefix.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    public class Calibration
    {
        public const string TableName = "Calibration";

        // Columns
        public const string CalibrationType = "CalibrationType";
        public const string LevelAverageCounter = "LevelAverageCounter";
        public const string LevelConcentration = "LevelConcentration";
        public const string LevelEnable = "LevelEnable";
        public const string LevelName = "LevelName";
        public const string LevelID = "LevelID";
        public const string LevelResponse = "LevelResponse";
        public const string LevelResponseFactor = "LevelResponseFactor";
        public const string CalibrationSTDPathName = "CalibrationSTDPathName";
        public const string LevelRSD = "LevelRSD";

        #region Construction/Finalization
        /// <summary>
        /// Unlike Batch, the constructor is public, so instances can be created, though they carry
        /// no state.
        /// </summary>
        public Calibration()
        {
        }
        #endregion

    } // class Calibration
}
