/*
 * Chromatogram description that adds chromatogram type, compound numbers, signal name and
 * description, and whether cycles are summed to the base description.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IChromDescription : IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        ChromType ChromType { get; set; }
        ICoreList<int> CompoundNumbers { get; set; }
        string SignalDescription { get; set; }
        string SignalName { get; set; }
        bool IsCycleSummed { get; set; }
    }  
}
