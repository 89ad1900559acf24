using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// List of core data objects (results, limits, species ...) that can sort itself.
    /// </summary>
    public interface ICoreList<T> : IList<T>
    {
        /// <summary>Sorts the items in their natural order.</summary>
        void Sort();
    }
}
