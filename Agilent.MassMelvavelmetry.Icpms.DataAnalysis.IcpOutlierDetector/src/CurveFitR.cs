/*
 * Marks non-ISTD compound rows "Low" when their CurveFitR is below MinimumCurveFitR, and describes
 * the same check through OutlierInfo. UpdateOutlier writes the flag column, and GetOutlierInfo
 * repeats the comparison when asked. Both need MinimumCurveFitR, and both leave alone any row
 * whose ISTDFlag is null or true.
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
    internal class CurveFitR : OutlierBase
    {
 
        /// <summary>
        /// Six decimals, so a value such as 0.998512 shows against a limit of 0.999000.
        /// </summary>
        private static string rFormat = "F6";

        /// <summary>
        /// Flag column OutlierMinimumCurveFitR, value column CurveFitR, limit column
        /// MinimumCurveFitR.
        /// </summary>
        internal CurveFitR(QuantitationDataSet quantDS) 
            : base(quantDS, OutlierColumns.CurveFitR, 
                quantDS.TargetCompound.OutlierMinimumCurveFitRColumn, 
                quantDS.TargetCompound.CurveFitRColumn, 
                new DataColumn[] { quantDS.TargetCompound.MinimumCurveFitRColumn})
        {
   
        }

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Cleared first, so a passing row, or a row with no R, ends unflagged.
            compoundRow.OutlierMinimumCurveFitR = null;
            // Example: an R of 0.9985 against a minimum of 0.9990 is below it, so the row becomes
            // Low. Equal values pass.
            if (IsOutlierEnabled(compoundRow) && !compoundRow.IsCurveFitRNull() 
                && ComparePossible(compoundRow) && compoundRow.CurveFitR < compoundRow.MinimumCurveFitR)
            {
                if (compoundRow.IsOutlierMinimumCurveFitRNull() || compoundRow.OutlierMinimumCurveFitR != IcpOutlierDetector.OUTLIER_LOW)
                {
                    compoundRow.OutlierMinimumCurveFitR = IcpOutlierDetector.OUTLIER_LOW;
                }
            }
        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null flag turns the check off instead of treating the compound as non-ISTD.
            if(compoundRow.IsISTDFlagNull())
                return false;
            return !compoundRow.ISTDFlag;
        }

        protected override List<Analysis.Compound> CompoundList
        {
            // The same set of compounds that IsOutlierEnabled accepts.
            get { return Batch.GetNonISTDCompounds();  }
        }


        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outInfo = null;
            QuantitationDataSet.TargetCompoundRow compoundRow = row as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow != null && OutlierColumn == columnName && IsOutlierEnabled(compoundRow)
                && ComparePossible(compoundRow))
            {
                double rMin = compoundRow.MinimumCurveFitR;
                // The upper limit is fixed at 1, and the range is reported as a Min limit type.
                MinMaxRange limits = new MinMaxRange(rMin, 1);
                double r;
                // A missing R becomes NaN. Because NaN < rMin is false, no message is built, but
                // info is still returned with NaN as its value.
                if (!compoundRow.IsCurveFitRNull())
                    r = compoundRow.CurveFitR;
                else
                    r = Double.NaN;

                string outlierMsg = null;
                if (r < rMin)
                {
                    outlierMsg = PrefixCompoundName(compoundRow, String.Format(Resources.CurveFitR_Msg, 
                    r.ToString(rFormat), rMin.ToString(rFormat)));
                }

                outInfo = new OutlierInfo(Resources.CurveFitR_OutlierName, 
                    outlierMsg, row, OutlierLimitType.Min, limits, r);
            }
            return outInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null && !compoundRow.IsOutlierMinimumCurveFitRNull())
            {
                compoundRow.OutlierMinimumCurveFitR = null;
            }
        }

        /// <summary>
        /// Only the limit is required here. A null R is handled separately by each caller.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow) 
        {
            return !compoundRow.IsMinimumCurveFitRNull(); 
        }

    }

}
