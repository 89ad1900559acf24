/*
 * An ordered stack of parameter sets addressed by order index, bounded by MAX_PSET_COUNT and
 * paired with one calculator result. Sets can be added, removed, moved on top or cleared, and
 * looked up with their usage keys.
 */
using System; using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPsetStackAndResults : IParameterSet
    {
        ICalculatorResults Result { get; set; }
        int MAX_PSET_COUNT { get; set; }
        int AddPset(IParameterSet paramSet);

        void RemoveByIndex(int orderIndex);

        IParameterSet this[int orderIndex] { get; }

        void ClearAll();

        string GetUsageKeyForOrderIndex(int orderIndex);
        string[] GetAllUsageKeys();
        void MoveOnTop(int orderIndex);
        new IPsetStackAndResults Clone();
        bool Equals(IPsetStackAndResults other);
    }
}
