using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// List totals are read-only and depend on the peaks currently held.
    /// </summary>
    public interface IChromPeakList : IPeakList, IResult, ICloneable, IList<IPeak>
    {
        double AreaSum { get; }
        double MaxArea { get; }  // maximum area of peak in list
        double MaxHeight { get; }  // maximum height of peak in list
    }
}
