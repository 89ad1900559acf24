/*
 * Gives empty virtual bodies for every IScriptableBatch hook, so a subclass overrides only the
 * hooks it needs.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public class ScriptableBatch : IScriptableBatch
	{
		#region IScriptableBatch members
		public virtual void _OnBatchLoaded(QuantitationDataSet dataSet, short batchId)
		{
		}
		public virtual void _OnBatchAnalysisStarting(QuantitationDataSet dataSet, short batchId)
		{
		}
		public virtual void _OnBatchAnalyzed(QuantitationDataSet dataSet, short batchId)
		{
		}
		#endregion
	}
}
