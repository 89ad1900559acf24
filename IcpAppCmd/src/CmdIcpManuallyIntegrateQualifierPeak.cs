/*
 * Manually integrates one qualifier peak of a compound in the active batch between the given start
 * and end points. Do marks the batch dirty, checks the sample type, integrates the qualifier
 * looked up by its full row id, and flags the batch for forced reanalysis. All of this runs
 * between BeginManualIntegration and EndManualIntegration. Unlike the quantifier command, it does
 * no calibration check.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpManuallyIntegrateQualifierPeak(RowId, float, float, float, float)"
    /// </summary>
    [CommandClass("IcpManuallyIntegrateQualifierPeak")]
    public class CmdIcpManuallyIntegrateQualifierPeak : IcpAppCommandBase
    {
		/// <summary>
		/// Holds the batch, sample, compound and qualifier ids together. GetParameters returns them
		/// in that order, followed by the four coordinates.
		/// </summary>
		TargetQualifierRowId	qualifierRowId;
		double xStart;
		double yStart;
		double xEnd;
		double yEnd;
		
		[CommandEntry]
		public CmdIcpManuallyIntegrateQualifierPeak(AppCommandContext context,
			short batchId, short sampleId, short compoundId, short qualifierId,
			double xStart, double yStart, double xEnd, double yEnd)
			: base(context)
		{
			qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
			this.xStart = xStart;
			this.yStart = yStart;
			this.xEnd = xEnd;
			this.yEnd = yEnd;
		}

		public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        /// <summary>
        /// AddAction_ResetPeakRangeAndReTAG() in Chrmglob.c corresponds.
        /// </summary>
        public override object Do()
        {
            Batch batch = BatchAnalysisContext.GetActiveBatch();

            try
            {
                batch.BeginManualIntegration();
                Context.SetBatchDirty(qualifierRowId.BatchId, true);

                batch.CheckSampleTypeForAnalysis(qualifierRowId.SampleId);

                BatchAnalysisContext.GetQualifier(qualifierRowId).ManualIntegrate(xStart, yStart, xEnd, yEnd);

                batch.SetForceAnalyzeInManuallyIntegrate();
                return null;
            }
            catch (Exception ex)
            {
                // Failures are rewrapped with a fixed English message instead of a resource
                // string. EndManualIntegration still runs through the finally block.
                throw new ApplicationCommandException("Manual integration failed", ex);
            }
			finally
			{
				batch.EndManualIntegration();
			}
		}

		public override object[] GetParameters()
		{
			return new object[] 
            {
                qualifierRowId.BatchId,
                qualifierRowId.SampleId,
                qualifierRowId.CompoundId,
                qualifierRowId.QualifierId,
                xStart,
                yStart,
                xEnd,
                yEnd
			};
		}
	}
}
