/*
 * Checks internal-standard compound rows against a recovery range, flagging ISTDRecoveryPercent
 * "Low" below MinimumISTDRecoveryPercent and "High" above MaximumISTDRecoveryPercent.
 * UpdateOutlier writes the flag, and GetOutlierInfo reports the value with both limits as a Range.
 * Both skip rows that are not ISTDs or that lack any of the three values.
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
    internal class IstdRecoveryPercent : OutlierBase
    {
        /// <summary>
        /// Two decimals for the value and both limits in the message.
        /// </summary>
        private static string rFormat = "F2";
        /// <summary>
        /// Two limit columns, minimum then maximum, follow the flag column and the value column.
        /// </summary>
        internal IstdRecoveryPercent(QuantitationDataSet quantDS) 
            : base(quantDS, OutlierColumns.IstdRecoveryPercent, 
            quantDS.TargetCompound.OutlierISTDRecoveryPercentColumn, 
            quantDS.TargetCompound.ISTDRecoveryPercentColumn, 
            new DataColumn[] { quantDS.TargetCompound.MinimumISTDRecoveryPercentColumn, 
                quantDS.TargetCompound.MaximumISTDRecoveryPercentColumn })
        {
   
        }

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Cleared first, so in-range rows end with no flag.
            compoundRow.OutlierISTDRecoveryPercent = null;
            if (IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {

                // Example: 65 against a range of 70 to 130 gives Low, and 135 gives High. Values
                // of exactly 70 or 130 pass.
                if (compoundRow.ISTDRecoveryPercent < compoundRow.MinimumISTDRecoveryPercent)
                {
                    compoundRow.OutlierISTDRecoveryPercent = IcpOutlierDetector.OUTLIER_LOW;
                }
                // Tested after the lower bound. If the minimum were above the maximum, a value
                // outside both would end as High.
                if (compoundRow.ISTDRecoveryPercent > compoundRow.MaximumISTDRecoveryPercent)
                {
                    compoundRow.OutlierISTDRecoveryPercent = IcpOutlierDetector.OUTLIER_HIGH;
                }
            }

        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null flag turns the check off. Only rows flagged as ISTD are checked, the reverse
            // of CurveFitR.
            if (compoundRow.IsISTDFlagNull())
                return false;
            return compoundRow.ISTDFlag;
        }

        protected override List<Analysis.Compound> CompoundList
        {
            // ISTD compounds, matching IsOutlierEnabled.
            get { return Batch.GetISTDCompounds(); }
        }


        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outInfo = null;
            QuantitationDataSet.TargetCompoundRow compoundRow = row as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow != null && OutlierColumn == columnName && IsOutlierEnabled(compoundRow)
                && ComparePossible(compoundRow))
            {
                double rmin = compoundRow.MinimumISTDRecoveryPercent;
                double rmax = compoundRow.MaximumISTDRecoveryPercent;
                MinMaxRange limits = new MinMaxRange(rmin, rmax);

                double value = compoundRow.ISTDRecoveryPercent;

                string outlierMsg = null;
                // Both bounds are inclusive, as in UpdateOutlier, so the message agrees with the
                // flag.
                if (value > rmax || value < rmin)
                {
                    outlierMsg = PrefixCompoundName(compoundRow, String.Format(Resources.IstdRecoveryPercent_Msg, 
                        value.ToString(rFormat), rmin.ToString(rFormat), rmax.ToString(rFormat)));
                }

                outInfo = new OutlierInfo(Resources.IstdRecoveryPercent_OutlierName, 
                    outlierMsg, row, OutlierLimitType.Range, limits, value);
            }
            return outInfo;
        }

        /// <summary>
        /// Clears the flag for any non-null row without first testing whether it is null.
        /// </summary>
        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
            {
                compoundRow.OutlierISTDRecoveryPercent = null;
            }
        }

        /// <summary>
        /// These are the three columns the range comparison reads.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        { 
            return !compoundRow.IsMaximumISTDRecoveryPercentNull() 
                    && !compoundRow.IsMinimumISTDRecoveryPercentNull() 
                    && !compoundRow.IsISTDRecoveryPercentNull();
        }
    }

}
