/*
 * Pairs a display precision type with a digit count, with typed Equals and Clone.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IPrecisionInfo : ICloneable
	{
		DisplayPrecisionType PrecisionType { get; set; }
		long Digits { get; set; }
		bool Equals(IPrecisionInfo other); 

		new IPrecisionInfo Clone();
	}
}
