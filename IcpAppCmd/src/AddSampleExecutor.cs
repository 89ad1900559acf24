/*
 * Adds data files to an existing batch as new samples and gives them the batch's method.
 * StartAdding runs first: it either starts the method-setup sessions or saves a snapshot of the
 * batch-wide method row. It also picks the batch's first row as the method source, and if that row
 * has a data file it uses a temporary copy stored under sample ID -2. AddSample imports the files,
 * builds and applies the method, and drops the dummy sample. It then reopens the batch in
 * BatchAnalysisContext twice, filling in per-file details and the ISTD reference file between the
 * two reopenings. EndAdding removes the temporary copy and either ends the sessions or restores
 * the snapshot, so the order must be StartAdding, AddSample, EndAdding.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class AddSampleExecutor
    {
        /// <summary>
        /// Sample ID of the method source's temporary copy. StartAdding creates rows under this ID,
        /// AddSample deletes its calibration rows, ShouldVerifyRefDataFile skips it, and EndAdding
        /// removes it.
        /// </summary>
        private const short TEMP_ID2 = -2;

        private AppCommandContext m_context;

        /// <summary>
        /// Set by StartAdding to the batch's first row, or to its temporary copy under TEMP_ID2.
        /// AddSample reads it without a null check, so StartAdding must have run on a batch with at
        /// least one row.
        /// </summary>
        private QuantitationDataSet.BatchRow m_methodSource;
        /// <summary>
        /// True only when StartAdding created the temporary copy. It tells AddSample to delete that
        /// copy's calibration rows and EndAdding to remove the copy's rows.
        /// </summary>
        private bool m_methodSourceDuplicated;
        /// <summary>
        /// Used to index BatchFiles and to build row filters such as "BatchID=3 AND SampleID=-2".
        /// </summary>
        private short m_batchId;
        /// <summary>
        /// Values of the batch-wide method row, keyed by Batch column name. Filled only by
        /// StartAdding(false) when that row exists; EndAdding(false) writes them back and then sets
        /// this to null.
        /// </summary>
        private IDictionary<string, object> m_rowStorage;
        public AddSampleExecutor(AppCommandContext context, short batchId)
        {
            m_context = context;
            m_batchId = batchId;
        }

        public AppCommandContext Context
        {
            get
            {
                return m_context;
            }
        }

        public void StartAdding(bool startSession)
        {
            // When sessions are started here, no snapshot is taken. A later EndAdding(false) then
            // finds m_rowStorage null and restores nothing.
            if (startSession) {
                MethodSetupSession.StartMethodSetup(Context, true);
                SemiQMethodSetupSession.StartMethodSetup(Context);
            } else {
                if (MethodSetupSession.GetInstance(Context).BatchWideMethodRow != null) {
                    m_rowStorage = new Dictionary<string, object>();
                    QuantitationDataSet.BatchRow setupRow = MethodSetupSession.GetInstance(Context).BatchWideMethodRow;

                    // The restore in EndAdding walks the same Batch.Columns, so every key it reads
                    // was stored here.
                    foreach (DataColumn c in Context.BatchDataSet.Batch.Columns) {
                        m_rowStorage.Add(c.ColumnName, setupRow[c.ColumnName]);
                    }
                }
            }

            m_methodSource = GetMethodSource(Context.BatchDataSet);
            // A row with no DataFileName is the dummy sample, which is used as the method source
            // directly. A real sample is copied under TEMP_ID2, and the copy is fetched back so
            // later steps work on it instead of the original.
            if (m_methodSource != null && !m_methodSource.IsDataFileNameNull()) {
                MethodSetupSession.GetInstance(Context).CreateTemporaryRows(m_methodSource, TEMP_ID2);
                m_methodSource = Context.BatchDataSet.GetSampleRow(m_batchId, TEMP_ID2);
                m_methodSourceDuplicated = true;
            } 
        }

        public void EndAdding(bool endSession)
        {
            // If the session is no longer active, neither the temporary rows nor the snapshot are
            // touched.
            if (MethodSetupSession.IsActive(Context)) {
                if (m_methodSourceDuplicated) {
                    MethodSetupSession.GetInstance(Context).RemoveTemporaryRows(m_methodSource, TEMP_ID2);
                }

                if (endSession) {
                    SemiQMethodSetupSession.GetInstance(Context).EndMethodSetup();
                    MethodSetupSession.GetInstance(Context).EndMethodSetup(true);
                } else {
                    
                    // DataModeOfSample is copied back only when the saved value is not DBNull;
                    // every other column is overwritten, DBNull included. For example, if the
                    // snapshot held DBNull and adding set "Spectrum", the row keeps "Spectrum".
                    QuantitationDataSet.BatchRow row = MethodSetupSession.GetInstance(Context).BatchWideMethodRow;
                    if (row != null && m_rowStorage != null) {
                        foreach (DataColumn c in Context.BatchDataSet.Batch.Columns) {
                            if ("DataModeOfSample" == c.ColumnName) {
                                if (m_rowStorage[c.ColumnName] != DBNull.Value) {
                                    row[c.ColumnName] = m_rowStorage[c.ColumnName];
                                }
                            } else {
                                row[c.ColumnName] = m_rowStorage[c.ColumnName];
                            }
                        }
                        // Keeps AnalysisMode consistent with the restored data mode. Spectrum data
                        // cannot stay in Chromatogram or Timechart mode, and time-resolved data
                        // cannot stay in Spectrum mode.
                        if (!row.IsDataModeOfSampleNull()) {
                            if (row.DataModeOfSample == DataModeOfSample.Spectrum.ToString()) {
                                if (row.AnalysisMode == AnalysisMode.Chromatogram.ToString() ||
                                    row.AnalysisMode == AnalysisMode.Timechart.ToString()) {
                                    row.AnalysisMode = AnalysisMode.Spectrum.ToString();
                                }
                            }
                            // For example, a row with DataModeOfSample "TimeResolved" and
                            // AnalysisMode "Spectrum" ends with "Timechart"; "Chromatogram" is
                            // left as it is.
                            if (row.DataModeOfSample == DataModeOfSample.TimeResolved.ToString()) {
                                if (row.AnalysisMode == AnalysisMode.Spectrum.ToString()) {
                                    row.AnalysisMode= AnalysisMode.Timechart.ToString();
                                }
                            }
                        }
                        // Cleared so a second EndAdding(false) cannot restore the same values
                        // again.
                        m_rowStorage = null;
                    }
                }
            }
        }

        public void AddSample(List<string> addedFullPath, Dictionary<string, short> overWrittenSampleIds)
        {
            short[] allSampleIds = new short[0];
            short batchId = m_batchId;
            BatchFile batchData = Context.BatchFiles[batchId];
            BatchDataSet batch = Context.BatchDataSet;
            QuantitationDataSet.BatchRow[] orgSamples = null;
            ArrayList duplicatedMasses = null;
            // Column events stay off during the bulk changes. They are turned back on in the catch
            // block below and after AcceptChanges.
            batch.ColumnEventsDisabled = true;

            List<string> addedFileNames = new List<string>();
            // WorklistReader gets bare file names, while the data-mode check and directory cleanup
            // get the full paths.
            foreach (string s in addedFullPath) {
                addedFileNames.Add(Path.GetFileName(s));
            }
            string[] selectedDataFiles = addedFileNames.ToArray();
            try {
                // Null is passed when the method source has no data mode. On failure, the added
                // directories are cleaned up, column events are re-enabled, and `throw;` rethrows
                // the exception with its stack trace intact.
                if (m_methodSource.IsDataModeOfSampleNull()) {
                    MethodSetupSession.CheckDataModeOfAddedSamples(addedFullPath.ToArray(), null);
                } else {
                    MethodSetupSession.CheckDataModeOfAddedSamples(addedFullPath.ToArray(), m_methodSource.DataModeOfSample);
                }
            } catch (Exception e) {
                Trace.WriteLine(e.Message);

                MethodSetupSession.GetInstance(Context).CleanupDirectories(addedFullPath.ToArray());
                batch.ColumnEventsDisabled = false;
                throw;
            }

            // Taken before the import, so it holds only the rows that already existed, possibly
            // including the temporary copy and a dummy. It is used for the partial method apply,
            // the dummy search and the reference-file check.
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])batch.Batch.Select();

            if (selectedDataFiles.Length == 0) {
                return;
            }

            WorklistReader reader = new WorklistReader(batch);
            // overWrittenSampleIds goes unchanged to the reader, and each returned row is added to
            // the Batch table.
            orgSamples = reader.ImportSamplesUsingWorklistData(selectedDataFiles, batchId, overWrittenSampleIds);
            foreach (QuantitationDataSet.BatchRow newRow in orgSamples) {
                batch.Batch.AddBatchRow(newRow);
            }

            bool verifyRefDataFile = false;
            // Duplicating of method.
            if (batch.Batch.Count > 0) {
                // duplicatedMasses may be set through ref. It is used later only when it is
                // non-null and the batch-wide AnalysisMode is Spectrum.
                allSampleIds = MethodSetupSession.GetInstance(Context).CreateMethodFromAddedSampleRow(m_methodSource, orgSamples, ref duplicatedMasses);

                // Remove the calibration rows of the temporary method source.
                if (m_methodSourceDuplicated) {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] dupRow = null;
                    // With m_batchId 3 this gives "BatchID=3 AND SampleID=-2".
                    string rowFilter = string.Format("BatchID={0} AND SampleID={1}", m_batchId, TEMP_ID2);
                    dupRow =  (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])
                        Context.BatchDataSet.Calibration.Select(rowFilter);

                    foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calib in dupRow) {
                        Context.BatchDataSet.Calibration.RemoveCalibrationRow(calib);
                    }
                }

                if (allSampleIds.Length > 0) { // Exclude the cases that the method only has default sample.
                    MethodSetupSession.GetInstance(Context).ApplyMethodPartially(batchRows, allSampleIds);
                }
                // The method goes first to the existing rows (partially), then to the added rows,
                // and then each added sample gets the batch-wide settings.
                MethodSetupSession.GetInstance(Context).IcpApplyMethodToAddedSamples(batchId, orgSamples);

                foreach (QuantitationDataSet.BatchRow row in orgSamples) {
                        MethodSetupSession.GetInstance(Context).ApplyBatchWideSettingsToSample(batchId, row.SampleID);
                }

                // Remove the dummy sample.
                if (orgSamples.Length > 0) {
                    // Check the dummy sample
                    foreach (QuantitationDataSet.BatchRow row in batchRows) {
                        // Only the first pre-existing row with no data file is removed, along with
                        // its child rows, and calibration IDs are refilled. Setting
                        // verifyRefDataFile skips the reference-file check further down.
                        if (row.IsDataFileNameNull()) {
                            MethodSetupSession.GetInstance(Context).RemoveSampleAndChildRow(row, batch);
                            MethodSetupSession.GetInstance(Context).FillCalibId(batch, batchId);

                            verifyRefDataFile = true;
                            break;
                        }
                    }
                }
            }

            // The changes are committed before column events are turned back on and loading ends.
            batch.AcceptChanges();
            batch.ColumnEventsDisabled = false;
            batch.Batch.EndLoadData();

            QCDataSetWrapper qcDSW = new QCDataSetWrapper();
            QCDataSetWrapper refQCDSW = BatchAnalysisContext.GetActiveBatch().BatchQCDataSetWrapper;
            if (null != refQCDSW) {
                // backup the ref QC data set first.
                if (null != refQCDSW.QCDataSet) {
                    qcDSW.CopyDataSetFrom(refQCDSW.QCDataSet);
                }

                if (null != qcDSW.QCDataSet) {
                    refQCDSW.CopyDataSetFrom(qcDSW.QCDataSet);
                }
            }

            // The batch is reopened from Context after the commit, and the added samples are
            // looked up in this reopened batch.
            BatchAnalysisContext.CloseBatch();
            BatchAnalysisContext.OpenBatch(Context, batchId);

            foreach (QuantitationDataSet.BatchRow row in orgSamples) {
                // get cps
                if (DataModeOfSample.Spectrum.ToString() == row.DataModeOfSample) {
                    // CPS values are loaded only for samples acquired in spectrum data mode.
                    BatchAnalysisContext.GetActiveBatch().GetSample(row.SampleID).GetCps();
                }
                // Fills fields of the added row from its data file's additional info.
                GetSampleAdditionalInfo(batch, batchId, row);
            }

            // Skipped when a dummy was removed. Otherwise the first real pre-existing row decides
            // whether added samples inherit a fixed ISTD reference file.
            if (!verifyRefDataFile && ShouldVerifyRefDataFile(batchRows)) {
                VerifyRefDataFile(batchRows, orgSamples);
            }
            QuantitationDataSet.BatchRow methodRow = MethodSetupSession.GetInstance(Context).BatchWideMethodRow;
            // methodRow is dereferenced here, so BatchWideMethodRow must exist whenever
            // duplicatedMasses was set.
            if (null != duplicatedMasses && !methodRow.IsAnalysisModeNull() 
                    && methodRow.AnalysisMode == AnalysisMode.Spectrum.ToString()) {
                SemiQMethodSetupSession.GetInstance(Context).CopyCpsOfDuplicatedMass(duplicatedMasses, batchId);
            }

            // Reopened again after the additional-info and reference-file edits to the rows.
            BatchAnalysisContext.CloseBatch();
            BatchAnalysisContext.OpenBatch(Context, batchId);

            Batch b = Analysis.BatchAnalysisContext.GetActiveBatch();
            QCConfigDataSet refQCConfigDataSet;
            if (null != b.BatchQCDataSetWrapper) {
                // The method session's QC configuration is copied into the reopened batch's
                // wrapper, and only when both exist.
                refQCConfigDataSet = MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.QCDataSet;
                if (null != refQCConfigDataSet) {
                    b.BatchQCDataSetWrapper.CopyDataSetFrom(refQCConfigDataSet);
                }
            }
        }

    
        /// <summary>
        /// Returns the first row that Select() yields, or null when the Batch table is empty.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[]) batch.Batch.Select();
            if (batchRows.Length == 0) {
                return null;
            }

            return batchRows[0];
        }

        private void GetSampleAdditionalInfo(BatchDataSet batch, short batcId, QuantitationDataSet.BatchRow sampelRow)
        {
            int count = 1;
            Dictionary<string, string> xmlItems = new Dictionary<string, string>();

            // Opens the sample's data file, located as DataPath of the batch's files joined with
            // DataFileName.
            string fullPath = Path.Combine(batch.BatchFiles[batcId].DataPath, sampelRow.DataFileName);
            IcpDataAdditionalInfoAccess icpInfo = new IcpDataAdditionalInfoAccess(fullPath);

            // LevelName changes only for a positive CalLevel; otherwise the imported value stays.
            if (icpInfo.CalLevel > 0) {
                sampelRow.LevelName = icpInfo.CalLevel.ToString();
            }

            // A null or empty MethPath clears AcqMethodPathName.
            if (null != icpInfo.MethPath && icpInfo.MethPath.Length>0) {
                sampelRow.AcqMethodPathName = icpInfo.MethPath;

            } else {
                sampelRow.SetAcqMethodPathNameNull();
            }

            // Only calibration-category samples get custom concentrations. Item keys get a numeric
            // suffix starting at 1, so two entries give eight items suffixed 1 and 2. If there are
            // no entries, CustomLevelConc is not written.
            if (Analysis.BatchAnalysisContext.GetActiveBatch().IsCalibCaregorySample(sampelRow.SampleType)) {
                foreach (CustomConc customConc in icpInfo.CustomConc) {
                    xmlItems.Add(CustomConcSettingParamXmlItems.Mass + count.ToString(), customConc.Mass.ToString());
                    xmlItems.Add(CustomConcSettingParamXmlItems.TuneStep + count.ToString(), customConc.TuneStep.ToString());
                    xmlItems.Add(CustomConcSettingParamXmlItems.ElementName + count.ToString(), customConc.ElementName);
                    xmlItems.Add(CustomConcSettingParamXmlItems.CustomConc + count.ToString(), customConc.CuntomConc.ToString());
                    count++;
                }
                if (xmlItems.Count > 0) {
                    sampelRow.CustomLevelConc = XmlUtil.BuildXMLMethodItem(xmlItems);
                }
            }
            sampelRow.ISTDConcLevel = icpInfo.IstdConcLevel;
            // A level of -1 means each IstdConc entry sets ISTDConcentration on the matching ISTD
            // target compounds. If no entry matches any row, the level falls back to 1; for
            // example, two entries with no matches give concNumber 0 and level 1.
            if (icpInfo.IstdConcLevel == -1) {
                int concNumber = 0;
                string filter = "BatchID={0} AND SampleID={1} AND TuneStep={2} AND MZ={3} AND ISTDFlag=true";
                foreach (CustomConc istdConc in icpInfo.IstdConc) {
                    string rowFilter = string.Format(filter, sampelRow.BatchID, sampelRow.SampleID, istdConc.TuneStep, istdConc.Mass);
                    QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])
                                                    Context.BatchDataSet.TargetCompound.Select(rowFilter);
                    if (targetCompoundRows.Length > 0) {
                        concNumber++;
                    }
                    foreach (QuantitationDataSet.TargetCompoundRow targetCompound in targetCompoundRows) {
                        targetCompound.ISTDConcentration = istdConc.CuntomConc;
                    }
                }

                if (concNumber == 0) {
                    sampelRow.ISTDConcLevel = 1;
                }
            }

            
            // The suffix restarts at 1 for the tune items. TuneFileInfo is cleared first so it
            // stays null when there are no lamp entries.
            count = 1;
            xmlItems.Clear();
            sampelRow.SetTuneFileInfoNull();
            string strTune;
            foreach (int lampNumber in icpInfo.TuneFile.Keys) {
                xmlItems.Add(TuneInfoXmlItems.LampNumber + count.ToString(), lampNumber.ToString());
                xmlItems.Add(TuneInfoXmlItems.TuneFile + count.ToString(), icpInfo.TuneFile[lampNumber]);
                xmlItems.Add(TuneInfoXmlItems.TunePath + count.ToString(), icpInfo.TunePath[lampNumber]);

                strTune = string.Empty;
                // A DateTime.MinValue tune date is written as an empty string.
                if (icpInfo.TuneDate[lampNumber] !=DateTime.MinValue) {
                    strTune = icpInfo.TuneDate[lampNumber].ToString();
                }

                xmlItems.Add(TuneInfoXmlItems.TuneDate + count.ToString(), strTune);
                count++;
            }

            if (xmlItems.Count > 0) {
                sampelRow.TuneFileInfo = XmlUtil.BuildXMLMethodItem(xmlItems);
            }

        }

        /// <summary>
        /// Called with the pre-existing rows. The answer comes from the first row that is not
        /// deleted or detached, not the temporary copy, and has a data file. It is true only if
        /// that row has a reference file name with FixISTDRefDataFile set, and false if no such row
        /// exists.
        /// </summary>
        private bool ShouldVerifyRefDataFile(QuantitationDataSet.BatchRow[] orgSamples)
        {
            foreach (QuantitationDataSet.BatchRow row in orgSamples) {
                // RowState is checked first because reading fields of a deleted row throws in
                // ADO.NET.
                if (row.RowState == DataRowState.Deleted ||
                    row.RowState == DataRowState.Detached) {
                    continue;
                }
                // ignor the dummy sample
                if ((int)TEMP_ID2 == row.SampleID || row.IsDataFileNameNull()) {
                    continue;
                }

                if (row.IsISTDRefDataFileNameNull() || row.IsFixISTDRefDataFileNull() ||
                    !row.FixISTDRefDataFile) {
                    return false;
                } else {
                    return true;
                }
            }
            return false;
        }

        private void VerifyRefDataFile(QuantitationDataSet.BatchRow[] orgSamples, QuantitationDataSet.BatchRow[] addedSamples)
        {
            // Sorts the passed array in place. The earliest acquisition wins, and ties go to the
            // smaller SampleID. That row's reference file is fixed on every added sample.
            Array.Sort(orgSamples, DateTimeComparer);
            string refDataFile = orgSamples[0].ISTDRefDataFileName;
            foreach (QuantitationDataSet.BatchRow row in addedSamples) {
                row.ISTDRefDataFileName = refDataFile;
                row.FixISTDRefDataFile = true;
            }
        }

        /// <summary>
        /// A null or non-BatchRow argument compares as -1. For example, rows with equal AcqDateTime
        /// and SampleIDs 5 and 3 compare as positive, so 3 sorts first.
        /// </summary>
        private static int DateTimeComparer(object x, object y)
        {
            QuantitationDataSet.BatchRow row1 = x as QuantitationDataSet.BatchRow;
            QuantitationDataSet.BatchRow row2 = y as QuantitationDataSet.BatchRow;
            if (null == row1 || null == row2) {
                return -1;
            }

            if (row1.AcqDateTime == row2.AcqDateTime) {
                return row1.SampleID.CompareTo(row2.SampleID);
            } else {
                return row1.AcqDateTime.CompareTo(row2.AcqDateTime);
            }
        }

    }
}
