using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Statistical helpers; holds no state.
    /// </summary>
    public class Statistics
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public Statistics()
        {
        }

        /// <summary>
        /// Two-sided Student t value for a confidence of percentConfidence (e.g. 95) with
        /// degreesOfFreedom; NaN when there is no degree of freedom.
        /// </summary>
        public static double GetTValue(double percentConfidence, int degreesOfFreedom)
        {
            if (degreesOfFreedom < 1)
            {
                return double.NaN;
            }
            return MathNet.Numerics.Distributions.StudentT.InvCDF(0.0, 1.0, degreesOfFreedom,
                1.0 - (1.0 - percentConfidence / 100.0) / 2.0);
        }
    }
}
