using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Interference correction setting of an analysis method. Each spelling that callers use is a
    /// member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum InterferenceCorrection
    {
        [DisplayTextResource("InterferenceCorrection_None")] None,
        [DisplayTextResource("InterferenceCorrection_Custom")] Custom,
        [DisplayTextResource("InterferenceCorrection_Design7")] Design7,
        [DisplayTextResource("InterferenceCorrection_DontUse")] DontUse,
        [DisplayTextResource("InterferenceCorrection_IsNone")] IsNone,
        [DisplayTextResource("InterferenceCorrection_NoCorrection")] NoCorrection,
        [DisplayTextResource("InterferenceCorrection_Off")] Off,
        [DisplayTextResource("InterferenceCorrection_On")] On,
        [DisplayTextResource("InterferenceCorrection_Save")] Save,
        [DisplayTextResource("InterferenceCorrection_Unspecified")] Unspecified
    }
}
