/*
 * Clears calibration on the active batch, either for the whole batch (null ids) or for listed
 * compounds. Do turns outlier auto-updates off, marks the batch dirty and prepares quantitation.
 * It then validates the batch, clears, and ends quantitation, re-enabling auto-updates only after
 * all of that has finished. Only the whole-batch path also calls SetBatchCleared. The command is
 * not reversible, and its description is built the same way as for calibration, from compound
 * names on the first sample.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to clear calibrations
    /// </summary>
    [CommandClass("QuantClearCalibration")]
    public sealed class CmdClearCalibration : AppCommandBase
    {
        private short batchId;
        private short[] compoundIds;

        /// <summary>
        /// Passes null ids, which Do treats as clearing the whole batch's calibration.
        /// </summary>
        public CmdClearCalibration(AppCommandContext context, short batchId)
            : this(context, batchId, null)
        {
        }

        [CommandEntry]
        public CmdClearCalibration(AppCommandContext context, short batchId, short[] compoundIds)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        /// <summary>
        /// The command reports itself as not reversible, so the cleared calibration is not restored
        /// by undo.
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            // Automatic quant
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            // Auto-updates stay off for the whole clear and are switched back on only after the
            // quantitation bracket closes.
            outlierDetector.DisableAutoUpdates();

            // The batch is marked dirty before any change is made to it.
            this.Context.SetBatchDirty(batchId, true);

            this.Context.PrepareForQuantitation(batchId);
            // Automatic quant


            {
                BatchAnalysisContext.ValidateActiveBatch(batchId);
          
                // Null selects the whole-batch clear; any array, even an empty one, goes to the
                // per-compound clear.
                if (compoundIds == null)
                {
                    BatchAnalysisContext.CurrentBatch.ClearCalibration();

                    this.Context.EndOfBatchQuantitation(batchId);
                    // Only the whole-batch branch marks the batch as cleared; a partial clear
                    // leaves that state untouched.
                    this.Context.SetBatchCleared(batchId);
                }
                else
                {
                    BatchAnalysisContext.CurrentBatch.ClearCalibration(compoundIds);

                    this.Context.EndOfBatchQuantitation(batchId);
                }
            }

            // Automatic quant
            OutlierDetector.GetInstance(this.Context.BatchDataSet).EnableAutoUpdates();

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { batchId, compoundIds };
        }

        public override string GetActionString()
        {
            string compoundList = null;
            if (compoundIds == null)
            {
                // A null id list yields the fixed batch-wide text without touching the batch.
                return ActionStrings.CmdClearCalibration;
            }
            else
            {
                compoundList = string.Empty;
                try
                {
                    // compoundIds are available in every sample, so we can fetch the "Compound" from any Sample
                    System.Collections.Generic.List<Sample> samples = BatchAnalysisContext.GetActiveBatch().GetSamples();
                    QuantitationDataSet.TargetCompoundRow targetCompound = null;
                    if (samples.Count > 0)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder("{");
                        // Example: ids {2, 5} named X and Y produce "{X" + separator + "Y}"; a
                        // null name adds only the separator or closing brace.
                        for (int i = 0; i < compoundIds.Length; ++i)
                        {
                            targetCompound = samples[0].GetCompound(compoundIds[i]).CompoundRow;
                            if (!targetCompound.IsCompoundNameNull())
                            {
                                sb.Append(targetCompound.CompoundName);
                            }
                            sb.Append((i + 1 < compoundIds.Length) ? ActionStrings.ValueListSeparator : "}");
                        }
                        compoundList = sb.ToString();
                    }
                    return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdClearCompoundCalibration, compoundList);
                }
                catch (Exception)
                {
                    // Any failure in the lookup, such as no active batch or an unknown id, gives
                    // the generic text.
                    return ActionStrings.CmdClearCalibrationUnknown;
                }
            }
        }

        private void ClearBatchCalibration()
        {

        }
    }
}
