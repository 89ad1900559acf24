/*
 * Tracks which samples need re-analysis after edits to a batch's data tables, so analysis can run
 * on a bounded range instead of the whole batch. StoreProcessRangeInfo takes column-change events
 * and ignores them while a method session, analysis, calibration or manual integration is running.
 * Otherwise it records affected sample IDs, compound IDs, semi-quant samples and isotope-ratio
 * samples in the shared m_procRangeInfo, or sets its ForceProcessAll. The public Set methods force
 * a full run, and ClearAnalyzeDirtyInAnalyze resets both the range and the dirty flag. The range
 * helpers walk later calibrations, or later samples in processing order, to find where an edit
 * stops mattering.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    using System;
    using System.Collections.Generic;

    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
    using System.Diagnostics;

    public partial class Batch
    {
        /// <summary>
        /// Set when a recorded edit or forced request needs re-analysis; cleared only by
        /// ClearAnalyzeDirtyInAnalyze.
        /// </summary>
        private bool m_analyzeDirty;

        /// <summary>
        /// Exposes m_analyzeDirty without a setter, so callers can change it only through the Set
        /// and Clear methods of this class.
        /// </summary>
        public bool AnalyzeDirty
        {
            get { return m_analyzeDirty; }
        }

        /// <summary>
        /// The five public force methods differ only in their trace text. All of them go through
        /// _SetForceAnalyzeFlag, so a method-only batch gets its range cleared but is not marked
        /// dirty.
        /// </summary>
        public void SetAnalyzeDirtyInApplyMethod()
        {
            System.Diagnostics.Trace.WriteLineIf(
                  ts.TraceVerbose, "Enter - SetAnalyzeDirtyInApplyMethod", CatEnter);
            _SetForceAnalyzeFlag();
            System.Diagnostics.Trace.WriteLineIf(
                  ts.TraceVerbose, "Finish - SetAnalyzeDirtyInApplyMethod", CatFinish);
        }

        /// <summary>
        /// Unlike _SetForceAnalyzeFlag, this clears the flag whatever OnlyMethodSetting returns.
        /// </summary>
        public void ClearAnalyzeDirtyInAnalyze()
        {
            // Clear dirty flag, relationship:
            // analyze -(dirty cal info/massload:) set process range info
            //    \-(execute analysis using the ranged info)->resest dirty flag
            System.Diagnostics.Trace.WriteLineIf(
                  ts.TraceVerbose, "Enter - ClearAnalyzeDirtyInAnalyze", CatFinish);
            // The range is cleared along with the flag, so the next edit starts a new bounded
            // range.
            ClearProcessRangeInfo();
            this.m_analyzeDirty = false;
            System.Diagnostics.Trace.WriteLineIf(
                  ts.TraceVerbose, "Finish - ClearAnalyzeDirtyAnalyze", CatFinish);
        }
        public void SetForceAnalyzeInClearResults()
        {
            System.Diagnostics.Trace.WriteLineIf(
                   ts.TraceVerbose, "Enter - SetForceAnalyzeInClearResults", CatEnter);
            _SetForceAnalyzeFlag();
            System.Diagnostics.Trace.WriteLineIf(
                   ts.TraceVerbose, "Finish - SetForceAnalyzeInClearResults", CatFinish);
        }

        public void SetForceAnalyzeInImportSamplesFromBatch()
        {
            System.Diagnostics.Trace.WriteLineIf(
                   ts.TraceVerbose, "Enter - SetForceAnalyzeInImportSamplesFromBatch", CatEnter);
            _SetForceAnalyzeFlag();
            System.Diagnostics.Trace.WriteLineIf(
                   ts.TraceVerbose, "Finish - SetForceAnalyzeInImportSamplesFromBatch", CatFinish);
        }
        public void SetForceAnalyzeInAnalyze()
        {
            System.Diagnostics.Trace.WriteLineIf(
                      ts.TraceVerbose, "Enter - SetForceAnalyzeInAnalyze", CatEnter);
            _SetForceAnalyzeFlag();
            System.Diagnostics.Trace.WriteIf(
                     ts.TraceVerbose, "Finish - SetForceAnalyzeInAnalyze", CatFinish);
        }
        public void SetForceAnalyzeInManuallyIntegrate()
        {
            System.Diagnostics.Trace.WriteLineIf(
                     ts.TraceVerbose, "Enter - SetForceAnalyzeInManuallyIntegrate", CatEnter);
            _SetForceAnalyzeFlag();
            System.Diagnostics.Trace.WriteLineIf(
                     ts.TraceVerbose, "Finish - SetForceAnalyzeInManuallyIntegrate", CatFinish);
        }
        private void _SetForceAnalyzeFlag()
        {
            // The range is cleared even in method-only mode, but the dirty flag and force-all are
            // not set there.
            ClearProcessRangeInfo(); // force analysis
            if (this.OnlyMethodSetting)
            {
                return;
            }
            // ForceProcessAll is set after the clear, so StoreProcessRangeInfo records nothing per
            // column for later edits until the range is cleared again.
            this.m_analyzeDirty = true;
            this.m_procRangeInfo.ForceProcessAll = true;
        }

        /// <summary>
        /// Only stores the ordering choice in the range info; it neither marks the batch dirty nor
        /// clears the range.
        /// </summary>
        public void SetSQSpecificOrder(bool specificOrder)
        {
            m_procRangeInfo.SQSpecificOrder = specificOrder;
        }

        /// <summary>
        /// Unlike _SetForceAnalyzeFlag, this leaves the full-quant range untouched. It passes the
        /// batch data set and ID to the range info to force semi-quant processing. A method-only
        /// batch is skipped entirely.
        /// </summary>
        public void SetSQProcessForceAll()
        {
            if (this.OnlyMethodSetting)
            {
                return;
            }
            m_analyzeDirty = true;
            m_procRangeInfo.SetSQProcessForceAll(this.batchDataSet, this.batchId);
        }

        /// <summary>
        /// Same as SetSQSpecificOrder, but for the isotope-ratio ordering.
        /// </summary>
        public void SetIRSpecificOrder(bool specificOrder)
        {
            m_procRangeInfo.IRSpecificOrder = specificOrder;
        }
 

        /// <summary>
        /// Counts the whole samples list, so a batch with one measured sample is not method-only,
        /// and an empty batch also returns false.
        /// </summary>
        private bool OnlyMethodSetting
        {
            get
            {
                // A batch with one sample that has no data file holds only a method, so there is
                // nothing to re-analyse.
                if (samples.Count == 1 && samples.Values[0].SampleRow.IsDataFileNameNull())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// args gives the changed column and row, and oldValue is the value before the edit, used
        /// as the old sample type or level name. The caller decides categoryChanged. m_analyzeDirty
        /// is left unchanged only by the guards at the top and by the early returns in the
        /// LevelName and ISTD/Dilution cases; every other path ends by setting it.
        /// </summary>
        private void StoreProcessRangeInfo(System.Data.DataColumnChangeEventArgs args, bool categoryChanged, object oldValue)
        {
            // Optimize to restrict action range while any setting changed
            // 1. categoryChanged means sampleType change must cause all process rannge. check by caller
            // 2. the other events must check category to determaine the range
            if (EditingMethod)
            {
                return;
            }
            // IcpAnalyze sets m_processing and IcpCalibrate sets m_calibrating, so rows those runs
            // write into the tables are not recorded as user edits.
            if (m_processing)
            {
                return;
            }
            if (m_calibrating)
            {
                return;
            }

            if (m_isManulaIntegrationRunning || m_isClearManualIntegrationRunning)
            {
                return;
            }

            // One row can be enough. Do while activate the ClearProcessRangeInfo event.
            if (!m_procRangeInfo.OnceKeywordChekerPass)
            {
                // This method sets OnceKeywordChekerPass only on a failed check or on a
                // keyword-column edit.
                string filter = String.Format("BatchID={0}", this.batchId);
                QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])
                    this.batchDataSet.Batch.Select(filter);

                // A failed check forces a full run and sets the pass flag, so the check is skipped
                // on later edits. If force-all is already set, nothing changes here.
                if (!m_procRangeInfo.KeywordChecker(batchRows) && !m_procRangeInfo.ForceProcessAll)
                {
                    ClearProcessRangeInfo();
                    m_procRangeInfo.OnceKeywordChekerPass = true;
                    m_procRangeInfo.ForceProcessAll = true;
                }
            }

            // Once force-all is set, later edits need not be recorded, because everything will be
            // re-analysed.
            if ((categoryChanged || m_procRangeInfo.ForceProcessAll))
            {
                // The clear happens only on the switch to force-all, which drops per-sample
                // entries made redundant by the full run.
                if (!m_procRangeInfo.ForceProcessAll)
                {
                    ClearProcessRangeInfo();
                    m_procRangeInfo.ForceProcessAll = true;
                }
            }
            else
            {
                // Each case below casts args.Row to the row type that carries that column.
                string name = args.Column.ColumnName;
                switch (name)
                {
                    // Per-compound curve and ISTD settings affect only that compound in that
                    // sample.
                    case ProcessColISTDCompoundID:
                    case ProcessColCurveFit:
                    case ProcessColCurveFitOrigin:
                    case ProcessColCurveFitWeight:
                        // The row is expected to be a TargetCompoundRow, because the as-cast gives
                        // null otherwise. OnlyCustomParamChange is not cleared here. A batch whose
                        // only edits are these columns can therefore take the one-step
                        // quantitation branch of IcpOptimizedAnalyzeImpl.
                        QuantitationDataSet.TargetCompoundRow elemRow = args.Row as QuantitationDataSet.TargetCompoundRow;
                        m_procRangeInfo.AddToCustomChange(elemRow.SampleID, elemRow.CompoundID);
                        break;
                    case ProcessColLevelEnable:
                    case ProcessColLevelConcentration:
                        // Minor range 1
                        // All
                        QuantitationDataSet.CalibrationRow calibrationRow = args.Row as QuantitationDataSet.CalibrationRow;
                        // A level enable or concentration edit adds its compound to every sample
                        // of that calibration, and it also leaves OnlyCustomParamChange as it was.
                        _SetCalParamsInfluencedChange(calibrationRow);
                        break;

                    // A sample type change clears OnlyCustomParamChange, so the optimized analysis
                    // takes the full correction and calibration path.
                    case ProcessColSampleType:
                        QuantitationDataSet.BatchRow batchRow = args.Row as QuantitationDataSet.BatchRow;
                        m_procRangeInfo.OnlyCustomParamChange = false;
                        string newSampleType = batchRow.SampleType;
                        string oldSampleType = (string)oldValue;
                        // A change involving the plain Calibration type is passed as empty, so
                        // only the other side of the change widens the range.
                        if (IsCalib(newSampleType))
                        {
                            // Example: changing from Calibration to another calibration-category
                            // type gives an empty old value and the new type, so only the add-new
                            // walk in _SetSampleTypeInfluencedCange runs. The rows of the sample's
                            // own calibration are added in any case.
                            if (newSampleType == SampleType.Calibration.ToString())
                            {
                                newSampleType = string.Empty;
                            }
                            if (oldSampleType == SampleType.Calibration.ToString())
                            {
                                oldSampleType = string.Empty;
                            }
                            _SetSampleTypeInfluencedCange(batchRow, newSampleType, oldSampleType);
                        }
                        else
                        {
                            List<string> sampleTypes = new List<string>();
                            // Minor range 2
                            // Matrix Blank Sample
                            sampleTypes.AddRange(s_InfluencedSampleType);
                            // Either side of the change can match, so moving into or out of an
                            // influenced type both widen the range. _SetSampleTypeInfluencedCange
                            // adds every row of the sample's own calibration, which includes the
                            // edited sample.
                            if (sampleTypes.Contains(newSampleType) || sampleTypes.Contains(oldSampleType))
                            {
                                _SetSampleTypeInfluencedCange(batchRow, newSampleType, oldSampleType);

                                // Blank sample type will influence target compound response.
                                if (batchRow.AnalysisMode == AnalysisMode.Spectrum.ToString() &&
                                    (newSampleType == SampleType.Blank.ToString() || oldSampleType == SampleType.Blank.ToString())
                                    )
                                {
                                    m_procRangeInfo.RequestFQBlkCalibrate = true;
                                }

                            }
                            else // SemiQ
                            {
                                sampleTypes.Clear();
                                sampleTypes.AddRange(s_SQInfluencedSampleType);
                                //Minor 3
                                //SQamples
                                if (sampleTypes.Contains(newSampleType) || sampleTypes.Contains(oldSampleType))
                                {
                                    // Types outside the SQ set are blanked, so the helper skips
                                    // that walk. Example: an old type outside the set and a new
                                    // type inside it leave only the add-new walk, starting from
                                    // this sample.
                                    if (!sampleTypes.Contains(newSampleType))
                                    {
                                        newSampleType = string.Empty;
                                    }
                                    if (!sampleTypes.Contains(oldSampleType))
                                    {
                                        oldSampleType = string.Empty;
                                    }

                                    _SetSQSampleTypeInfluencedChange(batchRow, newSampleType, oldSampleType);
                                }
                                else
                                {
                                    // The IR set is tried only when neither side is an SQ type, so
                                    // one change widens at most one of the SQ and IR ranges.
                                    sampleTypes.Clear();
                                    sampleTypes.AddRange(s_IRInfluencedSampleType);

                                    // Resolution Test IRatio

                                    if (sampleTypes.Contains(newSampleType) || sampleTypes.Contains(oldSampleType))
                                    {
                                        if (!sampleTypes.Contains(newSampleType))
                                        {
                                            newSampleType = string.Empty;
                                        }
                                        if (!sampleTypes.Contains(oldSampleType))
                                        {
                                            oldSampleType = string.Empty;
                                        }

                                        _SetIRSampleTypeInfluencedChange(batchRow, newSampleType, oldSampleType);
                                    }
                                }
                                // The edited sample itself is always re-analysed, even when
                                // neither type set matches.
                                m_procRangeInfo.AddToBatchRowChange(batchRow.SampleID);
                            }
                        }
                        break;
                    // Only calibration-category samples record level name changes. For any other
                    // sample the method returns before the dirty flag is set.
                    case ProcessColLevelName:
                        // Calibration sample

                        batchRow = args.Row as QuantitationDataSet.BatchRow;

                        // It is specila requirement that this process must
                        // not influence other calculation (make similar structure
                        // result consistancy).
                        if (IsCalib(batchRow.SampleType))
                        {
                            m_procRangeInfo.OnlyCustomParamChange = false;
                            // ProposedValue carries the new level. DBNull or null become empty,
                            // which _SetLevelNameInfluencedCange treats as non-numeric.
                            string newValue = args.ProposedValue is DBNull || args.ProposedValue == null
                                ? string.Empty : args.ProposedValue.ToString();
                            string oldLevelValue = oldValue == null ? string.Empty : (string)oldValue;
                            _SetLevelNameInfluencedCange(batchRow, newValue, oldLevelValue);
                        }
                        else
                        {
                            return;
                        }

                        break;

                    // Disabled and Reject share one handling. The edited sample is added to the
                    // range before the level and type walks run.
                    case ProcessColDisabled:
                    case ProcessColReject:
                        m_procRangeInfo.OnlyCustomParamChange = false;

                        batchRow = args.Row as QuantitationDataSet.BatchRow;
                        // Peak rejects arrive as PeakRow edits and are mapped to their sample row
                        // through the TargetCompound relation.
                        if (args.Row is QuantitationDataSet.PeakRow)
                        {
                            batchRow = GetTopSampleRow((QuantitationDataSet.PeakRow)args.Row);
                        }

                        m_procRangeInfo.AddToBatchRowChange(batchRow.SampleID);

                        List<string> sampleTypes_ = new List<string>();
                        // Minor range 2
                        // Matrix Blank Sample
                        sampleTypes_.AddRange(s_InfluencedSampleType);

                        string oldLevelName = batchRow.IsLevelNameNull() ? string.Empty : batchRow.LevelName;
                        // When disabled, the sample is treated as leaving its level and type; when
                        // enabled, as joining them. This reuses the same old/new range logic.
                        string newLevelName = batchRow.IsDisabledNull() || batchRow.Disabled ? string.Empty : oldLevelName;
                        // Example: level "3" on a sample that is now disabled gives new "" and old
                        // "3"; the same sample re-enabled gives new "3" and old "". A null
                        // Disabled counts as disabled.
                        string oldLevelName2 = batchRow.IsDisabledNull() || batchRow.Disabled ? oldLevelName : string.Empty;
                        if (!batchRow.IsSampleTypeNull())
                        {
                            // Only the exact Calibration type takes this branch; other
                            // calibration-category types go to the else branch.
                            if (batchRow.SampleType == SampleType.Calibration.ToString())
                            {
                                _SetLevelNameInfluencedCange(batchRow, newLevelName, oldLevelName2);
                            }
                            else
                            {
                                // For the type, the mapping is the reverse of the level mapping.
                                // Disabled gives an empty old value and the sample type as new;
                                // enabled gives the type as old and an empty new value.
                                string oldSampleType2 = batchRow.IsDisabledNull() || batchRow.Disabled ? string.Empty : batchRow.SampleType;
                                string newSampleType2 = batchRow.IsDisabledNull() || batchRow.Disabled ? batchRow.SampleType : string.Empty;
                                // The influenced-set test uses the sample's own type, not the
                                // swapped values.
                                if (sampleTypes_.Contains(batchRow.SampleType))
                                {
                                    _SetSampleTypeInfluencedCange(batchRow, newSampleType2, oldSampleType2);
                                    // Minor range 4
                                    // Sample
                                    if (batchRow.SampleType == SampleType.Sample.ToString())
                                    {
                                        _SetLevelNameInfluencedCange(batchRow, newLevelName, oldLevelName2);
                                    }
                                }
                                else
                                {
                                    // SemiQ
                                    sampleTypes_.Clear();
                                    sampleTypes_.AddRange(s_SQInfluencedSampleType);
                                    //Minor 3
                                    //SQamples
                                    if (sampleTypes_.Contains(newSampleType2) || sampleTypes_.Contains(oldSampleType2))
                                    {
                                        _SetSQSampleTypeInfluencedChange(batchRow, newSampleType2, oldSampleType2);
                                    }
                                    else
                                    {
                                        sampleTypes_.Clear();
                                        sampleTypes_.AddRange(s_IRInfluencedSampleType);
                                        // Resolution Test IRatio
                                        if (sampleTypes_.Contains(newSampleType2) || sampleTypes_.Contains(oldSampleType2))
                                        {
                                            if (!sampleTypes_.Contains(newSampleType2))
                                            {
                                                newSampleType2 = string.Empty;
                                            }
                                            if (!sampleTypes_.Contains(oldSampleType2))
                                            {
                                                oldSampleType2 = string.Empty;
                                            }
                                            _SetIRSampleTypeInfluencedChange(batchRow, newSampleType2, oldSampleType2);
                                        }
                                    }
                                    m_procRangeInfo.AddToBatchRowChange(batchRow.SampleID);
                                }
                            }
                        }
                        else
                        {
                            // A null SampleType is only traced. The sample is already in the
                            // range, and the dirty flag is still set below.
                            System.Diagnostics.Trace.WriteLineIf(
                                ts.TraceError,
                                "SampleType is null", CatError);
                        }
                        break;

                    // These columns leave the type unchanged, so the old and new types passed on
                    // are the same value.
                    case ProcessColISTDConcLevel:
                    case ProcessColDilution:
                        batchRow = args.Row as QuantitationDataSet.BatchRow;
                        // ISTD concentration or dilution edits on calibration samples return
                        // without recording anything.
                        if (IsCalib(batchRow.SampleType))
                        {
                            return;
                        }
                        m_procRangeInfo.OnlyCustomParamChange = false;
                        List<string> concSampleTypes = new List<string>();
                        concSampleTypes.AddRange(s_InfluencedSampleType);
                        if (concSampleTypes.Contains(batchRow.SampleType))
                        {
                            // With the same type as old and new, _SetSampleTypeInfluencedCange
                            // runs only its clear-old walk. That walk widens the range to later
                            // calibrations, up to the first one that already has this type.
                            _SetSampleTypeInfluencedCange(batchRow, batchRow.SampleType, batchRow.SampleType);
                        }
                        else
                        {
                            // A type outside the influenced set affects only this sample.
                            m_procRangeInfo.AddToBatchRowChange(batchRow.SampleID);
                        }
                        break;
                    // A keyword change always forces a full run.
                    case ProcessColSpecificProcKeyword: // specail process passed
                        if (!m_procRangeInfo.ForceProcessAll)
                        {
                            ClearProcessRangeInfo(); // reset check status;
                            // Setting the pass flag also stops the keyword check at the top of
                            // this method from running again.
                            m_procRangeInfo.OnceKeywordChekerPass = true;
                            m_procRangeInfo.ForceProcessAll = true;
                        }
                        break;
                    // A change to the fixed ISTD reference file forces a full run without touching
                    // the pass flag, so the keyword check can still run on later edits.
                    case ProcessColFixISTDRefDataFile:
                        if (!m_procRangeInfo.ForceProcessAll)
                        {
                            ClearProcessRangeInfo();
                            m_procRangeInfo.ForceProcessAll = true;
                        }
                        break;

                    default:
                        break;
                }
            }

            // Reached for every recorded edit, including unknown columns.
            this.m_analyzeDirty = true;
        }

        /// <summary>
        /// Every range reset in this class goes through here.
        /// </summary>
        private void ClearProcessRangeInfo()
        {
            m_procRangeInfo.Clear();
        }

        private bool EditingMethod
        {
            get
            {
                // True while a method setup session is active for this batch's command context.
                return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.IsActive(this.m_commandContext);
            }
        }

        // Minor range 1
        // All
        private void _SetLevelNameInfluencedCange(QuantitationDataSet.BatchRow changedSample, string newValue, string oldValue)
        {
            #region LevelName(Calibration setting) changed
            
            //the only method change invalidate SampleType
            Int16 calibrationID = changedSample.CalibrationID; //calibration id
            // Rows are sorted by CalibrationID, so the last row holds the highest ID. The changed
            // sample's own CalibrationID must not be null.
            string filter = String.Format("BatchID={0} AND CalibrationID>={1}", changedSample.BatchID, calibrationID);
            // Only the changed calibration and later ones are selected. The changed sample's own
            // calibration matches the filter, so the array has at least one row when the sample is
            // in this batch.
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                filter, "CalibrationID ASC");
            // One-level calibration also pulls in the calibration right after each affected one.
            bool oneLevel = changedSample.CalibrationMethod == CalibrationMethod.OneLevel.ToString();
            // The rows are in ascending order, so the last one gives the highest calibration ID at
            // or after the changed one.
            short maxCalID = sampleRows[sampleRows.Length - 1].CalibrationID;

            // The highest numeric level in the changed calibration; levels outside 0..max do not
            // widen the range.
            int maxLevel = this.GetMaxCalLevel(changedSample.BatchID, changedSample.CalibrationID);// All levels from 0;

            // The old level drives the clear-old walk and the new level drives the add-new walk;
            // -1 falls outside 0..maxLevel and skips that walk. Example: old "2" and new "Blank"
            // give minLevel 2 and maxLevelName -1, so only the old-level walk runs.
            int minLevel;
            // A level that is not numeric becomes -1, so that side adds nothing.
            if (!int.TryParse(oldValue, out minLevel))
            {
                minLevel = -1; // CC samples not including 0
            }

            int maxLevelName;
            if (!int.TryParse(newValue, out maxLevelName))
            {
                maxLevelName = -1; // CC samples not including 0
            }

            // Make up batch rows
            Dictionary<short, List<QuantitationDataSet.BatchRow>> calIDSampleRowsDict
                = this.CreateCalIDSampleRowsDict(sampleRows, changedSample);

            // Which calibration has calibration sample type /total /which levelname
            Dictionary<short, List<int>> calibrationStatus = new Dictionary<short, List<int>>();

            // For each later calibration that has calibration-category samples, this collects the
            // distinct numeric level names those samples use. Calibrations without such samples
            // are left out, so the walks below never pick them.
            foreach (short calID in calIDSampleRowsDict.Keys)
            {
                List<int> ls = new List<int>();
                bool hasCC = false;
                foreach (QuantitationDataSet.BatchRow bRow in calIDSampleRowsDict[calID])
                {
                    if (IsCalib(bRow.SampleType))
                    {
                        hasCC = true;
                        string levelName = bRow.IsLevelNameNull() ? string.Empty : bRow.LevelName;
                        int levelVal;
                        if (int.TryParse(levelName, out levelVal) && !ls.Contains(levelVal))
                        {
                            ls.Add(levelVal);
                        }
                    }
                }
                if (hasCC)
                {
                    calibrationStatus.Add(calID, ls);
                }
            }

            List<short> optimizedList = new List<short>();
            // Clear old
            if (0<= minLevel && minLevel <= maxLevel)
            {
                short min = short.MinValue;
                bool contains = false;
                foreach(short elem in calibrationStatus.Keys)
                {
                    if (calibrationStatus[elem].Contains(minLevel))
                    {
                        min = elem;
                        contains = true;
                        break;
                    }
                }
                foreach(short elem in calibrationStatus.Keys)
                {
                    if (!contains || elem < min)
                    {
                        // min is checked instead of elem, so the first added ID blocks later
                        // additions only when it equals min.
                        if (!optimizedList.Contains(min))
                        {
                            optimizedList.Add(elem);
                        }
                    }
                }
            }

            // Add new
            if (0 <= maxLevelName && maxLevelName <= maxLevel)
            {
                // The new level uses the same walk: calibrations before the first one that already
                // has this level are added.
                short min = short.MinValue;
                bool contains = false;
                foreach (short elem in calibrationStatus.Keys)
                {
                    if (calibrationStatus[elem].Contains(maxLevelName))
                    {
                        min = elem;
                        contains = true;
                        break;
                    }
                }
                foreach (short elem in calibrationStatus.Keys)
                {
                    if (!contains || elem < min)
                    {
                        if (!optimizedList.Contains(min))
                        {
                            optimizedList.Add(elem);
                        }
                    }
                }
            }

            // idList starts as a copy, so the one-level step can append to it while looping over
            // optimizedList.
            List<short> idList = new List<short>();
            idList.AddRange(optimizedList.ToArray());
            // Make up allisrequired list
            // only for onelevel that ontainning sample type change to non-trigger process range
            if (oneLevel)
            {
                // For one-level calibration, the calibration after each affected one is also
                // added, because it may reuse the previous curve.
                foreach (short elem in optimizedList)
                {
                    // Example: affected calibrations 2 and 3 with maxCalID 5 try 3, which is
                    // already present and skipped, then add 4.
                    short sidx = elem;
                    sidx++;
                    if (maxCalID >= sidx && !idList.Contains(sidx))
                    {
                        idList.Add(sidx);
                    }
                }
            }

            // Add the sample rows.
            // Calibration row will be search up to the last calibration id
            // and report the change
            foreach (short elem in idList)
            {
                // Only IDs greater than the changed calibration are keys here; the changed
                // calibration's own rows were already added while the dictionary was built.
                foreach (QuantitationDataSet.BatchRow bRow in calIDSampleRowsDict[elem])
                {
                    // Every row of each selected calibration is added, whatever its sample type.
                    this.m_procRangeInfo.AddToBatchRowChange(bRow.SampleID);
                }
            }
            #endregion
        }
        // Minor range 2, 3
        // Matrix, SQ
        private void _SetSampleTypeInfluencedCange(QuantitationDataSet.BatchRow changedSample, string newSampleType, string oldSampleType)
        {
            // Uses the same selection as _SetLevelNameInfluencedCange: the changed calibration and
            // every later one, in ascending order.
            Int16 calibrationID = changedSample.CalibrationID; //calibration id
            string filter = String.Format("BatchID={0} AND CalibrationID>={1}", changedSample.BatchID, calibrationID);
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                filter, "CalibrationID ASC");
            bool oneLevel = changedSample.CalibrationMethod == CalibrationMethod.OneLevel.ToString();
            short maxCalID = sampleRows[sampleRows.Length - 1].CalibrationID;

            Dictionary<short, List<QuantitationDataSet.BatchRow>> calIDSampleRowsDict
                = this.CreateCalIDSampleRowsDict(sampleRows, changedSample);

            // Unlike the level walk, every later calibration is kept here, together with the
            // distinct sample types of all its rows.
            Dictionary<short, List<string>> sampleTypeCurrent = new Dictionary<short, List<string>>();
            // Statistics the sample types
            foreach (short elem in calIDSampleRowsDict.Keys)
            {
                List<string> ls = new List<string>();
                foreach (QuantitationDataSet.BatchRow bRow in calIDSampleRowsDict[elem])
                {
                    if (!ls.Contains(bRow.SampleType))
                    {
                        ls.Add(bRow.SampleType);
                    }
                }
                sampleTypeCurrent.Add(elem, ls);
            }

            List<short> optimizedList = new List<short>();
            // Clear old
            if (!string.IsNullOrEmpty(oldSampleType))
            {
                // Calibrations before the first later one that still contains the old type are
                // added; if none contains it, all later calibrations are added. Example: old type
                // Matrix, with later calibrations 2 (Sample) and 3 (Matrix), adds only 2.
                short min = short.MinValue;
                bool contains = false;
                foreach (short elem in sampleTypeCurrent.Keys)
                {
                    if (sampleTypeCurrent[elem].Contains(oldSampleType))
                    {
                        min = elem;
                        contains = true;
                        break;
                    }
                }
                foreach (short elem in sampleTypeCurrent.Keys)
                {
                    if (!contains || elem < min)
                    {
                        if (!optimizedList.Contains(min))
                        {
                            optimizedList.Add(elem);
                        }
                    }
                }
            }
            
            // Add new
            if (oldSampleType != newSampleType && !string.IsNullOrEmpty(newSampleType))
            {
                // The add-new walk follows the same rule with the new type, and it runs only when
                // the type actually changed.
                short min = short.MinValue;
                bool contains = false;
                foreach (short elem in sampleTypeCurrent.Keys)
                {
                    if (sampleTypeCurrent[elem].Contains(newSampleType))
                    {
                        min = elem;
                        contains = true;
                        break;
                    }
                }
                foreach (short elem in sampleTypeCurrent.Keys)
                {
                    if (!contains || elem < min)
                    {
                        if (!optimizedList.Contains(min))
                        {
                            optimizedList.Add(elem);
                        }
                    }
                }
            }

            List<short> idList = new List<short>();
            idList.AddRange(optimizedList.ToArray());
            // Make up allisrequired list
            // only for onelevel that ontainning sample type change to non-trigger process range
            if (oneLevel)
            {
                // For one-level calibration, the calibration right after each selected one is
                // added too, up to maxCalID.
                foreach (short elem in optimizedList)
                {
                    short sidx = elem;
                    sidx++;
                    if (maxCalID >= sidx && !idList.Contains(sidx))
                    {
                        idList.Add(sidx);
                    }
                }
            }

            // Add the sample rows.
            // Calibration row will be search up to the last calibration id
            // and report the change
            foreach (short elem in idList)
            {
                foreach (QuantitationDataSet.BatchRow bRow in calIDSampleRowsDict[elem])
                {
                    this.m_procRangeInfo.AddToBatchRowChange(bRow.SampleID);
                }
            }
        }


        private void _SetSQSampleTypeInfluencedChange(QuantitationDataSet.BatchRow changedSample, string newSampleType, string oldSampleType)
        {
            // Rows come in the semi-quant processing order kept by m_procRangeInfo.
            QuantitationDataSet.BatchRow[] sampleRows = this.m_procRangeInfo.GetSQOrderedSampleRows(this.batchDataSet, changedSample.BatchID);
            List<QuantitationDataSet.BatchRow> rowLsts = new List<QuantitationDataSet.BatchRow>();
            SortedDictionary<int, QuantitationDataSet.BatchRow> sortedRowLists = new SortedDictionary<int, QuantitationDataSet.BatchRow>();
            // The order is backwards
            // Using the SortedDictionary Conversion to make up one-way order;
            for (int k = sampleRows.Length - 1; k >= 0; k--)
            {
                // Walking back from the end and stopping at the changed sample keeps only that
                // sample and those after it. The SortedDictionary, keyed on the index, then
                // restores forward order. If the changed sample is absent, every row is kept.
                sortedRowLists.Add(k, sampleRows[k]);
                if (changedSample.SampleID == sampleRows[k].SampleID)
                {
                    break;
                }
            }
            foreach (QuantitationDataSet.BatchRow rowItem in sortedRowLists.Values)
            {
                rowLsts.Add(rowItem);
            }
                
            List<short> optimizedlist = new List<short>();
            // Clear old
            if (!string.IsNullOrEmpty(oldSampleType))
            {
                // If the changed sample itself still has the old type, the walk stops before
                // adding anything.
                foreach (QuantitationDataSet.BatchRow elem in rowLsts)
                {
                    // The walk stops at the first later sample that already has the old type,
                    // because that sample takes over from there.
                    if (elem.SampleType == oldSampleType)
                    {
                        break;
                    }
                    else if (!optimizedlist.Contains(elem.SampleID))
                    {
                        optimizedlist.Add(elem.SampleID);
                    }
                }
            }

            // Add new
            if (oldSampleType != newSampleType && !string.IsNullOrEmpty(newSampleType))
            {
                // Example: in the order A (changed, now type X), B (type Y), C (type X), the
                // new-type walk adds A and B and stops at C.
                foreach (QuantitationDataSet.BatchRow elem in rowLsts)
                {
                    // The changed sample itself is never the stopping point for the new type.
                    if (elem.SampleID != changedSample.SampleID && elem.SampleType == newSampleType)
                    {
                        break;
                    }
                    else if (!optimizedlist.Contains(elem.SampleID))
                    {
                        optimizedlist.Add(elem.SampleID);
                    }
                }
            }

            // IDs are deduplicated before they are passed to AddToSQParamChange.
            foreach (short elem in optimizedlist)
            {
                this.m_procRangeInfo.AddToSQParamChange(elem);
            }
        }

        private void _SetIRSampleTypeInfluencedChange(QuantitationDataSet.BatchRow changedSample, string newSampleType, string oldSampleType)
        {
            // Same walk as the semi-quant helper, but over the isotope-ratio order, with results
            // recorded through AddToIRParamChange.
            QuantitationDataSet.BatchRow[] sampleRows = this.m_procRangeInfo.GetIROrderedSampleRows(this.batchDataSet, changedSample.BatchID);
            List<QuantitationDataSet.BatchRow> rowLsts = new List<QuantitationDataSet.BatchRow>();
            SortedDictionary<int, QuantitationDataSet.BatchRow> sortedRowLists = new SortedDictionary<int, QuantitationDataSet.BatchRow>();
            // The order is backwards
            // Using the SortedDictionary Conversion to make up one-way order;
            for (int k = sampleRows.Length - 1; k >= 0; k--)
            {
                sortedRowLists.Add(k, sampleRows[k]);
                if (changedSample.SampleID == sampleRows[k].SampleID)
                {
                    break;
                }
            }
            foreach (QuantitationDataSet.BatchRow rowItem in sortedRowLists.Values)
            {
                rowLsts.Add(rowItem);
            }

            List<short> optimizedlist = new List<short>();
            // Clear old
            if (!string.IsNullOrEmpty(oldSampleType))
            {
                foreach (QuantitationDataSet.BatchRow elem in rowLsts)
                {
                    if (elem.SampleType == oldSampleType)
                    {
                        break;
                    }
                    else if (!optimizedlist.Contains(elem.SampleID))
                    {
                        optimizedlist.Add(elem.SampleID);
                    }
                }
            }

            // Add new
            if (oldSampleType != newSampleType && !string.IsNullOrEmpty(newSampleType))
            {
                foreach (QuantitationDataSet.BatchRow elem in rowLsts)
                {
                    if (elem.SampleID != changedSample.SampleID && elem.SampleType == newSampleType)
                    {
                        break;
                    }
                    else if (!optimizedlist.Contains(elem.SampleID))
                    {
                        optimizedlist.Add(elem.SampleID);
                    }
                }
            }

            foreach (short elem in optimizedlist)
            {
                this.m_procRangeInfo.AddToIRParamChange(elem);
            }
        }


        private void _SetCalParamsInfluencedChange(QuantitationDataSet.CalibrationRow calibrationRow)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(
                    ts.TraceVerbose, "Enter - _SetCalParamsInfluencedChange", CatEnter);

                // The lookup pairs this batch's ID with the calibration row's SampleID.
                QuantitationDataSet.BatchRow batchRow =
                  this.batchDataSet.Batch.FindByBatchIDSampleID(this.batchId, calibrationRow.SampleID);
                // A calibration row whose sample is not in this batch is ignored.
                if (batchRow == null)
                {
                    return;
                }
                Int16 compoundID = calibrationRow.CompoundID;
                Int16 calibrationID = calibrationRow.CalibrationID;

                // Make up batch rows
                string filter = string.Format("BatchID={0} AND CalibrationID={1}", this.batchId, calibrationID);
                // The filter uses this batch and the calibration row's CalibrationID, so the
                // edited sample is included in the result.
                QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])
                    this.batchDataSet.Batch.Select(filter);
                if (sampleRows == null || sampleRows.Length == 0)
                {
                    return;
                }
                // Every sample sharing the calibration is re-quantitated for that one compound
                // only.
                foreach (QuantitationDataSet.BatchRow bRow in sampleRows)
                {
                    m_procRangeInfo.AddToCustomChange(bRow.SampleID, compoundID);
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(
                    ts.TraceVerbose, "Finish - _SetCalParamsInfluencedChange", CatFinish);
            }
        }

        /// <summary>
        /// Returns the map of later calibrations to their rows. As side effects, it adds the
        /// changed calibration's rows and, for one-level calibration, possibly the next
        /// calibration's rows to the range.
        /// </summary>
        private Dictionary<short, List<QuantitationDataSet.BatchRow>>
            CreateCalIDSampleRowsDict(QuantitationDataSet.BatchRow[] sampleRows, QuantitationDataSet.BatchRow changedSample)
        {
            Int16 calibrationID = changedSample.CalibrationID; //calibration id
            bool oneLevel = changedSample.CalibrationMethod == CalibrationMethod.OneLevel.ToString();

            Dictionary<short, List<QuantitationDataSet.BatchRow>> calIDSampleRowsDict
                = new Dictionary<short, List<QuantitationDataSet.BatchRow>>();

            for (int i = 0; i < sampleRows.Length; i++)
            {
                // Rows of the changed calibration are added to the range at once and kept out of
                // the dictionary.
                if (sampleRows[i].CalibrationID == calibrationID)
                {
                    this.m_procRangeInfo.AddToBatchRowChange(sampleRows[i].SampleID);
                }
                else if (calIDSampleRowsDict.ContainsKey(sampleRows[i].CalibrationID))
                {
                    calIDSampleRowsDict[sampleRows[i].CalibrationID].Add(sampleRows[i]);
                }
                else
                {
                    List<QuantitationDataSet.BatchRow> ls = new List<QuantitationDataSet.BatchRow>();
                    ls.Add(sampleRows[i]);
                    calIDSampleRowsDict.Add(sampleRows[i].CalibrationID, ls);
                }
            }

            if (oneLevel)
            {
                //Add next reanalysis if after changed cal row
                Int16 nextCal = (Int16)(calibrationID + 1);
                // The next ID is looked up directly in the table. If any of its samples is
                // calibration-category, its rows are not added here.
                QuantitationDataSet.BatchRow[] nextCalRows 
                    = (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(
                    String.Format("BatchID={0} AND CalibrationID={1}", changedSample.BatchID, nextCal));
                if (nextCalRows != null && nextCalRows.Length != 0)
                {
                    bool needReCalc = true;
                    foreach (QuantitationDataSet.BatchRow bRow in nextCalRows)
                    {
                        if (IsCalib(bRow.SampleType))
                        {
                            needReCalc = false;
                            break;
                        }
                    }
                    if (needReCalc)
                    {
                        foreach (QuantitationDataSet.BatchRow bRow in nextCalRows)
                        {
                            this.m_procRangeInfo.AddToBatchRowChange(bRow.SampleID);
                        }
                    }

                }
            }

            return calIDSampleRowsDict;
        }

        /// <summary>
        /// Example: levels "0", "1", "5" and "Std" give 5. Negative numbers never raise max above
        /// 0.
        /// </summary>
        private int GetMaxCalLevel(Int16 batchID, Int16 calibrationID)
        {
            string filter = String.Format("BatchID={0} AND CalibrationID={1}", batchID, calibrationID);
            QuantitationDataSet.CalibrationRow[] calRows =
                (QuantitationDataSet.CalibrationRow[])this.batchDataSet.Calibration.Select(filter);

            // Returns 0 when no level parses as a number.
            int max = 0;
            int i;

            foreach (QuantitationDataSet.CalibrationRow cRow in calRows)
            {
                if (!cRow.IsLevelNameNull() && int.TryParse(cRow.LevelName, out i))
                {
                    if (i > max)
                    {
                        max = i;
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Wraps _GetCalibratedSamples and drops the calibration ID it returns.
        /// </summary>
        private Int16[] GetCalibratedSamples(Int16 sampleId)
        {
            short calibrationID;
            return _GetCalibratedSamples(sampleId, out calibrationID);
        }

        private Int16[] _GetCalibratedSamples(Int16 sampleId, out short calibrationID)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetCalibratedSamples", CatEnter);
                // -1 for the output when the sample is missing or has no CalibrationID; the list
                // is then empty.
                calibrationID = -1;
                List<Int16> IDList = new List<Int16>();
                // A negative ID returns at once, with calibrationID left at -1.
                if (sampleId < 0)
                {
                    return IDList.ToArray();
                }

                // Search the samples whose CalibrationID is the same as that of the sample
                QuantitationDataSet.BatchRow sampleRow =
                    this.batchDataSet.Batch.FindByBatchIDSampleID(this.BatchID, sampleId);
                if (sampleRow != null)
                {
                    if (!sampleRow.IsCalibrationIDNull())
                    {
                        calibrationID = sampleRow.CalibrationID;

                        // Collects the distinct IDs of every sample in this batch that shares the
                        // calibration, including the given sample, whatever their types.
                        // GetQuantitatedSamples differs by keeping only calibration-category
                        // samples.
                        string filter = String.Format(
                           "BatchID={0} AND CalibrationID={1}", this.batchId, calibrationID);
                        QuantitationDataSet.BatchRow[] sampleRows =
                          (QuantitationDataSet.BatchRow[])this.batchDataSet.Batch.Select(filter);

                        if (sampleRows != null && sampleRows.Length > 0)
                        {
                            foreach (QuantitationDataSet.BatchRow smelem in sampleRows)
                            {
                                if (!IDList.Contains(smelem.SampleID))
                                {
                                    IDList.Add(smelem.SampleID);
                                }
                            }
                        }
                    }
                }

                return IDList.ToArray();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetCalibratedSamples", CatFinish);
            }
        }

        private QuantitationDataSet.BatchRow GetTopSampleRow(QuantitationDataSet.PeakRow peakRow)
        {
            QuantitationDataSet.BatchRow batchRow = null;
            // Returns null when the peak has no parent compound; a null result makes the Disabled
            // or Reject handler throw.
            QuantitationDataSet.TargetCompoundRow elemRow = peakRow.GetParentRow(
                SchemaConsts.RelationFkTargetCompoundPeak) as QuantitationDataSet.TargetCompoundRow;
            // The walk goes from Peak to TargetCompound to Batch through the schema relations.
            if (elemRow == null)
            {
                return batchRow;
            }

            batchRow = elemRow.GetParentRow(
                SchemaConsts.RelationFkBatchTargetCompound) as QuantitationDataSet.BatchRow;
            return batchRow;
        }
    }
}
