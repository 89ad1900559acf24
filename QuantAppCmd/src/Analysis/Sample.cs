using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Engine = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantEngine;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// A sample of the batch: its data file and its target compounds. Quantitation runs the quant
    /// engine over a workspace holding copies of the sample's compounds under the engine's keys
    /// (batch and sample -1) and writes the peaks it reports back to the batch.
    /// </summary>
    public class Sample : IDisposable
    {
        private const string CatWarning = "[WARNING] BatchAnalysis.Sample";

        private readonly Batch batch;
        private readonly short sampleId;
        private readonly Dictionary<short, Compound> compounds = new Dictionary<short, Compound>();
        private SampleDataFile dataFile;

        internal Sample(Batch batch, short sampleId)
        {
            this.batch = batch;
            this.sampleId = sampleId;
        }

        public Batch Batch
        {
            get { return batch; }
        }

        public short SampleID
        {
            get { return sampleId; }
        }

        /// <summary>The sample's row in the batch; throws when the row is gone.</summary>
        public QuantitationDataSet.BatchRow SampleRow
        {
            get
            {
                QuantitationDataSet.BatchRow row = batch.DataSet.Batch.FindByBatchIDSampleID(batch.BatchID, sampleId);
                if (row == null)
                {
                    throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
                }
                return row;
            }
        }

        internal SampleType SampleType
        {
            get
            {
                QuantitationDataSet.BatchRow row = SampleRow;
                return row.IsSampleTypeNull() ? SampleType.Sample : (SampleType)Enum.Parse(typeof(SampleType), row.SampleType);
            }
        }

        public Compound GetCompound(short compoundId)
        {
            Compound compound;
            if (!compounds.TryGetValue(compoundId, out compound))
            {
                if (null == batch.DataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batch.BatchID, sampleId, compoundId))
                {
                    throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
                }
                compound = new Compound(this, compoundId);
                compounds.Add(compoundId, compound);
            }
            return compound;
        }

        /// <summary>The compounds of the sample's compound rows.</summary>
        public List<Compound> GetCompounds()
        {
            List<Compound> list = new List<Compound>();
            foreach (QuantitationDataSet.TargetCompoundRow row in SampleRow.GetTargetCompoundRows())
            {
                list.Add(GetCompound(row.CompoundID));
            }
            return list;
        }

        /// <summary>
        /// Finds the peaks of every compound and writes them without concentrations.
        /// </summary>
        public void Integrate(bool clearResults)
        {
            List<Compound> all = GetCompounds();
            if (clearResults)
            {
                foreach (Compound compound in all)
                {
                    compound.ClearResults();
                }
            }
            Quantitate(all, false);
        }

        /// <summary>
        /// Quantitates every compound of the sample.
        /// </summary>
        public void Quantitate()
        {
            Quantitate(GetCompounds(), true);
        }

        /// <summary>
        /// The full path of the sample's data folder: its data path, or the batch's data folder when
        /// the row has no rooted one.
        /// </summary>
        internal string DataFilePath
        {
            get
            {
                QuantitationDataSet.BatchRow row = SampleRow;
                string folder = (!row.IsDataPathNameNull() && Path.IsPathRooted(row.DataPathName))
                    ? row.DataPathName : batch.DataFolder;
                return Path.Combine(folder, row.DataFileName);
            }
        }

        /// <summary>
        /// The extracted ion chromatogram of the m/z range over the whole run.
        /// </summary>
        internal IChromatogram ReadChromatogram(double mzLow, double mzHigh, IonPolarity polarity)
        {
            if (dataFile == null)
            {
                dataFile = new SampleDataFile(DataFilePath, batch.Context.NumberFormat);
            }
            return dataFile.ReadChromatogram(mzLow, mzHigh, polarity);
        }

        /// <summary>
        /// Runs the quant engine for the given compounds of this sample: first the compounds
        /// without an internal standard, then each internal standard the compounds use followed
        /// by the compounds that use it, since the engine takes the ISTD response from the ISTD it
        /// analysed last. The peaks it reports replace the compounds' peaks
        /// in the batch; a compound the engine finds no hit for keeps no peaks and gets the
        /// engine's message.
        /// </summary>
        internal void Quantitate(ICollection<Compound> selected, bool computeConcentration)
        {
            BatchDataSet dataSet = batch.DataSet;
            List<Compound> order = new List<Compound>();
            SortedDictionary<short, List<Compound>> byIstd = new SortedDictionary<short, List<Compound>>();
            foreach (Compound compound in selected)
            {
                QuantitationDataSet.TargetCompoundRow row = compound.CompoundRow;
                short istdId = compound.IsISTD ? row.CompoundID
                    : (!row.IsISTDCompoundIDNull() && null != dataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batch.BatchID, sampleId, row.ISTDCompoundID))
                    ? row.ISTDCompoundID : (short)-1;
                if (istdId < 0)
                {
                    order.Add(compound);
                    continue;
                }
                if (!byIstd.ContainsKey(istdId))
                {
                    byIstd.Add(istdId, new List<Compound>());
                }
                if (compound.CompoundID != istdId)
                {
                    byIstd[istdId].Add(compound);
                }
            }
            foreach (KeyValuePair<short, List<Compound>> group in byIstd)
            {
                order.Add(GetCompound(group.Key));
                order.AddRange(group.Value);
            }

            lock (dataSet.LockObject)
            {
                QuantitationDataSet workspace = CreateWorkspace(order);
                Engine engine = new Engine(workspace);
                dataSet.BeginChange();
                try
                {
                    foreach (Compound compound in order)
                    {
                        Analyze(engine, workspace, compound, computeConcentration);
                    }
                }
                finally
                {
                    dataSet.EndChange();
                }
            }
        }

        private void Analyze(Engine engine, QuantitationDataSet workspace, Compound compound, bool computeConcentration)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = compound.CompoundRow;
            RemovePeakRows(compoundRow);
            compoundRow["PrimaryHitPeakID"] = DBNull.Value;
            compoundRow["QuantitationMessage"] = DBNull.Value;
            try
            {
                engine.StartSet(false);
                AddPeaks(engine, compound.Quantifier);
                foreach (QualifierIon qualifier in compound.Qualifiers)
                {
                    AddPeaks(engine, qualifier);
                }
                engine.EndSet(false, 0);
                bool isotopicDilution = !compoundRow.IsRxUnlabeledIsotopicDilutionNull() && !compoundRow.IsRyLabeledIsotopicDilutionNull();
                engine.CpdAnalyze(workspace, new DataTable(), compoundRow.CompoundID, isotopicDilution, computeConcentration);
            }
            catch (RecoverableQuantitationException e)
            {
                Trace.WriteLineIf(AppTrace.TraceWarning, e.Message, CatWarning);
                compoundRow.QuantitationMessage = e.Message;
                return;
            }
            CopyResults(workspace, compound, computeConcentration);
        }

        private static void AddPeaks(Engine engine, MeasuredIon ion)
        {
            IChromPeakList peaks = ion.FindPeaks();
            short selected = ion.UserSelectedPeakIndex;
            engine.AddPeaks(peaks, ion.PrecursorMZ, ion.MZ, selected < 0 ? (ushort)65535 : (ushort)selected);
        }

        /// <summary>
        /// The engine's workspace: the sample row and the compounds with their qualifiers and
        /// their enabled calibration levels that have a concentration and a response, all under
        /// batch and sample -1.
        /// </summary>
        private QuantitationDataSet CreateWorkspace(List<Compound> compoundList)
        {
            QuantitationDataSet workspace = new QuantitationDataSet();
            workspace.EnforceConstraints = false;
            CopyToWorkspace(SampleRow, workspace.Batch);
            foreach (Compound compound in compoundList)
            {
                QuantitationDataSet.TargetCompoundRow row = compound.CompoundRow;
                QuantitationDataSet.TargetCompoundRow copy = (QuantitationDataSet.TargetCompoundRow)CopyToWorkspace(row, workspace.TargetCompound);
                if (copy.IsSelectedMZNull())
                {
                    copy.SelectedMZ = 0.0;
                }
                if (copy.IsTimeReferenceFlagNull())
                {
                    copy.TimeReferenceFlag = false;
                }
                foreach (QuantitationDataSet.TargetQualifierRow qualifier in row.GetTargetQualifierRows())
                {
                    QuantitationDataSet.TargetQualifierRow qualifierCopy = (QuantitationDataSet.TargetQualifierRow)CopyToWorkspace(qualifier, workspace.TargetQualifier);
                    if (qualifierCopy.IsSelectedMZNull())
                    {
                        qualifierCopy.SelectedMZ = 0.0;
                    }
                }
                foreach (QuantitationDataSet.CalibrationRow level in row.GetCalibrationRows())
                {
                    if (!level.IsLevelConcentrationNull() && !level.IsLevelResponseNull()
                        && (level.IsLevelEnableNull() || level.LevelEnable))
                    {
                        CopyToWorkspace(level, workspace.Calibration);
                    }
                }
            }
            // The engine takes the sample's ISTD concentration from the analyte: each analyte gets
            // the concentration of its internal standard.
            foreach (QuantitationDataSet.TargetCompoundRow copy in workspace.TargetCompound.Rows)
            {
                QuantitationDataSet.TargetCompoundRow istd = copy.IsISTDCompoundIDNull() ? null
                    : workspace.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, copy.ISTDCompoundID);
                if (istd != null && istd != copy && !istd.IsISTDConcentrationNull())
                {
                    copy.ISTDConcentration = istd.ISTDConcentration;
                }
            }
            return workspace;
        }

        private static DataRow CopyToWorkspace(DataRow row, DataTable table)
        {
            DataRow copy = table.NewRow();
            foreach (DataColumn column in row.Table.Columns)
            {
                copy[column.ColumnName] = row[column];
            }
            copy["BatchID"] = (short)-1;
            copy["SampleID"] = (short)-1;
            table.Rows.Add(copy);
            return copy;
        }

        /// <summary>
        /// Copies the engine's peaks of the compound to the batch under the compound's keys; the
        /// first (best) hit is the primary hit. Final concentrations take the compound's
        /// multiplier, and calibration samples get the accuracy against their level.
        /// </summary>
        private void CopyResults(QuantitationDataSet workspace, Compound compound, bool computeConcentration)
        {
            BatchDataSet dataSet = batch.DataSet;
            QuantitationDataSet.TargetCompoundRow compoundRow = compound.CompoundRow;
            string filter = "CompoundID=" + compoundRow.CompoundID;
            bool manual = compound.Quantifier.ManuallyIntegrated;
            foreach (QuantitationDataSet.PeakRow result in workspace.Peak.Select(filter, "PeakID"))
            {
                QuantitationDataSet.PeakRow peak = dataSet.Peak.NewPeakRow();
                CopyKeyed(result, peak, compoundRow);
                if (result.PeakID == 0)
                {
                    peak.ManuallyIntegrated = manual;
                }
                if (!peak.IsCalculatedConcentrationNull()
                    && (peak.CalculatedConcentration == double.MinValue || peak.CalculatedConcentration == double.MaxValue))
                {
                    // The engine's marks for an amount it could not determine (no calibration).
                    peak["CalculatedConcentration"] = DBNull.Value;
                }
                if (computeConcentration && !peak.IsCalculatedConcentrationNull())
                {
                    double multiplier = (compound.IsISTD || compoundRow.IsMultiplierNull()) ? 1.0 : compoundRow.Multiplier;
                    peak.FinalConcentration = peak.CalculatedConcentration * multiplier;
                    double level = LevelConcentration(compoundRow);
                    if (level > 0.0)
                    {
                        peak.Accuracy = 100.0 * peak.CalculatedConcentration / level;
                    }
                }
                dataSet.Peak.AddPeakRow(peak);
            }
            foreach (QuantitationDataSet.PeakQualifierRow result in workspace.PeakQualifier.Select(filter))
            {
                QuantitationDataSet.PeakQualifierRow peak = dataSet.PeakQualifier.NewPeakQualifierRow();
                CopyKeyed(result, peak, compoundRow);
                if (result.PeakID == 0)
                {
                    peak.ManuallyIntegrated = compound.GetQualifier(result.QualifierID).ManuallyIntegrated;
                }
                dataSet.PeakQualifier.AddPeakQualifierRow(peak);
            }
            if (workspace.Peak.Select(filter).Length > 0)
            {
                compoundRow.PrimaryHitPeakID = 0;
            }
        }

        private static void CopyKeyed(DataRow from, DataRow to, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            foreach (DataColumn column in from.Table.Columns)
            {
                to[column.ColumnName] = from[column];
            }
            to["BatchID"] = compoundRow.BatchID;
            to["SampleID"] = compoundRow.SampleID;
        }

        /// <summary>The concentration of a calibration sample's level for the compound; 0 for other samples.</summary>
        private double LevelConcentration(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            QuantitationDataSet.BatchRow row = SampleRow;
            if (SampleType != SampleType.Calibration || row.IsLevelNameNull())
            {
                return 0.0;
            }
            foreach (QuantitationDataSet.CalibrationRow level in compoundRow.GetCalibrationRows())
            {
                if (!level.IsLevelNameNull() && level.LevelName == row.LevelName && !level.IsLevelConcentrationNull())
                {
                    return level.LevelConcentration;
                }
            }
            return 0.0;
        }

        private void RemovePeakRows(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            BatchDataSet dataSet = batch.DataSet;
            foreach (DataRow row in dataSet.PeakQualifier.Select("BatchID=" + compoundRow.BatchID
                + " AND SampleID=" + compoundRow.SampleID + " AND CompoundID=" + compoundRow.CompoundID))
            {
                dataSet.PeakQualifier.Rows.Remove(row);
            }
            foreach (QuantitationDataSet.PeakRow row in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
            {
                row.Table.Rows.Remove(row);
            }
        }

        internal void ClearResults()
        {
            foreach (Compound compound in compounds.Values)
            {
                compound.ClearResults();
            }
        }

        public void Dispose()
        {
            if (dataFile != null)
            {
                dataFile.Dispose();
                dataFile = null;
            }
        }
    }
}
