/*
 * Holds three batch-level commands. The first checks the method, applies it to all samples of a
 * batch and reopens the analysis batch with its results cleared. The second clears results in both
 * the data set and the active analysis batch, and optionally clears calibration too, marking the
 * batch dirty and then cleared. The third closes the analysis batch and then closes either one
 * batch table or, for id -1, every table. The first two report themselves as not reversible and
 * switch off outlier auto-updates.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to apply the method to all samples
    /// </summary>
    [CommandClass("QuantApplyMethodToAllSamples")]
    public sealed class CmdApplyMethodToAllSamples : AppCommandBase
    {
        private short batchId;

        [CommandEntry]
        public CmdApplyMethodToAllSamples(AppCommandContext context, short batch)
            : base(context)
        {
            batchId = batch;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            Do(this.Context, batchId);

            return null;
        }

        /// <summary>
        /// This static form lets other code in the assembly apply the method with only a context.
        /// The order is fixed: outlier updates off, method check, apply, close and reopen the
        /// analysis batch, then clear its results.
        /// </summary>
        internal static void Do(AppCommandContext context, short batchId)
        {
            BatchDataSet dataSet = context.BatchDataSet;

            // Automatic quant
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(dataSet);
            outlierDetector.DisableAutoUpdates();

            // Method errors throw here, before any sample has been changed.
            MethodSetupSession.GetInstance(context).CheckMethodAndThrowOnErrors();

            dataSet.ApplyMethodToAllSamples(context, batchId);
            // Closing and reopening rebuilds the active analysis batch from the data set as it
            // stands after the method was applied.
            BatchAnalysisContext.CloseBatch();
            Batch activeBatch = BatchAnalysisContext.OpenBatch(context, batchId);

            // Results are cleared on the freshly opened batch object returned by OpenBatch.
            activeBatch.ClearResults();
        }

        public override object[] GetParameters()
        {
            return new object[]
            {
                batchId
            };
        }

        public override string GetActionString()
        {
            return ActionStrings.CmdApplyMethodToAllSamples;
        }
    }

    /// <summary>
    /// Commands to clear results
    /// </summary>
    [CommandClass("QuantClearResults")]
    public sealed class CmdClearResults : AppCommandBase
    {
        private short batchId;
        private bool clearCalibration;

        /// <summary>
        /// This constructor leaves calibration in place, the same as passing false to the entry
        /// constructor.
        /// </summary>
        public CmdClearResults(AppCommandContext context, short batch)
            : base(context)
        {
            batchId = batch;
            clearCalibration = false;
        }

        [CommandEntry]
        public CmdClearResults(AppCommandContext context, short batch, bool clearCalibration)
            : base(context)
        {
            batchId = batch;
            this.clearCalibration = clearCalibration;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            // Automatic quant
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            outlierDetector.DisableAutoUpdates();

            // The batch is marked dirty before anything is cleared, and marked cleared only at the
            // end.
            this.Context.SetBatchDirty(batchId, true);

            // Data-set results are cleared before the analysis batch is validated, so a validation
            // failure leaves those results already cleared.
            this.Context.BatchDataSet.ClearResults(batchId);
            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);

                Batch batch = BatchAnalysisContext.CurrentBatch;
                batch.ClearResults();
                // When requested, calibration is cleared only after the results.
                if (this.clearCalibration)
                {
                    batch.ClearCalibration();
                }
            }

            this.Context.SetBatchCleared(batchId);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[]
            { 
                batchId,
                clearCalibration
            };
        }

        public override string GetActionString()
        {
            // The flag alone picks between the two fixed texts.
            return (this.clearCalibration) ? ActionStrings.CmdClearResultsAndCalibration : ActionStrings.CmdClearResults;
        }
    }

    /// <summary>
    /// Commands to close a batch
    /// </summary>
    [CommandClass("QuantCloseBatchTable")]
    public sealed class CmdCloseBatchTable : AppCommandBase
    {
        private short m_batchId;
        private string m_batchPath;

        /// <summary>
        /// -1 selects closing all tables, and no batch path is read.
        /// </summary>
        public CmdCloseBatchTable(AppCommandContext context)
            : this(context, -1)
        {
        }

        [CommandEntry]
        public CmdCloseBatchTable(AppCommandContext context, short batchId)
            : base(context)
        {
            m_batchId = batchId;

            // Path is read at construction for the description, except for -1 (all tables); a
            // missing batchId entry throws here.
            if (-1 != batchId)
            {
                this.m_batchPath = this.Context.BatchFiles[batchId].BatchFilePath;
            }
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Data;
            }
        }

        public override object Do()
        {
            // The analysis batch is closed first in both cases.
            BatchAnalysisContext.CloseBatch();

            if (-1 == m_batchId)
            {
                // The -1 id closes every table instead of a single one.
                this.Context.BatchDataSet.CloseAllTables();
            }
            else
            {
                this.Context.BatchDataSet.CloseBatchTable(m_batchId);
            }

            return null;
        }

        public override object[] GetParameters()
        {
            // For the all-tables case this returns -1, so replaying it closes all tables again.
            return new object[]
            {
                m_batchId
            };
        }

        public override string GetActionString()
        {
            // For -1 the path is null, and String.Format renders a null argument as empty text.
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCloseBatch, m_batchPath);
        }
    }
}
