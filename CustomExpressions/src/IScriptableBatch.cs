/*
 * Declares three batch-level hooks, each given the whole QuantitationDataSet and a short batch id;
 * ScriptableBatch supplies empty virtual defaults.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public interface IScriptableBatch
	{
		#region IScriptableBatch members
		void _OnBatchLoaded(QuantitationDataSet dataSet, short batchId);
		void _OnBatchAnalysisStarting(QuantitationDataSet dataSet, short batchId);
		void _OnBatchAnalyzed(QuantitationDataSet dataSet, short batchId);
		#endregion
	}
}
