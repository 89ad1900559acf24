/*
 * Provides empty virtual defaults for every IScriptableQuantifierIon hook, so a subclass can
 * override the peak-finding or manual-integration hooks one at a time. Each hook takes the
 * TargetCompoundRow.
 */
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public class ScriptableQuantifierIon : IScriptableQuantifierIon
	{
		#region IScriptableQuantifierIon Members

		public virtual void _OnFindPeaksStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		public virtual void _OnFindPeaksCompleted(
			QuantitationDataSet.TargetCompoundRow compoundRow,
			IPeakList peakList)
		{
		}

		/// <summary>
		/// The four bound values and the peak list go unused unless a subclass overrides this.
		/// </summary>
		public virtual void _OnManualIntegrationStarting(
			QuantitationDataSet.TargetCompoundRow compoundRow,
			IPeakList peakList, 
			double xStart, 
			double xEnd,
			double yStart,
			double yEnd)
		{
		}

		public virtual void _OnManualIntegrationCompleted(
			QuantitationDataSet.TargetCompoundRow compoundRow,
			IPeakList peakList)
		{
		}

		#endregion
	}
}
