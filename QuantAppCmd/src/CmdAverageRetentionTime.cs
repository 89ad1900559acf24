using System;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The command is used when the user clicks in the "Average" button of retention
    /// time spin in a compound dialog.
    /// </summary>
    [CommandClass(@"QuantAverageRetentionTime")]
    public class CmdAverageRetentionTime: AppCommandBase
    {
        TargetCompoundRowId compoundRowId;

        /// <summary>
        /// Initializes a new instance of the CmdAverageRetentionTime class.
        /// </summary>
        /// <param name="context">Application command context</param>
        /// <param name="compoundId">Compound ID</param>
        public CmdAverageRetentionTime(AppCommandContext context, short compoundId) : base(context)
        {
            // We only care about compound ID here
            compoundRowId = new TargetCompoundRowId(-1, -1, compoundId);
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
            MethodSetupSession editingSession = MethodSetupSession.GetInstance(base.Context);
            editingSession.CompoundSetup.AverageRetentionTime(compoundRowId.CompoundId);

            return null;
        }

        /// <summary>
        /// Get a localized action string for audit trail
        /// </summary>
        /// <returns>Localized string describing this action</returns>
        public override string GetActionString()
        {
            string actionStr = null;

            // A compound ID of -1 means every compound, so no single name is looked up.
            if (compoundRowId.CompoundId == -1)
            {
                // Average all RTs
                actionStr = ActionStrings.CmdAverageAllRetentionTimes;
            }
            else
            {
                // Any failure to find the compound or its name falls back to the unknown-compound
                // text, so building the audit string never throws.
                try
                {
                    QuantitationDataSet.TargetCompoundRow compoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, compoundRowId.CompoundId);
                    string compoundName = compoundRow.GetCompoundName();

                    // The current UI culture is used since the text is shown to the user in the
                    // audit trail.
                    actionStr = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAverageRetentionTime,
                        new object[] { compoundName });
                }
                catch (Exception)
                {
                    actionStr = ActionStrings.CmdAverageRetentionTimeUnknown;
                }
            }

            return actionStr;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>An array of command parameters</returns>
        public override object[] GetParameters()
        {
            // Batch and sample are always -1 here; only the compound ID varies.
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }
    }
}
