/*
 * Imports analytes into the current method from sample data, an acquisition method, a calibration
 * file or semi-quantitative parameters, and resets a method from a batch sample. It also copies
 * sample and standard data folders into a batch folder and manages the integration-standard data.
 * Each import path first filters its mass info to the requested tune steps. It then records the
 * method compound IDs with GetUsedMethodCompoundId, calls ImportAnalyte, and returns only the IDs
 * that appeared during the import. Work on the batch data set sits between CreateTemporaryRows and
 * RemoveTemporaryRows on the same batch row. Sample data goes through CheckAndTranslateData before
 * a DataInfoReader reads it.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Text;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

using QuantitationDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;
using AppCommandContext = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext;
using ApplicationCommandException = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException;
using CmdRemoveMethodTargetCompound = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CmdRemoveMethodTargetCompound;

using Lang = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        #region Methods for Single

        /// <summary>
        /// Rebuilds the method from this SampleID's target compounds in the given batch. Each
        /// target row is reinitialized while keeping its MZ and TuneStep, and its calibration rows
        /// are replaced with defaults. The method data set then imports from the sample. Afterwards
        /// the batch-wide row is reinitialized with its AnalysisMode kept, the method path is
        /// cleared, QC analytes are removed, and IR-flagged compounds are dropped.
        /// </summary>
        public void IcpNewMethod(short batchId)
        {
            string batchIdString = string.Format("BatchID={0}", batchId);
            // The typed cast works because Select on a typed table returns its row type. The [0]
            // index below throws if no batch row has this BatchID.
            QuantitationDataSet.BatchRow[] batchInBatchDataSet = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(batchIdString);
            CreateTemporaryRows(batchInBatchDataSet[0]);
            
            QuantitationDataSet.TargetCompoundRow[] targets
                = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(string.Format("BatchID={0} AND SampleID={1}", batchId, SampleID));

            // PositiveInfinity marks a null MZ, so the null state can be restored after
            // IcpInitTargetCompoundRow. A null MZ becomes infinity and is written back with
            // SetMZNull. An MZ of 75 is written back as 75.
            double mz = 0;
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targets)
            {
                if (targetRow.IsMZNull())
                    mz = double.PositiveInfinity;
                else
                    mz = targetRow.MZ;
                // -1 marks a null TuneStep, in the same way that infinity marks a null MZ.
                int tune;
                if (targetRow.IsTuneStepNull())
                    tune = -1;
                else
                    tune = targetRow.TuneStep;

                // The reset would otherwise overwrite MZ and TuneStep, which is why both were
                // captured above and are restored below.
                IcpInitTargetCompoundRow(targetRow);
                
                if (mz == double.PositiveInfinity)
                    targetRow.SetMZNull();
                else
                    targetRow.MZ = mz;

                if (tune == -1)
                    targetRow.SetTuneStepNull();
                else
                    targetRow.TuneStep = tune;

                //remove old calib
                string calibCondition = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", batchId, SampleID, targetRow.CompoundID);
                // Every calibration row of this compound for this sample is removed first. The
                // compound's calibration then consists only of the rows AddDefaultCalibRows
                // creates for MethodSetupConfig.LevelCount levels.
                QuantitationDataSet.CalibrationRow[] calibs
                    = (QuantitationDataSet.CalibrationRow[])context.BatchDataSet.Calibration.Select(calibCondition);
                foreach(QuantitationDataSet.CalibrationRow cal in calibs)
                    context.BatchDataSet.Calibration.RemoveCalibrationRow(cal);
                
                AddDefaultCalibRows(targetRow, context.BatchDataSet, MethodSetupConfig.LevelCount);
            }

            // Must run before RemoveTemporaryRows, while the rows set up by CreateTemporaryRows
            // are still present.
            MethodDataSet.ImportFromSample(batchId, SampleID);
            
            RemoveTemporaryRows(batchInBatchDataSet[0]);

            // AnalysisMode survives IcpInitBatchRow in the same way as MZ. A null column leaves
            // analysisMode null, so whatever the init sets is kept.
            string analysisMode = null;
            if (!batchWideMethodRow.IsAnalysisModeNull())
                analysisMode = batchWideMethodRow.AnalysisMode;

            IcpInitBatchRow(batchWideMethodRow);

            if (analysisMode != null)
                batchWideMethodRow.AnalysisMode = analysisMode;

            // After this, GetMethodFilePath returns null until a path is assigned again.
            m_CurrentMethodPath = null;

            if (m_qcDataSetTool != null)
            {
                if (m_qcDataSetTool.QCDataSet != null)
                {
                    // The QC handlers are detached only for the duration of RemoveAllQCAnalyte and
                    // reattached straight after. This step is skipped when there is no tool or no
                    // QC data set.
                    ConnectQCEventHandlers(false);
                    m_qcDataSetTool.RemoveAllQCAnalyte();
                    ConnectQCEventHandlers(true);
                }
            }
            AddDummyQualifier();
            
            // Runs after AddDummyQualifier, so it is the last step of the reset.
            ResetIRMethod();
        }

        /// <summary>
        /// Removes every method target compound whose IRUsedFlag is true, then deletes the matching
        /// IRDenominator rows. Both filters use SampleID as the BatchID value.
        /// </summary>
        private void ResetIRMethod()
        {
            string filter = string.Format("BatchID={0} AND IRUsedFlag=True", SampleID);            
            QuantitationDataSet.TargetCompoundRow[] cmpds = (QuantitationDataSet.TargetCompoundRow[])MethodDataSet.TargetCompound.Select(filter);            
            foreach (QuantitationDataSet.TargetCompoundRow cmpd in cmpds)
            {
                // Each compound is removed through a CmdRemoveMethodTargetCompound command rather
                // than by deleting its row directly.
                CmdRemoveMethodTargetCompound cmd = new CmdRemoveMethodTargetCompound(context, cmpd.CompoundID);
                cmd.Do();                
            }
            filter = string.Format("BatchID={0}", SampleID);
            QuantitationDataSet.IRDenominatorRow[] denominators = (QuantitationDataSet.IRDenominatorRow[])MethodDataSet.IRDenominator.Select(filter);
            foreach (QuantitationDataSet.IRDenominatorRow denominator in denominators)
            {
                MethodDataSet.IRDenominator.RemoveIRDenominatorRow(denominator);
            }
        }

        /// <summary>
        /// Translates the data folder if needed, reads its mass info, and keeps only the requested
        /// tune steps before importing. The result is the set difference of compound IDs after
        /// versus before. For example, before {1, 2} and after {1, 2, 5, 6} returns [5, 6].
        /// </summary>
        public short[] ImportAnalyteFromSample(string DataFullpath, short batchId, int[] tuneSteps)
        {
            CheckAndTranslateData(DataFullpath);

            DataInfoReader target = DataInfoReader.GetInstance(DataFullpath);

            ArrayList massInfo = FilterMassInfoByTuenStep(target.MassInfo, tuneSteps);

            List<short> allMethodCompoundIds = GetUsedMethodCompoundId();

            ImportAnalyte(batchId, massInfo);

            List<short> addedMethodCompoundIds = GetUsedMethodCompoundId();
            // Each ID that existed before is removed once from the after-list, leaving only IDs
            // created by ImportAnalyte.
            foreach (short methodCompoundId in allMethodCompoundIds)
            {
                if (addedMethodCompoundIds.Contains(methodCompoundId))
                    addedMethodCompoundIds.Remove(methodCompoundId);
            }

            return addedMethodCompoundIds.ToArray();
        }

        /// <summary>
        /// Works like ImportAnalyteFromSample, but the mass info comes from an acquisition method
        /// file. The reader is opened, read and closed before its MassInfo is used, and no data
        /// translation is done.
        /// </summary>
        public short[] ImportAnalyteFromAcqMethod(string AcqMethodFullpath, short batchId, int[] tuneSteps)
        {
            AcqMethodInfoReader target = new AcqMethodInfoReader();
            target.OpenData(AcqMethodFullpath);
            target.ReadData();
            target.CloseData();

            ArrayList massInfo = FilterMassInfoByTuenStep(target.MassInfo, tuneSteps);

            List<short> allMethodCompoundIds = GetUsedMethodCompoundId();

            ImportAnalyte(batchId, massInfo);

            List<short> addedMethodCompoundIds = GetUsedMethodCompoundId();
            foreach (short methodCompoundId in allMethodCompoundIds)
            {
                if (addedMethodCompoundIds.Contains(methodCompoundId))
                    addedMethodCompoundIds.Remove(methodCompoundId);
            }

            return addedMethodCompoundIds.ToArray();
        }

        /// <summary>
        /// Reads a calibration file and copies its calibration settings into the batch-wide method
        /// row before importing. The reader stays open until after ImportAnalyte because the reader
        /// itself is passed to it, and it is closed at the end.
        /// </summary>
        public short[] ImportAnalyteFromCalib(string calibFullpath, short batchId, int[] tuneSteps)
        {
            Dictionary<string, string> methodCalibXmlItemDic;
            CalInfoReader target = new CalInfoReader();
            target.OpenData(calibFullpath);
            target.ReadData();

            //filter Calib, only use tune in tuneSteps
            ArrayList massInfo = FilterMassInfoByTuenStep(target.MassInfo, tuneSteps);

            // Only when a CalibDisplayConfig already exists are three of its items overwritten.
            // They receive the file's flags as bool strings ("True" or "False"), and all other
            // items are rebuilt unchanged. When the column is null, nothing is written.
            if (!batchWideMethodRow.IsCalibDisplayConfigNull())
            {
                methodCalibXmlItemDic = XmlUtil.ParseXMLMethodItem(batchWideMethodRow.CalibDisplayConfig);
                methodCalibXmlItemDic[CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString()] = target.EnableIndvISTD.ToString();
                methodCalibXmlItemDic[CalibDisplayConfigXmlItems.WeightingType.ToString()] = target.EnableWeiting.ToString();
                methodCalibXmlItemDic[CalibDisplayConfigXmlItems.IncludeVisibleAxis.ToString()] = target.EnableVIS.ToString();
                batchWideMethodRow.CalibDisplayConfig = XmlUtil.BuildXMLMethodItem(methodCalibXmlItemDic);
            }

            // VISFit changes only if the visible-axis flag is on and a fit type is present;
            // otherwise the previous value stays.
            if (target.EnableVIS && target.CalAccess.VISFitType != null)
            {
                batchWideMethodRow.VISFit = target.CalAccess.VISFitType;
            }
            batchWideMethodRow.CalibrationMethod = target.CalAccess.CalibMethod;
            batchWideMethodRow.CalibrationTitle = target.CalAccess.Title;

            List<short> allMethodCompoundIds = GetUsedMethodCompoundId();

            // Unlike the sample and acquisition-method imports, this call passes the calibration's
            // MaxLevel and the open reader.
            ImportAnalyte(batchId, massInfo, true, target.CalAccess.MaxLevel, target, false);

            List<short> addedMethodCompoundIds = GetUsedMethodCompoundId();
            foreach (short methodCompoundId in allMethodCompoundIds)
            {
                if (addedMethodCompoundIds.Contains(methodCompoundId))
                    addedMethodCompoundIds.Remove(methodCompoundId);
            }

            target.CloseData();
            return addedMethodCompoundIds.ToArray();
        }

        /// <summary>
        /// Keeps the MassInfo entries whose TuneStep appears in tuneSteps, in their original order.
        /// An empty tuneSteps gives an empty list. If a step is listed twice, for example {1, 1},
        /// every step-1 entry is added twice.
        /// </summary>
        private ArrayList FilterMassInfoByTuenStep(ArrayList orgMssInfo, int[] tuneSteps)
        {
            ArrayList ret = new ArrayList();

            foreach(MassInfo info in orgMssInfo)
            {
                foreach (int tune in tuneSteps)
                {
                    if(info.TuneStep == tune)
                        ret.Add(info);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the mass info from every target compound row in the method data set and hands it
        /// back through the ref parameter. It then imports it with the flag combination used for
        /// semi-quantitative data, and returns the new compound IDs as the other import methods do.
        /// </summary>
        public short[] ImportAnalyteFromSemiQParams(short batchId, ref ArrayList massInfo)
        {
            QuantitationDataSet.TargetCompoundRow[] rows
                = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
            massInfo = SemiQMethodSetupSession.GetInstance(context).GetSemiqMassInfoByElemRows(rows);
            
            List<short> allMethodCompoundIds = GetUsedMethodCompoundId();

            ImportAnalyte(batchId, massInfo, false, 0, null, true);//semiq

            List<short> addedMethodCompoundIds = GetUsedMethodCompoundId();
            foreach (short methodCompoundId in allMethodCompoundIds)
            {
                if (addedMethodCompoundIds.Contains(methodCompoundId))
                    addedMethodCompoundIds.Remove(methodCompoundId);
            }

            return addedMethodCompoundIds.ToArray();

        }

        #endregion

        #region Methods for batch

        /// <summary>
        /// Requires editing to have started, meaning methodStorageContext is set. The value is
        /// written to the batch-wide row by column name, and an unknown name throws from the
        /// DataRow indexer.
        /// </summary>
        public void SetBatchWideMethodSettings(string rowName, object rowValue)
        {
            if (methodStorageContext == null)
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_EditingNotStarted);

            batchWideMethodRow[rowName] = rowValue;
        }

        /// <summary>
        /// Same rule as SetBatchWideMethodSettings, but the target is a compound row in the
        /// integration-standard data set, found by integStdBatchId, SampleID and compoundId.
        /// </summary>
        public void SetIntegStdTargetCompoundAttribute(short compoundId, string rowName, object rowValue)
        {
			if (integStdContext == null)
				throw new ApplicationCommandException(ExceptionMessages.ErrMsg_EditingNotStarted);

			QuantitationDataSet.TargetCompoundRow compoundRow = integStdContext.BatchDataSet.GetCompoundRow(integStdBatchId, SampleID, compoundId);
            compoundRow[rowName] = rowValue;
        }
        
        public string GetMethodFilePath()
        {
            return m_CurrentMethodPath;
        }

        #endregion

        #region Prescreening and 96 batch

        /// <summary>
        /// Translates the data first. A null reader yields an empty list instead of an exception.
        /// </summary>
        public List<int> GetTuneSteps(string dataFullPath)
        {
            CheckAndTranslateData(dataFullPath);

            DataInfoReader target = DataInfoReader.GetInstance(dataFullPath);

            if (target == null)
                return new List<int>();

            return target.TuneSteps;
        }

        /// <summary>
        /// Returns each tune step of the acquisition method once, in order of first appearance. For
        /// example, entries with steps 1, 2, 1 give [1, 2]. A null MassInfo gives an empty list.
        /// </summary>
        public List<int> GetTuneStepsFromAcqMethod(string acqMethodFullpath)
        {
            List<int> ret = new List<int>();
         
            AcqMethodInfoReader target = new AcqMethodInfoReader();
            target.OpenData(acqMethodFullpath);
            target.ReadData();
            target.CloseData();
            if (target.MassInfo != null)
            {
                foreach (MassInfo info in target.MassInfo)
                {
                    if (!ret.Contains(info.TuneStep))
                        ret.Add(info.TuneStep);
                }
            }
            return ret;
        }

        /// <summary>
        /// Scans the batch XML as plain text, not with an XML parser. The value comes from the
        /// first line containing "&lt;AnalysisMode&gt;". Splitting on '&lt;' and '&gt;' puts the
        /// element name at one index and its text at the next. For example,
        /// "&lt;AnalysisMode&gt;Concentration&lt;/AnalysisMode&gt;" splits into "", "AnalysisMode",
        /// "Concentration", "/AnalysisMode", "", so the name is at index 1 and the result is
        /// "Concentration".
        /// </summary>
        public static string GetAnalysisModeofBatch(string batchXmlFullPath)
        {
            string mode = string.Empty;
            try
            {
                // Encoding.Default reads the file with the system's default code page.
                using (StreamReader sr = new StreamReader(batchXmlFullPath, Encoding.Default))
                {
                    string str;
                    while ((str = sr.ReadLine()) != null)
                    {
                        if (str.Contains("<AnalysisMode>"))
                        {
                            //<AnalysisMode>Concentration</AnalysisMode>
                            string[] mod = str.Split(new char[] { '<', '>' });
                            bool isFind = false;
                            int index;
                            for (index = 0; index < mod.Length; index++)
                            {
                                if (mod[index] == "AnalysisMode")
                                {
                                    // Guards mod[index + 1], so a line ending right after the tag
                                    // name cannot index past the array.
                                    isFind = index < mod.Length - 1;
                                    break;
                                }
                            }
                            // Either way the scan stops at the first matching line. An unparsable
                            // line leaves mode as an empty string.
                            if (!isFind)
                                break;

                            mode = mod[index + 1];
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file, is traced and swallowed, and the method
                // returns whatever mode was found so far, usually an empty string.
                Trace.WriteLineIf(ts.TraceError, e);
            }

            return mode;
        }

        public static string GetDataModeofSample(string dataFullPath)
        {
            CheckAndTranslateData(dataFullPath);
            DataInfoReader acqData = DataInfoReader.GetInstance(dataFullPath);
            
            // A null reader is not checked here, so acqData.DataMode throws in that case.
            return acqData.DataMode;
        }

        /// <summary>
        /// Keys are the paths as given. A repeated path makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetDataModeofSample(string[] dataFullPath)
        {
            Dictionary<string, string> dataMode = new Dictionary<string, string>();
            
            foreach (string data in dataFullPath)
            {
                dataMode.Add(data, GetDataModeofSample(data));
            }
            
            return dataMode;
        }

        /// <summary>
        /// Throws if the added files do not all share one data mode. It also throws if
        /// dataModeOfBatch is non-null and any file's mode differs from it. A null batch mode
        /// checks only that the files agree with each other. Unlike GetDataModeofSample, no
        /// translation is done before reading.
        /// </summary>
        public static void CheckDataModeOfAddedSamples(string[] soueceFullPath, string dataModeOfBatch)
        {
            DataInfoReader dataInfo = null;
            string dataModeFromAdded = null;

            foreach (string file in soueceFullPath)
            {
                dataInfo = DataInfoReader.GetInstance(file);

                if (dataModeFromAdded != null)
                {
                    if (dataModeFromAdded != dataInfo.DataMode)
                        throw new ApplicationCommandException(Lang.Resources.Msg_DataModeNotConsistent);
                }
                else
                    dataModeFromAdded = dataInfo.DataMode;

                if ((dataModeOfBatch != null) && (dataModeOfBatch != dataInfo.DataMode))
                    throw new ApplicationCommandException(string.Format(Lang.Resources.Msg_DataMode, file));
            }
        }

        #region customization.IConvert
        /// <summary>
        /// Translates each data folder in place and appends its full path to the caller's list. It
        /// returns the bare folder names in the same order.
        /// </summary>
        public string[] DoConvert(string[] dataFullPath, List<string> addedFullPath)
        {
            List<string> targetName = new List<string>();

            foreach (string file in dataFullPath)
            {
                CheckAndTranslateData(file);
                
                addedFullPath.Add(file);
                targetName.Add(Path.GetFileName(file));
            }

            return targetName.ToArray();
        }
        #endregion

        /// <summary>
        /// Calls the full overload with a dictionary whose contents are discarded.
        /// </summary>
        public string[] CopySamplesToBatch(string[] soueceFullPath, short batchId)
        {
            Dictionary<string, short> unusedOverWrittenSampleIds = null;

            return CopySamplesToBatch(soueceFullPath, batchId, ref unusedOverWrittenSampleIds);
        }

        /// <summary>
        /// Copies sample folders into the batch's data folder. Steps: work out target names, remove
        /// any existing target folders, remove batch rows whose DataFileName matches a target,
        /// copy, then translate. overWrittenSampleIds maps each matched lower-case name to the
        /// SampleID of the removed row.
        /// </summary>
        public string[] CopySamplesToBatch(string[] soueceFullPath, short batchId, ref Dictionary<string, short> overWrittenSampleIds)
        {
            List<string> targetName = new List<string>();
            List<QuantitationDataSet.BatchRow> dataRowWillBeDeleted = new List<QuantitationDataSet.BatchRow>();

            if (overWrittenSampleIds == null)
                overWrittenSampleIds = new Dictionary<string, short>();

            foreach (string file in soueceFullPath)
            {
                targetName.Add(CommonUtilities.GetDataFolderNameAddedSuffix(file, false));// Data folder name always keep unchanged.
            }
            if (targetName.Count == 0)
                return targetName.ToArray();

            string batchPath = context.BatchDataSet.BatchFiles[batchId].DataPath;

            // Only rows with SampleID >= 0 are considered for replacement.
            string filter = string.Format("BatchID={0} AND SampleID>=0", batchId);
            QuantitationDataSet.BatchRow[] batchFiles =
                (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            
            string targetFolder;
            for (int i = 0; i < targetName.Count; i++)
            {
                targetFolder = Path.Combine(batchPath, targetName[i]);
                // An existing target folder is cleared of read-only attributes and moved to the
                // temp directory. The finally block then deletes the moved copy, so the old folder
                // is gone before the copy. A failed move is rethrown with the folder path added.
                if (Directory.Exists(targetFolder))
                {
                    string dataBackup = Path.GetTempPath();
                    DirectoryInfo dir = new DirectoryInfo(targetFolder);
                    RemoveReadonlyAttribute(dir);

                    dataBackup = Path.Combine(dataBackup, Path.GetFileName(targetFolder));
                    try
                    {
                        Directory.Move(targetFolder, dataBackup);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationCommandException(Lang.Resources.Msg_CannotOverwriteData + targetFolder, e);
                    }
                    finally
                    {
                        if (Directory.Exists(dataBackup))
                            Directory.Delete(dataBackup, true);
                    }
                }
            }

            // Names are compared case-insensitively through ToLower. Dictionary.Add throws if a
            // lower-case name is already a key, for example when the caller passes a dictionary
            // that contains it.
            foreach (QuantitationDataSet.BatchRow row in batchFiles)
            {
                if (!row.IsDataFileNameNull())
                    foreach (string name in targetName)
                        if (row.DataFileName.ToLower() == name.ToLower())
                        {
                            dataRowWillBeDeleted.Add(row);
                            overWrittenSampleIds.Add(name.ToLower(), row.SampleID);
                        }
            }

            // Each matched row is removed together with its child rows, and only after matching
            // has finished.
            foreach (QuantitationDataSet.BatchRow rowToDelete in dataRowWillBeDeleted)
            {
                RemoveSampleAndChildRow(rowToDelete, context.BatchDataSet);
            }

            // targetName was built in the same order as soueceFullPath, so index i pairs each
            // source with its target folder.
            for (int i = 0; i < targetName.Count; i++)
            {
                targetFolder = Path.Combine(batchPath, targetName[i]);
                CopyDirectory(soueceFullPath[i], targetFolder);

                // Translate the data if its acquisition version is old.
                // ORDER !!!: Content of the directory must be accessible before Check Version and Translate IDB.
                CheckAndTranslateData(targetFolder);
            }
            
            return targetName.ToArray();
        }

        /// <summary>
        /// Variant of CopySamplesToBatch that uses plain file names as targets and copies nothing.
        /// For each target it deletes only the AcqData subfolder if present. It then removes the
        /// matching batch rows and translates whatever is at each target path.
        /// </summary>
        public string[] SeqCopySamplesToBatch(string[] soueceFullPath, short batchId, ref Dictionary<string, short> overWrittenSampleIds)
        {
            List<string> targetName = new List<string>();
            List<QuantitationDataSet.BatchRow> dataRowWillBeDeleted = new List<QuantitationDataSet.BatchRow>();

            if (overWrittenSampleIds == null)
                overWrittenSampleIds = new Dictionary<string, short>();

            foreach (string file in soueceFullPath)
            {
                targetName.Add(Path.GetFileName(file));
            }
            if (targetName.Count == 0)
                return targetName.ToArray();

            string batchPath = context.BatchDataSet.BatchFiles[batchId].DataPath;

            string filter = string.Format("BatchID={0} AND SampleID>=0", batchId);
            QuantitationDataSet.BatchRow[] batchFiles =
                (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);

            for (int i = 0; i < targetName.Count; i++)
            {
                string deletePath = Path.Combine(batchPath, targetName[i]);
                deletePath = Path.Combine(deletePath, "AcqData");
				if (Directory.Exists(deletePath))
				{
					DirectoryInfo dir = new DirectoryInfo(deletePath);
					RemoveReadonlyAttribute(dir);
					Directory.Delete(deletePath, true);
				}
            }

            foreach (QuantitationDataSet.BatchRow row in batchFiles)
            {
                if (!row.IsDataFileNameNull())
                    foreach (string name in targetName)
                        if (row.DataFileName.ToLower() == name.ToLower())
                        {
                            dataRowWillBeDeleted.Add(row);
                            overWrittenSampleIds.Add(name.ToLower(), row.SampleID);
                        }
            }

            foreach (QuantitationDataSet.BatchRow rowToDelete in dataRowWillBeDeleted)
            {
                RemoveSampleAndChildRow(rowToDelete, context.BatchDataSet);
            }

            for (int i = 0; i < targetName.Count; i++)
            {
                string targetFolder = Path.Combine(batchPath, targetName[i]);

                // Translate the data if its acquisition version is old.
                // ORDER !!!: Content of the directory must be accessible before Check Version and Translate IDB.
                CheckAndTranslateData(targetFolder);
            }

            return targetName.ToArray();
        }

        /// <summary>
        /// Same as the full overload, with the overwrite prompt enabled.
        /// </summary>
        public string[] FindStdFiles(string batchPath)
        {
            return FindStdFiles(batchPath, true);
        }

        /// <summary>
        /// Collects the sample folders under batchPath whose names end in ".d" (any case) and whose
        /// sample type counts as a standard for the active batch's QC settings. It copies them into
        /// the active batch's data folder and returns the target names. An empty result means
        /// nothing was copied.
        /// </summary>
        public string[] FindStdFiles(string batchPath, bool askForOverwrite)
        {
            List<string> sourceName = new List<string>();
            List<string> targetName = new List<string>();

            // Check Standards
            WorklistReader reader = new WorklistReader(context.BatchDataSet);

            string[] dirs = Directory.GetDirectories(batchPath + "\\");

            foreach (string dir in dirs)
            {
                // The length check keeps Substring in range. For example, "...\\Std1.D" yields
                // ".D", which lower-cases to ".d" and matches.
                if (dir.Length > 2 && dir.Substring(dir.Length - 2, 2).ToLower() == ".d")
                {
                    string sampleType;
                    try
                    {
                        sampleType = reader.GetSampleTypeFromData(dir);
                    }
                    catch (Exception e)
                    {
                        // A folder whose sample type cannot be read aborts the whole search with
                        // an exception naming that folder.
                        throw new ApplicationCommandException(string.Format(ExceptionMessages.ErrMsg_FaildToGetSampleType, dir), e);
                    }
                    if (IcpBatchUtilities.IsStandardSample(sampleType, Analysis.BatchAnalysisContext.GetActiveBatch().BatchQCDataSetWrapper))
                    {
                        sourceName.Add(Path.GetFileName(dir));
                        targetName.Add(CommonUtilities.GetDataFolderNameAddedSuffix(dir, false));// Data folder name always keep unchanged.
                    }
                }
            }

            if (targetName.Count == 0)
                return targetName.ToArray();

            string targetFolder;
            // The destination comes from the active batch, not from batchPath, which is only the
            // source.
            string batchPath2 = context.BatchDataSet.BatchFiles[Analysis.BatchAnalysisContext.GetActiveBatch().BatchID].DataPath;

            bool anyTargetFolderExists = false;
            for (int i = 0; i < targetName.Count; i++)
            {
                targetFolder = Path.Combine(batchPath2, targetName[i]);
                if (Directory.Exists(targetFolder))
                {
                    anyTargetFolderExists = true;
                    break;
                }
            }
            // A single existing target folder triggers the overwrite prompt for the whole set.
            if (anyTargetFolderExists) // Ask for verwrite.
            {
                // With askForOverwrite false, short-circuiting skips the message box and goes
                // straight to deleting. Answering No returns an empty array and leaves the
                // existing folders untouched.
                if (askForOverwrite && MessageBox.Show(string.Format(Lang.Resources.Msg_AlerdyImported, batchPath), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.No)
                    return new string[0]; // No file added.
                else //Delete all existed files.
                {
                    for (int i = 0; i < targetName.Count; i++)
                    {
                        targetFolder = Path.Combine(batchPath2, targetName[i]);
                        if (Directory.Exists(targetFolder))
                        {
                            DirectoryInfo dir = new DirectoryInfo(targetFolder);
                            RemoveReadonlyAttribute(dir);
                            Directory.Delete(targetFolder, true);
                        }
                    }
                }
            }

            // Copy Files to batch folder.
            for (int i = 0; i < targetName.Count; i++)
            {
                string standardPath = Path.Combine(batchPath, sourceName[i]);
                targetFolder = Path.Combine(batchPath2, targetName[i]);

                CopyDirectory(standardPath, targetFolder);
            }

            return targetName.ToArray();
        }


        #endregion

        #region IS Integrate File

        /// <summary>
        /// Returns at once if no integration-standard context exists. Otherwise it removes every
        /// target compound row and every peak row of that data set, not just this sample's. It
        /// nulls the sample row's file and path names, disposes both chromatograms, and closes the
        /// data access if it is open. All three fields end up null.
        /// </summary>
        public void ClearIntegrationStdFile()
        {
			if (integStdContext == null)
				return;

			QuantitationDataSet.TargetCompoundRow[] targets =
				(QuantitationDataSet.TargetCompoundRow[])integStdContext.BatchDataSet.TargetCompound.Select();

			foreach (QuantitationDataSet.TargetCompoundRow row in targets)
				integStdContext.BatchDataSet.TargetCompound.RemoveTargetCompoundRow(row);

			QuantitationDataSet.BatchRow batchRow = integStdContext.BatchDataSet.GetSampleRow(integStdBatchId, SampleID);

			batchRow.SetDataFileNameNull();
            batchRow.SetDataPathNameNull();

			QuantitationDataSet.PeakRow[] peaks =
				(QuantitationDataSet.PeakRow[])integStdContext.BatchDataSet.Peak.Select();

			foreach (QuantitationDataSet.PeakRow row in peaks)
				integStdContext.BatchDataSet.Peak.RemovePeakRow(row);

            if (m_MethodChrom != null)
                m_MethodChrom.Dispose();

            m_MethodChrom = null;

            if (m_IntegStdChrom != null)
                m_IntegStdChrom.Dispose();

            m_IntegStdChrom = null;

            if (m_dataAccess != null && m_dataAccess.IsOpen)
                m_dataAccess.CloseSampleData();

            m_dataAccess = null;
        }

        /// <summary>
        /// Integrates the given compounds against the main batch data set, then pulls the result
        /// into the method data set. Temporary rows on the batch row are created first and always
        /// removed in the finally block, even if a step throws.
        /// </summary>
        public void IntegrateIntegrationStdFileForMethodDataSet(short[] compoundIds, short batchDataSetBatchId)
        {
            string batchIDString = string.Format("BatchID={0}", batchDataSetBatchId);
            QuantitationDataSet.BatchRow[] batchInBatchDataSet = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(batchIDString);
			CreateTemporaryRows(batchInBatchDataSet[0]);

            try
            {
                // Applying the method to this sample must come before the peak rows are copied and
                // the compounds are integrated.
                context.BatchDataSet.ApplyMethodToSample(batchDataSetBatchId, SampleID);

                //add method peak rows
                QuantitationDataSet.PeakRow[] methodPeakRows = (QuantitationDataSet.PeakRow[])context.MethodDataSet.Peak.Select();
                QuantitationDataSet.PeakRow newPeakRow;

                foreach (QuantitationDataSet.PeakRow methodPeakRow in methodPeakRows)
                {
                    newPeakRow = context.BatchDataSet.Peak.NewPeakRow();
                    // Both rows are QuantitationDataSet.PeakRow, so every column name of the new
                    // row also exists in the method row.
                    foreach (DataColumn column in newPeakRow.Table.Columns)
                    {
                        newPeakRow[column.ColumnName] = methodPeakRow[column.ColumnName];
                    }
                    // BatchID and SampleID are overwritten after the column copy, so the new row
                    // belongs to this batch and sample rather than keeping the method's keys.
                    newPeakRow.BatchID = batchDataSetBatchId;
                    newPeakRow.SampleID = SampleID;

                    context.BatchDataSet.Peak.AddPeakRow(newPeakRow);
                }

                foreach (short compoundId in compoundIds)
                {
                    IntegrateIntegrationStdFileImpl(context.BatchDataSet, batchDataSetBatchId, SampleID, compoundId);
                }

                // The integrated sample is imported back only after every compound in compoundIds
                // has been processed.
                context.MethodDataSet.ImportFromSample(batchDataSetBatchId, SampleID);
            }
            finally
            {
                // 恢复被修改的badchRow
                RemoveTemporaryRows(batchInBatchDataSet[0]);
            }
        }

        /// <summary>
        /// Integrates one compound within the integration-standard data set, using integStdBatchId
        /// and SampleID, rather than within the main batch.
        /// </summary>
        public void IntegrateIntegrationStdFile(short compoundId)
        {
			IntegrateIntegrationStdFileImpl(integStdContext.BatchDataSet, integStdBatchId, SampleID, compoundId);
        }

        #endregion
    }
}
