/*
 * Imports a quant method from a sample in an open batch, identified by batch id and sample id. Do
 * first imports into the method data set and then informs the session, passing the batch data set
 * along with the same ids. The action string names the sample's data file, found through a
 * SampleRowId lookup in the batch data set.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantImportMethodFromSample")]
    public sealed class CmdImportMethodFromSample : AppCommandBase
    {
        private short mBatchId;
        private short mSampleId;

        [CommandEntry]
        public CmdImportMethodFromSample(AppCommandContext context, short batchId, short sampleId)
            : base(context)
        {
            this.mBatchId = batchId;
            this.mSampleId = sampleId;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            this.Context.MethodDataSet.ImportFromSample(this.mBatchId, this.mSampleId);
            MethodSetupSession.GetInstance(this.Context).ImportMethodFromBatchSample(this.Context.BatchDataSet,
                this.mBatchId, this.mSampleId);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {mBatchId, mSampleId};
        }

        public override string GetActionString()
        {
            string str = null;

            try
            {
                // The found row is cast to BatchRow, and a missing row or failed cast lands in the
                // fallback. A null data file name is shown as empty.
                SampleRowId sampleRowId = new SampleRowId(this.mBatchId, this.mSampleId);
                QuantitationDataSet.BatchRow batchRow =
                    (QuantitationDataSet.BatchRow) sampleRowId.FindRow(this.Context.BatchDataSet);

                string dataFileName = batchRow.IsDataFileNameNull() ? String.Empty : batchRow.DataFileName;
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromSample, dataFileName);
            }
            catch (Exception)
            {
                // The fallback passes the sample id before the batch id, so the template's
                // placeholders follow that order.
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromSampleUnknown,
                    mSampleId, this.mBatchId);
            }

            return str;
        }
    }
}
