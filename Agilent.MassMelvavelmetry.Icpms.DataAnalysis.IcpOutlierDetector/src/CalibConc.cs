/*
 * Flags the peaks of a compound as "High" when the compound's average concentration in a
 * non-calibration sample is more than 10 % above its highest enabled calibration level
 * concentration. GetMaxMinCalibConc scans the calibration rows that IcpOutlierDetector supplies
 * for the batch, sample and compound, skipping disabled levels, null concentrations and the
 * background level stored as -1. UpdateOutlier first clears the OutlierOutOfCalibrationRange flag
 * on every matching peak row and then sets it on all of them if the limit is passed, so the flag
 * lives on Peak rows while the value checked sits on the target compound row. GetOutlierInfo
 * repeats the computation to report the value against a 0-to-maximum range.
 */
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // Calibration Concentration Check 
    // The actual sample concentrations (the reported sample concentrations) should not exceed the highest calibration level concentration.
    // If the reported sample concentration exceeds the highest calibration level concentration, the results should be flagged with a warning 
    // and the user should consider re-calibrating using a wider range of concentrations.
    class CalibConc : OutlierBase
    {
        /// <summary>
        /// Sentinel for "no level found yet"; GetMaxMinCalibConc replaces it with the first usable
        /// level concentration, and callers test for it by equality.
        /// </summary>
        private const double Invelid = double.PositiveInfinity;
        /// <summary>
        /// Level concentration that marks the background level, which is left out of the maximum
        /// and minimum.
        /// </summary>
        private const double BkgConc = -1;
        /// <summary>
        /// Multiplier on the highest level: with a top level of 100, the concentration must exceed
        /// 110 to be flagged.
        /// </summary>
        private const double concLimitPrecent = 1.1; //High set flag when exceeding max calibration conc +%x.x
        /// <summary>
        /// The flag column belongs to the Peak table while the value column belongs to
        /// TargetCompound; no limit columns are registered because the limits are read from
        /// calibration rows.
        /// </summary>
        internal CalibConc(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.CalibConc, quantDS.Peak.OutlierOutOfCalibrationRangeColumn, quantDS.TargetCompound.AverageConcentrationColumn, new DataColumn[0])
        {        }
        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Both start at the sentinel; if the row is disabled, not comparable or has no usable
            // levels, they stay there and no flag is set, though old flags are still cleared.
            double maxConc = Invelid, minConc = Invelid;
            GetMaxMinCalibConc(compoundRow, ref maxConc, ref minConc);

            //Clean up previous outlier sample
            ClearOutlier(compoundRow);

            // Needs a real maximum greater than the minimum, so at least two distinct level
            // concentrations. Levels -1 (background), 10, 50 and 100 give max 100 and min 10: an
            // average of 115 is above 110 and flagged, 105 is not. A single level leaves max equal
            // to min and skips the check.
            if (maxConc != Invelid && maxConc > minConc)
            {
                //Update new outlier sample
                if (!compoundRow.IsAverageConcentrationNull() && compoundRow.AverageConcentration > (maxConc * concLimitPrecent))
                    SetOutlier(compoundRow, "High");
            }
        }
        /// <summary>
        /// Compounds whose ISTDFlag is null or true are not checked.
        /// </summary>
        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow.IsISTDFlagNull())
                return false;

            return !compoundRow.ISTDFlag;
        }
        protected override List<Compound> CompoundList { get { return this.Batch.GetNonISTDCompounds(); } }
        //----------------------------------
        static string rFormat = "F2";
        /// <summary>
        /// Returns null for rows that are not target compound rows, for another column, for
        /// disabled or non-comparable rows, or when no usable calibration level exists.
        /// </summary>
        public override OutlierInfo GetOutlierInfo(System.Data.DataRow row, string columnName)
        {
            OutlierInfo outlierinfo = null;
            QuantitationDataSet.TargetCompoundRow targetRow = row as QuantitationDataSet.TargetCompoundRow;

            // Computed before the gate below because its result is part of that gate; a non-target
            // row leaves both at the sentinel.
            double maxConc = Invelid, minConc = Invelid;
            if (targetRow != null)
                GetMaxMinCalibConc(targetRow, ref maxConc, ref minConc);
            if (targetRow != null && OutlierColumn == columnName
                && IsOutlierEnabled(targetRow) && ComparePossible(targetRow) && maxConc != Invelid)
            {
                // The reported range ends at the highest level itself, whereas the message below
                // uses the 110 % threshold.
                MinMaxRange CalibConcRange = new MinMaxRange(0, maxConc);
                double AverageConcentration = targetRow.AverageConcentration;
                string logMsg = null;
                if (AverageConcentration > (maxConc * concLimitPrecent))
                {
                    // The message carries only the concentration, with two decimals, after the
                    // compound name and tune step.
                    logMsg = base.PrefixCompoundName(targetRow, string.Format(Resources.CalibConc_Msg,
                        AverageConcentration.ToString(rFormat)));
                }

                outlierinfo = new OutlierInfo(Resources.CalibConc_OutlierName, logMsg, row, OutlierLimitType.Max,
                    CalibConcRange, AverageConcentration);

            }
            return outlierinfo;
        }
        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Clears the flag on every peak row of this compound in its sample.
            if (null != compoundRow)
                ClearOutlier(compoundRow);
        }

      
      
        /// <summary>
        /// Widens CalMaxConc and CalMinConc over the enabled, non-background levels that have a
        /// concentration. Callers pass both at the sentinel; the first usable level sets both, and
        /// later levels only widen them.
        /// </summary>
        private void GetMaxMinCalibConc(QuantitationDataSet.TargetCompoundRow compoundRow, ref double CalMaxConc, ref double CalMinConc)
        {
            QuantitationDataSet.CalibrationRow[] calibrationRows;
            bool enabled = false, compPossible = false;

            // Calibration rows come from IcpOutlierDetector.GetInstance for this data set,
            // selected by batch, sample and compound.
            calibrationRows = IcpOutlierDetector.GetInstance(quantDS).GetCalibRows(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
            enabled = IsOutlierEnabled(compoundRow);
            compPossible = ComparePossible(compoundRow);
            // With no calibration rows or a failed gate, the outputs keep the values passed in.
            if (enabled && compPossible && calibrationRows.Length > 0)
            {
                
                foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibrationRows)
                {
                    //Background uses the fixed conc value -1
                    if (!calibrationRow.IsLevelConcentrationNull() && calibrationRow.LevelConcentration != BkgConc
                        && calibrationRow.LevelEnable)
                    {
                        // Both still at the sentinel means this is the first usable level.
                        if (CalMaxConc == Invelid && CalMinConc == Invelid)
                        {
                            CalMaxConc = calibrationRow.LevelConcentration;
                            CalMinConc = calibrationRow.LevelConcentration;
                        }
                        else
                        {
                            if (calibrationRow.LevelConcentration > CalMaxConc)
                                CalMaxConc = calibrationRow.LevelConcentration;

                            if (calibrationRow.LevelConcentration < CalMinConc)
                                CalMinConc = calibrationRow.LevelConcentration;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The sample's batch row is found by BatchID and SampleID, and its first match is used; a
        /// null sample type makes comparison impossible.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])this.quantDS.Batch.
                Select(string.Format("BatchID={0} AND SampleID={1}", compoundRow.BatchID, compoundRow.SampleID), "");
            
            //Value to be compared needs to exist. 
            //Calibration sample doesn't need to be process.

            return !compoundRow.IsAverageConcentrationNull() 
                && !batchRows[0].IsSampleTypeNull() && !Batch.IsCalibCaregorySample(batchRows[0].SampleType);
        }
        /// <summary>
        /// Clear the outlier flag for the row with the given compoundID.
        /// </summary>
        private void ClearOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            // The filter matches every peak row of this compound in this sample, which may be
            // several.
            string filterString = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        CompoundRow.BatchID, CompoundRow.SampleID, CompoundRow.CompoundID);
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])quantDS.Peak.Select(filterString);
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                // Only rows that hold a flag are written, so unflagged rows stay unchanged.
                if (!peakRow.IsOutlierOutOfCalibrationRangeNull())
                    peakRow.SetOutlierOutOfCalibrationRangeNull();
            }
        }
        /// <summary>
        /// Set the out of calibration range outlier flag for the compound
        /// </summary>
        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            string filterString = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        CompoundRow.BatchID, CompoundRow.SampleID, CompoundRow.CompoundID);
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])quantDS.Peak.Select(filterString);
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                // Writes only when the value differs, so a peak already holding the flag is not
                // rewritten.
                if (peakRow.IsOutlierOutOfCalibrationRangeNull() || peakRow.OutlierOutOfCalibrationRange != Flag)
                    peakRow.OutlierOutOfCalibrationRange = Flag;
            }
        }
    }
}
