using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Detector mode of a measured value. Peak, compound, calibration and isotope ratio rows store
    /// the member name in their DetectorMode column. Each spelling that callers use is a member of
    /// its own, so ToString, Enum.Parse and Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum DetectorMode
    {
        [DisplayTextResource("DetectorMode_Undefined")] Undefined,
        [DisplayTextResource("DetectorMode_Pulse")] Pulse,
        [DisplayTextResource("DetectorMode_Analog")] Analog,
        [DisplayTextResource("DetectorMode_Mixed")] Mixed,
        [DisplayTextResource("DetectorMode_Overrange")] Overrange,
        [DisplayTextResource("DetectorMode_Unknown")] Unknown,
        [DisplayTextResource("DetectorMode_Auto")] Auto,
        [DisplayTextResource("DetectorMode_Analog")] ANALOG,
        [DisplayTextResource("DetectorMode_CountPerSecond")] CountPerSecond,
        [DisplayTextResource("DetectorMode_Dual")] Dual,
        [DisplayTextResource("DetectorMode_ERROR")] ERROR,
        [DisplayTextResource("DetectorMode_Either")] Either,
        [DisplayTextResource("DetectorMode_Empty")] Empty,
        [DisplayTextResource("DetectorMode_HEMode")] HEMode,
        [DisplayTextResource("DetectorMode_He")] He,
        [DisplayTextResource("DetectorMode_HiRes")] HiRes,
        [DisplayTextResource("DetectorMode_MIX")] MIX,
        [DisplayTextResource("DetectorMode_Mixed")] MIXED,
        [DisplayTextResource("DetectorMode_MixedPulseAnalog")] MixedPulseAnalog,
        [DisplayTextResource("DetectorMode_NA")] NA,
        [DisplayTextResource("DetectorMode_NoMode")] NoMode,
        [DisplayTextResource("DetectorMode_OFF")] OFF,
        [DisplayTextResource("DetectorMode_OVER_RANGE")] OVER_RANGE,
        [DisplayTextResource("DetectorMode_PHD")] PHD,
        [DisplayTextResource("DetectorMode_Pulse")] PULSE,
        [DisplayTextResource("DetectorMode_PulseCounting")] PulseCounting,
        [DisplayTextResource("DetectorMode_PulseDual")] PulseDual,
        [DisplayTextResource("DetectorMode_Tdc")] Tdc,
        [DisplayTextResource("DetectorMode_VARIABLE")] VARIABLE
    }
}
