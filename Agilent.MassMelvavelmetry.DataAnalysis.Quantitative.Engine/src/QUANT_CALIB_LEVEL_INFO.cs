/*
 * Holds one calibration level's concentration, response and standard file name.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_CALIB_LEVEL_INFO
    {
        internal short LevelID;
        /// <summary>
        /// Both conc and response default to -1 rather than 0 until assigned.
        /// </summary>
        internal double conc = -1;
        internal double response = -1;
        internal string CalibrationSTDFileName = "";
        internal ushort avg_counter;
    }
}
