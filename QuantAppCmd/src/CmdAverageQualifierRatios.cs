using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command is responsible for calulating the average of qualifier ratios for a single 
    /// qualifier, or all qualifiers for a compound.
    /// </summary>
    [CommandClass("QuantAverageQualifierRatio")]
    public class CmdAverageQualifierRatios : AppCommandBase
    {
        /// <summary>
        /// DefaultForeignKeyID in compoundId or qualifierId means all compounds or all qualifiers.
        /// </summary>
        private short batchId;
        private short compoundId;
        private short qualifierId;
        private bool useQCs;
        private bool useCals;

        /// <summary>
        /// Constructs a command for Average Qualifier Ratios, calculated for All Compounds, using all Qualifiers
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchId"></param>
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId)
          : this(context, batchId, QuantitationDataSet.DefaultForeignKeyID, QuantitationDataSet.DefaultForeignKeyID, true, false)
        { }

        /// <summary>
        /// Constructs a command for Average Qualifier Ratios, calculated for the specified compound, using all Qualifiers
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchId"></param>
        /// <param name="compoundId"></param>
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId)
          : this(context, batchId, compoundId, QuantitationDataSet.DefaultForeignKeyID, true, false)
        { }

        /// <summary>
        /// Constructs a command for Average Qualifier Ratios, calculated for the specified compound, using the specified Qualifier
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchId"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId, short qualifierId)
          : this(context, batchId, compoundId, qualifierId, true, false)
        { }

        /// <summary>
        /// The shorter constructors pass useCals true and useQCs false. Parameter order (useCals
        /// before useQCs) differs from the field order, so keep GetParameters aligned with this
        /// signature.
        /// </summary>
        [CommandEntry]
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId, short qualifierId, bool useCals, bool useQCs)
          : base(context)
        {
            this.batchId = batchId;
            this.compoundId = compoundId;
            this.qualifierId = qualifierId;
            this.useCals = useCals;
            this.useQCs = useQCs;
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
            BatchDataSet batchDataSet = Context.BatchDataSet;
            MethodSetupSession.GetInstance(Context).CompoundSetup.AverageQualifierRatios(batchDataSet, batchId, compoundId, qualifierId, useCals, useQCs);

            return null;
        }

        /// <summary>
        /// Gets an array of the parameters to use when invoking the command.
        /// This is used to serialize the command to a stream.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { batchId, compoundId, qualifierId, useCals, useQCs };
        }

        /// <summary>
        /// Used for method script output
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string commandActionString = null;

            string sampleSelectionString = null;
            // useCals false always logs QC-only, whether or not useQCs is set.
            if (useCals)
            {
                if (useQCs)
                    sampleSelectionString = ActionStrings.AverageSampleSelection_QCandCal;
                else
                    sampleSelectionString = ActionStrings.AverageSampleSelection_Cal;
            }
            else
                sampleSelectionString = ActionStrings.AverageSampleSelection_QC;

            // All-compounds wording needs no lookup, so it cannot fail.
            if (QuantitationDataSet.DefaultForeignKeyID == compoundId)
                commandActionString = string.Format(CultureInfo.CurrentUICulture,
                  ActionStrings.CmdAverageAllQualifierRatios, sampleSelectionString);
            else
            {
                try
                {
                    if (QuantitationDataSet.DefaultForeignKeyID == qualifierId)
                    {
                        // Name lookup uses default batch and sample ids, not batchId; a missing
                        // row ends in the Unknown string.
                        QuantitationDataSet.TargetCompoundRow cRow = Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                          QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId);
                        string compoundName = cRow.GetCompoundName();
                        commandActionString = string.Format(CultureInfo.CurrentUICulture,
                          ActionStrings.CmdAverageQualifierRatiosForCompound,
                          compoundName, sampleSelectionString);
                    }
                    else
                    {
                        QuantitationDataSet.TargetQualifierRow qRow = Context.MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                          QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId, qualifierId);
                        string qualifierName = qRow.IsTransitionNull() ? string.Empty : qRow.Transition;
                        string compoundName = qRow.TargetCompoundRowParent.GetCompoundName();
                        commandActionString = string.Format(CultureInfo.CurrentUICulture,
                          ActionStrings.CmdAverageQualifierRatios,
                          qualifierName, compoundName, sampleSelectionString);
                    }
                }
                catch (Exception)
                {
                    commandActionString = string.Format(CultureInfo.CurrentUICulture,
                      ActionStrings.CmdAverageQualifierRatiosUnknown, sampleSelectionString);
                }
            }

            return commandActionString;
        }

        #endregion
    }
}
