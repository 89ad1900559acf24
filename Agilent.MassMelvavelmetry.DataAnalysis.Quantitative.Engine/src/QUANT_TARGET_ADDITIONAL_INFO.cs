/*
 * Holds one parameter file name, empty by default, for a compound's target.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_TARGET_ADDITIONAL_INFO
    {
        internal string paramFile = "";
    }
}
