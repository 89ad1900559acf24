/*
 * Flags a compound in a blank sample as "High" when its average concentration, taken as a
 * percentage of the row's reference blank, goes above the row's maximum blank concentration check
 * limit. UpdateOutlier writes that flag into the target compound row's OutlierBlankConcCheck
 * column. GetOutlierInfo recomputes the same percentage to describe the result against a
 * 0-to-limit range, adding a message only when the limit is passed. Both go through
 * IsOutlierEnabled and ComparePossible, so a row is judged only when its ISTDFlag is false, its
 * limit, concentration and nonzero reference blank are present, and its batch row has the Blank
 * sample type.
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
    /// <summary>
    /// Blank Conc Check Outlier.
    /// For a blank sample, the average concentration expressed as a percentage 
    /// of the reference blank should not exceed the maximum blank concentration 
    /// check limit. If it does, the compound is flagged as "High".
    /// </summary>
    class BlankConcCheck:OutlierBase
    {
        private const double Invalid = double.PositiveInfinity;
        private const double BkgConc = -1;        
        /// <summary>
        /// BlankConcCheck Constructor.
        /// </summary>
        internal BlankConcCheck(QuantitationDataSet quantDS)
            : base(quantDS, OutlierColumns.BlankConcCheck, quantDS.TargetCompound.OutlierBlankConcCheckColumn, quantDS.TargetCompound.AverageConcentrationColumn,
            new DataColumn[] { quantDS.TargetCompound.MaximumBlankConcentrationColumn, quantDS.TargetCompound.ReferenceBlankColumn })
        {
        }
        /// <summary>
        /// Implement the abstract function UpdateOutlier defined in OutlierBase
        /// </summary>
        /// <param name="compoundRow"></param>
        protected override void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            //clean up outlier flag first
            compoundRow.OutlierBlankConcCheck = null;
            //update outlier flag if match
            if (this.IsOutlierEnabled(compoundRow) && !compoundRow.IsAverageConcentrationNull() &&
                this.ComparePossible(compoundRow))
            {
                // Percentage of the reference blank: an average concentration of 0.5 with a
                // reference blank of 2 gives 25, which is flagged when the limit is 20.
                double compares = compoundRow.AverageConcentration / compoundRow.ReferenceBlank * 100;
                if (compares > compoundRow.MaximumBlankConcCheck)
                {
                    if (compoundRow.IsOutlierBlankConcCheckNull() || compoundRow.OutlierBlankConcCheck != "High")
                        compoundRow.OutlierBlankConcCheck = "High";                     
                }
            }
        }

        /// <summary>
        /// Only compounds whose ISTDFlag holds false are checked; a null flag disables the check
        /// just as a true one does.
        /// </summary>
        protected override bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow.IsISTDFlagNull())
                return false;

            return !compoundRow.ISTDFlag;
        }
        /// <summary>
        /// The base class updates and subscribes to this list of the active batch, unless a
        /// scripted outlier supplies its own target rows.
        /// </summary>
        protected override List<Compound> CompoundList { get { return this.Batch.GetNonISTDCompounds(); } }
        //----------------------------------
        static string rFormat = "F2";
        /// <summary>
        /// Returns null unless the row is a target compound row, the requested column is this
        /// check's flag column and the row passes the same gates as UpdateOutlier; the returned
        /// info always carries the computed percentage, and a message only when the limit is
        /// exceeded.
        /// </summary>
        public override OutlierInfo GetOutlierInfo(System.Data.DataRow row, string columnName)
        {
            OutlierInfo outlierinfo = null;
            QuantitationDataSet.TargetCompoundRow targetRow = row as QuantitationDataSet.TargetCompoundRow;
            if (targetRow != null && OutlierColumn == columnName
                && IsOutlierEnabled(targetRow) && ComparePossible(targetRow))
            {
                double maxConcCheck = targetRow.MaximumBlankConcCheck;
                // The acceptable range runs from 0 to the limit, both in percent of the reference
                // blank.
                MinMaxRange maxConcCheckRange = new MinMaxRange(0, maxConcCheck);
                double compares = targetRow.AverageConcentration / targetRow.ReferenceBlank * 100;
                string logMsg = null;
                if (compares > maxConcCheck)
                {
                    // The percentage and the limit are shown with two decimals, e.g. 25.00 and
                    // 20.00, after the compound name and tune step.
                    logMsg = base.PrefixCompoundName(targetRow, string.Format(Resources.BlankConcCheck_Msg,
                        compares.ToString(rFormat),
                        maxConcCheck.ToString(rFormat)));
                }

                outlierinfo = new OutlierInfo(Resources.BlankConcCheck_OutlierName, logMsg, row, OutlierLimitType.Range,
                    maxConcCheckRange, compares);

            }
            return outlierinfo;
        }
        protected override void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Writes only when a flag is present, so unflagged rows are left untouched.
            if ((null != compoundRow) && (!compoundRow.IsOutlierBlankConcCheckNull()))
                compoundRow.OutlierBlankConcCheck = null;
        }
       
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Looks up the sample's batch row by BatchID and SampleID; the first match supplies
            // the sample type.
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])this.quantDS.Batch.
                Select(string.Format("BatchID={0} AND SampleID={1}", compoundRow.BatchID, compoundRow.SampleID), "");
            // A zero reference blank is refused here because the percentage divides by it; the
            // sample type is compared as text against the name of the Blank member.
            return !compoundRow.IsMaximumBlankConcCheckNull() && !compoundRow.IsAverageConcentrationNull() &&
                !compoundRow.IsReferenceBlankNull() && compoundRow.ReferenceBlank != 0 &&
                batchRows[0].SampleType == SampleType.Blank.ToString();
        }       
    }
}
