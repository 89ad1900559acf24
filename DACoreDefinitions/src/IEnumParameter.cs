using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Generic enum parameter that exposes its enum Type, checks a candidate value passed as
    /// object, and gives a localized value string.
    /// </summary>
    public interface IEnumParameter<T> : IParameter, ICloneable
    {
        Type EnumType { get; }

        bool IsValueValid(Object value);

		T Value { get; set;}

		T DefaultValue { get; set;}

        string LocalizedValueString { get; }

        bool Equals(IEnumParameter<T> other);

        IEnumParameter<T> Clone();
    }
}
