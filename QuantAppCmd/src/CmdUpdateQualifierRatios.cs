using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Updates qualifier ratios for one qualifier, all qualifiers of a compound, or, with
    /// DefaultForeignKeyID as compound, all compounds.
    /// </summary>
    [CommandClass("QuantUpdateQualifierRatio")]
    public class CmdUpdateQualifierRatios : AppCommandBase
    {
        private TargetQualifierRowId qualifierRowId;

        /// <summary>
        /// Constructor to update all qualifiers for a specific compound
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short compoundId)
          : this(context, QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId, DataSetBase.DefaultForeignKeyID)
        { }

        /// <summary>
        /// Constructor to update one qualifier
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short compoundId, short qualifierId)
          : this(context, QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId, qualifierId)
        { }

        /// <summary>
        /// Constructor to update all qualifiers in a batch, for a specific compound
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchId"></param>
        /// <param name="compoundId"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short batchId, short sampleId, short compoundId)
          : this(context, batchId, sampleId, compoundId, DataSetBase.DefaultForeignKeyID)
        { }

        /// <summary>
        /// DefaultForeignKeyID as qualifierId means all qualifiers of the compound; the shorter
        /// constructors rely on this.
        /// </summary>
        [CommandEntry]
        public CmdUpdateQualifierRatios(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
          : base(context)
        {
            qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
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
            // Batch and sample ids are kept only for serialization; the update uses just the
            // compound and qualifier ids.
            MethodSetupSession.GetInstance(Context).CompoundSetup.UpdateQualifierRatios(qualifierRowId.CompoundId,
              qualifierRowId.QualifierId);

            return null;
        }

        /// <summary>
        /// Gets an array of the parameters to use when invoking the command.
        /// This is used to serialize the command to a stream.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // Order matches the CommandEntry constructor.
            return new object[] { qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId };
        }

        /// <summary>
        /// Used for method script output
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string commandActionString = null;
            // Compound id equal to DefaultForeignKeyID selects the all-compounds wording without
            // any row lookup.
            if (DataSetBase.DefaultForeignKeyID == qualifierRowId.CompoundId)
                commandActionString = ActionStrings.CmdUpdateAllQualifierRatios;
            else
            {
                try
                {
                    if (DataSetBase.DefaultForeignKeyID == qualifierRowId.QualifierId)
                    {
                        // Looks up the name under the default batch and sample, not the stored
                        // batch and sample ids.
                        QuantitationDataSet.TargetCompoundRow cRow = Context.MethodDataSet.GetCompoundRow(
                          QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, qualifierRowId.CompoundId);
                        string compoundName = cRow.GetCompoundName();
                        commandActionString = string.Format(CultureInfo.CurrentUICulture,
                          ActionStrings.CmdUpdateQualifierRatiosForCompound,
                          compoundName);
                    }
                    else
                    {
                        // FindRow uses the stored batch and sample ids, unlike the compound-only
                        // branch; a missing row ends in the Unknown string.
                        QuantitationDataSet.TargetQualifierRow qRow = (QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(Context.MethodDataSet);
                        string qualifierName = qRow.IsTransitionNull() ? string.Empty : qRow.Transition;
                        string compoundName = qRow.TargetCompoundRowParent.GetCompoundName();
                        commandActionString = string.Format(CultureInfo.CurrentUICulture,
                          ActionStrings.CmdUpdateQualifierRatio,
                          qualifierName, compoundName);
                    }
                }
                catch (Exception)
                {
                    commandActionString = ActionStrings.CmdUpdateQualifierRatiosUnknown;
                }
            }

            return commandActionString;
        }

        #endregion
    }
}
