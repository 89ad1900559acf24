/*
 * Special MS peak results that only narrow Clone's return type.
 */
using System; using Agilent.MassMelvavelmetry.DataAnalysis; 

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IPrecursorIdResults : ISpecialMsPeakResults
	{
        new IPrecursorIdResults Clone();
	}
}
