/*
 * Point count, capacity and X and Y minimum and maximum for XY data, with typed Clone.
 */
using System; 

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IXYLimits : IConsistency, ICloneable
	{
		int Count { get; set; }
		int Capacity { get; set; }
		double XMin { get; set; }
		double XMax { get; set; }
		double YMin { get; set; }
		double YMax { get; set; }

        IXYLimits Clone();
    }
}
