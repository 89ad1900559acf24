using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Data mode of a sample. The batch table stores the member name in its DataModeOfSample
    /// column: the data file reader writes Sample or Blank, the method defaults write
    /// MassSpectrum. Spellings that callers use for the spectrum mode and for the time-resolved
    /// mode are aliases of one value each, so a mode stored under one spelling matches every
    /// other spelling of it. Nothing iterates this enum.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum DataModeOfSample
    {
        [DisplayTextResource("DataModeOfSample_Spectrum")] Spectrum,
        [DisplayTextResource("DataModeOfSample_Spectrum")] MassSpectrum = Spectrum,
        [DisplayTextResource("DataModeOfSample_Spectrum")] IntegratedData = Spectrum,
        [DisplayTextResource("DataModeOfSample_Spectrum")] Sample = Spectrum,
        [DisplayTextResource("DataModeOfSample_Spectrum")] SinglePointProcessing = Spectrum,
        [DisplayTextResource("DataModeOfSample_Spectrum")] Acquisition = Spectrum,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] TimeChart = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] Time_chart = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] Time = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] Chrom = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] PeakData = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] Blank = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] MultiPointProcessing = TimeResolved,
        [DisplayTextResource("DataModeOfSample_TimeResolved")] Lt_O_in_S = TimeResolved,
        [DisplayTextResource("DataModeOfSample_Concentration")] Concentration,
        [DisplayTextResource("DataModeOfSample_Cps")] Cps,
        [DisplayTextResource("DataModeOfSample_Intensity")] Intensity,
        [DisplayTextResource("DataModeOfSample_Off")] Off,
        [DisplayTextResource("DataModeOfSample_On")] On,
        [DisplayTextResource("DataModeOfSample_Raw")] Raw
    }
}
