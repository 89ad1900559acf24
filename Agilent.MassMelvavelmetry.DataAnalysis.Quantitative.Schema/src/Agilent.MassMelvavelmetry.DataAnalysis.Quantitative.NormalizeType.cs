/*
 * Three normalization choices; the zero default is None.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public enum NormalizeType
    {
        None,
        Each,
        EachX
    }
}
