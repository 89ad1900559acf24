using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public partial class ScriptableOutlier
	{
		/// <summary>
		/// Null leaves the choice to the outlier itself: all its target compounds are used. A
		/// script overrides this to return the compounds it picks.
		/// </summary>
		public virtual List<QuantitationDataSet.TargetCompoundRow> _GetCompoundList(QuantitationDataSet dataSet)
		{
			return null;
		}
	}
}
