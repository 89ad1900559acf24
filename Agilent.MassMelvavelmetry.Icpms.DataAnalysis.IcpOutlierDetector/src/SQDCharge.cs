/*
 * Flags a non-ISTD semi-quant target compound by comparing its counts with the counts found at
 * twice its whole-number mass. UpdateOutlier writes True or False into SQOutlierDoublyChargedIon.
 * It leaves the column null when the row is unused, when the gates in ComparePossible fail, or
 * when no usable reference count exists. GetOutlierInfo repeats the same steps in percent to
 * describe the result.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class SQDCharge : SQOutlierBase
    {
        private static string rFormat = "F2";
        private const double Invelid = double.PositiveInfinity;

        /// <summary>
        /// Registers as OutlierColumns.DCHARGE on the SQOutlierDoublyChargedIon column, with
        /// SQFinalResult as the second column.
        /// </summary>
        internal SQDCharge(QuantitationDataSet quantDS)
            : base(quantDS,
            OutlierColumns.DCHARGE,
            quantDS.TargetCompound.SQOutlierDoublyChargedIonColumn,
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
                double CPSofMatix = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                // double.MaxValue or zero counts as no usable reference, so the row is left null.
                if (CPSofMatix == double.MaxValue || CPSofMatix == 0)
                    return;


                // Example: MZ 75 gives reference mass 150; SQCPS 20 against 1000 there gives 0.02,
                // which is below an allowance of 0.05, so the flag is True.
                double CPSRatio = Convert.ToDouble(compoundRow.SQCPS) / CPSofMatix;
                // Both counts must be positive, so a negative reference count or a negative SQCPS
                // ends as False.
                if (CPSRatio < SQOutlierRow.Allowance &&
                    Convert.ToDouble(compoundRow.SQCPS) > 0 && CPSofMatix > 0)
                    SetOutlier(compoundRow, Boolean.TrueString);
                else
                    SetOutlier(compoundRow, Boolean.FalseString);
            }

        }

        /// <summary>
        /// A null SQUsedFlag counts as disabled; unlike SQBkg, MinCPSOK is applied in
        /// ComparePossible instead.
        /// </summary>
        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow.IsSQUsedFlagNull()) return false;
            return (compoundRow.SQUsedFlag);
        }

        protected override List<Compound> CompoundList
        {
            get { return Batch.GetNonISTDCompounds(); }
        }


        /// <summary>
        /// Returns null for other rows or columns, for skipped rows, and for an unusable reference
        /// count, matching where UpdateOutlier leaves null. Values are in percent, so an allowance
        /// of 0.05 gives limit 5 and range 5 to 100.
        /// </summary>
        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;

            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                if (OutlierColumn == columnName && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
                {
                    double CPSofMatix = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                    if (CPSofMatix == double.MaxValue || CPSofMatix == 0)
                        return null;

                    double DCHARGELimit = SQOutlierRow.Allowance * (double)100;
                    MinMaxRange range = new MinMaxRange(DCHARGELimit, 100);
                    double CPSRatio = compoundRow.SQCPS / CPSofMatix * (double)100;

                    string point = null;
                    if (CPSRatio < DCHARGELimit && compoundRow.SQCPS > 0 && CPSofMatix > 0)
                        point = PrefixCompoundName(compoundRow, string.Format(Properties.Resources.SQDCharge_Msg, CPSRatio.ToString(rFormat), DCHARGELimit.ToString(rFormat)));

                    outlierInfo = new OutlierInfo(Properties.Resources.SQDCharge_OutlierName, point, row, OutlierLimitType.Min, range, CPSRatio);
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
        /// Besides present counts and mass, a configured SQOutlierRow and a non-rejected mass, the
        /// row must pass MinCPSOK, SQBkgOutlierOK and SQIsoOutlierNG from the base class, so this
        /// result depends on what those report for the row.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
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
            CompoundRow.SetSQOutlierDoublyChargedIonNull();
        }

        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            CompoundRow.SQOutlierDoublyChargedIon = Flag;
            return;
        }

        /// <summary>
        /// Drops the fractional part before doubling: MZ 75.9 becomes 75, giving 150.
        /// </summary>
        private double GetRefMZ(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            return ((int)(CompoundRow.MZ)) * 2;
        }
    }
}
