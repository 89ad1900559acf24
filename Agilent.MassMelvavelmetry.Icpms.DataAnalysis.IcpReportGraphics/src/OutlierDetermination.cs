using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Result of an outlier check as a target compound row stores it, for example "High" for the
    /// blank concentration check.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    internal enum OutlierDetermination
    {
        [DisplayTextResource("OutlierDetermination_False")] False,
        [DisplayTextResource("OutlierDetermination_True")] True,
        [DisplayTextResource("OutlierDetermination_Low")] Low,
        [DisplayTextResource("OutlierDetermination_High")] High
    }
}
