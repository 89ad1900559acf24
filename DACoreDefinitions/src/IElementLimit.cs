using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IElementLimit : ICloneable
    {
        /// <summary>
        /// Element in list.
        /// </summary>
        string Element { get; set; }

        /// <summary>
        /// Minimum element count.
        /// </summary>
        long MinimumNumber { get; set; }

        /// <summary>
        /// Maximum element count.
        /// </summary>
        long MaximumNumber { get; set; }

        /// <summary>
        /// Is the setting/value pair valid.
        /// </summary>
        /// <returns>True if valid.</returns>
        bool IsValid();

        /// <summary>
        /// Clone a copy of the element limit.
        /// </summary>
        /// <returns>The cloned object.</returns>
        IElementLimit Clone();

        /// <summary>
        /// Check for equality.
        /// </summary>
        /// <param name="other">A second object to check.</param>
        /// <returns>True if equal.</returns>
        bool Equals(IElementLimit other);
    }
}
