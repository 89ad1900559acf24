/*
 * Algorithm-specific compound details, tagged with the Type of their algorithm.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICpdDetails
    {
        Type AlgorithmType { get; }
    }
}
