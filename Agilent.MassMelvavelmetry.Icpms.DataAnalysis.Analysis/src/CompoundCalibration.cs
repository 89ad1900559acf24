/*
 * Rebuilds one compound's calibration rows from the peaks found in its calibration samples, then
 * derives per-level response factors, averages, concentration limits and curve-fit results, and
 * stores them through the batch. UpdateCalibrationTable checks that a peak exists, then
 * UpdateCalibrationTableImpl runs these steps in order: save detached copies of the current rows,
 * delete them, write one new row per sorted level name with CalibrateCompoundLevel, aggregate into
 * a ChromCalInfo, and re-add saved levels that were not rebuilt. If any step throws, the saved
 * copies are put back and the exception is rethrown. The rrtTable field carries per-level
 * retention-time ratios from level calibration to the averaging step. The static app commands
 * group existing rows by level name into CalibrationLevel statistics.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// Calibration handler bound to a single Compound. Its State comes from BatchAnalysisBase and
    /// is set to Dirty by Invalidate and to Processed after a successful update.
    /// </summary>
    public class CompoundCalibration : BatchAnalysisBase
    {
        /// <summary>
        /// The base string is prefixed by severity to form the trace categories returned by the
        /// overrides at the end of the class.
        /// </summary>
        private const string CatBase = "BatchAnalysis.CompoundCalibration";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;

        /// <summary>
        /// Every data set, sample and batch this class touches is reached through this compound, so
        /// all edits land in the compound's shared data set.
        /// </summary>
        private Compound compound; 
        /// <summary>
        /// Maps a level ID written during an update to target retention time divided by ISTD
        /// retention time. It is filled only for levels that have ISTD calibration rows, keeps the
        /// first value per ID, and is replaced with an empty table by DeleteCalibration before each
        /// rebuild.
        /// </summary>
        private Dictionary<short, double> rrtTable;

        internal CompoundCalibration(Compound compound)
        {
            this.compound = compound;
            this.rrtTable = new Dictionary<short, double>();
            TraceInfoMessage("Created");
        }

        public Compound Compound
        {
            get { return this.compound; }
        }

        /// <summary>
        /// Returns the compound's own data set rather than a copy, so the load-data toggles and row
        /// edits here affect the same tables the compound reads.
        /// </summary>
        public override BatchDataSet DataSet
        {
            get { return this.compound.DataSet; }
        }

        /// <summary>
        /// True as soon as a single calibration row passes the checks in HasCalibrationPointsImpl.
        /// </summary>
        internal bool HasCalibrationPoints()
        {
            return HasCalibrationPointsImpl() == 1;
        }
        
        private int HasCalibrationPointsImpl()
        {
            int hasCalibrationPoints = 0;
            this.Compound.Sample.Batch.GetCalibrationType();
            // A row counts only when its response, concentration and calibration type are all set,
            // the level is enabled, and the type falls in the Calib category of the batch QC
            // wrapper. The scan stops at the first such row.
            QuantitationDataSet.CalibrationRow[] calibRows = this.compound.Sample.Batch.GetCalibForCompound(this.compound.CompoundRow);
            foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
            {
                if (!calibRow.IsLevelResponseNull() && !calibRow.IsLevelConcentrationNull() && !calibRow.IsCalibrationTypeNull() && calibRow.LevelEnable && IsCalibType(calibRow.CalibrationType, this.Compound.Sample.Batch.BatchQCDataSetWrapper))
                {
                    hasCalibrationPoints = 1;
                    break;
                }
            }
            return hasCalibrationPoints;
        }


        /// <summary>
        /// VerifyReadyForCalibration runs before the try, so a compound without peaks throws before
        /// any table is put into load mode. DataTable.BeginLoadData suspends notifications, index
        /// upkeep and constraints while the rows are rebuilt. The finally block ends load mode in
        /// reverse order and turns column events back on even when the implementation rethrows.
        /// EndLoadData can itself throw if the rebuilt rows break a constraint.
        /// </summary>
        internal void UpdateCalibrationTable(bool average)
        {
            VerifyReadyForCalibration();
            try
            {
                this.DataSet.ColumnEventsDisabled = true;
                this.DataSet.TargetCompound.BeginLoadData();
                this.DataSet.Calibration.BeginLoadData();

                UpdateCalibrationTableImpl(average);
            }
            finally
            {
                this.DataSet.Calibration.EndLoadData();
                this.DataSet.TargetCompound.EndLoadData();
                this.DataSet.ColumnEventsDisabled = false;
            }

        }

        /// <summary>
        /// The rows are snapshotted first because the delete step removes the live rows. Both the
        /// per-level metadata and the rollback depend on those copies.
        /// </summary>
        private void UpdateCalibrationTableImpl(bool average)
        {
            TraceInfoMessage("Updating");

            Sample sample = this.Compound.Sample;
            Compound istd = this.Compound.GetISTD();

            List<string> sortedLevelNames;
            Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsByLevel;
            Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsBySamplePath;
            QuantitationDataSet.CalibrationRow[] savedCalRows;
            QuantitationDataSet.CalibrationRow[] savedISTDCalRows;

            QuantitationDataSet.TargetCompoundRow[] calibrationCompound;
            QuantitationDataSet.TargetCompoundRow[] calibrationIstdCompound;

            // Gathers the expected concentration for each level, the calibration ID, the averages,
            // the limits and the curve fit during this update. It is handed to the batch in one
            // call at the end.
            ChromCalInfo chromCalInfo = new ChromCalInfo();

            CollectCalibrationInformation(out sortedLevelNames, out calRowsByLevel, out calRowsBySamplePath, 
                out savedCalRows, out savedISTDCalRows);

            try
            {
                // Each new level gets the next level ID. Every path through CalibrateCompoundLevel
                // that returns adds exactly one, whether it writes a full row or a placeholder.
                short levelId = 0;

                if (!average)
                {
                    // In non-average mode all rows of the compound and of its ISTD are removed,
                    // and new IDs start at 0.
                    DeleteCalibration(false);
                }
                else
                {
                    // We're deleting all calibration rows that match the expected metadata. Therefore if there are some method level rows, 
                    // we need to find a free level ID to write the new calib rows into. Otherwise, we'll overwrite & delete method level rows.
                    DeleteCalibration(true);
                    // New rows get consecutive IDs starting from this value, so they do not
                    // collide with rows that the selective delete kept.
                    levelId = this.DataSet.FindUnusedCalibrationLevelID(this.compound.CompoundRow);
                }


                // The level names were sorted with the default string comparer, which compares
                // text rather than numbers. For example, "L1", "L10" and "L2" receive level IDs 0,
                // 1 and 2 in that order.
                foreach (string levelName in sortedLevelNames)
                {
                    TraceUpdateLevel(levelName);

                    // Both arrays are reset for each level. A level without a sample path
                    // therefore reaches CalibrateCompoundLevel with an empty target array and gets
                    // a placeholder row.
                    calibrationCompound = new QuantitationDataSet.TargetCompoundRow[0];
                    calibrationIstdCompound = new QuantitationDataSet.TargetCompoundRow[0];
                    if (calRowsByLevel[levelName].IsCalibrationSTDPathNameNull() == false)
                    {
                        calibrationCompound = GetCalibTargetCompound(calRowsByLevel[levelName].CalibrationSTDPathName, this.compound.CompoundID);
                        if (istd != null)
                        {
                            calibrationIstdCompound = GetCalibTargetCompound(calRowsByLevel[levelName].CalibrationSTDPathName, istd.CompoundID);
                        }
                    }
                    // CalibrateCompoundLevel uses the ISTD ratio path only when this array is
                    // non-null. Turning an empty result into null makes the level calibrate as if
                    // there were no ISTD. Without this, an empty array would be reported as a
                    // missing ISTD peak.
                    if (calibrationIstdCompound.Length == 0)
                        calibrationIstdCompound = null;

                    CalibrateCompoundLevel(ref levelId, levelName, calRowsByLevel, calRowsBySamplePath, calibrationCompound, calibrationIstdCompound, chromCalInfo, savedISTDCalRows);
                    
                }

                // These steps read the rows that the level loop just added. They must therefore
                // run after the loop and before the results are stored with
                // StoreChromCalibrationInfo.
                UpdateAverageRelativeRetentionTime(chromCalInfo);
                UpdateAverageResponseFactor(this.compound.CompoundRow,chromCalInfo);

                UpdateCalibrationLimits(this.compound. CompoundRow, chromCalInfo, this.Compound.Sample.Batch.BatchQCDataSetWrapper);
                UpdateCaclConcAndR(this.compound.CompoundRow, chromCalInfo);

                this.compound.Sample.Batch.StoreChromCalibrationInfo(chromCalInfo, chromCalInfo.CalibrationId, this.compound.CompoundID);

                State = ProcessingState.Processed;
                compound.Invalidate();

                // This runs only after a successful rebuild. Saved levels whose names were not
                // rebuilt are re-added as rows without measured values.
                HandleUnmatchedRows(savedCalRows, savedISTDCalRows);

                TraceInfoMessage("Finished updating");
            }
            catch (Exception)
            {
                // Rollback removes whatever rows now belong to the compound and its ISTD and
                // re-adds the saved copies. The bare throw then passes the original exception and
                // stack trace to the caller.
                TraceInfoMessage("UpdateCalibrationTable failed");

                // Rollback calibration table to original rows
                RestoreCalibrationTable(compound, savedCalRows);
                if (compound.HasISTD())
                {
                    RestoreCalibrationTable(compound.GetISTD(), savedISTDCalRows);
                }
                TraceInfoMessage("Original calibration table restored");

                throw;
            }
        }

        /// <summary>
        /// Recomputes LevelRSD as a percentage for every row of each level: 100 × standard
        /// deviation ÷ average response. For example, an average of 200 with a deviation of 10
        /// gives 5.0. A level with at most one enabled replicate gets a null. With an ISTD present,
        /// misaligned tables throw ApplicationCommandException before anything is written.
        /// </summary>
        internal void UpdateLevelRSD()
        {
            List<string> pureLevelNames; // level names filtered out of material cal level names
            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> pureRawCalRows = compound.Calibration.GetCalRowsByLevel(out pureLevelNames);

            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> istdCalRows = null;
            bool hasISTD = compound.HasISTD();
            if (hasISTD)
            {
                List<string> istdLevelNames;
                istdCalRows = compound.GetISTD().Calibration.GetCalRowsByLevel(out istdLevelNames);
                ValidateCompoundCalibrationTable(pureRawCalRows, pureLevelNames, istdCalRows, istdLevelNames);
            }
            double istdCalConc = compound.Calibration.GetISTDConcentration();

            foreach (string levelName in pureLevelNames)
            {
                List<QuantitationDataSet.CalibrationRow> calRows = pureRawCalRows[levelName];
                // ISTD rows are passed only when an ISTD exists and has rows under the same level
                // name. Otherwise the level is treated as having no zero-level ratios.
                List<QuantitationDataSet.CalibrationRow> istdCalRowsInLevel = hasISTD && istdCalRows.ContainsKey(levelName) ? istdCalRows[levelName] : null;
                double[] zeroLevelRelResponse = GetZeroLevelRelativeResponse(calRows, istdCalRowsInLevel);

                CalibrationLevel calLevel = new CalibrationLevel(levelName, hasISTD, istdCalConc, calRows, zeroLevelRelResponse);
                foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
                {
                    if (calLevel.EnabledReplicateCount > 1)
                    {
                        calRow.LevelRSD = 100.0 * calLevel.ResponseStandardDeviation / calLevel.AverageResponse;
                    }
                    else
                    {
                        calRow["LevelRSD"] = DBNull.Value;
                    }
                }
            }
        }
 
 
        /// <summary>
        /// Returns -1 for a level ID that has no stored ratio. UpdateAverageRelativeRetentionTime
        /// skips negative results, so such levels are left out of the average.
        /// </summary>
        internal double GetRelativeRetentionTime(short levelId)
        {
            if (this.rrtTable.ContainsKey(levelId) == false)
            {
                return -1;
            }
            return this.rrtTable[levelId];
        }
         
        /// <summary>
        /// Passes when at least one calibration sample of the batch holds this compound with at
        /// least one peak row. Otherwise it throws ApplicationException with the compound name, or
        /// an empty name when that is null.
        /// </summary>
        void VerifyReadyForCalibration()
        {
            bool found = false;
            
            CalibrationSample[] calSamples = this.Compound.Sample.Batch.GetCalibrationSamples(this.Compound.Sample);
            foreach (CalibrationSample calibSample in calSamples)
            {
                if (calibSample.ContainsCompound(this.Compound.CompoundID))
                {
                    Compound targetCompound = calibSample.GetCompound(this.Compound.CompoundID);
                    if (targetCompound.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length > 0)
                    {
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                string cName = this.Compound.CompoundRow.IsCompoundNameNull() ? string.Empty : this.Compound.CompoundRow.CompoundName;
                throw new ApplicationException(String.Format(Resources.Msg_NotReadyForCalibration, cName));
            }
        }

        private void CollectCalibrationInformation(out List<string> sortedLevelNames, out Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsByLevel, out Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsBySamplePath, out QuantitationDataSet.CalibrationRow[] savedCalRows, out QuantitationDataSet.CalibrationRow[] savedISTDCalRows)
        {

            // All three lookups are built from the detached copies rather than the live rows, so
            // they stay usable after the live rows are deleted and can serve as the rollback
            // source.
            sortedLevelNames = new List<string>();
            calRowsByLevel = new Dictionary<string, QuantitationDataSet.CalibrationRow>();
            calRowsBySamplePath = new Dictionary<string, QuantitationDataSet.CalibrationRow>();

            List<QuantitationDataSet.CalibrationRow> saveList = new List<QuantitationDataSet.CalibrationRow>();

            // Prepare for the table swap. Save the current calib rows, and if this an ISTD then save its calib rows too.
            QuantitationDataSet batchDataSet = this.Compound.Sample.Batch.DataSet;
            // The filter limits the selection to this compound's rows in this batch and sample.
            // The IDs are numeric, so the expression needs no quoting.
            string filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                this.Compound.CompoundRow.BatchID,
                this.Compound.CompoundRow.SampleID,
                this.Compound.CompoundRow.CompoundID);
            QuantitationDataSet.CalibrationRow[] savedCalRowArray = (QuantitationDataSet.CalibrationRow[])this.Compound.Sample.Batch.DataSet.Calibration.Select(filter);
            foreach (QuantitationDataSet.CalibrationRow calibrationRow in savedCalRowArray)
            {
                QuantitationDataSet.CalibrationRow savedCalRow = SaveCalibrationRow(batchDataSet, calibrationRow, saveList);
                string levelName = calibrationRow.LevelName;

                if (!calRowsByLevel.ContainsKey(levelName))
                {
                    // Only the first saved row for each level name is kept here. It supplies the
                    // concentration and the fallback metadata for that level.
                    calRowsByLevel.Add(levelName, savedCalRow);
                    sortedLevelNames.Add(levelName);
                }

                if (!calibrationRow.IsCalibrationSTDPathNameNull())
                {
                    // If several rows share a sample path, the first one wins. Path matching in
                    // CalibrateCompoundLevel then reuses that row's enable flag and average
                    // counter.
                    if (!calRowsBySamplePath.ContainsKey(calibrationRow.CalibrationSTDPathName))
                    {
                        calRowsBySamplePath.Add(calibrationRow.CalibrationSTDPathName, savedCalRow);
                    }
                }
            }
            // The sort fixes the order in which levels are given IDs during the rebuild.
            sortedLevelNames.Sort();
            savedCalRows = saveList.ToArray();

            // Now handle the ISTD
            List<QuantitationDataSet.CalibrationRow> istdSaveList = new List<QuantitationDataSet.CalibrationRow>();
            // Every ISTD calibration row is saved, with no batch or sample filter. These copies
            // are used for rollback, for matching ISTD metadata by level ID, and for re-adding
            // unmatched levels.
            if (this.Compound.HasISTD())
            {
                Compound labelCompound = this.Compound.GetISTD();
                foreach (QuantitationDataSet.CalibrationRow calibrationRow in labelCompound.CompoundRow.GetCalibrationRows())
                {
                    SaveCalibrationRow(batchDataSet, calibrationRow, istdSaveList);
                }
            }
            savedISTDCalRows = istdSaveList.ToArray();
        }

        /// <summary>
        /// Copies every column by name into a new detached row and appends it to saveList. A row
        /// with no level name throws ApplicationException, with the level ID in the message, before
        /// anything is appended.
        /// </summary>
        private QuantitationDataSet.CalibrationRow SaveCalibrationRow(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet batchDataSet, QuantitationDataSet.CalibrationRow calibrationRow, List<QuantitationDataSet.CalibrationRow> saveList)
        {
            string strError;
            if (calibrationRow.IsLevelNameNull())
            {
                strError = string.Format(Resources.Msg_CalibrationLevelNameNull, calibrationRow.LevelID);
                Trace.WriteLineIf(ts.TraceError, strError, CatError);
                throw new ApplicationException(strError);
            }

            QuantitationDataSet.CalibrationRow savedCalRow = batchDataSet.Calibration.NewCalibrationRow();

            foreach (DataColumn col in batchDataSet.Calibration.Columns)
            {
                savedCalRow[col.ColumnName] = calibrationRow[col.ColumnName];
            }
            saveList.Add(savedCalRow);
            return savedCalRow;
        }

        /// <summary>
        /// Removes every current row of the compound, then adds the saved detached copies back. The
        /// result is the table exactly as it was snapshotted, whatever the failed update had added.
        /// </summary>
        private static void RestoreCalibrationTable(Compound compound, QuantitationDataSet.CalibrationRow[] savedCalRows)
        {
            QuantitationDataSet.CalibrationDataTable calibrationDataTable = compound.DataSet.Calibration;
            
            foreach (QuantitationDataSet.CalibrationRow row in compound.CompoundRow.GetCalibrationRows())
            {
                calibrationDataTable.RemoveCalibrationRow(row);
            }

            foreach (QuantitationDataSet.CalibrationRow calRow in savedCalRows)
            {
                calibrationDataTable.AddCalibrationRow(calRow);
            }
        }

        /// <summary>
        /// Returns the calibration sample's compound with the same ID, but only when its name is
        /// set and equals the target's name. A missing name or a mismatch traces a warning and
        /// gives null. If GetCompound throws, the exception is traced and null is returned.
        /// </summary>
        private static Compound FindCalibrationCompound(Compound targetCompound, CalibrationSample calibrationSample)
        {
            Compound calibCompound = null;
            if (targetCompound != null && calibrationSample != null)
            {
                try
                {
                    calibCompound = calibrationSample.GetCompound(targetCompound.CompoundID);
                    QuantitationDataSet.TargetCompoundRow tRow = targetCompound.CompoundRow;
                    QuantitationDataSet.TargetCompoundRow cRow = calibCompound.CompoundRow;
                    if (cRow.IsCompoundNameNull())
                    {
                        if (ts.TraceWarning)
                        {
                            Trace.WriteLine((calibCompound.IsISTD ? "ISTD " : "") + "Calibration compound name is null" + calibCompound.TraceString, CatWarning);
                        }
                        calibCompound = null;
                    }
                    else if (cRow.CompoundName != tRow.CompoundName)
                    {
                        if (ts.TraceWarning)
                        {
                            Trace.WriteLine((calibCompound.IsISTD ? "ISTD " : "") + "Calibration compound name doesn't match target compound name = " + tRow.CompoundName + calibCompound.TraceString, CatWarning);
                        }
                        calibCompound = null;
                    }
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Calibration compound not found for target compound" + targetCompound.TraceString, CatWarning);
                }
            }
            return calibCompound;
        }

        private void CalibrateCompoundLevel(ref short levelId, string levelName, Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsByLevel, Dictionary<string, QuantitationDataSet.CalibrationRow> calRowsBySamplePath, QuantitationDataSet.TargetCompoundRow[] calibrationCompound, QuantitationDataSet.TargetCompoundRow[] calibrationIstdCompound, ChromCalInfo chromCalInfo, QuantitationDataSet.CalibrationRow[] savedISTDCalRows)
        {
            double response = 0d;
            double istdResponse = 0d;
            double rrt = 0d;
            double detector_response_precision = 0d;
            double istd_detector_response_precision = 0d;
            double istdRetentionTime = 0d;

            double istdConcentration = 0d;

            string detModeTR = null;
            string detModeIS = null;

            Batch batch = this.Compound.Sample.Batch;
            Sample sample = this.Compound.Sample;
            QuantitationDataSet dataSet = this.Compound.Sample.Batch.DataSet;

            QuantitationDataSet.TargetCompoundRow compEle = this.Compound.CompoundRow;

            // The path of the first saved row for this level names the calibration data files that
            // were read for this level.
            string calibrationSamplePath = calRowsByLevel[levelName].IsCalibrationSTDPathNameNull() ? null : calRowsByLevel[levelName].CalibrationSTDPathName;

            // True only when no saved row had a sample path. In that case a failed path lookup is
            // expected and is not traced.
            bool matchCalibSample = calRowsBySamplePath.Count == 0;
            bool isEnabled = true;
            double averageCounter = 1;

            bool noPeak;

            QuantitationDataSet.CalibrationRow calibrationRow = null;
            // A row matched by path supplies its own enable flag and average counter, with a null
            // counter treated as 1. The fallback by level name keeps enabled = true and counter =
            // 1.
            if (calibrationSamplePath != null && calRowsBySamplePath.ContainsKey(calibrationSamplePath))
            {
                calibrationRow = calRowsBySamplePath[calibrationSamplePath];
                isEnabled = calibrationRow.LevelEnable;

                if (calibrationRow.IsLevelAverageCounterNull())
                {
                    averageCounter = 1;
                }
                else
                {
                    averageCounter = calibrationRow.LevelAverageCounter;
                }

            }
            else
            {
                if (!matchCalibSample)
                {
                    TraceInfoMessage("No matching calibration point for cal sample " + calibrationSamplePath);
                }
                // Every sorted level name is a key of calRowsByLevel, so this fallback always
                // finds a row and calibrationRow is not null below.
                if (calRowsByLevel.ContainsKey(levelName))
                {
                    calibrationRow = calRowsByLevel[levelName];
                }
            }

            if (calibrationCompound.Length == 0)
            {
                // No calibration target row was found for any listed file. A placeholder keeps the
                // level present for the compound and its ISTD, with the saved metadata but no
                // measured values.
                CreatePlaceholderCalibrationRow(dataSet, compound, calibrationRow, levelId, calibrationRow.CalibrationID);
                levelId++;
                return;
            }

            // Averages the response and retention time over all matched calibration rows. noPeak
            // is set when none of them yielded a response value.
            GetCalInfo(calibrationCompound, out response, out detector_response_precision, out rrt, out noPeak, out detModeTR);
            if (noPeak)
            {
                string strError = String.Format("Target peak not found for level {0} of compound {1} in calibration sample {2}",
                    levelName, compEle.CompoundName, calibrationSamplePath);
                Trace.WriteLineIf(ts.TraceError, strError, CatError);
                CreatePlaceholderCalibrationRow(dataSet, compound, calibrationRow, levelId, calibrationRow.CalibrationID);
                levelId++;
                return;
            }

            // The expected concentration always comes from the first saved row of the level, even
            // when a different row was matched by path.
            double calibrationConcentration = calRowsByLevel[levelName].LevelConcentration;

            // If we are dealing with ISTDs get the right info for them and create the row if necessary
            if (calibrationIstdCompound != null)
            {
                GetCalInfo(calibrationIstdCompound, out istdResponse, out istd_detector_response_precision, out istdRetentionTime, out noPeak, out detModeIS);
                if (noPeak)
                {
                    string strError = String.Format("ISTD peak not found for level {0} of compound {1} in calibration sample {2}",
                        levelName, compEle.CompoundName, calibrationSamplePath);
                    Trace.WriteLineIf(ts.TraceError, strError, CatError);
                    CreatePlaceholderCalibrationRow(dataSet, compound, calibrationRow, levelId, calibrationRow.CalibrationID);
                    levelId++;
                    return;
                }

                // Get the ISTD concentration to apply to the calibration relative response
                istdConcentration = calibrationIstdCompound[0].ISTDConcentration;

                // get the actual RRT by dividing the avg of the compound with the avg from the ISTD
                double rrtCalibSamp = rrt / istdRetentionTime;

                if (!rrtTable.ContainsKey(levelId))
                    rrtTable.Add(levelId, rrtCalibSamp);
            }
            // Each level name appears once in the sorted list, so this Add does not meet a
            // duplicate key within one update.
            chromCalInfo.ExpectedConcByLevel.Add(levelName, calibrationConcentration);

            // The calibration ID of the first fully calibrated level is used. Placeholder levels
            // do not set it.
            if (chromCalInfo.CalibrationId == -1)
            {
                chromCalInfo.CalibrationId = calibrationRow.CalibrationID;
            }

            // The row is built field by field, not copied. Columns that are not assigned here keep
            // the table defaults.
            QuantitationDataSet.CalibrationRow copy = batch.DataSet.Calibration.NewCalibrationRow();
            copy.BatchID = batch.BatchID;
            copy.SampleID = sample.SampleID;
            copy.CompoundID = compound.CompoundID;
            copy.LevelID = levelId;
            copy.CalibrationType = calibrationRow.CalibrationType;
            if (!calibrationRow.IsLevelNameForDisplayNull())
            {
                copy.LevelNameForDisplay = calibrationRow.LevelNameForDisplay;
            }
            if (!calibrationRow.IsMasterCalParamNull())
            {
                copy.MasterCalParam = calibrationRow.MasterCalParam;
            }
            copy.LevelName = levelName;
            copy.LevelResponse = response;
            copy.LevelConcentration = calibrationConcentration;
            copy.LevelAverageCounter = averageCounter;
            copy.LevelEnable = isEnabled;
            copy.CalibrationSTDPathName = calibrationSamplePath;

            // With ISTD rows, the factor is response × ISTD concentration ÷ ISTD response. For
            // example, 5000 × 10 ÷ 2000 = 25. A zero ISTD response gives +∞ when the product is
            // positive and −∞ otherwise, including when the product is 0.
            if (calibrationIstdCompound != null)
            {
                if (istdResponse != 0)
                {
                    copy.LevelResponseFactor = response * istdConcentration / istdResponse;
                }
                else
                {
                    copy.LevelResponseFactor = (response * istdConcentration) > 0 ? double.PositiveInfinity : double.NegativeInfinity;
                }
            }
            else
            {
                // Without ISTD rows, the factor is response ÷ concentration. For example, 5000 ÷
                // 50 = 100. A zero concentration gives +∞ for a non-negative response and −∞ for a
                // negative one.
                copy.LevelResponseFactor = 0 != calibrationConcentration ? response / calibrationConcentration :
                    (response >= 0) ? double.PositiveInfinity : double.NegativeInfinity;
            }
            copy.CalibrationID = calibrationRow.CalibrationID;
            // This stores the fraction produced by GetCalInfo (standard deviation ÷ mean, not
            // times 100), while UpdateLevelRSD writes a percentage into the same column.
            copy.LevelRSD = detector_response_precision;
            copy.DetectorMode = detModeTR;

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = copy.TargetCompoundRowParent;
            // When the parent compound row has neither an ISTD compound ID nor a non-empty ISTDMZ,
            // the response factor is left null.
            if (targetCompoundRow != null && targetCompoundRow.IsISTDCompoundIDNull() &&
                ( targetCompoundRow.IsISTDMZNull() || string.IsNullOrEmpty(targetCompoundRow.ISTDMZ)))
            {
                copy.SetLevelResponseFactorNull();
            }

            // add target row to Quan calibration table
            batch.DataSet.Calibration.AddCalibrationRow(copy);

            // handle ISTD calibration table entries here
            Compound istdCompound = this.Compound.GetISTD();
            // An ISTD row is written for every level once the compound has an ISTD, even when no
            // ISTD calibration rows were found. In that case the ISTD response and concentration
            // are both 0, and the factor below becomes +∞.
            if (istdCompound != null)
            {
                QuantitationDataSet.CalibrationRow istdCopy = batch.DataSet.Calibration.NewCalibrationRow();  
                istdCopy.BatchID  = batch.BatchID;
                istdCopy.SampleID = sample.SampleID;
                istdCopy.CompoundID = istdCompound.CompoundID;
                istdCopy.LevelID = levelId;
                
                // Saved ISTD rows are matched by the new level ID, not by name. If several match,
                // the last one's metadata wins.
                if (savedISTDCalRows != null)
                {
                    foreach (QuantitationDataSet.CalibrationRow  sISTDCalRow in savedISTDCalRows)
                    {
                        if (sISTDCalRow.LevelID == levelId)
                        {
                            istdCopy.CalibrationType = sISTDCalRow.CalibrationType;
                            if (!sISTDCalRow.IsLevelNameForDisplayNull())
                            {
                                istdCopy.LevelNameForDisplay = sISTDCalRow.LevelNameForDisplay;
                            }
                            if (!sISTDCalRow.IsMasterCalParamNull())
                            {
                                istdCopy.MasterCalParam = sISTDCalRow.MasterCalParam;
                            }
                        }
                    }
                }
                istdCopy.LevelName = levelName;
                istdCopy.LevelResponse = istdResponse;
                istdCopy.LevelConcentration = istdConcentration;
                istdCopy.LevelAverageCounter = 1;
                istdCopy.LevelEnable = true;
                istdCopy.CalibrationSTDPathName = calibrationSamplePath;

                // The ISTD factor is ISTD response ÷ ISTD concentration. For example, 2000 ÷ 10 =
                // 200. A zero concentration gives ±∞ depending on the sign of the response.
                istdCopy.LevelResponseFactor = 0 != istdConcentration ? istdResponse / istdConcentration :
                    (istdResponse >= 0) ? double.PositiveInfinity : double.NegativeInfinity;

                istdCopy.CalibrationID = calibrationRow.CalibrationID;
                istdCopy.LevelRSD = istd_detector_response_precision;
                istdCopy.DetectorMode = detModeIS;

                batch.DataSet.Calibration.AddCalibrationRow(istdCopy);
            }
            // The increment happens only at the end of the full path. Every early return above
            // increments on its own.
            levelId++;
        }

        private void HandleUnmatchedRows(QuantitationDataSet.CalibrationRow[] savedCalRows, QuantitationDataSet.CalibrationRow[] savedISTDCalRows)
        {
            // Save unmatched target calib rows
            SaveUnmatchedCalibrationRowsAsMethod(compound.CompoundRow, savedCalRows);

            // Save unmatched ISTD calib rows
            Compound istdCompound = this.Compound.GetISTD();
            if (istdCompound != null)
            {
                // When the target and ISTD snapshots differ in length, the target's saved rows are
                // used to rebuild the ISTD's missing levels as well.
                if (savedCalRows.Length == savedISTDCalRows.Length)
                {
                    SaveUnmatchedCalibrationRowsAsMethod(istdCompound.CompoundRow, savedISTDCalRows);
                }
                else
                {
                    // This shouldn't happen, but if it does we'll be fine as long as we save all rows
                    SaveUnmatchedCalibrationRowsAsMethod(istdCompound.CompoundRow, savedCalRows);
                }
            }

            // Set the RowState to Unchanged so that table swap still works.
            // Add the new row to the ADO table, and then remove it. It sets RowState to Unchanged.
            foreach (QuantitationDataSet.CalibrationRow row in savedCalRows)
            {
                row.Table.Rows.Add(row);
                row.Table.Rows.Remove(row);
            }
            // The ISTD copies get the same add-then-remove treatment as the target copies above.
            foreach (QuantitationDataSet.CalibrationRow row in savedISTDCalRows)
            {
                row.Table.Rows.Add(row);
                row.Table.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Every saved row whose level name does not appear among the compound's current rows is
        /// re-added through CreateMethodCalibrationRow, with measured values cleared. IDs are
        /// consecutive from the first unused ID: if 7 is unused, two unmatched rows get 7 and 8.
        /// </summary>
        private void SaveUnmatchedCalibrationRowsAsMethod(QuantitationDataSet.TargetCompoundRow compoundRow, QuantitationDataSet.CalibrationRow[] savedCalRows)
        {
            QuantitationDataSet batchDataSet = this.Compound.Sample.Batch.DataSet;

            // Determine a ceiling for level IDs to create robust proxy samples
            Int16 proxyCalLevelID = batchDataSet.FindUnusedCalibrationLevelID(compoundRow);

            // Obtain current calibration rows for this compound
            QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();

            // Save any calibration Rows from the existing calib. table that were not found in the rebuilt copy of that table 
            foreach (QuantitationDataSet.CalibrationRow savedCalRow in savedCalRows)
            {
                // Matching is by level name only. A saved row whose name already exists is
                // dropped, even when its path or ID differ.
                if (FoundSavedRowInNewCalTable(savedCalRow, calRows) == false)
                {
                    CreateMethodCalibrationRow(batchDataSet, compoundRow, savedCalRow, proxyCalLevelID, savedCalRow.CalibrationID);
                    proxyCalLevelID += 1;
                }
            }
        }

        /// <summary>
        /// Linear scan with ordinal string equality. Returns on the first row with the same level
        /// name.
        /// </summary>
        private static bool FoundSavedRowInNewCalTable(QuantitationDataSet.CalibrationRow savedCalRow, QuantitationDataSet.CalibrationRow[] calRows)
        {
            string levelName = savedCalRow.LevelName;
            bool result = false;

            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                if (calRow.LevelName == levelName)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Averages LevelResponseFactor over enabled rows whose factor is set and finite. For
        /// example, factors 25, 30 and +∞ average to 27.5. When no row qualifies, the value in
        /// chromCalInfo is left unchanged.
        /// </summary>
        private static void UpdateAverageResponseFactor(QuantitationDataSet.TargetCompoundRow compoundRow, ChromCalInfo chromCalInfo)
        {
            double avgRelativeResponseFactor = 0;
            QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
            short itr = 0;

            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                if (calRow.LevelEnable && !calRow.IsLevelResponseFactorNull() && !double.IsInfinity(calRow.LevelResponseFactor))
                {
                    itr++;
                    avgRelativeResponseFactor += calRow.LevelResponseFactor;
                }
            }
            if (itr > 0)
            {
                chromCalInfo.AvgRelativeResponseFactor = avgRelativeResponseFactor / itr;
            }
        }

        /// <summary>
        /// Only non-ISTD compounds get an average ratio. Each enabled row looks up its level ID in
        /// rrtTable, and missing IDs (−1) as well as NaN ratios fail the ≥ 0 test and are skipped.
        /// </summary>
        private void UpdateAverageRelativeRetentionTime(ChromCalInfo chromCalInfo)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = this.compound.CompoundRow;
            short itr = 0;
            if (!this.compound.IsISTD)
            {
                double avgRelativeRetentionTime = 0;
                foreach (QuantitationDataSet.CalibrationRow calRow in compoundRow.GetCalibrationRows())
                {
                    if (calRow.LevelEnable)
                    {
                        double rrt = GetRelativeRetentionTime(calRow.LevelID);
                        if (rrt >= 0)
                        {
                            avgRelativeRetentionTime += rrt;
                            itr++;
                        }
                    }
                }
                if (itr > 0)
                {
                    chromCalInfo.AvgRelativeRetentionTime = avgRelativeRetentionTime / itr;
                }
            }
        }

        /// <summary>
        /// Takes the lowest and highest concentrations over enabled rows in the Calib category. For
        /// example, 1, 10 and 100 give MinConc 1 and MaxConc 100. If no row qualifies, both values
        /// in chromCalInfo are left as they were.
        /// </summary>
        private static void UpdateCalibrationLimits(QuantitationDataSet.TargetCompoundRow compoundRow, ChromCalInfo chromCalInfo, QCDataSetWrapper qcw)
        {
            double low = Double.MaxValue;
            double up = 0;
            short j = 0;
            foreach (QuantitationDataSet.CalibrationRow calRow in compoundRow.GetCalibrationRows())
            {
                if (calRow.LevelEnable && !calRow.IsCalibrationTypeNull() && IsCalibType(calRow.CalibrationType, qcw))
                {
                    double conc = calRow.LevelConcentration;
                    if (conc < low)
                    {
                        low = conc;
                    }
                    if (conc > up)
                    {
                        up = conc;
                    }
                    j++;
                }
            }
            if (j > 0)
            {
                chromCalInfo.MaxConc = up;
                chromCalInfo.MinConc = low;
            }
        }

        /// <summary>
        /// Writes a method row for the compound and another for its ISTD, both with the same level
        /// ID and calibration ID, so the two tables stay aligned level for level.
        /// </summary>
        private static void CreatePlaceholderCalibrationRow(QuantitationDataSet dataSet, Compound compound, QuantitationDataSet.CalibrationRow oldCalRow, short levelId, short calibrationId)
        {
            CreateMethodCalibrationRow(dataSet, compound.CompoundRow, oldCalRow, levelId, calibrationId);
            if (compound.HasISTD())
            {
                CreateMethodCalibrationRow(dataSet, compound.GetISTD().CompoundRow, oldCalRow, levelId, calibrationId);
            }
        }

        /// <summary>
        /// Starts from a full column copy of calRow when one is given. Otherwise it sets default
        /// values: enabled, with average counter 1. Rows of an ISTD compound are always enabled.
        /// The keys are then overwritten and the response, response factor, RSD and calculated
        /// concentration are nulled, so the level exists without measured data. The row is added to
        /// the table and returned.
        /// </summary>
        private static Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow CreateMethodCalibrationRow(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet dataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compRow, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calRow, short levelId, short calibrationId)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow copy = dataSet.Calibration.NewCalibrationRow();
            

            if (calRow != null)
            {
                foreach (DataColumn col in dataSet.Calibration.Columns)
                {
                    copy[col.ColumnName] = calRow[col.ColumnName];
                }
            }
            else
            {
                // Calib row not found so create row for this compound with default values
                copy.LevelAverageCounter = 1;
                copy.LevelEnable = true;
            }

            // ISTD rows must be enabled
            if (!compRow.IsISTDFlagNull() && compRow.ISTDFlag == true)
            {
                copy.LevelEnable = true;
            }

            copy.BatchID = compRow.BatchID;
            copy.SampleID = compRow.SampleID;
            copy.CompoundID = compRow.CompoundID;
            copy.LevelID = levelId;
            copy.CalibrationID = calibrationId;
            copy.SetLevelRSDNull();
            copy.SetCalculatedConcNull();
            copy.SetLevelResponseNull();
            copy.SetLevelResponseFactorNull();

            dataSet.Calibration.AddCalibrationRow(copy);
            return copy;
        }

        private void DeleteCalibration(bool deleteQCsAndCCsOnly)
        {
            DeleteCalibrationImpl(deleteQCsAndCCsOnly);
            // Ratios from the previous build are dropped, so UpdateAverageRelativeRetentionTime
            // only sees values written during this rebuild.
            this.rrtTable = new Dictionary<short, double>();
            Compound istd = this.Compound.GetISTD();
            if (istd != null)
            {
                // The ISTD's rows are deleted through its own calibration object, which also marks
                // that object Dirty.
                istd.Calibration.DeleteCalibrationImpl(deleteQCsAndCCsOnly);
            }
        }

        private void DeleteCalibrationImpl(bool deleteQCsAndCCsOnly)
        {
            Invalidate();
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationDataTable calibrationDataTable = compound.DataSet.Calibration;
            // GetCalibrationRows returns an array snapshot, so removing rows inside the loop does
            // not disturb the iteration.
            foreach (QuantitationDataSet.CalibrationRow row in this.Compound.CompoundRow.GetCalibrationRows())
            {
                // With the flag off, every row is removed. With it on, rows in the Calib category
                // and rows of type StandardCurve are kept, and all others are removed.
                if (!deleteQCsAndCCsOnly || (!IsCalibType(row.CalibrationType, this.Compound.Sample.Batch.BatchQCDataSetWrapper) && (row.CalibrationType != CalibrationType.StandardCurve.ToString())))
                {
                    calibrationDataTable.RemoveCalibrationRow(row);
                }
            }
        }

        /// <summary>
        /// Marks the calibration as needing reprocessing. Any delete or clear passes through here.
        /// </summary>
        internal void Invalidate()
        {
            this.State = ProcessingState.Dirty;

        }

        internal void ClearCalibration()
        {
            TraceInfoMessage("Clearing calibration");
            Invalidate();
            ClearCalibration(this.Compound.CompoundRow);
        }

        /// <summary>
        /// Keeps every row in place and keeps its concentration and enable flag. It resets response
        /// and response factor to 0, the average counter to 1, and the type to StandardCurve.
        /// </summary>
        internal static void ClearCalibration(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            foreach (QuantitationDataSet.CalibrationRow calRow in compoundRow.GetCalibrationRows())
            {
                calRow.LevelResponse = 0;
                calRow.LevelResponseFactor = 0;
                calRow.LevelAverageCounter = 1;
                calRow.CalibrationType = CalibrationType.StandardCurve.ToString();
            }
        }

        
        #region Appcommands

        /// <summary>
        /// Appcommand to apply official IDMS Correction to the target compound
        /// Corrected responseFactor = (A * spikedConc) / (B * unspikedConc), A = unlabeledData.polyatomic, B = labeledData.polyatomic
        /// 
        /// It actually updates Level Response Factor, the Target CalibrationTable (thus settling the source analyte calibration from preferred QCT isotope data), 
        /// Normally this only has an effect when the QCT protocol specifies a priority based on mass number order, rather than polypeak height.
        /// </summary>
        /// <param name="rowId">targetcompound rowId</param>
        /// <param name="relResponses">corrected relative responses</param>
        public static void ApplyIsotopicDilutionCorrection(TargetCompoundRowId rowId, double[] relResponses)
        {
            // Resolves the compound from the row ID through the shared batch context and hands its
            // row to CalibrationLevel, which applies the correction.
            Compound compound = BatchAnalysisContext.GetCompound(rowId);
            CalibrationLevel.ApplyIsotopicDilutionCorrection(compound.CompoundRow, relResponses);
        }

        /// <summary>
        /// AppCommand to get calibration statistics
        /// Procedure
        /// 1. Get CalLevels for current compound. CalRow has peak area, conc, istd conc etc.
        /// 2. Sort by level 
        /// 3. Apply material rel response from dataset to rel response without material applied. apply isotopic dilution
        /// 4. calc avg relation response, rsd, response percent
        /// </summary>
        /// <param name="rowId">row id of compound to get response statistics for</param>
        /// <returns>CalibrationLevel[]</returns>
        public static CalibrationLevel[] GetResponseStatisticsByLevel(TargetCompoundRowId rowId)
        {
            // Returns one CalibrationLevel per distinct level name, in the order each name first
            // appears among the compound's calibration rows. With an ISTD, misaligned tables throw
            // before any level is built.
            Compound compound = BatchAnalysisContext.GetCompound(rowId);

            List<string> pureLevelNames; // level names filtered out of material cal level names
            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> pureRawCalRows = compound.Calibration.GetCalRowsByLevel(out pureLevelNames);
            double istdCalConc = compound.Calibration.GetISTDConcentration();

            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> istdCalRows = null;
            bool hasISTD = compound.HasISTD();
            if (hasISTD)
            {
                List<string> istdLevelNames;
                istdCalRows = compound.GetISTD().Calibration.GetCalRowsByLevel(out istdLevelNames);
                ValidateCompoundCalibrationTable(pureRawCalRows, pureLevelNames, istdCalRows, istdLevelNames);
            }

            CalibrationLevel[] calLevelArray = new CalibrationLevel[pureLevelNames.Count];
            int i = 0;
            foreach (string levelName in pureLevelNames)
            {
                List<QuantitationDataSet.CalibrationRow> calRows = pureRawCalRows[levelName];
                List<QuantitationDataSet.CalibrationRow> istdCalRowsInLevel = hasISTD && istdCalRows.ContainsKey(levelName) ? istdCalRows[levelName] : null;
                double[] zeroLevelRelResponse = GetZeroLevelRelativeResponse(calRows, istdCalRowsInLevel);
                calLevelArray[i++] = new CalibrationLevel(levelName, hasISTD, istdCalConc, calRows, zeroLevelRelResponse);
            }

            return calLevelArray;
        }



        /// <summary>
        /// Get a dictionary that on a key of the LevelName, gives the calibration rows at that level
        /// </summary>
        /// <param name="levelNames">level names in the order of the calibration rows</param>
        /// <returns>dictionary that on a key of the LevelName, gives the calibration rows at that level</returns>
        public Dictionary<string, List<QuantitationDataSet.CalibrationRow>> GetCalRowsByLevel(out List<string> levelNames)
        {
            // Groups the rows by level name. Each list keeps the table order, and levelNames
            // records each name once, when it is first seen.
            QuantitationDataSet.CalibrationRow[] calRows = compound.CompoundRow.GetCalibrationRows();

            levelNames = new List<string>(calRows.Length);
            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> calRowsByLevel = new Dictionary<string, List<QuantitationDataSet.CalibrationRow>>(calRows.Length);
            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                string levelName = calRow.LevelName;
                if (!calRowsByLevel.ContainsKey(levelName))
                {
                    levelNames.Add(levelName);
                    List<QuantitationDataSet.CalibrationRow> levelCalRowsList = new List<QuantitationDataSet.CalibrationRow>();
                    levelCalRowsList.Add(calRow);
                    calRowsByLevel.Add(levelName, levelCalRowsList);
                }
                else
                {
                    calRowsByLevel[levelName].Add(calRow);
                }
            }

            return calRowsByLevel;
        }

        /// <summary>
        /// An ISTD without rows passes. Otherwise the same level names must appear in the same
        /// order with equal row counts, rows must pair by equal LevelID, and paths must match
        /// wherever both are set. Any difference throws ApplicationCommandException.
        /// </summary>
        private static void ValidateCompoundCalibrationTable(Dictionary<string, List<QuantitationDataSet.CalibrationRow>> calRowsByLevel, List<string> levelNames, Dictionary<string, List<QuantitationDataSet.CalibrationRow>> istdCalRowsByLevel, List<string> istdLevelNames)
        {
            if (istdLevelNames.Count == 0)
            {
                return;
            }

            bool calTableOk = levelNames.Count == istdLevelNames.Count;
            if (calTableOk)
            {
                for (int i = 0; i < levelNames.Count && calTableOk != false; i++)
                {
                    string levelName = levelNames[i];
                    calTableOk = levelName == istdLevelNames[i];
                    if (calTableOk)
                    {
                        List<QuantitationDataSet.CalibrationRow> levelRawCalRows = calRowsByLevel[levelName];
                        List<QuantitationDataSet.CalibrationRow> levelISTDCalRows = istdCalRowsByLevel[levelName];
                        calTableOk = levelRawCalRows.Count == levelISTDCalRows.Count;
                        if (calTableOk)
                        {
                            for (int j = 0; j < levelRawCalRows.Count && calTableOk != false; j++)
                            {
                                QuantitationDataSet.CalibrationRow rawCalRow = levelRawCalRows[j];
                                QuantitationDataSet.CalibrationRow istdCalRow = levelISTDCalRows[j];
                                calTableOk = rawCalRow.LevelID == istdCalRow.LevelID;
                                if (calTableOk && !rawCalRow.IsCalibrationSTDPathNameNull() && !istdCalRow.IsCalibrationSTDPathNameNull())
                                {
                                    calTableOk = rawCalRow.CalibrationSTDPathName == istdCalRow.CalibrationSTDPathName;
                                }
                            }
                        }
                    }
                }
            }
            if (!calTableOk)
            {
                throw new ApplicationCommandException(Resources.Msg_InternalError);
            }
        }

        /// <summary>
        /// Builds ratios only for a zero-concentration level that has ISTD rows. Each target
        /// response is divided by the ISTD response at the same index, for example 120 ÷ 4000 =
        /// 0.03. A zero ISTD response yields infinity or NaN rather than an exception. Other levels
        /// return null.
        /// </summary>
        private static double[] GetZeroLevelRelativeResponse(List<QuantitationDataSet.CalibrationRow> calRowsInLevel, List<QuantitationDataSet.CalibrationRow> istdCalRowsInLevel)
        {
            double[] zeroLevelRelResponse = null;
            // The pairing by index depends on ValidateCompoundCalibrationTable having confirmed
            // equal row counts for the level.
            bool istdCalibration = istdCalRowsInLevel != null && calRowsInLevel.Count > 0 && 
                !calRowsInLevel[0].IsLevelConcentrationNull() && calRowsInLevel[0].LevelConcentration == 0;
            if (istdCalibration)
            {
                zeroLevelRelResponse = new double[calRowsInLevel.Count];
                for (int i = 0; i < calRowsInLevel.Count; i++)
                {
                    zeroLevelRelResponse[i] = calRowsInLevel[i].LevelResponse / istdCalRowsInLevel[i].LevelResponse;
                }
            }
            return zeroLevelRelResponse;
        }

        #endregion

        /// <summary>
        /// Gets the ISTD concentration of the compound's ISTD.
        /// </summary>
        /// <returns>ISTD concentration, or 0 if the compound has no ISTD or the concentration is not set</returns>
        public double GetISTDConcentration()
        {
            bool hasISTD = compound.HasISTD();
            double istdConc = 0;
            if (hasISTD)
            {
                QuantitationDataSet.TargetCompoundRow row = compound.GetISTD().CompoundRow;
                istdConc = row.IsISTDConcentrationNull() ? 0 : row.ISTDConcentration;
            }
            return istdConc;
        }

        /// <summary>
        /// Multiplies by the compound's multiplier only when the batch attribute
        /// ApplyMultiplierISTD is on and the multiplier is set. For example, 10 with a multiplier
        /// of 2 gives 20. Otherwise the input is returned unchanged.
        /// </summary>
        internal static double GetCorrectedISTDConcentration(Compound compound, double istdConcentration)
        {
            if (compound.Sample.Batch.BatchAttributes.ApplyMultiplierISTD && !compound.CompoundRow.IsMultiplierNull())
            {
                istdConcentration *= compound.CompoundRow.Multiplier;
            }
            return istdConcentration;
        }


        #region TraceSwitch methods

        /// <summary>
        /// The three category overrides let the base class trace under this class's prefixed
        /// categories.
        /// </summary>
        protected override string ErrorCategory
        {
            get { return CatError; }
        }


        protected override string WarningCategory
        {
            get { return CatWarning; }
        }

        protected override string InfoCategory
        {
            get { return CatInfo; }
        }

        /// <summary>
        /// Appended by the base trace helpers so that messages identify which compound's table is
        /// involved.
        /// </summary>
        protected override string GetTraceString()
        {
            return ": CalibrationTable for " + this.compound.TraceString;
        }

        /// <summary>
        /// Writes only when the trace switch allows info messages.
        /// </summary>
        protected void TraceUpdateLevel(string levelName)
        {
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Updating calibration level " + levelName, CatInfo);
            }
        }
        protected void TraceUsingCalibrationSample(CalibrationSample calibrationSample)
        {
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Using " + calibrationSample.TraceString, CatInfo);
            }
        }

        #endregion

        #region IBatchSemantics methods

        /// <summary>
        /// True when IcpBatchUtilities puts the type name in the Calib QC category. Deletes, limits
        /// and the point check all use this test.
        /// </summary>
        private static bool IsCalibType(string sampleType, QCDataSetWrapper qcw)
        {
            if (IcpBatchUtilities.GetSampleTypeCatrgory(sampleType, qcw) == QCCategory.Calib)
                return true;
            else
                return false;
        }

        #endregion


        /// <summary>
        /// A peak is used only when its target row has a primary hit ID, exactly one peak row
        /// matches, and the height/area choice is set. Height or area is read according to that
        /// choice, and null values are not counted. The response is the mean, and the RSD is the
        /// sample standard deviation divided by the mean. For example, 90 and 110 give a mean of
        /// 100 and an SD of √200 ≈ 14.14, so the RSD is 0.1414.
        /// </summary>
        private void GetCalInfo(QuantitationDataSet.TargetCompoundRow[] calibrationCompound, out double response, out double responseRsd, out double retentionTime, out bool noPeak, out string detMode)
        {
            response = 0;
            responseRsd = 0;
            retentionTime = 0;
            noPeak = true;

            double area = 0, rt = 0, areaSq = 0;
            string filter = null;
            int count = 0;
            detMode = "";
            foreach (QuantitationDataSet.TargetCompoundRow row in calibrationCompound)
            {
                if (!row.IsPrimaryHitPeakIDNull())
                {
                    filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND PeakID={3}",
                                                    row.BatchID, row.SampleID, row.CompoundID, row.PrimaryHitPeakID);
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] foundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[])(this.DataSet.Peak.Select(filter));

                    if (foundRows.Length == 1 && !row.IsQuantitateByHeightNull())
                    {
                        if (row.QuantitateByHeight)
                        {
                            if (!foundRows[0].IsHeightNull())
                            {
                                area += foundRows[0].Height;
                                areaSq += foundRows[0].Height * foundRows[0].Height;
                                count++;
                            }
                        }
                        else
                        {
                            if (!foundRows[0].IsAreaNull())
                            {
                                area += foundRows[0].Area;
                                areaSq += foundRows[0].Area * foundRows[0].Area;
                                count++;
                            }
                        }
                        rt += foundRows[0].RetentionTime;
                        // Retrieve detector mode for response.
                        if (detMode.Equals(""))
                        {
                            detMode = foundRows[0].DetectorMode;
                        }
                        else if (!detMode.Equals(DetectorMode.VARIABLE.ToString()))
                        {
                            if (foundRows[0].DetectorMode == DetectorMode.VARIABLE.ToString())
                            {
                                detMode = foundRows[0].DetectorMode;
                            }
                            else if (foundRows[0].DetectorMode != detMode)
                            {
                                detMode = DetectorMode.MIXED.ToString();
                            }
                        }
                    }
                }
            }

            // With no counted response, all outputs stay 0 and noPeak remains true. With a single
            // value, the RSD is 0 because a sample deviation needs at least two values.
            if (count > 0)
            {
                response = area / count;
                retentionTime = rt / count;
                noPeak = false;

                if (count > 1)
                {
                    responseRsd = Math.Sqrt((areaSq - (area * area / count)) / (count - 1)) / response;
                }
                else
                {
                    responseRsd = 0.0;
                }
            }
        }

        /// <summary>
        /// Splits the path list on commas and finds each file's batch row by DataFileName, doubling
        /// single quotes for the Select expression. It takes the first compound row with that ID
        /// from the first matching sample. Files without a match are skipped, so "a,b" yields zero,
        /// one or two rows.
        /// </summary>
        private QuantitationDataSet.TargetCompoundRow[] GetCalibTargetCompound(string dataFilesStr, short compoundId)
        {
            QuantitationDataSet.BatchRow[] foundRows;
            QuantitationDataSet.TargetCompoundRow[] targetRows;

            List<QuantitationDataSet.TargetCompoundRow> calibTargetRows = new List<QuantitationDataSet.TargetCompoundRow>();
            foreach (string dataFile in dataFilesStr.Split(','))
            {
                foundRows = (QuantitationDataSet.BatchRow[])this.DataSet.Batch.Select("DataFileName='" + dataFile.Replace("'", "''") + "'");
                if (foundRows.Length > 0)
                {
                    string rowFilter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                    foundRows[0].BatchID, foundRows[0].SampleID, compoundId);
                    targetRows = (QuantitationDataSet.TargetCompoundRow[])this.DataSet.TargetCompound.Select(rowFilter);
                    if (targetRows.Length > 0)
                    {
                        calibTargetRows.Add(targetRows[0]);
                    }
                }
            }
            return calibTargetRows.ToArray();
        }



        /// <summary>
        /// Fits the curve for a non-ISTD compound. A null ISTD flag also skips the fit. For a
        /// resloped calibration ID, the engine is prepared, the concentrations are computed, the
        /// curve is resloped and the concentrations are computed again with the resloped fit.
        /// </summary>
        private void UpdateCaclConcAndR(QuantitationDataSet.TargetCompoundRow elemRow, ChromCalInfo calInfo)
        {

            IcpCurveFit curveFit = new IcpCurveFit();
            Dictionary<short, double> calcConcByLvl = new Dictionary<short, double>();
            Dictionary<string, double> calcConcByLvlString = new Dictionary<string, double>();

            IcpQuantEngine iqe = this.Compound.Sample.Batch.IcpQuant;
            //Update Cacls Concs and R
            bool weightingPossible = false;

            // skip istd calc for istd. There is no calc conc for istd.
            if (!elemRow.IsISTDFlagNull() && !elemRow.ISTDFlag)
            {

                if (iqe.Calib.IsReslopedCalibId(calInfo.CalibrationId))
                {
                    iqe.Calib.PrepChromReslope(elemRow.CompoundID, calInfo.CalibrationId);
                }
                iqe.GetCalibCalculatedConc(elemRow, calInfo.CalibrationId, calcConcByLvl,
                    ref curveFit, true, ref weightingPossible);

                if (iqe.Calib.IsReslopedCalibId(calInfo.CalibrationId))
                {
                    iqe.Calib.ChromReslope(elemRow.CompoundID, calInfo.CalibrationId, curveFit);
                    iqe.GetCalibCalculatedConc(elemRow, calInfo.CalibrationId, calcConcByLvl, ref curveFit, true, ref weightingPossible);
                }

                calInfo.WeightingPossible = weightingPossible;
                calInfo.CurveFit = curveFit;
                // Fit values are copied only from a solved curve. R is copied only for a linear
                // fit. A, B and C are copied only when they are defined and not NaN, and an
                // exception while reading A is traced and ignored.
                if (curveFit != null && curveFit.IsSolved == true)
                {
                    if (curveFit.CurveFitTypeProp == IcpCurveFitType.fitLinear)
                    {
                        calInfo.CurveFitR = curveFit.R;
                    }
                    calInfo.CurveFitBEC = curveFit.BEC;

                    try
                    {
                        if (!double.IsNaN(curveFit.A))
                        {
                            calInfo.CurveFitA = curveFit.A;
                        }
                    }
                    catch
                    {
                        Trace.WriteLineIf(ts.TraceInfo, "Curve fit A is not obtained");
                    }
                    if (curveFit.IsDefinedB())
                    {
                        if (!double.IsNaN(curveFit.B))
                        {
                            calInfo.CurveFitB = curveFit.B;
                        }
                    }
                    if (curveFit.IsDefinedC())
                    {
                        if (!double.IsNaN(curveFit.C))
                        {
                            calInfo.CurveFitC = curveFit.C;
                        }
                    }
                    calInfo.CurveFitFormula = curveFit.Equation;
                }

                // Level IDs are zero-based, but the string keys are one-based. For example, level
                // ID 0 is stored as "1", and the row lookup below applies the same +1.
                foreach (short lvl in calcConcByLvl.Keys)
                {
                    calcConcByLvlString.Add(Convert.ToString(lvl + 1), calcConcByLvl[lvl]);
                }
                calInfo.CalcConcByLevel = calcConcByLvlString;
                foreach (QuantitationDataSet.CalibrationRow calibRow in elemRow.GetCalibrationRows())
                {
                    if (calibRow.LevelEnable && calInfo.CalcConcByLevel.ContainsKey(Convert.ToString(calibRow.LevelID + 1)))
                    {
                        calibRow.CalculatedConc = calInfo.CalcConcByLevel[Convert.ToString(calibRow.LevelID + 1)];
                        // A result equal to Double.MaxValue or Double.MinValue is stored as NaN
                        // instead of that extreme value.
                        if ((calibRow.CalculatedConc == Double.MaxValue) || (calibRow.CalculatedConc == Double.MinValue))
                        {
                            calibRow.CalculatedConc = Double.NaN;
                        }
                    }
                }
            }

        }
        
    }
}
