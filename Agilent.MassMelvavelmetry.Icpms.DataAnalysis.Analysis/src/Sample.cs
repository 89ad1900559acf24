/*
 * Models one sample of a batch on top of its QuantitationDataSet rows. It builds Compound objects
 * from the sample's target-compound rows, reads per-mass counts from the sample's data file into
 * peak rows, and drives integration, correction, calibration and quantitation over those
 * compounds. Most public entry points trace, call an internal Impl method and wrap any failure in
 * ApplicationCommandException. The Impl methods mark the sample Dirty, call the scripting hooks,
 * loop over compounds, and in a finally block stamp DADateTime, rebuild the quantitation message
 * and close the data file. Isotope-ratio results come from FillIsoStdCount, which averages the
 * latest IsoStd sample's counts, then computes MBCC factors and the per-replicate ratios with
 * their RSD.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis {
    using SampleTypeEnum = SampleType;

    /// <summary>
    /// Represents a single injection of a liquid sample onto the mass melvavelmeter.
    /// </summary>
    /// <seealso cref="Batch"/>
    public class Sample : BatchAnalysisBase, IScriptableSample {

        /// <summary>
        /// Trace categories for the entry and exit messages written by SubtractFqBlk and
        /// InvalidateQuantitatedCompounds.
        /// </summary>
        private const string CatEnter = "[Enter]Sample";
        private const string CatFinish = "[Finish]Sample";
        /// <summary>
        /// Sentinel meaning "none". CalibrationID returns it when the row has no calibration ID,
        /// and the FQBlk lookups return it when no blank qualifies. Callers test the result with
        /// "&lt; 0" or "&gt;= 0".
        /// </summary>
        private const short NotIdentified = -1;
        /// <summary>
        /// Bounds for ReadCpsFromDatafile. Each repetition tries tune steps 1 to 6, and at most 100
        /// repetitions are read.
        /// </summary>
        private const int MaxTuneStep = 6;
        private const int MaxRepetition = 100;
        private const int QBlkNotFound = -1;
        /// <summary>
        /// A denominator row whose MZ equals this value is routed to CalculateIRForTotal instead of
        /// the per-mass ratio. CalculateMBCC gives such a row a null MBCC.
        /// </summary>
        private const double IR_DENOMINATOR_TOTAL = -1.0;
        /// <summary>
        /// Both offsets are subtracted from each spectrum x value before flooring, so together they
        /// add 0.495. For example, x = 55.6 becomes 56.095 and lands in bin 56, while x = 55.4
        /// becomes 55.895 and lands in bin 55. Every x in [54.505, 55.505) ends up in bin 55.
        /// </summary>
        private const float MzBeginOffset = -0.45f;
        private const float MzHalfStepOffset = -0.045f;
        #region private member valuable definition
        IcpIstdCalc m_istdcalc;
        internal IcpIstdCalc IstdCalc {
            get { return m_istdcalc; }
            set { m_istdcalc = value; }
        }
        /// <summary>
        /// Must be assigned through IcpCorr before Correct runs. Correct calls its restore,
        /// interference-equation and background-correction methods for each listed sample.
        /// </summary>
        IcpCorrection m_correction;
        internal IcpCorrection IcpCorr {
            get { return m_correction; }
            set { m_correction = value; }
        }
        /// <summary>
        /// Must be assigned through IcpQuant before IcpQuantitate runs. IcpQuantitate asks it to
        /// prepare the sample and to name the latest FQBlk.
        /// </summary>
        IcpQuantEngine m_icpQuantEngine;
        internal IcpQuantEngine IcpQuant {
            get { return m_icpQuantEngine; }
            set { m_icpQuantEngine = value; }
        }
        /// <summary>
        /// Copied from the row's SampleType inside the compound-creation loop. A sample with no
        /// target-compound rows never assigns it, so it stays null.
        /// </summary>
        private string sampleType;
        /// <summary>
        /// Blank samples supplied by UpdateFqBlkSample. SubtractFqBlk and both FQBlk search methods
        /// look only in this array.
        /// </summary>
        Sample[] m_fqSamples;

        private Batch batch;
        private QuantitationDataSet.BatchRow sampleRow;
        /// <summary>
        /// compounds holds every compound keyed by CompoundID. istdCompounds holds the ISTD subset
        /// under the same keys, and targetCompounds holds the rest in row order. CreateCompounds
        /// fills all three once.
        /// </summary>
        private SortedList<short, Compound> compounds;
        private SortedList<short, Compound> istdCompounds;
        private List<Compound> targetCompounds;
        private IIcpDataAccess dataAccess;
        private QuantitationEngine quantitationEngine;
        /// <summary>
        /// Calibration samples grouped by level name. It stays null until
        /// InitCalibrationSampleTable runs.
        /// </summary>
        private Dictionary<string, List<CalibrationSample>> calibrationSamples;
        private string sampleTraceString;
        /// <summary>
        /// Reused buffer for UpdateQuantitationMessage, which clears it on every call.
        /// </summary>
        private List<string> compoundQuantMessages;
        /// <summary>
        /// sSampleScript is resolved once in the static constructor. scriptableSample is the
        /// per-instance target of the six scripting hooks.
        /// </summary>
        private static IScriptableSample sSampleScript;
        private IScriptableSample scriptableSample;

        /// <summary>
        /// Gets the sample type of this sample.
        /// </summary>
        public string SampleType {
            get { return sampleType; }
        }

        internal string LevelName {
            get { return SampleRow.LevelName; }
        }

        #endregion private member valuable definition
        private const string CatBase = "Sample";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private static ElementData[] m_elmentDataList;
        private static Dictionary<string, int> m_symbolAtomicDict;

        /// <summary>
        /// Looks up an IScriptableSample component once for all instances. When the lookup yields
        /// null, each instance falls back to itself. Its own hook methods have empty bodies, so the
        /// notifications then do nothing.
        /// </summary>
        static Sample() {
            sSampleScript = (IScriptableSample)ComponentManager.GetInterface(typeof(IScriptableSample));
        }

        /// <summary>
        /// Both public constructors chain here, so the hook target is set before CreateCompounds
        /// wires compound events.
        /// </summary>
        private Sample() {
            this.scriptableSample = sSampleScript != null ? sSampleScript : this;
        }

        /// <summary>
        /// Create a new instance of the Sample class with the specified parameters.
        /// </summary>
        /// <param name="batch">
        /// The Batch object that owns this Sample.
        /// </param>
        /// <param name="sampleRow">
        /// The data set row that describes this Sample.
        /// </param>
        internal Sample(Batch batch, QuantitationDataSet.BatchRow sampleRow)
            : this() {
            this.batch = batch;
            this.sampleRow = sampleRow;
            // The message list is created before CreateCompounds. Compound events hooked there
            // call UpdateQuantitationMessage, which clears this list.
            this.compoundQuantMessages = new List<string>();

            CreateCompounds();

            TraceInfoMessage("Created");
        }

        /// <summary>
        /// Create a new instance of the Sample class with the specified parameters.
        /// </summary>
        /// <param name="batch">
        /// The Batch object that owns this Sample.
        /// </param>
        /// <param name="sampleId">
        /// The sample ID of the sample.
        /// </param>
        public Sample(Batch batch, short sampleId)
            : this() {
            this.batch = batch;
            // FindSampleRow throws ApplicationCommandException when the batch has no row with this
            // ID, so no Sample is built for an unknown ID.
            this.sampleRow = FindSampleRow(batch.DataSet, batch, sampleId);
            this.compoundQuantMessages = new List<string>();
            CreateCompounds();
        }
        
        /// <summary>
        /// Releases the unmanaged resources used by the Sample object and optionally releases
        /// the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only
        /// unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            // Only on explicit disposal: the open data file is closed first, then every compound,
            // ISTDs included, is disposed.
            if (disposing) {
                // dispose all compounds
                if (this.dataAccess != null) {
                    (this.dataAccess as IIcpBaseDataAccess).CloseSampleData();
                    this.dataAccess = null;
                }

                foreach (Compound compound in this.compounds.Values) {
                    compound.Dispose();
                }

            }
            base.Dispose(disposing);
        }
        #region Copy Existing Sample Methods

        #region Icp Processing Methods
        /// <summary>
        /// Integrates the compounds of this sample that are used for quantitation.
        /// </summary>
        public void IcpIntegrate() {
            // Any failure from IcpIntegrateImpl is traced and rethrown as
            // ApplicationCommandException with the integration-failed message, keeping the
            // original as the inner exception.
            try {
                TraceInfoMessage("Sample integration requested");
                TraceInfoMessage("Integrate");
                IcpIntegrateImpl();
            } catch (Exception e) {
                TraceException("Failed to integrate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleIntegrationFailed, e);
            }
        }

        /// <summary>
        /// Integrates only compounds whose FQUsedFlag is present and true. Unlike IntegrateImpl, a
        /// failing compound is traced and rethrown, so later compounds are not integrated. The
        /// finally block still updates the calibration method, DADateTime and quantitation message,
        /// and closes the data file.
        /// </summary>
        internal void IcpIntegrateImpl() {
            try {
                TraceInfoMessage("IntegrateImpl");
                OnSampleIntegrationStarting_(sampleRow);
                // State becomes Dirty before any work, and nothing in this method sets it back. An
                // integration that fails part-way therefore leaves the sample Dirty.
                State = ProcessingState.Dirty;
                QuantitationDataSet.TargetCompoundRow compoundRow;
                foreach (Compound compound in this.Compounds.Values) {
                    compoundRow = compound.CompoundRow;
                    if (!compoundRow.IsFQUsedFlagNull() && compoundRow.FQUsedFlag) {
                        try {
                            compound.IcpIntegrateImpl();
                        } catch (Exception e) {
                            if (compound.CompoundRow.IsCompoundNameNull()) {
                                TraceException("Failed to integrate compound ", e);
                            } else {
                                TraceException("Failed to integrate compound " + compound.CompoundRow.CompoundName, e);
                            }
                            throw;
                        }
                    }
                }
                TraceInfoMessage("Finished integrating");
                OnSampleIntegrated_(sampleRow);
            } finally {
                UpdateCalibrationMethod();
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Same flow for a single compound: only the compound with the given ID is integrated, and
        /// its FQUsedFlag is not checked. An ID that matches no compound integrates nothing but
        /// still raises both hooks and runs the finally updates. Unlike the whole-sample overload,
        /// this one does not call UpdateCalibrationMethod.
        /// </summary>
        internal void IcpIntegrateImpl(short compoundID) {
            try {
                TraceInfoMessage("IntegrateImpl");
                OnSampleIntegrationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                foreach (Compound compound in this.Compounds.Values) {
                    if (compound.CompoundID == compoundID) {
                        try {
                            compound.IcpIntegrateImpl();
                        } catch (Exception e) {
                            if (compound.CompoundRow.IsCompoundNameNull()) {
                                TraceException("Failed to integrate compound ", e);
                            } else {
                                TraceException("Failed to integrate compound " + compound.CompoundRow.CompoundName, e);
                            }
                            throw;
                        }
                    }
                }
                TraceInfoMessage("Finished integrating");
                OnSampleIntegrated_(sampleRow);
            } finally {
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Reads the CPS values of this sample from its data file.
        /// </summary>
        public void GetCps() {
            // Reuses the integration-failed message for CPS read failures.
            try {
                TraceInfoMessage("Sample get CPS requested");
                TraceInfoMessage("Get CPS");
                GetCpsImpl();
            } catch (Exception e) {
                TraceException("Failed to get CPS", e);
                throw new ApplicationCommandException(Resources.Msg_SampleIntegrationFailed, e);
            }
        }

        /// <summary>
        /// Fills peak and compound CPS values straight from the data file through
        /// ReadCpsFromDatafile. The DataAccess property opens the file on first use, and the
        /// finally block closes it again.
        /// </summary>
        internal void GetCpsImpl() {
            try {
                TraceInfoMessage("GetCpsImpl");
                OnSampleIntegrationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                ReadCpsFromDatafile(this.Batch.DataSet, sampleRow, DataAccess);
                TraceInfoMessage("Finished  to get CPS");
                OnSampleIntegrated_(sampleRow);
            } finally {
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Corrects the dependent samples and fills the calibration tables.
        /// </summary>
        /// <param name="specificOrder">true to use the specific process order</param>
        public void IcpCalibrate(bool specificOrder) {
            // Average mode is read once and used for both the correction and the calibration-table
            // fill.
            bool average = batch.IsAverageMode();
            try {
                TraceInfoMessage("Calibrate");
                // PrepFillCalibTable runs before the dependent sample list is read. The list
                // obtained through Clone gets this sample's ID appended when absent, so this
                // sample is always corrected together with its dependents.
                batch.IcpQuant.Calib.PrepFillCalibTable(SampleID, average, specificOrder);
                List<short> correctedSampleIDs = (List<short>)batch.IcpQuant.Calib.DependentSampleList.Clone();
                if (!correctedSampleIDs.Contains(SampleID)) {
                    correctedSampleIDs.Add(SampleID);
                }
                // All listed samples are corrected before IcpCalibrateImpl fills the tables.
                // Changes are accepted only after both steps succeed.
                Correct(correctedSampleIDs, average);
                IcpCalibrateImpl(average, batch.IcpQuant.Calib);
                AcceptChanges();
            } catch (Exception e) {
                // On any failure the calibration tool's backup data is restored before the
                // exception is wrapped.
                if (batch.IcpQuant.Calib != null) {
                    batch.IcpQuant.Calib.RestoreBackupData();
                }
                TraceException("Failed to calibrate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleCalibrationFailed, e);
            }
        }

        /// <summary>
        /// Fills the calibration tables for all samples through the given tool. A failure of that
        /// fill is only traced, not rethrown. Either way the calibration method and DADateTime are
        /// updated and every target compound is invalidated.
        /// </summary>
        internal void IcpCalibrateImpl(bool average, IcpCalibTools calibTools) {
            try {
                TraceInfoMessage("CalibrateImpl: average = " + average);
                OnSampleCalibrationStarting_(sampleRow, average);
                State = ProcessingState.Dirty;
                try {
                    try {
                        calibTools.FillCalibTableForAllSamples(average);
                    } catch (Exception e) {
                        TraceException("Failed to calibrate sample ID = " + SampleID, e);
                    }
                } finally {
                    UpdateCalibrationMethod();
                    UpdateDADateTime();
                    foreach (Compound compound in targetCompounds) {
                        compound.Invalidate();
                    }
                }
                // The flag ends true only for a calibration-category sample in Average mode that
                // is the last of its run. That is, no row has a later AcqDateTime, or the row
                // acquired next is not a calibration-category sample. With calibration samples at
                // T1 and T2 followed by an analyte at T3, only the T2 sample gets the flag.
                sampleRow.ExecuteAnalysisFlag = false;
                if (IcpBatchUtilities.IsCalibCaregorySample(sampleRow.SampleType, this.Batch.BatchQCDataSetWrapper)
                    && sampleRow.CalibrationMethod == CalibrationMethod.Average.ToString()) {
                    // Keeps rows with a later AcqDateTime, sorted ascending, so laterRows[0] is
                    // the row acquired next.
                    string filter = string.Format("AcqDateTime>'{0}'", sampleRow.AcqDateTime.ToString());
                    QuantitationDataSet.BatchRow[] laterRows
                        = (QuantitationDataSet.BatchRow[])batch.DataSet.Batch.Select(filter, "AcqDateTime ASC");
                    if (laterRows.Length == 0) {
                        sampleRow.ExecuteAnalysisFlag = true;
                    } else if (!IcpBatchUtilities.IsCalibCaregorySample(laterRows[0].SampleType, this.Batch.BatchQCDataSetWrapper)) {
                        sampleRow.ExecuteAnalysisFlag = true;
                    }
                }
                TraceInfoMessage("Finished calibrating");
                OnSampleCalibrated_(sampleRow, average);
            } finally {
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Quantitates this sample after its latest FQBlk.
        /// </summary>
        public void IcpQuantitate() {
            // In average mode the batch recalculates every FQBlk. Otherwise only the latest FQBlk
            // named by the engine is quantitated, and only when its ID is non-negative. Either way
            // the blank is processed before this sample.
            short fqBlkId;
            bool average = false;
            short recalcCount = 0;
            average = batch.IsAverageMode();
            try {
                TraceInfoMessage("Sample quantitation requested");
                TraceInfoMessage("Quantitate");
                m_icpQuantEngine.PrepQuantitateSample(SampleID, average);
                if (average) {
                    batch.RecalcAllFqBlk(false, ref recalcCount, average);
                } else {
                    fqBlkId = m_icpQuantEngine.GetLatestFQBlk(SampleID);
                    if (fqBlkId >= 0) {
                        batch.GetSample(fqBlkId).IcpQuantitateImpl(average);
                    }
                }
                IcpQuantitateImpl(average);
                AcceptChanges();
            } catch (Exception e) {
                TraceException("Failed to quantitate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleQuantitationFailed, e);
            }
        }

        /// <summary>
        /// ISTD compounds are filled first and target compounds quantitated second. A failure on
        /// one compound is traced and swallowed, so the remaining compounds still run.
        /// </summary>
        internal void IcpQuantitateImpl(bool average) {
            try {
                TraceInfoMessage("QuantitateImpl");
                OnSampleQuantitationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                // Each run replaces any cached QuantitationEngine with a fresh one.
                CreateNewQuantEngine();
                foreach (Compound istd in istdCompounds.Values) {
                    try {
                        istd.FillIstdCompound(average);
                    } catch (Exception e) {
                        TraceCompoundName(istd.CompoundRow, e);
                    }
                }
                foreach (Compound target in targetCompounds) {
                    try {
                        target.IcpQuantitateCompound(average);
                    } catch (Exception e) {
                        TraceCompoundName(target.CompoundRow, e);
                    }
                }
                TraceInfoMessage("Finished quantitating");
                OnSampleQuantitated_(sampleRow);
            } finally {
                UpdateCalibrationMethod();
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
                // Runs after UpdateQuantitationMessage because the state is derived from it:
                // Processed when no compound left a message, Error otherwise.
                State = SampleRow.IsQuantitationMessageNull() ? ProcessingState.Processed : ProcessingState.Error;
            }
        }

        /// <summary>
        /// Per-compound variant. Each compound sits in only one of the two lists, so at most one of
        /// the two loops does work for a given ID. This overload does not call
        /// UpdateCalibrationMethod.
        /// </summary>
        internal void IcpQuantitateImpl(bool average, short compoundID) {
            try {
                TraceInfoMessage("QuantitateImpl");
                OnSampleQuantitationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                CreateNewQuantEngine();
                foreach (Compound istd in istdCompounds.Values) {
                    if (istd.CompoundID == compoundID) {
                        try {
                            istd.FillIstdCompound(average);
                        } catch (Exception e) {
                            TraceCompoundName(istd.CompoundRow, e);
                        }
                    }
                }
                foreach (Compound target in targetCompounds) {
                    if (target.CompoundID == compoundID) {
                        try {
                            target.IcpQuantitateCompound(average);
                        } catch (Exception e) {
                            TraceCompoundName(target.CompoundRow, e);
                        }
                    }
                }
                TraceInfoMessage("Finished quantitating");
                OnSampleQuantitated_(sampleRow);
            } finally {
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
                State = SampleRow.IsQuantitationMessageNull() ? ProcessingState.Processed : ProcessingState.Error;
            }
        }
        #endregion

        #region ApplicabilitySampleQuantTable Correction
        /// <summary>
        /// Correct Count data and make List of SampleID need recalculation.
        /// </summary>
        /// <param name="CorrectedSampleIDs">CorrectedSampleIDs</param>
        /// <param name="average">average = True / sample = False</param>
        public void Correct(List<short> CorrectedSampleIDs, bool average) {
            // Works in two passes. The first calls RestoreBackupData and clears ResponseRatio on
            // the peaks of every listed sample before any correction starts. The second goes
            // through the samples in list order, applying interference correction when the row
            // names an equation file, then background correction.
            short sampleId;
            bool first,first_back = false;
            //get data from design7 cubedata
            String cubeFile = null;
            IcpGenIst mIcpGenIst = new IcpGenIst();
            foreach (short item in CorrectedSampleIDs) {
                sampleId = item;
                m_correction.RestoreBackupData(sampleId);
                QuantitationDataSet.PeakRow[] peakRs = (QuantitationDataSet.PeakRow[])
                    this.batch.DataSet.Peak.Select(string.Format("BatchID={0} AND SampleID={1}", this.Batch.BatchID, sampleId));
                foreach (QuantitationDataSet.PeakRow row in peakRs) {
                    row.SetResponseRatioNull();
                }
            }
            // first records that an interference equation has been loaded. It is read from the
            // first sample whose equation loads and reused for the rest. first_back makes only the
            // first sample pass true as the second argument of DoBackgroundCorrection.
            first = false;
            first_back = false;
            foreach (short item in CorrectedSampleIDs) {
                sampleId = item;
                QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])
                    this.batch.DataSet.Batch.Select(string.Format("BatchID={0} AND SampleID={1}", this.Batch.BatchID, sampleId));
                // Indexing batchRows[0] needs a batch row for every listed ID. Interference
                // correction runs only when InterferenceCorFileName is non-null and non-empty.
                if (!batchRows[0].IsInterferenceCorFileNameNull() && batchRows[0].InterferenceCorFileName.Length > 0) {
                    try {
                        if (!first) {
                           
                            // For Custom the equation file is correct.icp in the sample's data
                            // folder, found two directories above the batch file. If it is
                            // missing, first stays false and the next sample tries again.
                            if (batchRows[0].InterferenceCorFileName == InterferenceCorrection.Custom.ToString()) {
                                cubeFile = this.Batch.DataSet.BatchFiles[this.Batch.BatchID].BatchFilePath;
                                cubeFile = Path.GetDirectoryName(Path.GetDirectoryName(cubeFile));
                                cubeFile = Path.Combine(cubeFile, batchRows[0].DataFileName);
                                cubeFile = Path.Combine(cubeFile, "correct.icp");
                                if (File.Exists(cubeFile)) {
                                    this.m_correction.ReadInterferenceEquation(cubeFile);
                                    first = true;
                                }

                            } else {
                                m_correction.ReadInterferenceEquation(batchRows[0].InterferenceCorFileName);
                                first = true;
                            }
                        }
                        // On an interference failure, that sample's backup is restored and the
                        // error is rethrown with the equation message. This stops processing of
                        // the remaining samples.
                        m_correction.DoInterfelenceCorrection(sampleId);
                    } catch (Exception e) {
                        m_correction.RestoreBackupData(sampleId);
                        throw new ApplicationCommandException(
                            string.Format(Resources.Msg_InterferenceCorFail, e.Message), e);
                    }
                }
                // Background correction runs for every listed sample, whether or not it had
                // interference correction. A failure restores that sample's backup and stops the
                // loop.
                try {
                    if (!first_back) {
                        m_correction.DoBackgroundCorrection(sampleId, true, batchRows[0].BkgndSubtractionMode, average);
                        first_back = true;
                    } else {
                        m_correction.DoBackgroundCorrection(sampleId, false, batchRows[0].BkgndSubtractionMode, average);
                    }
                } catch (Exception e) {
                    m_correction.RestoreBackupData(sampleId);
                    throw new ApplicationCommandException(
                        string.Format(Resources.Msg_BackgroundCorFail, e.Message));
                }
            }
        }
        #endregion

        #region IcpIs Integration Methods
        /// <summary>
        /// Creates all compounds for this sample.
        /// </summary>
        private void CreateCompounds() {
            QuantitationDataSet.TargetCompoundRow[] compoundRows = this.sampleRow.GetTargetCompoundRows();
            this.compounds = new SortedList<short, Compound>(compoundRows.Length);
            this.targetCompounds = new List<Compound>(compoundRows.Length);
            this.istdCompounds = new SortedList<short, Compound>(compoundRows.Length);

            // create compounds
            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows) {
                short compoundID = compoundRow.CompoundID;
                // A repeated CompoundID keeps the compound built from its first row, and later
                // rows with that ID are skipped.
                if (!this.compounds.ContainsKey(compoundID)) {
                    Compound compound = new Compound(this, compoundRow);
                    this.compounds.Add(compoundID, compound);

                    // Each new compound goes into exactly one of istdCompounds or targetCompounds,
                    // decided by its IsISTD flag.
                    if (compound.IsISTD) {
                        this.istdCompounds.Add(compoundID, compound);
                    } else {
                        this.targetCompounds.Add(compound);
                    }

                    // Both events lead to UpdateOnCompoundQuantitationChange. A quantitation
                    // change or integration of any compound therefore rebuilds the sample's
                    // quantitation message.
                    compound.QuantitationChanged
                        += new CompoundQuantitationEventHandler(UpdateOnCompoundQuantitationChange);
                    compound.CompoundIntegrated
                        += new CompoundQuantitationEventHandler(UpdateOnCompoundQuantitationChange);
                }

                sampleType = sampleRow.SampleType;
            }

            // trim excess capacity
            this.compounds.TrimExcess();
            this.targetCompounds.TrimExcess();
            this.istdCompounds.TrimExcess();

            // set ISTD on compounds or trace messages
            foreach (Compound target in targetCompounds) {
                QuantitationDataSet.TargetCompoundRow compoundRow = target.CompoundRow;
                // Links are made only after all compounds exist, so a target can refer to an ISTD
                // whose row comes later. A target needing an ISTD ID absent from this sample stops
                // construction with ApplicationCommandException. A null ISTD ID sets the link to
                // null.
                if (Compound.HasISTD(compoundRow)) {
                    if (!compoundRow.IsISTDCompoundIDNull()) {
                        if (this.istdCompounds.ContainsKey(compoundRow.ISTDCompoundID)) {
                            target.SetISTD(istdCompounds[compoundRow.ISTDCompoundID]);
                        } else {
                            string message
                                = string.Format(Resources.Msg_ISTDNotFound,
                                    target.TraceString, compoundRow.ISTDCompoundID);
                            Trace.WriteLineIf(ts.TraceError, message, CatError);
                            throw new ApplicationCommandException(message);
                        }
                    } else {
                        target.SetISTD(null);
                    }
                }
            }

            // initialize dependent lists for all internal std compounds
            foreach (Compound istd in istdCompounds.Values) {
                // Runs only after every target has been linked to its ISTD.
                istd.InitDependentList();
            }
        }
        
        /// <summary>
        /// For each repetition and tune step, reads one spectrum and groups consecutive points into
        /// integer mass bins. Each bin becomes a peak row on the first matching compound that is
        /// not IR-used. Those peaks are then averaged per compound into AverageRawCountOrCPS, CPSSD
        /// and SQCPS, and the results are copied into the IR tables.
        /// </summary>
        internal void ReadCpsFromDatafile(BatchDataSet batchDataSet, QuantitationDataSet.BatchRow sampleRow, IIcpDataAccess dataAccess) {
            string batchId, sampleId, filter;
            batchId = sampleRow.BatchID.ToString();
            sampleId = sampleRow.SampleID.ToString();
            filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);

            QuantitationDataSet.PeakRow[] PeakDataRows = (QuantitationDataSet.PeakRow[])batchDataSet.Peak.Select(filter);
            bool error;
            int mzTotalCount, cur, tuneStep, repetion;
            ISpectrum spectrum = null;

            ArrayList[] trackList = new ArrayList[MaxTuneStep];
            for (int i = 0; i < MaxTuneStep; i++) {
                trackList[i] = new ArrayList();
            }

            // A repetition in which every tune step fails to read ends the loop, so reading stops
            // at the first repetition with no data. A single failed tune step inside a repetition
            // that has other data is just skipped.
            for (repetion = 1; repetion <= MaxRepetition; repetion++) {
                error = true;
                for (tuneStep = 1; tuneStep <= MaxTuneStep; tuneStep++) {
                    bool readFailed = false;
                    try {
                        // Read errors are traced and not rethrown.
                        spectrum = dataAccess.GetSpectrum(tuneStep, repetion);
                        
                    }
                    catch (Exception e) {
                        readFailed = true;
                        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, e.Message);
                    }
                    if (readFailed) {
                        continue;
                    }
                    error = false;
                    cur = 0;
                    double sum = 0.0;
                    int count = 0;
                    double max = 0;
                    // Points are scanned in order. A bin closes at the last point or when the next
                    // point floors to a different mass, so the bins assume x values arrive in
                    // ascending order.
                    for (mzTotalCount = 0; mzTotalCount <= spectrum.Count - 1; mzTotalCount++) {
                        var z = spectrum.XYStore.GetX(mzTotalCount) - MzBeginOffset - MzHalfStepOffset;
                        var mz = (int)Math.Floor(z);
                        // max takes the y of a point whose x lies exactly on the integer bin
                        // value.
                        if (mz == spectrum.XYStore.GetX(mzTotalCount)) {
                            max = spectrum.XYStore.GetY(mzTotalCount);
                        }
                        bool toCalc = false;
                        if (mzTotalCount == spectrum.Count - 1) // according counts
                            {
                                toCalc = true;
                            } else {
                                // The next point is shifted by the same 0.495, so both points are
                                // binned identically.
                                var nextMZ = (int)Math.Floor(spectrum.XYStore.GetX(mzTotalCount + 1) - MzBeginOffset - MzHalfStepOffset);
                                if (mz != nextMZ) { toCalc = true; }
                            }
                        if (toCalc) {
                            string filter2;
                            filter2 = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}",
                                sampleRow.BatchID, sampleRow.SampleID, mz, tuneStep);
                            QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[])
                                batchDataSet.TargetCompound.Select(filter2);

                            // find unfilled compound
                            QuantitationDataSet.TargetCompoundRow compoundRow = null;
                            // Among compounds at this mass and tune step, the first whose
                            // IRUsedFlag is null or false receives the data. When every candidate
                            // is IR-used, the bin's points are dropped.
                            foreach (QuantitationDataSet.TargetCompoundRow candidateRow in compoundRows) {
                                if (candidateRow.IsIRUsedFlagNull() || candidateRow.IRUsedFlag == false) {
                                    compoundRow = candidateRow;
                                    break;
                                }
                            }
                            if (compoundRow != null) // found compound
                            {
                                // PeakID is the repetition minus one, so repetitions 1..n map to
                                // PeakIDs 0..n-1. An existing peak row with that ID is updated
                                // instead of a new one being added.
                                string filter3 = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND PeakID={3}",
                                    compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, (short)(repetion - 1));
                                QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])batchDataSet.Peak.Select(filter3);

                                QuantitationDataSet.PeakRow quantitationPeak;
                                bool isNewPeak;

                                if (peakRows.Length > 0) {
                                    quantitationPeak = peakRows[0];
                                    isNewPeak = false;
                                }
                                else {
                                    quantitationPeak = batchDataSet.Peak.NewPeakRow();
                                    isNewPeak = true;
                                }
                                // The closing point is added here, so sum and count cover every
                                // point in the bin. For example, three points with y 30, 40 and 50
                                // at AccumulationTime 0.1 give IntegrationTime 0.3 and CPS = 120 /
                                // 0.3 = 400.
                                sum += spectrum.XYStore.GetY(mzTotalCount);
                                count++;

                               
                                if (isNewPeak) {
                                    quantitationPeak.BatchID = sampleRow.BatchID;
                                    quantitationPeak.SampleID = sampleRow.SampleID;
                                    quantitationPeak.CompoundID = compoundRow.CompoundID;
                                    quantitationPeak.PeakID = (short)(repetion - 1);
                                    quantitationPeak.Reject = false;
                                }
                                // cur counts closed bins, so the n-th closed bin reads the n-th
                                // PeakList entry. It also advances for bins no compound took,
                                // keeping bins and PeakList entries in step.
                                IIcpMsPeak peak = (IIcpMsPeak)spectrum.PeakList[cur];
                                if (peak.IonDetectorMode == IonDetectorMode.AnalogMode) {
                                    quantitationPeak.DetectorMode = DetectorMode.Analog.ToString();
                                }
                                else if (peak.IonDetectorMode == IonDetectorMode.PulseCountingMode) {
                                    quantitationPeak.DetectorMode = DetectorMode.Tdc.ToString();
                                }
                                else {
                                    quantitationPeak.DetectorMode = DetectorMode.Unknown.ToString();
                                }

                                // IntegrationTime is AccumulationTime times the number of points
                                // in the bin. SQIntegrationTime keeps the single-point time.
                                compoundRow.IntegrationTime = peak.AccumulationTime * count;
                                compoundRow.SQIntegrationTime = peak.AccumulationTime;

                                quantitationPeak.CPS = sum / (compoundRow.IntegrationTime);
                                // IntegrationTime divided by count equals AccumulationTime, so
                                // Height is max over one point's time. For example, max 60 at 0.1
                                // gives 600.
                                quantitationPeak.Height = max / (compoundRow.IntegrationTime / count);
                                quantitationPeak.RawCountOrCPS = sum / compoundRow.IntegrationTime;

                                if (isNewPeak) {
                                    // put new target compound peak into dataset
                                    batchDataSet.Peak.AddPeakRow(quantitationPeak);
                                }

                                // add to track list
                                if (!trackList[tuneStep - 1].Contains(mz)) {
                                    trackList[tuneStep - 1].Add(mz);
                                }
                            }
                            // sum and count are reset for the next bin whether or not a compound
                            // took this one.
                            cur++;
                            sum = 0.0;
                            count = 0;
                        }
                        else {
                            sum += spectrum.XYStore.GetY(mzTotalCount);
                            count++;
                        }
                    }
                }
                if (error) {
                    repetion--;
                    break;
                }
            }
            if (repetion > MaxRepetition) {
                repetion--;
            }

            double totalCPS;
            double totalSquareCPS;
            double totalAnalogHeight;

            // Computes statistics over the non-rejected peaks of each non-IR compound. CPS values
            // are rounded to two decimals before summing. CPSSD is the sample standard deviation
            // from sums: CPS 10, 12 and 14 give total 36 and squares 440, then (440 − 36·36/3) / 2
            // = 4, so CPSSD = 2.
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in sampleRow.GetTargetCompoundRows()) {
                if (targetCompoundRow.IsIRUsedFlagNull() || targetCompoundRow.IRUsedFlag == false) {
                    //get data
                    totalCPS = 0;
                    totalSquareCPS = 0;
                    totalAnalogHeight = 0;
                    // repetion is reused here as the count of non-rejected peaks.
                    repetion = 0;

                    foreach (QuantitationDataSet.PeakRow peakRow in targetCompoundRow.GetPeakRowsByFK_TargetCompound_Peak()) {
                        if (!peakRow.Reject) {
                            totalCPS += Math.Round(peakRow.CPS, 2);
                            totalSquareCPS += Math.Round(peakRow.CPS, 2) * Math.Round(peakRow.CPS, 2);
                            totalAnalogHeight += (peakRow.Height);
                            ++repetion;
                            // Each Height is cleared once it has been added into the SQCPS total.
                            peakRow.SetHeightNull();
                        }
                    }
                    // integration time already got out when write peak information
                    //calculate CPS/ ResponseRatio / RSD
                    if (repetion > 0) {
                        targetCompoundRow.AverageRawCountOrCPS = totalCPS / repetion;
                        targetCompoundRow.AverageTargetResponse = targetCompoundRow.AverageRawCountOrCPS;
                        if (repetion > 1) {
                            // With a single peak, CPSSD is set to 0 instead of being computed.
                            targetCompoundRow.CPSSD = Math.Sqrt((totalSquareCPS - totalCPS * totalCPS / repetion) / (repetion - 1.0));

                        }
                        else {
                            targetCompoundRow.CPSSD = 0;
                        }

                        targetCompoundRow.SQCPS = totalAnalogHeight / repetion;
                    }
                    else {
                        // With no non-rejected peaks, the average and SQCPS are set null.
                        targetCompoundRow.SetAverageRawCountOrCPSNull();
                        targetCompoundRow.SetSQCPSNull();

                    }
                }
            }
            // Rebuilds the IR replicate table for this sample, then copies CPS into the IR
            // compound rows.
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CreateIRReplicateTable(batchDataSet, sampleRow);
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CopyCPSToIRCompounRows(batchDataSet, sampleRow);
        }

        /// <summary>
        /// Runs the same two IR steps that end ReadCpsFromDatafile, against this sample's data set,
        /// without re-reading the data file.
        /// </summary>
        internal void TaskForIR() {
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CreateIRReplicateTable(this.DataSet, sampleRow);
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CopyCPSToIRCompounRows(this.DataSet, sampleRow);
        }

        /// <summary>
        /// Reads the spectrum from GetAverageSpectrum(1) and bins it with the same 0.495 shift. For
        /// every compound with TuneStep 1 at a bin's mass, it writes the detector mode of that
        /// bin's PeakList entry to both the row and the Compound. HiRes mode is recognised here,
        /// and all compounds in one bin get the same mode.
        /// </summary>
        internal void ReadChromDetectorModeFromDatafile(BatchDataSet batchDataSet, QuantitationDataSet.BatchRow sampleRow, IIcpDataAccess dataAccess) {
            ISpectrum m_average_data_spectrum = null;
            bool binClosed;
            int cur = 0;
            m_average_data_spectrum = dataAccess.GetAverageSpectrum(1);
            int mzTotalCount;
            int mz;
            for (mzTotalCount = 0; mzTotalCount <= m_average_data_spectrum.Count - 1; mzTotalCount++) {
                mz = (int)Math.Floor(m_average_data_spectrum.XYStore.GetX(mzTotalCount) - MzBeginOffset - MzHalfStepOffset);
                binClosed = false;

                if (mzTotalCount == m_average_data_spectrum.Count - 1)//if max ,refresh
                      {
                    binClosed = true;
                }
                else {
                    double nextX = m_average_data_spectrum.XYStore.GetX(mzTotalCount + 1);
                    int nextmz = (int)Math.Floor(nextX - MzBeginOffset - MzHalfStepOffset);
                    if (mz != nextmz) {
                        binClosed = true;
                    }
                }
                // cur advances once per closed bin, pairing PeakList entries with bins by
                // position.
                if (binClosed ) {
                    string filter2 = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}",
                        sampleRow.BatchID, sampleRow.SampleID, mz, 1);
                    QuantitationDataSet.TargetCompoundRow[] compoundRows
                        = (QuantitationDataSet.TargetCompoundRow[])batchDataSet.TargetCompound.Select(filter2);
                    foreach (QuantitationDataSet.TargetCompoundRow row in compoundRows) {
                        IIcpMsPeak Msdectpeak = (IIcpMsPeak)m_average_data_spectrum.PeakList[cur];
                        string dectect = "";
                        if (Msdectpeak.IonDetectorMode == IonDetectorMode.AnalogMode) {
                            dectect = DetectorMode.Analog.ToString();
                        }
                        else if (Msdectpeak.IonDetectorMode == IonDetectorMode.PulseCountingMode) {
                            dectect = DetectorMode.Tdc.ToString();
                        }
                        else if (Msdectpeak.IonDetectorMode == IonDetectorMode.HiResMode) { 
                            dectect = DetectorMode.HiRes.ToString();
                        }
                        else {
                            dectect = DetectorMode.Unknown.ToString();
                        }
                        GetCompound(row.CompoundID).m_chromDetectorMode = dectect;
                        row.DetectorMode = dectect;
                    }

                    cur++;
                }
            }
        }

        /// <summary>
        /// Sample.DADateTime field is set to DateTime.Now in memory.
        /// </summary>
        internal void UpdateDADateTime() {
            // Every Impl method calls this from its finally block, so the timestamp is updated
            // even when processing fails.
            this.SampleRow.DADateTime = DateTime.Now;
        }


        /// <summary>
        /// Sample.SampleCalibrationMethod field is set to "Sample"/"Average"
        /// in memory by using info from CalibrationMethod field's value & SampleType field's value.
        /// </summary>
        internal void UpdateCalibrationMethod() {
            // Both CalibrationMethod and SampleType must be present. The result is then Average
            // only for a calibration-category sample whose CalibrationMethod is Average, and
            // Sample in all other cases. When either field is null, CalibrationMethod itself is
            // set null and SampleCalibrationMethod is left unchanged.
            if (!this.SampleRow.IsCalibrationMethodNull() && !this.SampleRow.IsSampleTypeNull()) {
                if (this.SampleRow.CalibrationMethod == CalibrationMethod.Average.ToString()
                    && IcpBatchUtilities.IsCalibCaregorySample(this.SampleRow.SampleType, batch.BatchQCDataSetWrapper)) {
                    this.SampleRow.SampleCalibrationMethod = CalibrationMethod.Average.ToString();
                    return;
                } else {
                    this.SampleRow.SampleCalibrationMethod = CalibrationMethod.Sample.ToString();
                    return;
                }
            }
            this.SampleRow.SetCalibrationMethodNull();
        }

        /// <summary>
        /// Sample.IsSampleDisabled is True if sample's Analysis, Integration & Quantitation flag is false,
        /// otherwise it is False.
        /// </summary>
        /// <returns>bool IsSampleDisabled</returns>
        public bool IsSampleDisabled() {
            // The same check lets GetLatestIsoStd pass over disabled IsoStd rows.
            return IcpBatchUtilities.IsSampleDisabled(this.SampleRow);
        }



        #endregion

        #region FQBlk Absolute Background Correction Methods

        /// <summary>
        /// Returns NotIdentified (-1) when the row has no CalibrationID, which IsNotIdentifiedCal
        /// then reports as true.
        /// </summary>
        internal short CalibrationID {
            get {
                if (!this.SampleRow.IsCalibrationIDNull())
                    return this.SampleRow.CalibrationID;
                return NotIdentified;
            }
        }

        internal bool IsNotIdentifiedCal {
            get { return (NotIdentified == this.CalibrationID); }
        }

        /// <summary>
        /// Update all FQBlk Samples.  This method is necessary for IcpQuantEngien.
        /// </summary>
        /// <param name="fqBlkSamples">Samples whose sampleType is 'FormulationBlank'</param>
        internal void UpdateFqBlkSample(Sample[] fqBlkSamples) {
            // Must run before SubtractFqBlk. Until then m_fqSamples is null and SubtractFqBlk
            // returns without subtracting.
            this.m_fqSamples = fqBlkSamples;
        }

        /// <summary>
        /// Subtracts the concentration of the latest FQBlk from the compound's average concentration.
        /// </summary>
        /// <param name="quantCompound">Compound which is contained by Analyte</param>
        internal void SubtractFqBlk(Compound quantCompound) {
            // Finds the latest qualifying FQBlk, records its data file name on the compound's
            // sample row, and subtracts the blank's AverageConcentration from the first blank
            // compound with the same MZ, TuneStep and CompoundName. For example, sample 5.2 and
            // blank 0.3 give AverageConcentration 4.9 and FQBlankConcentration 0.3. Any exception
            // is traced and swallowed.
            short fqBlkId;
            try {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - SubtractFqBlk", CatEnter);
                //if FQBlk has no item its return;
                if (m_fqSamples == null || m_fqSamples.Length == 0)
                    return;
                //get number of fqblksample
                fqBlkId = GetLatestFQBlk(this.SampleID);

                if (fqBlkId < 0)
                    return;
                Sample quantFqBlk = null;
                foreach (Sample item in m_fqSamples) {
                    if (item.SampleID == fqBlkId) {
                        quantFqBlk = item;
                        break;
                    }
                }
                if (quantFqBlk == null)
                    return;

                // The file name is written only when missing or different, so an unchanged name
                // does not alter the row.
                if (quantCompound.Sample.sampleRow.IsFQBlankDataFileNameNull() ||
                    quantCompound.Sample.sampleRow.FQBlankDataFileName != quantFqBlk.sampleRow.DataFileName) {
                    quantCompound.Sample.sampleRow.FQBlankDataFileName = quantFqBlk.sampleRow.DataFileName;
                }

                //find FQ compound  
                double fqConcentration;
                // GetTargetCompounds returns only compounds of type Target, so blank compounds of
                // other types are never matched.
                foreach (Compound compound in quantFqBlk.GetTargetCompounds()) {
                    if (quantCompound.CompoundRow.MZ == compound.CompoundRow.MZ &&
                        quantCompound.CompoundRow.TuneStep == compound.CompoundRow.TuneStep &&
                        quantCompound.CompoundRow.CompoundName == compound.CompoundRow.CompoundName) {

                        fqConcentration = (double)compound.CompoundRow.AverageConcentration;
                        quantCompound.CompoundRow.AverageConcentration -= fqConcentration;
                        quantCompound.CompoundRow.FQBlankConcentration = fqConcentration;
                        break;
                    }
                }
            } catch (Exception e) {
                Trace.WriteLineIf(ts.TraceError,
                    "Failure of Subtract FQBlk...", e.Message);
                return;
            } finally {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - SubtractFqBlk", CatFinish);
            }

        }


        /// <summary>
        /// Gets latest FQBlk sample in the batch.
        /// </summary>     
        /// <returns>short FQBlk Sample's ID</returns>
        private short GetLatestFQBlk(short sampleID) {
            // Calibration-category and FQBlk samples get NotIdentified, so nothing is subtracted
            // from them. Other samples use the process-order search when the calibration tool both
            // requests and allows specific order, and the acquisition-time search otherwise. The
            // chosen ID is traced in the finally block.
            short fqBlkSampleID = NotIdentified;
            try {
                QuantitationDataSet.BatchRow batchRow = this.SampleRow;
                if (IcpBatchUtilities.IsCalibCaregorySample(batchRow.SampleType, this.Batch.BatchQCDataSetWrapper) ||
                    batchRow.SampleType == SampleTypeEnum.FQBlk.ToString()) // Calibration or FQ sample aren't affected.
                    return fqBlkSampleID;
                else {
                    if (this.batch.IcpQuant.Calib.IsSpecificOrder && this.batch.IcpQuant.Calib.CanSpecificOrder) {
                        fqBlkSampleID = _GetSpecificOrdered(batchRow);

                    } else {
                        fqBlkSampleID = _GetDateTimeOrdered(batchRow);
                    }

                    return fqBlkSampleID;
                }
            } finally {
                Trace.WriteLineIf(ts.TraceInfo,
                    string.Format("Latest FQBlk for SampleID={0} is {1}.", sampleID, fqBlkSampleID));
            }
        }

        /// <summary>
        /// Picks the blank acquired at or before this sample. The latest time wins, and equal times
        /// go to the higher SampleID. A blank acquired at the same time as the sample qualifies
        /// only if its SampleID is not greater. Example: sample ID 5 at T2, blanks ID 2 at T1, ID 4
        /// at T2 and ID 7 at T2; ID 7 is skipped and ID 4 is chosen. An empty array returns
        /// NotIdentified.
        /// </summary>
        private short _GetDateTimeOrdered(QuantitationDataSet.BatchRow batchRow) {
            short fqBlkSampleID = NotIdentified;
            DateTime latestTime = DateTime.MinValue;
            foreach (Sample fqBlkSample in m_fqSamples) {
                if (batchRow.AcqDateTime == fqBlkSample.SampleRow.AcqDateTime) {
                    if (batchRow.SampleID < fqBlkSample.SampleID)
                        continue;
                } else if (batchRow.AcqDateTime.CompareTo(fqBlkSample.SampleRow.AcqDateTime) < 0)
                    continue;

                // Two samples can exist at the same time.
                if (latestTime.CompareTo(fqBlkSample.SampleRow.AcqDateTime) == 0) {
                    if (fqBlkSampleID < fqBlkSample.SampleID) {
                        latestTime = fqBlkSample.SampleRow.AcqDateTime;
                        fqBlkSampleID = fqBlkSample.SampleID;
                    }
                } else if (latestTime.CompareTo(fqBlkSample.SampleRow.AcqDateTime) < 0) {
                    latestTime = fqBlkSample.SampleRow.AcqDateTime;
                    fqBlkSampleID = fqBlkSample.SampleID;
                }
            }
            return fqBlkSampleID;
        }

        /// <summary>
        /// Same rule as the time-based search, with ProcessOrder in place of AcqDateTime. Ties on
        /// order go to the higher SampleID, and latestProcessOrder starts at NotIdentified.
        /// </summary>
        private short _GetSpecificOrdered(QuantitationDataSet.BatchRow batchRow) {
            int sampleProcessOrder = batchRow.ProcessOrder;
            short latestSampleID = NotIdentified;
            int latestProcessOrder = NotIdentified;
            foreach (Sample fqBlkSample in m_fqSamples) {
                if (sampleProcessOrder == fqBlkSample.SampleRow.ProcessOrder) {
                    if (batchRow.SampleID < fqBlkSample.SampleID)
                        continue;
                } else if (sampleProcessOrder < fqBlkSample.SampleRow.ProcessOrder)
                    continue;

                if (latestProcessOrder == fqBlkSample.SampleRow.ProcessOrder) {
                    // Two samples can have the same process order.
                    if (latestSampleID < fqBlkSample.SampleID) {
                        latestProcessOrder = fqBlkSample.SampleRow.ProcessOrder;
                        latestSampleID = fqBlkSample.SampleID;
                    }
                } else if (latestProcessOrder < fqBlkSample.SampleRow.ProcessOrder) {
                    latestProcessOrder = fqBlkSample.SampleRow.ProcessOrder;
                    latestSampleID = fqBlkSample.SampleID;
                }
            }
            return latestSampleID;
        }

        #endregion

        #region FillIsoStdCount Methods
        /// <summary>
        /// Takes the latest enabled IsoStd before batchRow. It averages each IsoStd compound's
        /// non-rejected peaks (TargetResponse in time-chart mode, CPS otherwise) into IsoStdCPS on
        /// the analyte compound with the same CompoundID. With no IsoStd, IsoStdCPS is cleared on
        /// every compound. MBCC is computed before IR because the per-mass ratio multiplies by
        /// ird.MBCC.
        /// </summary>
        internal void FillIsoStdCount(QuantitationDataSet.BatchRow batchRow, bool specificOrder, bool timeChart) {
            QuantitationDataSet.BatchRow isoStdBatchRow = null;
            QuantitationDataSet.PeakRow[] peakRows;
            QuantitationDataSet.TargetCompoundRow analyteCompound = null;
            bool find = true;
            double sumCounts = 0;
            int numPeaks = 0;
            //Get latest IsoStd BatchRow (i.e. IsoStd Sample)
            isoStdBatchRow = GetLatestIsoStd(batchRow, specificOrder);
            // The chosen IsoStd's data file name is recorded on the analyte row, or cleared when
            // none is found.
            if (isoStdBatchRow == null) find = false;
            if (find)
                batchRow.IsoStdDataFileName = isoStdBatchRow.DataFileName;
            else
                batchRow.SetIsoStdDataFileNameNull();

            if (find) {

                #region Calculates AverageConcentration
                QuantitationDataSet.TargetCompoundRow[] compoundRows = isoStdBatchRow.GetTargetCompoundRows();

                //Calcs the average of the CPSs (or target responses) of the IsoStd compound peaks
                foreach (QuantitationDataSet.TargetCompoundRow compound in compoundRows) {
                    sumCounts = 0;
                    numPeaks = 0;

                    peakRows = compound.GetPeakRowsByFK_TargetCompound_Peak();
                    // check time chart mode or not
                    foreach (QuantitationDataSet.PeakRow peakRow in peakRows) {
                        // Peaks with a null Reject flag are skipped like rejected ones. For
                        // example, CPS 100 and 120 plus a rejected 500 give IsoStdCPS 110.
                        if (!peakRow.IsRejectNull() && !peakRow.Reject) {

                            if (timeChart) {
                                // If its time chart mode use target response
                                sumCounts += peakRow.TargetResponse;
                                numPeaks++;
                            }
                            else {
                                sumCounts += peakRow.CPS;
                                numPeaks++;

                            }
                        }
                    }

                    // The analyte row is looked up by the IsoStd compound's CompoundID, so the two
                    // samples are matched compound by ID.
                    analyteCompound = this.batch.DataSet.GetCompoundRow(batchRow.BatchID,
                        batchRow.SampleID, compound.CompoundID);

                    if (numPeaks > 0) {
                        //Divided by number of peaks
                        analyteCompound.IsoStdCPS
                            = sumCounts / numPeaks;
                    }
                    else analyteCompound.SetIsoStdCPSNull();
                }
                #endregion
            } else {
                //Clears all CPSs of IsoStd from Analyte Sample Compound
                QuantitationDataSet.TargetCompoundRow[] compoundRows = batchRow.GetTargetCompoundRows();
                foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows) {
                    compoundRow.SetIsoStdCPSNull();
                }
            }
            //Fill In Each PeakRow IR Ratio
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CreateIRReplicateTable(this.batch.DataSet, batchRow);
            CalculateMBCC(batchRow, isoStdBatchRow);
            CalculateIR(batchRow, isoStdBatchRow);
        }

        /// <summary>
        /// For each compound, fills one ratio per (peak, denominator) cell of the IR replicate
        /// table. It then reduces each denominator's cells to a mean Ratio and a RatioRSD in
        /// percent.
        /// </summary>
        private void CalculateIR(
            QuantitationDataSet.BatchRow sampleRow,
            QuantitationDataSet.BatchRow isoStdsampleRow) {

            string filter;
            QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();

            DetectorMode detMode;
            string dectString;
            QuantitationDataSet.PeakRow[] peaks;
            QuantitationDataSet.IRDenominatorRow[] denomators;
            QuantitationDataSet.IRReplicateRow[] foundRows;
            QuantitationDataSet.IRReplicateRow[] replicates;
            int cnt;
            double avg, sum, sd;
            foreach (QuantitationDataSet.TargetCompoundRow compound in compoundRows) {
                detMode = DetectorMode.Unknown;
                //get detector mode
                if (!compound.IsDetectorModeNull()) {
                    dectString = compound.DetectorMode;
                    try {
                        // Detector mode text is parsed ignoring case. Missing or unparsable text
                        // leaves Unknown, and neither ratio method writes a ratio value for that
                        // mode.
                        detMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), dectString, true);
                    } catch { detMode = DetectorMode.Unknown; }
                }

                //get peakRow from this compound (Sample Compound)
                peaks = compound.GetPeakRowsByFK_TargetCompound_Peak();

                //get corrspond IR denominators of this Sample Compound
                filter
                    = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        compound.BatchID, compound.SampleID, compound.CompoundID);
                denomators = (QuantitationDataSet.IRDenominatorRow[])DataSet.IRDenominator.Select(filter);

                //do caclulation IRs
                foreach (QuantitationDataSet.PeakRow peak in peaks) {//fill vetical
                    foreach (QuantitationDataSet.IRDenominatorRow denomator in denomators) {//fill horizontal
                        filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3} AND ReplicateID={4}",
                            denomator.BatchID, denomator.SampleID, denomator.CompoundID, denomator.DenominatorID, peak.PeakID);
                        foundRows = (QuantitationDataSet.IRReplicateRow[])DataSet.IRReplicate.Select(filter);

                        // Cells with no replicate row, or whose denominator has no MZ, are left as
                        // they are.
                        if (foundRows.Length == 0 || denomator.IsMZNull()) continue;

                        // An MZ of −1 marks a total denominator, handled by CalculateIRForTotal.
                        if (denomator.MZ != IR_DENOMINATOR_TOTAL) {
                            // for Analyte and Iso-labelled Compounds
                            CalculateIRForNoneTotal(peak, foundRows[0], denomator, detMode);
                        } else {
                            // for Iso-labelled Compounds
                            CalculateIRForTotal(sampleRow, isoStdsampleRow, peak, foundRows[0], denomator, detMode);
                        }
                    }
                }

                //fill bottom
                foreach (QuantitationDataSet.IRDenominatorRow denomator in denomators) {
                    filter
                        = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3}",
                            denomator.BatchID, denomator.SampleID, denomator.CompoundID, denomator.DenominatorID);
                    replicates = (QuantitationDataSet.IRReplicateRow[])DataSet.IRReplicate.Select(filter);

                    cnt = 0;
                    sum = 0;
                    avg = 0;
                    sd = 0;
                    // avg accumulates squared ratios here, not an average. Only non-null ratios
                    // are counted.
                    foreach (QuantitationDataSet.IRReplicateRow replicate in replicates) {
                        if (!replicate.IsRatioNull()) {
                            cnt++;
                            sum += replicate.Ratio;
                            avg += replicate.Ratio * replicate.Ratio;
                        }
                    }
                    if (cnt > 0) {
                        //caculate average
                        denomator.Ratio = sum / cnt;

                        //calculate RSD
                        if (cnt > 1) {
                            // Sample SD from sums. Ratios 0.9 and 1.1 give sum 2.0 and squares
                            // 2.02, so sd = √((2.02 − 4/2) / 1) ≈ 0.1414 and RatioRSD ≈ 14.14 with
                            // mean 1.0. A NaN SD (a slightly negative variance from floating-point
                            // error) or a zero mean leaves the RSD null. A single ratio gives RSD
                            // 0.
                            sd = Math.Sqrt(((avg - sum * sum / (double)cnt)) / (cnt - 1.0));
                            if (double.IsNaN(sd)) {
                                denomator.SetRatioRSDNull();
                            } else if (denomator.Ratio != 0) {
                                denomator.RatioRSD = sd / denomator.Ratio * 100.0;
                            } else {
                                denomator.SetRatioRSDNull();
                            }
                        }
                        else denomator.RatioRSD = 0;
                    } else {
                        //non reference dataset
                        denomator.SetRatioNull();
                        denomator.SetRatioRSDNull();
                    }
                }
            }
        }

        /// <summary>
        /// Ratio = peak.CPS × (IRAbundance ÷ IsoStd CPS at the compound's own mass) ÷ Σ(sample CPS
        /// × isotope abundance ÷ IsoStd CPS). A weight falls back to 1 where IsoStd CPS is 0 or
        /// NaN. Example: abundances 0.7 and 0.3 with IsoStd CPS 700 and 300 give weights 0.001.
        /// Sample CPS 1400 and 600 give a denominator of 2.0. A compound at the first mass with
        /// IRAbundance 0.7 has magnifier 0.001, so the numerator is 1.4 and the ratio 0.7.
        /// </summary>
        private void CalculateIRForTotal(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet.BatchRow isoRow,
          QuantitationDataSet.PeakRow peak, QuantitationDataSet.IRReplicateRow irs,
            QuantitationDataSet.IRDenominatorRow ird, DetectorMode detMode) {

            // When the sample itself is an IsoStd, the IsoStd row is dropped. Every IsoStd CPS is
            // then NaN, so every weight, including the magnifier, is 1.
            if (this.CheckIsostdSampleRow(sampleRow)) {
                isoRow = null;
            }
            List<IsotopeData> isotopes = new List<IsotopeData>();
            QuantitationDataSet.TargetCompoundRow irCompound
                = (ird.GetParentRow("FK_TargetCompound_IRDenominator")) as QuantitationDataSet.TargetCompoundRow;
            if (irCompound == null) return;
            string elementName = string.Empty;
            if (!irCompound.IsIRElementNameNull()) elementName = irCompound.IRElementName;
            try {
                // Isotopes come from the element table entry at atomic number − 1, skipping
                // entries with mass 0. An unknown IRElementName gives −1, the index throws, and
                // the empty catch leaves the list empty. The denominator is then 0 and the ratio
                // is set null.
                foreach (Isotope isotope in ElementData[GetAtomicNumber(elementName) - 1].Isotopes) {
                    IsotopeData isotopeData = new IsotopeData();
                    if (isotope.Mass != 0) {
                        isotopeData.Mass = isotope.Mass;
                        // An abundance on this compound's own denominator row at the same integer
                        // mass overrides the table abundance.
                        double abunance = GetIsotopeAbundance(irCompound, isotopeData.Mass);
                        if (double.IsNaN(abunance)) {
                            isotopeData.IsoStdAbundance = isotope.Abundance;
                        } else {
                            isotopeData.IsoStdAbundance = abunance;
                        }
                        isotopes.Add(isotopeData);
                    }
                }
            } catch { }

            // A compound without a tune step searches with int.MinValue, so only rows carrying
            // that same value can match.
            int tuneStep = int.MinValue;
            if (!irCompound.IsTuneStepNull()) tuneStep = irCompound.TuneStep;

            foreach (IsotopeData isotope in isotopes) {
                isotope.IsoStdCPS = GetStdIsotopeCPS(isoRow, isotope.Mass, tuneStep);
                isotope.SampleCPS = GetIsotopeCPS(sampleRow, isotope.Mass, tuneStep, peak.PeakID);
            }

            double denominator = 0.0;
            foreach (IsotopeData isotope in isotopes) {
                // Isotopes with no sample CPS for this replicate are left out of the sum.
                if (!double.IsNaN(isotope.SampleCPS)) {
                    double weight = 1.0;
                    if (isotope.IsoStdCPS != 0 && !double.IsNaN(isotope.IsoStdCPS))
                        weight = isotope.IsoStdAbundance / isotope.IsoStdCPS;
                    denominator += isotope.SampleCPS * weight;
                }
            }

            double std_cps_deno = 0.0;
            double std_abund_deno = 0.0;
            double abun_magnifier = 1.0;
            foreach (IsotopeData isotope in isotopes) {
                //find a ratio againt target compound
                if (!irCompound.IsMZNull() && isotope.Mass == irCompound.MZ) {
                    std_cps_deno = isotope.IsoStdCPS;
                    std_abund_deno = irCompound.IRAbundance;
                    break;
                }
            }

            double denominatorWeight = 1.0;
            if (std_cps_deno != 0 && !double.IsNaN(std_cps_deno)) denominatorWeight = (std_abund_deno / std_cps_deno);
            abun_magnifier *= denominatorWeight;

            // A ratio is written only for a non-negative peak CPS, a known detector mode and a
            // non-zero denominator. Otherwise the ratio is set null.
            if (peak.CPS >= 0 && detMode != DetectorMode.Unknown && denominator != 0.0) {
                //update replicate
                double numerator = peak.CPS * abun_magnifier;
                irs.Ratio = numerator / denominator;
            } else {
                // reference non-used
                irs.SetRatioNull();
            }
        }


        /// <summary>
        /// SampleType is parsed case-sensitively. A null row or an unparsable type yields false.
        /// </summary>
        private bool CheckIsostdSampleRow(QuantitationDataSet.BatchRow sampleRow) {
            if (sampleRow == null) return false;

            SampleType sampleType;

            try { sampleType = (SampleType)Enum.Parse(typeof(SampleType), sampleRow.SampleType); }
            catch { sampleType = SampleTypeEnum.Unknown; }
            if (sampleType == SampleTypeEnum.IsoStd) { return true; }
            return false;
        }

        /// <summary>
        /// Returns the Abundance of the first denominator row whose MZ, truncated to int, equals
        /// mass. Returns NaN when there is no such row or irCompound is null.
        /// </summary>
        private double GetIsotopeAbundance(QuantitationDataSet.TargetCompoundRow irCompound, int mass) {

            if (irCompound == null) return double.NaN;

            QuantitationDataSet.IRDenominatorRow[] denominatorRows = irCompound.GetIRDenominatorRows();

            foreach (QuantitationDataSet.IRDenominatorRow denominator in denominatorRows) {//fill horizontal
                if (!denominator.IsMZNull() && (int)denominator.MZ == mass && !denominator.IsAbundanceNull()) {
                    return denominator.Abundance;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// The first non-IR compound at this mass and tune step that has a CPS on the peak with
        /// this PeakID wins. The NaN test stops later matches from overwriting it. NaN means
        /// nothing was found.
        /// </summary>
        private double GetIsotopeCPS(QuantitationDataSet.BatchRow sampleRow, int mass, int tuneStep, short peakID) {

            double cps = double.NaN;

            if (sampleRow == null) return double.NaN;

            QuantitationDataSet.TargetCompoundRow[] sampleCompoundRows
                = sampleRow.GetTargetCompoundRows();

            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleCompoundRows) {//fill horizontal
                // The empty branch lets rows without IRUsedFlag, or with it false, through, and
                // skips IR-used rows.
                if (compoundRow.IsIRUsedFlagNull() || compoundRow.IRUsedFlag == false) {
                } else continue;
                if (!compoundRow.IsMZNull() && compoundRow.MZ == mass
                    && !compoundRow.IsTuneStepNull() && compoundRow.TuneStep == tuneStep) {
                    //find peak belonged to this compoundRow
                    QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
                    foreach (QuantitationDataSet.PeakRow peakRow in peakRows) {
                        if (peakRow.PeakID == peakID && !peakRow.IsCPSNull() && double.IsNaN(cps))
                            cps = peakRow.CPS;
                    }
                }
            }
            return cps;
        }

        /// <summary>
        /// Same search on the IsoStd row, but takes the compound's AverageRawCountOrCPS instead of
        /// a per-replicate peak value.
        /// </summary>
        private double GetStdIsotopeCPS(QuantitationDataSet.BatchRow isoRow, int mass, int tuneStep) {

            double cps = double.NaN;

            if (isoRow == null) return double.NaN;

            QuantitationDataSet.TargetCompoundRow[] isoTargetCompoundRows
                = isoRow.GetTargetCompoundRows();

            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in isoTargetCompoundRows) {//fill horizontal
                if (compoundRow.IsIRUsedFlagNull() || compoundRow.IRUsedFlag == false) {
                } else continue;
                if (!compoundRow.IsMZNull() && compoundRow.MZ == mass
                    && !compoundRow.IsTuneStepNull() && compoundRow.TuneStep == tuneStep
                    && !compoundRow.IsAverageRawCountOrCPSNull() && double.IsNaN(cps)) {
                    cps = compoundRow.AverageRawCountOrCPS;
                }
            }
            return cps;
        }

        /// <summary>
        /// Ratio = peak CPS ÷ replicate CPS × MBCC, e.g. 500 / 250 × 1.2 = 2.4. When the replicate
        /// CPS is null or 0, or the peak CPS or MBCC is null, the existing ratio is left unchanged.
        /// A negative CPS or an Unknown detector mode sets it null.
        /// </summary>
        private void CalculateIRForNoneTotal(
           QuantitationDataSet.PeakRow peak, QuantitationDataSet.IRReplicateRow irs,
           QuantitationDataSet.IRDenominatorRow ird, DetectorMode detMode) {
            if (peak == null || irs == null || ird == null) return;

            if (!peak.IsCPSNull() && !irs.IsCPSNull() && irs.CPS != 0 && !ird.IsMBCCNull()) {
                if (peak.CPS >= 0 && irs.CPS > 0 && detMode != DetectorMode.Unknown) {
                    irs.Ratio = ((peak.CPS / irs.CPS) * ird.MBCC);
                }
                else {
                    // reference dataset not used
                    irs.SetRatioNull();
                }
            }
        }

        /// <summary>
        /// For each non-total denominator of each compound, MBCC = (isoCPS ÷ isoAbundance) ×
        /// (IRAbundance ÷ AverageTargetResponse). All four values come from the IsoStd sample's
        /// matching denominator row and its parent compound. Example: 1000 / 0.5 × 0.25 / 400 =
        /// 1.25. Missing values default to 1, and a negative isoCPS, non-positive response or zero
        /// abundance yields 1.
        /// </summary>
        private void CalculateMBCC(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet.BatchRow isoRow) {
            SampleType sampleType;

            try { sampleType = (SampleType)Enum.Parse(typeof(SampleType), sampleRow.SampleType); }
            catch { sampleType = SampleTypeEnum.Unknown; }
            // An IsoStd sample serves as its own reference.
            if (sampleType == SampleTypeEnum.IsoStd) { isoRow = sampleRow; }

            string filter;
            QuantitationDataSet.TargetCompoundRow[] analyteCompoundRows = sampleRow.GetTargetCompoundRows();
            QuantitationDataSet.IRDenominatorRow[] irDenomators;
            QuantitationDataSet.IRDenominatorRow[] isoIrDenominators;

            double sampleResponseRatio, isoCPS, sampleCPS, isoRR, sampleRR;

            foreach (QuantitationDataSet.TargetCompoundRow analyteCompound in analyteCompoundRows) {//fill horizontal

                //get IRDenominatorRow that is including isotope MZ, CPS in it.
                irDenomators = analyteCompound.GetIRDenominatorRows();

                foreach (QuantitationDataSet.IRDenominatorRow irder in irDenomators) {

                    // Total denominators get a null MBCC and are skipped.
                    if (!irder.IsMZNull() && irder.MZ == IR_DENOMINATOR_TOTAL) {
                        irder.SetMBCCNull();
                        continue;
                    }

                    // With no IsoStd, every per-mass MBCC is 1.
                    if (isoRow == null) {//No Iso Std was mixed
                        irder.MBCC = 1.0;
                        continue;
                    }

                    filter
                        = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3}",
                            isoRow.BatchID, isoRow.SampleID, irder.CompoundID, irder.DenominatorID);
                    // The row is matched by the IsoStd sample's IDs plus this denominator's
                    // CompoundID and DenominatorID. Indexing [0] needs such a row to exist.
                    isoIrDenominators = (QuantitationDataSet.IRDenominatorRow[])this.batch.DataSet.IRDenominator.Select(filter);
                    sampleResponseRatio = isoCPS = sampleCPS = isoRR = sampleRR = 1.0;

                    if (!isoIrDenominators[0].IsCPSNull()) {
                        isoCPS = isoIrDenominators[0].CPS;
                    }

                    if (!isoIrDenominators[0].TargetCompoundRowParent.IsAverageTargetResponseNull()) {
                        sampleCPS = isoIrDenominators[0].TargetCompoundRowParent.AverageTargetResponse;
                    }

                    if (!isoIrDenominators[0].IsAbundanceNull()) {
                        isoRR = isoIrDenominators[0].Abundance;
                    }

                    if (!isoIrDenominators[0].TargetCompoundRowParent.IsIRAbundanceNull()) {
                        sampleRR = isoIrDenominators[0].TargetCompoundRowParent.IRAbundance;
                    }

                    if (isoCPS < 0 || sampleCPS <= 0.0 || isoRR == 0) {
                        sampleResponseRatio = 1;
                    } else {
                        sampleResponseRatio = (isoCPS / isoRR) * (sampleRR / sampleCPS);
                    }
                    irder.MBCC = sampleResponseRatio;

                }
            }

        }

        /// <summary>
        /// The element table is read on first use and cached in a static field shared by all
        /// samples.
        /// </summary>
        private static ElementData[] ElementData {
            get {
                if (m_elmentDataList == null) {
                    IcpElemDatabase databaseReader = new IcpElemDatabase();
                    databaseReader.Read();
                    m_elmentDataList = databaseReader.ElementArray;
                }
                return m_elmentDataList;
            }
        }

        /// <summary>
        /// Built once from the element table. Dictionary.Add throws if two elements share a symbol.
        /// </summary>
        private static Dictionary<string, int> SymbolAtomicData {
            get {
                if (m_symbolAtomicDict == null) {
                    m_symbolAtomicDict = new Dictionary<string, int>();
                    foreach (ElementData element in ElementData) {
                        m_symbolAtomicDict.Add(element.SymbolName, element.AtomicNumber);
                    }
                }
                return m_symbolAtomicDict;
            }
        }
        /// <summary>
        /// Returns −1 for any symbol not in the table, including an empty name.
        /// </summary>
        private static int GetAtomicNumber(string symbolName) {
            if (!SymbolAtomicData.ContainsKey(symbolName)) return -1;
            return SymbolAtomicData[symbolName];
        }

        /// <summary>
        /// Uses ProcessOrder only when specificOrder is set and every row of the batch has a
        /// process order; otherwise it uses acquisition time. Candidates are IsoStd rows strictly
        /// before the analyte, newest first. The first one not disabled is returned, or null when
        /// none remains.
        /// </summary>
        internal QuantitationDataSet.BatchRow GetLatestIsoStd(QuantitationDataSet.BatchRow analyteBatchRow, bool specificOrder) {
            QuantitationDataSet.BatchRow[] batchRows;
            string filter;
            string sort;
            bool hasOrder = true;
            //get all batch
            filter = string.Format("BatchID={0}", analyteBatchRow.BatchID);

            batchRows = (QuantitationDataSet.BatchRow[])this.batch.DataSet.Batch.Select(filter);

            foreach (QuantitationDataSet.BatchRow row in batchRows) {
                if (row.IsProcessOrderNull()) {
                    hasOrder = false;
                    break;
                }
            }
            //filter for isostd
            if (specificOrder && false != hasOrder) {
                filter = string.Format("SampleType='{0}' AND ProcessOrder<{1}", SampleTypeEnum.IsoStd.ToString(), analyteBatchRow.ProcessOrder);
                sort = "ProcessOrder DESC";
            } else {
                // Formats the date with the invariant culture between # signs, the delimiter
                // DataTable expressions use for date literals.
                filter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SampleType='{0}' AND AcqDateTime<#{1}#", SampleTypeEnum.IsoStd.ToString(), analyteBatchRow.AcqDateTime);
                sort = "AcqDateTime DESC";
            }
            batchRows = (QuantitationDataSet.BatchRow[])this.batch.DataSet.Batch.Select(filter, sort);
            // Remove IsoStds those Enable,Intergration,Quantitation flags are false
            foreach (QuantitationDataSet.BatchRow row in batchRows) {
                if (IcpBatchUtilities.IsSampleDisabled(row)) continue;
                else return row;
            }

            return null;
        }
        #endregion

        #region RelativeISTD Compound

        /// <summary>
        /// Keeps the trace message the same whether or not the compound has a name.
        /// </summary>
        private void TraceCompoundName(QuantitationDataSet.TargetCompoundRow compoundRow, Exception e) {
            if (!compoundRow.IsCompoundNameNull())
                TraceException("Failed to quantitate compound " + compoundRow.CompoundName, e);
            else
                TraceException("Failed to quantitate compound ", e);
        }


        #endregion
        #endregion

        #region Common Sample Members

        /// <summary>
        /// Gets the string that identifies this sample in trace messages.
        /// </summary>
        public override string TraceString {
            // Built on first use and cached, so later changes to the sample's name, type or data
            // file do not appear in trace messages.
            get {
                if (sampleTraceString == null) {
                    sampleTraceString = GetTraceString();
                }
                return sampleTraceString;
            }
        }

        protected override string ErrorCategory {
            get { return CatError; }
        }

        protected override string WarningCategory {
            get { return CatWarning; }
        }

        protected override string InfoCategory {
            get { return CatInfo; }
        }

        /// <summary>
        /// Gets the Batch object that owns this Sample.
        /// </summary>
        public Batch Batch {
            get { return batch; }
        }

        public override BatchDataSet DataSet {
            get { return batch.DataSet; }
        }

        public short SampleID {
            get { return sampleRow.SampleID; }
        }

        public QuantitationDataSet.BatchRow SampleRow {
            get { return sampleRow; }
        }

        public QuantitationEngine QuantitationEngine {
            get {
                // Created lazily here. The Impl methods replace it through CreateNewQuantEngine.
                if (quantitationEngine == null) {
                    quantitationEngine = new QuantitationEngine(this.Batch);
                }
                return quantitationEngine;
            }
        }

        /// <summary>
        /// Gets the data access object of this sample, opening the sample data when needed.
        /// </summary>
        public IIcpDataAccess DataAccess {
            // Opens the sample data on first access, using the full path from
            // IcpDataItemNavigator. On failure the field stays null and an ApplicationException
            // naming the data file is thrown with the original as inner exception. The file stays
            // open until ReleaseDataAccess or Dispose.
            get {
                if (dataAccess == null) {
                    try {
                        string samplePath = IcpDataItemNavigator.GetFullSampleDataPath(DataSet, sampleRow);
                        if (dataAccess != null && dataAccess.IsOpen) {
                            dataAccess.CloseSampleData();
                        }
                        dataAccess = IcpDataAccess.OpenSampleData(DataSet, this.Batch.BatchID, SampleID, samplePath);
                    } catch (Exception e) {
                        dataAccess = null;
                        TraceErrorMessage("Data access failed for sample path " + SampleRow.DataFileName);
                        throw new ApplicationException(
                            string.Format(Resources.Msg_DataAccessFailed, SampleRow.DataFileName), e);
                    }
                }
                return dataAccess;
            }
        }

        /// <summary>
        /// Wraps IntegrateImpl. Any failure is traced and rethrown as ApplicationCommandException.
        /// </summary>
        public void Integrate(bool clearResults) {
            try {
                TraceInfoMessage("Sample integration requested");
                TraceInfoMessage("Integrate");
                IntegrateImpl(clearResults);
            } catch (Exception e) {
                TraceException("Failed to integrate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleIntegrationFailed, e);
            }
        }

        /// <summary>
        /// Integrates every non-ISTD compound, tracing failures and moving on. In the finally
        /// block, UpdateSQCPS runs before the timestamp and message updates.
        /// </summary>
        internal void IntegrateImpl(bool clearResults) {
            try {
                TraceInfoMessage("IntegrateImpl");
                OnSampleIntegrationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                CreateNewQuantEngine();
                foreach (Compound compound in targetCompounds) {
                    try {
                        compound.IntegrateImpl(clearResults);
                    } catch (Exception e) {
                        if (compound.CompoundRow.IsCompoundNameNull()) {
                            TraceException("Failed to quantitate compound ", e);
                        } else {
                            TraceException("Failed to quantitate compound " + compound.CompoundRow.CompoundName, e);
                        }
                    }
                }
                TraceInfoMessage("Finished integrating");
                OnSampleIntegrated_(sampleRow);
            } finally {
                UpdateSQCPS();
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Changes are accepted only when CalibrateImpl completes without throwing.
        /// </summary>
        public void Calibrate(bool average) {
            try {
                TraceInfoMessage("Calibrate");
                CalibrateImpl(average);
                AcceptChanges();
            } catch (Exception e) {
                TraceException("Failed to calibrate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleCalibrationFailed, e);
            }
        }

        /// <summary>
        /// Calibrates each non-ISTD compound. A failure is traced, and the compound is invalidated
        /// in the inner finally whether or not calibration succeeded.
        /// </summary>
        internal void CalibrateImpl(bool average) {
            try {
                TraceInfoMessage("CalibrateImpl: average = " + average);
                OnSampleCalibrationStarting_(sampleRow, average);
                State = ProcessingState.Dirty;
                CreateNewQuantEngine();
                foreach (Compound compound in targetCompounds) {
                    try {
                        try {
                            compound.Calibrate(average);
                        } catch (Exception e) {
                            if (compound.CompoundRow.IsCompoundNameNull()) {
                                TraceException("Failed to calibrate compound ", e);
                            } else {
                                TraceException("Failed to calibrate compound " + compound.CompoundRow.CompoundName, e);
                            }
                        }
                    } finally {
                        compound.Invalidate();
                    }
                }
                TraceInfoMessage("Finished calibrating");
                OnSampleCalibrated_(sampleRow, average);
            } finally {
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
            }
        }

        /// <summary>
        /// Fills calibration info on every non-ISTD compound. It raises no hooks, does not change
        /// State and does not touch the data file.
        /// </summary>
        internal void FillCalInfoImpl() {
            TraceInfoMessage("FillCalInfoImpl:");
            foreach (Compound compound in targetCompounds) {
                compound.FillCalInfo();
            }
        }

        internal void FillCalInfoImpl(short compoundId) {
            TraceInfoMessage("FillCalInfoImpl:");
            foreach (Compound compound in targetCompounds) {
                if (compoundId == compound.CompoundID) {
                    compound.FillCalInfo();
                }
            }
        }

        /// <summary>
        /// Verification runs first, so a sample in Relative ISTD mode or with an unready compound
        /// is rejected before any compound is touched.
        /// </summary>
        public void Quantitate() {
            try {
                TraceInfoMessage("Sample quantitation requested");
                TraceInfoMessage("Quantitate");
                VerifyReadyForQuantitation();
                QuantitateImpl();
                AcceptChanges();
            } catch (Exception e) {
                TraceException("Failed to quantitate", e);
                throw new ApplicationCommandException(Resources.Msg_SampleQuantitationFailed, e);
            }
        }

        /// <summary>
        /// Ready compounds are quantitated with their reference, and unready ones have their
        /// results cleared. The finally block always sets SampleCalibrationMethod to Sample, unlike
        /// IcpQuantitateImpl, which derives it through UpdateCalibrationMethod.
        /// </summary>
        internal void QuantitateImpl() {
            try {
                TraceInfoMessage("QuantitateImpl");
                OnSampleQuantitationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                CreateNewQuantEngine();
                foreach (Compound compound in targetCompounds) {
                    try {
                        if (compound.IsReadyForQuantitation()) {
                            compound.QuantitateReferenceAndCompound(true);
                        } else {
                            Compound.ClearResults(compound.CompoundRow, true);
                        }
                    } catch (Exception e) {
                        if (compound.CompoundRow.IsCompoundNameNull()) {
                            TraceException("Failed to quantitate compound ", e);
                        } else {
                            TraceException("Failed to quantitate compound " + compound.CompoundRow.CompoundName, e);
                        }
                    }
                }
                TraceInfoMessage("Finished quantitating");
                OnSampleQuantitated_(sampleRow);
            } finally {
                SampleRow.SampleCalibrationMethod = CalibrationMethod.Sample.ToString();
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
                State = SampleRow.IsQuantitationMessageNull() ? ProcessingState.Processed : ProcessingState.Error;
            }
        }

        /// <summary>
        /// Per-compound variant. An ID that matches no target compound processes nothing but still
        /// raises both hooks and runs the finally updates.
        /// </summary>
        internal void QuantitateImpl(short compoundId) {
            try {
                TraceInfoMessage("QuantitateImpl");
                OnSampleQuantitationStarting_(sampleRow);
                State = ProcessingState.Dirty;
                CreateNewQuantEngine();
                foreach (Compound compound in targetCompounds) {
                    if (compound.CompoundID == compoundId) {
                        try {
                            if (compound.IsReadyForQuantitation()) {
                                compound.QuantitateReferenceAndCompound(true);
                            } else {
                                Compound.ClearResults(compound.CompoundRow, true);
                            }
                        } catch (Exception e) {
                            if (compound.CompoundRow.IsCompoundNameNull()) {
                                TraceException("Failed to quantitate compound ", e);
                            } else {
                                TraceException("Failed to quantitate compound " + compound.CompoundRow.CompoundName, e);
                            }
                        }
                    }
                }
                TraceInfoMessage("Finished quantitating");
                OnSampleQuantitated_(sampleRow);
            } finally {
                SampleRow.SampleCalibrationMethod = CalibrationMethod.Sample.ToString();
                UpdateDADateTime();
                UpdateQuantitationMessage();
                ReleaseDataAccess();
                State = SampleRow.IsQuantitationMessageNull() ? ProcessingState.Processed : ProcessingState.Error;
            }
        }

        /// <summary>
        /// Invalidates only the non-ISTD compounds that report ready for quantitation.
        /// </summary>
        internal void InvalidateQuantitatedCompounds() {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - InvalidateQuantitatedCompounds", CatEnter);
            foreach (Compound compound in targetCompounds) {
                if (compound.IsReadyForQuantitation()) {
                    compound.Invalidate();
                }
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - InvalidateQuantitatedCompounds", CatFinish);
        }

        /// <summary>
        /// Returns a new list each call, so callers can change it without affecting the sample's
        /// collection.
        /// </summary>
        public List<Compound> GetCompounds() {
            return new List<Compound>(compounds.Values);
        }

        /// <summary>
        /// Only compounds whose CompoundType is Target are returned. GetNonISTDCompounds returns
        /// every non-ISTD compound.
        /// </summary>
        public List<Compound> GetTargetCompounds() {
            List<Compound> result = new List<Compound>();
            foreach (Compound compound in targetCompounds) {
                if (compound.CompoundType == CompoundType.Target) {
                    result.Add(compound);
                }
            }
            return result;
        }

        public List<Compound> GetNonISTDCompounds() {
            return new List<Compound>(targetCompounds);
        }

        /// <summary>
        /// The ISTD type returns the ISTD collection. Any other type is filtered from the non-ISTD
        /// compounds.
        /// </summary>
        public List<Compound> GetCompounds(CompoundType compoundType) {
            List<Compound> result = null;
            if (CompoundType.ISTD == compoundType) {
                result = new List<Compound>(istdCompounds.Values);
            } else {
                result = new List<Compound>();
                foreach (Compound compound in targetCompounds) {
                    if (compound.CompoundType == compoundType) {
                        result.Add(compound);
                    }
                }
            }
            return result;
        }

        public bool ContainsCompound(short compoundId) {
            return compounds.ContainsKey(compoundId);
        }

        /// <summary>
        /// Throws ApplicationCommandException for an unknown ID. FindCompound returns null instead.
        /// </summary>
        public Compound GetCompound(short compoundId) {
            if (!ContainsCompound(compoundId)) {
                string message = string.Format(Resources.Msg_CompoundNotFound, compoundId, SampleID, batch.BatchID);
                Trace.WriteLineIf(ts.TraceError, message, CatError);
                throw new ApplicationCommandException(message);
            }
            return compounds[compoundId];
        }

        public Compound FindCompound(short compoundId) {
            if (!compounds.ContainsKey(compoundId)) {
                return null;
            }
            return compounds[compoundId];
        }

        /// <summary>
        /// A null or unknown level name returns an empty array. A non-null name needs
        /// InitCalibrationSampleTable to have run first.
        /// </summary>
        public CalibrationSample[] GetCalibrationSamples(string levelName) {
            CalibrationSample[] result;
            if (levelName != null && calibrationSamples.ContainsKey(levelName)) {
                result = calibrationSamples[levelName].ToArray();
            } else {
                result = new CalibrationSample[0];
            }
            return result;
        }

        /// <summary>
        /// Sorts the samples by their acquisition date and time.
        /// </summary>
        public static void SortByDateTime(List<Sample> samples) {
            // A null list is ignored.
            if (samples != null) {
                samples.Sort(new AcqDateTimeSampleComparer());
            }
        }

        /// <summary>
        /// Missing sample name or data file name is shown as the inherited Unknown text.
        /// </summary>
        protected override string GetTraceString() {
            StringBuilder builder = new StringBuilder(200);
            builder.Append(" Sample[ batchId = ");
            builder.Append(batch.BatchID);
            builder.Append(", sampleId = ");
            builder.Append(SampleID);
            builder.Append(", sampleType = ");
            builder.Append(this.SampleType.ToString());
            builder.Append(", sampleName = ");
            builder.Append(SampleRow.IsSampleNameNull() ? Unknown : SampleRow.SampleName);
            builder.Append(", dataFile = ");
            builder.Append(SampleRow.IsDataFileNameNull() ? Unknown : SampleRow.DataFileName);
            builder.Append(" ]");
            return builder.ToString();
        }

        protected SortedList<short, Compound> Compounds {
            get { return compounds; }
        }

        internal void ConnectColumns(bool connect) {
            foreach (Compound compound in compounds.Values) {
                compound.ConnectColumns(connect);
            }
        }

        /// <summary>
        /// Replaces any earlier grouping. Samples keep their order within each level. A null level
        /// name throws at that sample, leaving the new dictionary holding only the samples grouped
        /// before it.
        /// </summary>
        internal void InitCalibrationSampleTable(CalibrationSample[] calibrationBracket) {
            calibrationSamples = new Dictionary<string, List<CalibrationSample>>();
            foreach (CalibrationSample calibrationSample in calibrationBracket) {
                string levelName = calibrationSample.LevelName;
                if (levelName == null) {
                    calibrationSample.TraceErrorMessage("Level name null");
                    string message = string.Format(Resources.Msg_LevelNameNullInCalSample, calibrationSample.SampleRow.SampleName);
                    throw new ApplicationCommandException(message);
                }
                if (calibrationSamples.ContainsKey(levelName)) {
                    calibrationSamples[levelName].Add(calibrationSample);
                } else {
                    List<CalibrationSample> levelSamples = new List<CalibrationSample>();
                    levelSamples.Add(calibrationSample);
                    calibrationSamples.Add(levelName, levelSamples);
                }
            }
        }

        /// <summary>
        /// Clears every compound, ISTDs included, and empties the quantitation message instead of
        /// rebuilding it.
        /// </summary>
        internal void ClearResults() {
            TraceInfoMessage("Clearing results");
            State = ProcessingState.Dirty;
            foreach (Compound compound in compounds.Values) {
                compound.ClearResults();
            }
            ClearQuantitationMessage();
            TraceInfoMessage("Finished clearing results");
        }

        internal void ClearCalibration() {
            TraceInfoMessage("Clearing calibration");
            State = ProcessingState.Dirty;
            foreach (Compound compound in compounds.Values) {
                compound.ClearCalibration();
            }
            ClearQuantitationMessage();
            TraceInfoMessage("Finished clearing calibration");
        }

        /// <summary>
        /// An unknown ID is ignored. For a known ID, only that compound is cleared and the message
        /// is rebuilt.
        /// </summary>
        internal void ClearCalibration(short compoundId) {
            if (ContainsCompound(compoundId)) {
                GetCompound(compoundId).ClearCalibration();
                UpdateQuantitationMessage();
            }
        }

        /// <summary>
        /// Calls InvalidateCalibration on every compound, ISTDs included.
        /// </summary>
        internal void InvalidateCompoundResults() {
            foreach (Compound compound in compounds.Values) {
                compound.InvalidateCalibration();
            }
        }

        /// <summary>
        /// Quantitate is refused in Relative ISTD mode, and also when any non-ISTD compound is not
        /// ready.
        /// </summary>
        private void VerifyReadyForQuantitation() {
            if (this.Batch.BatchAttributes.RelativeISTD) {
                Trace.WriteLineIf(ts.TraceError, "True quantitation is incompatible with Relative ISTD mode", CatError);
                throw new ApplicationCommandException(Resources.Msg_NoRelativeISTDQuantitation);
            }
            if (!IsReadyForQuantitation()) {
                string message = "Sample not ready for quantitation";
                Trace.WriteLineIf(ts.TraceError, message, CatError);
                throw new ApplicationCommandException(Resources.Msg_NotReadyForQuantitation);
            }
        }

        /// <summary>
        /// A sample with no non-ISTD compounds counts as ready.
        /// </summary>
        internal bool IsReadyForQuantitation() {
            bool ready = true;
            foreach (Compound compound in targetCompounds) {
                if (!compound.IsReadyForQuantitation()) {
                    ready = false;
                    break;
                }
            }
            return ready;
        }

        protected void ClearQuantitationMessage() {
            SampleRow.QuantitationMessage = null;
        }

        /// <summary>
        /// Collects each compound's non-null error message, sorts them when there are several, and
        /// joins them one per line. When no compound reports a message, the field is set null. The
        /// quantitate methods read that null as Processed.
        /// </summary>
        internal void UpdateQuantitationMessage() {
            StringBuilder builder = null;
            compoundQuantMessages.Clear();
            foreach (Compound compound in compounds.Values) {
                string message = compound.GetQuantErrorMessage();
                if (message != null) {
                    compoundQuantMessages.Add(message);
                }
            }
            if (compoundQuantMessages.Count > 0) {
                if (compoundQuantMessages.Count > 1) {
                    compoundQuantMessages.Sort();
                }
                builder = new StringBuilder();
                foreach (string message in compoundQuantMessages) {
                    builder.AppendLine(message);
                }
            }
            SampleRow.QuantitationMessage = builder != null ? builder.ToString() : null;
        }

        /// <summary>
        /// Closes the file when it is open and always clears the field, so the next DataAccess read
        /// opens the file again.
        /// </summary>
        private void ReleaseDataAccess() {
            if (dataAccess != null && dataAccess.IsOpen) {
                dataAccess.CloseSampleData();
            }
            dataAccess = null;
        }

        /// <summary>
        /// Lookup by batch and sample ID. A missing row is traced and raised as
        /// ApplicationCommandException.
        /// </summary>
        private static QuantitationDataSet.BatchRow FindSampleRow(QuantitationDataSet quantDataSet, Batch batch, short sampleId) {
            QuantitationDataSet.BatchRow row = quantDataSet.Batch.FindByBatchIDSampleID(batch.BatchID, sampleId);
            if (row == null) {
                string message = string.Format(Resources.Msg_SampleNotFound, sampleId, batch.BatchID);
                Trace.WriteLineIf(ts.TraceError, message, CatError);
                throw new ApplicationCommandException(message);
            }
            return row;
        }

        internal void CreateNewQuantEngine() {
            quantitationEngine = new QuantitationEngine(this.Batch);
        }

        /// <summary>
        /// Shared handler for both compound events; rebuilds the sample's quantitation message.
        /// </summary>
        private void UpdateOnCompoundQuantitationChange(object sender, EventArgs args) {
            TraceInfoMessage("Quantitation changed");
            UpdateQuantitationMessage();
        }

        /// <summary>
        /// Only when the batch has DoSQ set. For each SQ-used compound, SQCPS becomes the sum of
        /// AverageRawCountOrCPS over every compound at the same MZ and TuneStep, itself included.
        /// For example, 100, 200 and a null give 300. A total of 0 or less sets SQCPS null.
        /// </summary>
        private void UpdateSQCPS() {
            if (this.Batch.DoSQ) {
                string filter = string.Format("BatchID={0} AND SampleID={1} AND SQUsedFlag=TRUE", SampleRow.BatchID, SampleRow.SampleID);
                QuantitationDataSet.TargetCompoundRow[] sqRows
                    = (QuantitationDataSet.TargetCompoundRow[])batch.DataSet.TargetCompound.Select(filter);
                foreach (QuantitationDataSet.TargetCompoundRow sqRow in sqRows) {
                    filter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}",
                        sqRow.BatchID, sqRow.SampleID, sqRow.MZ, sqRow.TuneStep);
                    QuantitationDataSet.TargetCompoundRow[] sameMassRows
                        = (QuantitationDataSet.TargetCompoundRow[])batch.DataSet.TargetCompound.Select(filter);
                    double totalCPS = 0.0;
                    foreach (QuantitationDataSet.TargetCompoundRow row in sameMassRows) {
                        if (!row.IsAverageRawCountOrCPSNull()) {
                            totalCPS += row.AverageRawCountOrCPS;
                        }
                    }
                    if (totalCPS > 0.0) {
                        sqRow.SQCPS = totalCPS;
                    } else {
                        sqRow.SetSQCPSNull();
                    }
                }
            }
        }

        #endregion

        #region Object Model Security

        /// <summary>
        /// Inform Sample of the start to new Integration Task
        /// </summary>
        /// <param name="sampleRow"></param>
        public void _OnSampleIntegrationStarting(QuantitationDataSet.BatchRow sampleRow) { }

        /// <summary>
        /// Inform Sample of the finish to new Integration Task
        /// </summary>
        /// <param name="sampleRow"></param>
        public void _OnSampleIntegrated(QuantitationDataSet.BatchRow sampleRow) { }

        /// <summary>
        /// Inform Sample of the start to new CalibrationTask(new method in memory)
        /// </summary>
        /// <param name="sampleRow"></param>
        /// <param name="average"></param>
        public void _OnSampleCalibrationStarting(QuantitationDataSet.BatchRow sampleRow, bool average) { }

        /// <summary>
        /// Inform Sample of the finish to new CalibrationTask(new method in memory)
        /// </summary>
        /// <param name="sampleRow"></param>
        /// <param name="average"></param>
        public void _OnSampleCalibrated(QuantitationDataSet.BatchRow sampleRow, bool average) { }

        /// <summary>
        /// Inform Sample of the start to new Quantitation Task
        /// </summary>
        /// <param name="sampleRow"></param>
        public void _OnSampleQuantitationStarting(QuantitationDataSet.BatchRow sampleRow) { }

        /// <summary>
        /// Inform Sample of the finish to new Quantitation Task
        /// </summary>
        /// <param name="sampleRow"></param>
        public void _OnSampleQuantitated(QuantitationDataSet.BatchRow sampleRow) { }

        /// <summary>
        /// Each of these forwards to scriptableSample, which is either the registered component or
        /// this instance with its empty hooks.
        /// </summary>
        private void OnSampleIntegrationStarting_(QuantitationDataSet.BatchRow sampleRow) {
            scriptableSample._OnSampleIntegrationStarting(sampleRow);
        }

        private void OnSampleIntegrated_(QuantitationDataSet.BatchRow sampleRow) {
            scriptableSample._OnSampleIntegrated(sampleRow);
        }

        private void OnSampleCalibrationStarting_(QuantitationDataSet.BatchRow sampleRow, bool average) {
            scriptableSample._OnSampleCalibrationStarting(sampleRow, average);
        }

        private void OnSampleCalibrated_(QuantitationDataSet.BatchRow sampleRow, bool average) {
            scriptableSample._OnSampleCalibrated(sampleRow, average);
        }

        private void OnSampleQuantitationStarting_(QuantitationDataSet.BatchRow sampleRow) {
            scriptableSample._OnSampleQuantitationStarting(sampleRow);
        }

        private void OnSampleQuantitated_(QuantitationDataSet.BatchRow sampleRow) {
            scriptableSample._OnSampleQuantitated(sampleRow);
        }
        #endregion

        /// <summary>
        /// Compares samples by their acquisition date and time.
        /// </summary>
        internal class AcqDateTimeSampleComparer : IComparer<Sample> {
            /// <summary>
            /// Orders by AcqDateTime when both samples have one. When either time is null, the
            /// result is 0 for the same instance and −1 otherwise.
            /// </summary>
            public int Compare(Sample x, Sample y) {
                int result = ReferenceEquals(x, y) ? 0 : -1;
                QuantitationDataSet.BatchRow xRow = x.sampleRow;
                QuantitationDataSet.BatchRow yRow = y.sampleRow;
                if (!xRow.IsAcqDateTimeNull() && !yRow.IsAcqDateTimeNull()) {
                    result = xRow.AcqDateTime.CompareTo(yRow.AcqDateTime);
                }
                return result;
            }
        }
    }
}
