using System;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// This class is used to wrap the ChemStation Quantitation engine
    /// for targeted quantitation (element1 and element2).
    /// </summary>
    ///
    public class QuantitationEngine
    {
        /// <summary>
        /// The engine is built once over the batch dataset, so every workspace row added to that
        /// dataset is visible to it. Working rows are tagged with BatchID and SampleID -1 and are
        /// removed after each Quantitate call.
        /// </summary>
        private QuantEngine quantEngine = null;
        private BatchDataSet batchDataSet = null;
        private Batch batch = null;

        // From ChemStation TargetBuilder code
        private uint correlationWindow = 5000;

        /// <summary>
        /// Constructor
        /// </summary>
        internal QuantitationEngine(Batch batch)
        {
            this.batch = batch;
            batchDataSet = batch.DataSet;

            quantEngine = new QuantEngine(batchDataSet);
        }


        /// <summary>
        /// Executes the actual quantitation for an Element.  A workspace is created which
        /// is a mini-batch consisting of just the current sample with a deep copy of
        /// the current Element and ISTD.
        /// This method calls  QuantEngine.EndSet to perform the quantitation on the workspace.
        /// ISTD's are handled slightly different than regular elements/compounds.  A dummy
        /// target column must be set up also.
        /// </summary>
        /// <param name="compound">The compound or element</param>
        /// <param name="bComputeConcentration">Whether the concentration needs to be recomputed</param>
        public void Quantitate(Compound compound, bool bComputeConcentration)
        {
            IPeakList peakList = null, qualPeakList = null;

            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow elemRow;

            // All workspace rows are added to and removed from the shared batch dataset, so the
            // whole build, analyse and clean-up sequence runs under the dataset lock. Two elements
            // quantitated at once would otherwise see each other's -1 rows.
            lock (batchDataSet.LockObject)
            {
                elemRow = compound.CompoundRow;
                if (bComputeConcentration)
                {
                    // The blank response offset is refreshed only when concentrations are
                    // recomputed, before any rows are copied, so that the workspace copy takes the
                    // current offset.
                    compound.UpdateBlankResponseOffset();
                }

                // This is paired with NotifyLargeDataSetChangeEnd in the finally block below.
                BatchAnalysisContext.NotifyLargeDataSetChangeStart();
                // need to clear the results before adding new ones.  QuantEngine.StartSet() doesn't do this!
               Compound.ClearQuantitationResults(elemRow);

                // Create dummy sample in batch dataset for workspace
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow dummySampleRow = CreateDummySample();

                // Create workspace requires a target compound row and maybe an ISTD row (in the case
                // where the ISTD is no entirely independent.  Sometimes the ISTD and element are so intertwined
                // that individual compounds or elements can't be quantitated since there are no "stand-alone" ISTD's
                // To get around this, the target compound table will have column for ISTD conc and for ISTD compound id
                // (on a case by case basis).  For these special cases, we will also need to create a nested workspace.
                // Copy the current row and make a "Compound" workspace row
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newCompoundRow = CopyCompound(elemRow);
                // This stays null when the compound has no ISTD. FilterCalibrationRows and
                // DeleteWorkingCopies both branch on that null.
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newIstdCompoundRow = null;

                // When weighting is not possible, only the workspace copy is forced to no
                // weighting. The stored element row keeps its own setting.
                if (!compound.WeightingPossible)
                {
                    newCompoundRow.CurveFitWeight = IcpCurveFitWeighting.weightEqual.ToString();
                }

                // This is set only after CpdAnalyze returns. The finally block post-processes
                // curve-fit results only when this is true, so a failed analysis never has its
                // concentrations rewritten.
                bool bQuantitationSetCompleted = false;

                try
                {
                    // The ISTD is copied as its own workspace compound, and its current results
                    // are copied onto that copy, so the engine can reference them through
                    // ISTDCompoundID.
                    if (compound.HasISTD())
                    {
                        // Copy the current ISTD row and make a "ISTD" workspace row
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow istdElem = compound.GetISTD().CompoundRow;
                        newIstdCompoundRow = CopyCompound(istdElem);

                        // Update ISTD results
                        CopyResults(newIstdCompoundRow, istdElem, compound.m_chromDetectorMode);

                        if (bComputeConcentration)
                        {
                            // The ISTD concentration is taken from the ISTD copy only when
                            // concentrations are recomputed. Otherwise the element's copied value
                            // is kept.
                            newCompoundRow.ISTDConcentration = newIstdCompoundRow.ISTDConcentration;
                        }
                        // This links the element copy to the ISTD copy's CompoundID, not to the
                        // stored ISTD row.
                        newCompoundRow.ISTDCompoundID = newIstdCompoundRow.CompoundID;
                    }

                    // In summed-window mode, for non-calibration samples that are not manually
                    // integrated, the working retention time is zeroed before peaks are added. The
                    // same three-part condition is repeated below and must stay identical in every
                    // place.
                    if (newCompoundRow.SumPeaksIntegWindow && !IcpBatchUtilities.IsCalibCaregorySample(compound.Sample.SampleType, compound.Sample.Batch.BatchQCDataSetWrapper) && !compound.Quantifier.ManuallyIntegrated)
                    {
                        newCompoundRow.RetentionTime = 0;
                    }

                    if (bComputeConcentration)
                    {
                        // Calibration filtering happens before StartSet, so the engine sees only
                        // enabled levels. It can throw when no enabled level remains, and the
                        // finally block still removes the workspace rows.
                        FilterCalibrationRows(newCompoundRow, newIstdCompoundRow);
                    }

                    // Start the Quantitation Engine "Set"
                    quantEngine.StartSet(false);

                    // Find peaks using the WYSWIG criteria specifed in the Quantifier.
                    peakList = compound.Quantifier.FindPeaks();
                    // A value of -1 means that no peak was chosen by the user.
                    short userSelectedPeakIdx = compound.Quantifier.UserSelectedPeakIndex;
                    if (newCompoundRow.SumPeaksIntegWindow && !IcpBatchUtilities.IsCalibCaregorySample(compound.Sample.SampleType, compound.Sample.Batch.BatchQCDataSetWrapper) && !compound.Quantifier.ManuallyIntegrated)
                    {
                        // The clone keeps the concrete list type, and Clear then empties it. In
                        // summed-window mode only the user-selected peak, if any, is handed to the
                        // engine. The rest are added later by AddPeakRowFromPeakList.
                        IPeakList sumPeaksList = peakList.Clone();
                        sumPeaksList.Clear();
                        if (userSelectedPeakIdx != -1 && compound.Quantifier.UserSelectedPeak != null)
                        {
                            sumPeaksList.Add(compound.Quantifier.UserSelectedPeak);
                        }
                        AddPeaks(sumPeaksList, elemRow, userSelectedPeakIdx);
                    }
                    else
                    {
                        AddPeaks(peakList, elemRow, userSelectedPeakIdx);
                    }

                    // Find qualifier peaks
                    string mzFormat = compound.DataSet.NumberFormat.GetFormat(NumericColumnCategory.MZ);
                    foreach (QualifierIon qualifier in compound.Qualifiers)
                    {
                        try
                        {
                            // qualPeakList is overwritten on each pass. After the loop it holds
                            // the peaks of the last qualifier, which AddPeakRowFromPeakList later
                            // uses.
                            qualPeakList = qualifier.FindPeaks();
                        }
                        catch (ApplicationException)
                        {
                            // A qualifier whose peak search throws still gets an empty list, so
                            // AddQualifierPeaks is called for every qualifier.
                            qualPeakList = new ChromPeakList<ChromPeak>();
                        }
                        // A qualifier integration error is only traced. It does not stop the
                        // quantitation.
                        string qualError = qualifier.IntegrationErrorMessage;
                        if (qualError != null)
                        {
                            string message = string.Format(Resources.Msg_QualifierIntegrationError, qualifier.TargetQualifierRow.MZ.ToString(mzFormat), qualError);
                            Trace.WriteLineIf(ts.TraceWarning, message);
                        }

                        userSelectedPeakIdx = qualifier.UserSelectedPeakIndex;
                        if (newCompoundRow.SumPeaksIntegWindow && !IcpBatchUtilities.IsCalibCaregorySample(compound.Sample.SampleType, compound.Sample.Batch.BatchQCDataSetWrapper) && !qualifier.ManuallyIntegrated)
                        {
                            IPeakList sumPeaksList = qualPeakList.Clone();
                            sumPeaksList.Clear();
                            if (userSelectedPeakIdx != -1 && qualifier.UserSelectedPeak != null)
                            {
                                sumPeaksList.Add(qualifier.UserSelectedPeak);
                            }
                            AddQualifierPeaks(sumPeaksList, qualifier.TargetQualifierRow, userSelectedPeakIdx);
                        }
                        else
                        {
                            AddQualifierPeaks(qualPeakList, qualifier.TargetQualifierRow, userSelectedPeakIdx);
                        }
                    }

                    // The correlation window used for correlation coefficient
                    double correlationCoWin = compound.Sample.Batch.BatchAttributes.CorrelationWindow;
                    // The window is in minutes in the batch attributes and is converted to
                    // milliseconds, so 0.5 min gives 30000. A result of 0 leaves the last used
                    // value, which starts at 5000.
                    uint cotimewin = (uint)(correlationCoWin * 60000);
                    if (cotimewin > 0)
                    {
                        // To make sure correlationWindow doesn't change while quant engine is using it。
                        correlationWindow = cotimewin;
                    }
                    // Complete the Quantitation Engine "Set"
                    quantEngine.EndSet(false, correlationWindow);

                    // Create the QUANTITATION_STATISTICS table
                    DataTable statTable = new DataTable();
                    // A null TimeReferenceFlag is set to false on both working copies before
                    // analysis, so the engine reads a defined value.
                    if (newCompoundRow.IsTimeReferenceFlagNull())
                    {
                        newCompoundRow.TimeReferenceFlag = false;
                    }
                    if (newIstdCompoundRow != null && newIstdCompoundRow.IsTimeReferenceFlagNull())
                    {
                        newIstdCompoundRow.TimeReferenceFlag = false;
                    }

                    // A compound without a name gets a temporary placeholder name
                    // while the curve fit type is set.
                    bool compoundNameWasNull = newCompoundRow.IsCompoundNameNull();
                    // The placeholder name is set on both the copy and the stored row, and the
                    // finally block restores null on both even when SetCurveFitType throws.
                    if (compoundNameWasNull)
                    {
                        newCompoundRow.CompoundName = "dummy";
                        elemRow.CompoundName = "dummy";
                    }

                    try
                    {
                        // The curve settings are applied through the working copy's CompoundID and its
                        // CurveFit, CurveFitOrigin and CurveFitWeight strings. Enum.Parse throws
                        // if a string is not a member name.
                        SetCurveFitType(compound, newCompoundRow);
                    }
                    finally
                    {
                        if (compoundNameWasNull)
                        {
                            newCompoundRow.SetCompoundNameNull();
                            elemRow.SetCompoundNameNull();
                        }
                    }

                    // Calculate the final quantitative results - areas, responses, concentrations, curve fit parameters...
                    bool bComputeIsotopic = !elemRow.IsRxUnlabeledIsotopicDilutionNull() && !elemRow.IsRyLabeledIsotopicDilutionNull();
                    // Analysis is keyed by the workspace CompoundID, so results are written to the
                    // working copy's peak rows.
                    quantEngine.CpdAnalyze(batchDataSet, statTable, newCompoundRow.CompoundID, bComputeIsotopic, bComputeConcentration);

                    bQuantitationSetCompleted = true;

                    // Primary hit should be set for that we would like to calculate
                    // the concentration.
                    lock (elemRow.PrimaryHitPeakIDLockObj)
                    {
                        // If the workspace produced any peak, the primary hit is peak ID 0.
                        // Otherwise the ID is set to DBNull so no concentration is reported.
                        if (newCompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length > 0)
                        {
                            elemRow.PrimaryHitPeakID = 0;
                        }
                        else
                        {
                            elemRow["PrimaryHitPeakID"] = System.DBNull.Value;
                            const string message = "Quant Engine found no peaks satisfying the selection criteria";
                            Trace.WriteLineIf(ts.TraceWarning, message + compound.TraceString);
                        }
                    }

                    // Copy the results to the real sample row, elemRow
                    CopyResults(elemRow, newCompoundRow, compound.m_chromDetectorMode);

                    if (newCompoundRow.SumPeaksIntegWindow && !IcpBatchUtilities.IsCalibCaregorySample(compound.Sample.SampleType, compound.Sample.Batch.BatchQCDataSetWrapper) && !compound.Quantifier.ManuallyIntegrated)
                    {
                        // In summed-window mode the peaks that were not sent to the engine are
                        // appended after the copied results. This way their PeakIDs continue after
                        // the engine's peaks.
                        AddPeakRowFromPeakList(compound, elemRow, peakList, qualPeakList);
                    }
                }
                finally
                {
                    // Curve-fit post-processing runs only after a completed analysis with
                    // concentration computation, and it acts on the stored row.
                    if (bComputeConcentration)
                    {
                        if (bQuantitationSetCompleted)
                        {
                            // Workaround for ChemStation bug - This code clears
                            // all concentration values if QuantEng.CurveFitStatus reports not Ok
                            // even if the concentrations were computed by exclueding Non-Linear Min Level
                            PostProcessQuantEngineCurveFitResults(elemRow);
                        }
                    }

                    // Remove the workspace data from the sample dataset
                    DeleteWorkingCopies(dummySampleRow, newCompoundRow,  newIstdCompoundRow);
                    // Finish notify for large datasets
                    BatchAnalysisContext.NotifyLargeDataSetChangeEnd();
                }
            }
        }

        /// <summary>
        /// Creates a dummy sample in the batch dataset to use for the quant engine
        /// </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow CreateDummySample()
        {
            // BatchID and SampleID -1 tie all workspace rows to this dummy sample. The row is left
            // in edit mode until DeleteWorkingCopies calls EndEdit before removing it.
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow dummySampleRow = batchDataSet.Batch.NewBatchRow();
            dummySampleRow.BatchID = -1;
            dummySampleRow.SampleID = -1;
            batchDataSet.Batch.AddBatchRow(dummySampleRow);
            dummySampleRow.BeginEdit();
            return dummySampleRow;
        }

        /// <summary>
        /// Makes a working copy of the TargeCompound row where successive steps in QC
        /// are done on the working row.
        /// </summary>
        /// <param name="compoundRow">The target compound or element</param>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow CopyCompound(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newCompoundRow = null;
            short levelID = 0;

            try
            {
                // Column events are off during the bulk copy and are turned back on in finally,
                // even when a copy throws.
                batchDataSet.ColumnEventsDisabled = true;

                // Create the TargetCompound workspace row
                newCompoundRow = batchDataSet.TargetCompound.NewTargetCompoundRow();
                newCompoundRow.BeginEdit();
                // Every column is copied by name, including CompoundID. The IDs are then
                // overridden so the copy belongs to the dummy sample.
                foreach (DataColumn column in compoundRow.Table.Columns)
                {
                    newCompoundRow[column.ColumnName] = compoundRow[column.ColumnName];
                }
                newCompoundRow.BatchID = -1;
                newCompoundRow.SampleID = -1;
                batchDataSet.TargetCompound.AddTargetCompoundRow(newCompoundRow);

                // Copy Calib rows from EleCalibration table in sample dataset to
                // Calibration workspace table.  This is has to be done since the calibration table
                // doesn't have the element name hooked up to a relation as it does in the batch dataset
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow origCalRow in batch.GetCalibForCompound(compoundRow))
                {
                    // Only copy calibrations level with levelConc and for CalibrationRow only
                    if (!origCalRow.IsLevelConcentrationNull() && !origCalRow.IsLevelResponseNull())
                    {
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow newCalRow = batchDataSet.Calibration.NewCalibrationRow();
                        foreach (DataColumn column in origCalRow.Table.Columns)
                        {
                            newCalRow[column.ColumnName] = origCalRow[column.ColumnName];
                        }
                        // A level displayed as Blank is given concentration 0 in the copy only.
                        // The stored calibration row is unchanged.
                        if (!newCalRow.IsLevelNameForDisplayNull() && newCalRow.LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                        {
                            newCalRow.LevelConcentration = 0;
                        }
                        newCalRow.BatchID = -1;
                        newCalRow.SampleID = -1;
                        newCalRow.CompoundID = newCompoundRow.CompoundID;
                        // Level IDs are renumbered 0, 1, 2... in copy order, so three kept levels
                        // get IDs 0 to 2 whatever their stored IDs were.
                        newCalRow.LevelID = levelID++;
                        batchDataSet.Calibration.AddCalibrationRow(newCalRow);
                    }
                }

                // Create the TargetQualifier workspace row
                foreach (System.Data.DataRow origQualRow in compoundRow.GetTargetQualifierRows())
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow newQualRow = batchDataSet.TargetQualifier.NewTargetQualifierRow();
                    foreach (DataColumn column in origQualRow.Table.Columns)
                    {
                        newQualRow[column.ColumnName] = origQualRow[column.ColumnName];
                    }
                    newQualRow.BatchID = -1;
                    newQualRow.SampleID = -1;
                    // Qualifier rows are copied whole and re-pointed at the copy's CompoundID.
                    newQualRow.CompoundID = newCompoundRow.CompoundID;

                    batchDataSet.TargetQualifier.AddTargetQualifierRow(newQualRow);
                }
                return newCompoundRow;
            }
            finally
            {
                // EndEdit runs only if the row was created, so a failure before
                // NewTargetCompoundRow does not call it on null.
                if (newCompoundRow != null)
                {
                    newCompoundRow.EndEdit();
                }
                batchDataSet.ColumnEventsDisabled = false;
            }
        }

        /// <summary>
        /// Filters cal levels in the case of ISTD's
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="istdCompoundRow"></param>
        private void FilterCalibrationRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow istdCompoundRow)
        {
            if (istdCompoundRow == null)
            {
                FilterCalibrationRows(compoundRow);
                return;
            }

            // The element and ISTD levels are paired by array index below, so both arrays must
            // have the same length and order.
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] compoundCalRows = compoundRow.GetCalibrationRows();
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] istdCalRows = istdCompoundRow.GetCalibrationRows();
            if (compoundCalRows.Length != istdCalRows.Length)
            {
                // handle cases when external calibration is saved through
                // ChemStation UI, where the calibration rows are missing
                AlignCalRowLength(compoundCalRows, istdCalRows);
                compoundCalRows = compoundRow.GetCalibrationRows();
                istdCalRows = istdCompoundRow.GetCalibrationRows();

                // The # calib rows for an element/cpd and the corresponding ISTD should be equal.
                if (compoundCalRows.Length != istdCalRows.Length)
                {
                    // If the lengths still differ after alignment, the pairing cannot be made and
                    // an internal error is raised.
                    throw new ApplicationException(Resources.Msg_InternalError);
                }
            }

            // This is the new # of calib rows that should be remaining
            // after filtering out non-enabled rows.
            // If this calib count is zero, an exception is thrown in the end.
            int calibCount = compoundCalRows.Length;

            // This "for" loop takes care of doing the filtering
            // in element as well as the corresponding ISTD.
            for (int ix = 0; ix < compoundCalRows.Length; ++ix)
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow origCalRow = compoundCalRows[ix];
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow istdCalRow = istdCalRows[ix];
                if (!origCalRow.LevelEnable)
                {
                    batchDataSet.Calibration.RemoveCalibrationRow(origCalRow);
                    batchDataSet.Calibration.RemoveCalibrationRow(istdCalRow);
                    // calibCount counts the remaining enabled levels. At 0 an exception is raised,
                    // with an empty name when CompoundName is null.
                    calibCount--;
                }
            }
            // Throw an exception if this calib count is zero.
            if (calibCount == 0)
            {
                if (compoundRow.IsCompoundNameNull())
                    throw new ApplicationException(String.Format(Resources.Msg_NoCalPointsFound, ""));
                else
                    throw new ApplicationException(String.Format(Resources.Msg_NoCalPointsFound, compoundRow.CompoundName));
            }
        }

        /// <summary>
        /// Rows are matched between the two tables only by equal non-null LevelName. A row with a
        /// null LevelName never matches, so it is removed from both sides. Rows that are already
        /// deleted or detached are skipped.
        /// </summary>
        private void AlignCalRowLength(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] calRows,
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] istdCalRows)
        {
            bool found = false;
            // remove extra rows in calibration table that does not have corresponding std cal rows
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calrow in  calRows)
            {
                if(calrow.RowState != DataRowState.Deleted  && calrow.RowState != DataRowState.Detached)
                {
                    found = false;
                    foreach(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow istdrow in istdCalRows )
                    {
                        if (istdrow.RowState != DataRowState.Deleted && istdrow.RowState != DataRowState.Detached)
                        {
                            if (!calrow.IsLevelNameNull())// level 0 has null string for the level name
                            {
                                if (!istdrow.IsLevelNameNull())
                                {
                                    if (calrow.LevelName == istdrow.LevelName)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        batchDataSet.Calibration.RemoveCalibrationRow(calrow);
                    }
                }
            }

            // remove extra rows in std.cal table that does not have corresponding calibration rows
            bool foundinStd;
            // The second pass checks ISTD rows against element rows that survived the first pass,
            // because removed element rows are skipped by their state.
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow istdrow in istdCalRows)
            {
                if (istdrow.RowState != DataRowState.Deleted && istdrow.RowState != DataRowState.Detached)
                {
                    foundinStd = false;
                    foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calrow in calRows)
                    {
                        if (calrow.RowState != DataRowState.Deleted && calrow.RowState != DataRowState.Detached)
                        {
                            if (!calrow.IsLevelNameNull())// level 0 has null string for the level name
                            {
                                if (!istdrow.IsLevelNameNull())
                                {
                                    if (calrow.LevelName == istdrow.LevelName)
                                    {
                                        foundinStd = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!foundinStd)
                    {
                        batchDataSet.Calibration.RemoveCalibrationRow(istdrow);
                    }
                }
            }
        }

        /// <summary>
        /// Filters out non-enabled cal levels
        /// </summary>
        /// <param name="compoundRow"></param>
        private void FilterCalibrationRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // This is used when there is no ISTD. Disabled levels are removed, and no check for
            // zero remaining levels is made here.
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow origCalRow in compoundRow.GetCalibrationRows())
            {
                if (!origCalRow.LevelEnable)
                {
                    batchDataSet.Calibration.RemoveCalibrationRow(origCalRow);
                }
            }
        }

        /// <param name="peakList">a list of peaks to be included in the worksapce</param>
        /// <param name="compoundRow">the compound or element row</param>
        /// <param name="userSelectedPeak">index of user selected peak in the prefered peak list</param>
        private void AddPeaks(IPeakList peakList, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow, short userSelectedPeak)
        {
            // The overload is chosen by two conditions: whether a user-selected index exists, and
            // whether SelectedMZ is set. The cast to ushort happens only when the index is not -1.
            if (-1 == userSelectedPeak)
            {
                if (compoundRow.IsSelectedMZNull())
                {
                    quantEngine.AddPeaks(peakList, compoundRow.MZ);
               }
                else
                {
                    quantEngine.AddPeaks(peakList, compoundRow.SelectedMZ, compoundRow.MZ);
                }
            }
            else
            {
                if (compoundRow.IsSelectedMZNull())
                {
                    quantEngine.AddPeaks(peakList, compoundRow.MZ, (ushort)userSelectedPeak);
                }
                else
                {
                    quantEngine.AddPeaks(peakList, compoundRow.SelectedMZ, compoundRow.MZ, (ushort)userSelectedPeak);
                }
            }
        }

        /// <param name="peakList">a list of peaks to be included in the worksapce</param>
        /// <param name="qualifierRow">the qualifier row</param>
        /// <param name="userSelectedPeak">index of user selected peak in the prefered peak list</param>
        private void AddQualifierPeaks(IPeakList peakList, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow qualifierRow, short userSelectedPeak)
        {
            // This mirrors AddPeaks for qualifier rows.
            if (-1 == userSelectedPeak)
            {
                if (qualifierRow.IsSelectedMZNull())
                {
                    quantEngine.AddPeaks(peakList, qualifierRow.MZ);
                }
                else
                {
                    quantEngine.AddPeaks(peakList, qualifierRow.SelectedMZ, qualifierRow.MZ);
                }
            }
            else
            {
                if (qualifierRow.IsSelectedMZNull())
                {
                    quantEngine.AddPeaks(peakList, qualifierRow.MZ, (ushort)userSelectedPeak);
                }
                else
                {
                    quantEngine.AddPeaks(peakList, qualifierRow.SelectedMZ, qualifierRow.MZ, (ushort)userSelectedPeak);
                }
            }
        }

        /// <summary>
        /// Curve type, origin and weighting are set only for non-ISTD compounds, and each is parsed
        /// from the stored string columns.
        /// </summary>
        private void SetCurveFitType(Compound compound, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // This is sort of a hack - the workspace maintains a lot of state information for a compound
            // which is dependent upon the compound id.  We don't know what the workspace was used for before
            // so we can't check to see if we already did this specific operation
            if (!compound.IsISTD)
            {
                quantEngine.qdbms.SetCurveFitType(
                    compoundRow.CompoundID,
                    (CurveFitType)Enum.Parse(typeof(CurveFitType), compoundRow.CurveFit), true);


                quantEngine.qdbms.SetCurveOriginType(
                    compoundRow.CompoundID,
                    (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), compoundRow.CurveFitOrigin), true);

                quantEngine.qdbms.SetCurveWeightType(
                    compoundRow.CompoundID,
                    (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), compoundRow.CurveFitWeight), true);
            }
        }

        /// <summary>
        /// Copies results from the workspace dataset to the real sample element
        /// row in the real dataset.
        /// </summary>
        /// <param name="toCompoundRow"></param>
        /// <param name="fromCompoundRow"></param>
        private void CopyResults(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow toCompoundRow, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow fromCompoundRow,
            string chromDetectorMode)
        {
            // Peaks and their qualifier rows are copied column by column, then re-keyed to the
            // target compound's batch, sample and compound IDs.
            try
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] fromPeakRows = fromCompoundRow.GetPeakRowsByFK_TargetCompound_Peak();

                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow fromPeakRow in fromPeakRows)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow toPeakRow = batchDataSet.Peak.NewPeakRow();

                    foreach (DataColumn column in fromPeakRow.Table.Columns)
                    {
                        toPeakRow[column.ColumnName] = fromPeakRow[column.ColumnName];
                    }

                    toPeakRow.BatchID = toCompoundRow.BatchID;
                    toPeakRow.SampleID = toCompoundRow.SampleID;
                    toPeakRow.CompoundID = toCompoundRow.CompoundID;
                    // DetectorMode comes from the source compound row. The chromDetectorMode
                    // parameter is not read here.
                    toPeakRow.DetectorMode = fromCompoundRow.DetectorMode;
                    // Reject is cleared, so any earlier user accept or reject flag on the copied
                    // peak is dropped.
                    toPeakRow.Reject = false;  // Clear any user set reject or accept peak flags.

                    batchDataSet.Peak.AddPeakRow(toPeakRow);

                    // Add qualifiers

                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[] qualifierRows = fromPeakRow.GetPeakQualifierRows();
                    foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow fromQualifierRow in qualifierRows)
                    {
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow toQualifierRow = batchDataSet.PeakQualifier.NewPeakQualifierRow();

                        foreach (DataColumn column in fromQualifierRow.Table.Columns)
                        {
                            toQualifierRow[column.ColumnName] = fromQualifierRow[column.ColumnName];
                        }

                        toQualifierRow.BatchID = toCompoundRow.BatchID;
                        toQualifierRow.SampleID = toCompoundRow.SampleID;
                        toQualifierRow.CompoundID = toCompoundRow.CompoundID;
                        // Each qualifier is linked to the PeakID of the peak it was copied with.
                        toQualifierRow.PeakID = toPeakRow.PeakID;

                        batchDataSet.PeakQualifier.AddPeakQualifierRow(toQualifierRow);
                    }
                }
            }
            finally
            {
                // EndEdit on the target row runs even if a copy throws.
                toCompoundRow.EndEdit();
            }
        }

        /// <summary>
        /// This corrects the quant engine curve fit result
        /// </summary>
        /// <param name="compoundRow"></param>
        private void PostProcessQuantEngineCurveFitResults(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // An ISTD row never keeps a concentration or a curve-fit status.
            if (compoundRow.ISTDFlag)
            {
                ClearCompoundConcentration(compoundRow);
                compoundRow["CurveFitStatus"] = System.DBNull.Value;
                return;
            }

            CurveFitStatus curveFitStatus = quantEngine.GetCurveFitStatus;
            if (curveFitStatus == CurveFitStatus.Success)
            {
                // R² is stored only when the engine reports Ok.
                compoundRow.CurveFitR2 = quantEngine.Rho;

                // This number fitting should be done after curve evaluation
                // ChemStation forced a "Low Conc" fit out-of-cal-range response values - this was undesireable

                // Out of range values
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow primaryHitPeakRow =
                    batchDataSet.FindPrimaryPeak(compoundRow);
                if (primaryHitPeakRow != null && !primaryHitPeakRow.IsCalculatedConcentrationNull())
                {
                    // Apply Over Range logic
                    if (double.MaxValue == primaryHitPeakRow.CalculatedConcentration)
                    {
                        curveFitStatus = CurveFitStatus.ResponseOutOfCalRange;
                    }
                    // Apply Under Range logic
                    else if (double.MinValue == primaryHitPeakRow.CalculatedConcentration)
                    {
                        // A blank sample will give outside calibration range if blank value is between low lvl and 0.
                        // in this case blank peak conc should be 0
                        if (!compoundRow.BatchRowParent.IsSampleTypeNull()
                            && Enums.IsBlankSample(compoundRow.BatchRowParent.SampleType))
                        {
                            primaryHitPeakRow.CalculatedConcentration = 0;
                        }
                        else
                        {
                            curveFitStatus = CurveFitStatus.ResponseOutOfCalRange;
                        }
                    }
                    // Adjust Negative concentrations
                    else if (primaryHitPeakRow.CalculatedConcentration < 0)
                    {
                        // A negative in-range concentration is clamped to 0.
                        primaryHitPeakRow.CalculatedConcentration = 0;
                    }
                }

            }

            // The status is written after the range checks, so an out-of-range primary peak
            // changes Ok into ErrOverRange here.
            compoundRow.CurveFitStatus = curveFitStatus.ToString();

            // Workaround for ChemStation bug - Need to clear all compound
            // level concentrations if Curve fit status is not Okay
            if (curveFitStatus != CurveFitStatus.Success)
            {
                // Any status other than Ok clears the calculated and final concentration of every
                // peak on the row.
                ClearCompoundConcentration(compoundRow);
            }
            else
            {
                // With Ok status, only peaks carrying an out-of-range mark are cleared. Other
                // secondary peaks keep their values.
                PostProcessSecondaryPeakConcentrations(compoundRow);
            }
        }

        /// <summary>
        /// Removes the workspace data from sample sataset
        /// </summary>
        /// <param name="dummySampleRow"></param>
        /// <param name="newCompoundRow"></param>
        /// <param name="newIstdCompoundRow"></param>
        private void DeleteWorkingCopies(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow dummySampleRow, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newCompoundRow,
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newIstdCompoundRow)
        {
            // The ISTD copy is removed before the element copy, and the dummy sample is removed
            // last, after all rows tagged with its IDs are gone.
            newCompoundRow.BeginEdit();
            if (newIstdCompoundRow != null)
            {
                newIstdCompoundRow.BeginEdit();
                CleanUpCompound(newIstdCompoundRow);
            }

            CleanUpCompound(newCompoundRow);

            dummySampleRow.EndEdit();
            batchDataSet.Batch.RemoveBatchRow(dummySampleRow);
        }

        /// <summary>
        /// Removes the elementRow from the database
        /// </summary>
        /// <param name="newCompoundRow"></param>
        private void CleanUpCompound(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newCompoundRow)
        {
            // Remove all results - peaks are results.
            Compound.ClearResults(newCompoundRow);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] calRows = newCompoundRow.GetCalibrationRows();
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] qualRows = newCompoundRow.GetTargetQualifierRows();

            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow qualRow in qualRows)
            {
                batchDataSet.TargetQualifier.RemoveTargetQualifierRow(qualRow);
            }

            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                batchDataSet.Calibration.RemoveCalibrationRow(calRow);
            }

            newCompoundRow.EndEdit();
            batchDataSet.TargetCompound.RemoveTargetCompoundRow(newCompoundRow);
        }

        /// <summary>
        /// Only the peak concentrations are cleared. Areas, responses and the curve-fit status
        /// stay.
        /// </summary>
        private void ClearCompoundConcentration(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow peak in peakRows)
            {
                peak["CalculatedConcentration"] = System.DBNull.Value;
                peak["FinalConcentration"] = System.DBNull.Value;
            }
        }

        private void PostProcessSecondaryPeakConcentrations(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow peak in peakRows)
            {
                if (!peak.IsCalculatedConcentrationNull())
                {
                    // Apply Over/Under Range logic
                    if (double.MaxValue == peak.CalculatedConcentration ||
                        double.MinValue == peak.CalculatedConcentration)
                    {
                        peak["CalculatedConcentration"] = System.DBNull.Value;
                        peak["FinalConcentration"] = System.DBNull.Value;
                    }
                }
            }
        }

        private void AddPeakRowFromPeakList(Compound compound,
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow elemRow,
            Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList,
            Agilent.MassMelvavelmetry.DataAnalysis.IPeakList qualPeakList
            )
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet icpDataSet = batch.DataSet;

            // New PeakIDs continue after the highest existing one. With existing IDs 0 and 1, the
            // added peaks get 2, 3, and so on. With no peaks the first ID is 0.
            short maxPeakID = -1;
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow peakRow in elemRow.GetPeakRowsByFK_TargetCompound_Peak())
            {
                if (maxPeakID < peakRow.PeakID)
                {
                    maxPeakID = peakRow.PeakID;
                }
            }
            maxPeakID++;
            foreach (IChromPeak peak in peakList)
            {
                // The user-selected peak is skipped because it already went through the engine and
                // was copied by CopyResults.
                if (peak != compound.Quantifier.UserSelectedPeak)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow newPeakRow = icpDataSet.Peak.NewPeakRow();
                    newPeakRow.BatchID = elemRow.BatchID;
                    newPeakRow.SampleID = elemRow.SampleID;
                    newPeakRow.CompoundID = elemRow.CompoundID;
                    newPeakRow.PeakID = maxPeakID;

                    newPeakRow.Area = peak.Area;
                    newPeakRow.Height = peak.Height;
                    newPeakRow.RetentionTime = peak.CenterX;
                    newPeakRow.IntegrationStartTime = peak.StartX;
                    newPeakRow.IntegrationEndTime = peak.EndX;
                    newPeakRow.BaselineStart = peak.StartBaselineY;
                    newPeakRow.BaselineEnd = peak.EndBaselineY;

                    // DetectorMode is set only when the compound has one. Otherwise the column
                    // keeps its default.
                    if (compound.m_chromDetectorMode != null)
                    {
                        newPeakRow.DetectorMode = compound.m_chromDetectorMode;
                    }

                    icpDataSet.Peak.AddPeakRow(newPeakRow);
                    maxPeakID++;
                }
            }

            #region only keep one qualifier peak per peak
            // Qualifier PeakIDs are counted separately from peak PeakIDs, starting after the
            // highest qualifier PeakID already stored for this compound.
            if (qualPeakList != null)
            {
                maxPeakID = -1;

                // The filter is built from the numeric IDs of the stored row, so it selects only
                // this sample's qualifier rows.
                string strCom = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", elemRow.BatchID, elemRow.SampleID, elemRow.CompoundID);
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[] qualRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[])icpDataSet.PeakQualifier.Select(strCom);
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow qualRow in qualRows)
                {
                    if (maxPeakID < qualRow.PeakID)
                    {
                        maxPeakID = qualRow.PeakID;
                    }
                }

                maxPeakID++;

                foreach (IChromPeak peak in qualPeakList)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow newqualrow = icpDataSet.PeakQualifier.NewPeakQualifierRow();
                    newqualrow.BatchID = elemRow.BatchID;
                    newqualrow.SampleID = elemRow.SampleID;
                    newqualrow.CompoundID = elemRow.CompoundID;
                    // Every appended qualifier peak is given QualifierID 0.
                    newqualrow.QualifierID = 0;
                    newqualrow.PeakID = maxPeakID;                    
                    newqualrow.Area = peak.Area;
                    newqualrow.Height = peak.Height;
                    newqualrow.RetentionTime = peak.CenterX;
                    newqualrow.IntegrationStartTime = peak.StartX;
                    newqualrow.IntegrationEndTime = peak.EndX;
                    newqualrow.BaselineStart = peak.StartBaselineY;
                    newqualrow.BaselineEnd = peak.EndBaselineY;
                    icpDataSet.PeakQualifier.AddPeakQualifierRow(newqualrow);
                    maxPeakID++;
                }
            }
            #endregion              
         }
    }
}
