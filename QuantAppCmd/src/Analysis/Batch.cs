using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// The batch under analysis: its samples, integrated, calibrated and quantitated by the quant
    /// engine. Samples and compounds are looked up in the batch data set as they are asked for, so
    /// rows added since the batch was opened are found.
    /// </summary>
    public sealed class Batch : IDisposable
    {
        private readonly AppCommandContext context;
        private readonly BatchDataSet dataSet;
        private readonly short batchId;
        private readonly Dictionary<short, Sample> samples = new Dictionary<short, Sample>();

        internal Batch(AppCommandContext context, BatchDataSet dataSet, short batchId)
        {
            if (!dataSet.BatchFiles.Contains(batchId))
            {
                throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
            }
            this.context = context;
            this.dataSet = dataSet;
            this.batchId = batchId;
        }

        public short BatchID
        {
            get { return batchId; }
        }

        internal BatchDataSet DataSet
        {
            get { return dataSet; }
        }

        internal AppCommandContext Context
        {
            get { return context; }
        }

        /// <summary>The folder of the batch's sample data folders (the batch file's folder above QuantResults).</summary>
        internal string DataFolder
        {
            get
            {
                string path = dataSet.BatchFiles[batchId].DataPath.TrimEnd('/', '\\');
                return string.Equals(Path.GetFileName(path), BatchDataSet.QuantResultsDir, StringComparison.OrdinalIgnoreCase)
                    ? Path.GetDirectoryName(path) : path;
            }
        }

        public Sample GetSample(short sampleId)
        {
            Sample sample;
            if (!samples.TryGetValue(sampleId, out sample))
            {
                if (null == dataSet.Batch.FindByBatchIDSampleID(batchId, sampleId))
                {
                    throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
                }
                sample = new Sample(this, sampleId);
                samples.Add(sampleId, sample);
            }
            return sample;
        }

        /// <summary>The samples of the batch in sample ID order.</summary>
        public List<Sample> GetSamples()
        {
            List<Sample> list = new List<Sample>();
            foreach (QuantitationDataSet.BatchRow row in dataSet.Batch.Select("BatchID=" + batchId, "SampleID"))
            {
                list.Add(GetSample(row.SampleID));
            }
            return list;
        }

        /// <summary>
        /// A sample can be analysed when it is in the batch and its sample type is one the quant
        /// application knows.
        /// </summary>
        public void CheckSampleTypeForAnalysis(short sampleId)
        {
            Sample sample = GetSample(sampleId);
            try
            {
                SampleType type = sample.SampleType;
            }
            catch (ArgumentException e)
            {
                throw new ApplicationCommandException(ExceptionMessages.SampleNotFound, e);
            }
        }

        /// <summary>
        /// Integrates and quantitates every sample, then updates the calibration from the
        /// calibration samples and quantitates with it.
        /// </summary>
        public void Analyze()
        {
            Run(delegate(Sample sample) { sample.Integrate(true); sample.Quantitate(); });
            Calibrate(false);
        }

        /// <summary>Finds the peaks of every sample (no concentrations).</summary>
        public void Integrate()
        {
            Run(delegate(Sample sample) { sample.Integrate(true); });
        }

        /// <summary>Quantitates every sample against the current calibration.</summary>
        public void Quantitate()
        {
            Run(delegate(Sample sample) { sample.Quantitate(); });
        }

        /// <summary>
        /// Takes the response of every compound in every calibration sample as the response of the
        /// compound's calibration level named by the sample's level name, in all samples of the
        /// batch: replacing it, or averaged with the responses taken before. Then quantitates the
        /// batch with the new calibration.
        /// </summary>
        public void Calibrate(bool average)
        {
            Calibrate(null, average);
        }

        /// <summary>Calibrates the given compounds only (null: all).</summary>
        public void Calibrate(short[] compoundIds, bool average)
        {
            dataSet.BeginChange();
            try
            {
                foreach (Sample sample in GetSamples())
                {
                    QuantitationDataSet.BatchRow sampleRow = sample.SampleRow;
                    if (sample.SampleType != SampleType.Calibration || sampleRow.IsLevelNameNull())
                    {
                        continue;
                    }
                    foreach (Compound compound in sample.GetCompounds())
                    {
                        if (compoundIds == null || Array.IndexOf(compoundIds, compound.CompoundID) >= 0)
                        {
                            if (compound.Quantifier.PeakRow != null)
                            {
                                SetLevelResponse(compound.CompoundID, sampleRow.LevelName, compound.Quantifier.Response, average);
                            }
                        }
                    }
                }
            }
            finally
            {
                dataSet.EndChange();
            }
            Quantitate();
        }

        private void SetLevelResponse(short compoundId, string levelName, double response, bool average)
        {
            foreach (QuantitationDataSet.CalibrationRow level in dataSet.Calibration.Select("BatchID=" + batchId + " AND CompoundID=" + compoundId))
            {
                if (level.IsLevelNameNull() || level.LevelName != levelName)
                {
                    continue;
                }
                if (average && !level.IsLevelResponseNull())
                {
                    double count = (level.IsLevelAverageCounterNull() || level.LevelAverageCounter < 1.0) ? 1.0 : level.LevelAverageCounter;
                    level.LevelResponse = (level.LevelResponse * count + response) / (count + 1.0);
                    level.LevelAverageCounter = count + 1.0;
                }
                else
                {
                    level.LevelResponse = response;
                    level.LevelAverageCounter = 1.0;
                }
            }
        }

        /// <summary>Drops the peaks of every compound, in memory and in the batch.</summary>
        public void ClearResults()
        {
            foreach (Sample sample in samples.Values)
            {
                sample.ClearResults();
            }
            dataSet.ClearResults(batchId);
        }

        /// <summary>Clears the responses of every calibration level of the batch.</summary>
        public void ClearCalibration()
        {
            ClearCalibration(null);
        }

        /// <summary>Clears the calibration level responses of the given compounds (null: all).</summary>
        public void ClearCalibration(short[] compoundIds)
        {
            dataSet.BeginChange();
            try
            {
                foreach (QuantitationDataSet.CalibrationRow level in dataSet.Calibration.Select("BatchID=" + batchId))
                {
                    if (compoundIds == null || Array.IndexOf(compoundIds, level.CompoundID) >= 0)
                    {
                        level["LevelResponse"] = DBNull.Value;
                        level["LevelAverageCounter"] = DBNull.Value;
                    }
                }
            }
            finally
            {
                dataSet.EndChange();
            }
        }

        private void Run(Action<Sample> step)
        {
            List<Sample> list = GetSamples();
            context.OnAnalysisStart(new AnalysisEventArgs(list.Count, -1));
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    step(list[i]);
                    QuantitationDataSet.BatchRow row = list[i].SampleRow;
                    context.OnAnalysisStep(new AnalysisEventArgs(-1, i + 1, row.IsDataFileNameNull() ? string.Empty : row.DataFileName));
                }
            }
            finally
            {
                context.OnAnalysisEnd(new AnalysisEventArgs(-1, -1));
            }
        }

        public void Dispose()
        {
            foreach (Sample sample in samples.Values)
            {
                sample.Dispose();
            }
            samples.Clear();
        }
    }
}
