using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command is responsible for performing retention time updates in method setup.
    /// </summary>
    [CommandClass("QuantUpdateRetentionTime")]
    public class CmdUpdateRetentionTime : AppCommandBase
    {
        private TargetCompoundRowId compoundRowId;

        /// <summary>
        /// Constructs the command using the Primary keys of the row
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        public CmdUpdateRetentionTime(AppCommandContext context, short compoundId)
          : this(context, QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId)
        { }

        /// <summary>
        /// DefaultForeignKeyID as compoundId is logged as updating all retention times.
        /// </summary>
        [CommandEntry]
        public CmdUpdateRetentionTime(AppCommandContext context, short batchId, short sampleId, short compoundId)
          : base(context)
        {
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }

        #region Command Members

        /// <summary>
        /// Identifies the command type
        /// </summary> 
        public override CommandType Type
        {
            get { return CommandType.Setup; }
        }

        /// <summary>
        /// Executes the command doing the actual work.
        ///  </summary>
        /// <returns>result object</returns>
        public override object Do()
        {
            // Only the compound id is passed; batch and sample ids serve serialization.
            MethodSetupSession.GetInstance(Context).CompoundSetup.UpdateRetentionTime(compoundRowId.CompoundId);

            return null;
        }

        /// <summary>
        /// Gets an array of the parameters to use when invoking the command.
        /// This is used to serialize the command to a stream.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }

        /// <summary>
        /// Used for method script output
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string commandActionString = null;
            // The all-compounds case needs no row lookup.
            if (DataSetBase.DefaultForeignKeyID == compoundRowId.CompoundId)
                commandActionString = ActionStrings.CmdUpdateAllRetentionTimes;
            else
            {
                try
                {
                    // Name lookup uses default batch and sample ids; any failure falls back to the
                    // Unknown string.
                    QuantitationDataSet.TargetCompoundRow cRow = Context.MethodDataSet.GetCompoundRow(
                      QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundRowId.CompoundId);
                    string compoundName = cRow.GetCompoundName();
                    commandActionString = string.Format(CultureInfo.CurrentUICulture,
                      ActionStrings.CmdUpdateRetentionTime,
                      compoundName);
                }
                catch (Exception)
                {
                    commandActionString = ActionStrings.CmdUpdateRetentionTimeUnknown;
                }
            }

            return commandActionString;
        }
        #endregion
    }
}
