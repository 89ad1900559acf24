/*
 * Flags semi-quantitative compounds whose count rate is small compared with the count rate 40 mass
 * units lower in the same sample and tune step. UpdateOutlier stores "True" or "False" in the
 * argide outlier column. GetOutlierInfo recomputes the ratio as a percentage to build a message.
 * Both run only when ComparePossible holds, which needs SQOutlierRow to be assigned and reads the
 * background and isotope flags already stored in the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Semi-quantitative argide interference check
    /// </summary>
    internal class SQArgide : SQOutlierBase
    {
        #region Constructor

        /// <summary>
        /// No limit columns are passed; the allowance is read from SQOutlierRow instead.
        /// </summary>
        internal SQArgide(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.ARGIDE, 
            quantDS.TargetCompound.SQOutlierArgideColumn, 
            quantDS.TargetCompound.SQFinalResultColumn,
            new DataColumn[]{})
        {
        }

        #endregion Constructor

        #region Implement of SampleOutlierBase

        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Clearing first leaves the column null whenever the check is skipped or no reference
            // count rate is found.
            ClearOutlier(compoundRow);
            if (IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {
                double SQBkgCPS = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                // double.MaxValue is what GetSQCPSByMass returns when no row at the reference mass
                // has a count rate. That case, and a zero reference, leave the flag null.
                if ((SQBkgCPS != double.MaxValue)
                    && (SQBkgCPS != 0))
                {
                    // Example: SQCPS 50 over a reference of 1000 gives 0.05, which is below an
                    // Allowance of 0.1, so the flag becomes "True". A non-positive count rate on
                    // either side gives "False".
                    if (((Convert.ToDouble(compoundRow.SQCPS) / SQBkgCPS) < SQOutlierRow.Allowance)
                        && (Convert.ToDouble(compoundRow.SQCPS) > 0)
                        && (SQBkgCPS > 0)
                        )
                    {
                        SetOutlier(compoundRow, "True");
                    }
                    else
                    {
                        SetOutlier(compoundRow, "False");
                    }
                }
            }
        }

        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Only rows with SQUsedFlag set take part; a null flag counts as off.
            if (compoundRow.IsSQUsedFlagNull())
            {
                return false;
            }
            else
            {
                return (compoundRow.SQUsedFlag);
            }
        }

        protected override List<Compound> CompoundList
        {
            get
            {
                return Batch.GetNonISTDCompounds();
            }
        }

        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;

            QuantitationDataSet.TargetCompoundRow compoundRow = row as 
                QuantitationDataSet.TargetCompoundRow;
            if ((compoundRow != null) && (OutlierColumn == columnName) 
                && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
            {
                double SQBkgCPS = GetSQCPSByMass(GetRefMZ(compoundRow), compoundRow);
                if ((SQBkgCPS != double.MaxValue) && (SQBkgCPS != 0))
                {
                    // The allowance is a fraction, so it is scaled to match the percentage value:
                    // 0.1 becomes 10. The reported range runs from there to 100.
                    double limitMax = SQOutlierRow.Allowance*100;
                    MinMaxRange limitRange = new MinMaxRange(limitMax, 100);
                    double value = (compoundRow.SQCPS/SQBkgCPS)*100;
                    string message = null;
                    // Mirrors the UpdateOutlier condition in percent terms, so a message goes with
                    // the "True" case.
                    if ((value < limitMax) 
                        && (compoundRow.SQCPS > 0) 
                        && (SQBkgCPS > 0) )
                    {

                        message = PrefixCompoundName(compoundRow,
                        String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.SQArgide_Msg,
                        value.ToString(rFormat), limitMax.ToString(rFormat)));
                    }

                    outlierInfo = new OutlierInfo(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.SQArgide_OutlierName, message, row, OutlierLimitType.Min, limitRange, value);
                }
            }

            return outlierInfo;
        }

        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow != null)
            {
                ClearOutlier(compoundRow);          
            }
        }
        #endregion

        #region Private Method
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A compound is tested only if its mass is not on the rejected list, its count rate
            // exceeds MinCPS, its background flag is not set and its isotope flag is "True". The
            // rejected-mass match is an exact double comparison.
            return (!compoundRow.IsSQCPSNull() 
            && !compoundRow.IsMZNull()
            && (SQOutlierRow != null)
            && !GetSQRejectedMass().Contains(compoundRow.MZ)
            && MinCPSOK(compoundRow)
            && SQBkgOutlierOK(compoundRow)
            && SQIsoOutlierNG(compoundRow));                
        }

        private void ClearOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            CompoundRow.SetSQOutlierArgideNull();
        }

        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            CompoundRow.SQOutlierArgide = Flag;
        }

        private double GetRefMZ(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            // The mass is truncated to an integer before 40 is subtracted, so an MZ of 80.6 gives
            // a reference mass of 40.
            return (Int32)CompoundRow.MZ - 40;
        }

        #endregion Private Method

        #region Private Field
        private const double Invelid = Double.PositiveInfinity;
        static string rFormat = "F2";
        #endregion Private Field
    }
}
