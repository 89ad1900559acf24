using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A method editing session of a command context: the method of the context's MethodDataSet
    /// edited against the data of the method's sample (the sample the method was imported from).
    /// One session at a time per context.
    /// </summary>
    public sealed class MethodSetupSession : IDisposable
    {
        private static readonly Dictionary<AppCommandContext, MethodSetupSession> sessions = new Dictionary<AppCommandContext, MethodSetupSession>();

        private readonly AppCommandContext context;
        private readonly bool silent;
        private readonly CompoundSetup compoundSetup;
        private readonly CalibrationSetup calibrationSetup;

        private MethodSetupSession(AppCommandContext context, bool silent)
        {
            this.context = context;
            this.silent = silent;
            this.compoundSetup = new CompoundSetup(context);
            this.calibrationSetup = new CalibrationSetup(context);
        }

        public static void StartMethodSetup(AppCommandContext context)
        {
            StartMethodSetup(context, false);
        }

        /// <summary>
        /// Starts a session; a silent one (opened by a command for its own work) leaves the
        /// context's method editing state as it is. A session already open is replaced.
        /// </summary>
        public static void StartMethodSetup(AppCommandContext context, bool silent)
        {
            lock (sessions)
            {
                MethodSetupSession old;
                if (sessions.TryGetValue(context, out old))
                {
                    old.Dispose();
                }
                sessions[context] = new MethodSetupSession(context, silent);
            }
            if (!silent)
            {
                context.EditingMethod = true;
            }
        }

        public static bool IsActive(AppCommandContext context)
        {
            lock (sessions)
            {
                return sessions.ContainsKey(context);
            }
        }

        /// <summary>The context's session, or null when none is active.</summary>
        public static MethodSetupSession GetInstance(AppCommandContext context)
        {
            lock (sessions)
            {
                MethodSetupSession session;
                sessions.TryGetValue(context, out session);
                return session;
            }
        }

        public CompoundSetup CompoundSetup
        {
            get { return compoundSetup; }
        }

        public CalibrationSetup CalibrationSetup
        {
            get { return calibrationSetup; }
        }

        public void EndMethodSetup()
        {
            EndMethodSetup(silent);
        }

        /// <summary>Ends the session; unless silent, method editing ends in the context.</summary>
        public void EndMethodSetup(bool silent)
        {
            lock (sessions)
            {
                MethodSetupSession session;
                if (sessions.TryGetValue(context, out session) && session == this)
                {
                    sessions.Remove(context);
                }
            }
            Dispose();
            if (!silent)
            {
                context.EditingMethod = false;
            }
        }

        /// <summary>
        /// A method can be applied when it defines compounds and each has a name, m/z and
        /// retention time.
        /// </summary>
        public void CheckMethodAndThrowOnErrors()
        {
            MethodState state = context.MethodDataSet.GetMethodState();
            if ((state & MethodState.CompoundsDefined) == MethodState.None
                || (state & MethodState.CompoundsComplete) == MethodState.None)
            {
                throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
            }
        }

        public void CombineCalibrationReplicates(short compoundId)
        {
            context.MethodDataSet.CombineCalibrationReplicates(compoundId);
        }

        /// <summary>
        /// A new method of the compounds the sample's acquisition method measures: one compound per
        /// acquired compound of each time segment (its first product ion, or its precursor for a
        /// single MS scan, as quantifier; further product ions as qualifiers), expected in the
        /// middle of its time segment. The sample becomes the method's sample.
        /// </summary>
        public void ImportMethodFromAcquisition(string sampleDirPath)
        {
            AcquisitionMethod acquisitionMethod = new AcquisitionMethod();
            using (AcquisitionMethodReader reader = new AcquisitionMethodReader(acquisitionMethod))
            {
                reader.ReadFromSample(sampleDirPath);
            }
            MethodDataSet method = context.MethodDataSet;
            method.ClearMethod();
            method.SetSampleAttributes(sampleDirPath);
            short compoundId = 0;
            foreach (ITimeSegment segment in acquisitionMethod.GetTimeSegments())
            {
                double rt = (segment.EndTime < double.MaxValue) ? (segment.StartTime + segment.EndTime) / 2.0 : segment.StartTime;
                foreach (IAcquisitionCompound compound in segment.GetCompounds())
                {
                    List<double> products = compound.ProductIonMZs;
                    double mz = (products.Count > 0) ? products[0] : compound.PrecursorIonMZ;
                    method.AddCompoundFromAcquisition(new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId),
                        segment, compound, mz, rt);
                    for (short q = 1; q < products.Count; q++)
                    {
                        method.AddQualifierFromAcquisition(new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, (short)(q - 1)),
                            compound, products[q], 0.0);
                    }
                    compoundId++;
                }
            }
            compoundSetup.Reset();
        }

        /// <summary>
        /// Takes the method of a batch file: of its method sample (see BatchDataSet.GetMethodSample).
        /// A batch not open in the context is opened read-only for this and closed again.
        /// </summary>
        public void ImportMethodFromBatchFile(string dataPath, string batchFileName)
        {
            BatchDataSet batchDataSet = context.BatchDataSet;
            short batchId = FindOpenBatch(dataPath, batchFileName);
            bool opened = batchId < 0;
            if (opened)
            {
                batchId = batchDataSet.OpenBatchTable(dataPath, batchFileName, true);
            }
            try
            {
                QuantitationDataSet.BatchRow methodSample = batchDataSet.GetMethodSample(batchId);
                if (methodSample == null)
                {
                    throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
                }
                context.MethodDataSet.ImportFromSample(batchId, methodSample.SampleID);
                ImportMethodFromBatchSample(batchDataSet, batchId, methodSample.SampleID);
            }
            finally
            {
                if (opened)
                {
                    batchDataSet.CloseBatchTable(batchId);
                }
            }
        }

        private short FindOpenBatch(string dataPath, string batchFileName)
        {
            string folder = NormalizedPath(dataPath);
            foreach (BatchFile batchFile in context.BatchFiles)
            {
                string batchFolder = NormalizedPath(batchFile.DataPath);
                if (string.Equals(batchFile.FileName, batchFileName, StringComparison.OrdinalIgnoreCase)
                    && (batchFolder == folder || batchFolder == NormalizedPath(Path.Combine(dataPath, BatchDataSet.QuantResultsDir))))
                {
                    return batchFile.ID;
                }
            }
            return -1;
        }

        private static string NormalizedPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
        }

        /// <summary>The method is about to be replaced from a file: the peaks found so far no longer apply.</summary>
        public void PrepareToImportMethodFromFile()
        {
            compoundSetup.Reset();
        }

        /// <summary>
        /// After the method was imported from a sample of a batch: that sample becomes the
        /// method's sample.
        /// </summary>
        public void ImportMethodFromBatchSample(BatchDataSet batchDataSet, short batchId, short sampleId)
        {
            QuantitationDataSet.BatchRow sampleRow = batchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
            if (sampleRow == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
            }
            context.MethodDataSet.SetSampleAttributes(sampleRow);
            QuantitationDataSet.BatchRow methodSample = context.MethodDataSet.SampleRow;
            if ((methodSample.IsDataPathNameNull() || !Path.IsPathRooted(methodSample.DataPathName)) && batchDataSet.BatchFiles.Contains(batchId))
            {
                string path = batchDataSet.BatchFiles[batchId].DataPath.TrimEnd('/', '\\');
                if (string.Equals(Path.GetFileName(path), BatchDataSet.QuantResultsDir, StringComparison.OrdinalIgnoreCase))
                {
                    path = Path.GetDirectoryName(path);
                }
                context.MethodDataSet.BeginChange();
                try
                {
                    methodSample.DataPathName = path;
                }
                finally
                {
                    context.MethodDataSet.EndChange();
                }
            }
            compoundSetup.Reset();
        }

        /// <summary>
        /// A new method from the peaks of the sample's total ion chromatogram: one compound per
        /// peak, at the peak's top, with the largest ion of the spectrum there as quantifier and
        /// the next three as qualifiers. Naming the compounds by a library search is not available
        /// in this build.
        /// </summary>
        public void CreateMethodFromScanData(string sampleDirPath, string libraryName)
        {
            if (libraryName != null)
            {
                throw new ApplicationCommandException("Library search is not available: " + libraryName);
            }
            MethodDataSet method = context.MethodDataSet;
            using (SampleDataFile dataFile = new SampleDataFile(sampleDirPath, context.NumberFormat))
            {
                IChromPeakList peaks = IntegratorFactory.GetIntegrator(Integrator.GetDefaultIntegratorType()).FindPeaks(dataFile.ReadTotalIonChromatogram());
                method.ClearMethod();
                method.SetSampleAttributes(sampleDirPath);
                method.BeginChange();
                try
                {
                    short compoundId = 0;
                    foreach (IPeak item in peaks)
                    {
                        IChromPeak peak = (IChromPeak)item;
                        ISpectrum spectrum = dataFile.ReadSpectrum(peak.CenterX);
                        List<KeyValuePair<double, double>> ions = new List<KeyValuePair<double, double>>();
                        for (int i = 0; i < spectrum.Count; i++)
                        {
                            double x, y;
                            spectrum.XYStore.GetPoint(i, out x, out y);
                            ions.Add(new KeyValuePair<double, double>(x, y));
                        }
                        ions.Sort(delegate(KeyValuePair<double, double> a, KeyValuePair<double, double> b) { return b.Value.CompareTo(a.Value); });
                        if (ions.Count == 0 || ions[0].Value <= 0.0)
                        {
                            continue;
                        }
                        QuantitationDataSet.TargetCompoundRow row = method.TargetCompound.NewTargetCompoundRow();
                        row.BatchID = MethodDataSet.BatchID;
                        row.SampleID = MethodDataSet.SampleID;
                        row.CompoundID = compoundId;
                        row.CompoundName = "RT " + peak.CenterX.ToString(context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime), System.Globalization.CultureInfo.InvariantCulture);
                        row.ISTDFlag = false;
                        row.MZ = ions[0].Key;
                        row.RetentionTime = peak.CenterX;
                        MethodDataSet.InitTargetCompoundRow(row);
                        row.ScanType = ScanType.Ms1Scan.ToString();
                        row.SelectedMZ = row.MZ;
                        method.TargetCompound.AddTargetCompoundRow(row);
                        for (short q = 1; q < ions.Count && q <= 3 && ions[q].Value > 0.0; q++)
                        {
                            QuantitationDataSet.TargetQualifierRow qualifier = method.TargetQualifier.NewTargetQualifierRow();
                            qualifier.BatchID = MethodDataSet.BatchID;
                            qualifier.SampleID = MethodDataSet.SampleID;
                            qualifier.CompoundID = compoundId;
                            qualifier.QualifierID = (short)(q - 1);
                            qualifier.MZ = ions[q].Key;
                            qualifier.RelativeResponse = 100.0 * ions[q].Value / ions[0].Value;
                            qualifier.AreaSum = false;
                            method.TargetQualifier.AddTargetQualifierRow(qualifier);
                            MethodDataSet.InitTargetQualifierRow(qualifier);
                        }
                        compoundId++;
                    }
                }
                finally
                {
                    method.EndChange();
                }
            }
            compoundSetup.Reset();
        }

        public void Dispose()
        {
            compoundSetup.Reset();
        }
    }
}
