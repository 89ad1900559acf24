using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command is responsible for performing mass assignment updates in method setup.
    /// </summary>
    [CommandClass("QuantUpdateMassAssignment")]
    public class CmdUpdateMassAssignment : AppCommandBase
    {
        private TargetCompoundRowId compoundRowId;

        /// <summary>
        /// Uses the default batch and sample ids.
        /// </summary>
        public CmdUpdateMassAssignment(AppCommandContext context, short compoundId)
          : this(context, QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId)
        { }

        [CommandEntry]
        public CmdUpdateMassAssignment(AppCommandContext context, short batchId, short sampleId, short compoundId)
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
            // Only the compound id is used; batch and sample ids are kept for serialization.
            MethodSetupSession.GetInstance(Context).CompoundSetup.UpdateMassAssignment(compoundRowId.CompoundId);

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
            // DefaultForeignKeyID selects the all-compounds wording without a lookup.
            if (DataSetBase.DefaultForeignKeyID == compoundRowId.CompoundId)
                commandActionString = ActionStrings.CmdUpdateAllMassAssignments;
            else
            {
                try
                {
                    // Any lookup failure falls back to the Unknown wording.
                    QuantitationDataSet.TargetCompoundRow cRow = Context.MethodDataSet.GetCompoundRow(
                      QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundRowId.CompoundId);
                    string compoundName = cRow.GetCompoundName();
                    commandActionString = string.Format(CultureInfo.CurrentUICulture,
                      ActionStrings.CmdUpdateMassAssignment,
                      compoundName);
                }
                catch (Exception)
                {
                    commandActionString = ActionStrings.CmdUpdateMassAssignmentUnknown;
                }
            }

            return commandActionString;
        }

        #endregion
    }
}
