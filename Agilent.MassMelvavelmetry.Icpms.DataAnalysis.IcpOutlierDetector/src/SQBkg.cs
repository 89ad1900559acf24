/*
 * Flags a non-ISTD semi-quant target compound whose counts are too low against its background
 * counts. UpdateOutlier writes True or False into SQOutlierBackground, and leaves it null when the
 * row is unused or can't be compared. GetOutlierInfo repeats the same gates and ratio on a percent
 * scale, so the two must change together.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class SQBkg : SQOutlierBase
    {
        private static string rFormat = "F2";
        private const double Invelid = Double.PositiveInfinity;

        /// <summary>
        /// Registers as OutlierColumns.BKG on the SQOutlierBackground column, with SQFinalResult as
        /// the second column and no further columns.
        /// </summary>
        internal SQBkg(QuantitationDataSet quantDS)
            : base(quantDS,
            OutlierColumns.BKG,
            quantDS.TargetCompound.SQOutlierBackgroundColumn,
            quantDS.TargetCompound.SQFinalResultColumn,
            new DataColumn[]
            {
            }) { }

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Clearing first leaves a row that no longer qualifies null instead of holding an
            // earlier flag.
            ClearOutlier(compoundRow);

            if (IsOutlierEnabled(compoundRow) &&
                ComparePossible(compoundRow))
            {
                // Example: SQCPS 50 over SQBkgCPS 1000 gives 0.05, which is below an allowance of
                // 0.1, so the flag is True; a zero background gives an infinite ratio and so
                // False.
                double CPSRatio = Convert.ToDouble(compoundRow.SQCPS) / Convert.ToDouble(compoundRow.SQBkgCPS);

                // Requiring positive SQCPS keeps a negative count, with its negative ratio, from
                // being flagged.
                if (CPSRatio < SQOutlierRow.Allowance &&
                    compoundRow.SQCPS > 0)
                    SetOutlier(compoundRow, Boolean.TrueString);
                else
                    SetOutlier(compoundRow, Boolean.FalseString);
            }

        }

        /// <summary>
        /// A null SQUsedFlag counts as disabled, and MinCPSOK must also pass.
        /// </summary>
        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow.IsSQUsedFlagNull()) return false;
            return (compoundRow.SQUsedFlag && MinCPSOK(compoundRow));
        }

        protected override List<Compound> CompoundList
        {
            get { return Batch.GetNonISTDCompounds(); }
        }

        /// <summary>
        /// Returns null for other row types, other columns, or rows the check skips. An allowance
        /// of 0.1 gives limit 10 and range 10 to 100; a ratio of 5 percent fills the message, while
        /// at or above 10 the point stays null.
        /// </summary>
        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;

            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                if (OutlierColumn == columnName && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
                {
                    double BkgLimit = SQOutlierRow.Allowance * (double)100;
                    MinMaxRange range = new MinMaxRange(BkgLimit, 100);
                    double CPSRatio = compoundRow.SQCPS / Convert.ToDouble(compoundRow.SQBkgCPS) * (double)100;
                    string point = null;
                    if (CPSRatio < BkgLimit && compoundRow.SQCPS > 0)
                        point = PrefixCompoundName(compoundRow, string.Format(Properties.Resources.SQBkg_Msg, CPSRatio.ToString(rFormat), BkgLimit.ToString(rFormat)));

                    outlierInfo = new OutlierInfo(Properties.Resources.SQBkg_OutlierName, point, row, OutlierLimitType.Min, range, CPSRatio);
                }
            }


            return outlierInfo;

        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
                ClearOutlier(compoundRow);
        }

        /// <summary>
        /// Null tests come before the reads that need them, and SQOutlierRow is confirmed here
        /// because both callers read its Allowance; rejected masses are never compared.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return (!compoundRow.IsSQCPSNull() &&
                    !compoundRow.IsSQBkgCPSNull() &&
                    Convert.ToDouble(compoundRow.SQCPS) != (double)0 &&
                    SQOutlierRow != null &&
                    GetSQRejectedMass().Contains(compoundRow.MZ) == false);
        }

        private void ClearOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            CompoundRow.SetSQOutlierBackgroundNull();

            return;
        }

        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            CompoundRow.SQOutlierBackground = Flag;

            return;

        }

    }
}
