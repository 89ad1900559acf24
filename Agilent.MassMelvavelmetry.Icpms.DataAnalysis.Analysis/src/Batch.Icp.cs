/*
 * Drives ICP analysis of one batch held in a BatchDataSet. Construction builds the shared ISTD,
 * correction, ISTD-stability, semi-quant and quantitation helpers, loads the QC configuration
 * found next to the batch file, and files Sample objects into blank, calibration and target lists.
 * The public entry points (IcpAnalyze, IcpSQAnalyze, IcpIsotopeAnalyze, IcpIntegrate,
 * IcpCalibrate, IcpQuantitate) each wrap a private implementation, call AcceptChanges on success
 * and rethrow any failure as ApplicationCommandException. A full analysis runs in a fixed order:
 * integration, CPS copy to isotope-ratio compounds, calibration preparation, interference and
 * background correction, calibration fill, then blank and non-blank quantitation. m_procRangeInfo
 * lets all-sample runs limit the work to what edits touched, and progress flows through the shared
 * m_AnalysisStep counter, with cancellation checks between samples.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;

    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;


    public partial class Batch
    {
        /// <summary>
        /// Samples whose SampleType parses to Blank; AddSampleImpl also puts each of them in
        /// samples. The quantitation flows run them through RecalcAllFqBlk before the non-blank
        /// loop, and those loops skip the Blank type, so each blank is quantitated once per run.
        /// </summary>
        private SortedList<short, Sample> fqBlankSamples;
        /// <summary>
        /// ISTD calculator created once in init; AddSampleImpl hands this same instance to every
        /// sample it creates.
        /// </summary>
        private IcpIstdCalc m_istdcalc;
        /// <summary>
        /// Interference and background correction engine, also handed to each sample by
        /// AddSampleImpl. Correct runs it and, after a successful background correction, registers
        /// it with the calibrator through SetIcpCorrection.
        /// </summary>
        private IcpCorrection m_correction;
        /// <summary>
        /// Quantitation engine. Its Calib member prepares, fills and restores calibration tables,
        /// and the quantitation flows call PrepQuantitateBatch or PrepQuantitateSample on it before
        /// they quantitate samples.
        /// </summary>
        private IcpQuantEngine m_icpQuantEngine;
        /// <summary>
        /// QC configuration wrapper. init assigns it in both branches, either loaded from the QC
        /// XML or empty, and every calibration-category lookup reads it through
        /// BatchQCDataSetWrapper.
        /// </summary>
        private QCDataSetWrapper m_qcDataSetWrapper;
        /// <summary>
        /// Collects ISTD stability data: IcpAnalyze and Analyze clear it before integrating and
        /// call UpdateAll once the analysis has finished.
        /// </summary>
        private IstdStabilityCalc m_istdStblCalc;
        /// <summary>
        /// Semi-quant engine, replaced by a new instance on every SQ run so that it carries that
        /// run's specificOrder.
        /// </summary>
        private IcpSemiqEngine m_semiqEngine;
        /// <summary>
        /// Cache from SampleID to CalibrationID used by GetCalibForCompound; ClearCalibInfoCache
        /// empties it together with m_calibRowCache.
        /// </summary>
        private Dictionary<short, short> m_calibIDCache;
        /// <summary>
        /// Cache of Calibration table rows keyed "CalibrationID_CompoundID", for example "2_7" for
        /// calibration 2 and compound 7.
        /// </summary>
        private Dictionary<string, QuantitationDataSet.CalibrationRow[]> m_calibRowCache;
        /// <summary>
        /// Source of the semi-quant factors and mode for GetSemiQFactor and GetSQMode;
        /// ClearSQFactorCache resets it.
        /// </summary>
        private SQInfoManager m_sqInfoManager;
        /// <summary>
        /// Holds the range of samples and compounds affected by edits. Its DoOptimize, SQDoOptimize
        /// and IRDoOptimize flags let all-sample runs take the bounded paths, and the Disabled
        /// column handler sets RequestIntegrate on it.
        /// </summary>
        private ProcessRangeInfo m_procRangeInfo;
        /// <summary>
        /// Enabled-method flags. Only UpdateAnalysisOption writes them, from the batch's
        /// EnabledAnalysisMethods XML, and each stays false until a matching key has been read.
        /// </summary>
        private bool m_doFQ;
        private bool m_doSQ;
        private bool m_doQC;
        private bool m_doIR;
        private bool m_doID;
        /// <summary>
        /// Progress step counter shared by the analysis flows. It is passed by ref to
        /// NotifyAnalysisStep, so the passes of one run number their steps continuously instead of
        /// restarting at zero.
        /// </summary>
        private short m_AnalysisStep;
        /// <summary>
        /// True only while IcpAnalyze or Analyze is running; their finally blocks reset it, also
        /// when the run fails.
        /// </summary>
        private bool m_processing;
        /// <summary>
        /// True only during the public calibrate calls; each of them resets it in its finally
        /// block.
        /// </summary>
        private bool m_calibrating;

        /// <summary>
        /// Loads the batch and fails when the QC configuration file is missing. The chained
        /// parameterless constructor chooses the script hook before init runs.
        /// </summary>
        internal Batch(AppCommandContext commandContext, BatchDataSet batchDataSet, Int16 batchId)
            : this()
        {
            this.init(commandContext, batchDataSet, batchId, false);
        }

        /// <summary>
        /// Same as the three-argument constructor, but with noCheckForQCDataSet true a missing QC
        /// XML file leaves the batch with an empty QC wrapper instead of failing.
        /// </summary>
        internal Batch(AppCommandContext commandContext, BatchDataSet batchDataSet, Int16 batchId, bool noCheckForQCDataSet)
            : this()
        {
            this.init(commandContext, batchDataSet, batchId, noCheckForQCDataSet);
        }

        /// <summary>
        /// Creates every helper before CreateSamples, because AddSampleImpl hands m_istdcalc,
        /// m_icpQuantEngine and m_correction to each sample and classifies samples through the QC
        /// wrapper. Bracketing is set up only once the sample lists exist.
        /// </summary>
        private void init(AppCommandContext commandContext, BatchDataSet batchDataSet, Int16 batchId, bool noCheckForQCDataSet)
        {
            try
            {
                this.m_commandContext = commandContext;
                this.batchDataSet = batchDataSet;
                this.batchId = batchId;

                // With a compliance object present, the logged-on user becomes the analyst name.
                // The cast to IComplianceLogonIcpExtension throws when the object lacks that
                // interface, and the catch below turns that into a load failure.
                ICompliance compliance = (ICompliance)commandContext.ComplianceLight;
                if (compliance != null)
                {
                    batchDataSet.BatchFiles[this.BatchID].BatchAttributes.AnalystName =
                        ((IComplianceLogonIcpExtension)compliance).CurrentLogonUser;
                }
                // Taken after the analyst name is written, so the attributes object already holds
                // it when ApplyToExtendedProperties runs.
                this.batchAttributes = this.batchDataSet.BatchFiles[this.BatchID].BatchAttributes;
                this.batchAttributes.ApplyToExtendedProperties(this.batchDataSet);

                // The attribute value is mapped onto the local BracketingType enum by member name.
                // Enum.Parse throws when no member has that name, which fails the load.
                string bracketingType = this.batchAttributes.BracketingType.ToString();
                this.bracketingType = (BracketingType)Enum.Parse(typeof(BracketingType), bracketingType);

                // Instantiate ISTD calculator
                this.m_istdcalc = new IcpIstdCalc(this.batchDataSet, this.batchId);

                // Instantiate Interference correction calculator
                this.m_correction = new IcpCorrection(this.batchDataSet, this.batchId);

                // Intantiate the ISTD stability calculator
                this.m_istdStblCalc = new IstdStabilityCalc(batchDataSet);

                // Instantiate the calibrate id cache to store sample id cacache
                this.m_calibIDCache = new System.Collections.Generic.Dictionary<short, short>();
                // Initialised here because the field declaration sets it to null.
                this.m_calibRowCache = new System.Collections.Generic.Dictionary<string, QuantitationDataSet.CalibrationRow[]>();
                this.m_chromCalInfo = new System.Collections.Generic.Dictionary<string, ChromCalInfo>();

                this.m_sqInfoManager = new SQInfoManager(batchDataSet, this.batchId);

                this.m_procRangeInfo = new ProcessRangeInfo();

                // The QC XML path is derived from the batch file path. If the path is null or the
                // file is absent, loading fails unless noCheckForQCDataSet is true.
                String qcFileName = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(this.batchDataSet.BatchFiles[this.BatchID].BatchFilePath);
                if ((qcFileName == null || !File.Exists(qcFileName)) && !noCheckForQCDataSet)
                {
                    throw new ApplicationCommandException(string.Format(Properties.Resources.Msg_ConfigFileNotFound, qcFileName));
                }
                // Either branch leaves a non-null wrapper, so BatchQCDataSetWrapper returns an
                // object for the rest of the batch's life.
                if (qcFileName != null && File.Exists(qcFileName))
                {
                    this.m_qcDataSetWrapper = new QCDataSetWrapper(qcFileName);
                }
                else
                {
                    this.m_qcDataSetWrapper = new QCDataSetWrapper();
                }

                // Created after the QC wrapper because the engine receives it as an argument.
                this.m_icpQuantEngine = new IcpQuantEngine(this.batchDataSet, this.batchId, this.BatchQCDataSetWrapper);

                // Needs the QC wrapper and the shared calculators created above, since
                // AddSampleImpl uses both for every sample.
                this.CreateSamples();

                // Runs after CreateSamples because it builds each sample's calibration table from
                // the filled sample lists.
                this.InitCalibrationBracketing();

                // Can force a full semi-quant reprocess when SQ is enabled and the SQ global file
                // has been updated.
                this.SQGlobalFileChecker(commandContext);

                this.TraceInfoMessage("Created");
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-QC-file exception above, is traced and
                // rethrown as Msg_FailedToLoadBatch with the original exception as its inner
                // exception.
                this.TraceException("Failed to load", ex);
                throw new ApplicationCommandException(Resources.Msg_FailedToLoadBatch, ex);
            }
        }

        /// <summary>
        /// Used for notifying
        /// </summary>
        public Int16 AnalysisStep
        {
            // Exposes the same counter the analysis flows advance by ref. A caller can read the
            // progress position here or reset it to zero before starting a new run.
            get { return this.m_AnalysisStep; }
            set { this.m_AnalysisStep = value; }
        }
        #region Info Wrapper functions

        /// <summary>
        /// Indicates whether or not to run full quantitation
        /// </summary>
        public bool DoFQ
        {
            get { return this.m_doFQ; }
        }

        /// <summary>
        /// Indicates whether or not to run semi quantitation
        /// </summary>
        public bool DoSQ
        {
            get { return this.m_doSQ; }
        }

        /// <summary>
        /// Indicates whether or not to run QC
        /// </summary>
        public bool DoQC
        {
            get { return this.m_doQC; }
        }

        /// <summary>
        /// Indicates whether or not to run isotope retio ananlysis
        /// </summary>
        public bool DoIR
        {
            get { return this.m_doIR; }
        }

        /// <summary>
        /// True when the EnabledAnalysisMethods XML enables isotope dilution analysis; only
        /// UpdateAnalysisOption sets it.
        /// </summary>
        public bool DoID
        {
            get { return this.m_doID; }
        }

        /// <summary>
        /// Not null after construction; it supplies the QC configuration that decides which sample
        /// types count as calibration samples.
        /// </summary>
        public QCDataSetWrapper BatchQCDataSetWrapper
        {
            get { return this.m_qcDataSetWrapper; }
        }

        /// <summary>
        /// Used by Sample and Compound in ICP. Sets or gets ISTD calculator.
        /// </summary>
        internal IcpIstdCalc IstdCalc
        {
            // The setter only replaces the batch's own reference; it does not reassign the
            // calculator to samples that already exist.
            get { return this.m_istdcalc; }
            set { this.m_istdcalc = value; }
        }

        /// <summary>
        /// Used by Sample and Compound in ICP. Sets or gets interference correction calculator
        /// </summary>
        internal IcpCorrection IcpCorr
        {
            // Like IstdCalc, the setter changes only the batch's reference, not the one each
            // existing sample was given.
            get { return this.m_correction; }
            set { this.m_correction = value; }
        }

        /// <summary>
        /// Used by Sample and Compound in ICP. Sets or gets quantitation engine.
        /// </summary>
        internal IcpQuantEngine IcpQuant
        {
            get { return this.m_icpQuantEngine; }
            set { this.m_icpQuantEngine = value; }
        }

        /// <summary>
        /// Used by the Sample class to store the ISTD CPS for stability calculations
        /// </summary>
        internal IstdStabilityCalc IstdStblCalc
        {
            get { return this.m_istdStblCalc; }
        }
        #endregion

        #region ICP Analyze

        /// <summary>
        /// Analyzes the specified sample or all samples if -1
        /// is the specified sampleId
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples
        /// </param>
        /// <param name="specificOrder">
        /// true calibrate samples in a custom user-specific order
        /// </param>
        /// </summary>
        public void IcpAnalyze(Int16 sampleId, bool integrationOnly, bool specificOrder)
        {
            // Every failure, including the cancellation exception from CheckForCancel, is caught
            // below and rethrown as Msg_BatchAnalysisFailed. AcceptChanges runs only when the
            // whole analysis succeeds.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - IcpAnalyze", CatEnter);
                // Stays true for the whole run and is cleared in the finally block.
                this.m_processing = true;

                // Clear the list of ISTDs at the beginning of the batch
                this.m_istdStblCalc.Clear();

                // Any negative sampleId, not only -1, selects every sample.
                Boolean all = sampleId < 0;

                // Determine whether to do an partial or a full re-analysis
                if (all && m_procRangeInfo.DoOptimize)
                {
                    // Analyze the optimized range only
                    if (integrationOnly)
                    {
                        // With integrationOnly the bounded path is bypassed: the full
                        // implementation runs with the negative id, so every enabled sample is
                        // integrated or has its CPS read.
                        this.IcpAnalyzeImpl(sampleId, integrationOnly, specificOrder);
                    }
                    else
                    {
                        // Here integrationOnly is false; the bounded implementation works only on
                        // the samples and compounds recorded in m_procRangeInfo.
                        IcpOptimizedAnalyzeImpl(integrationOnly, specificOrder); 
                    }
                }
                else
                {
                    // Do a full analysis of the batch
                    IcpAnalyzeImpl(sampleId, integrationOnly, specificOrder); 
                }

                // Update the ISTD CPS stability after the analysis
                this.m_istdStblCalc.UpdateAll(this.BatchID, specificOrder);

                // UpdateAll has already run on either path, so the stability results are committed
                // together with the analysis results.
                AcceptChanges();
            }
            catch (Exception ex)
            {
                TraceException("Batch analysis failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchAnalysisFailed, ex);
            }
            finally
            {
                // Cleared on success, failure and cancellation alike.
                this.m_processing = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpAnalyze", CatFinish);
            }
        }

        /// <summary>
        /// Analyzes the specified sample or all samples if -1 is the specified sampleId;
        /// implements full re-analysis of the batch
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples
        /// </param>
        private void IcpAnalyzeImpl(Int16 sampleId, bool integrationOnly, bool specificOrder)
        {
            // average is true when the batch's CalibrationExecutionOrder is Linear; see
            // IsAverageMode.
            Boolean average = this.IsAverageMode();

            Boolean all = (sampleId < 0);
            try
            {
                // The batch is Dirty from here on. Only a run that reaches the end sets Processed,
                // so a cancelled, failed or integration-only run leaves it Dirty.
                this.State = ProcessingState.Dirty;

                // Integrate
                foreach (Sample smpl in this.samples.Values)
                {
                    // A sample outside the selection is left untouched but still counts a progress
                    // step below.
                    if (all || sampleId == smpl.SampleID)
                    {
                        // Integrate
                        if (!smpl.IsSampleDisabled())
                        {
                            // Time-resolved samples reread their detector mode from the data file
                            // and are integrated. Other data modes only reread their CPS, and only
                            // when integrationOnly is set.
                            if (IsTimeChart(smpl.SampleID))
                            {
                                smpl.ReadChromDetectorModeFromDatafile(this.DataSet, smpl.SampleRow, smpl.DataAccess);
                                smpl.IcpIntegrateImpl();
                            }
                            else
                            {
                                if (integrationOnly)
                                {
                                    smpl.GetCps();
                                }
                            }
                        }
                        else
                        {
                            // A disabled sample in the selection loses its previous results
                            // instead of being integrated.
                            smpl.ClearResults();
                        }
                    }
                    // A step is reported for every sample, selected or not, so this pass always
                    // advances the counter by the sample count.
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // Copy cps from target compound to ir compounds.
                foreach (Sample sm in this.samples.Values)
                {
                    // CPS are copied to the isotope-ratio compound rows of every sample, even when
                    // a single sampleId was requested.
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CopyCPSToIRCompounRows(this.DataSet, sm.SampleRow);
                }

                // Calibration preparation comes before Correct, which reads Calib.CanSpecificOrder
                // and stores peak data through Calib.
                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);

                // Correct restores backups, applies interference correction to the selected sample
                // or to all samples, and applies background correction to all samples when Matrix
                // samples exist.
                Correct(average, specificOrder, sampleId);

                foreach (Sample smpl in this.samples.Values)
                {
                    // Isotope-ratio work runs for every sample once correction has finished.
                    smpl.TaskForIR();
                }

                if (integrationOnly)
                {
                    // Integration-only runs stop here, after correction and isotope-ratio work,
                    // before the calibration table is filled and before any quantitation.
                    return;
                }

                // Calibration is filled for all samples regardless of sampleId.
                this.m_icpQuantEngine.Calib.FillCalibTableForAllSamples(average);

                foreach (Sample smpl in this.samples.Values)
                {
                    // A second progress pass, one step per sample, covers the calibration phase.
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // The calibration timestamp is updated even when only one sample was requested.
                BatchAttributes.CalibrationLastUpdatedTimeStamp = System.DateTime.Now;

                // For a single calibration-category sample this lists every calibration sample
                // that shares its CalibrationID. For an all-sample run or another sample type it
                // is empty.
                List<Int16> quantitatedSampleIDs = new List<Int16>(this.GetQuantitatedSamples(sampleId));
                // Full Quantitate
                this.m_icpQuantEngine.PrepQuantitateBatch();
                // Blank samples are quantitated here, after PrepQuantitateBatch and before the
                // loop below, which skips them.
                this.RecalcAllFqBlk(true, ref this.m_AnalysisStep, average);

                foreach (Sample smpl in this.samples.Values)
                {
                    // Blank samples were already handled by RecalcAllFqBlk; this loop quantitates
                    // and counts only non-blank samples.
                    if (!(smpl.SampleType == SampleType.Blank.ToString()))
                    {
                        // Example: sampleId 5 is a calibration sample on CalibrationID 2, and
                        // samples 5, 6 and 7 share that calibration, so all three are quantitated.
                        // If sampleId names a non-calibration sample, the list is empty and only
                        // the last branch applies.
                        if (all)
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.IcpQuantitateImpl(average);
                            }
                        }
                        else if (quantitatedSampleIDs.Count > 0 && quantitatedSampleIDs.Contains(smpl.SampleID))
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.IcpQuantitateImpl(average);
                            }
                        }
                        else if (sampleId == smpl.SampleID)
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.IcpQuantitateImpl(average);
                            }
                        }
                        // Every non-blank sample reports a step, whether or not it was
                        // quantitated.
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                        this.CheckForCancel();
                    }
                }

                this.State = ProcessingState.Processed;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "IcpAnalyzeImpl", CatInfo);
            }
        }


        /// <summary>
        /// Get all the sample id that be calibrated while the calibration changed
        /// </summary>
        /// <param name="sampleId"></param>
        /// <returns></returns>
        private Int16[] GetQuantitatedSamples(Int16 sampleId)
        {
            // Returns an empty array for a negative id, an unknown sample, a sample without
            // CalibrationID or a non-calibration type. Otherwise it returns the ids of every
            // calibration-category sample in this batch with the same CalibrationID, the requested
            // one included.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetQuantSamples", CatEnter);
                List<Int16> IDList = new List<Int16>();
                // All-sample runs quantitate every sample anyway, so callers test the all flag
                // before they use this list.
                if (sampleId < 0)
                {
                    return IDList.ToArray();
                }
                QuantitationDataSet.BatchRow sampleRow =
                       this.DataSet.Batch.FindByBatchIDSampleID(this.BatchID, sampleId);
                if (sampleRow != null)
                {
                    if (!sampleRow.IsCalibrationIDNull() && IsCalib(sampleRow.SampleType))
                    {
                        string filter = String.Format("BatchID={0} AND CalibrationID={1}", this.batchId, sampleRow.CalibrationID);
                        // BatchID keeps rows of other batches out; the type test below drops
                        // non-calibration rows that share the CalibrationID.
                        QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(filter);

                        // Quantitate samples in CALIBRATION category
                        if (sampleRows != null && sampleRows.Length > 0)
                        {
                            foreach (QuantitationDataSet.BatchRow smpl in sampleRows)
                            {
                                // Contains keeps each sample id in the list only once.
                                if (IsCalib(smpl.SampleType) && !IDList.Contains(smpl.SampleID))
                                {
                                    IDList.Add(smpl.SampleID);
                                }
                            }
                        }
                    }
                }
                return IDList.ToArray();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetQuantSamples", CatFinish);
            }
        }
        /// <summary>
        /// Analyzes the specified sample or all samples if -1 is the specified sampleId;
        /// implements bounded analysis of the batch
        /// </summary>
        private void IcpOptimizedAnalyzeImpl(bool integrationOnly, bool specificOrder)
        {
            // Reached only from all-sample runs of IcpAnalyze without integrationOnly. It works on
            // the samples and compounds recorded in m_procRangeInfo, while every sample still
            // reports its progress steps.
            Boolean average = this.IsAverageMode();

            try
            {
                this.State = ProcessingState.Dirty;
                // Integrate
                foreach (Sample smpl in this.samples.Values)
                {
                    // Samples outside the recorded range are neither integrated nor cleared.
                    if (m_procRangeInfo.Contains(smpl.SampleID))
                    {
                        if (smpl.IsSampleDisabled())
                        {
                            smpl.ClearResults();
                        }
                        else if (m_procRangeInfo.RequestIntegrate && IsTimeChart(smpl.SampleID))
                        {
                            // Integration is repeated only when an edit requested it and the
                            // sample is time-resolved; unlike the full path, no GetCps call is
                            // made here.
                            smpl.ReadChromDetectorModeFromDatafile(this.DataSet, smpl.SampleRow, smpl.DataAccess);
                            smpl.IcpIntegrateImpl();
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // The step is 1 step if OnlyCustomParamChange=true. It means that withing the Calibration setting only changed on Custom ISTD.
                if (m_procRangeInfo.OnlyCustomParamChange)
                {
                    // On the custom-parameter branch an integration-only request ends right after
                    // the integration pass.
                    if (integrationOnly)
                    {
                        return;
                    }

                    // When only custom ISTD parameters changed, only quantitation is redone: the
                    // CPS copy, correction and calibration fill are all skipped on this branch.
                    this.m_icpQuantEngine.PrepQuantitateBatch();
                    // The only quant. these two steps for sample if OnlyCustomParamChange=true.
                    this.RecalcAllFqBlk(true, ref this.m_AnalysisStep, average);

                    foreach (Sample smpl in this.samples.Values)
                    {
                        if (!(smpl.SampleType == SampleType.Blank.ToString()))
                        {
                            // Only in-range samples that have a specific compound list are
                            // quantitated, one compound at a time. In-range samples marked to
                            // analyze all compounds are not quantitated on this branch.
                            if (m_procRangeInfo.Contains(smpl.SampleID) && !m_procRangeInfo.IsAnalyzeAllCompounds(smpl.SampleID))
                            {
                                if (!smpl.IsSampleDisabled())
                                {
                                    foreach (Int16 compoundID in m_procRangeInfo[smpl.SampleID])
                                    {
                                        smpl.IcpQuantitateImpl(average, compoundID);
                                    }
                                }
                            }
                            // There only two processes to process CalibratedCurveCCOverLimitFlag, Quant CC sample and recalculate Target sample.
                            // Therefore set the notify step as 2.
                            for (int i = 0; i < 2; i++)
                            {
                                // Each non-blank sample advances the counter by two, whether or
                                // not it was quantitated.
                                this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                            }
                            this.CheckForCancel();
                        }
                    }
                }
                else
                {
                    // Copy cps from target compound to ir compounds.
                    foreach (Sample sm in this.samples.Values)
                    {
                        // CPS are copied for every sample, not only for the samples in range.
                        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.CopyCPSToIRCompounRows(this.DataSet, sm.SampleRow);
                    }

                    this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);

                    // -1 makes Correct apply interference correction to all samples.
                    Correct(average, specificOrder, -1);

                    foreach (Sample smpl in this.samples.Values)
                    {
                        smpl.TaskForIR();
                    }

                    if (integrationOnly)
                    {
                        return;
                    }

                    // Calibration is filled for all samples, as on the full path.
                    this.m_icpQuantEngine.Calib.FillCalibTableForAllSamples(average);

                    foreach (Sample smpl in this.samples.Values)
                    {
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                        this.CheckForCancel();
                    }

                    BatchAttributes.CalibrationLastUpdatedTimeStamp = System.DateTime.Now;

                    // Full Quantitate
                    this.m_icpQuantEngine.PrepQuantitateBatch();
                    // Blanks are always requantitated here, in range or not, before the non-blank
                    // loop.
                    this.RecalcAllFqBlk(true, ref this.m_AnalysisStep, average);

                    foreach (Sample smpl in this.samples.Values)
                    {
                        if (!(smpl.SampleType == SampleType.Blank.ToString()))
                        {
                            if (m_procRangeInfo.Contains(smpl.SampleID))
                            {
                                // In-range samples either requantitate every compound or only the
                                // compounds recorded for them.
                                if (m_procRangeInfo.IsAnalyzeAllCompounds(smpl.SampleID))
                                {
                                    if (!smpl.IsSampleDisabled())
                                    {
                                        smpl.IcpQuantitateImpl(average);
                                    }
                                }
                                else
                                {
                                    if (!smpl.IsSampleDisabled())
                                    {
                                        foreach (Int16 compoundID in m_procRangeInfo[smpl.SampleID])
                                        {
                                            smpl.IcpQuantitateImpl(average, compoundID);
                                        }
                                    }
                                }
                            }
                            // Samples outside the range still report one step each.
                            this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                            this.CheckForCancel();
                        }
                    }
                }
                this.State = ProcessingState.Processed;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "IcpOptimizedAnalyzeImpl", CatInfo);
            }
        }

        /// <summary>
        /// Recalculates Concentration, ResponseTop, and ResponseRatio for the specified compound,
        /// while calculating the calibration curve using the specified sample to determine calibration curve parameters
        /// </summary>
        /// <param name="sampleID">SampleID used for the calibration curve parameters</param>
        /// <param name="compoundID">Compound being recalculated</param>
        public void IcpQuantitate(Int16 sampleID, Int16 compoundID)
        {
            // Prepares the engine for this one sample, then quantitates a single compound; a blank
            // sample is requantitated as a whole instead. Any failure, including an unknown
            // sampleID, is rethrown as Msg_BatchQuantitationFailed.
            Boolean average = this.IsAverageMode();
            try
            {
                this.m_icpQuantEngine.PrepQuantitateSample(sampleID, average);
                IcpQuantitateImpl(average, sampleID, compoundID); 
                AcceptChanges();
            }
            catch (Exception ex)
            {
                // Only the exception message is traced, at Info level.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo,
                    "FullQuant a sample is failed", ex.Message);
                throw new ApplicationCommandException(Resources.Msg_BatchQuantitationFailed, ex);
            }
        }


        /// <summary>
        /// Runs as a one-step progress operation. The finally block raises BatchAnalyzed, ends
        /// progress and clears the cancel flag even when quantitation fails.
        /// </summary>
        private void IcpQuantitateImpl(bool average, Int16 sampleID, Int16 compoundID)
        {
            try
            {
                this.NotifyQuantitationStart();
                this.State = ProcessingState.Dirty;
                // Local counter: this call's step starts at 0 and does not advance m_AnalysisStep.
                short step = 0;
                // The indexer throws KeyNotFoundException for an id that is not in the batch.
                Sample smpl = this.samples[sampleID];
                if (smpl.SampleType == SampleType.Blank.ToString())
                {
                    // A blank sample is quantitated in full through fqBlankSamples; compoundID is
                    // not used for it.
                    this.RecalcFqBlk(true, ref step, average, sampleID);
                }
                else if (!smpl.IsSampleDisabled())
                {
                    // A disabled sample is skipped but still reported as a step.
                    smpl.IcpQuantitateImpl(average, compoundID);
                }
                this.NotifyAnalysisStep(ref step, smpl);
                this.CheckForCancel();
                this.State = ProcessingState.Processed;
            }
            finally
            {
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }

        #endregion

        #region ICP SQAnalyze

        /// <summary>
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples.
        /// </param>
        /// <param name="specificOrder">
        /// true to process SQ samples in a custom user-specific order.
        /// </param>
        /// </summary>
        public void IcpSQAnalyze(Int16 sampleId, bool specificOrder)
        {
            try
            {
                this.TraceInfoMessage("Batch semi quant analysis requested");
                this.TraceInfoMessage("Starting batch semi quant analysis");

                // Any negative id selects every sample.
                Boolean all = sampleId < 0;

                // Determine whether to do an partial or a full re-analysis
                if (all && m_procRangeInfo.SQDoOptimize)
                {
                    // Analyze the optimized range only
                    this.IcpOptimizedSQAnalyzeImpl(sampleId, specificOrder);
                }
                else
                {
                    // Do a full analysis of the batch
                    IcpSQAnalyzeImpl(sampleId, specificOrder);
                }

                // Changes are accepted only after the chosen path completes; any failure,
                // cancellation included, is rethrown as Msg_BatchAnalysisFailed.
                AcceptChanges();
                this.TraceInfoMessage("Batch semi quant analysis completed");
            }
            catch (Exception ex)
            {
                TraceException("Batch semi quant analysis failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchAnalysisFailed, ex);
            }
        }

        /// <summary>
        /// Analyzes the specified sample or
        /// all samples if -1 is the specified sampleId
        /// </summary>
        ///
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples.
        /// </param>
        /// <param name="specificOrder">
        /// true to process SQ samples in a custom user-specific order.
        /// </param>
        /// 
        private void IcpSQAnalyzeImpl(Int16 sampleId, bool specificOrder)
        {
            // average follows IsAverageMode and is passed to every PrepSemiquantitateSample call.
            Boolean average = this.IsAverageMode();
            Boolean all = sampleId < 0;
            // A fresh engine per run, built with this run's specificOrder.
            this.m_semiqEngine = new IcpSemiqEngine(this.DataSet, this.BatchID, specificOrder);
            // Disabled rows are excluded by the filter, so they neither get semi-quant results nor
            // count progress steps. Example filter for batch 3 and sample 12: BatchID=3 AND
            // Disabled=FALSE AND SampleID=12.
            string filter = all
                 ? String.Format("BatchID={0} AND Disabled=FALSE", this.BatchID)
                 : String.Format("BatchID={0} AND Disabled=FALSE AND SampleID={1}", this.BatchID, sampleId);
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(filter);

            foreach (QuantitationDataSet.BatchRow smpl in sampleRows)
            {
                // Each sample is prepared once, then every target compound row of that sample is
                // semi-quantitated.
                this.m_semiqEngine.PrepSemiquantitateSample(smpl.SampleID, average);
                foreach (QuantitationDataSet.TargetCompoundRow element in smpl.GetTargetCompoundRows())
                {
                    this.m_semiqEngine.Semiquantitate(element);
                }

                // Progress names the sample, or uses an empty string when SampleName is null.
                this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl.IsSampleNameNull() ? "" : smpl.SampleName);
                this.CheckForCancel();
            }
        }

        /// <summary>
        /// Optimized Analyzes the specified sample or
        /// all samples if -1 is the specified sampleId
        /// </summary>
        ///
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples.
        /// </param>
        /// <param name="specificOrder">
        /// true to process SQ samples in a custom user-specific order.
        /// </param>
        /// 
        private void IcpOptimizedSQAnalyzeImpl(Int16 sampleId, bool specificOrder)
        {
            // Called only with all samples selected, so the filter takes every enabled row of the
            // batch.
            Boolean average = this.IsAverageMode();
            Boolean all = sampleId < 0;

            try
            {
                m_semiqEngine = new IcpSemiqEngine(this.DataSet, this.BatchID, specificOrder);
                string filter = all
                     ? String.Format("BatchID={0} AND Disabled=FALSE", this.BatchID)
                     : String.Format("BatchID={0} AND Disabled=FALSE AND SampleID={1}", this.BatchID, sampleId);
                QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(filter);

                foreach (QuantitationDataSet.BatchRow smpl in sampleRows)
                {
                    // Rows outside the SQ range keep their previous results but still count a
                    // progress step.
                    if (m_procRangeInfo.SQContains(smpl.SampleID))
                    {
                        m_semiqEngine.PrepSemiquantitateSample(smpl.SampleID, average);
                        foreach (QuantitationDataSet.TargetCompoundRow element in smpl.GetTargetCompoundRows())
                        {
                            m_semiqEngine.Semiquantitate(element);
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl.IsSampleNameNull() ? "" : smpl.SampleName);
                    this.CheckForCancel();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "IcpOptimizedSQAnalyzeImpl", CatInfo);
            }
        }

        #endregion

        #region Isotope Analysis
        /// <summary>
        /// Analyzes the specified sample or
        /// all samples if -1 is the specified sampleId
        /// </summary>
        ///
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples.
        /// </param>
        /// <param name="specificOrder">
        /// true to process ratio samples in a custom user-specific order.
        /// </param>
        ///
        public void IcpIsotopeAnalyze(Int16 sampleId, bool specificOrder)
        {
            try
            {
                this.TraceInfoMessage("Batch isotope analysis requested");
                this.TraceInfoMessage("Starting batch isotope analysis");
                Boolean all = sampleId < 0;
                // Optimization applies only to all-sample runs; a single requested sample is
                // always processed.
                if (all && m_procRangeInfo.IRDoOptimize)
                {
                    IcpIsotopeAnalyzeImpl(sampleId, specificOrder, true);
                }
                else
                {
                    IcpIsotopeAnalyzeImpl(sampleId, specificOrder, false);
                }
                AcceptChanges();
                this.TraceInfoMessage("Batch isotope analysis completed");
            }
            catch (Exception ex)
            {
                TraceException("Batch isotope analysis failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchAnalysisFailed, ex);
            }
        }

        /// <summary>
        /// Fills isotope standard counts for each enabled row in scope. When optimized, only rows
        /// in the isotope-ratio range are processed, while every selected row counts a step.
        /// </summary>
        private void IcpIsotopeAnalyzeImpl(Int16 sampleId, bool specificOrder, bool optimized)
        {
            Boolean average = this.IsAverageMode();
            Boolean all = (sampleId < 0);
            bool isChromData = false;
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - IcpIsotopeAnalyzeImpl", CatEnter);
                string filter = all
                    ? String.Format("BatchID={0} AND Disabled=FALSE", this.BatchID)
                    : String.Format("BatchID={0} AND Disabled=FALSE AND SampleID={1}", this.BatchID, sampleId);
                QuantitationDataSet.BatchRow[] sampleRows =
                    (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(filter);

                foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
                {
                    // Without optimization every selected row is processed.
                    if (!optimized || m_procRangeInfo.IRContains(sampleRow.SampleID))
                    {
                        isChromData = IsTimeChart(sampleRow.SampleID);
                        // The samples indexer throws KeyNotFoundException if a Batch row has no
                        // matching Sample object.
                        this.samples[sampleRow.SampleID].FillIsoStdCount(sampleRow, specificOrder, isChromData);
                    }

                    // This loop reports progress but does not call CheckForCancel.
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep,
                        sampleRow.IsSampleNameNull() ? "" : sampleRow.SampleName);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpIsotopeAnalyzeImpl", CatFinish);
            }
        }
        #endregion

        #region ICP Integrate
        /// <summary>
        /// Performs assignment of baseline and peak boundary intervals for peaks in every sample.
        /// </summary>
        public void IcpIntegrate()
        {
            try
            {
                this.TraceInfoMessage("Batch integration requested");
                this.TraceInfoMessage("Starting batch integration");

                // Only the time-resolved samples are integrated.
                this.IcpIntegrateImpl();
                // Integration results are committed only after every sample has finished; failures
                // are rethrown as Msg_BatchIntegrationFailed.
                this.AcceptChanges();
                this.TraceInfoMessage("Batch integration completed");
            }
            catch (Exception ex)
            {
                this.TraceException("Failed to integrate", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchIntegrationFailed, ex);
            }
        }

        /// <summary>
        /// Integrates the time-resolved samples with the batch's column handlers disconnected, so
        /// integration writes do not reach the edit handlers. The finally block reconnects them and
        /// closes progress even on failure or cancellation.
        /// </summary>
        private void IcpIntegrateImpl()
        {
            try
            {
                this.NotifyQuantitationStart();
                this.ConnectEventHandlers(false);
                // Nothing in this method sets State back to Processed, so the batch stays Dirty
                // after integration.
                this.State = ProcessingState.Dirty;
                short step = 0;
                foreach (Sample smpl in this.samples.Values)
                {
                    if (IsTimeChart(smpl.SampleID))
                    {
                        smpl.IcpIntegrateImpl();
                    }
                    // Every sample counts a step, integrated or not.
                    this.NotifyAnalysisStep(ref step, smpl);
                    this.CheckForCancel();
                }
            }
            finally
            {
                this.ConnectEventHandlers(true);
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }
        #endregion

        #region ICP Calibrate
        /// <summary>
        /// Calculates calibration parameters for the compounds in the specified samples
        /// </summary>
        /// <param name="sampleIds">List of sample ids</param>
        /// <param name="compoundId">Compound id</param>
        /// <param name="specificOrder">Indicates whether cal samples in a custom user-specific order</param>
        public void IcpCalibrate(short[] sampleIds, Int16 compoundId, bool specificOrder)
        {
            // average is computed before the try block. m_calibrating is true only while the
            // calibration runs.
            Boolean average = this.IsAverageMode();
            try
            {
                Trace.WriteIf(ts.TraceVerbose, "Enter - IcpCalibrate", CatEnter);
                this.m_calibrating = true;
                this.IcpCalibrateImpl(average, sampleIds, compoundId, specificOrder);
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Only the error category is written to the trace; the exception itself travels as
                // the inner exception of Msg_BatchCalibrationFailed.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Batch.CatError);
                throw new ApplicationCommandException(Resources.Msg_BatchCalibrationFailed, ex);
            }
            finally
            {
                this.m_calibrating = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpCalibrate", CatFinish);
            }
        }
        /// <summary>
        /// Prepares the calibration table for the given samples and compound, clears stored
        /// response ratios and stores peak data, then fills the table. On failure the calibrator's
        /// backup data is restored before rethrowing. The finally block stamps the calibration
        /// time, raises BatchAnalyzed, ends progress and clears the cancel flag, whether or not
        /// calibration succeeded.
        /// </summary>
        private void IcpCalibrateImpl(bool average, short[] sampleIds, Int16 compoundId, bool specificOrder)
        {
            try
            {
                this.NotifyCalibrationStart();
                this.State = ProcessingState.Dirty;
                short step = 0;

                this.m_icpQuantEngine.Calib.PrepFillCalibTable(average, sampleIds, compoundId, specificOrder);
                // Runs between PrepFillCalibTable and FillCalibTable, the order every calibration
                // flow here uses.
                this.StorePeakDataForCustomISTDCrntSmpl(average);

                this.m_icpQuantEngine.Calib.FillCalibTable(average, sampleIds, compoundId);

                foreach (Sample smpl in this.samples.Values)
                {
                    // Progress counts every sample, not only those in sampleIds.
                    this.NotifyAnalysisStep(ref step, smpl);
                    this.CheckForCancel();
                }
            }
            catch (Exception ex)
            {
                // Restore is skipped when the engine has no calibrator.
                if (m_icpQuantEngine.Calib != null)
                {
                    m_icpQuantEngine.Calib.RestoreBackupData();
                }
                throw ex;
            }
            finally
            {
                // The timestamp is updated even when calibration failed.
                BatchAttributes.CalibrationLastUpdatedTimeStamp = System.DateTime.Now;
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }

        /// <summary>
        /// Calculates calibration parameters for the specified compounds in the specified samples
        /// </summary>
        /// <param name="sampleIds">Specifies the sampleIds</param>
        /// <param name="compoundIds">Specifies the CampoundIds of the compounds</param>
        /// <param name="specificOrder">
        /// true to calibrate samples in a custom user-specific order
        /// </param>
        public void IcpCalibrate(Int16[] sampleIds, Int16[] compoundIds, bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            try
            {
                Trace.WriteIf(ts.TraceVerbose, "Enter - IcpCalibrate", CatEnter);
                this.m_calibrating = true;
                this.IcpCalibrateImpl(average, sampleIds, compoundIds, specificOrder);
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Batch.CatError);
                throw new ApplicationCommandException(Resources.Msg_BatchCalibrationFailed, ex);
            }
            finally
            {
                this.m_calibrating = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpCalibrate", CatFinish);
            }
        }
        /// <summary>
        /// Like the single-compound overload, but prepares calibration for all samples and then
        /// fills the table once per compound id. For compoundIds [4, 9], FillCalibTable runs twice
        /// with the same sampleIds; an empty array fills nothing.
        /// </summary>
        private void IcpCalibrateImpl(bool average, short[] sampleIds, Int16[] compoundIds, bool specificOrder)
        {
            try
            {
                this.NotifyCalibrationStart();
                this.State = ProcessingState.Dirty;
                short step = 0;
                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);
                this.StorePeakDataForCustomISTDCrntSmpl(average);
                foreach (Int16 compoundId in compoundIds)
                {
                    this.m_icpQuantEngine.Calib.FillCalibTable(average, sampleIds, compoundId);
                }

                foreach (Sample smpl in this.samples.Values)
                {
                    this.NotifyAnalysisStep(ref step, smpl);
                    this.CheckForCancel();
                }
            }
            catch (Exception ex)
            {
                if (m_icpQuantEngine.Calib != null)
                {
                    m_icpQuantEngine.Calib.RestoreBackupData();
                }
                throw ex;
            }
            finally
            {
                BatchAttributes.CalibrationLastUpdatedTimeStamp = System.DateTime.Now;
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }

        /// <summary>
        /// Calculates calibration parameters for the all compounds in the selected all samples in a batch
        /// </summary>
        /// <param name="specificOrder">Indicates whether the samples are in a specific order</param>
        public void IcpCalibrate(bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - IcpCalibrate", CatEnter);
                this.m_calibrating = true;
                this.IcpCalibrateImpl(average, specificOrder);
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                this.TraceException("Batch calibration failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchCalibrationFailed, ex);
            }
            finally
            {
                this.m_calibrating = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpCalibrate", CatFinish);
            }
        }
        /// <summary>
        /// Calibrates every sample and compound: prepare for all samples, clear ratios and store
        /// peak data, fill the whole table, then report one step per sample. Restoration and the
        /// finally steps match the other overloads.
        /// </summary>
        private void IcpCalibrateImpl(bool average, bool specificOrder)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - IcpCalibreteImpl", CatEnter);
                this.NotifyCalibrationStart();
                this.State = ProcessingState.Dirty;
                short step = 0;
                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);
                this.StorePeakDataForCustomISTDCrntSmpl(average);

                this.m_icpQuantEngine.Calib.FillCalibTableForAllSamples(average);

                foreach (Sample smpl in this.samples.Values)
                {
                    this.NotifyAnalysisStep(ref step, smpl);
                    this.CheckForCancel();
                }
            }
            catch (Exception ex)
            {
                if (m_icpQuantEngine.Calib != null)
                {
                    m_icpQuantEngine.Calib.RestoreBackupData();
                }
                throw ex;
            }
            finally
            {
                BatchAttributes.CalibrationLastUpdatedTimeStamp = System.DateTime.Now;
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpCalibrateImpl", CatFinish);
            }
        }
        #endregion

        #region ICP Quantitate
        /// <summary>
        /// Recalculates Concentration, ResponseTop, and ResponseRatio for all compounds in all samples in the batch,
        /// while calculating the calibration curve using the specified sample to determine calibration curve parameters
        /// </summary>
        public void IcpQuantitate()
        {
            // PrepQuantitateBatch runs before the implementation, which quantitates the blanks
            // first and then every other enabled sample.
            Boolean average = this.IsAverageMode();
            try
            {
                this.TraceInfoMessage("Batch quantitation requested");
                this.TraceInfoMessage("Starting batch quantitation");
                this.m_icpQuantEngine.PrepQuantitateBatch();
                this.IcpQuantitateImpl(average);
                this.AcceptChanges();
                this.TraceInfoMessage("Batch quantitation completed");
            }
            catch (Exception ex)
            {
                this.TraceException("Batch quantitation failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchQuantitationFailed, ex);
            }
        }

        /// <summary>
        /// Quantitates with the event handlers disconnected: blanks through RecalcAllFqBlk, then
        /// every enabled non-blank sample. The step counter runs on across both loops, so 2 blanks
        /// and 5 other samples report steps 0 to 6.
        /// </summary>
        private void IcpQuantitateImpl(bool Average)
        {
            try
            {
                this.NotifyQuantitationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;
                this.RecalcAllFqBlk(true, ref step, Average);

                foreach (Sample smpl in this.samples.Values)
                {
                    if (!(smpl.SampleType == SampleType.Blank.ToString()))
                    {
                        if (!smpl.IsSampleDisabled())
                        {
                            smpl.IcpQuantitateImpl(Average);
                        }
                        // Disabled non-blank samples still count a step.
                        this.NotifyAnalysisStep(ref step, smpl);
                        this.CheckForCancel();
                    }
                }
                this.State = ProcessingState.Processed;
            }
            finally
            {
                this.ConnectEventHandlers(true);
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }

        /// <summary>
        /// Recalculates Concentration, ResponseTop, and ResponseRatio for the specified sample.
        /// </summary>
        /// <param name="sampleID">SampleID to Quantitate</param>
        /// <param name="notify">Whether to notify the application of recalculate progress</param>
        /// <param name="step">The application calculates progress</param>
        /// <param name="average">Indicates true if the response ratios should be averaged in the calibration fit</param>
        internal void RecalcFqBlk(bool notify, ref short step, bool average, Int16 sampleID)
        {
            // The fqBlankSamples indexer throws KeyNotFoundException when sampleID does not belong
            // to a blank sample.
            Sample smpl = this.fqBlankSamples[sampleID];
            if (!smpl.IsSampleDisabled())
            {
                smpl.IcpQuantitateImpl(average);
            }
            // With notify false no step is reported and step is unchanged; cancellation is checked
            // either way.
            if (notify)
            {
                this.NotifyAnalysisStep(ref step, smpl);
            }
            this.CheckForCancel();
        }

        /// <summary>
        /// Recalculates Concentration, ResponseTop, and ResponseRatio for all FQ blank samples.
        /// </summary>
        /// <param name="nofify">Whether to notify the application of recalculate progress</param>
        /// <param name="step">The application calculates progress</param>
        /// <param name="Average">Indicates true if the response ratios should be averaged in the calibration fit</param>
        internal void RecalcAllFqBlk(bool nofify, ref short step, bool Average)
        {
            // Runs over the blanks in ascending SampleID order. Disabled blanks are not
            // quantitated, but when nofify is true they still advance step.
            foreach (Sample smpl in this.fqBlankSamples.Values)
            {
                if (!smpl.IsSampleDisabled())
                {
                    smpl.IcpQuantitateImpl(Average);
                }
                if (nofify)
                {
                    this.NotifyAnalysisStep(ref step, smpl);
                }
                this.CheckForCancel();
            }
        }
        #endregion

        #region helper functions

        /// <summary>
        /// Returns true only when the first Batch row of this batch has CalibrationExecutionOrder
        /// equal to the name Linear; a batch with no rows, or any other order, gives false.
        /// </summary>
        public bool IsAverageMode()
        {
            bool average = false;
            QuantitationDataSet.BatchRow[] batches =
                (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select("BatchID=" + this.batchId);
            if (batches.Length > 0 && batches[0].CalibrationExecutionOrder == CalibrationExecutionOrder.Linear.ToString())
            {
                average = true;
            }
            return average;
        }

        /// <summary>
        /// Interference Correction and Background Correction
        /// </summary>
        /// <param name="average">if average cps</param>
        /// <param name="specificOrder">if order cps</param>
        /// <param name="sampleID">sample id to be corrected, or -1 for all samples</param>
        public void Correct(bool average, bool specificOrder, Int16 sampleID)
        {
            // Any negative sampleID applies interference correction to every sample; background
            // correction below always covers all samples.
            bool all = (sampleID < 0);

            // The first Batch row supplies the batch-wide correction settings.
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                String.Format("BatchID={0}", this.batchId));

            // Any Matrix-type sample in the batch turns on background correction.
            QuantitationDataSet.BatchRow[] fqblankRows =
                (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                String.Format("BatchID={0} AND SampleType='{1}'", this.batchId, SampleType.Matrix.ToString()));

            String interferenceCorrectionFilePath = null;
            bool isInterferenceCorrection = false;
            bool isGlobalCorrection = false;
            IcpGenIst istCoeff = new IcpGenIst();

            // Prepares the correction engine with the requested order and with whether the
            // calibrator can use a specific order.
            m_correction.PrepCorrection(specificOrder, m_icpQuantEngine.Calib.CanSpecificOrder);

            // Backup data for all samples is restored before any correction is applied; the same
            // call undoes partial work in the catch blocks below.
            m_correction.RestoreBackupDataForAllSamples();
            // Delete the backup correction cps
            QuantitationDataSet.PeakRow[] pRows = (QuantitationDataSet.PeakRow[])this.batchDataSet.Peak.Select(
                String.Format("BatchID={0}", this.batchId));
            // Every peak of the batch has its ResponseRatio cleared, whether or not a correction
            // runs.
            foreach (QuantitationDataSet.PeakRow pr in pRows)
            {
                pr.SetResponseRatioNull();
            }

            if (batchRows.Length > 0)
            {
                // A null, empty or None file name disables interference correction.
                if (!batchRows[0].IsInterferenceCorFileNameNull()
                    && batchRows[0].InterferenceCorFileName.Length > 0
                    && batchRows[0].InterferenceCorFileName != InterferenceCorrection.None.ToString())
                {
                    // In Custom mode the correction file is the file correct.icp, found two folders
                    // above the batch file, inside a folder named after the first row's
                    // DataFileName. Custom mode is skipped silently when that file is missing.
                    if (batchRows[0].InterferenceCorFileName == InterferenceCorrection.Custom.ToString())
                    {
                        // Worked example: batch file X:\Proj\Contents\batch.xml and DataFileName
                        // S01.d give X:\Proj\S01.d\correct.icp.
                        interferenceCorrectionFilePath = this.DataSet.BatchFiles[this.BatchID].BatchFilePath;

                        //Remove data from the file name
                        interferenceCorrectionFilePath = System.IO.Path.GetDirectoryName(interferenceCorrectionFilePath);

                        // Remove contents folder
                        interferenceCorrectionFilePath =
                            System.IO.Path.GetDirectoryName(interferenceCorrectionFilePath);
                        interferenceCorrectionFilePath = System.IO.Path.Combine(
                            interferenceCorrectionFilePath, batchRows[0].DataFileName);
                        interferenceCorrectionFilePath = System.IO.Path.Combine(
                            interferenceCorrectionFilePath, "correct.icp");
                        if (System.IO.File.Exists(interferenceCorrectionFilePath))
                        {
                            isInterferenceCorrection = true;
                        }
                    }
                    else // is global correction
                    {
                        // Any other non-empty name selects a named correction file, which is
                        // located and read further below.
                        isInterferenceCorrection = true;
                    }
                }
                if (fqblankRows.Length > 0)
                {
                    isGlobalCorrection = true;
                }
            }

            // With neither correction enabled, peak data is still stored for custom ISTD before
            // returning, as on the path that corrects.
            if (!isInterferenceCorrection && !isGlobalCorrection)
            {
                m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);
                return;
            }
            if (batchRows.Length > 0)
            {
                if (isInterferenceCorrection)
                {
                    try
                    {
                        // Custom mode already has its path. Other names are used as they are when
                        // rooted, or appended to CommonUtilities.InterferenceFilePath by plain
                        // string concatenation, so that base path needs a trailing separator:
                        // X:\Intf\ plus std.icp gives X:\Intf\std.icp.
                        if (batchRows[0].InterferenceCorFileName != InterferenceCorrection.Custom.ToString())
                        {
                            // full path 
                            if (System.IO.Path.IsPathRooted(batchRows[0].InterferenceCorFileName))
                            {
                                interferenceCorrectionFilePath = batchRows[0].InterferenceCorFileName;
                            }
                            else // not full path
                            {
                                string fpath;
                                fpath = CommonUtilities.InterferenceFilePath;

                                if (fpath == null)
                                {
                                    // This ApplicationCommandException is caught below; backups
                                    // are restored and it is rethrown unchanged.
                                    throw new ApplicationCommandException(Resources.Msg_IntfFileCannotObtained);
                                }
                                interferenceCorrectionFilePath = fpath + batchRows[0].InterferenceCorFileName;
                            }
                        }

                        m_correction.ReadInterferenceEquation(interferenceCorrectionFilePath);
                        // The all flag decides between correcting every sample and correcting only
                        // the requested one.
                        if (all)
                        {
                            m_correction.DoInterfelenceCorrectionForAllSamples();
                        }
                        else
                        {
                            m_correction.DoInterfelenceCorrection(sampleID);
                        }
                    }
                    catch (Exception ex)
                    {
                        // restore backup cps
                        m_correction.RestoreBackupDataForAllSamples();
                        // ApplicationCommandException passes through unchanged; any other failure
                        // is wrapped with its message in Msg_InterferenceCorFail.
                        if (ex is ApplicationCommandException)
                        {
                            throw;
                        }

                        throw new ApplicationCommandException(string.Format(Resources.Msg_InterferenceCorFail, ex.Message), ex);
                    }
                }
                // Peak data is stored after interference correction and before background
                // correction.
                m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);

                if (isGlobalCorrection)
                {
                    try
                    {
                        // Background correction always runs over every sample, using the first
                        // row's BkgndSubtractionMode and the average flag.
                        m_correction.DoBackgroundCorrectionForAllSamples(batchRows[0].BkgndSubtractionMode, average);
                    }
                    catch (Exception ex)
                    {
                        // Backups are restored before the failure is reported.
                        m_correction.RestoreBackupDataForAllSamples();
                        throw new ApplicationCommandException(string.Format(Resources.Msg_BackgroundCorFail, ex.Message));
                    }
                    // The calibrator receives the correction engine only after background
                    // correction succeeded.
                    m_icpQuantEngine.Calib.SetIcpCorrection(m_correction);
                }
            }
        }

        /// <summary>
        /// Clears every non-null ResponseRatio of this batch's peaks, then lets the calibrator
        /// store peak data. A failing Select is only traced, and the calibrator call still runs.
        /// </summary>
        private void StorePeakDataForCustomISTDCrntSmpl(bool average)
        {
            System.Diagnostics.Trace.WriteLineIf(
                ts.TraceVerbose, "Enter - StorePeakDataForCustomISTDCrntSmpl", CatEnter);

            QuantitationDataSet.PeakRow[] peakRows = null;
            try
            {
                peakRows =
                    (QuantitationDataSet.PeakRow[])this.batchDataSet.Peak.Select(
                    String.Format("BatchID={0}", this.batchId));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(
                    ts.TraceError,
                    ex.Message,
                    CatError);
            }

            if (peakRows != null)
            {
                foreach (QuantitationDataSet.PeakRow pr in peakRows)
                {
                    if (!pr.IsResponseRatioNull())
                    {
                        pr.SetResponseRatioNull();
                    }
                }
            }
            m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);
            System.Diagnostics.Trace.WriteLineIf(
                ts.TraceVerbose, "Finish - StorePeakDataForCustomISTDCrntSmpl", CatFinish);
        }

        #endregion

        /// <summary>
        /// Update all analyze CalibrationSettings from the attached extended properties.
        /// </summary>
        public void UpdateAnalysisOption()
        {
            // Instantiate batch attributes
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                    String.Format("BatchID={0}", this.batchId));

            // Nothing changes when the batch has no rows or no EnabledAnalysisMethods; the flags
            // keep their previous values.
            if (batchRows.Length > 0 && !batchRows[0].IsEnabledAnalysisMethodsNull())
            {
                Dictionary<string, string> dict = XmlUtil.ParseXMLMethodItem(batchRows[0].EnabledAnalysisMethods);

                // A missing key leaves its flag unchanged. A present value that Convert.ToBoolean
                // cannot read as True or False throws FormatException.
                if (dict.ContainsKey(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString()))
                {
                    this.m_doFQ = Convert.ToBoolean(
                            dict[EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString()]);
                }

                if (dict.ContainsKey(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()))
                {
                    this.m_doSQ = Convert.ToBoolean(
                            dict[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()]);
                }

                if (dict.ContainsKey(EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()))
                {
                    this.m_doQC = Convert.ToBoolean(
                            dict[EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()]);
                }

                if (dict.ContainsKey(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()))
                {
                    this.m_doIR = Convert.ToBoolean(
                            dict[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()]);
                }

                if (dict.ContainsKey(EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString()))
                {
                    this.m_doID = Convert.ToBoolean(
                            dict[EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString()]);
                }
            }
        }

        /// <summary>
        /// Notify when the analysis start using the parameters user settings.
        /// </summary>
        /// <param name="doFQ">Whether to do quantitation in this analysis</param>
        /// <param name="doSQ">Whether to do semi-quantitation in this analysis</param>
        /// <param name="doIsotope">Whether to do isotop ratio in this analysis</param>
        public void IcpNotifyAnalysisStart(bool doFQ, bool doSQ, bool doIsotope)
        {
            // The step count per sample is later multiplied by the sample count. With FQ the base
            // is 3, plus one each for SQ and isotope: FQ, SQ and isotope over 10 samples give 5
            // per sample, 50 in total.
            int stepsPerSample = 0;
            if (doFQ)
            {
                stepsPerSample = 3;

                if (doSQ)
                {
                    stepsPerSample += 1;
                }

                if (doIsotope)
                {
                    stepsPerSample += 1;
                }
            }
            else if (doSQ || doIsotope)
            {
                // Isotope Ratio or Semi-quant analysis may
                // just update those results for all samples.
                // This means one step for all samples instead
                // of one step per sample
                stepsPerSample = 1;

                // Without FQ the base is 1: SQ alone gives 2 per sample, SQ and isotope give 3.
                // With no method enabled the count stays 0.
                if (doSQ)
                {
                    stepsPerSample += 1;
                }

                if (doIsotope)
                {
                    stepsPerSample += 1;
                }
            }
            this.NotifyAnalysisStart(stepsPerSample);
        }
        /// <summary>
        /// Notify when the analysis end using the parameters user settings.
        /// </summary>
        public void IcpNotifyAnalysisEnd()
        {
            // Ends a run begun with IcpNotifyAnalysisStart: stamps the analysis time and raises
            // BatchAnalyzed, closes progress and drops any pending cancel request.
            this.OnBatchAnalyzed();
            this.NotifyAnalysisEnd();
            this.cancelRequested = false;
        }

        #region set samples.

        /// <summary>
        /// Rebuilds every sample list from this batch's rows. Event handlers are connected once,
        /// after all samples exist.
        /// </summary>
        private void CreateSamples()
        {
            QuantitationDataSet.BatchRow[] sampleRows =
                (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(String.Concat("BatchID=", this.batchId));
            // A SortedList keyed by SampleID, so every loop over samples.Values runs in ascending
            // SampleID order.
            this.samples = new SortedList<short, Sample>(sampleRows.Length);
            this.matrixSamples = new SortedList<short, Sample>();
            this.targetSamples = new SortedList<short, Sample>();
            this.fqBlankSamples = new SortedList<short, Sample>();
            this.calibrationSamples = new SortedList<short, CalibrationSample>();
            foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
            {
                // notify true raises CompoundListChanged for each sample as it is added.
                this.AddSampleImpl(sampleRow, true);
            }
            this.ConnectEventHandlers(true);
        }

        /// <summary>
        /// Creates the Sample or CalibrationSample for a Batch row and files it by type: Blank goes
        /// to fqBlankSamples, the calibration category to calibrationSamples with a
        /// CalibrationChanged subscription, everything else to targetSamples. Every sample also
        /// goes to samples, and SortedList.Add throws ArgumentException for a SampleID already
        /// present.
        /// </summary>
        private Sample AddSampleImpl(QuantitationDataSet.BatchRow sampleRow, bool notify)
        {
            Sample retSmpl = null;
            Int16 sampleId = sampleRow.SampleID;

            // Add sample
            SampleType sampleType = SampleType.Sample;
            Sample smpl;
            bool isUserDefType = false;
            try
            {
                // Enum.Parse throws for a null or unknown type name; such rows are treated as
                // user-defined types.
                sampleType = (SampleType)Enum.Parse(typeof(SampleType), sampleRow.SampleType);
            }
            catch (Exception)
            {
                isUserDefType = true;
            }

            if (!isUserDefType)
            {
                if (sampleType.ToString() == SampleType.Blank.ToString())
                {
                    smpl = new Sample(this, sampleRow);
                    // Blanks are kept out of targetSamples, so loops over targetSamples never see
                    // them.
                    this.fqBlankSamples.Add(sampleId, smpl);
                    this.samples.Add(sampleId, smpl);
                    retSmpl = smpl;
                }
                else
                {
                    // The category comes from the QC configuration, so a SampleType name can count
                    // as calibration.
                    switch (IcpBatchUtilities.GetSampleTypeCatrgory(
                            sampleType.ToString(), this.BatchQCDataSetWrapper))
                    {
                        case QCCategory.Calib:
                            CalibrationSample calSample = new CalibrationSample(this, sampleRow);
                            this.calibrationSamples.Add(sampleId, calSample);
                            this.samples.Add(sampleId, calSample);
                            // DeleteSampleImpl and Dispose remove this subscription again.
                            calSample.CalibrationChanged += new CalibrationChangedEventHandler(
                                this.CalibrationChangedEventHandler);
                            retSmpl = calSample;
                            break;
                        default:
                            smpl = new Sample(this, sampleRow);
                            this.targetSamples.Add(sampleId, smpl);
                            this.samples.Add(sampleId, smpl);
                            retSmpl = smpl;
                            break;
                    }
                }
            }
            else
            {
                smpl = new Sample(this, sampleRow);
                // Types outside the SampleType enum are handled like ordinary target samples.
                this.targetSamples.Add(sampleId, smpl);
                this.samples.Add(sampleId, smpl);
                retSmpl = smpl;
            }

            if (notify)
            {
                // CompoundListChanged is raised before the shared calculators are assigned below.
                this.OnCompoundListChanged(retSmpl);
            }
            if (retSmpl != null)
            {
                // Each sample gets the batch's ISTD, quantitation and correction instances.
                retSmpl.IstdCalc = this.m_istdcalc;
                retSmpl.IcpQuant = this.m_icpQuantEngine;
                retSmpl.IcpCorr = this.m_correction;
            }

            return retSmpl;
        }

        /// <summary>
        /// Disposes the sample for this row's SampleID and removes it from every list; an id that
        /// is not present is ignored.
        /// </summary>
        private void DeleteSampleImpl(QuantitationDataSet.BatchRow sampleRow)
        {
            Int16 sampleId = sampleRow.SampleID;
            if (this.samples.ContainsKey(sampleId))
            {
                this.samples[sampleId].Dispose();
                this.samples.Remove(sampleId);

                // A sample is in at most one of targetSamples and calibrationSamples; blanks are
                // checked separately below because they are in neither.
                if (this.targetSamples.ContainsKey(sampleId))
                {
                    this.targetSamples.Remove(sampleId);
                }
                else if (this.calibrationSamples.ContainsKey(sampleId))
                {
                    // Unsubscribes before removal, so the removed calibration sample's
                    // CalibrationChanged no longer calls this batch.
                    this.calibrationSamples[sampleId].CalibrationChanged -=
                                new CalibrationChangedEventHandler(this.CalibrationChangedEventHandler);
                    this.calibrationSamples.Remove(sampleId);
                }

                if (fqBlankSamples.ContainsKey(sampleId))
                {
                    fqBlankSamples.Remove(sampleId);
                }
            }
        }

        #endregion


        /// <summary>
        /// Gets whether the specified sample type is a calibration sample type
        /// </summary>
        public bool IsCalibCaregorySample(string sampleType)
        {
            // True only when the QC-aware category lookup returns QCCategory.Calib.
            switch (IcpBatchUtilities.GetSampleTypeCatrgory(
                    sampleType, this.BatchQCDataSetWrapper))
            {
                case QCCategory.Calib:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Get the analysismode of this batch.
        /// </summary>
        public string GetAnalysisMode()
        {
            // Select with no filter returns the rows of every batch in the data set. The first
            // non-null AnalysisMode wins; with none, the call throws Msg_AnalysisModeNotObtained.
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select();

            foreach(QuantitationDataSet.BatchRow row in rows)
            {
                if (!row.IsAnalysisModeNull())
                {
                    return row.AnalysisMode;
                }
            }
            
            throw new ApplicationCommandException(Resources.Msg_AnalysisModeNotObtained);
        }

        /// <summary>
        /// Get calibration calculated concentration after calibration analysis
        /// key=sampleID value=solution concentration
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="compoundId">compoundId</param>
        /// <returns>Solution concentration</returns>
        public Dictionary<short, double> GetCalibCalculatedConc(short sampleId, short compoundId)
        {
            // GetSample throws ApplicationCommandException for an unknown sampleId.
            return GetSample(sampleId).GetCompound(compoundId).GetCompoundCalibCaluculatedConc();
        }

        public void ClearSQFactorCache()
        {
            m_sqInfoManager.Reset();
        }

        /// <summary>
        /// Get semiquantitation type and value
        /// </summary>
        public List<ISQFactorInfo> GetSemiQFactor(SemiQFactorType factorType, Int16 sampleId)
        {
            return m_sqInfoManager.GetFactors(factorType, sampleId);
        }

        /// <summary>
        /// Get semiquantitation mode
        /// </summary>
        /// <returns></returns>
        public SQMode GetSQMode()
        {
            return m_sqInfoManager.GetSQMode();
        }

        internal void ClearCalibInfoCache()
        {
            // Cached CalibrationIDs and calibration rows are otherwise kept for the life of the
            // batch; AnalyzeImpl and the calibrate flows call this after filling calibration info.
            m_calibIDCache.Clear();
            m_calibRowCache.Clear();
        }

        /// <summary>
        /// Two-level cache lookup: SampleID to CalibrationID, then "CalibrationID_CompoundID" to
        /// the Calibration rows. Example: a compound row of sample 4 whose sample has CalibrationID
        /// 2 and CompoundID 7 uses key "2_7"; the first call selects and caches the rows, later
        /// calls return the same array.
        /// </summary>
        internal QuantitationDataSet.CalibrationRow[] GetCalibForCompound(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            short calibrationID;
            string filter, key;
            if (m_calibIDCache.ContainsKey(elemRow.SampleID))
            {
                calibrationID = m_calibIDCache[elemRow.SampleID];
            }
            else
            {
                QuantitationDataSet.BatchRow sampleRow = this.DataSet.GetSampleRow(elemRow.BatchID, elemRow.SampleID);
                if (sampleRow.IsCalibrationIDNull())
                {
                    // A sample without CalibrationID gets an empty array and is not cached, so its
                    // row is looked up again on the next call.
                    return new QuantitationDataSet.CalibrationRow[0];
                }
                calibrationID = sampleRow.CalibrationID;
                m_calibIDCache.Add(elemRow.SampleID, calibrationID);
            }

            key = String.Format("{0}_{1}", calibrationID, elemRow.CompoundID);
            if (m_calibRowCache.ContainsKey(key))
            {
                return m_calibRowCache[key];
            }

            filter = String.Format("CalibrationID={0} AND CompoundID={1}", calibrationID, elemRow.CompoundID);

            QuantitationDataSet.CalibrationRow[] calRows =
                (QuantitationDataSet.CalibrationRow[])this.DataSet.Calibration.Select(filter);
            // An empty Select result is cached too, and is returned until ClearCalibInfoCache
            // runs.
            m_calibRowCache.Add(key, calRows);
            return calRows;
        }

        private bool IsTimeChart(Int16 sampleID)
        {
            // True only when the row's DataModeOfSample equals the TimeResolved name.
            QuantitationDataSet.BatchRow sampleRow = this.DataSet.GetSampleRow(this.BatchID, sampleID);

            if (sampleRow.DataModeOfSample == DataModeOfSample.TimeResolved.ToString())
            {
                return true;
            }

            return false;
        }

        private bool IsCalib(string sampleType)
        {
            return IcpBatchUtilities.IsCalibCaregorySample(
                sampleType, this.BatchQCDataSetWrapper);
        }
        
        /// <summary>
        /// Forces semi-quant processing of all samples when SQ is enabled in EnabledAnalysisMethods
        /// and the SQ global file has been updated. A missing row, an empty or null setting, an
        /// absent key, or a value bool.TryParse rejects ends the check quietly.
        /// </summary>
        private void SQGlobalFileChecker(AppCommandContext commandContext)
        {
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(String.Format("BatchID={0}", this.BatchID));
            if (batchRows == null || batchRows.Length == 0)
            {
                return;
            }

            QuantitationDataSet.BatchRow batchR = batchRows[0];
            string enabledAnalysisMethods = batchR.IsEnabledAnalysisMethodsNull() ? string.Empty : batchR.EnabledAnalysisMethods;
            if (string.IsNullOrEmpty(enabledAnalysisMethods))
            {
                return;
            }
            Dictionary<string, string> dict = XmlUtil.ParseXMLMethodItem(enabledAnalysisMethods);
            if (!dict.ContainsKey(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()))
            {
                return;
            }
            bool doSQ;
            if (!bool.TryParse(dict[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()], out doSQ))
            {
                return;
            }
            if (!doSQ)
            {
                return;
            }
            if (IcpBatchUtilities.IsSQGlobFileUpdated(batchR, commandContext))
            {
                this.SetSQProcessForceAll();
            }
        }

        /// <summary>
        /// Finds the calibration blanks for a compound: Calibration rows of the sample's
        /// CalibrationID with LevelConcentration 0 and a standard path name, matched to samples
        /// whose DataFileName equals that path name exactly. Example: rows at levels 0, 1 and 10
        /// with paths Blk.d, L1.d and L10.d return the sample whose DataFileName is Blk.d.
        /// </summary>
        internal List<Sample> GetCalBlankSamples(Int16 currentSampleId, Int16 compoundID)
        {
            List<Sample> calBlanks = new List<Sample>();
            List<string> calBlankFileNames = new List<string>();
            Sample sample = null;
            // GetSample throws for an unknown id rather than returning null.
            sample = this.GetSample(currentSampleId);
            if (sample != null && !sample.SampleRow.IsCalibrationIDNull())
            {
                string filter = String.Format("CalibrationID={0} AND CompoundID={1}", sample.CalibrationID, compoundID);
                QuantitationDataSet.CalibrationRow[] calibrationRows = (QuantitationDataSet.CalibrationRow[])this.DataSet.Calibration.Select(filter);
                foreach (QuantitationDataSet.CalibrationRow calRow in calibrationRows)
                {
                    if (!calRow.IsLevelConcentrationNull() && calRow.LevelConcentration == 0 && !calRow.IsCalibrationSTDPathNameNull())
                    {
                        calBlankFileNames.Add(calRow.CalibrationSTDPathName);
                    }
                }

                foreach (Sample smplelem in this.GetSamples())
                {
                    if (calBlankFileNames.Contains(smplelem.SampleRow.DataFileName))
                    {
                        calBlanks.Add(smplelem);
                    }
                }
            }
            return calBlanks;
        }
    }
}
