using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Rounding for the number-format digits.
    /// </summary>
    internal static class MathUtils
    {
        /// <summary>
        /// Rounds half away from zero to the given number of decimals (2.5 gives 3, -2.5 gives -3).
        /// </summary>
        internal static double ToHalfAdjust(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
