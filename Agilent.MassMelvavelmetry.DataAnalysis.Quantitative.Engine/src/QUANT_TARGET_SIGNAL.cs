/*
 * Target signal m/z and precursor m/z, plus actual_rt held as an unsigned integer.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_TARGET_SIGNAL
    {
        internal double mz;
        internal double precursorMZ;
        internal uint actual_rt;
    }
}
