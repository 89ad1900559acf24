/*
 * Flags non-ISTD compounds in QC3 samples when their average concentration, as a percentage of the
 * QC3 reference value, lies outside the QC3 minimum and maximum. UpdateOutlier saves that
 * percentage and a "Low" or "High" flag to the compound row. GetOutlierInfo repeats the
 * calculation to build a message and limit range. ResetOutlier removes both values. UpdateOutlier
 * and GetOutlierInfo only act when ComparePossible holds: limits and reference present, reference
 * nonzero, and the sample's batch row of type QC3.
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
    /// QC Level 3 Ratio Stability Check
    /// </summary>
    internal class QCLevel3 : OutlierBase
    {
        #region Constructor

        /// <summary>
        /// Gives the base class the QC3 outlier column, the average concentration as the checked
        /// value, and the QC3 minimum, maximum and reference columns as limits.
        /// </summary>
        internal QCLevel3(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.QCLevel3, quantDS.TargetCompound.OutlierQCLevel3Column, quantDS.TargetCompound.AverageConcentrationColumn,
                   new DataColumn[]
                {
                    quantDS.TargetCompound.MinimumQCLevel3Column, quantDS.TargetCompound.MaximumQCLevel3Column, quantDS.TargetCompound.ReferenceQCLevel3Column,
                }
            )
        {
        }

        #endregion Constructor

        #region Implement of SampleOutlierBase

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // The flag starts null on every update, so only a limit crossed in this pass sets it.
            compoundRow.OutlierQCLevel3 = null;

            if (IsOutlierEnabled(compoundRow) && !(compoundRow.IsAverageConcentrationNull()) && ComparePossible(compoundRow))
            {
                //Stability Caculation only for QC3
                compoundRow.QC3StabilityPercent = ((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel3) * 100);
                // Example: average 4 with reference 5 gives 80; against a minimum of 85 this is
                // low and the flag becomes "Low".
                if ((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel3 * 100) < compoundRow.MinimumQCLevel3)
                {
                    if (compoundRow.IsOutlierQCLevel3Null() || (compoundRow.OutlierQCLevel3 != "Low"))
                    {
                        compoundRow.OutlierQCLevel3 = "Low";
                    }
                }
                // Evaluated after the low test; if both limits were crossed, "High" would be the
                // value left.
                if (((compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel3 * 100) > compoundRow.MaximumQCLevel3) && (compoundRow.IsOutlierQCLevel3Null() || (compoundRow.OutlierQCLevel3 != "High")))
                {
                    compoundRow.OutlierQCLevel3 = "High";
                }

            }
            else
            {
                // When the check is skipped, a stability percentage left from an earlier pass is
                // cleared.
                if (!(compoundRow.IsQC3StabilityPercentNull()))
                {
                    compoundRow.SetQC3StabilityPercentNull();
                }
            }
        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null ISTD flag disables the check; a flag of false enables it.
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
            // Gives null unless the row is a compound row, the column matches this check, and the
            // UpdateOutlier conditions are met.
            if ((compoundRow != null) && (OutlierColumn == columnName) && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {
                double limitMin = compoundRow.MinimumQCLevel3;
                double limitMax = compoundRow.MaximumQCLevel3;
                Agilent.MassMelvavelmetry.DataAnalysis.MinMaxRange limitRange = new MinMaxRange(limitMin, limitMax);

                double value = (compoundRow.AverageConcentration / compoundRow.ReferenceQCLevel3) * 100;
                string message = null;
                // Only out-of-range values get a message; in-range rows still yield an OutlierInfo
                // with the percentage and range but a null message.
                if (value < limitMin || value > limitMax)
                {
                    // "F2" formats the percentage and limits to two decimals, e.g. 80 as "80.00".
                    message = PrefixCompoundName(compoundRow,
                      String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel3_Msg,
                      value.ToString(rFormat), limitMin.ToString(rFormat), limitMax.ToString(rFormat)));
                }
                outlierInfo = new OutlierInfo(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevel3_OutlierName, message, row, OutlierLimitType.Range, limitRange, value);
            }

            return outlierInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
            {
                if (!compoundRow.IsOutlierQCLevel3Null())
                {
                    compoundRow.OutlierQCLevel3 = null;
                }
                if (!compoundRow.IsQC3StabilityPercentNull())
                {
                    compoundRow.SetQC3StabilityPercentNull();
                }
            }
        }
        #endregion

        #region Private Method
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Selects the batch row of the compound's sample. The && chain reads its first element
            // only once every null and zero test has passed.
            QuantitationDataSet.BatchRow[] batchRow = (QuantitationDataSet.BatchRow[])(quantDS.Batch.Select(String.Format("BatchID={0} AND SampleID={1}", compoundRow.BatchID, compoundRow.SampleID)));
            // The nonzero reference test keeps the percentage from being computed with a zero
            // divisor.
            return (!compoundRow.IsMinimumQCLevel3Null() &&
                    !compoundRow.IsMaximumQCLevel3Null() &&
                    !compoundRow.IsAverageConcentrationNull() &&
                    !compoundRow.IsReferenceQCLevel3Null() &&
                    (compoundRow.ReferenceQCLevel3 != 0) &&
                    (batchRow[0].SampleType == "QC3"));
        }
        #endregion Private Method

        #region Private Field
        private const double Invalid = Double.PositiveInfinity;
        static string rFormat = "F2";
        #endregion Private Field
    }
}
