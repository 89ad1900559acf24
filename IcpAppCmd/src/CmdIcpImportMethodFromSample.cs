/*
 * Copies method parameters from one sample of a batch into the method data and into both method
 * setup sessions. First the calibration rows for that sample are captured. Then the method is
 * imported and a dummy qualifier is added. Next, the captured rows are removed from the batch's
 * calibration table, and finally the semi-quantitative session imports from the same sample.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
	/// Imports method parameters from specified sample of a batch.
	/// "IcpImportMethodFromSample(batchId, sampleId)"
    /// </summary>
    [CommandClass("IcpImportMethodFromSample")]
	public sealed class CmdIcpImportMethodFromSample : IcpAppCommandBase
    {
		short mBatchId;
		short mSampleId;

        [CommandEntry]
        public CmdIcpImportMethodFromSample(AppCommandContext context, short batchId, short sampleId)
        : base(context)
        {
			mBatchId = batchId;
			mSampleId = sampleId;
        }

        public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        /// <summary>
        ///  specified sample of specified batch of the batch.
        /// </summary>
        public override object Do()
        {
			// Filled by CopyCalibRows through a ref argument. It must be gathered before the
			// import steps, because these are exactly the rows removed afterwards.
			List<QuantitationDataSet.CalibrationRow> calibRows = new List<QuantitationDataSet.CalibrationRow>();

			MethodSetupSession.GetInstance(Context).CopyCalibRows(Context.BatchDataSet, mBatchId, mSampleId, ref calibRows);

			Context.MethodDataSet.ImportFromSample(mBatchId, mSampleId);
			MethodSetupSession.GetInstance(Context).ImportMethodFromBatchSample(Context.BatchDataSet, mBatchId, mSampleId);
			MethodSetupSession.GetInstance(Context).AddDummyQualifier();
			// The rows are removed only after the ordinary imports, so those imports still see
			// them in the batch data set. The semi-quantitative import runs after removal.
			foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibRows)
			{
				Context.BatchDataSet.Calibration.RemoveCalibrationRow(calibrationRow);
			}

			SemiQMethodSetupSession.GetInstance(Context).ImportMethodFromBatchSample(Context.BatchDataSet, mBatchId, mSampleId);

			return null;
        }

		public override object[] GetParameters()
		{
			return new object[] { mBatchId, mSampleId };
		}
	}
}
