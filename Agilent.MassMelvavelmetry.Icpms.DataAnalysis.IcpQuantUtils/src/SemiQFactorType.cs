/*
 * Names the four factor types, HeliumDefault (0) to CurrentCorrected (3), without display text
 * resource keys.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// SemiQFactorのタイプ
    /// </summary>
    public enum SemiQFactorType
    {
        HeliumDefault,
        NoGasDefault,
        CurrentOriginal,
        CurrentCorrected
    };
    #endregion
}
