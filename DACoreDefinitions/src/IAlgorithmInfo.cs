using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Describes an algorithm and its parameter sets. Clone returns the typed interface and hides
    /// ICloneable.Clone, which returns object.
    /// </summary>
    public interface IAlgorithmInfo : ICloneable
    {
        /// <summary>
        /// The official name of the algorithm.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// User variation title. 
        /// </summary>
        string VariationName { get; }
        /// <summary>
        /// The version number of the algorithm.
        /// </summary>
        string Version { get; }
        /// <summary>
        /// The author of the algorithm.
        /// </summary>
        string Author { get; }
        /// <summary>
        /// Collection of parameter sets. 
        /// </summary>
        List<IParameterSet> ParameterSets { get; }
        /// <summary>
        /// Return a copy of this interface.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        IAlgorithmInfo Clone();
   
    }
}
