/*
 * Parameter holding a list of doubles as current and default values, with limits applied through
 * SetLimits and IsValueValid to check a candidate list.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDoubleListParameter : IParameter, ICloneable
    {
        ICoreList<double> DefaultValue { get; set;}
		ICoreList<double> Value { get; set;}

        DoubleParameterLimit Limits { get;}

        void SetLimits(DoubleParameterLimit limits);

        bool IsValueValid(ICoreList<double> value);

        bool Equals(IDoubleListParameter other);

        IDoubleListParameter Clone();
    }
}
