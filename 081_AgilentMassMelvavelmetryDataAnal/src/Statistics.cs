using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Holds no state and has no members, so instances carry nothing.
    /// </summary>
    public class Statistics
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public Statistics()
        {
        }
    }
}
