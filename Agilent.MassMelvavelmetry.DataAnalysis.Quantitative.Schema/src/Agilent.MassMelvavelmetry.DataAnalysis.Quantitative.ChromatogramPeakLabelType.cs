using System.Diagnostics.CodeAnalysis;
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// special note: do not change the order of ChromatogramPeakLabelType,
    /// 
    ///  - .net serialization may use the index of enum value
    ///  - user setting may not load properly
    /// </summary>
    public enum ChromatogramPeakLabelType
    {
        CompoundName = 0, // compound name
        SampleConcentration, // sample concentration
        RetentionTime, // retention time for the peak
        Height, // peak height
        Area // peak area
    };
}
