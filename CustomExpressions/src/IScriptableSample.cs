/*
 * Declares per-sample hooks that each receive a BatchRow, paired as starting and finished for
 * integration, calibration and quantitation; the calibration pair also carries an average flag.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public interface IScriptableSample
	{
		#region IScriptableSample members
		void _OnSampleIntegrationStarting(QuantitationDataSet.BatchRow sampleRow);
		void _OnSampleIntegrated( QuantitationDataSet.BatchRow sampleRow);
		void _OnSampleCalibrationStarting(QuantitationDataSet.BatchRow sampleRow, bool average);
		void _OnSampleCalibrated( QuantitationDataSet.BatchRow sampleRow, bool average);
		void _OnSampleQuantitationStarting(QuantitationDataSet.BatchRow sampleRow);
		void _OnSampleQuantitated( QuantitationDataSet.BatchRow sampleRow);
		#endregion
	}
}
