using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The A, R, G and B components are exposed as separate long parameters so each channel can be
    /// edited and validated like any other parameter.
    /// </summary>
    public interface IColorParameter : IParameter, ICloneable
    {
		Color Value { get; set;}

        Color DefaultValue { get; set; }

        bool Equals(IColorParameter other);

        IColorParameter Clone();

        /// <summary>
        /// A color consists of an A (alpha, not very useful), and R, G, and B color component.
        /// This is the A value.
        /// </summary>
        ILongParameter AValue { get; }

        /// <summary>
        /// A color consists of an A (alpha, not very useful), and R, G, and B color component.
        /// This is the R value.
        /// </summary>
        ILongParameter RValue { get; }

        /// <summary>
        /// A color consists of an A (alpha, not very useful), and R, G, and B color component.
        /// This is the G value.
        /// </summary>
        ILongParameter GValue { get; }

        /// <summary>
        /// A color consists of an A (alpha, not very useful), and R, G, and B color component.
        /// This is the B value.
        /// </summary>
        ILongParameter BValue { get; }
    }
}
