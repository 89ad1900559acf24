using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// 標準液レベル
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SpecialLevelName
    {
        /// <summary>
        /// Sole member with value 0, so every SpecialLevelName value that is not cast from another
        /// integer is y.
        /// </summary>
        [DisplayTextResource("SpecialLevelName_y")]             y,
        [DisplayTextResource("SpecialLevelName_Intercept")]     Intercept,
        [DisplayTextResource("SpecialLevelName_Blank")]         Blank,
        // The level name a reslope calibration point shows (the calibration view, IcpCalibrationGrid).
        [DisplayTextResource("SpecialLevelName_reslope")]       reslope
    };
    #endregion
}
