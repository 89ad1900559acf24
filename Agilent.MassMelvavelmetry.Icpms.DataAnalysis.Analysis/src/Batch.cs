/*
 * Holds the batch's samples in SortedLists keyed by SampleID, together with trace categories and
 * the generic analyze, integrate, calibrate and quantitate flows. ConnectEventHandlers wires data
 * set column and row events, so edits to sample type, level name, multipliers, Disabled, fit
 * settings, calibration levels and peak rejects rebuild sample lists, redo bracketing, invalidate
 * results and pass the edit to StoreProcessRangeInfo. Most long operations disconnect these
 * handlers, mark State Dirty and report progress through BatchAnalysisContext. Their finally
 * blocks then reconnect the handlers, raise BatchAnalyzed and clear the cancel flag. Bracketing
 * gives each sample either every leveled calibration sample or the calibration blocks acquired
 * around it.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Text;

    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassMelvavelmetry.Icpms;


    using SystemBase = System.Object;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;
    using System.Data.Common;

    /// <summary>
    /// The Batch class is central to the Quantitation Engine, and
    /// orchestrates the overall quantitation of the batch.
    /// </summary>

    public partial class Batch : BatchAnalysisBase, IScriptableBatch
    {
        /// <summary>
        /// Trace category strings, for example CatInfo is "[INFO] Batch" and CatEnter is
        /// "[Enter]Batch", with no space.
        /// </summary>
        private const string CatBase = "Batch";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;
        private const int MaxTuneStep = 6;
        private const int MaxRepetition = 100;
        public const int Category_Sample = 1;
        public const int Category_Calibration = 3;
        public const int Category_FQBlank = 100;
        /// <summary>
        /// Names of the columns whose change handlers below pass the edit to StoreProcessRangeInfo.
        /// </summary>
        private const string ProcessColSampleType = "SampleType";
        private const string ProcessColLevelName = "LevelName";
        private const string ProcessColDisabled = "Disabled";
        private const string ProcessColISTDConcLevel = "ISTDConcLevel";
        private const string ProcessColDilution = "Dilution";
        private const string ProcessColISTDCompoundID = "ISTDCompoundID";
        private const string ProcessColCurveFit = "CurveFit";
        private const string ProcessColCurveFitWeight = "CurveFitWeight";
        private const string ProcessColCurveFitOrigin = "CurveFitOrigin";
        private const string ProcessColLevelEnable = "LevelEnable";
        private const string ProcessColLevelConcentration = "LevelConcentration";
        private const string ProcessColSpecificProcKeyword = "SpecificProcKeyword";
        private const string ProcessColFixISTDRefDataFile = "FixISTDRefDataFile";
        private const string ProcessColReject = "Reject";
        /// <summary>
        /// Sample type name lists built once from enum names: Matrix, Blank and Sample; the three
        /// SQ types; and Resolution.
        /// </summary>
        static readonly string[] s_InfluencedSampleType =
        { SampleType.Matrix.ToString(), SampleType.Blank.ToString(), SampleType.Sample.ToString() };
        static readonly string[] s_SQInfluencedSampleType =
        { Icpms.DataAnalysis.SampleType.SQISTD.ToString(), Icpms.DataAnalysis.SampleType.SQBlk.ToString(), Icpms.DataAnalysis.SampleType.SQStd.ToString() };
        static readonly string[] s_IRInfluencedSampleType =
        { Icpms.DataAnalysis.SampleType.Resolution.ToString() };

        private BatchDataSet batchDataSet;
        private short batchId;
        private BatchAttributes batchAttributes;
        /// <summary>
        /// All samples, keyed and ordered by SampleID. Each sample added through AddSampleImpl is
        /// also in exactly one of fqBlankSamples, calibrationSamples or targetSamples.
        /// </summary>
        private SortedList<short, Sample> samples;
        private SortedList<short, CalibrationSample> calibrationSamples;
        private SortedList<short, Sample> matrixSamples;
        private SortedList<short, Sample> targetSamples;
        private BracketingType bracketingType;
        /// <summary>
        /// Built by InitCalibrationBlocks only for non-default bracketing: runs of consecutive
        /// leveled calibration samples in acquisition order, read by
        /// GetOverlappedCalibrationBracket.
        /// </summary>
        private List<List<CalibrationSample>> calibrationBlocks;
        /// <summary>
        /// Set by CancelBatchProcessing. CheckForCancel acts on it at the next check, and the
        /// finally blocks of the flows clear it.
        /// </summary>
        private bool cancelRequested;

        // This is used to store information on peak areas before the area is reduced (such as when subtracting CPS from a blank sample).
        private Dictionary<string, ChromCalInfo> m_chromCalInfo = null;
        /// <summary>
        /// Set and cleared by Begin/EndManualIntegration and Begin/EndClearManualIntegration. They
        /// are plain booleans, so a nested Begin is ended by the first End.
        /// </summary>
        private bool m_isManulaIntegrationRunning = false;
        private bool m_isClearManualIntegrationRunning = false;

        /// <summary>
        /// Removes the subscriptions this batch made, disposes every sample and calls the static
        /// IcpDataAccess.CloseAllSamples. base.Dispose runs whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ConnectEventHandlers(false);
                foreach (CalibrationSample smpl in this.calibrationSamples.Values)
                {
                    smpl.CalibrationChanged -=
                        new CalibrationChangedEventHandler(this.CalibrationChangedEventHandler);
                }

                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.Dispose();
                }

                IcpDataAccess.CloseAllSamples();
            }
            base.Dispose(disposing);
        }

        protected override string ErrorCategory
        {
            get { return Batch.CatError; }
        }

        protected override string WarningCategory
        {
            get { return Batch.CatWarning; }
        }

        protected override string InfoCategory
        {
            get { return Batch.CatInfo; }
        }

        /// <summary>
        /// The DataSet containing the batch
        /// </summary>
        public override BatchDataSet DataSet
        {
            get { return this.batchDataSet; }
        }

        /// <summary>
        /// The BatchID corresponding to the batch object
        /// </summary>
        public short BatchID
        {
            get { return this.batchId; }
        }

        /// <summary>
        /// The number of samples in the batch
        /// </summary>
        public int SampleCount
        {
            get { return this.samples.Count; }
        }

        /// <summary>
        /// The BatchAttributes associated with this batch
        /// </summary>
        public BatchAttributes BatchAttributes
        {
            get { return this.batchAttributes; }
        }

        /// <summary>
        /// Gets and sets the batch bracketing type
        /// </summary>
        public BracketingType BracketingType
        {
            // Changing the type here does not rebuild any calibration tables;
            // InitCalibrationBracketing does that, and Overlapped needs calibrationBlocks, which
            // it builds for non-default types.
            get { return this.bracketingType; }
            set { this.bracketingType = value; }
        }

        #region TRIA Analyze and other TRIA functions as reference.
        /// <summary>
        /// Analyzes the specified sample or all samples if -1 is the specified sampleId
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples
        /// </param>
        /// <param name="specificOrder">
        /// true to calibrate samples in a custom user-specific order
        /// </param>
        /// <param name="integrationOnly">
        /// true to analyze for integration only
        /// </param>
        public void Analyze(
            Int16 sampleId, bool integrationOnly, 
            bool specificOrder)
        {
            // Relative ISTD batches are only integrated, for every sample, whatever sampleId says.
            // Otherwise the flow matches IcpAnalyze, but uses the non-ICP implementations and
            // passes integrationOnly to the bounded path as well. Failures, cancellation included,
            // become Msg_BatchAnalysisFailed.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - Analyze", Batch.CatEnter);
                this.m_processing = true;

                if (this.BatchAttributes.RelativeISTD)
                {
                    this.TraceInfoMessage("Relative ISTD mode");
                    // IntegrateImpl closes progress and raises BatchAnalyzed itself; the ISTD
                    // stability data are neither cleared nor updated on this path.
                    this.IntegrateImpl();
                }
                else
                {
                    // Clear the list of ISTDs at the beginning of the batch
                    this.m_istdStblCalc.Clear();

                    // Any negative id selects every sample.
                    Boolean all = (sampleId < 0);

                    // Determine whether to do an partial or a full re-analysis
                    if (all && m_procRangeInfo.DoOptimize)
                    {
                        // Analyze the optimized range only
                        this.OptimizedAnalyzeImpl(integrationOnly, specificOrder);
                    }
                    else
                    {
                        // Do a full analysis of the batch
                        this.AnalyzeImpl(sampleId, integrationOnly, specificOrder);
                    }
                    // Update the ISTD CPS stability after the analysis
                    this.m_istdStblCalc.UpdateAll(this.BatchID, specificOrder);
                }
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                this.TraceException("Batch analysis failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchAnalysisFailed, ex);
            }
            finally
            {
                this.m_processing = false;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Analyze", Batch.CatFinish);
            }
        }

        /// <summary>
        /// Analyzes the specified sample or all samples if -1 is the specified sampleId;
        /// implements full re-analysis of the batch
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId or -1 to indicate all samples
        /// </param>
        private void AnalyzeImpl(
            Int16 sampleId, bool integrationOnly, 
            bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            Boolean all = (sampleId < 0);
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - AnalyzeImpl", Batch.CatEnter);
                this.State = ProcessingState.Dirty;

                // recalibrate part
                bool recalibEnabled;
                // A new recalibrator is built for each run and reset before use.
                ChromParamRecalibrator recalibrator = new ChromParamRecalibrator(
                    this.DataSet, this.batchId, specificOrder, BatchQCDataSetWrapper);

                // reset all recalib info
                recalibrator.ResetRecalibAll();

                recalibEnabled = recalibrator.RecalibEnabled;

                IEnumerable<Sample> samplesSorted;
                // With recalibration enabled, samples are processed calibration-category first,
                // each group in ProcessOrder or acquisition order; otherwise they run in SampleID
                // order.
                if (recalibEnabled)
                {
                    // sort the samples
                    samplesSorted = this.GetSortedSamples(sampleId, specificOrder);
                }
                else
                {
                    samplesSorted = this.samples.Values;
                }

                foreach (Sample smpl in samplesSorted)
                {
                    if (all || sampleId == smpl.SampleID)
                    {
                        // Integrate
                        if (!smpl.IsSampleDisabled())
                        {
                            // recalibrate
                            if (recalibEnabled)
                            {
                                // detect the recalibrate info sample
                                if (IcpBatchUtilities.IsCalibCaregorySample(
                                        smpl.SampleRow.SampleType, this.BatchQCDataSetWrapper) &&
                                    !smpl.SampleRow.IsLevelNameNull() &&
                                    !smpl.SampleRow.IsChromRecalibLevelNull() &&
                                    smpl.SampleRow.LevelName == smpl.SampleRow.ChromRecalibLevel)
                                {
                                    // A calibration sample whose LevelName equals its
                                    // ChromRecalibLevel is integrated before Recalib runs and is
                                    // integrated again below.
                                    smpl.IntegrateImpl(false);
                                }
                                // Recalib runs for every enabled sample in scope when
                                // recalibration is enabled.
                                recalibrator.Recalib(smpl.SampleRow);
                            }
                            smpl.ReadChromDetectorModeFromDatafile(this.DataSet, smpl.SampleRow, smpl.DataAccess);
                            smpl.IntegrateImpl(false);
                        }
                        else
                        {
                            // Disabled samples in scope lose their previous results.
                            smpl.ClearResults();
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // Integration-only runs return here with State still Dirty.
                if (integrationOnly)
                {
                    return;
                }
                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);
                // Chromatographic calibration info from earlier runs is dropped before peak data
                // is stored and calibration runs.
                this.ClearChromCalibrationInfo();

                this.m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);

                foreach (Sample smpl in this.samples.Values)
                {
                    // All-sample runs calibrate every sample; a single-sample run calibrates only
                    // samples that feed calibration rows. CalibrateImpl is called with false here,
                    // not with average.
                    if (all || this.m_icpQuantEngine.Calib.IsSampleForCalibRow(smpl.SampleID))
                    {
                        smpl.CalibrateImpl(false);
                    }
                }

                foreach (Sample smpl in this.samples.Values)
                {
                    // Calibration info is filled and counted only for samples in scope.
                    if (all || sampleId == smpl.SampleID)
                    {
                        smpl.FillCalInfoImpl();
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    }
                }

                // The CalibrationID and calibration row caches are emptied before quantitation
                // starts.
                this.ClearCalibInfoCache();
                List<Int16> quantitatedSampleIDs = new List<Int16>(this.GetQuantitatedSamples(sampleId));
                // Quantitate
                foreach (CalibrationSample smpl in this.calibrationSamples.Values)
                {
                    // Calibration samples are quantitated first: every enabled one for an
                    // all-sample run, otherwise those sharing the requested sample's
                    // CalibrationID, or only the requested sample.
                    if (all)
                    {
                        if (!smpl.IsSampleDisabled())
                        {
                            smpl.QuantitateImpl();
                        }
                    }
                    else if (quantitatedSampleIDs.Count > 0)
                    {
                        if (quantitatedSampleIDs.Contains(smpl.SampleID))
                        {
                            smpl.QuantitateImpl();
                        }
                    }
                    else if (sampleId == smpl.SampleID)
                    {
                        smpl.QuantitateImpl();
                    }

                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }
                // Matrix samples in scope follow the calibration samples.
                foreach (Sample smpl in this.matrixSamples.Values)
                {
                    if (all || sampleId == smpl.SampleID)
                    {
                        if (!smpl.IsSampleDisabled())
                        {
                            smpl.QuantitateImpl();
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // Enabled blanks are always quantitated, whatever sampleId is, and are collected
                // for the target samples.
                List<Sample> fqBlankSmplListToCalc = new List<Sample>();
                foreach (Sample smpl in this.fqBlankSamples.Values)
                {
                    if (!smpl.IsSampleDisabled())
                    {
                        smpl.QuantitateImpl();
                        fqBlankSmplListToCalc.Add(smpl);
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                foreach (Sample smpl in this.targetSamples.Values)
                {
                    if (!smpl.IsSampleDisabled())
                    {
                        if (all)
                        {
                            // Each target first receives the enabled blanks, then is quantitated.
                            // Example: blank 2 enabled and blank 3 disabled give every target an
                            // array holding only sample 2.
                            smpl.UpdateFqBlkSample(fqBlankSmplListToCalc.ToArray());
                            smpl.QuantitateImpl();
                        }
                        else if (quantitatedSampleIDs.Count > 0)
                        {
                            if (quantitatedSampleIDs.Contains(smpl.SampleID))
                            {
                                smpl.UpdateFqBlkSample(fqBlankSmplListToCalc.ToArray());
                                smpl.QuantitateImpl();
                            }
                        }
                        else if (sampleId == smpl.SampleID)
                        {
                            smpl.UpdateFqBlkSample(fqBlankSmplListToCalc.ToArray());
                            smpl.QuantitateImpl();
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // Reached only when every loop finished without cancellation or failure.
                this.State = ProcessingState.Processed;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - AnalyzeImpl", Batch.CatFinish);
            }
        }

        /// <summary>
        /// Analyzes the specified sample or all samples if -1 is the specified sampleId;
        /// implements bounded analysis of the batch
        /// </summary>
        private void OptimizedAnalyzeImpl(bool integrationOnly, bool specificOrder)
        {
            // extraNotifyNum is the number of steps each sample reports in the quantitation loops:
            // 1 normally, 2 when only custom parameters changed and the calibration pass, with its
            // own steps, is skipped.
            Boolean average = this.IsAverageMode();
            int extraNotifyNum = 1;
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - AnalyzeImpl", Batch.CatEnter);
                this.State = ProcessingState.Dirty;

                // Integrate
                foreach (Sample smpl in this.samples.Values)
                {
                    // Only samples in the recorded range are integrated or cleared, but every
                    // sample counts a step.
                    if (m_procRangeInfo.Contains(smpl.SampleID))
                    {
                        if (smpl.IsSampleDisabled())
                        {
                            smpl.ClearResults();
                        }
                        else if (m_procRangeInfo.RequestIntegrate)
                        {
                            // Unlike the ICP path, integration here depends only on
                            // RequestIntegrate, not on the data mode.
                            smpl.ReadChromDetectorModeFromDatafile(this.DataSet, smpl.SampleRow, smpl.DataAccess);
                            smpl.IntegrateImpl(false);
                        }
                    }
                    this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    this.CheckForCancel();
                }

                // Integration-only runs end here with State Dirty.
                if (integrationOnly)
                {
                    return;
                }

                // The step is 1 step if OnlyCustomParamChange=true. It means that withing the Calibration setting only changed on Custom ISTD.
                if (m_procRangeInfo.OnlyCustomParamChange)
                {
                    extraNotifyNum = 2;
                }
                else
                {
                    this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);
                    // Chromatographic calibration info is dropped before peak data is stored, as
                    // in the full path.
                    this.ClearChromCalibrationInfo();

                    this.m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);

                    if (integrationOnly)
                    {
                        return;
                    }

                    foreach (Sample smpl in this.samples.Values)
                    {
                        // Samples that feed calibration rows are always recalibrated; other
                        // in-range samples only when integration or FQ-blank calibration was
                        // requested. These calls pass average.
                        if (this.m_icpQuantEngine.Calib.IsSampleForCalibRow(smpl.SampleID))
                        {
                            smpl.CalibrateImpl(average);
                        }
                        else if (m_procRangeInfo.Contains(smpl.SampleID))
                        {
                            if (m_procRangeInfo.RequestIntegrate || m_procRangeInfo.RequestFQBlkCalibrate)
                            {
                                smpl.CalibrateImpl(average);
                            }
                        }
                    }

                    // Calibration info is refilled for every sample, and each counts one step.
                    foreach (Sample smpl in this.samples.Values)
                    {
                        smpl.FillCalInfoImpl();
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    }

                    // Caches are emptied after calibration info is refilled and before
                    // quantitation.
                    this.ClearCalibInfoCache();
                }

                // Quantitate
                foreach (CalibrationSample smpl in this.calibrationSamples.Values)
                {
                    // Calibration samples outside the range are skipped but still report
                    // extraNotifyNum steps.
                    if (m_procRangeInfo.Contains(smpl.SampleID))
                    {
                        if (m_procRangeInfo.IsAnalyzeAllCompounds(smpl.SampleID))
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.QuantitateImpl();
                            }
                        }
                        else if (!smpl.IsSampleDisabled())
                        {
                            foreach (Int16 compoundID in m_procRangeInfo[smpl.SampleID])
                            {
                                smpl.QuantitateImpl(compoundID);
                            }
                        }
                    }
                    // There only two processes to process CalibratedCurveCCOverLimitFlag, Quant CC sample and recalculate Target sample.
                    // Therefore set the notify step as 2.
                    for (int i = 0; i < extraNotifyNum; i++)
                    {
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    }

                    this.CheckForCancel();
                }

                List<Sample> fqBlankSmplListToCalc = new List<Sample>();
                // Enabled blanks are always requantitated, in range or not, and passed to the
                // targets below.
                foreach (Sample smpl in this.fqBlankSamples.Values)
                {
                    if (!smpl.IsSampleDisabled())
                    {
                        smpl.QuantitateImpl();
                        fqBlankSmplListToCalc.Add(smpl);
                    }
                    for (int i = 0; i < extraNotifyNum; i++)
                    {
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    }

                    this.CheckForCancel();
                }

                foreach (Sample smpl in this.targetSamples.Values)
                {
                    if (m_procRangeInfo.Contains(smpl.SampleID))
                    {
                        if (m_procRangeInfo.IsAnalyzeAllCompounds(smpl.SampleID))
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.UpdateFqBlkSample(fqBlankSmplListToCalc.ToArray());
                                // A full requantitation of the sample first invalidates its
                                // previously quantitated compounds.
                                smpl.InvalidateQuantitatedCompounds();
                                smpl.QuantitateImpl();
                            }
                        }
                        else
                        {
                            if (!smpl.IsSampleDisabled())
                            {
                                smpl.UpdateFqBlkSample(fqBlankSmplListToCalc.ToArray());
                                // Only the recorded compounds are requantitated, after the blank
                                // list is updated.
                                foreach (Int16 compoundID in m_procRangeInfo[smpl.SampleID])
                                {
                                    smpl.QuantitateImpl(compoundID);
                                }
                            }
                        }
                    }

                    // Example: with extraNotifyNum 2, three calibration samples, one blank and
                    // four targets, the three quantitation loops report 16 steps.
                    for (int i = 0; i < extraNotifyNum; i++)
                    {
                        this.NotifyAnalysisStep(ref this.m_AnalysisStep, smpl);
                    }

                    this.CheckForCancel();
                }

                this.State = ProcessingState.Processed;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - AnalyzeImpl", Batch.CatFinish);
            }
        }

        /// <summary>
        /// Clears all quantitation results
        /// </summary>
        public void ClearResults()
        {
            // Clears every sample's results in bulk mode. BeginClearResults stops column events
            // and handlers and puts the tables into load mode, and EndClearResults in finally
            // undoes that even on failure, after pending changes have been rejected.
            try
            {
                this.TraceInfoMessage("Clearing batch analysis results");
                this.BeginClearResults();
                this.State = ProcessingState.Dirty;
                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.ClearResults();
                }

                this.AcceptChanges();
                this.TraceInfoMessage("Finished clearing batch analysis results");
            }
            catch (Exception ex)
            {
                // Rejects every pending change in the data set, not only those made by this call.
                this.RejectChanges();
                this.TraceException("Failed to clear batch results", ex);
                throw new ApplicationCommandException(Resources.Msg_FailedToClearResults, ex);
            }

            finally
            {
                this.EndClearResults();
            }
        }

        /// <summary>
        /// Clears calibration for all compounds in the batch
        /// </summary>
        public void ClearCalibration()
        {
            // Same bulk pattern as ClearResults, clearing the calibration of every sample.
            try
            {
                this.TraceInfoMessage("Clearing batch calibration");
                this.BeginClearResults();
                this.State = ProcessingState.Dirty;
                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.ClearCalibration();
                }
                this.AcceptChanges();
                this.TraceInfoMessage("Finished clearing batch calibration");
            }
            catch (Exception ex)
            {
                this.RejectChanges();
                this.TraceException("Failed to clear batch calibration", ex);
                throw new ApplicationCommandException(Resources.Msg_FailedToClearCalibration, ex);
            }
            finally
            {
                this.EndClearResults();
            }
        }

        /// <summary>
        /// Clears calibration for the specified compounds in the batch
        /// </summary>
        /// <param name="compoundIds">CompoundIds of the compounds for which calibration is to be cleared</param>
        public void ClearCalibration(Int16[] compoundIds)
        {
            // Clears each listed compound in every sample. An empty array only switches bulk mode
            // on and off and accepts changes, leaving State as it was.
            try
            {
                this.BeginClearResults();
                foreach (Int16 compoundId in compoundIds)
                {
                    this.TraceInfoMessage("Clearing calibration for compoundId " + compoundId);
                    this.State = ProcessingState.Dirty;
                    foreach (Sample smpl in this.samples.Values)
                    {
                        smpl.ClearCalibration(compoundId);
                    }
                    this.TraceInfoMessage("Finished clearing calibration for compoundId " + compoundId);
                }
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                this.RejectChanges();
                this.TraceException("Failed to clear compound calibration", ex);
                throw new ApplicationCommandException(Resources.Msg_FailedToClearCalibration, ex);
            }
            finally
            {
                this.EndClearResults();
            }
        }

        /// <summary>
        /// Performs assignment of baseline and peak boundary intervals for peaks in
        /// every sample
        /// </summary>
        public void Integrate()
        {
            try
            {
                this.TraceInfoMessage("Batch integration requested");
                this.TraceInfoMessage("Starting batch integration");

                this.IntegrateImpl();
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
        /// Calls IntegrateImpl(true) on every sample in SampleID order with handlers disconnected;
        /// the finally block reconnects them and closes progress.
        /// </summary>
        private void IntegrateImpl()
        {
            try
            {
                this.NotifyQuantitationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;
                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.IntegrateImpl(true);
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

        /// <summary>
        /// Calculates calibration parameters for the compounds in the specified samples
        /// </summary>
        /// <param name="sampleIds">Specifies the sampleId</param>
        /// <param name="compoundId">Specifies compoundId of the compound</param>
        /// <param name="specificOrder">
        /// true to calibrate samples in a custom user-specific order
        /// </param>
        public void Calibrate(Int16[] sampleIds, Int16 compoundId, bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            try
            {
                Trace.WriteIf(ts.TraceVerbose, "Enter - Calibrate", Batch.CatEnter);
                this.m_calibrating = true;
                // Uses the non-ICP implementation, which calibrates the compound in every sample
                // linked to the calibration of any requested sample.
                this.CalibrateImpl(average, sampleIds, compoundId, specificOrder);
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
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Calibrate", Batch.CatFinish);
            }
        }
        /// <summary>
        /// Prepares the table for the requested samples and compound, clears chromatographic
        /// calibration info, stores peak data, then calibrates the compound in every sample linked
        /// to a requested sample's CalibrationID. Calibration info is refilled, and progress
        /// counted, only for the requested samples. On failure backups are restored and the
        /// exception is rethrown.
        /// </summary>
        private void CalibrateImpl(bool average, Int16[] sampleIds, Int16 compoundId, bool specificOrder)
        {
            try
            {
                this.NotifyCalibrationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;
                List<Int16> clist = new List<Int16>();
                clist.AddRange(sampleIds);

                this.m_icpQuantEngine.Calib.PrepFillCalibTable(average, sampleIds, compoundId, specificOrder);

                // Clear the chrom cal info data
                this.ClearChromCalibrationInfo();

                this.m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);
 
                foreach (Sample sample in this.samples.Values)
                {
                    // Example: sampleIds [5] with sample 5 on CalibrationID 2 also calibrates
                    // sample 9 when the calibrator links sample 9 to calibration 2.
                    if (this.MatchCalibratedCalibID(sample, sampleIds))
                    {
                        // Samples without this compound are skipped.
                        if (sample.ContainsCompound(compoundId))
                        {
                            sample.GetCompound(compoundId).Calibrate(average);
                        }
                    }
                }

                foreach (Sample sample in this.samples.Values)
                {
                    if (clist.Contains(sample.SampleID))
                    {
                        sample.FillCalInfoImpl(compoundId);
                        this.NotifyAnalysisStep(ref step, sample);
                    }
                }
                // Caches are emptied once calibration info has been refilled.
                this.ClearCalibInfoCache();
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
                // Handlers are reconnected and progress closed on success, failure and
                // cancellation.
                this.ConnectEventHandlers(true);
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }

        /// <summary>
        /// Return true if this linked sample row ref the calibratedSamples
        /// </summary>
        /// <param name="linkedSample">The sample may be link the calibratedSamples if the sample is calibraion cagegory and the
        /// calibation row result is determined.</param>
        /// <param name="calibratedSampleIds">The calibratedSamples successful calibrated. Use to determined that the linkedSample is compatible in the calibration</param>
        /// <returns></returns>
        private bool MatchCalibratedCalibID(Sample linkedSample, Int16[] calibratedSampleIds)
        {
            // The calibrator reports -1 for a sample with no linked calibration, which never
            // matches.
            Int16 calibrationID = this.m_icpQuantEngine.Calib.GetLinkedCalibrationID(linkedSample.SampleID);
            if (calibrationID == -1)
            {
                return false;
            }
            foreach (Int16 sampleID in calibratedSampleIds)
            {
                // Ids not in the batch are ignored; the first requested sample with the same
                // CalibrationID returns true.
                if (this.samples.ContainsKey(sampleID) && calibrationID == this.samples[sampleID].CalibrationID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calculates calibration parameters for the specified compounds in the specified samples
        /// </summary>
        /// <param name="sampleIds">Specifies the sampleIds</param>
        /// <param name="compoundIds">Specifies the CampoundIds of the compounds</param>
        /// <param name="specificOrder">
        /// true to calibrate samples in a custom user-specific order
        /// </param>
        public void Calibrate(Int16[] sampleIds, Int16[] compoundIds, bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            try
            {
                Trace.WriteIf(ts.TraceVerbose, "Enter - IcpCalibrate", Batch.CatEnter);
                this.m_calibrating = true;
                // This overload runs the ICP implementation IcpCalibrateImpl.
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
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - IcpCalibrate", Batch.CatFinish);
            }
        }
        /// <summary>
        /// Calibrates each listed compound only in requested samples that also feed calibration
        /// rows, then refills calibration info for each compound of every requested sample, one
        /// step per sample. Backup restore and cleanup match the single-compound version.
        /// </summary>
        private void CalibrateImpl(bool average, Int16[] sampleIds, Int16[] compoundIds, bool specificOrder)
        {
            try
            {
                this.NotifyCalibrationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;

                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);

                // Clear the chrom cal info data
                this.ClearChromCalibrationInfo();

                this.m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);

                List<Int16> clist = new List<Int16>();
                clist.AddRange(sampleIds);
                foreach (Sample sample in this.samples.Values)
                {
                    if (clist.Contains(sample.SampleID) && this.m_icpQuantEngine.Calib.IsSampleForCalibRow(sample.SampleID))
                    {
                        foreach (Int16 compoundId in compoundIds)
                        {
                            if (sample.ContainsCompound(compoundId))
                            {
                                sample.GetCompound(compoundId).Calibrate(average);
                            }
                        }
                    }
                }

                foreach (Sample sample in this.samples.Values)
                {
                    if (clist.Contains(sample.SampleID))
                    {
                        foreach (Int16 compoundId in compoundIds)
                        {
                            sample.FillCalInfoImpl(compoundId);
                        }
                        this.NotifyAnalysisStep(ref step, sample);
                    }
                }
                this.ClearCalibInfoCache();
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
                this.ConnectEventHandlers(true);
                this.OnBatchAnalyzed();
                this.NotifyAnalysisEnd();
                this.cancelRequested = false;
            }
        }
        #endregion

        #region TRIA Normal IcpCalibration
        /// <summary>
        /// Calculates calibration parameters for the all compounds in all samples in a batch
        /// </summary>
        ///
        /// <param name="specificOrder">
        /// true to calibrate samples in a custom user-specific order
        /// </param>
        public void Calibrate(bool specificOrder)
        {
            Boolean average = this.IsAverageMode();
            try
            {
                this.TraceInfoMessage("Batch calibration requested");
                this.TraceInfoMessage("Starting batch calibration; average = " + average);
                this.m_calibrating = true;
                // Calibrates every sample that feeds calibration rows and refills calibration info
                // for all samples.
                this.CalibrateImpl(average, specificOrder);
                this.AcceptChanges();
                this.TraceInfoMessage("Batch calibration completed");
            }
            catch (Exception ex)
            {
                // The calibrating flag is cleared on failure and after a successful run, so
                // StoreProcessRangeInfo records later edits again.
                this.m_calibrating = false;
                this.TraceException("Batch calibration failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchCalibrationFailed, ex);
            }
            finally
            {
                this.m_calibrating = false;
            }
        }
        /// <summary>
        /// Prepares for all samples, clears chromatographic info, stores peak data, calibrates each
        /// sample that feeds calibration rows, then fills calibration info for every sample, one
        /// step each, and empties the calibration caches. There is no catch here, so no backup
        /// restore runs on failure; the finally block still reconnects handlers and closes
        /// progress.
        /// </summary>
        private void CalibrateImpl(bool average, bool specificOrder)
        {
            try
            {
                this.NotifyCalibrationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;

                this.m_icpQuantEngine.Calib.PrepFillCalibTableForAllSamples(average, specificOrder);

                // Clear the chrom cal info data
                this.ClearChromCalibrationInfo();

                this.m_icpQuantEngine.Calib.StorePeakDataForCustomISTDCrntSmpl(average);

                foreach (Sample smpl in this.samples.Values)
                {
                    if (this.m_icpQuantEngine.Calib.IsSampleForCalibRow(smpl.SampleID))
                    {
                        // Called with false, as in AnalyzeImpl.
                        smpl.CalibrateImpl(false);
                    }
                }

                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.FillCalInfoImpl();
                    this.NotifyAnalysisStep(ref step, smpl);
                }

                this.ClearCalibInfoCache();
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
        /// Calibrates the specified compounds in all samples.
        /// </summary>
        public void Calibrate(short[] compoundIds, bool average)
        {
            // Calibrates the listed compounds in every sample that contains them, using the
            // caller's average flag, without preparing the calibration table or disconnecting
            // handlers. Failures reject pending changes, and the finally block only ends progress,
            // so BatchAnalyzed is not raised by this method.
            try
            {
                this.TraceInfoMessage("Batch compound calibration requested");
                this.NotifyCalibrationStart();
                short step = 0;
                this.TraceInfoMessage("Starting calibration of compounds; average = " + average);

                foreach (Sample smpl in this.samples.Values)
                {
                    this.TraceInfoMessage("Starting calibration for sample " + smpl.SampleRow.DataFileName);
                    foreach (Int16 compoundId in compoundIds)
                    {
                        if (smpl.ContainsCompound(compoundId))
                        {
                            // The message string is built only when Info tracing is on.
                            if (ts.TraceInfo)
                            {
                                this.TraceInfoMessage("Calibrating compoundId "
                                    + compoundId
                                    + " in sample "
                                    + smpl.SampleRow.DataFileName);
                            }
                            smpl.GetCompound(compoundId).Calibrate(average);
                        }
                    }
                    this.TraceInfoMessage("Finished calibration for sample " + smpl.SampleRow.DataFileName);
                    this.NotifyAnalysisStep(ref step, smpl);
                }
                this.AcceptChanges();
                this.TraceInfoMessage("Calibration of compounds completed");
            }
            catch (Exception ex)
            {
                this.RejectChanges();
                this.TraceException("Failed to calibrate compounds", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchCalibrationFailed, ex);
            }
            finally
            {
                this.NotifyAnalysisEnd();
            }
        }
        #endregion

        #region TRIA Normal IcpQuant
        /// <summary>
        /// Quantitates all compounds in all samples in the batch
        /// </summary>
        public void Quantitate()
        {
            try
            {
                this.TraceInfoMessage("Batch quantitation requested");
                // Runs before any work: Relative ISTD batches and any sample not ready for
                // quantitation stop the call here.
                this.VerifyReadyForQuantitation();
                this.TraceInfoMessage("Starting batch quantitation");
                this.QuantitateImpl();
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
        /// Quantitates every sample in SampleID order, with no disabled or blank filter, one step
        /// each, with handlers disconnected.
        /// </summary>
        private void QuantitateImpl()
        {
            try
            {
                this.NotifyQuantitationStart();
                this.ConnectEventHandlers(false);
                this.State = ProcessingState.Dirty;
                short step = 0;
                foreach (Sample smpl in this.samples.Values)
                {
                    smpl.QuantitateImpl();
                    this.NotifyAnalysisStep(ref step, smpl);
                    this.CheckForCancel();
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
        /// Quantitates a specified compound in a specified sample
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId of the sample in which to quantitate a compound
        /// </param>
        /// <param name="compoundId">
        /// The CompoundId of the compounds
        /// </param>
        public void Quantitate(short sampleId, short compoundId)
        {
            try
            {
                this.QuantitateImpl(sampleId, compoundId);
                this.AcceptChanges();
            }
            catch (Exception ex)
            {
                this.TraceException("Batch quantitation failed", ex);
                throw new ApplicationCommandException(Resources.Msg_BatchQuantitationFailed, ex);
            }
        }

        /// <summary>
        /// The samples indexer throws KeyNotFoundException for an unknown sampleId, which the
        /// public wrapper rethrows as Msg_BatchQuantitationFailed. No handlers are disconnected and
        /// no step is reported here.
        /// </summary>
        private void QuantitateImpl(short sampleId, short compoundId)
        {
            try
            {
                this.NotifyQuantitationStart();
                this.State = ProcessingState.Dirty;
                this.samples[sampleId].QuantitateImpl(compoundId);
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

        /// <summary>
        /// Cancels current batch analysis
        /// </summary>
        public void CancelBatchProcessing()
        {
            // Only sets the flag; the running flow stops at its next CheckForCancel, which the
            // flows call between samples.
            this.cancelRequested = true;
        }

        private void CheckForCancel()
        {
            // Clears the flag first so that the next run starts uncancelled, marks the batch Dirty
            // and throws ApplicationCommandCancelledException. The public wrappers catch it
            // together with every other exception.
            if (this.cancelRequested)
            {
                this.cancelRequested = false;
                this.State = ProcessingState.Dirty;
                throw new ApplicationCommandCancelledException(Resources.Msg_CancelledByUser);
            }
        }

        public string GetCalibrationType()
        {
            // QuantitateUsingCC false gives the Class calibration type name, true gives
            // CompoundLevel.
            if (!this.BatchAttributes.QuantitateUsingCC)
            {
                return CalibrationType.Class.ToString();
            }
            else
            {
                return CalibrationType.CompoundLevel.ToString();
            }
        }

        /// <summary>
        /// Sort samples in appropriate order for calibration.
        /// </summary>
        /// <returns>The sorted list of samples</returns>
        private List<Sample> GetSortedSamples(short sampleId, bool specificOrder)
        {
            // Orders samples for recalibration: all calibration-category samples first, then the
            // rest, each group in ProcessOrder when specificOrder is set or AcqDateTime otherwise.
            // Example: rows sorted C1, S1, C2 give C1, C2, S1. Rows without a Sample object are
            // left out.
            List<Sample> retSmpls = new List<Sample>();

            string filter;
            string sort;
            QuantitationDataSet.BatchRow[] sampleRows = null;

            filter = String.Format("BatchID={0}", this.batchId);
            if (specificOrder)
            {
                sort = "ProcessOrder ASC";
            }
            else
            {
                sort = "AcqDateTime ASC";
            }

            sampleRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select(filter, sort);

            foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
            {
                if (IcpBatchUtilities.IsCalibCaregorySample(sampleRow.SampleType, this.BatchQCDataSetWrapper))
                {
                    foreach (Sample smpl in this.samples.Values)
                    {
                        if (smpl.SampleID == sampleRow.SampleID)
                        {
                            retSmpls.Add(smpl);
                            break;
                        }
                    }
                }
            }

            foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
            {
                if (!IcpBatchUtilities.IsCalibCaregorySample(sampleRow.SampleType, this.BatchQCDataSetWrapper))
                {
                    foreach (Sample smpl in this.samples.Values)
                    {
                        if (smpl.SampleID == sampleRow.SampleID)
                        {
                            retSmpls.Add(smpl);
                            break;
                        }
                    }
                }
            }

            return retSmpls;
        }

        /// <summary>
        /// Validates the batch method By:
        /// - Loading validation table
        /// </summary>
        public void ValidateBatchMethod()
        {
            this.TraceInfoMessage("Validating batch method");
            MethodValidationMessage[] validationMessages;
            // The method validator gets the QC data set when one is loaded, and null otherwise.
            if (this.BatchQCDataSetWrapper != null && this.BatchQCDataSetWrapper.QCDataSet != null)
            {
                validationMessages = IcpMethodValidator.ValidateMethod(this.batchDataSet, this.BatchQCDataSetWrapper.QCDataSet, this.batchId);
            }
            else
            {
                validationMessages = IcpMethodValidator.ValidateMethod(this.batchDataSet, null, this.batchId);
            }

            // The first Error message stops validation with an exception; warnings are ignored.
            foreach (MethodValidationMessage message in validationMessages)
            {
                if (message.MessageType == ValidationMessageType.Error)
                {
                    this.TraceErrorMessage("Batch method is invalid: " + message.Message);

                    // Set appropriate resource string based on calling function
                    string resourceStr = this.DataSet.Batch.Columns.Contains(message.ColumnName) ?
                        Resources.Msg_BatchValidationError : Resources.Msg_MethodValidationError;
                    // A column that exists in the Batch table is reported as a batch validation
                    // error, any other as a method validation error.
                    throw new ApplicationCommandException(
                        String.Format(resourceStr, message.Message));
                }
            }

            this.TraceInfoMessage("Batch method validated");
        }

        private void VerifyReadyForQuantitation()
        {
            // Relative ISTD mode is rejected before any sample is checked; after that, the first
            // sample that is not ready fails the whole batch.
            if (this.BatchAttributes.RelativeISTD)
            {
                Trace.WriteLineIf(
                    ts.TraceError,
                    "True quantitation is incompatible with Relative ISTD mode",
                    Batch.CatError);
                throw new ApplicationCommandException(Resources.Msg_NoRelativeISTDQuantitation);
            }

            foreach (Sample smpl in this.samples.Values)
            {
                if (!smpl.IsReadyForQuantitation())
                {
                    Trace.WriteLineIf(ts.TraceError, "Batch not ready for quantitation", Batch.CatError);
                    throw new ApplicationCommandException(Resources.Msg_NotReadyForQuantitation);
                }
            }
        }

        /// <summary>
        /// Check if the sample from batch table is supported for analysis
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId 
        /// </param>
        public void CheckSampleTypeForAnalysis(Int16 sampleId)
        {
            QuantitationDataSet.BatchRow batchRow =
              this.DataSet.Batch.FindByBatchIDSampleID(this.batchId, sampleId);
        }

        /// <summary>
        /// Retrieves the sample with the specified sampleId
        /// </summary>
        /// <param name="sampleId">
        /// The sampleId of the sample
        /// </param>
        /// <returns></returns>
        public Sample GetSample(short sampleId)
        {
            // An unknown id is traced in English and rethrown with the resource message, instead
            // of the KeyNotFoundException the indexer would give.
            if (!this.samples.ContainsKey(sampleId))
            {
                String msg = String.Format("Cannot find sample with sampleId={0}, batchId={1}", sampleId, batchId);
                Trace.WriteLineIf(ts.TraceError, msg, Batch.CatError);
                msg = String.Format(Resources.Msg_CannotFindSample, sampleId, batchId);
                throw new ApplicationCommandException(msg);
            }
            return this.samples[sampleId];
        }

        /// <summary>
        /// Gets CalibrationSamples for the specified target Sample based on the bracketing type
        /// </summary>
        /// <param name="targetSample"></param>
        /// <returns></returns>
        public CalibrationSample[] GetCalibrationSamples(Sample targetSample)
        {
            // Returns an empty array when the batch has no calibration samples or targetSample is
            // null. Overlapped uses the blocks around the target; Default and any other value
            // return every calibration sample with a level name.
            CalibrationSample[] calSamples = null;
            if (this.calibrationSamples.Count > 0 && targetSample != null)
            {
                switch (this.bracketingType)
                {
                    case BracketingType.Overlapped:
                        calSamples = this.GetOverlappedCalibrationBracket(targetSample);
                        break;
                    case BracketingType.Default:
                    default:
                        calSamples = this.GetDefaultCalibrationBracket(targetSample);
                        break;
                }
            }
            else
            {
                calSamples = new CalibrationSample[0];
            }
            return calSamples;
        }

        /// <summary>
        /// Retrieves a list of all samples in this batch.
        /// </summary>
        /// <returns>a list of all samples in this batch</returns>
        public List<Sample> GetSamples()
        {
            // Returns a new list, so callers can change it without touching the batch.
            List<Sample> samples = new List<Sample>();

            foreach (Sample sample in this.samples.Values)
            {
                samples.Add(sample);
            }

            return samples;
        }

        /// <summary>
        /// This is an alternative to calling the 
        /// getSamples() function and checking for the SampleType.
        /// It just eliminates the need to check the SampleType of 
        /// the sample.
        /// 
        /// Retrieves a list of all samples of the specified type in 
        /// this batch.
        /// </summary>
        /// <param name="sampleType">The SampleType to match</param>
        /// <returns>
        /// a list of all samples of the specified type in this batch
        /// </returns>
        public List<Sample> GetSamples(SampleType sampleType)
        {
            List<Sample> samples = new List<Sample>();

            foreach (Sample sample in this.samples.Values)
            {
                // Compares the sample's type string with the enum name, so user-defined type names
                // never match.
                if (sample.SampleType == sampleType.ToString())
                {
                    samples.Add(sample);
                }
            }

            return samples;
        }

        /// <summary>
        /// Retrieves a list of all samples whose sampletype is among 
        /// the specified array types in this batch.
        /// </summary>
        /// <param name="sampleTypes">The array of SampleType to match</param>
        /// <returns>
        /// A list of all the samples with the specified sampletypes
        /// </returns>
        public List<Sample> GetSamples(SampleType[] sampleTypes)
        {
            List<Sample> samples = new List<Sample>();

            foreach (Sample sample in this.samples.Values)
            {
                Boolean matched = false;

                // Stops testing types at the first match; an empty array selects no samples.
                for (int i = 0; i < sampleTypes.Length && !matched; i++)
                {
                    matched |= (sample.SampleType == sampleTypes[i].ToString());
                }

                if (matched)
                {
                    samples.Add(sample);
                }
            }

            return samples;
        }

        /// <summary>
        /// Retrieves a list of all samples except ones of the 
        /// specified SampleType in the array
        /// </summary>
        /// <param name="excludedSampleTypes">The array of SampleType 
        /// to match</param>
        /// <returns>
        /// a list of all samples except the  samples with the
        /// specified sampletypes
        /// </returns>
        public List<Sample> GetSamplesExceptForTypes(SampleType[] excludedSampleTypes)
        {
            List<Sample> samples = new List<Sample>();

            foreach (Sample sample in this.samples.Values)
            {
                Boolean unmatched = true;

                // Stops at the first excluded type that matches; an empty array keeps every
                // sample.
                for (int i = 0; i < excludedSampleTypes.Length && unmatched != false; i++)
                {
                    unmatched &= (sample.SampleType != excludedSampleTypes[i].ToString());
                }

                if (unmatched)
                {
                    samples.Add(sample);
                }
            }

            return samples;
        }

        /// <summary>
        /// Every calibration sample with a non-null LevelName, in ascending SampleID order;
        /// targetSample does not affect the result.
        /// </summary>
        private CalibrationSample[] GetDefaultCalibrationBracket(Sample targetSample)
        {
            List<CalibrationSample> bracket = new List<CalibrationSample>(this.calibrationSamples.Count);

            foreach (CalibrationSample calSample in this.calibrationSamples.Values)
            {
                if (calSample.LevelName != null)
                {
                    bracket.Add(calSample);
                }
            }

            return bracket.ToArray();
        }

        /// <summary>
        /// Uses the last block at or before the target and the first block after it, each judged by
        /// its first sample through AcqDateTimeSampleComparer. Example: blocks whose first samples
        /// sort at positions 1, 3 and 5 and a target at 4 give the blocks starting at 3 and 5.
        /// Requires calibrationBlocks built by InitCalibrationBlocks.
        /// </summary>
        private CalibrationSample[] GetOverlappedCalibrationBracket(Sample targetSample)
        {
            List<CalibrationSample> bracket =
                new List<CalibrationSample>(this.calibrationSamples.Count);
            Sample.AcqDateTimeSampleComparer comparer = new Sample.AcqDateTimeSampleComparer();

            List<CalibrationSample> before = null;
            foreach (List<CalibrationSample> block in this.calibrationBlocks)
            {
                // Keeps overwriting before, so the last qualifying block wins.
                if (comparer.Compare(block[0], targetSample) <= 0)
                {
                    before = block;
                }
            }
            List<CalibrationSample> after = null;
            foreach (List<CalibrationSample> block in this.calibrationBlocks)
            {
                // Stops at the first block that starts after the target.
                if (comparer.Compare(block[0], targetSample) > 0)
                {
                    after = block;
                    break;
                }
            }

            // A missing side adds nothing, so a target before all blocks gets only the first block
            // and a target after all of them only the last.
            this.AddCalibrationBlockToBracket(bracket, before);
            this.AddCalibrationBlockToBracket(bracket, after);

            return bracket.ToArray();
        }

        private void AddCalibrationBlockToBracket(List<CalibrationSample> bracket, List<CalibrationSample> block)
        {
            // Null blocks are ignored, and only samples with a level name are added.
            if (block != null)
            {
                foreach (Sample smpl in block)
                {
                    CalibrationSample calSample = smpl as CalibrationSample;
                    if (calSample != null && calSample.LevelName != null)
                    {
                        bracket.Add(calSample);
                    }
                }
            }
        }

        /// <summary>
        /// Gets all non-CalibrationSamples for the specified calibration Sample
        /// </summary>
        /// <param name="calSample"></param>
        /// <returns></returns>
        public Sample[] GetDependentSamples(CalibrationSample calSample)
        {
            // Returns every sample in the batch, calibration samples included, for any non-null
            // calSample; a null calSample or an empty batch gives an empty array.
            Sample[] samples = null;
            if (this.samples.Count > 0 && calSample != null)
            {
                List<Sample> sampleList = new List<Sample>(this.samples.Count);
                foreach (Sample smpl in this.samples.Values)
                {
                    sampleList.Add(smpl);
                }
                samples = sampleList.ToArray();
            }
            else
            {
                samples = new Sample[0];
            }
            return samples;
        }

        /// <summary>
        /// Returns all compounds assigned to this batch
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetAllCompounds()
        {
            List<Compound> compounds = new List<Compound>();

            // Concatenates the compounds of all samples in SampleID order, without deduplication.
            foreach (Sample sample in this.samples.Values)
            {
                compounds.AddRange(sample.GetCompounds());
            }

            return compounds;
        }

        /// <summary>
        /// Returns the compounds assigned to this batch that match the specified list.
        /// </summary>
        /// <returns>A list of the matching compounds.</returns>
        public List<Compound> GetCompounds(List<QuantitationDataSet.TargetCompoundRow> compoundRows)
        {
            List<Compound> compounds = new List<Compound>();

            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
            {
                // Rows whose sample or compound is not found are skipped.
                if (this.samples.ContainsKey(compoundRow.SampleID))
                {
                    Sample smpl = this.samples[compoundRow.SampleID];
                    Compound cpd = smpl.FindCompound(compoundRow.CompoundID);
                    if (null != cpd)
                    {
                        compounds.Add(cpd);
                    }
                }
            }

            return compounds;
        }

        /// <summary>
        /// Returns the target Compounds of the target samples in the batch
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetTargetCompounds()
        {
            List<Compound> compounds = new List<Compound>();

            // Only samples in targetSamples, so blank and calibration samples contribute nothing.
            foreach (Sample sample in this.targetSamples.Values)
            {
                compounds.AddRange(sample.GetTargetCompounds());
            }

            return compounds;
        }

        /// <summary>
        /// Returns the Matrix Compounds in the batch
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetMatrixCompounds()
        {
            List<Compound> compounds = new List<Compound>();
            return compounds;
        }

        /// <summary>
        /// Returns all CompoundType.ISTD Compounds found in the current
        /// Batch
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetISTDCompounds()
        {
            List<Compound> compounds = new List<Compound>();

            foreach (Sample sample in this.samples.Values)
            {
                compounds.AddRange(sample.GetCompounds(CompoundType.ISTD));
            }

            return compounds;
        }

        /// <summary>
        /// Returns all compounds in the batch that are not of type CompoundType.ISTD
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetNonISTDCompounds()
        {
            List<Compound> compounds = new List<Compound>();

            foreach (Sample sample in this.samples.Values)
            {
                compounds.AddRange(sample.GetNonISTDCompounds());
            }

            return compounds;
        }

        /// <summary>
        /// Returns all compounds that are listed in the specified set of Sample types
        /// </summary>
        /// <returns></returns>
        public List<Compound> GetCompounds(SampleType[] sampleTypes)
        {
            List<Compound> compounds = new List<Compound>();

            List<Sample> samples = this.GetSamples(sampleTypes);

            foreach (Sample sample in samples)
            {
                compounds.AddRange(sample.GetCompounds());
            }

            return compounds;
        }

        /// <summary>
        /// Returns compounds that are part of the specified Sample type and of the 
        /// specified compound type 
        /// </summary>
        ///
        /// <returns>
        /// List of Compound that are used for the specified Compound type in the specified sample type
        /// </returns>
        public List<Compound> GetCompounds(SampleType sampleType, CompoundType compoundType)
        {
            List<Compound> compounds = new List<Compound>();

            foreach (Sample sample in this.samples.Values)
            {
                // Matches the sample type by name string.
                if (sample.SampleType == sampleType.ToString())
                {
                    compounds.AddRange(sample.GetCompounds(compoundType));
                }
            }

            return compounds;
        }

        /// <summary>
        /// Returns all compounds that are not listed in the specified set of Sample types
        /// </summary>
        /// 
        /// <returns>
        /// List of Compound that are not part of excluded sample types 
        /// </returns>
        public List<Compound> GetCompoundsExceptFromSampleTypes(SampleType[] excludedSampleTypes)
        {
            List<Compound> compounds = new List<Compound>();

            List<Sample> samples = this.GetSamplesExceptForTypes(excludedSampleTypes);

            foreach (Sample sample in samples)
            {
                compounds.AddRange(sample.GetCompounds());
            }

            return compounds;
        }


        /// <summary>
        /// Gets all compounds of the specified type that belong to samples that are not 
        /// of the specified sample types 
        /// </summary>
        /// 
        /// <returns>
        /// List of Compound that match the sample type and sample type exclusions 
        /// </returns>
        public List<Compound> GetCompoundsExceptFromSampleTypes(
            CompoundType compoundType,
            SampleType[] excludedSampleTypes)
        {
            List<Compound> compounds = new List<Compound>();

            List<Sample> samples = this.GetSamplesExceptForTypes(excludedSampleTypes);

            foreach (Sample sample in samples)
            {
                compounds.AddRange(sample.GetCompounds(compoundType));
            }

            return compounds;
        }

        /// <summary>
        /// Called when analysis for the batch is finished
        /// </summary>
        public event BatchAnalyzedEventHandler BatchAnalyzed;

        /// <summary>
        /// Raises the BatchAnalyzed event
        /// </summary>
        protected void OnBatchAnalyzed()
        {
            // Stamps AnalysisTimeStamp, raises BatchAnalyzed with this batch as sender, then calls
            // the script hook.
            this.BatchAttributes.AnalysisTimeStamp = System.DateTime.Now;
            if (this.BatchAnalyzed != null)
            {
                this.BatchAnalyzed(this, EventArgs.Empty);
            }

            OnBatchAnalyzed_();
        }

        /// <summary>
        /// Called when the list of compounds in a sample has changed
        /// </summary>
        public event CompoundListChangedEventHandler CompoundListChanged;

        /// <summary>
        /// Raises the CompoundListChanged event
        /// </summary>
        /// <param name="sample">The sample whose compound list has changed</param>
        protected void OnCompoundListChanged(Sample sample)
        {
            // The sample is the sender; nothing is raised without subscribers or for a null
            // sample.
            if (this.CompoundListChanged != null)
            {
                if (sample != null)
                {
                    this.CompoundListChanged(sample, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// When the skipped row is a sample row.
        /// </summary>
        public event SampleRowSkippedEventHandler SampleRowSkipped;

        /// <summary>
        /// Raises the SampleRowSkipped event
        /// </summary>
        /// <param name="sampleRow">The sample row is skipped before analysis if it fail to match the compounds.</param>
        protected void OnSampleRowSkipped(QuantitationDataSet.BatchRow sampleRow)
        {
            // The skipped Batch row is passed as the sender.
            if (this.SampleRowSkipped != null)
            {
                this.SampleRowSkipped(sampleRow, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the category for this batch for tracing
        /// </summary>
        /// <returns></returns>
        protected override string GetTraceString()
        {
            // For batch 3 this yields " Batch[ batchId = 3 ]".
            StringBuilder buf = new StringBuilder(200);
            buf.Append(" Batch[ batchId = ");
            buf.Append(this.batchId);
            buf.Append(" ]");
            return buf.ToString();
        }

        /// <summary>
        /// Disconnects all event handlers and sets table load to manual mode
        /// to enable faster loading during clear results
        /// </summary>
        protected void BeginClearResults()
        {
            // Must be paired with EndClearResults, which undoes these steps in reverse order.
            BatchAnalysisContext.NotifyLargeDataSetChangeStart();
            this.DataSet.ColumnEventsDisabled = true;
            this.ConnectEventHandlers(false);
            foreach (DataTable table in this.DataSet.Tables)
            {
                // BeginLoadData suspends notifications, index maintenance and constraints on each
                // table until EndLoadData.
                table.BeginLoadData();
            }
        }

        /// <summary>
        /// Restores load mode to automatic
        /// </summary>
        protected void EndClearResults()
        {
            foreach (DataTable table in this.DataSet.Tables)
            {
                // EndLoadData turns constraints back on and throws ConstraintException if the data
                // changed meanwhile violate them.
                table.EndLoadData();
            }
            this.ConnectEventHandlers(true);
            this.DataSet.ColumnEventsDisabled = false;
            BatchAnalysisContext.NotifyLargeDataSetChangeEnd();
        }

        /// <summary>
        /// Store the peak information before trear down. It will restore after Custom ISTD quantized
        /// </summary>
        /// <param name="calibrationId"></param>
        /// <param name="compoundId"></param>
        internal void StoreChromCalibrationInfo(ChromCalInfo info, Int16 calibrationId, Int16 compoundId)
        {
            // Key "CalibrationID_CompoundID", for example "2_15"; an existing entry for the key is
            // replaced.
            String key = calibrationId.ToString() + "_" + compoundId.ToString();
            if (m_chromCalInfo.ContainsKey(key))
            {
                m_chromCalInfo.Remove(key);
            }
            m_chromCalInfo.Add(key, info);
        }

        /// <summary>
        /// Returns the calibration chromatographic data for the peak.
        /// </summary>
        ///
        /// <param name="calibrationId">
        /// Specifies the calibration Id
        /// </param>
        /// <param name="compoundId">
        /// Specifies the compound Id
        /// </param>
        /// <returns>
        /// The calibration chromatographic data for the peak if available; otherwise null
        /// </returns>
        internal ChromCalInfo GetChromCalibrationInfo(Int16 calibrationId, Int16 compoundId)
        {
            String key = calibrationId.ToString() + "_" + compoundId.ToString();
            if (m_chromCalInfo.ContainsKey(key))
            {
                return m_chromCalInfo[key];
            }
            return null;
        }

        /// <summary>
        /// Returns true if found the chromatographic information atached in calibration info.
        /// </summary>
        /// <param name="calibrationId"></param>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        public bool ExistChromCalInfo(Int16 calibrationId, Int16 compoundId)
        {
            String key = calibrationId.ToString() + "_" + compoundId.ToString();
            if (m_chromCalInfo.ContainsKey(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears calibration chromatographic information 
        /// </summary>
        internal void ClearChromCalibrationInfo()
        {
            // The calibration flows call this before peak data is stored, so info from an earlier
            // run is not reused.
            m_chromCalInfo.Clear();
        }
        #region bracketing
        /// <summary>
        /// Initializes CalibrationSample table for each non-CalibrationSample in this batch based on bracketing type
        /// </summary>
        public void InitCalibrationBracketing()
        {
            // Rebuilds the blocks only for non-default bracketing, then gives every sample,
            // calibration samples included, a fresh calibration sample table.
            if (this.bracketingType != BracketingType.Default)
            {
                this.InitCalibrationBlocks();
            }

            foreach (Sample smpl in this.samples.Values)
            {
                CalibrationSample[] calSamples = this.GetCalibrationSamples(smpl);
                smpl.InitCalibrationSampleTable(calSamples);
            }
        }

        /// <summary>
        /// Walks all samples in date-time order. Consecutive calibration samples with a level name
        /// form one block, any non-calibration sample closes the current block, and a calibration
        /// sample without a level name neither joins nor closes it. Example: C1, C2, S1, C3, S2, C4
        /// give blocks [C1, C2], [C3] and [C4].
        /// </summary>
        private void InitCalibrationBlocks()
        {
            this.calibrationBlocks = new List<List<CalibrationSample>>();
            List<CalibrationSample> block = null;

            List<Sample> sampleList = new List<Sample>(this.samples.Values);
            Sample.SortByDateTime(sampleList);

            foreach (Sample sample in sampleList)
            {
                CalibrationSample calibSample = sample as CalibrationSample;
                if (calibSample != null)
                {
                    if (calibSample.LevelName != null)
                    {
                        if (block == null)
                        {
                            block = new List<CalibrationSample>();
                            this.calibrationBlocks.Add(block);
                        }
                        block.Add(calibSample);
                    }
                }
                else
                {
                    block = null;
                }
            }
        }
        #endregion

        #region BatchAnalysisContext related.
        private void NotifyAnalysisStart()
        {
            // Default budget of 3 steps per sample.
            this.NotifyAnalysisStart(3);
        }

        /// <summary>
        /// Calls the script hook, then reports stepsPerSample times the sample count; 3 steps for
        /// 12 samples give 36.
        /// </summary>
        private void NotifyAnalysisStart(int stepsPerSample)
        {
            this.OnBatchAnalysisStarting_();
            int totalSteps = stepsPerSample * this.samples.Count;
            BatchAnalysisContext.NotifyAnalysisStart(totalSteps);
        }

        private void NotifyCalibrationStart()
        {
            BatchAnalysisContext.NotifyAnalysisStart(1);
        }

        private void NotifyQuantitationStart()
        {
            BatchAnalysisContext.NotifyAnalysisStart(1);
        }

        private void NotifyAnalysisStep(ref short step, Sample currentSample)
        {
            // Reports the current step, then increments it, so the first sample is step 0.
            BatchAnalysisContext.NotifyAnalysisStep(step, currentSample.SampleRow.SampleName);
            step++;
        }

        private void NotifyAnalysisStep(ref short step, string sampleNmae)
        {
            BatchAnalysisContext.NotifyAnalysisStep(step, sampleNmae);
            step++;
        }

        private void NotifyAnalysisEnd()
        {
            BatchAnalysisContext.NotifyAnalysisEnd();
        }
        #endregion

        // Batch class must handle events for any edits that affect batch details
        private void ConnectEventHandlers(bool connect)
        {
            // Each connect must be matched by exactly one disconnect, since connecting twice
            // subscribes every handler twice. Removal works with new delegate objects because
            // delegates compare equal by target and method.
            foreach (Sample smpl in this.samples.Values)
            {
                smpl.ConnectColumns(connect);
            }

            if (connect)
            {
                this.batchDataSet.Batch.SampleTypeChanged+=
                    new System.Data.DataColumnChangeEventHandler(this.SampleTypeChangedEventHandler);
                this.batchDataSet.Batch.LevelNameChanged +=
                    new System.Data.DataColumnChangeEventHandler(this.LevelNameChangedEventHandler);
                this.batchDataSet.Batch.RowDeleting +=
                    new System.Data.DataRowChangeEventHandler(this.SampleRowDeletingEventHandler);
                // handle multipliers
                DataColumnChangeEventHandler multiplierChanged =
                    new DataColumnChangeEventHandler(this.MultiplierChangedEventHandler);
                // One multiplier handler serves four Batch columns; DilutionChanged also gets
                // DilutionChangedEventHandler below.
                this.batchDataSet.Batch.DilutionChanged += multiplierChanged;
                this.batchDataSet.Batch.SampleAmountChanged +=multiplierChanged;
                this.batchDataSet.Batch.TotalSampleAmountChanged += multiplierChanged;
                this.batchDataSet.Batch.AutoDilutionChanged +=multiplierChanged;
                this.batchDataSet.Batch.ISTDConcLevelChanged +=
                    new System.Data.DataColumnChangeEventHandler(this.ISTDConcLevelChangedEventHandler);
                this.batchDataSet.Batch.DilutionChanged += new System.Data.DataColumnChangeEventHandler(DilutionChangedEventHandler);

                // handle disabled sample
                this.batchDataSet.Batch.DisabledChanged += new DataColumnChangeEventHandler(DisabledChangedEventHandler);

                // handle targetcompound setting
                this.batchDataSet.TargetCompound.ISTDCompoundIDChanged += new DataColumnChangeEventHandler(ISTDCompoundIDChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitChanged += new DataColumnChangeEventHandler(CurveFitChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitWeightChanged += new DataColumnChangeEventHandler(CurveFitWeightChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitOriginChanged += new DataColumnChangeEventHandler(CurveFitOriginChangedEventHandler);

                // handle calibration setting

                this.batchDataSet.Calibration.LevelEnableChanged += new DataColumnChangeEventHandler(LevelEnableChangedEventHandler);
                this.batchDataSet.Calibration.LevelConcentrationChanged += new DataColumnChangeEventHandler(LevelConcentrationChangedEventHandler);

                // handle LevelName, SpecificProcKeyword
                this.batchDataSet.Batch.LevelNameChanging += new DataColumnChangeEventHandler(this.OnLevelNameChanging);
                // LevelName has two handlers: the Changing one records the edit, the Changed one
                // rebuilds the sample.
                this.batchDataSet.Batch.SpecificProcKeywordChanged += new DataColumnChangeEventHandler(SpecificProcKeywordChangedEventHandler);

                this.batchDataSet.Batch.FixISTDRefDataFileChanged += new DataColumnChangeEventHandler(FixISTDRefDataFileChangedEventHandler);

                // handle Peak Reject
                this.batchDataSet.Peak.RejectChanged += new DataColumnChangeEventHandler(RejectChangedEventHandler);
            }
            else
            {
                this.batchDataSet.Batch.SampleTypeChanged -=
                    new System.Data.DataColumnChangeEventHandler(this.SampleTypeChangedEventHandler);
                this.batchDataSet.Batch.LevelNameChanged -=
                    new System.Data.DataColumnChangeEventHandler(this.LevelNameChangedEventHandler);
                this.batchDataSet.Batch.RowDeleting -=
                    new System.Data.DataRowChangeEventHandler(this.SampleRowDeletingEventHandler);
                // handle multipliers
                DataColumnChangeEventHandler multiplierChanged =
                    new DataColumnChangeEventHandler(this.MultiplierChangedEventHandler);
                this.batchDataSet.Batch.DilutionChanged -= multiplierChanged;
                this.batchDataSet.Batch.SampleAmountChanged -= multiplierChanged;
                this.batchDataSet.Batch.TotalSampleAmountChanged -= multiplierChanged;
                this.batchDataSet.Batch.AutoDilutionChanged -= multiplierChanged;
                this.batchDataSet.Batch.ISTDConcLevelChanged -=
                    new System.Data.DataColumnChangeEventHandler(this.ISTDConcLevelChangedEventHandler);
                this.batchDataSet.Batch.DilutionChanged -= new System.Data.DataColumnChangeEventHandler(DilutionChangedEventHandler);

                // handle disabled sample
                this.batchDataSet.Batch.DisabledChanged -= new DataColumnChangeEventHandler(DisabledChangedEventHandler);

                // handle targetcompound setting
                this.batchDataSet.TargetCompound.ISTDCompoundIDChanged -= new DataColumnChangeEventHandler(ISTDCompoundIDChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitChanged -= new DataColumnChangeEventHandler(CurveFitChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitWeightChanged -= new DataColumnChangeEventHandler(CurveFitWeightChangedEventHandler);
                this.batchDataSet.TargetCompound.CurveFitOriginChanged -= new DataColumnChangeEventHandler(CurveFitOriginChangedEventHandler);

                // handle calibration setting

                this.batchDataSet.Calibration.LevelEnableChanged -= new DataColumnChangeEventHandler(LevelEnableChangedEventHandler);
                this.batchDataSet.Calibration.LevelConcentrationChanged -= new DataColumnChangeEventHandler(LevelConcentrationChangedEventHandler);

                // handle LevelName, SpecificProcKeyword
                this.batchDataSet.Batch.LevelNameChanging -= new DataColumnChangeEventHandler(this.OnLevelNameChanging);
                this.batchDataSet.Batch.SpecificProcKeywordChanged -= new DataColumnChangeEventHandler(SpecificProcKeywordChangedEventHandler);

                this.batchDataSet.Batch.FixISTDRefDataFileChanged -= new DataColumnChangeEventHandler(FixISTDRefDataFileChangedEventHandler);

                // handle Peak Reject
                this.batchDataSet.Peak.RejectChanged -= new DataColumnChangeEventHandler(RejectChangedEventHandler);

            }
        }

        private void CalibrationChangedEventHandler(SystemBase sender, EventArgs args)
        {
            // A calibration sample change invalidates the compound results of every sample
            // GetDependentSamples returns, which is every sample in the batch.
            this.State = ProcessingState.Dirty;
            // invalidate the quantitation results calculated with this cal sample.
            Sample[] dependentSamples = this.GetDependentSamples(sender as CalibrationSample);
            foreach (Sample smpl in dependentSamples)
            {
                smpl.InvalidateCompoundResults();
            }
        }

        /// <summary>
        /// Keeps the sample lists in step with SampleType edits: adds a sample for a new row,
        /// rebuilds it when the type changes, and removes it when the type is cleared. Calibration
        /// changes rebuild brackets and invalidate results, and every edit is finally passed to
        /// StoreProcessRangeInfo.
        /// </summary>
        private void SampleTypeChangedEventHandler(SystemBase sender, System.Data.DataColumnChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
                Boolean influenceSampleAnalysisMode = false;
                String oldSampleTypeName = String.Empty;
                Sample addedSample = null;
                Int16 sampleId = batchRow.SampleID;

                // A new row with a type gets a Sample. If it is calibration-category, brackets are
                // rebuilt when it has a level name, and every result is invalidated.
                if (!this.samples.ContainsKey(sampleId) && !batchRow.IsSampleTypeNull())
                {
                    // Add sample
                    addedSample = this.AddSampleImpl(batchRow, true);
                    this.State = ProcessingState.Dirty;
                    if (IcpBatchUtilities.GetSampleTypeCatrgory(
                            batchRow.SampleType, this.BatchQCDataSetWrapper) == QCCategory.Calib)
                    {
                        if (!batchRow.IsLevelNameNull())
                        {
                            this.InitCalibrationBracketing();
                        }
                        this.InvalidateAllCompoundResults();
                    }
                }
                else if (this.samples.ContainsKey(sampleId) && this.samples[sampleId].SampleType != null)
                {
                    // Change sample type
                    // Remove old sample from list
                    Sample sample = this.samples[sampleId];
                    bool sampleIsNull = batchRow.IsSampleTypeNull();
                    string curSampleType = null;
                    // A type cleared to null is treated as Sample for the comparison, and the old
                    // sample is removed without a replacement.
                    if (sampleIsNull)
                    {
                        curSampleType = SampleType.Sample.ToString();
                    }
                    else
                    {
                        // Verify that the sample type is valid
                        try
                        {
                            // A name is accepted if it is a SampleType, an UnassignedSampleType or
                            // a QC sample the wrapper knows; otherwise the ArgumentException is
                            // rethrown out of the event.
                            Enum.Parse(typeof(SampleType), batchRow.SampleType);
                        }
                        catch (ArgumentException)
                        {
                            try
                            {
                                Enum.Parse(typeof(UnassignedSampleType), batchRow.SampleType);
                            }
                            catch(ArgumentException)
                            {
                                if (this.m_qcDataSetWrapper == null || this.m_qcDataSetWrapper.GetQCSample(batchRow.SampleType) == null)
                                {
                                    throw;
                                }
                            }
                            
                        }

                        curSampleType = batchRow.SampleType;
                    }

                    // The sample is rebuilt when the type changes, so it moves to the list and
                    // class that match its new category.
                    if (curSampleType != sample.SampleType || sampleIsNull)
                    {
                        this.DeleteSampleImpl(sample.SampleRow);

                        // Add new sample to list
                        if (!sampleIsNull)
                        {
                            addedSample = this.AddSampleImpl(batchRow, true);
                        }

                        // A calibration category on either side affects every sample: brackets are
                        // rebuilt when the row has a level name, and all results are invalidated.
                        if (IcpBatchUtilities.GetSampleTypeCatrgory(
                                curSampleType.ToString(), this.BatchQCDataSetWrapper)
                                    == QCCategory.Calib
                            || IcpBatchUtilities.GetSampleTypeCatrgory(
                                sample.SampleType.ToString(), this.BatchQCDataSetWrapper)
                                    == QCCategory.Calib)
                        {
                            if (!batchRow.IsLevelNameNull())
                            {
                                this.InitCalibrationBracketing();
                            }
                            this.InvalidateAllCompoundResults();
                        }
                    }

                    oldSampleTypeName = sample.SampleType;
                    // Example: changing Sample to a calibration type flips calibration membership
                    // and sets influenceSampleAnalysisMode; changing Sample to Blank does not.
                    if (this.IsCalib(curSampleType) != this.IsCalib(oldSampleTypeName))
                    {
                        influenceSampleAnalysisMode = true;
                    }
                }

                // The newly created Sample needs its own calibration table because it was created
                // after the brackets were built.
                if (addedSample != null)
                {
                    // Build cal sample list
                    addedSample.InitCalibrationSampleTable(this.GetCalibrationSamples(addedSample));
                }
                // Called for every Batch row edit; for a new row the old type name is empty.
                StoreProcessRangeInfo(args, influenceSampleAnalysisMode, oldSampleTypeName);
            }
        }

        /// <summary>
        /// Only calibration samples react. When the proposed level name differs from the sample's
        /// LevelName and the row has a type, the sample is recreated from the row.
        /// </summary>
        private void LevelNameChangedEventHandler(SystemBase sender, System.Data.DataColumnChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
                Sample newSample = null;
                Int16 sampleId = batchRow.SampleID;
                if (this.calibrationSamples.ContainsKey(sampleId))
                {
                    CalibrationSample smpl = this.calibrationSamples[sampleId];
                    string newLevelName = args.ProposedValue as string;
                    if (newLevelName != smpl.LevelName)
                    {
                        if (!batchRow.IsSampleTypeNull())
                        {
                            this.DeleteSampleImpl(smpl.SampleRow);
                            newSample = this.AddSampleImpl(batchRow, true);
                            if (IcpBatchUtilities.GetSampleTypeCatrgory(
                                    batchRow.SampleType, this.BatchQCDataSetWrapper) == QCCategory.Calib)
                            {
                                // A null level name leaves the brackets as they are but still
                                // invalidates all results.
                                if (newLevelName != null)
                                {
                                    this.InitCalibrationBracketing();
                                }
                                this.InvalidateAllCompoundResults();
                            }
                        }
                    }
                }
                if (newSample != null)
                {
                    // The recreated sample gets a calibration table built from the current
                    // brackets.
                    newSample.InitCalibrationSampleTable(this.GetCalibrationSamples(newSample));
                }
            }
        }

        private void SampleRowDeletingEventHandler(SystemBase sender, System.Data.DataRowChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
                if (batchRow.BatchID == -1 && batchRow.SampleID == -1)
                {
                    // This row has already been deleted, must be temporary row
                    // being sent for clean up in editor, just ignore
                }
                else
                {
                    // Deleting the entire row
                    this.State = ProcessingState.Dirty;
                    // The deleted row's sample is removed; deleting a calibration-category row
                    // also rebuilds brackets and invalidates every result.
                    this.DeleteSampleImpl(batchRow);
                    if (!batchRow.IsSampleTypeNull()
                        && IcpBatchUtilities.GetSampleTypeCatrgory(
                                batchRow.SampleType, this.BatchQCDataSetWrapper) == QCCategory.Calib)
                    {
                        this.InitCalibrationBracketing();
                        this.InvalidateAllCompoundResults();
                    }
                }
            }
        }

        private void MultiplierChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
                // GetSample throws ApplicationCommandException for a row without a sample, and the
                // exception propagates out of the data event.
                Sample sample = this.GetSample(batchRow.SampleID);
                // Every compound of the edited sample recomputes its multiplier and its
                // relative-ISTD semi-quant handling.
                foreach (Compound cpd in sample.GetCompounds())
                {
                    cpd.ComputeAndApplyMultiplier();
                    cpd.HandleRelativeISTD_SemiQuant();
                }

                // CC samples only influence QCCategory.Sample category if ApplyMultiplierISTD
                // of BatchAttributes is true
                if (!batchRow.IsSampleTypeNull() && IcpBatchUtilities.IsCalibCaregorySample(batchRow.SampleType, this.BatchQCDataSetWrapper))
                {
                    if (batchAttributes.ApplyMultiplierISTD)
                    {
                        this.InvalidateAllCompoundResults();
                    }
                }
            }
        }

        private void InvalidateAllCompoundResults()
        {
            foreach (Sample sample in this.samples.Values)
            {
                sample.InvalidateCompoundResults();
            }

            // Any invalidation marks the batch Dirty.
            this.State = ProcessingState.Dirty;
        }

        private void DisabledChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
                // ProposedValue is read as a string. A null, empty or non-boolean value skips the
                // checks below but is still passed on.
                string proposedValue = args.ProposedValue == null ? null : args.ProposedValue.ToString();
                bool validProposedValue;
                if (!string.IsNullOrEmpty(proposedValue) && bool.TryParse(proposedValue, out validProposedValue))
                {
                    // Disabling a calibration sample invalidates every result, and enabling one
                    // requests integration. Example: setting Disabled to False on a Timechart
                    // target sample also requests integration.
                    if (IcpBatchUtilities.GetSampleTypeCatrgory(batchRow.SampleType, this.BatchQCDataSetWrapper) == QCCategory.Calib)
                    {
                        if (validProposedValue)
                        {
                            InvalidateAllCompoundResults();
                        }
                        else
                        {
                            m_procRangeInfo.RequestIntegrate = true;
                        }
                    }
                    else if (!validProposedValue && !batchRow.IsAnalysisModeNull() && batchRow.AnalysisMode == AnalysisMode.Timechart.ToString())
                    {
                        m_procRangeInfo.RequestIntegrate = true;
                    }
                }
            }
            // Called for every Disabled edit, including rows that are not Batch rows.
            StoreProcessRangeInfo(args, false, null);
        }

        /// <summary>
        /// This handler and those below only forward the edit to StoreProcessRangeInfo, with no old
        /// value.
        /// </summary>
        private void ISTDConcLevelChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void DilutionChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void ISTDCompoundIDChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void CurveFitChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void CurveFitWeightChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void CurveFitOriginChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void LevelEnableChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void LevelConcentrationChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        /// <summary>
        /// Stores notifications from Sample.SampleRow.LevelName column changes
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="args">Data source change event data for the sample</param>
        void OnLevelNameChanging(SystemBase sender, DataColumnChangeEventArgs args)
        {
            QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
            // Runs in the Changing event, before the new value is stored, so LevelName still holds
            // the old value; a null level name is passed as an empty string.
            string oldValue = batchRow.IsLevelNameNull() ? string.Empty : batchRow.LevelName;
            StoreProcessRangeInfo(args, false, oldValue);
        }

        private void SpecificProcKeywordChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void FixISTDRefDataFileChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            StoreProcessRangeInfo(args, false, null);
        }

        private void RejectChangedEventHandler(SystemBase sender, DataColumnChangeEventArgs args)
        {
            // A peak reject edit also marks the batch Dirty.
            StoreProcessRangeInfo(args, false, null);
            this.State = ProcessingState.Dirty;
        }

        #region IIcpBatch
        /// <summary>
        /// Set the flag to change the Manually Integrate process
        /// </summary>
        public void BeginManualIntegration()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - BeginManualIntegration", Batch.CatEnter);
            this.m_isManulaIntegrationRunning = true;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - BeginManualIntegration", Batch.CatFinish);
        }

        /// <summary>
        /// Reset the flag of Manually Integrate process
        /// </summary>
        public void EndManualIntegration()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - EndManualIntegration", Batch.CatEnter);
            this.m_isManulaIntegrationRunning = false;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - EndManualIntegration", Batch.CatEnter);
        }

        /// <summary>
        /// Set the flag to change the Clear Manual Integration process
        /// </summary>
        public void BeginClearManualIntegration()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - BeginClearManualIntegration", Batch.CatEnter);
            this.m_isClearManualIntegrationRunning = true;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - BeginClearManualIntegration", Batch.CatFinish);
        }

        /// <summary>
        /// Reset the flag of Clear Manual Integration process
        /// </summary>
        public void EndClearManualIntegration()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - EndClearManualIntegration", Batch.CatEnter);
            this.m_isClearManualIntegrationRunning = false;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - EndClearManualIntegration", Batch.CatFinish);
        }

        /// <summary>
        /// Verify that the Calibration columns are valid for a given compound,
        /// and if not magically updates those columns with our best-effort data.
        /// The primary use case of this is an IStd that gets a new id for one of the
        /// calibration fields, and this method will clear the Ratio columns so we know
        /// that the quantitation is now invalid.
        /// </summary>
        /// <param name="sampleId">Sample id that is to be queried for valid calibration</param>
        /// <param name="compoundId">Compound id that is to be queried for a valid calibration</param>
        public void VerifyCalColumns(Int16 sampleId, Int16 compoundId)
        {
            // An unknown sample is ignored; only the first compound with the given id is
            // invalidated.
            if (!this.samples.ContainsKey(sampleId))
            {
                return;
            }

            Sample sample = this.samples[sampleId];
            List<Compound> compounds = sample.GetCompounds();
            foreach (Compound cpd in compounds)
            {
                if (cpd.CompoundID == compoundId)
                {
                    cpd.Invalidate();
                    break;
                }
            }
        }
        #endregion
    }
}
