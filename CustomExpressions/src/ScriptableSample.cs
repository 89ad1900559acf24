/*
 * Gives empty virtual implementations of every IScriptableSample hook, each taking a BatchRow for
 * the sample, so subclasses override only the stages they need. Integration, calibration and
 * quantitation each have a starting and a finished hook, and the calibration pair also receives
 * the average flag.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class ScriptableSample : IScriptableSample
    {
        #region IScriptableSample Members

        public virtual void _OnSampleIntegrationStarting(QuantitationDataSet.BatchRow sampleRow)
        {
        }

        public virtual void _OnSampleIntegrated( QuantitationDataSet.BatchRow sampleRow)
        {
        }

        public virtual void _OnSampleCalibrationStarting(QuantitationDataSet.BatchRow sampleRow, bool average)
        {
        }

        public virtual void _OnSampleCalibrated( QuantitationDataSet.BatchRow sampleRow, bool average)
        {
        }

        public virtual void _OnSampleQuantitationStarting(QuantitationDataSet.BatchRow sampleRow)
        {
        }

        public virtual void _OnSampleQuantitated( QuantitationDataSet.BatchRow sampleRow)
        {
        }

        #endregion
    }
}
