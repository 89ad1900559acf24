/*
 * Integrates at one of three scopes chosen from the stored row id: a whole batch, one sample, or
 * one compound in one sample. Each scope enables outlier auto-updates, validates the active batch
 * and wraps the work between PrepareForQuantitation and EndOfBatchQuantitation. The sample and
 * compound scopes also run CheckSampleTypeForAnalysis on the sample id before integrating.
 * GetActionString uses the same scope test to name what is integrated, and falls back to a generic
 * text on any exception.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to integrate
    /// </summary>
    [CommandClass("QuantIntegrate")]
    public class CmdIntegrate : AppCommandBase
    {
        /// <summary>
        /// A -1 sample or compound id marks that level as not given.
        /// </summary>
        private TargetCompoundRowId compoundRowId;

        /// <summary>
        /// With both lower ids at -1, Do takes the batch scope.
        /// </summary>
        public CmdIntegrate(AppCommandContext context, short batchId)
            : this(context, batchId, -1)
        {
        }

        /// <summary>
        /// With only the compound id at -1, Do takes the sample scope.
        /// </summary>
        public CmdIntegrate(AppCommandContext context, short batchId, short sampleId)
            : this (context, batchId, sampleId, -1)
        {
        }

        [CommandEntry]
        public CmdIntegrate(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }


        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            // The compound id is tested first: (1, 4, 5) integrates a compound, (1, 4, -1) a
            // sample and (1, -1, -1) the batch, and (1, -1, 5) also takes the compound path.
            if (0 <= compoundRowId.CompoundId)
            {
                return IntegrateCompound(compoundRowId);
            }
            else if (0 <= compoundRowId.SampleId)
            {
                return IntegrateSample(compoundRowId.BatchId, compoundRowId.SampleId);
            }
            else
            {
                return IntegrateBatch(compoundRowId.BatchId);
            }
        }
        
        public override object[] GetParameters()
        {
            // The three ids are returned in the entry constructor's order.
            return new object[]
            { 
                compoundRowId.BatchId, 
                compoundRowId.SampleId,
                compoundRowId.CompoundId
            };
        }

        public override string GetActionString()
        {
            string str = null;
            try
            {
                // The same order of tests as Do keeps the description in line with the action that
                // runs.
                if (0 <= compoundRowId.CompoundId)
                {
                    Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);

                    string compoundName = compound.CompoundRow.GetCompoundName();
                    // A null data file name shows as an empty sample name.
                    string sampleName = compound.Sample.SampleRow.IsDataFileNameNull() ? string.Empty : compound.Sample.SampleRow.DataFileName;
                    str = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdIntegrateCompound, compoundName, sampleName);
                }
                else if (0 <= compoundRowId.SampleId)
                {
                    Sample sample = BatchAnalysisContext.CurrentBatch.GetSample(compoundRowId.SampleId);
                    string sampleName = sample.SampleRow.IsDataFileNameNull() ? string.Empty : sample.SampleRow.DataFileName;
                    str = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdIntegrateSample, sampleName);
                }
                else
                {
                    str = ActionStrings.CmdIntegrateBatch;
                }
            }
            catch (Exception)
            {
                // Any lookup failure, such as no active batch or an unknown sample, gives the
                // generic text.
                str = ActionStrings.CmdIntegrateUnknown;
            }
            return str;
        }

        /// <summary>
        /// Unlike the other scopes, this one does no sample-type check before integrating.
        /// </summary>
        private object IntegrateBatch(short batchId)
        {
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            outlierDetector.EnableAutoUpdates();

            this.Context.PrepareForQuantitation(batchId);

            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);

                BatchAnalysisContext.GetActiveBatch().Integrate();
            }
            this.Context.EndOfBatchQuantitation(batchId);

            return null;
        }

        private object IntegrateSample(short batchId, short sampleId)
        {
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            outlierDetector.EnableAutoUpdates();

            this.Context.PrepareForQuantitation(batchId);

            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);

                // The check runs before Integrate, so if it throws, neither integration nor
                // EndOfBatchQuantitation happens.
                BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);

                BatchAnalysisContext.CurrentBatch.GetSample(sampleId).Integrate(true);
            }
            this.Context.EndOfBatchQuantitation(batchId);

            return null;
        }

        private object IntegrateCompound(TargetCompoundRowId compoundRowId)
        {
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            outlierDetector.EnableAutoUpdates();

            // Only the batch part of the row id is needed for preparing and ending quantitation.
            short batchId = compoundRowId.BatchId;

            this.Context.PrepareForQuantitation(batchId);

            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);

                // The sample part of the row id is checked, then the full row id locates the
                // compound to integrate.
                BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(compoundRowId.SampleId);

                BatchAnalysisContext.GetCompound(compoundRowId).Integrate(true);
            }

            this.Context.EndOfBatchQuantitation(batchId);

            return null;
        }
    }
}
