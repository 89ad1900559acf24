using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Flags the quant results that lie outside the limits of their compound: on the peaks the
    /// retention time (RetentionTimeWindow, in minutes or percent), the limits of detection and
    /// quantitation, the calibration range and, for calibration samples, the accuracy; on the
    /// qualifier peaks the qualifier ratio range. A flag is "High" or "Low", a result within the
    /// limits has none. With auto updates on, a peak is checked whenever it is added or changed.
    /// </summary>
    public sealed class OutlierDetector
    {
        public const string OutlierLow = "Low";
        public const string OutlierHigh = "High";

        private static readonly ConditionalWeakTable<QuantitationDataSet, OutlierDetector> instances = new ConditionalWeakTable<QuantitationDataSet, OutlierDetector>();

        private readonly QuantitationDataSet dataSet;
        private readonly object lockObject = new object();
        private bool autoUpdatesEnabled;
        private bool updating;

        private OutlierDetector(QuantitationDataSet dataSet)
        {
            this.dataSet = dataSet;
        }

        /// <summary>The detector of the data set (one per data set).</summary>
        public static OutlierDetector GetInstance(QuantitationDataSet dataSet)
        {
            return instances.GetValue(dataSet, delegate(QuantitationDataSet ds) { return new OutlierDetector(ds); });
        }

        public bool IsAutoUpdateEnabled
        {
            get { return autoUpdatesEnabled; }
        }

        public void EnableAutoUpdates()
        {
            lock (lockObject)
            {
                if (!autoUpdatesEnabled)
                {
                    dataSet.Peak.RowChanged += PeakRowChanged;
                    dataSet.PeakQualifier.RowChanged += PeakRowChanged;
                    autoUpdatesEnabled = true;
                }
            }
        }

        public void DisableAutoUpdates()
        {
            lock (lockObject)
            {
                if (autoUpdatesEnabled)
                {
                    dataSet.Peak.RowChanged -= PeakRowChanged;
                    dataSet.PeakQualifier.RowChanged -= PeakRowChanged;
                    autoUpdatesEnabled = false;
                }
            }
        }

        /// <summary>Checks every peak and qualifier peak of the data set.</summary>
        public void UpdateAll()
        {
            lock (lockObject)
            {
                foreach (QuantitationDataSet.PeakRow peak in dataSet.Peak.Select())
                {
                    Update(peak);
                }
                foreach (QuantitationDataSet.PeakQualifierRow peak in dataSet.PeakQualifier.Select())
                {
                    Update(peak);
                }
            }
        }

        private void PeakRowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (updating || (e.Action != DataRowAction.Add && e.Action != DataRowAction.Change))
            {
                return;
            }
            if (e.Row is QuantitationDataSet.PeakRow)
            {
                Update((QuantitationDataSet.PeakRow)e.Row);
            }
            else
            {
                Update((QuantitationDataSet.PeakQualifierRow)e.Row);
            }
        }

        private void Update(QuantitationDataSet.PeakRow peak)
        {
            QuantitationDataSet.TargetCompoundRow compound = dataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(peak.BatchID, peak.SampleID, peak.CompoundID);
            if (compound == null)
            {
                return;
            }
            string retentionTime = null;
            if (!peak.IsRetentionTimeNull() && !compound.IsRetentionTimeNull() && !compound.IsRetentionTimeWindowNull())
            {
                double window = compound.RetentionTimeWindow;
                if (compound.IsRetentionTimeWindowUnitsNull() || compound.RetentionTimeWindowUnits != RTRecognitionWindowUnits.Minutes.ToString())
                {
                    window = compound.RetentionTime * window / 100.0;
                }
                retentionTime = Flag(peak.RetentionTime, compound.RetentionTime - window, compound.RetentionTime + window);
            }
            string detection = null, quantitation = null, range = null, accuracy = null;
            if (!peak.IsCalculatedConcentrationNull())
            {
                double concentration = peak.CalculatedConcentration;
                if (!compound.IsLimitOfDetectionNull() && concentration < compound.LimitOfDetection)
                {
                    detection = OutlierLow;
                }
                if (!compound.IsLimitOfQuantitationNull() && concentration < compound.LimitOfQuantitation)
                {
                    quantitation = OutlierLow;
                }
                double low = double.MaxValue, high = double.MinValue;
                foreach (QuantitationDataSet.CalibrationRow level in compound.GetCalibrationRows())
                {
                    if (!level.IsLevelConcentrationNull() && (level.IsLevelEnableNull() || level.LevelEnable))
                    {
                        low = Math.Min(low, level.LevelConcentration);
                        high = Math.Max(high, level.LevelConcentration);
                    }
                }
                if (low <= high)
                {
                    range = Flag(concentration, low, high);
                }
            }
            if (!peak.IsAccuracyNull() && !compound.IsAccuracyMaximumPercentDeviationNull())
            {
                accuracy = Flag(peak.Accuracy, 100.0 - compound.AccuracyMaximumPercentDeviation, 100.0 + compound.AccuracyMaximumPercentDeviation);
            }
            Set(peak, "OutlierRetentionTime", retentionTime);
            Set(peak, "OutlierBelowLimitOfDetection", detection);
            Set(peak, "OutlierBelowLimitOfQuantitation", quantitation);
            Set(peak, "OutlierOutOfCalibrationRange", range);
            Set(peak, "OutlierAccuracy", accuracy);
        }

        private void Update(QuantitationDataSet.PeakQualifierRow qualifierPeak)
        {
            QuantitationDataSet.TargetQualifierRow qualifier = dataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                qualifierPeak.BatchID, qualifierPeak.SampleID, qualifierPeak.CompoundID, qualifierPeak.QualifierID);
            QuantitationDataSet.PeakRow peak = dataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                qualifierPeak.BatchID, qualifierPeak.SampleID, qualifierPeak.CompoundID, qualifierPeak.PeakID);
            if (qualifier == null || peak == null)
            {
                return;
            }
            QuantitationDataSet.TargetCompoundRow compound = qualifier.TargetCompoundRowParent;
            bool byHeight = compound != null && !compound.IsQuantitateByHeightNull() && compound.QuantitateByHeight;
            double response = byHeight ? peak.Height : peak.Area;
            string flag = null;
            if (response > 0.0)
            {
                double ratio = 100.0 * (byHeight ? qualifierPeak.Height : qualifierPeak.Area) / response;
                Set(qualifierPeak, "QualifierResponseRatio", ratio);
                if (!qualifier.IsQualifierRangeMinimumNull() && !qualifier.IsQualifierRangeMaximumNull())
                {
                    flag = Flag(ratio, qualifier.QualifierRangeMinimum, qualifier.QualifierRangeMaximum);
                }
            }
            Set(qualifierPeak, "OutlierQualifierOutOfLimits", flag);
        }

        private static string Flag(double value, double low, double high)
        {
            return (value < low) ? OutlierLow : (value > high) ? OutlierHigh : null;
        }

        /// <summary>Writes a value only when it differs, as a change of the analysis (not an edit).</summary>
        private void Set(DataRow row, string column, object value)
        {
            object stored = (value == null) ? DBNull.Value : value;
            if (object.Equals(row[column], stored))
            {
                return;
            }
            DataSetBase tracked = dataSet as DataSetBase;
            updating = true;
            if (tracked != null)
            {
                tracked.BeginChange();
            }
            try
            {
                row[column] = stored;
            }
            finally
            {
                if (tracked != null)
                {
                    tracked.EndChange();
                }
                updating = false;
            }
        }
    }
}
