/*
 * Declares the two kinds Target (0, the default) and Qualifier (1), and each carries a display
 * text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// TargetQualifier種別
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum TargetQualifierType
    {
        [DisplayTextResource("TargetQualifierType_Target")]         Target,
        [DisplayTextResource("TargetQualifierType_Qualifier")]      Qualifier
    }

    #endregion
}
