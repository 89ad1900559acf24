/*
 * Flags a compound row "High" when its count relative standard deviation (CPSSD divided by
 * AverageRawCountOrCPS, times 100) is above MaximumCountRSD, and builds the matching OutlierInfo
 * for display. UpdateOutlier writes the flag column, and GetOutlierInfo computes the same value
 * again when asked. Both skip rows that lack any of the three inputs, and rows whose average is
 * below CountRSDThresholdValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class CountRSD : OutlierBase
    {
        private static string rFormat = "F2";

        /// <summary>
        /// Gives the base the outlier type, the flag column written here, the value column CPSSD
        /// and the limit column MaximumCountRSD.
        /// </summary>
        internal CountRSD(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.CountRSD, quantDS.TargetCompound.OutlierMaximumCountRSDColumn, 
            quantDS.TargetCompound.CPSSDColumn, 
            new DataColumn[] {quantDS.TargetCompound.MaximumCountRSDColumn })
        {
   
        }

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Cleared first, so every early return and every passing row ends with no flag.
            compoundRow.OutlierMaximumCountRSD = null;
            if (IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {

                // Low averages are exempt. With an average of 800 and a threshold of 1000 the
                // method returns here and the flag stays null. If the average or the threshold is
                // null, this exemption does not apply.
                if(!compoundRow.IsAverageRawCountOrCPSNull() && !compoundRow.IsCountRSDThresholdValueNull() 
                    && compoundRow.AverageRawCountOrCPS < compoundRow.CountRSDThresholdValue)
                    return;

                // Example: CPSSD 50 and an average of 1000 give 50 / 1000 * 100 = 5 percent. A
                // zero average gives Infinity or NaN under double arithmetic.
                double rsd = compoundRow.CPSSD / compoundRow.AverageRawCountOrCPS * 100;
                // With 5 percent against a maximum of 3 the row is marked High. A value equal to
                // the maximum passes.
                if (rsd > compoundRow.MaximumCountRSD)
                {
                    if (compoundRow.IsOutlierMaximumCountRSDNull() || compoundRow.OutlierMaximumCountRSD != IcpOutlierDetector.OUTLIER_HIGH)
                    {
                        compoundRow.OutlierMaximumCountRSD = IcpOutlierDetector.OUTLIER_HIGH;
                    }
                }
            }

        }

        /// <summary>
        /// Every compound is checked, internal standards included.
        /// </summary>
        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return true;
        }

        protected override List<Analysis.Compound> CompoundList
        {
            get { return base.Batch.GetAllCompounds();  }
        }

        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outInfo = null;
            QuantitationDataSet.TargetCompoundRow compoundRow = row as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow != null && OutlierColumn == columnName && IsOutlierEnabled(compoundRow)
                && ComparePossible(compoundRow))
            {
                // Uses the same low-average exemption as UpdateOutlier, so the info agrees with
                // the flag.
                if (!compoundRow.IsAverageRawCountOrCPSNull() && !compoundRow.IsCountRSDThresholdValueNull() 
                    && compoundRow.AverageRawCountOrCPS < compoundRow.CountRSDThresholdValue)
                    return outInfo;

                double countRSDThreshold = compoundRow.MaximumCountRSD;
                // The limits run from 0 to the maximum and are reported as a Max limit type.
                MinMaxRange limits = new MinMaxRange(0, countRSDThreshold);
                double rsd = compoundRow.CPSSD / compoundRow.AverageRawCountOrCPS * 100;


                // The message stays null when the RSD is within the limit. The info then carries
                // only the name, limits and value.
                string outlierMsg = null;
                if (rsd > countRSDThreshold)
                {
                    outlierMsg = PrefixCompoundName(compoundRow, String.Format(Resources.CountRSD_Msg,
                    rsd.ToString(rFormat), countRSDThreshold.ToString(rFormat)));
                }

                outInfo = new OutlierInfo(Resources.CountRSD_OutlierName, outlierMsg, 
                    row, OutlierLimitType.Max, limits, rsd);
            }
            return outInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null && !compoundRow.IsOutlierMaximumCountRSDNull())
            {
                compoundRow.OutlierMaximumCountRSD = null;
            }
        }

        /// <summary>
        /// These are the three columns that the RSD formula and its comparison read.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        { 
             return !compoundRow.IsMaximumCountRSDNull() 
                    && !compoundRow.IsCPSSDNull() 
                    && !compoundRow.IsAverageRawCountOrCPSNull();
        }
    }
}
