/*
 * Declares the two semi-quantitative modes, He (0, the default) and NonGas (1), and each carries a
 * display text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// 半定量モード
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SQMode
    {
        [DisplayTextResource("SQMode_He")]          He,
        [DisplayTextResource("SQMode_NonGas")]      NonGas
    }

    #endregion

}
