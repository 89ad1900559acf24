/*
 * Removes the manual integration from one compound in the active batch, either from its quantifier
 * or from one of its qualifiers, and restores the original result. The shorter constructor passes
 * -1, which selects the quantifier. Do places the work between BeginClearManualIntegration and
 * EndClearManualIntegration, and the finally block makes sure the end call runs even when a lookup
 * or the clear throws. Inside that, the clear is wrapped in the context's quantitation prepare and
 * end calls for the same batch.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpClearManualIntegration : IcpClearManuallyIntegration(RowId [, qualifierId])"
    /// </summary>
    [CommandClass("IcpClearManualIntegration")]
	public sealed class CmdIcpClearManualIntegration : IcpAppCommandBase
    {
		/// <summary>
		/// Holds the batch, sample and compound ids that identify the target row. GetParameters
		/// unpacks them back into the constructor's argument order.
		/// </summary>
		TargetCompoundRowId	compoundRowId;
        /// <summary>
        /// Qualifier identifier. if < 0 clear quantifier's.
        /// </summary>
        short qualifierId;

		public CmdIcpClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : this(context, batchId,sampleId,compoundId, -1)
		{
		}
        /// <summary>
        /// </summary>
        /// <param name="context"></param>
        /// <param name="qualifierId">正なら修飾子を
        ///    それ以外なら定量イオンの手動積分をクリアする</param>
        [CommandEntry]
		public CmdIcpClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
        : base(context)
        {
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            this.qualifierId = qualifierId;
        }

        public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Clear manual integrated result and restore original result.
        /// </summary>
        public override object Do()
        {
            Batch batch = BatchAnalysisContext.GetActiveBatch();
            try
            {
                batch.BeginClearManualIntegration();

                Context.PrepareForQuantitation(compoundRowId.BatchId);

				Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);

                // Zero counts as a qualifier id here, so 0 clears qualifier 0. A value of -1, the
                // default from the shorter constructor, clears the quantifier instead.
                if (0 <= qualifierId)
                {
                    compound.GetQualifier(qualifierId).ClearManualIntegration();
                }
                else
                {
                    compound.Quantifier.ClearManualIntegration();
                }

                Context.EndOfBatchQuantitation(compoundRowId.BatchId);

                // This line is reached only after a successful clear. If the clear fails, the
                // forced-reanalysis flag is skipped, but the finally block still ends the clear.
                batch.SetForceAnalyzeInManuallyIntegrate();
                return null;
            }
            finally
            {
                batch.EndClearManualIntegration();
            }
        }

        public override object[] GetParameters()
        {
            return new object[] 
            {
                compoundRowId.BatchId,
                compoundRowId.SampleId,
                compoundRowId.CompoundId,
                qualifierId
            };
        }
    }
}
