/*
 * Controls which peaks are visible, hiding them by ID list, by index range or all except a list,
 * or filtering them through a parameter set.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IPeakHiding
	{
		void ShowAll();
		System.Collections.Generic.List<int> VisiblePeaks { get;}
		void HideByID(System.Collections.Generic.List<int> peakIDs);
		void HideByIdx(int firstIdx, int lastIdx);
		void HideAllExcept(System.Collections.Generic.List<int> peakIDs);
        void FilterPeaks(IPSetPeakFilter filters);
        double DisplayThreshold { get; }
	};
}
