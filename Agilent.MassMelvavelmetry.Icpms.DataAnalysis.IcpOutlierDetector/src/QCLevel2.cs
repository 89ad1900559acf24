/*
 * Flags non-ISTD compounds in QC2 samples when their average concentration, as a percentage of the
 * QC2 reference value, falls outside the QC2 minimum and maximum. UpdateOutlier writes that
 * percentage and a "Low" or "High" flag into the compound row. GetOutlierInfo recomputes the
 * percentage to build a message and limit range. ResetOutlier clears both columns. UpdateOutlier
 * and GetOutlierInfo only act when ComparePossible holds: limits and reference present, reference
 * nonzero, and the sample's batch row of type QC2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QC Level 2 Ratio Stability Check
    /// </summary>
    internal class QCLevel2 : OutlierBase
    {
        #region Constructor

        /// <summary>
        /// Gives the base class the QC2 outlier column, the average concentration as the checked
        /// value, and the QC2 minimum, maximum and reference columns as limits.
        /// </summary>
        internal QCLevel2(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.QCLevel2, quantDS.TargetCompound.OutlierQCLevel2Column, quantDS.TargetCompound.AverageConcentrationColumn,
                   new DataColumn[]
                {
                    quantDS.TargetCompound.MinimumQCLevel2Column, quantDS.TargetCompound.MaximumQCLevel2Column, quantDS.TargetCompound.ReferenceQCLevel2Column,
                }
            )
        {
        }

        #endregion Constructor

        #region Implement of SampleOutlierBase

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Reset before testing, so the flag reflects only the current values and is null when
            // the check is skipped or the value is within range.
            compoundRow.OutlierQCLevel2 = null;

            if (IsOutlierEnabled(compoundRow) && !(compoundRow.IsAverageConcentrationNull()) && ComparePossible(compoundRow))
            {
                //Stability Caculation only for QC2
                compoundRow.QC2StabilityPercent = ((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel2) * 100);
                // Example: average 12 against reference 10 gives 120, not below a minimum of 90,
                // so this branch is skipped; 120 above a maximum of 110 then yields "High".
                if ((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel2 * 100) < compoundRow.MinimumQCLevel2)
                {
                    if (compoundRow.IsOutlierQCLevel2Null() || (compoundRow.OutlierQCLevel2 != "Low"))
                    {
                        compoundRow.OutlierQCLevel2 = "Low";
                    }
                }
                // Because this runs after the low test, "High" would overwrite "Low" if both
                // limits were crossed at once.
                if (((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel2 * 100) > compoundRow.MaximumQCLevel2) && (compoundRow.IsOutlierQCLevel2Null() || (compoundRow.OutlierQCLevel2 != "High")))
                {
                    compoundRow.OutlierQCLevel2 = "High";
                }

            }
            else
            {
                // A stale stability percentage is removed when the check no longer applies to this
                // row.
                if (!(compoundRow.IsQC2StabilityPercentNull()))
                {
                    compoundRow.SetQC2StabilityPercentNull();
                }
            }
        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Rows without an ISTD flag are not checked; checking is enabled only when the flag is
            // present and false.
            if (compoundRow.IsISTDFlagNull())
            {
                return false;
            }
            else
            {
                return !(compoundRow.ISTDFlag);
            }
        }

        protected override List<Compound> CompoundList
        {
            get { return Batch.GetNonISTDCompounds(); }
        }

        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;
            QuantitationDataSet.TargetCompoundRow compoundRow = row as QuantitationDataSet.TargetCompoundRow;
            // Returns null for any other row type or column, or when the applicability rules used
            // by UpdateOutlier fail.
            if ((compoundRow != null) && (OutlierColumn == columnName) && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {
                double limitMin = compoundRow.MinimumQCLevel2;
                double limitMax = compoundRow.MaximumQCLevel2;
                Agilent.MassMelvavelmetry.DataAnalysis.MinMaxRange limitRange = new MinMaxRange(limitMin, limitMax);

                double value = (compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel2) * 100;
                string message = null;
                // The message is built only for out-of-range values, while the OutlierInfo is
                // created either way with the percentage and the minimum–maximum range.
                if (value < limitMin || value > limitMax)
                {
                    // Values are shown with two decimals through "F2"; 120 prints as "120.00".
                    message = PrefixCompoundName(compoundRow,
                      String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel2_Msg,
                      value.ToString(rFormat), limitMin.ToString(rFormat), limitMax.ToString(rFormat)));

                }
                outlierInfo = new OutlierInfo(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel2_OutlierName, message, row, OutlierLimitType.Range, limitRange, value);
            }

            return outlierInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
            {
                if (!compoundRow.IsOutlierQCLevel2Null())
                {
                    compoundRow.OutlierQCLevel2 = null;
                }
                if (!compoundRow.IsQC2StabilityPercentNull())
                {
                    compoundRow.SetQC2StabilityPercentNull();
                }
            }
        }
        #endregion

        #region Private Method
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Finds the batch row of the compound's sample. Its first element is evaluated last in
            // the && chain, only after the null and zero tests succeed.
            QuantitationDataSet.BatchRow[] batchRow = (QuantitationDataSet.BatchRow[])(quantDS.Batch.Select(String.Format("BatchID={0} AND SampleID={1}", compoundRow.BatchID, compoundRow.SampleID)));
            // A zero reference is rejected here so the percentage is never computed with a zero
            // divisor.
            return (!compoundRow.IsMinimumQCLevel2Null() &&
                    !compoundRow.IsMaximumQCLevel2Null() &&
                    !compoundRow.IsAverageConcentrationNull() &&
                    !compoundRow.IsReferenceQCLevel2Null() &&
                    (compoundRow.ReferenceQCLevel2 != 0) &&
                    (batchRow[0].SampleType == "QC2"));
        }
        #endregion Private Method

        #region Private Field
        private const double Invalid = Double.PositiveInfinity;
        static string rFormat = "F2";
        #endregion Private Field
    }
}
