/*
 * Names the items of the factor correction parameters XML, and each member carries a display text
 * resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// SemiQFactorCorrectionParameters.XMLの項目一覧
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SQFactorCorrectionParametersXmlItems
    {
        /// <summary>
        /// The members are 0, 1 and 2; their keys use ElemN where the member names use StdElementN.
        /// </summary>
        [DisplayTextResource("SQFactorCorrectionParametersXmlItems_ElemN_AtomicNumber")] StdElementN_AtomicNumber,
        [DisplayTextResource("SQFactorCorrectionParametersXmlItems_ElemN_Concentration")] StdElementN_Concentration,
        [DisplayTextResource("SQFactorCorrectionParametersXmlItems_ElemN_Unit")]          StdElementN_Unit
    };
    #endregion
}
