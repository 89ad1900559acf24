/*
 * A parameter holding one range with a default, bounded by a range-and-order limit, whose two ends
 * are exposed as the double parameters First and Second.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IRangeParameter : IParameter, IConvertibleValueContainer
    {
        bool IsValueValid(IRange value, bool checkOrder);

        RangeParameterLimit Limits { get; }

        void SetLimits(RangeParameterLimit limits);

        IRange Value { get; set; }
        IRange DefaultValue { get; set; }

        // The individual parameters that make up this Range.
        IDoubleParameter First { get; }
        IDoubleParameter Second { get; }
        bool Equals(IRangeParameter other);

        new IRangeParameter Clone();
    }
}
