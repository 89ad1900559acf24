using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QC evaluation of an analyzed batch: each sample whose type is a QC sample of the batch's QC
    /// configuration has its checked analytes tested against the main and filter criteria of
    /// that QC sample, "[lower reference] * expected (sign) [measured value] (sign) [upper
    /// reference] * expected". The compound rows take the measured value, the limits and the
    /// error flags of the criteria they fail.
    /// </summary>
    public class IcpQCErrorDetector
    {
        private readonly BatchDataSet m_dataSet;
        private readonly QCDataSetWrapper m_qcDataSet;
        private readonly string m_dataPath;

        private IcpQCErrorDetector(BatchDataSet dataSet, QCDataSetWrapper qcDataSet, string dataPath)
        {
            m_dataSet = dataSet;
            m_qcDataSet = qcDataSet;
            m_dataPath = dataPath;
        }

        public static IcpQCErrorDetector CreateErrorDetector(BatchDataSet dataSet, QCDataSetWrapper qcDataSet, string dataPath)
        {
            return new IcpQCErrorDetector(dataSet, qcDataSet, dataPath);
        }

        /// <summary>Evaluates every sample of the batch.</summary>
        public void UpdateAll()
        {
            foreach (QuantitationDataSet.BatchRow sample in m_dataSet.Batch.Select("SampleID >= 0"))
            {
                QCConfigDataSet.QCSampleRow qcSample = sample.IsSampleTypeNull() ? null : m_qcDataSet.GetQCSample(sample.SampleType);
                foreach (QuantitationDataSet.TargetCompoundRow compound in sample.GetTargetCompoundRows())
                {
                    ClearFlags(compound);
                    if (qcSample == null)
                    {
                        continue;
                    }
                    QCConfigDataSet.AnalyteRow analyte = m_qcDataSet.GetAnalyte(qcSample.GroupID, qcSample.QCSampleID, compound.CompoundID);
                    if (analyte == null || analyte.IsQCCheckNull() || !analyte.QCCheck)
                    {
                        continue;
                    }
                    Evaluate(compound, qcSample, analyte);
                }
            }
        }

        private static void ClearFlags(QuantitationDataSet.TargetCompoundRow compound)
        {
            compound.SetQCCheckedFlagNull();
            compound.SetQCFailedFlagNull();
            compound.SetQCMainCriteriaMeasuredValueNull();
            compound.SetQCMainCriteriaLowerExpectedValueNull();
            compound.SetQCMainCriteriaUpperExpectedValueNull();
            compound.SetQCMainCriteriaLowerError1LimitNull();
            compound.SetQCMainCriteriaUpperError1LimitNull();
            compound.SetQCMainCriteriaErrorFlagNull();
            compound.SetQCFilterCriteriaMeasuredValueNull();
            compound.SetQCFilterCriteriaLowerExpectedValueNull();
            compound.SetQCFilterCriteriaUpperExpectedValueNull();
            compound.SetQCFilterCriteriaLowerLimitNull();
            compound.SetQCFilterCriteriaUpperLimitNull();
            compound.SetQCFilterCriteriaErrorFlagNull();
            compound.SetQCTotalErrorFlagNull();
        }

        private static void Evaluate(QuantitationDataSet.TargetCompoundRow compound, QCConfigDataSet.QCSampleRow qcSample, QCConfigDataSet.AnalyteRow analyte)
        {
            List<string> flags = new List<string>();
            compound.QCCheckedFlag = true;

            double? measured = Measured(compound, qcSample.IsMainMeasuredValueNull() ? null : qcSample.MainMeasuredValue);
            if (measured.HasValue)
            {
                double? lowerExpected = analyte.IsMainLowerExpectedValueNull() ? (double?)null : analyte.MainLowerExpectedValue;
                double? upperExpected = analyte.IsMainUpperExpectedValueNull() ? (double?)null : analyte.MainUpperExpectedValue;
                double? lower = Limit(qcSample.IsMainLowerReferenceValueNull() ? null : qcSample.MainLowerReferenceValue, lowerExpected);
                double? upper = Limit(qcSample.IsMainUpperReferenceValueNull() ? null : qcSample.MainUpperReferenceValue, upperExpected);
                compound.QCMainCriteriaMeasuredValue = measured.Value;
                if (lowerExpected.HasValue) compound.QCMainCriteriaLowerExpectedValue = lowerExpected.Value;
                if (upperExpected.HasValue) compound.QCMainCriteriaUpperExpectedValue = upperExpected.Value;
                if (lower.HasValue) compound.QCMainCriteriaLowerError1Limit = lower.Value;
                if (upper.HasValue) compound.QCMainCriteriaUpperError1Limit = upper.Value;
                if (!Passes(measured.Value, lower, qcSample.IsMainLowerReferenceSignNull() ? null : qcSample.MainLowerReferenceSign,
                    upper, qcSample.IsMainUpperReferenceSignNull() ? null : qcSample.MainUpperReferenceSign))
                {
                    compound.QCMainCriteriaErrorFlag = Flag(qcSample.IsMainError1FlagNull() ? null : qcSample.MainError1Flag);
                    flags.Add(compound.QCMainCriteriaErrorFlag);
                }
            }

            if (!qcSample.IsFilterCheckOnNull() && qcSample.FilterCheckOn)
            {
                measured = Measured(compound, qcSample.IsFilterMeasuredValueNull() ? null : qcSample.FilterMeasuredValue);
                if (measured.HasValue)
                {
                    double? lowerExpected = analyte.IsFilterLowerExpectedValueNull() ? (double?)null : analyte.FilterLowerExpectedValue;
                    double? upperExpected = analyte.IsFilterUpperExpectedValueNull() ? (double?)null : analyte.FilterUpperExpectedValue;
                    double? lower = Limit(qcSample.IsFilterLowerReferenceValueNull() ? null : qcSample.FilterLowerReferenceValue, lowerExpected);
                    double? upper = Limit(qcSample.IsFilterUpperReferenceValueNull() ? null : qcSample.FilterUpperReferenceValue, upperExpected);
                    compound.QCFilterCriteriaMeasuredValue = measured.Value;
                    if (lowerExpected.HasValue) compound.QCFilterCriteriaLowerExpectedValue = lowerExpected.Value;
                    if (upperExpected.HasValue) compound.QCFilterCriteriaUpperExpectedValue = upperExpected.Value;
                    if (lower.HasValue) compound.QCFilterCriteriaLowerLimit = lower.Value;
                    if (upper.HasValue) compound.QCFilterCriteriaUpperLimit = upper.Value;
                    if (!Passes(measured.Value, lower, qcSample.IsFilterLowerReferenceSignNull() ? null : qcSample.FilterLowerReferenceSign,
                        upper, qcSample.IsFilterUpperReferenceSignNull() ? null : qcSample.FilterUpperReferenceSign))
                    {
                        compound.QCFilterCriteriaErrorFlag = Flag(qcSample.IsFilterErrorFlagNull() ? null : qcSample.FilterErrorFlag);
                        flags.Add(compound.QCFilterCriteriaErrorFlag);
                    }
                }
            }

            compound.QCFailedFlag = flags.Count > 0;
            if (flags.Count > 0)
            {
                compound.QCTotalErrorFlag = string.Join(", ", flags.ToArray());
            }
        }

        /// <summary>The compound's value named by a QC measured value, or null when it has none.</summary>
        private static double? Measured(QuantitationDataSet.TargetCompoundRow compound, string measValue)
        {
            string column;
            if (string.IsNullOrEmpty(measValue) || measValue == MeasValue.None.ToString())
            {
                return null;
            }
            if (measValue == MeasValue.CPS.ToString() || measValue == MeasValue.TotalCounts.ToString()
                || measValue == MeasValue.TotalCountsWithNormUnknowns.ToString())
            {
                column = "AverageRawCountOrCPS";
            }
            else if (measValue == MeasValue.CPSRSD.ToString())
            {
                column = "CPSRSD";
            }
            else
            {
                column = "FinalAverageConcentration";
            }
            if (!compound.Table.Columns.Contains(column) || compound.IsNull(column))
            {
                return null;
            }
            return Convert.ToDouble(compound[column]);
        }

        /// <summary>A reference value times the expected value; no limit for none.</summary>
        private static double? Limit(string refValue, double? expected)
        {
            if (string.IsNullOrEmpty(refValue) || refValue == RefValue.None.ToString()
                || refValue == RefValue.Unspecified.ToString() || !expected.HasValue)
            {
                return null;
            }
            double factor = 1.0;
            if (refValue == RefValue.EightyPer.ToString()) factor = 0.8;
            else if (refValue == RefValue.NinetyPer.ToString()) factor = 0.9;
            else if (refValue == RefValue.HundredTenPer.ToString()) factor = 1.1;
            else if (refValue == RefValue.HundredTwentyPer.ToString()) factor = 1.2;
            else if (refValue == RefValue.TenTimes.ToString()) factor = 10.0;
            else if (refValue == RefValue.TwentyTimes.ToString()) factor = 20.0;
            return factor * expected.Value;
        }

        private static bool Passes(double measured, double? lower, string lowerSign, double? upper, string upperSign)
        {
            if (lower.HasValue)
            {
                bool inclusive = lowerSign != null && lowerSign.IndexOf("=") >= 0;
                if (inclusive ? measured < lower.Value : measured <= lower.Value)
                {
                    return false;
                }
            }
            if (upper.HasValue)
            {
                bool inclusive = upperSign != null && upperSign.IndexOf("=") >= 0;
                if (inclusive ? measured > upper.Value : measured >= upper.Value)
                {
                    return false;
                }
            }
            return true;
        }

        private static string Flag(string flag)
        {
            return string.IsNullOrEmpty(flag) ? "QC" : flag;
        }
    }
}
