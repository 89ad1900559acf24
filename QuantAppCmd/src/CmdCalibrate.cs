/*
 * Wraps calibration of the active batch as an undoable-style command that stores a batch id,
 * optional compound ids and an averaging flag. Do enables outlier auto-updates and runs the
 * calibration between PrepareForQuantitation and EndOfBatchQuantitation. A null id array selects
 * the batch-wide Calibrate overload, and any array selects the per-compound overload.
 * GetActionString builds its description from compound names read off the first sample of the
 * active batch.
 */
using System;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to perform calibrations
    /// </summary>

    [CommandClass("QuantCalibrate")]
    public class CmdCalibrate : AppCommandBase
    {
        private short batchId;
        private short[] compoundIds;
        private bool averageCalibration;

        /// <summary>
        /// Passes null compound ids, which Do treats as a request to use the batch-wide Calibrate
        /// overload.
        /// </summary>
        public CmdCalibrate(AppCommandContext context, short batchId, bool averageCalibration)
            : this(context, batchId, null, averageCalibration)
        {
        }

        /// <summary>
        /// GetParameters returns its values in this constructor's argument order, so the two must
        /// stay in step.
        /// </summary>
        [CommandEntry]
        public CmdCalibrate(AppCommandContext context, short batchId, short[] compoundIds, bool averageCalibration)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
            this.averageCalibration = averageCalibration;
        }
        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            // Automatic quant
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            outlierDetector.EnableAutoUpdates();

            // Calibration sits between this call and EndOfBatchQuantitation; there is no finally
            // block, so an exception from the calibration leaves the closing call unmade.
            this.Context.PrepareForQuantitation(batchId);
            // Automatic quant
            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);
                Batch batch = BatchAnalysisContext.GetActiveBatch();
                
                // Only null selects the batch-wide overload; an empty array still goes to the
                // per-compound overload.
                if (compoundIds == null)
                {
                    batch.Calibrate(averageCalibration);
                }
                else
                {
                    batch.Calibrate(compoundIds, averageCalibration);
                }
            }
            this.Context.EndOfBatchQuantitation(batchId);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { batchId, compoundIds, averageCalibration };
        }

        public override string GetActionString()
        {
            string compoundList = null;
            // A null id list needs no name lookup and yields the fixed batch text.
            if (compoundIds == null)
            {
                return ActionStrings.CmdCalibrateBatch;
            }
            else
            {
                compoundList = string.Empty;
                try
                {
                    // compoundIds are available in every sample, so we can fetch the "Compound" from any Sample
                    System.Collections.Generic.List<Sample> samples = BatchAnalysisContext.GetActiveBatch().GetSamples();
                    QuantitationDataSet.TargetCompoundRow targetCompound = null;
                    // With no samples the list stays an empty string, and that empty string is
                    // passed into the format.
                    if (samples.Count > 0)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder("{");
                        // Example: ids {3, 7} named A and B give "{A" + separator + "B}"; a
                        // compound with a null name contributes only the separator or brace, and
                        // an empty id array leaves just "{".
                        for (int i = 0; i < compoundIds.Length; ++i)
                        {
                            // Names are looked up on the first sample only; an unknown id throws
                            // and ends in the catch below.
                            targetCompound = samples[0].GetCompound(compoundIds[i]).CompoundRow;

                            if (!targetCompound.IsCompoundNameNull())
                            {
                                sb.Append(targetCompound.CompoundName);
                            }
                            sb.Append((i + 1 < compoundIds.Length) ? ActionStrings.ValueListSeparator : "}");
                        }
                        compoundList = sb.ToString();
                    }
                    return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCalibrate, compoundList);
                }
                catch (Exception)
                {
                    // Any failure, such as a missing active batch or an unknown compound id, falls
                    // back to a generic description.
                    return ActionStrings.CmdCalibrateUnknown;
                }
            }
        }
    }
}
