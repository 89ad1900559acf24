/*
 * Abstract base for filters that decide whether a single m/z value passes.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal abstract class MzFilterBase
    {
        /// <summary>
        /// ChromatogramFilter answers this by checking its included mass-range set.
        /// </summary>
        internal abstract bool Includes(double mzPoint);
    }
}
