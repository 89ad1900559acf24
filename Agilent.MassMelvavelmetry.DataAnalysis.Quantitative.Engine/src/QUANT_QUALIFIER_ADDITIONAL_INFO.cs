/*
 * Per-qualifier extras: an area-sum flag, a percent value and a parameter file name.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_QUALIFIER_ADDITIONAL_INFO
    {
        internal bool areaSum;
        internal ushort pct_uncertain;
        internal string paramFile = "";
    }
}
