/*
 * Declares two single-member enumerations: UnassignedSampleType, whose Unknown (0) has a display
 * text key, and UnassingnedKey, whose None (0) has no key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// 未割り当て
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum UnassignedSampleType
    {
        [DisplayTextResource("UnassignedSampleType_Unknown")]        Unknown
    }

    /// <summary>
    /// 未割り当て
    /// </summary>
    public enum UnassingnedKey
    {
        None
    }
    #endregion
}
