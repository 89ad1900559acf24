/*
 * Declares the two standard modes, IStd (0, the default) and EStd (1), and each carries a display
 * text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// 標準ボタンプレスの内標/標準
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum StandardMode
    {
        [DisplayTextResource("StandardMode_IStd")]          IStd,
        [DisplayTextResource("StandardMode_EStd")]          EStd
    };

    #endregion

}
