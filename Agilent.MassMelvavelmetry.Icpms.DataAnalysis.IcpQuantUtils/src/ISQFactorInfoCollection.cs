using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The semi-quantitative factors of one sample, in list order and by atomic number.
    /// </summary>
    public interface ISQFactorInfoCollection
    {
        IEnumerable<ISQFactorInfo> BottomToTop { get; }
        IEnumerable<ISQFactorInfo> TopToBottom { get; }
        IEnumerable<ISQFactorInfo> TopTo(int n);
        IEnumerable<ISQFactorInfo> BottomTo(int n);
        ISQFactorInfo this[int atomicNumber] { get; }
        ISQFactorInfo[] ToArray();
        bool Contains(int atomNumber);
        int Count { get; }
        string GetFullName(short atomicNumber);
        string GetSymbolName(short atomicNumber);
        SQMode SQMode { get; }
    }
}
