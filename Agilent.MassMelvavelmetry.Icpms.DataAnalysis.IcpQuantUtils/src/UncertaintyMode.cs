/*
 * Declares the two uncertainty modes, Relative (0, the default) and Absolute (1), and each carries
 * a display text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// 不確かさモード
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum UncertaintyMode
    {
        [DisplayTextResource("UncertaintyMode_Relative")]       Relative,
        [DisplayTextResource("UncertaintyMode_Absolute")]       Absolute
    }
    #endregion
}
