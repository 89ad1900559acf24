using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Implemented by objects whose values depend on display units. ConvertUnits returns false on
    /// failure.
    /// </summary>
    public interface IConvertibleValueContainer
    {
        /// <summary>
        /// Convert parameters from one set of units to another.
        /// </summary>
        /// <param name="units">The set of target units.</param>
        /// <param name="converter">Object to handle the specific unit conversions.</param>
        /// <returns>Success of operation.</returns>
        bool ConvertUnits(IPSetUnits units, IUnitsConverter converter);

        /// <summary>
        /// Updates/Changes the display precision values to user settings.
        /// </summary>
        bool UpdatePrecision();
    }
}
