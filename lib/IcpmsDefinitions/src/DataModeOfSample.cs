using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Data mode of a sample. The batch table stores the member name in its DataModeOfSample
    /// column. Each spelling that callers use is a member of its own, so ToString, Enum.Parse and
    /// Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum DataModeOfSample
    {
        [DisplayTextResource("DataModeOfSample_Spectrum")] Spectrum,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] TimeResolved,
        [DisplayTextResource("DataModeOfSample_Acquisition")] Acquisition,
        [DisplayTextResource("DataModeOfSample_Blank")] Blank,
        [DisplayTextResource("DataModeOfSample_Chrom")] Chrom,
        [DisplayTextResource("DataModeOfSample_Concentration")] Concentration,
        [DisplayTextResource("DataModeOfSample_Cps")] Cps,
        [DisplayTextResource("DataModeOfSample_IntegratedData")] IntegratedData,
        [DisplayTextResource("DataModeOfSample_Intensity")] Intensity,
        [DisplayTextResource("DataModeOfSample_Lt_O_in_S")] Lt_O_in_S,
        [DisplayTextResource("DataModeOfSample_MassSpectrum")] MassSpectrum,
        [DisplayTextResource("DataModeOfSample_MultiPointProcessing")] MultiPointProcessing,
        [DisplayTextResource("DataModeOfSample_Off")] Off,
        [DisplayTextResource("DataModeOfSample_On")] On,
        [DisplayTextResource("DataModeOfSample_PeakData")] PeakData,
        [DisplayTextResource("DataModeOfSample_Raw")] Raw,
        [DisplayTextResource("DataModeOfSample_Sample")] Sample,
        [DisplayTextResource("DataModeOfSample_SinglePointProcessing")] SinglePointProcessing,
        [DisplayTextResource("DataModeOfSample_Time")] Time,
        [DisplayTextResource("DataModeOfSample_TimeChart")] TimeChart,
        [DisplayTextResource("DataModeOfSample_Time_chart")] Time_chart
    }
}
