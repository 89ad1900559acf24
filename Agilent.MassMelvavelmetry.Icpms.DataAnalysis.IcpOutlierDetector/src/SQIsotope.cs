/*
 * Flags a semi-quant target compound whose counts at its element's other isotope masses disagree
 * with the amounts its listed abundances predict. EvaluateIsotopeRatio scales the row's own counts
 * by each isotope's abundance ratio. It then tests the counts at each isotope mass against a band
 * of plus or minus the allowance. UpdateOutlier writes True or False into SQOutlierIsotope only
 * when some mass could be checked, and GetOutlierInfo reports the same verdict.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class SQIsotope : SQOutlierBase
    {
        private static string rFormat = "F2";
        private const double Invelid = double.PositiveInfinity;

        /// <summary>
        /// Registers as OutlierColumns.ISOTOPE on the SQOutlierIsotope column, with SQFinalResult
        /// as the second column.
        /// </summary>
        internal SQIsotope(QuantitationDataSet quantDS)
            : base(quantDS,
            OutlierColumns.ISOTOPE,
            quantDS.TargetCompound.SQOutlierIsotopeColumn,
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
                bool outlierFlag = false;
                // A false return means nothing could be checked, so the row stays null rather than
                // False.
                if (EvaluateIsotopeRatio(compoundRow, ref outlierFlag))
                {
                    if (outlierFlag)
                        SetOutlier(compoundRow, Boolean.TrueString);
                    else
                        SetOutlier(compoundRow, Boolean.FalseString);
                }
            }

        }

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
        /// Returns null unless the row, column and gates apply and some isotope was checked. The
        /// range runs from 0 to the allowance in percent (0.1 gives 10), the reported value is
        /// always 0, and the message carries only the limit.
        /// </summary>
        public override OutlierInfo GetOutlierInfo(DataRow row, string columnName)
        {
            OutlierInfo outlierInfo = null;

            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                if (OutlierColumn == columnName && IsOutlierEnabled(compoundRow) && ComparePossible(compoundRow))
                {
                    bool outlierFlag = false;
                    if (EvaluateIsotopeRatio(compoundRow, ref outlierFlag))
                    {
                        double IsotopeLimit = SQOutlierRow.Allowance * (double)100;
                        MinMaxRange range = new MinMaxRange(0, IsotopeLimit);

                        string point = null;

                        if (outlierFlag)
                            point = PrefixCompoundName(compoundRow, string.Format(Properties.Resources.SQIsotope_Msg, IsotopeLimit.ToString(rFormat)));

                        outlierInfo = new OutlierInfo(Properties.Resources.SQIsotope_OutlierName, point, row, OutlierLimitType.Max, range, 0);
                    }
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
        /// Needs SQAtomicNumber to find the element, plus MinCPSOK and SQBkgOutlierOK from the base
        /// class; unlike SQDCharge, SQIsoOutlierNG is not consulted.
        /// </summary>
        private bool ComparePossible(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return (!compoundRow.IsSQCPSNull() &&
                    !compoundRow.IsMZNull()    && !compoundRow.IsSQAtomicNumberNull() &&
                    SQOutlierRow != null       &&
                    GetSQRejectedMass().Contains(compoundRow.MZ) == false &&
                    MinCPSOK(compoundRow) &&
                    SQBkgOutlierOK(compoundRow));
        }

        private void ClearOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow)
        {
            CompoundRow.SetSQOutlierIsotopeNull();
        }

        private void SetOutlier(QuantitationDataSet.TargetCompoundRow CompoundRow, string Flag)
        {
            CompoundRow.SQOutlierIsotope = Flag;
            return;
        }

        /// <summary>
        /// Returns whether any isotope mass had a reading, and sets Result when any reading fell
        /// outside its band; once true, Result stays true for later isotopes.
        /// </summary>
        private bool EvaluateIsotopeRatio(QuantitationDataSet.TargetCompoundRow compoundRow, ref bool Result)
        {
            bool ToBeChecked = false;
            double Abundance = Double.MaxValue;
            double CPSofMonoIsotope = Double.MaxValue;
            double CPSofOtherMass = Double.MaxValue;
            double AbundanceOfOtherIsotope = Double.MaxValue;

            Result = false;
            // An unknown element, or one with a single isotope, leaves nothing to compare, so the
            // method returns false.
            ElementData element = IcpOutlierDetector.GetInstance(DataSet).GetElementData(compoundRow.SQAtomicNumber);
            if (element != null && element.Isotopes.Length > 1)
            {
                foreach (Isotope iso in element.Isotopes)
                {
                    // Matches the isotope whose mass equals the whole-number part of MZ; if none
                    // matches, Abundance stays at MaxValue and the method returns false.
                    if ((int)compoundRow.MZ == iso.Mass)
                    {
                        CPSofMonoIsotope = compoundRow.SQCPS;
                        Abundance = iso.Abundance;
                        break;
                    }
                }


                if (Abundance != Double.MaxValue)
                {
                    // The loop does not skip the isotope matched above, so its own mass is also
                    // read through GetSQCPSByMass and tested.
                    foreach (Isotope iso in element.Isotopes)
                    {
                        CPSofOtherMass = GetSQCPSByMass(iso.Mass, compoundRow);

                        AbundanceOfOtherIsotope = iso.Abundance;

                        // double.MaxValue from GetSQCPSByMass is taken as no reading for that
                        // mass, which is then left out.
                        if (CPSofOtherMass != Double.MaxValue)
                        {
                            ToBeChecked = true;
                            // Example: own counts of 1000 at abundance 0.5 predict 500 at an
                            // isotope with abundance 0.25; an allowance of 0.2 gives a band of 400
                            // to 600, so a reading of 650 or 350 sets Result.
                            if (CPSofOtherMass > (CPSofMonoIsotope / Abundance * AbundanceOfOtherIsotope * ((double)1 + SQOutlierRow.Allowance)))
                                Result = true;
                            if (CPSofOtherMass < (CPSofMonoIsotope / Abundance * AbundanceOfOtherIsotope * ((double)1 - SQOutlierRow.Allowance)))
                                Result = true;
                        }
                    }
                }

            }

            return ToBeChecked;

        }

    }
}
