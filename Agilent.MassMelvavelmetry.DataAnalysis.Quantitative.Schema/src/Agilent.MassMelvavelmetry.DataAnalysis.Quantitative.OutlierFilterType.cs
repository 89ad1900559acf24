/*
 * Outlier filter choices; the zero default is Any, not None, which is 4.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public enum OutlierFilterType
    {
        Any,
        High,
        Low,
        HighLow,
        None,
    }
}
