/*
 * Generic parameter whose current and default values are lists of T, with typed equality and
 * cloning.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICollectionParameter<T> : IParameter, ICloneable
    {
		ICoreList<T> Value { get; set;}

		ICoreList<T> DefaultValue { get; set; }

        bool Equals(ICollectionParameter<T> other);

        ICollectionParameter<T> Clone();
    }
}
