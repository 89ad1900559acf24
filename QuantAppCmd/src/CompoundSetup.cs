using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The compound part of a method setup session: the peaks of the method's compounds and
    /// qualifiers in the method's sample, the peak chosen for each, and the method values taken
    /// from them (retention times, m/z, qualifier ratios). A compound ID of -1 means every
    /// compound of the method, a qualifier ID of -1 every qualifier of the compound.
    /// </summary>
    public sealed class CompoundSetup
    {
        private readonly AppCommandContext context;
        private readonly Dictionary<short, CompoundData> compoundData = new Dictionary<short, CompoundData>();
        private readonly Dictionary<int, QualifierData> qualifierData = new Dictionary<int, QualifierData>();
        private SampleDataFile dataFile;

        internal CompoundSetup(AppCommandContext context)
        {
            this.context = context;
        }

        private MethodDataSet Method
        {
            get { return context.MethodDataSet; }
        }

        /// <summary>Drops the peaks found so far (the method or its sample changed).</summary>
        internal void Reset()
        {
            compoundData.Clear();
            qualifierData.Clear();
            if (dataFile != null)
            {
                dataFile.Dispose();
                dataFile = null;
            }
        }

        public CompoundData GetCompoundData(short compoundId)
        {
            CompoundData data;
            if (!compoundData.TryGetValue(compoundId, out data))
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow(compoundId);
                data = new CompoundData(IntegratorFactory.GetIntegrator(row).FindPeaks(Chromatogram(row)));
                data.SelectedPeak = ChoosePeak(row, data.PeakList);
                compoundData.Add(compoundId, data);
            }
            return data;
        }

        public QualifierData GetQualifierData(short compoundId, short qualifierId)
        {
            QualifierData data;
            if (!qualifierData.TryGetValue(Key(compoundId, qualifierId), out data))
            {
                QuantitationDataSet.TargetQualifierRow row = QualifierRow(compoundId, qualifierId);
                data = new QualifierData(IntegratorFactory.GetIntegrator(row).FindPeaks(Chromatogram(row)));
                data.SelectedPeak = PeakAt(data.PeakList, GetCompoundData(compoundId).SelectedPeak);
                qualifierData.Add(Key(compoundId, qualifierId), data);
            }
            return data;
        }

        /// <summary>Chooses the compound's peak by its index in the compound's peak list.</summary>
        public void SelectPrimaryPeak(short compoundId, short peakId)
        {
            CompoundData data = GetCompoundData(compoundId);
            data.SelectedPeak = PeakWithIndex(data.PeakList, peakId);
            SelectQualifierPeaks(compoundId);
        }

        /// <summary>Chooses the qualifier's peak by its index in the qualifier's peak list.</summary>
        public void SelectQualifierPeak(short compoundId, short qualifierId, short peakId)
        {
            QualifierData data = GetQualifierData(compoundId, qualifierId);
            data.SelectedPeak = PeakWithIndex(data.PeakList, peakId);
        }

        /// <summary>
        /// Integrates the compound's chromatogram between the two baseline points; the peaks there
        /// are replaced by the manual peak, which becomes the compound's peak.
        /// </summary>
        public void ManuallyIntegratePeak(short compoundId, double xStart, double yStart, double xEnd, double yEnd)
        {
            CompoundData data = GetCompoundData(compoundId);
            data.SelectedPeak = ReplaceByManualPeak(data.PeakList, Chromatogram(CompoundRow(compoundId)), xStart, yStart, xEnd, yEnd);
            SelectQualifierPeaks(compoundId);
        }

        public void ManuallyIntegrateQualifierPeak(short compoundId, short qualifierId, double xStart, double yStart, double xEnd, double yEnd)
        {
            QualifierData data = GetQualifierData(compoundId, qualifierId);
            data.SelectedPeak = ReplaceByManualPeak(data.PeakList, Chromatogram(QualifierRow(compoundId, qualifierId)), xStart, yStart, xEnd, yEnd);
        }

        /// <summary>Sets the method retention time to the time of the compound's peak.</summary>
        public void UpdateRetentionTime(short compoundId)
        {
            foreach (short id in CompoundIds(compoundId))
            {
                IChromPeak peak = GetCompoundData(id).SelectedPeak;
                if (peak != null)
                {
                    Method.UpdateRetentionTime(id, peak.CenterX);
                }
            }
        }

        /// <summary>
        /// Sets the method m/z to the most abundant m/z within the compound's extraction window in
        /// the spectrum at the top of the compound's peak.
        /// </summary>
        public void UpdateMassAssignment(short compoundId)
        {
            foreach (short id in CompoundIds(compoundId))
            {
                IChromPeak peak = GetCompoundData(id).SelectedPeak;
                if (peak == null)
                {
                    continue;
                }
                QuantitationDataSet.TargetCompoundRow row = CompoundRow(id);
                double low, high;
                PeakUtil.GetExtractionRange(row, out low, out high);
                ISpectrum spectrum = DataFile.ReadSpectrum(peak.CenterX);
                double bestMz = 0.0, bestY = 0.0;
                for (int i = 0; i < spectrum.Count; i++)
                {
                    double x, y;
                    spectrum.XYStore.GetPoint(i, out x, out y);
                    if (low <= x && x <= high && y > bestY)
                    {
                        bestMz = x;
                        bestY = y;
                    }
                }
                if (bestY > 0.0)
                {
                    Method.UpdateMZ(id, bestMz);
                }
            }
        }

        /// <summary>
        /// Sets each qualifier's relative response to its peak's response in percent of the
        /// compound peak's response (area, or height when the compound quantitates by height).
        /// </summary>
        public void UpdateQualifierRatios(short compoundId, short qualifierId)
        {
            foreach (short id in CompoundIds(compoundId))
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow(id);
                IChromPeak peak = GetCompoundData(id).SelectedPeak;
                double response = (peak == null) ? 0.0 : Response(row, peak);
                if (response <= 0.0)
                {
                    continue;
                }
                foreach (QuantitationDataSet.TargetQualifierRow qualifier in row.GetTargetQualifierRows())
                {
                    if (qualifierId >= 0 && qualifier.QualifierID != qualifierId)
                    {
                        continue;
                    }
                    IChromPeak qualifierPeak = GetQualifierData(id, qualifier.QualifierID).SelectedPeak;
                    if (qualifierPeak != null)
                    {
                        Method.UpdateQualifierRatio(id, qualifier.QualifierID, 100.0 * Response(row, qualifierPeak) / response);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the method retention time to the mean retention time of the compound's primary
        /// peaks in the calibration samples of the open batches.
        /// </summary>
        public void AverageRetentionTime(short compoundId)
        {
            BatchDataSet batchDataSet = context.BatchDataSet;
            foreach (short id in CompoundIds(compoundId))
            {
                double sum = 0.0;
                int count = 0;
                foreach (QuantitationDataSet.BatchRow sample in batchDataSet.Batch.Select("SampleType='" + SampleType.Calibration + "'"))
                {
                    QuantitationDataSet.TargetCompoundRow row = batchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(sample.BatchID, sample.SampleID, id);
                    QuantitationDataSet.PeakRow peak = (row == null) ? null : batchDataSet.FindPrimaryPeak(row);
                    if (peak != null && !peak.IsRetentionTimeNull())
                    {
                        sum += peak.RetentionTime;
                        count++;
                    }
                }
                if (count > 0)
                {
                    Method.UpdateRetentionTime(id, sum / count);
                }
            }
        }

        /// <summary>Moves the method retention time t to t * scale + shift.</summary>
        public void ShiftRetentionTime(short compoundId, double shift, double scale)
        {
            foreach (short id in CompoundIds(compoundId))
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow(id);
                if (!row.IsRetentionTimeNull())
                {
                    Method.UpdateRetentionTime(id, row.RetentionTime * scale + shift);
                }
            }
            compoundData.Clear();
            qualifierData.Clear();
        }

        /// <summary>
        /// Sets each qualifier's relative response to the mean of its ratio to the compound at the
        /// primary hits of the batch's calibration samples (useCals) and QC samples (useQCs).
        /// </summary>
        public void AverageQualifierRatios(BatchDataSet batchDataSet, short batchId, short compoundId, short qualifierId, bool useCals, bool useQCs)
        {
            foreach (short id in CompoundIds(compoundId))
            {
                QuantitationDataSet.TargetCompoundRow methodRow = CompoundRow(id);
                foreach (QuantitationDataSet.TargetQualifierRow qualifier in methodRow.GetTargetQualifierRows())
                {
                    if (qualifierId >= 0 && qualifier.QualifierID != qualifierId)
                    {
                        continue;
                    }
                    double sum = 0.0;
                    int count = 0;
                    foreach (QuantitationDataSet.BatchRow sample in batchDataSet.Batch.Select("BatchID=" + batchId))
                    {
                        bool use = !sample.IsSampleTypeNull()
                            && ((useCals && sample.SampleType == SampleType.Calibration.ToString()) || (useQCs && sample.SampleType == SampleType.QC.ToString()));
                        QuantitationDataSet.TargetCompoundRow row = use ? batchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sample.SampleID, id) : null;
                        QuantitationDataSet.PeakRow peak = (row == null) ? null : batchDataSet.FindPrimaryPeak(row);
                        if (peak == null)
                        {
                            continue;
                        }
                        QuantitationDataSet.PeakQualifierRow qualifierPeak = batchDataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
                            batchId, sample.SampleID, id, qualifier.QualifierID, peak.PeakID);
                        double response = Response(methodRow, peak.Area, peak.Height);
                        if (qualifierPeak != null && response > 0.0)
                        {
                            sum += 100.0 * Response(methodRow, qualifierPeak.Area, qualifierPeak.Height) / response;
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        Method.UpdateQualifierRatio(id, qualifier.QualifierID, sum / count);
                    }
                }
            }
        }

        private List<short> CompoundIds(short compoundId)
        {
            List<short> ids = new List<short>();
            if (compoundId >= 0)
            {
                CompoundRow(compoundId);
                ids.Add(compoundId);
            }
            else
            {
                foreach (QuantitationDataSet.TargetCompoundRow row in Method.TargetCompound.Select("BatchID=" + MethodDataSet.BatchID + " AND SampleID=" + MethodDataSet.SampleID))
                {
                    ids.Add(row.CompoundID);
                }
            }
            return ids;
        }

        private QuantitationDataSet.TargetCompoundRow CompoundRow(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = Method.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (row == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }
            return row;
        }

        private QuantitationDataSet.TargetQualifierRow QualifierRow(short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow row = Method.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
            if (row == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
            }
            return row;
        }

        /// <summary>The data of the method's sample (the sample the method was imported from).</summary>
        private SampleDataFile DataFile
        {
            get
            {
                if (dataFile == null)
                {
                    QuantitationDataSet.BatchRow sample = Method.SampleRow;
                    if (sample == null || sample.IsDataFileNameNull())
                    {
                        throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
                    }
                    string path = sample.IsDataPathNameNull() ? sample.DataFileName : Path.Combine(sample.DataPathName, sample.DataFileName);
                    dataFile = new SampleDataFile(path, context.NumberFormat);
                }
                return dataFile;
            }
        }

        private IChromatogram Chromatogram(QuantitationDataSet.TargetCompoundRow row)
        {
            double low, high;
            PeakUtil.GetExtractionRange(row, out low, out high);
            return DataFile.ReadChromatogram(low, high, Polarity(row));
        }

        private IChromatogram Chromatogram(QuantitationDataSet.TargetQualifierRow row)
        {
            double low, high;
            PeakUtil.GetExtractionRange(row, out low, out high);
            return DataFile.ReadChromatogram(low, high, Polarity(row.TargetCompoundRowParent));
        }

        private static IonPolarity Polarity(QuantitationDataSet.TargetCompoundRow row)
        {
            return (!row.IsIonPolarityNull() && row.IonPolarity == IonPolarity.Negative.ToString()) ? IonPolarity.Negative : IonPolarity.Positive;
        }

        private static double Response(QuantitationDataSet.TargetCompoundRow row, IChromPeak peak)
        {
            return Response(row, peak.Area, peak.Height);
        }

        private static double Response(QuantitationDataSet.TargetCompoundRow row, double area, double height)
        {
            return (!row.IsQuantitateByHeightNull() && row.QuantitateByHeight) ? height : area;
        }

        /// <summary>
        /// The compound's peak within its retention time window (the method's left and right
        /// deltas, in minutes or in percent of the retention time) by the compound's peak selection
        /// criterion: nearest to the retention time, the earliest, or the greatest response.
        /// </summary>
        private static IChromPeak ChoosePeak(QuantitationDataSet.TargetCompoundRow row, IChromPeakList peaks)
        {
            if (row.IsRetentionTimeNull())
            {
                return null;
            }
            double rt = row.RetentionTime;
            double left = row.IsLeftRetentionTimeDeltaNull() ? 0.0 : row.LeftRetentionTimeDelta;
            double right = row.IsRightRetentionTimeDeltaNull() ? 0.0 : row.RightRetentionTimeDelta;
            if (!row.IsRetentionTimeDeltaUnitsNull() && row.RetentionTimeDeltaUnits == RTRecognitionWindowUnits.Percent.ToString())
            {
                left = rt * left / 100.0;
                right = rt * right / 100.0;
            }
            PeakSelectionCriterion criterion = Enums.ParsePeakSelectionCriterion(row.IsPeakSelectionCriterionNull() ? null : row.PeakSelectionCriterion);
            IChromPeak best = null;
            foreach (IPeak item in peaks)
            {
                IChromPeak peak = (IChromPeak)item;
                if (peak.CenterX < rt - left || peak.CenterX > rt + right)
                {
                    continue;
                }
                bool better;
                if (best == null)
                {
                    better = true;
                }
                else if (criterion == PeakSelectionCriterion.ClosestToTargetRT || criterion == PeakSelectionCriterion.Nearest)
                {
                    better = Math.Abs(peak.CenterX - rt) < Math.Abs(best.CenterX - rt);
                }
                else if (criterion == PeakSelectionCriterion.EarliestRT)
                {
                    better = peak.CenterX < best.CenterX;
                }
                else
                {
                    better = Response(row, peak) > Response(row, best);
                }
                if (better)
                {
                    best = peak;
                }
            }
            return best;
        }

        /// <summary>The peak whose top lies within the compound peak's start and end, or null.</summary>
        private static IChromPeak PeakAt(IChromPeakList peaks, IChromPeak compoundPeak)
        {
            if (compoundPeak != null)
            {
                foreach (IPeak item in peaks)
                {
                    IChromPeak peak = (IChromPeak)item;
                    if (compoundPeak.StartX <= peak.CenterX && peak.CenterX <= compoundPeak.EndX)
                    {
                        return peak;
                    }
                }
            }
            return null;
        }

        private void SelectQualifierPeaks(short compoundId)
        {
            IChromPeak compoundPeak = GetCompoundData(compoundId).SelectedPeak;
            foreach (KeyValuePair<int, QualifierData> entry in qualifierData)
            {
                if (entry.Key >> 16 == compoundId)
                {
                    entry.Value.SelectedPeak = PeakAt(entry.Value.PeakList, compoundPeak);
                }
            }
        }

        private static IChromPeak PeakWithIndex(IChromPeakList peaks, short index)
        {
            if (index < 0 || index >= peaks.Count)
            {
                throw new ApplicationCommandException(ExceptionMessages.ManualPeakSelectionFailed);
            }
            return (IChromPeak)peaks[index];
        }

        private static IChromPeak ReplaceByManualPeak(IChromPeakList peaks, IChromatogram chromatogram, double xStart, double yStart, double xEnd, double yEnd)
        {
            IChromPeak manualPeak = PeakUtil.IntegrateManually(chromatogram, xStart, yStart, xEnd, yEnd);
            foreach (IChromPeak replaced in PeakUtil.GetPeaksInRange(peaks, xStart, xEnd))
            {
                peaks.Remove(replaced);
            }
            int index = 0;
            while (index < peaks.Count && ((IChromPeak)peaks[index]).CenterX < manualPeak.CenterX)
            {
                index++;
            }
            peaks.Insert(index, manualPeak);
            return manualPeak;
        }

        private static int Key(short compoundId, short qualifierId)
        {
            return (compoundId << 16) | (ushort)qualifierId;
        }
    }
}
