/*
 * Declares the item names of the ISTD correction parameters XML and the semi-quantitative ISTD
 * modes, and each member of both enums carries a display text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// SemiQISTDCorrectionParameters.XMLの項目一覧
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SQISTDCorrectionParametersXmlItems
    {
        /// <summary>
        /// ISTDMode is 0 and the three ISTDElementN items are 1 to 3; their keys use ElemN where
        /// the member names use ISTDElementN.
        /// </summary>
        [DisplayTextResource("SQISTDCorrectionParametersXmlItems_ISTDMode")]             ISTDMode,
        [DisplayTextResource("SQISTDCorrectionParametersXmlItems_ElemN_AtomicNumber")]   ISTDElementN_AtomicNumber,
        [DisplayTextResource("SQISTDCorrectionParametersXmlItems_ElemN_Concentration")]  ISTDElementN_Concentration,
        [DisplayTextResource("SQISTDCorrectionParametersXmlItems_ElemN_Unit")]           ISTDElementN_Unit
    };

    /// <summary>
    /// SemiQの内標モード
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SQISTDModes
    {
        /// <summary>
        /// Auto is 0 and so is the default mode; AllElements, the last member, is 4.
        /// </summary>
        [DisplayTextResource("SQISTDMode_Auto")]             Auto,
        [DisplayTextResource("SQISTDMode_General")]          General,
        /// <summary>
        /// singleElement and multiElement begin in lower case, so a case-sensitive parse of
        /// SingleElement or MultiElement finds no member.
        /// </summary>
        [DisplayTextResource("SQISTDMode_singleElement")]    singleElement,
        [DisplayTextResource("SQISTDMode_multiElement")]     multiElement,
        [DisplayTextResource("SQISTDMode_AllElements")] AllElements,
    };
    #endregion
}
