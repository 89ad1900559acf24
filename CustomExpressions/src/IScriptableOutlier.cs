/*
 * Declares one hook that, given a QuantitationDataSet, returns a list of TargetCompoundRow
 * entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public interface IScriptableOutlier
	{
		List<QuantitationDataSet.TargetCompoundRow> _GetCompoundList(QuantitationDataSet dataSet);
	}
}
