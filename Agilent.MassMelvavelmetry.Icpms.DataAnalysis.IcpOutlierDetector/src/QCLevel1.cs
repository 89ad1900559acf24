/*
 * Flags non-ISTD compounds in QC1 samples when their average concentration, as a percentage of the
 * QC1 reference value, falls outside the QC1 minimum and maximum. UpdateOutlier stores that
 * percentage and a "Low" or "High" flag in the compound row. GetOutlierInfo recomputes the same
 * percentage to build a message and limit range. ResetOutlier clears both columns. UpdateOutlier
 * and GetOutlierInfo only act when ComparePossible holds: limits and reference present, reference
 * nonzero, and the sample's batch row of type QC1.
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
    /// QC Level 1 Ratio Stability Check
    /// </summary>
    internal class QCLevel1 : OutlierBase
    {
        #region Constructor

        /// <summary>
        /// Gives the base class the QC1 outlier column, the average concentration as the checked
        /// value, and the QC1 minimum, maximum and reference columns as limits.
        /// </summary>
        internal QCLevel1(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.QCLevel1, quantDS.TargetCompound.OutlierQCLevel1Column, quantDS.TargetCompound.AverageConcentrationColumn,
                   new DataColumn[]
                {
                    quantDS.TargetCompound.MinimumQCLevel1Column, quantDS.TargetCompound.MaximumQCLevel1Column, quantDS.TargetCompound.ReferenceQCLevel1Column,
                }
            )
        {
        }

        #endregion Constructor

        #region Implement of SampleOutlierBase

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Clearing first means a row that no longer qualifies, or is back in range, ends with
            // no flag rather than a stale one.
            compoundRow.OutlierQCLevel1 = null;

            if (IsOutlierEnabled(compoundRow) && !(compoundRow.IsAverageConcentrationNull()) && ComparePossible(compoundRow))
            {
                //Stability Caculation only for QC1
                compoundRow.QC1StabilityPercent = ((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel1) * 100);
                // The percentage is compared, not the raw concentration: average 8.5 with
                // reference 10 gives 85, below a minimum of 90, so the flag is "Low"; 9.5 gives 95
                // and leaves it null.
                if ((compoundRow.AverageConcentration  / compoundRow.ReferenceQCLevel1 * 100 ) < compoundRow.MinimumQCLevel1)
                {
                    if (compoundRow.IsOutlierQCLevel1Null() || (compoundRow.OutlierQCLevel1 != "Low"))
                    {
                        compoundRow.OutlierQCLevel1 = "Low";
                    }
                }
                // Tested after the low limit, so if a value were both below the minimum and above
                // the maximum, "High" replaces "Low".
                if (((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel1 * 100) > compoundRow.MaximumQCLevel1) && (compoundRow.IsOutlierQCLevel1Null() || (compoundRow.OutlierQCLevel1 != "High")))
                {
                    compoundRow.OutlierQCLevel1 = "High";
                }

            }
            else
            {
                // When the check does not apply, any stability percentage stored earlier is
                // removed from the row.
                if (!(compoundRow.IsQC1StabilityPercentNull()))
                {
                    compoundRow.SetQC1StabilityPercentNull();
                }
            }
        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A row with no ISTD flag is treated as disabled; only rows explicitly marked non-ISTD
            // are checked.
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
            // Returns null unless the row is a compound row, the requested column is this check's
            // outlier column, and the same conditions as UpdateOutlier hold.
            if ((compoundRow != null) && (OutlierColumn == columnName) && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {
                double limitMin = compoundRow.MinimumQCLevel1;
                double limitMax = compoundRow.MaximumQCLevel1;
                Agilent.MassMelvavelmetry.DataAnalysis.MinMaxRange limitRange = new MinMaxRange(limitMin, limitMax);

                double value = (compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel1) * 100;
                string message = null;
                // An in-range row still gets an OutlierInfo carrying the percentage and range, but
                // with a null message. The "F2" format prints two decimals, so 95 becomes "95.00".
                if (value < limitMin || value > limitMax)
                {
                    message = PrefixCompoundName(compoundRow,
                      String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel1_Msg, 
                      value.ToString(rFormat), limitMin.ToString(rFormat), limitMax.ToString(rFormat)));
                }
                outlierInfo = new OutlierInfo(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel1_OutlierName, message, row, OutlierLimitType.Range, limitRange, value);
            }

            return outlierInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
            {
                if (!compoundRow.IsOutlierQCLevel1Null())
                {
                    compoundRow.OutlierQCLevel1 = null;
                }
                if(!compoundRow.IsQC1StabilityPercentNull())
                {
                    compoundRow.SetQC1StabilityPercentNull();
                }
            }
        }
        #endregion

        #region Private Method
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Looks up the batch row for the compound's sample. Only the first match is read, and
            // because && stops at the first false, it is read only after the null and zero checks
            // pass.
            QuantitationDataSet.BatchRow[] batchRow = (QuantitationDataSet.BatchRow[])(quantDS.Batch.Select(String.Format("BatchID={0} AND SampleID={1}", compoundRow.BatchID, compoundRow.SampleID)));
            // Excluding a zero reference keeps the percentage division from running with a zero
            // divisor.
            return (!compoundRow.IsMinimumQCLevel1Null() &&
                    !compoundRow.IsMaximumQCLevel1Null() &&
                    !compoundRow.IsAverageConcentrationNull() &&
                    !compoundRow.IsReferenceQCLevel1Null() &&
                    (compoundRow.ReferenceQCLevel1 != 0)&&
                    (batchRow[0].SampleType == "QC1"));
        }
        #endregion Private Method

        #region Private Field
        private const double Invalid = Double.PositiveInfinity;
        static string rFormat = "F2";
        #endregion Private Field
    }
}
