/*
 * Boolean parameter with current and default values, plus typed equality and a typed Clone.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IBoolParameter : IParameter, ICloneable
    {
		bool Value { get; set;}

		bool DefaultValue { get; set;}

        bool Equals(IBoolParameter other);

        IBoolParameter Clone();
    }
}
