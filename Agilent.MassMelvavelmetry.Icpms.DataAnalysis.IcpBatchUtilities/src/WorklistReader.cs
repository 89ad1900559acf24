/*
 * Imports samples into a batch dataset by reading each sample folder's AcqData/Worklist.xml.
 * ImportSamplesUsingWorklistData first orders the folders by the acquisition time read from their
 * worklists (SortDataFilesByDate, then GetAcqDateTimeFromData). It then hands out sample IDs in
 * that order and calls ImportSampleFromWorklist for each folder. That method resolves relative
 * paths against the batch's data path and leaves row creation to Worklist.LoadSampleInfo. Failures
 * for individual samples are collected and raised together as one ApplicationCommandException
 * after the loop, while GetSampleTypeFromData is a separate query that reads only the sample type.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using BatchRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Import samples from worklist file
    /// </summary>
    public class WorklistReader
    {
        #region Constants
        /// <summary>
        /// Category strings passed to Trace.WriteLine; each level prefixes the same base, so
        /// CatError is "[ERROR] Batch".
        /// </summary>
        private const string CatBase = "Batch";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        #endregion

        /// <summary>
        /// Pairs a sample path with the acquisition time read from its worklist, so the list can be
        /// sorted by time and then mapped back to paths.
        /// </summary>
        private class FileNameByDate
        {
            public string DataFullpath;
            public DateTime AcqDateTime;

            public FileNameByDate()
            {
                DataFullpath = "";
                // new DateTime() is DateTime.MinValue, the value kept when no time could be read.
                AcqDateTime = new DateTime();
            }
        }

        #region Class
        /// <summary>
        /// Orders ascending by AcqDateTime and returns 0 for equal times; List.Sort is unstable, so
        /// samples with equal times may come out in either order.
        /// </summary>
        private class DateTimeComparer : IComparer<FileNameByDate>
        {
            public int Compare(FileNameByDate x, FileNameByDate y)
            {
                if (x.AcqDateTime == y.AcqDateTime)
                    return 0;
                else if (x.AcqDateTime > y.AcqDateTime)
                    return 1;
                else
                    return -1;
            }
        }
        #endregion

        /// <summary>
        /// Target of the import; its BatchFiles supply the data path for relative sample folders
        /// and FindUnusedSampleID supplies the first free ID.
        /// </summary>
        BatchDataSet batchDataSet;

        private Dictionary<string, Worklist> m_workListStorege;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorklistReader"/> class.
        /// </summary>
        /// <param name="dataset">The batch dataset to use.</param>
        public WorklistReader(BatchDataSet dataset)
        {
            this.batchDataSet = dataset;
            m_workListStorege = new Dictionary<string, Worklist>();
        }

        /// <summary>
        /// Import sample from multiple worklists, and sort samples by AcqDateTime.
        /// </summary>
        /// <param name="sampleDirectories"></param>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public BatchRow[] ImportSamplesUsingWorklistData(string[] sampleDirectories, short batchId)
        {
            // With no ID storage, every imported sample gets a fresh sequential ID.
            return ImportSamplesUsingWorklistData(sampleDirectories, batchId, null);
        }

        /// <summary>
        /// Import sample from multiple worklists, and sort samples by AcqDateTime.
        /// </summary>
        /// <param name="sampleDirectories"></param>
        /// <param name="batchId"></param>
        /// <param name="sampleIdStorage">The dictionary of sample ID for input sample path as key</param>
        /// <returns></returns>
        public BatchRow[] ImportSamplesUsingWorklistData(string[] sampleDirectories, short batchId, Dictionary<string, short> sampleIdStorage)
        {
            BatchRow target;
            List<BatchRow> sampleCollection = new List<BatchRow>();

            // Sorting first means fresh IDs follow acquisition order; a missing folder or worklist
            // throws here, before any import, and is not collected with the per-sample failures.
            sampleDirectories = SortDataFilesByDate(sampleDirectories, batchId);

            // Null or empty input skips everything and returns an empty array.
            if (sampleDirectories != null && sampleDirectories.Length > 0)
            {
                short sampleId = this.batchDataSet.FindUnusedSampleID(batchId);
                // A negative result from FindUnusedSampleID is treated as "start at 0".
                if (sampleId < 0)
                {
                    sampleId = 0;
                }
                // Moves the start past the largest stored ID, e.g. start 3 with stored {2, 5}: 2
                // is skipped, 5 raises it to 6, so fresh IDs cannot collide with stored ones.
                if (sampleIdStorage != null)
                {
                    foreach (short id in sampleIdStorage.Values)
                    {
                        if (id >= sampleId)
                        {
                            sampleId = (short)(id + 1);
                        }
                    }
                }
                List<String> failedToAddSamples = new List<string>();
                try
                {
                    foreach (string sampleSet in sampleDirectories)
                    {
                        try
                        {
                            // Keys are looked up with the lower-cased path, so storage keys must
                            // be lower case; a hit reuses the stored ID.
                            if (sampleIdStorage != null && sampleIdStorage.ContainsKey(sampleSet.ToLower()))
                            {
                                target = ImportSampleFromWorklist(sampleSet, batchId, sampleIdStorage[sampleSet.ToLower()]);
                            }
                            else
                            {
                                target = ImportSampleFromWorklist(sampleSet, batchId, sampleId);
                            }
                            // A null row is skipped and consumes no ID.
                            if (target != null)
                            {
                                sampleCollection.Add(target);
                                // The counter advances only when a fresh ID was used, e.g. start
                                // 6: A gets 6, B keeps its stored 2, C gets 7.
                                if (sampleIdStorage == null || !sampleIdStorage.ContainsKey(sampleSet.ToLower()))
                                {
                                    sampleId++;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is kept, and the loop continues so the remaining
                            // samples are still attempted.
                            failedToAddSamples.Add(ex.Message);
                        }
                    }
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Imported " + sampleCollection.Count + " samples from worklist", CatVerbose);
                    if (failedToAddSamples.Count > 0)
                    {
                        // Message is the resource header followed by one line per failure.
                        StringBuilder message = new StringBuilder(Icpms.DataAnalysis.Properties.Resources.Msg_FailedToAddSamplesFromWorklist);
                        message.AppendLine();
                        foreach (string issue in failedToAddSamples)
                        {
                            message.AppendLine(issue);
                        }
                        throw new ApplicationCommandException(message.ToString());
                    }
                }
            }

            return sampleCollection.ToArray();
        }

        /// <summary>
        /// Get sampel type from worklist file of data file.
        /// </summary>
        /// <param name="DataFullPath"></param>
        /// <returns></returns>
        public string GetSampleTypeFromData(string DataFullPath)
        {
            // A missing folder or worklist throws, but any failure while reading the worklist
            // yields the name of UnassignedSampleType.Unknown instead.
            string sampleType = null;
            // Last path segment, passed to Worklist together with the worklist path.
            string sampleDir = Path.GetFileName(DataFullPath);
            if (!Directory.Exists(DataFullPath))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + DataFullPath, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_SampleDirectoryNotFound + DataFullPath);
            }
            // Path.Combine keeps the forward slash in the relative part, so the worklist is
            // expected at AcqData/Worklist.xml inside the sample folder.
            string worklistPath = Path.Combine(DataFullPath, "AcqData/Worklist.xml");
            if (!File.Exists(worklistPath))
            {
                Trace.WriteLineIf(ts.TraceError, "Worklist not found: " + worklistPath, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_WorklistFileNotFound + worklistPath);
            }

            try
            {
                Worklist sampleInfo = new Worklist(sampleDir, worklistPath);
                sampleType = sampleInfo.GetSampleType();
                Trace.WriteLine("Sample type obtained " + sampleType + " from worklist", CatVerbose);
            }
            catch
            {
                sampleType = UnassignedSampleType.Unknown.ToString();
                Trace.WriteLine("Sample type not obtained from worklist. Sample is set to 'Unknown'", CatVerbose);
            }
            return sampleType;
        }

        /// <summary>
        /// Get acquisition date time from worklist file of data file.
        /// </summary>
        /// <param name="DataFullPath"></param>
        /// <returns></returns>
        private DateTime GetAcqDateTimeFromData(string DataFullPath)
        {
            string sampleDir = Path.GetFileName(DataFullPath);
            // Stays DateTime.MinValue when the worklist cannot be read, so such samples sort ahead
            // of all dated ones.
            DateTime dateTime = new DateTime();
            // A missing folder or worklist throws here and aborts the whole sort, unlike read
            // failures, which only fall back to MinValue.
            if (!Directory.Exists(DataFullPath))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + DataFullPath, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_SampleDirectoryNotFound + DataFullPath);
            }
            string worklistPath = Path.Combine(DataFullPath, "AcqData/Worklist.xml");
            if (!File.Exists(worklistPath))
            {
                Trace.WriteLineIf(ts.TraceError, "Worklist not found: " + worklistPath, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_WorklistFileNotFound + worklistPath);
            }

            try
            {
                Worklist sampleInfo = new Worklist(sampleDir, worklistPath);
                dateTime = sampleInfo.GetAcqDateTime();
                Trace.WriteLine("DaetTime obtained " + dateTime.ToString() + " from worklist", CatVerbose);
            }
            catch
            {
                Trace.WriteLine("Ace DateTime not obtained from worklist.", CatVerbose);
            }
            return dateTime;
        }

        /// <summary>
        /// Check, if worklist file for imported sample exist. 
        /// If so, read specific sample data from worklist file and add sample to batch. Otherwise throw an exception.
        /// </summary>
        /// <param name="sampleDir">The directory of sample.</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="sampleId">The ID of imported sample.</param>
        /// <returns></returns>
        private BatchRow ImportSampleFromWorklist(string sampleDir, short batchId, short sampleId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ImportSampleFromWorklist - sampleDir:" + sampleDir, CatVerbose);
            BatchRow newSample = null;
            string sampleDirectory = Path.GetFileName(sampleDir);

            // Relative folders are resolved against the DataPath of the BatchFiles entry for
            // batchId; rooted paths are used as given.
            string compoundSampleDir = sampleDir;
            if (!Path.IsPathRooted(sampleDir))
            {
                compoundSampleDir = Path.Combine(this.batchDataSet.BatchFiles[batchId].DataPath, sampleDir);
            }

            if (!Directory.Exists(compoundSampleDir))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + compoundSampleDir, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_SampleDirectoryNotFound + compoundSampleDir);
            }
            string worklistPath = Path.Combine(compoundSampleDir, "AcqData/Worklist.xml");
            if (!File.Exists(worklistPath))
            {
                Trace.WriteLineIf(ts.TraceError, "Worklist not found: " + worklistPath, CatError);
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_WorklistFileNotFound + worklistPath);
            }

            // Any exception from the Worklist constructor or LoadSampleInfo is wrapped with the
            // original as the inner exception.
            try
            {
                Worklist sampleInfo = new Worklist(sampleDirectory, worklistPath);
                newSample = sampleInfo.LoadSampleInfo(this.batchDataSet, batchId, sampleId);
                Trace.WriteLine("Imported sample " + sampleDirectory + " from worklist", CatVerbose);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Icpms.DataAnalysis.Properties.Resources.Msg_FailedToImportSampleFromWorklist + " :" + ex.Message, CatError);
                // The caller keeps only Message, so load failures are listed with the generic
                // resource text, while path errors above include the path.
                throw new ApplicationCommandException(Icpms.DataAnalysis.Properties.Resources.Msg_FailedToImportSampleFromWorklist, ex);
            }

            return newSample;
        }

        /// <summary>
        /// sort data files by AcqDateTime
        /// </summary>
        /// <param name="dataFiles"></param>
        /// <param name="batchId"></param>
        /// <returns></returns>
        private string[] SortDataFilesByDate(string[] dataFiles, short batchId)
        {
            List<string> dataFilesSorted = new List<string>();
            List<FileNameByDate> dataInfos = new List<FileNameByDate>();
            IComparer<FileNameByDate> dateComparer = new DateTimeComparer();

            // Null or empty input is returned unchanged; the caller checks for that.
            if (dataFiles == null || dataFiles.Length == 0)
                return dataFiles;

            FileNameByDate fileInfo;
            foreach (string sampleSet in dataFiles)
            {
                fileInfo = new FileNameByDate();
                fileInfo.DataFullpath = sampleSet;
                // With batch files present, each entry is combined with the batch's DataPath;
                // Path.Combine returns a rooted second argument unchanged, so absolute entries
                // still work.
                if (this.batchDataSet.BatchFiles.Count > 0)
                {
                    fileInfo.AcqDateTime = GetAcqDateTimeFromData(Path.Combine(this.batchDataSet.BatchFiles[batchId].DataPath, sampleSet));
                }
                else
                {
                    // Without batch files, the entry is used as given, relative to the current
                    // directory.
                    fileInfo.AcqDateTime = GetAcqDateTimeFromData(sampleSet);
                }
                dataInfos.Add(fileInfo);
            }

            dataInfos.Sort(dateComparer);

            foreach (FileNameByDate sampleSetInfo in dataInfos)
            {
                // The original strings are returned rather than the combined paths, so
                // ImportSampleFromWorklist resolves them again.
                dataFilesSorted.Add(sampleSetInfo.DataFullpath);
            }
            return dataFilesSorted.ToArray();
        }
    }
}
