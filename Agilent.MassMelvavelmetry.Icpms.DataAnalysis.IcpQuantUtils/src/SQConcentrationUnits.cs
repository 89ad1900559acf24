/*
 * Declares the concentration units for semi-quantitative results, and each member carries a
 * display text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// １：半定量の含有量単位
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SQConcentrationUnits
    {
        /// <summary>
        /// AUTO is 0 and so is the default of an unassigned value; NONE is 19, not 0.
        /// </summary>
        [DisplayTextResource("SQConcentrationUnits_AUTO")]       AUTO,
        /// <summary>
        /// PPM through UgG use keys with the ConcentrationUnits_ prefix, and the other members use
        /// the SQConcentrationUnits_ prefix, so editing one of those unprefixed keys changes the
        /// text wherever that key is used.
        /// </summary>
        [DisplayTextResource("ConcentrationUnits_PPM")]          PPM,
        [DisplayTextResource("ConcentrationUnits_PPB")]          PPB,
        [DisplayTextResource("ConcentrationUnits_PPT")]          PPT,
        [DisplayTextResource("ConcentrationUnits_UgMl")]         UgMl,
        [DisplayTextResource("ConcentrationUnits_NgMl")]         NgMl,
        [DisplayTextResource("ConcentrationUnits_PgMl")]         PgMl,
        [DisplayTextResource("ConcentrationUnits_MgL")]          MgL,
        [DisplayTextResource("ConcentrationUnits_UgL")]          UgL,
        [DisplayTextResource("ConcentrationUnits_NgL")]          NgL,
        [DisplayTextResource("ConcentrationUnits_MgKg")]         MgKg,
        [DisplayTextResource("ConcentrationUnits_UgKg")]         UgKg,
        [DisplayTextResource("ConcentrationUnits_UgG")]          UgG,
        [DisplayTextResource("SQConcentrationUnits_pg_L")]       pg_L,
        [DisplayTextResource("SQConcentrationUnits_g_L")]        g_L,
        [DisplayTextResource("SQConcentrationUnits_mg_L_Kg")]    mg_L_Kg,
        [DisplayTextResource("SQConcentrationUnits_ug_L_L")]     ug_L_L,
        [DisplayTextResource("SQConcentrationUnits_ug_L_Kg")]    ug_L_Kg,
        [DisplayTextResource("SQConcentrationUnits_mg_L_L")]     mg_L_L,
        [DisplayTextResource("SQConcentrationUnits_NONE")] NONE,
        /// <summary>
        /// MatchInternalStandard is 20, the last member.
        /// </summary>
        [DisplayTextResource("SQConcentrationUnits_MatchInternalStandard")] MatchInternalStandard,
    };

    #endregion

}
