using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Data mode of a sample. The batch table stores the member name in its DataModeOfSample
    /// column and callers compare the stored name, so each mode has one name: spectrum data is
    /// Spectrum, time-resolved data TimeResolved.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum DataModeOfSample
    {
        [DisplayTextResource("DataModeOfSample_Spectrum")] Spectrum,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] TimeResolved,
        [DisplayTextResource("DataModeOfSample_Raw")] Raw
    }
}
