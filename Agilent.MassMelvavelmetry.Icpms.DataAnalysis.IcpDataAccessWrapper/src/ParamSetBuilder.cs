/*
 * Builds the extraction parameter sets, for chromatograms and spectra, that describe which scans
 * and masses to read from ICP-MS data. Every builder starts from a fresh basic set filtered to
 * MS-only, scan-type, positive-polarity data. It then narrows that set by a retention-time window
 * and, for chromatograms, by m/z windows taken from a quantitation dataset's compound and
 * qualifier rows or from a plain integer mass. Qualifier builders reuse their parent compound's
 * result and then override parts of it.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Summary description for ParamSetBuilder
    /// </summary>
    public class ParamSetBuilder : IParamSetBuilder
    {
        #region IParamSetBuilder Members

        /// <summary>
        /// Combines the basic filters, the compound's retention-time recognition window and its
        /// mass ranges. When the compound has no m/z, IncludeMassRanges is left as the basic set
        /// had it.
        /// </summary>
        public IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            IPSetExtractChrom paramSet;

            paramSet = this.GetBasicChromatogramParameters();
            paramSet.ChromatogramType = ChromType.ExtractedIon;
            paramSet.ScanRange = ParamSetBuilder.GetRetentionTimeRange(compoundRow);

            this.DefineChromMassRange(paramSet, compoundRow);

            return paramSet;
        }

        public IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            IPSetExtractChrom paramSet;

            // The qualifier shares the parent compound's time window. Its own m/z then replaces
            // the whole mass collection, including any summed qualifiers the compound step added.
            // If the qualifier's m/z is null, the compound's mass ranges stay in place.
            paramSet = this.GetTargetCompoundChromatogramParameters(qualifierRow.TargetCompoundRowParent);
            this.DefineChromMassRange(paramSet, qualifierRow);

            return paramSet;
        }

        /// <summary>
        /// The time range is the primary peak's integration window when one is found, else the
        /// recognition window. It is wrapped in a one-item collection that takes its units and
        /// precision.
        /// </summary>
        public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            IPSetExtractSpectrum paramSet;

            paramSet = this.GetBasicSpectrumParameters();
            MinMaxRange rtRange = ParamSetBuilder.GetRTRangeForSpectrum(compoundRow);
            RangeCollection scanRanges = new RangeCollection();
            scanRanges.InitializeUnitsAndPrecision(rtRange.DataUnit, rtRange.DataValueType, rtRange.PrecisionType, rtRange.PrecisionDigits);
            scanRanges.Add(rtRange);
            paramSet.ScanRange = scanRanges;

            return paramSet;
        }

        public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak)
        {
            IPSetExtractSpectrum paramSet = this.GetTargetCompoundSpectrumParameters(compoundRow);
            RangeCollection rtRanges = paramSet.ScanRange;
            // The overload above always adds exactly one range, so removing index 0 leaves only
            // the peak range that is added next.
            if (rtRanges.Count > 0)
            {
                rtRanges.RemoveAt(0); // remove RT range derived from compoundData
            }
            // The peak's StartX and EndX are labelled as minutes without conversion.
            rtRanges.Add(ParamSetBuilder.CreateRTRange(selectedPeak.StartX, selectedPeak.EndX, DataUnit.Minutes));
            paramSet.ScanRange = rtRanges;

            return paramSet;
        }

        public IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            IPSetExtractSpectrum paramSet;

            // No qualifier-specific setting is applied: the result is the same as for the parent
            // compound.
            paramSet = this.GetTargetCompoundSpectrumParameters(qualifierRow.TargetCompoundRowParent);

            return paramSet;
        }

        public IPSetExtractChrom GetChromatogramParameters(int mass, DataUnit rtUnit)
        {
            // 0 to Double.MaxValue covers the whole run; intensities are requested in counts.
            double rtStart = 0;
            double rtEnd = Double.MaxValue;

            return GetChromatogramParameters(mass, rtStart, rtEnd, rtUnit, true);
        }

        public IPSetExtractChrom GetChromatogramParameters(int mass, double rtStart, double rtEnd, DataUnit rtUnit, bool inCounts)
        {
            IPSetExtractChrom paramSet;

            paramSet = GetBasicChromatogramParameters();
            // The same three filters as the basic set are set again here. Beyond them, only the
            // type, time range, mass and counts flag are added.
            paramSet.ChromatogramType = ChromType.ExtractedIon;
            paramSet.MSLevelFilter = MSLevel.MSOnly; // Excludes PrecursorOfMS and ProductOfMS
            paramSet.MSScanTypeFilter = MSScanType.Scan; // Data Scans
            paramSet.IonPolarityFilter = IonPolarity.IonPolarityPositive;

            paramSet.ScanRange = ParamSetBuilder.CreateRTRange(rtStart, rtEnd, rtUnit);
            RangeCollection massRanges = new RangeCollection();
            // The integer mass becomes the centre of the standard 0.45/0.5 m/z window from
            // CreateMZRange.
            IRange massRange = CreateMZRange(Convert.ToDouble(mass));
            massRanges.InitializeUnitsAndPrecision(massRange.DataUnit, massRange.DataValueType, massRange.PrecisionType, massRange.PrecisionDigits);
            massRanges.Add(massRange);
            paramSet.IncludeMassRanges = massRanges;
            paramSet.YValueInCounts = inCounts;

            return paramSet;
        }

        /// <summary>
        /// Returns parameters for obtaining an averaged product spectrum over the given retention time range.
        /// </summary>
        /// <param name="rtRange">The retention time range of the tune step.</param>
        /// <returns>ParamSet for extracting the spectrum</returns>
        public IPSetExtractSpectrum GetTuneStepSpectrumParameters(IRange rtRange)
        {
            IPSetExtractSpectrum paramSet = GetBasicSpectrumParameters();
            // Averages all matching scans inside the range into a single mass spectrum, rather
            // than extracting one per cycle.
            paramSet.AverageSpectrum = true;
            paramSet.ExtractByCycle = false;
            paramSet.SpectrumType = SpecType.MassSpectrum;

            RangeCollection scanRange = new RangeCollection();
            scanRange.InitializeUnitsAndPrecision(rtRange.DataUnit, rtRange.DataValueType, rtRange.PrecisionType, rtRange.PrecisionDigits);
            scanRange.Add(rtRange);
            paramSet.ScanRange = scanRange;
            return paramSet;
        }

        #endregion

        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (!compoundRow.IsMZNull())
            {
                RangeCollection massRanges = new RangeCollection();
                IRange compoundRange = GetMZRange(compoundRow);
                // The collection takes its units and precision from the compound range. Summed
                // qualifier ranges added next come from the same factory, so they share those
                // settings.
                massRanges.InitializeUnitsAndPrecision(compoundRange.DataUnit, compoundRange.DataValueType, compoundRange.PrecisionType, compoundRange.PrecisionDigits);
                massRanges.Add(compoundRange);
                AddSummedQualifiers(compoundRow, massRanges);
                paramSet.IncludeMassRanges = massRanges;
            }
        }

        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            if (!qualifierRow.IsMZNull())
            {
                RangeCollection massRanges = new RangeCollection();
                IRange qualifierRange = GetMZRange(qualifierRow);
                massRanges.InitializeUnitsAndPrecision(qualifierRange.DataUnit, qualifierRange.DataValueType, qualifierRange.PrecisionType, qualifierRange.PrecisionDigits);
                massRanges.Add(qualifierRange);
                paramSet.IncludeMassRanges = massRanges;
            }
        }

        public static MinMaxRange GetRetentionTimeRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            double rtMin = 0;
            double rtMax = 0;

            // If any of retention time, left delta or right delta is null, the window stays 0 to
            // 0.
            if (!compoundRow.IsRetentionTimeNull() &&
                !compoundRow.IsLeftRetentionTimeDeltaNull() &&
                !compoundRow.IsRightRetentionTimeDeltaNull())
            {
                double leftDelta = compoundRow.LeftRetentionTimeDelta;
                double rightDelta = compoundRow.RightRetentionTimeDelta;

                RTRecognitionWindowUnits rtUnits = GetRetentionTimeDeltaUnits(compoundRow);
                // Percent deltas are scaled by the retention time. For example, RT 5.0 with 10% on
                // each side gives deltas of 0.5 and a window of 4.5 to 5.5 minutes. Minute deltas
                // are used as they are.
                if (RTRecognitionWindowUnits.Percent == rtUnits)
                {
                    leftDelta *= (compoundRow.RetentionTime / 100.0);
                    rightDelta *= (compoundRow.RetentionTime / 100.0);
                }

                // The lower bound is clamped at 0, so RT 1.0 with a left delta of 2 gives a start
                // of 0, not -1.
                rtMin = Math.Max(0, (compoundRow.RetentionTime - leftDelta));
                rtMax = (compoundRow.RetentionTime + rightDelta);
            }

            return ParamSetBuilder.CreateRTRange(rtMin, rtMax, DataUnit.Minutes);
        }

        public static MinMaxRange GetRTRangeForSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            MinMaxRange rtRange = null;

            // Null when the row's table has no dataset or belongs to another dataset type; the
            // code then falls back to the recognition window.
            QuantitationDataSet dataSet = compoundRow.Table.DataSet as QuantitationDataSet;
            if (dataSet != null)
            {
                QuantitationDataSet.PeakRow peakRow = dataSet.FindPrimaryPeak(compoundRow);
                if (peakRow != null)
                {
                    rtRange = ParamSetBuilder.CreateRTRange(peakRow.IntegrationStartTime, peakRow.IntegrationEndTime, DataUnit.Minutes);
                }
            }

            if (rtRange == null)
            {
                rtRange = ParamSetBuilder.GetRetentionTimeRange(compoundRow);
            }

            return rtRange;
        }

        public static RTRecognitionWindowUnits GetRetentionTimeDeltaUnits(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Minutes is used when the row stores no unit. Otherwise the stored text is parsed,
            // with Minutes passed in as the second argument.
            RTRecognitionWindowUnits rtUnits = RTRecognitionWindowUnits.Minutes;
            if (!compoundRow.IsRetentionTimeDeltaUnitsNull())
            {
                rtUnits = Enums.ParseRTRecognitionWindowUnits(compoundRow.RetentionTimeDeltaUnits, rtUnits);
            }

            return rtUnits;
        }

        public static MinMaxRange CreateRTRange(double rtMin, double rtMax, DataUnit rtUnit)
        {
            // Both bounds are used as given. No ordering check is made, and no unit conversion.
            MinMaxRange rtRange = new MinMaxRange(rtMin, rtMax);
            rtRange.DataValueType = DataValueType.RetentionTime;
            rtRange.DataUnit = rtUnit;
            return rtRange;
        }

        protected IRange GetMZRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return CreateMZRange(compoundRow.MZ);
        }

        protected IRange GetMZRange(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            return CreateMZRange(qualifierRow.MZ);
        }

        internal static IRange CreateMZRange(double mz)
        {
            // The left width is a float literal, so it widens to about 0.44999998807907104 rather
            // than exactly 0.45. Its minus sign is dropped by Math.Abs in the overload below.
            return CreateMZRange(mz, -0.45f, 0.5); // Units are Mass/Charge
        }

        internal static IRange CreateMZRange(double mz, double leftDelta, double rightDelta)
        {
            IRange range;
            // Math.Abs lets callers pass a left delta as either negative or positive.
            range = new AsymmetricRange(mz, Math.Abs(leftDelta), Math.Abs(rightDelta));
            range.DataValueType = DataValueType.DoubleCheckedType;
            range.DataUnit = DataUnit.MassToChargeRatio;

            return range;
        }

        internal static IRange CreateMZRange(double mzLow, double mzHigh)
        {
            IRange range;
            // Takes absolute low and high bounds instead of a centre and two widths.
            range = new MinMaxRange(mzLow, mzHigh);
            range.DataValueType = DataValueType.DoubleCheckedType;
            range.DataUnit = DataUnit.MassToChargeRatio;

            return range;
        }

        protected virtual void AddSummedQualifiers(QuantitationDataSet.TargetCompoundRow compoundRow, RangeCollection massRanges)
        {
            // Only qualifiers with AreaSum set and true and with a non-null m/z are added, in the
            // order GetTargetQualifierRows returns them. Qualifiers without a flag are skipped.
            QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
            foreach (QuantitationDataSet.TargetQualifierRow ithQualifier in qualifierRows)
            {
                if (!ithQualifier.IsAreaSumNull() && ithQualifier.AreaSum &&
                    !ithQualifier.IsMZNull())
                {
                    IRange qualifierRange = GetMZRange(ithQualifier);
                    massRanges.Add(qualifierRange);
                }
            }
        }

        public IPSetExtractSpectrum GetBasicSpectrumParameters()
        {
            IPSetExtractSpectrum paramSet;
            // A new object is returned on every call, so callers can change it freely without
            // affecting other parameter sets.
            paramSet = new PSetExtractSpectrum();
            paramSet.MSLevelFilter = MSLevel.MSOnly;
            paramSet.MSScanTypeFilter = MSScanType.Scan;
            paramSet.IonPolarityFilter = IonPolarity.IonPolarityPositive;

            return paramSet;
        }

        public IPSetExtractChrom GetBasicChromatogramParameters()
        {
            IPSetExtractChrom paramSet;
            // A new object is returned on every call. Derived builders mutate it further, so it
            // must not be shared or cached.
            paramSet = new PSetExtractChrom();
            paramSet.MSLevelFilter = MSLevel.MSOnly;
            paramSet.MSScanTypeFilter = MSScanType.Scan;
            paramSet.IonPolarityFilter = IonPolarity.IonPolarityPositive;

            return paramSet;
        }
    }
}
