/*
 * Extends XY limits with the x value at maximum y and the measured x minimum and maximum.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFXLimits : IXYLimits, IConsistency, ICloneable
    {
        double XAtMaxY { get; set; }
        double MeasuredXMin { get; set; }
        double MeasuredXMax { get; set; }
        IFXLimits Clone();
    }
}
