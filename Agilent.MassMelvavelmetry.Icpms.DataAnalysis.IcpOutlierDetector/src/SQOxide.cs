/*
 * Decides the semi-quant oxide check for each non-ISTD compound row and puts "True", "False" or
 * null in the oxide outlier column. UpdateOutlier clears the column. If the used flag is set and
 * ComparePossible passes, it divides the row's SQCPS by the counts 16 units below its integer mass
 * and flags a ratio below the allowance. GetOutlierInfo applies the same gates and ratio in
 * percent to build the message and range, so the two paths must stay in step.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Flags a compound whose counts are low next to the counts 16 mass units below, the metal
    /// whose oxide would land here.
    /// </summary>
    internal class SQOxide : SQOutlierBase
    {
        private static string rFormat = "F2";
        private const double Invelid = double.PositiveInfinity;

        /// <summary>
        /// Registers the OXIDE column id with the base, along with the oxide column written here
        /// and the final-result column.
        /// </summary>
        internal SQOxide(QuantitationDataSet quantDS)
            : base(quantDS,
            OutlierColumns.OXIDE,
            quantDS.TargetCompound.SQOutlierOxideColumn,
            quantDS.TargetCompound.SQFinalResultColumn,
            new DataColumn[]
            {
            }) { }

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            ClearOutlier(compoundRow);

            if (IsOutlierEnabled(compoundRow) &&
                ComparePossible(compoundRow))
            {
                // A missing (MaxValue) or zero reference count leaves the oxide flag null.
                double CPSofMatix = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                if (CPSofMatix == double.MaxValue || CPSofMatix == 0)
                    return;

                // The ratio is compared as a fraction. For example, SQCPS 12 against 600 at M-16
                // gives 0.02, which is flagged when Allowance is above 0.02.
                double CPSRatio = Convert.ToDouble(compoundRow.SQCPS) / CPSofMatix;
                // A negative count on either side makes the result False, even if the ratio is
                // small.
                if (CPSRatio < SQOutlierRow.Allowance &&
                    Convert.ToDouble(compoundRow.SQCPS) > 0 && CPSofMatix > 0)
                    SetOutlier(compoundRow, Boolean.TrueString);
                else
                    SetOutlier(compoundRow, Boolean.FalseString);
            }

        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null used flag counts as disabled for both UpdateOutlier and GetOutlierInfo.
            if (compoundRow.IsSQUsedFlagNull()) return false;
            // The used flag is the only gate here. The other preconditions are in ComparePossible.
            return (compoundRow.SQUsedFlag);
        }

        protected override List<Compound> CompoundList
        {
            get { return Batch.GetNonISTDCompounds(); }
        }


        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;

            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                // Null is returned for another column name or for a row that fails the gates.
                if (OutlierColumn == columnName && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
                {
                    double CPSofMatix = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                    // This is the same early exit as in UpdateOutlier, so the display and the
                    // stored flag agree when the reference count is missing or zero.
                    if (CPSofMatix == double.MaxValue || CPSofMatix == 0)
                        return null;

                    // A 0.05 allowance gives a limit of 5, and the range runs from 5 to 100.
                    double OxideLimit = SQOutlierRow.Allowance * (double)100;
                    MinMaxRange range = new MinMaxRange(OxideLimit, 100);
                    // Ratio in percent. For example, SQCPS 30 against 600 at M-16 gives 5.
                    double CPSRatio = compoundRow.SQCPS / CPSofMatix * (double)100;
                    string point = null;
                    // The message is built only for a flagged row. Otherwise point stays null.
                    if (CPSRatio < OxideLimit && compoundRow.SQCPS > 0 && CPSofMatix > 0)
                        point = PrefixCompoundName(compoundRow, string.Format(Properties.Resources.SQOxide_Msg, CPSRatio.ToString(rFormat), OxideLimit.ToString(rFormat)));

                    outlierInfo = new OutlierInfo(Properties.Resources.SQOxide_OutlierName, point, row, OutlierLimitType.Min, range, CPSRatio);
                }
            }

            return outlierInfo;

        }

        /// <summary>
        /// A null row is ignored. Otherwise the oxide column is cleared.
        /// </summary>
        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
                ClearOutlier(compoundRow);
        }

        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Short-circuit order matters: MZ is used for the rejected-mass lookup only after
            // IsMZNull has ruled out a null value.
            return (!compoundRow.IsSQCPSNull() &&
                    !compoundRow.IsMZNull() &&
                    SQOutlierRow != null &&
                    GetSQRejectedMass().Contains(compoundRow.MZ) == false &&
                    MinCPSOK(compoundRow) &&
                    SQBkgOutlierOK(compoundRow) &&
                    SQIsoOutlierNG(compoundRow));
        }

        private void ClearOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            CompoundRow.SetSQOutlierOxideNull();

            return;
        }

        /// <summary>
        /// Writes Boolean.TrueString or Boolean.FalseString, so the column holds "True" or "False".
        /// </summary>
        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            CompoundRow.SQOutlierOxide = Flag;

            return;
        }

        private double GetRefMZ(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            // Truncated mass minus 16. For example, 72.4 uses 56.
            return ((int)(CompoundRow.MZ)) - 16;
        }
    }
}
