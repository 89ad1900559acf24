using System;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This comand quantitates a batch.
    /// </summary>
    [CommandClass(@"QuantAnalyze")]
    public class CmdAnalyze : AppCommandBase
    {
        short batchId;

        /// <summary>
        /// Initializes a new instance of the CmdAnalyze class.
        /// </summary>
        /// <param name="context">Command context</param>
        /// <param name="batchId">Batch row id</param>
        public CmdAnalyze(AppCommandContext context, short batchId) : base(context)
        {
            this.batchId = batchId;
        }
        
        /// <summary>
        /// Get the command type
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.SimpleCommand; }
        }

        /// <summary>
        /// Perform the command
        /// </summary>
        /// <returns>No return value</returns>
        public override object Do()
        {
            // Add hooks for the outlier detector
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(base.Context.BatchDataSet);
            outlierDetector.EnableAutoUpdates();

            // Prepare for quantitation if needed
            base.Context.PrepareForQuantitation(batchId);

            // Validation runs before GetActiveBatch so the analysis only works on the batch with
            // this ID.
            BatchAnalysisContext.ValidateActiveBatch(batchId);

            BatchAnalysisContext.GetActiveBatch().Analyze();

            // Not reached if Analyze throws, so end-of-quantitation work then does not run for the
            // batch.
            base.Context.EndOfBatchQuantitation(batchId);

            return null;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>An array of command parameters</returns>
        public override object[] GetParameters()
        {
            // The only parameter is the batch ID; it must match the constructor argument.
            return new object[] { batchId };
            
        }

        /// <summary>
        /// Get a localized action string for audit trail
        /// </summary>
        /// <returns>Localized string describing this action</returns>
        public override string GetActionString()
        {
            return ActionStrings.CmdAnalyze;
        }
    }
}
