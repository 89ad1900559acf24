/*
 * Clears manual integration on one compound of one sample, either on a qualifier (id 0 or above)
 * or on the quantifier (negative id; the short constructor passes -1). Do brackets the change with
 * PrepareForQuantitation and EndOfBatchQuantitation for the batch held in the row id.
 * GetActionString reads the compound row from the batch data set to name the compound, its data
 * file and, for a qualifier, its transition.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to clear Manual Integration
    /// </summary>
    [CommandClass("QuantClearManualIntegration")]
    public sealed class CmdClearManualIntegration : AppCommandBase
    {
        /// <summary>
        /// This is the batch, sample and compound key, used both to find the analysis compound and
        /// to find the data-set row.
        /// </summary>
        private TargetCompoundRowId compoundRowId;
        private short qualifierId;

        /// <summary>
        /// Passing -1 as the qualifier id selects the quantifier branch in Do.
        /// </summary>
        public CmdClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : this(context, batchId, sampleId, compoundId, -1)
        {
        }

        [CommandEntry]
        public CmdClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
            : base(context)
        {
            this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            this.qualifierId = qualifierId;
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
            this.Context.PrepareForQuantitation(compoundRowId.BatchId);
            
            {
                Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
                // Any non-negative id, including 0, is treated as a qualifier id.
                if (0 <= qualifierId)
                {
                    compound.GetQualifier(qualifierId).ClearManualIntegration();
                }
                else
                {
                    compound.Quantifier.ClearManualIntegration();
                }
            }

            this.Context.EndOfBatchQuantitation(compoundRowId.BatchId);

            return null;
        }

        public override object[] GetParameters()
        {
            // The stored row id is flattened back into the four values the entry constructor
            // takes.
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId, qualifierId };
        }

        public override string GetActionString()
        {
            try
            {
                QuantitationDataSet.TargetCompoundRow compound = (QuantitationDataSet.TargetCompoundRow)compoundRowId.FindRow(this.Context.BatchDataSet);
                string compoundName = compound.GetCompoundName();
                // A null data file name shows as an empty sample name.
                string sampleName = compound.BatchRowParent.IsDataFileNameNull() ? string.Empty : compound.BatchRowParent.DataFileName;
                if (qualifierId >= 0)
                {
                    // Qualifier rows are scanned for a matching QualifierID; if none matches, the
                    // loop ends without returning and control reaches the final return.
                    foreach (QuantitationDataSet.TargetQualifierRow qualifier in compound.GetTargetQualifierRows())
                    {
                        if (qualifier.QualifierID == qualifierId)
                        {
                            string transitionName = qualifier.IsTransitionNull() ? string.Empty : qualifier.Transition;
                            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdClearQualifierManualIntegration, transitionName, compoundName, sampleName);
                        }
                    }
                }
                else
                {
                    return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdClearManualIntegration, compoundName, sampleName);
                }
            }
            catch (Exception)
            {
                // The fallback passes the qualifier id, the row id object itself (shown through
                // its string form) and the sample id.
                return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdClearManualIntegrationUnknown, qualifierId, compoundRowId, compoundRowId.SampleId);
            }
            // Reached only when the qualifier id is non-negative but no qualifier row matches; for
            // example, id 2 against rows with ids 0 and 1 returns null.
            return null;
        }
    }
}
