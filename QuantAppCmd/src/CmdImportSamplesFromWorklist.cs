/*
 * Imports samples from one or more sample directories into a batch using worklist data. When the
 * batch has a method sample, it then loads that batch's method and applies it to each new sample.
 * Do first closes the analysis batch, switches off outlier auto-updates and data-set column
 * events, and runs the import inside BeginLoadData and large-change start notifications. The
 * finally block accepts changes, restores column events and load mode, sends the change-end notice
 * and ends any active method setup session. The analysis batch is reopened and auto-updates
 * re-enabled only after that block.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to import samples using worklist data
    /// </summary>
    [CommandClass("QuantImportSamplesFromWorklist")]
    public sealed class CmdImportSamplesFromWorklist : AppCommandBase
    {
        private string[] sampleDirectories;
        private short batchId;

        /// <summary>
        /// A single directory is wrapped in a one-element array, so GetParameters always returns
        /// the array form the entry constructor takes.
        /// </summary>
        public CmdImportSamplesFromWorklist(AppCommandContext context, string sampleDirPath, short batchId)
            : base(context)
        {
            this.sampleDirectories = new string[] { sampleDirPath };
            this.batchId = batchId;
        }

        [CommandEntry]
        public CmdImportSamplesFromWorklist(AppCommandContext context, string[] sampleDirPaths, short batchId)
            : base(context)
        {
            this.sampleDirectories = sampleDirPaths;
            this.batchId = batchId;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            // Automatic quant
            BatchFile batchFile = this.Context.BatchFiles[batchId];
            BatchDataSet batchDataSet = this.Context.BatchDataSet;
            // Column events stay off for the bulk import and are switched back on in the finally
            // block.
            batchDataSet.ColumnEventsDisabled = true;

            OutlierDetector outlierDetector = OutlierDetector.GetInstance(batchDataSet);
            outlierDetector.DisableAutoUpdates();
            // The analysis batch is closed before its rows change and is reopened only after the
            // data set is settled.
            BatchAnalysisContext.CloseBatch();

            batchDataSet.Batch.BeginLoadData();
            try
            {
                this.Context.OnLargeDataSetChangeStart(System.EventArgs.Empty);
                
                // Now the datasample and the method are loaded and can be copied to the batch according
                // to the worklist instructions.                    
                QuantitationDataSet.BatchRow[] newSamples = batchDataSet.ImportSamplesUsingWorklistData(this.sampleDirectories, batchId);
                // The newly imported rows are added in acquisition-date order.
                batchDataSet.AddSamplesSortByAcqDate(newSamples);
                QuantitationDataSet.BatchRow methodSampleRow = batchDataSet.GetMethodSample(batchId);
                // Without a method sample row, the samples are imported but no method is applied
                // to them.
                if (methodSampleRow != null)
                {
                    MethodSetupSession.StartMethodSetup(this.Context, true);
                    // The method is read from this batch's own file (its data path and file name)
                    // before it is applied to each new sample by its SampleID.
                    MethodSetupSession.GetInstance(this.Context).ImportMethodFromBatchFile(batchFile.DataPath, batchFile.FileName);

                    foreach (QuantitationDataSet.BatchRow row in newSamples)
                    {
                        batchDataSet.ApplyMethodToSample(batchId, row.SampleID);
                    }
                }
            }
            finally
            {
                // Changes are accepted even when the import threw partway, so the rows already
                // added stay as unchanged rows.
                batchDataSet.AcceptChanges();
                batchDataSet.ColumnEventsDisabled = false;
                batchDataSet.Batch.EndLoadData();

                this.Context.OnLargeDataSetChangeEnd(System.EventArgs.Empty);

                // This ends any active session, whether it was started above or was already active
                // before the command ran.
                if (MethodSetupSession.IsActive(this.Context))
                {
                    MethodSetupSession.GetInstance(this.Context).EndMethodSetup(true);
                }
            }
            // This line runs only when the try block completed without an exception.
            BatchAnalysisContext.OpenBatch(this.Context, batchId);
            outlierDetector.EnableAutoUpdates();

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[]
            { 
                sampleDirectories, 
                batchId 
            };
        }

        public override string GetActionString()
        {
            string delim = ActionStrings.ValueListSeparator;
            string sampleDirs = StringUtil.Concat(sampleDirectories, delim);
            // The separator-joined directory list is appended directly to the fixed prefix text.
            return ActionStrings.CmdImportSamplesFromWorklist + sampleDirs;
        }
    }
}
