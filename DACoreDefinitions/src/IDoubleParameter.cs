/*
 * Double-valued parameter with limits applied through SetLimits and a validity check for candidate
 * values, plus unit conversion, typed equality and cloning.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDoubleParameter : IParameter, ICloneable, IConvertibleValueContainer
    {
        bool IsValueValid(double value);

        DoubleParameterLimit Limits { get;}

        void SetLimits(DoubleParameterLimit limits);

		double Value { get; set;}

		double DefaultValue { get; set; }

        bool Equals(IDoubleParameter other);

        IDoubleParameter Clone();
    }
}
