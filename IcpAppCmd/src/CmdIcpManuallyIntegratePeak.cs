/*
 * Manually integrates the quantifier peak of one compound in the active batch between the given
 * start and end coordinates. Do marks the batch dirty, then checks that calibration info exists
 * for the compound, or for a dependent when the compound is an internal standard. If it is
 * missing, Do recalibrates and clears the outlier detector's cache. It then records the peaks
 * already in range and whether a response existed, integrates, and flags the batch for forced
 * reanalysis. BeginManualIntegration and EndManualIntegration bracket all of this, and any
 * exception is rewrapped as ApplicationCommandException.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpManuallyIntegratePeak(RowId, float, float, float, float)"
    /// </summary>
    [CommandClass("IcpManuallyIntegratePeak")]
    public class CmdIcpManuallyIntegratePeak : IcpAppCommandBase
    {
		TargetCompoundRowId	compoundRowId;
		double xStart;
		double yStart;
		double xEnd;
		double yEnd;
        /// <summary>
        /// Passed to Calibrate. It is also part of GetParameters.
        /// </summary>
        bool specificOrder;
        /// <summary>
        /// Set during Do before integrating: the peaks found between xStart and xEnd, and whether
        /// the quantifier already had a peak row.
        /// </summary>
        IChromPeak[] peaksInRange;
        bool previousResponseExists;
		
		[CommandEntry]
		public CmdIcpManuallyIntegratePeak(AppCommandContext context,
			short batchId, short sampleId, short compoundId,
			double xStart, double yStart, double xEnd, double yEnd,
            bool specificOrder)
			: base(context)
		{
			compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
			this.xStart = xStart;
			this.yStart = yStart;
			this.xEnd = xEnd;
			this.yEnd = yEnd;
            this.specificOrder = specificOrder;
		}

        public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        /// <summary>
        /// AddAction_ResetPeakRangeAndReTAG() in Chrmglob.c corresponds.
        /// </summary>
        /// This method can be called from external/manually.
        public override object Do()
        {
            Batch batch = BatchAnalysisContext.GetActiveBatch();
            try
            {
                batch.BeginManualIntegration();

                Context.SetBatchDirty(compoundRowId.BatchId, true);

				Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);

				short calibrationID = compound.CalibrationID;
				short compoundID = 0;
				bool calNeeded = false;

				// For an internal standard, the check walks its dependents and stops at the first
				// one with no calibration info for this calibration id. For example, dependents A
				// (has info) and B (none) stop at B with calNeeded true. With no dependents,
				// calNeeded stays false and no calibration runs.
				if (compound.IsISTD)
				{
					if (compound.Dependents.Count > 0)
					{
						foreach (Compound c in compound.Dependents)
						{
							compoundID = c.CompoundID;
							calNeeded = !batch.ExistChromCalInfo(calibrationID, compoundID);
							if (calNeeded)
								break;
						}
					}
				}
				else
				{
					compoundID = compound.CompoundID;
					calNeeded = !batch.ExistChromCalInfo(calibrationID, compoundID);
				}
                // The outlier detector cache is cleared only when a calibration actually ran.
                if (calNeeded)
				{
					batch.Calibrate(specificOrder);
					IcpOutlierDetector.GetInstance(Context.BatchDataSet).ClearCache();
				}
 
                // for AddDataReportTestLog() in Chrmglob.c
                peaksInRange = compound.Quantifier.GetPeaksInRange(xStart, xEnd);
                previousResponseExists = compound.Quantifier.PeakRow != null;

                // This check runs before integrating. If it throws, nothing is integrated and the
                // exception is rewrapped by the catch below.
                batch.CheckSampleTypeForAnalysis(compoundRowId.SampleId);

                compound.Quantifier.ManualIntegrate(xStart, yStart, xEnd, yEnd);

                batch.SetForceAnalyzeInManuallyIntegrate();

                return null;
            }
			catch (Exception ex)
			{
				throw new ApplicationCommandException(Resources.ManualIntegrationFailed, ex);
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
                compoundRowId.BatchId,
                compoundRowId.SampleId,
                compoundRowId.CompoundId,
                xStart,
                yStart,
                xEnd,
                yEnd,
                specificOrder
			};
		}
	}
}
