/*
 * Parameter whose current and default values are lists of element limits, with typed equality and
 * cloning.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IElementLimitListParameter : IParameter, ICloneable
    {
        ICoreList<IElementLimit> DefaultValue { get; set;}
		ICoreList<IElementLimit> Value { get; set;}

        bool Equals(IElementLimitListParameter other);

        IElementLimitListParameter Clone();
    }
}
