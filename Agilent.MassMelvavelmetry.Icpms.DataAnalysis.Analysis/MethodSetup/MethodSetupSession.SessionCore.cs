using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Session core: one session per command context, the method data set it edits, the column
    /// lists copied between method and sample rows, and the row helpers of the other pieces.
    /// </summary>
    public partial class MethodSetupSession
    {
        private static readonly Dictionary<AppCommandContext, MethodSetupSession> setupSessions =
            new Dictionary<AppCommandContext, MethodSetupSession>();

        private static ElementData[] m_elmentDataList;
        private static Dictionary<string, int> m_symbolAtomicDict;

        private static readonly string[] keyColumns =
            { "BatchID", "SampleID", "CompoundID", "LevelID", "CalibrationID", "QualifierID" };

        private MethodSetupSession(AppCommandContext context, QCConfigDataSet qcDataSet, bool specifyQCDataSet)
        {
            this.context = context;
            IcpInitSession(context, qcDataSet, specifyQCDataSet);
            ConnectEventHandlers(true);
        }

        public static MethodSetupSession StartMethodSetup(AppCommandContext context)
        {
            return StartMethodSetup(context, false);
        }

        /// <summary>
        /// A silent session (opened by a command for its own work) leaves the context's method
        /// editing state as it is.
        /// </summary>
        public static MethodSetupSession StartMethodSetup(AppCommandContext context, bool silent)
        {
            MethodSetupSession session = Start(context, null, false);
            if (!silent)
            {
                context.EditingMethod = true;
            }
            return session;
        }

        public static MethodSetupSession StartMethodSetup(AppCommandContext context, QCConfigDataSet qcDataSet)
        {
            MethodSetupSession session = Start(context, qcDataSet, true);
            context.EditingMethod = true;
            return session;
        }

        private static MethodSetupSession Start(AppCommandContext context, QCConfigDataSet qcDataSet, bool specifyQCDataSet)
        {
            lock (setupSessions)
            {
                if (setupSessions.ContainsKey(context))
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_SetupAlreadyStarted);
                }
                MethodSetupSession session = new MethodSetupSession(context, qcDataSet, specifyQCDataSet);
                setupSessions[context] = session;
                return session;
            }
        }

        /// <summary>The context's session; throws when none was started.</summary>
        public static MethodSetupSession GetInstance(AppCommandContext context)
        {
            lock (setupSessions)
            {
                MethodSetupSession session;
                if (!setupSessions.TryGetValue(context, out session))
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_SetupNotStarted);
                }
                return session;
            }
        }

        public static bool IsActive(AppCommandContext context)
        {
            lock (setupSessions)
            {
                return setupSessions.ContainsKey(context);
            }
        }

        public void EndMethodSetup()
        {
            EndMethodSetup(false);
        }

        /// <summary>A silent end leaves the context's method editing state as it is.</summary>
        public void EndMethodSetup(bool silent)
        {
            lock (setupSessions)
            {
                setupSessions.Remove(this.context);
            }
            ConnectEventHandlers(false);
            ConnectQCEventHandlers(false);
            IcpTerminateSession();
            if (!silent)
            {
                this.context.EditingMethod = false;
            }
        }

        public MethodDataSet MethodDataSet
        {
            get { return this.context.MethodDataSet; }
        }

        #region Method column lists

        private List<string> elemMethodItems
        {
            get { return MethodColumns(this.context.MethodDataSet.TargetCompound, SampleCompoundItems); }
        }

        private List<string> calMethodItems
        {
            get { return MethodColumns(this.context.MethodDataSet.Calibration); }
        }

        private List<string> qualMethodItems
        {
            get { return MethodColumns(this.context.MethodDataSet.TargetQualifier); }
        }

        /// <summary>Batch-wide settings that the method holds for every sample.</summary>
        private static readonly string[] BatchMethodItems =
        {
            "DataModeOfSample", "AnalysisMode", "CalibDisplayConfig", "CalibrationExecutionOrder",
            "CalibrationMethod", "CalibrationTitle", "BkgndSubtractionMode", "EnabledAnalysisMethods",
            "ExecuteAnalysisFlag", "FixISTDRefDataFile", "IntegrationParamApplyToAllFlag",
            "InterferenceCorFileName", "ReportTemplateFiles", "BatchReportTemplateFiles",
            "SQFactorCorrectionParameters", "SQISTDCorrectionParameters", "SQMinimumCPSToReport",
            "SQTuneStep", "SQUnit", "VISFit", "ISTDConcLevel", "QuickFQBatchReport",
            "WorklistGenerateReport", "WorklistCustomAction"
        };

        /// <summary>
        /// TargetCompound columns that hold a sample's own values, not the method's: the counts
        /// read from its data (Sample.ReadCpsFromDatafile, TimeChartInteg) and the results of its
        /// analysis (Compound.ClearResults, the semi-quant, correction, ISTD and QC checks).
        /// </summary>
        private static readonly string[] SampleCompoundItems =
        {
            "IntegrationTime", "SQIntegrationTime", "AverageRawCountOrCPS", "AverageTargetResponse",
            "CPSSD", "SQCPS", "SQDuplicatedRow", "SQRawCountOrCPS", "BkgCPS", "SQBkgCPS", "IsoStdCPS",
            "ISTDRefCPS", "TargetResponseSD", "PrimaryHitPeakID", "QuantitationMessage",
            "AverageConcentration", "FinalAverageConcentration", "CalculatedConcentrationSD",
            "FQBlankConcentration", "CurveFitR2", "CurveFitStatus", "CurveFitBEC", "CurveFitR",
            "CurveFitA", "CurveFitB", "CurveFitC", "CurveFitFormula", "CurveFitLimitLow",
            "CurveFitLimitHigh", "LimitOfDetection", "AverageRelativeRetentionTime",
            "AverageResponseFactor", "ISTDRecoveryPercent", "OutlierMinimumCurveFitR2",
            "OutlierResponseCheckBelowLimit", "OutlierCalStabilityCheck", "OutlierISTDRecoveryPercent",
            "OutlierMinimumCurveFitR", "OutlierMaximumCountRSD", "OutlierBlankConcCheck",
            "OutlierQCLevel1", "OutlierQCLevel2", "OutlierQCLevel3", "OutlierAverageResponseFactor",
            "OutlierRelativeResponseFactor", "OutlierResponseFactor", "QC1StabilityPercent",
            "QC2StabilityPercent", "QC3StabilityPercent", "QCCheckedFlag", "QCFailedFlag",
            "QCFilterCriteriaErrorFlag", "QCFilterCriteriaLowerExpectedValue",
            "QCFilterCriteriaLowerLimit", "QCFilterCriteriaMeasuredValue",
            "QCFilterCriteriaUpperExpectedValue", "QCFilterCriteriaUpperLimit",
            "QCMainCriteriaErrorFlag", "QCMainCriteriaLowerError1Limit", "QCMainCriteriaLowerError2Limit",
            "QCMainCriteriaLowerExpectedValue", "QCMainCriteriaMeasuredValue",
            "QCMainCriteriaUpperError1Limit", "QCMainCriteriaUpperError2Limit",
            "QCMainCriteriaUpperExpectedValue", "QCTotalErrorFlag", "SQResult", "SQFinalResult",
            "SQFactor", "SQBlankConc", "SQOutlierArgide", "SQOutlierBackground", "SQOutlierDimer",
            "SQOutlierDoublyChargedIon", "SQOutlierHydride", "SQOutlierIsotope", "SQOutlierOxide"
        };

        /// <summary>The method table's columns without the row keys and the samples' own columns.</summary>
        private static List<string> MethodColumns(DataTable table, params string[] sampleItems)
        {
            List<string> items = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                if (Array.IndexOf(keyColumns, column.ColumnName) < 0 && Array.IndexOf(sampleItems, column.ColumnName) < 0)
                {
                    items.Add(column.ColumnName);
                }
            }
            return items;
        }

        #endregion

        /// <summary>
        /// The sample data must be at hand before it is read. A sample folder whose AcqData holds no
        /// scan data, or scan data older than the instrument's own data file (the .ms file in the
        /// folder), gets its AcqData made again from that file (IcpmsReader's translator), and, when
        /// AcqData holds no worklist, the worklist entry of the sample from what the instrument
        /// keeps beside its data.
        /// </summary>
        private static void CheckAndTranslateData(string dataPath)
        {
            if (string.IsNullOrEmpty(dataPath))
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_NullSampleDataPath);
            }
            if (!Directory.Exists(dataPath) && !File.Exists(dataPath))
            {
                throw new ApplicationCommandException(ExceptionMessages.Err_Msg_OpenDataAccessFailed);
            }
            string[] dataFiles = Directory.Exists(dataPath) ? Directory.GetFiles(dataPath, "*.ms") : new string[0];
            if (dataFiles.Length == 0)
            {
                dataFiles = Directory.Exists(dataPath) ? Directory.GetFiles(dataPath, "*.MS") : new string[0];
            }
            string scans = Path.Combine(Path.Combine(dataPath, "AcqData"), "MSScan.bin");
            if (dataFiles.Length == 0
                || (File.Exists(scans) && File.GetLastWriteTimeUtc(scans) >= File.GetLastWriteTimeUtc(dataFiles[0])))
            {
                return;
            }
            new IcpmsTranslator().DoTranslation(dataPath, dataPath);
            string worklist = Path.Combine(Path.Combine(dataPath, "AcqData"), "Worklist.xml");
            if (!File.Exists(worklist))
            {
                WriteWorklistOfData(dataFiles[0], worklist);
            }
        }

        /// <summary>
        /// The worklist entry of an acquired sample as its instrument keeps it: the sample name and
        /// acquisition time of the data file's header, the sample type whose run type number the
        /// header holds (runtype.ini beside the current QC configuration, as its editor writes it;
        /// a number it does not know gives an empty type, read as Sample), and the calibration
        /// level of lvlinfo.icp.
        /// </summary>
        private static void WriteWorklistOfData(string dataFile, string worklist)
        {
            CSHeaderRec header;
            using (IcpmsReader reader = new IcpmsReader(dataFile))
            {
                header = reader.HeaderRec;
            }
            DateTime time;
            if (!DateTime.TryParse(header.date_time, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
            {
                time = File.GetLastWriteTime(dataFile);
            }
            string qcFile = QCDataSetWrapper.GetCurrentQCConfigFile();
            string type = qcFile == null ? string.Empty
                : new RuntypeIni(Path.Combine(Path.GetDirectoryName(qcFile), "runtype.ini")).GetRuntypeNameMatched(header.file_type);
            int level = new IcpDataAdditionalInfoAccess(Path.GetDirectoryName(dataFile)).CalLevel;
            File.WriteAllText(worklist,
                "<Worklist><WorklistInfo><JobDataList><JobData><SampleInfo><Name>" + System.Security.SecurityElement.Escape(header.data_name) +
                "</Name><SampleType>" + System.Security.SecurityElement.Escape(type) + "</SampleType>" +
                (level > 0 ? "<CalibLevelName>" + level + "</CalibLevelName>" : string.Empty) +
                "<AcqTime>" + time.ToString("s", System.Globalization.CultureInfo.InvariantCulture) +
                "</AcqTime></SampleInfo></JobData></JobDataList></WorklistInfo></Worklist>");
        }

        /// <summary>
        /// Adds the missing levels 0..levelCount-1 of the compound, each named by its ID plus one,
        /// as the full quant table numbers and names them.
        /// </summary>
        private static void AddDefaultCalibRows(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet dataSet, int levelCount)
        {
            for (short level = 0; level < levelCount; level++)
            {
                string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND LevelID={3}",
                    compound.BatchID, compound.SampleID, compound.CompoundID, level);
                if (dataSet.Calibration.Select(filter).Length > 0)
                {
                    continue;
                }
                QuantitationDataSet.CalibrationRow row = dataSet.Calibration.NewCalibrationRow();
                row.BatchID = compound.BatchID;
                row.SampleID = compound.SampleID;
                row.CompoundID = compound.CompoundID;
                row.LevelID = level;
                row.CalibrationID = level;
                row.LevelName = (level + 1).ToString();
                row.LevelEnable = true;
                dataSet.Calibration.AddCalibrationRow(row);
            }
        }

        /// <summary>Curve fit and internal standard settings of a compound from a calibration file.</summary>
        private static void SetCalFromMassInfo(QuantitationDataSet.TargetCompoundRow row, MassInfo massInfo)
        {
            row.CurveFit = massInfo.CFType;
            row.CurveFitOrigin = massInfo.CFOrigin;
            row.CurveFitWeight = massInfo.CFWeight;
            row.ISTDFlag = massInfo.ISTDFlag;
            row.MinimumConcentrationToReport = massInfo.MinConc.ToString();
            if (!massInfo.ISTDFlag && massInfo.ISTDMass > 0)
            {
                row.ISTDMZ = massInfo.ISTDMass.ToString();
            }
            if (massInfo.Unit != null)
            {
                row.ConcentrationUnits = massInfo.Unit;
            }
        }

        /// <summary>
        /// The sample whose calibration rows stand for the batch: the first sample holding
        /// calibration rows, else the first sample of the batch, the one that the calibration
        /// links its first calibration to (IcpCalibTools' CalibExecutionInfo.FindSampleIDForCalibID); the
        /// method sample only when the batch has no sample.
        /// </summary>
        private static short GetCalibStorageSample(QuantitationDataSet dataSet, short batchId)
        {
            string filter = string.Format("BatchID={0} AND SampleID<>{1}", batchId, SampleID);
            DataRow[] rows = dataSet.Calibration.Select(filter, "SampleID");
            if (rows.Length == 0)
            {
                rows = dataSet.Batch.Select(filter, "SampleID");
            }
            return rows.Length > 0 ? (short)rows[0]["SampleID"] : SampleID;
        }

        /// <summary>Adds the semi-quant masses as compounds flagged for semi-quant; returns the ids added.</summary>
        private short[] SQAddCompoundsFromMassInfo(ArrayList massInfoArray, BatchDataSet targetDataSet, short batchId, short sampleId, int maxCalLevel)
        {
            List<short> compoundIds = new List<short>();
            foreach (MassInfo massInfo in massInfoArray)
            {
                string filter = string.Format("BatchID={0} AND SampleID={1} AND TuneStep={2} AND MZ={3}",
                    batchId, sampleId, massInfo.TuneStep, massInfo.Mass);
                QuantitationDataSet.TargetCompoundRow[] rows =
                    (QuantitationDataSet.TargetCompoundRow[])targetDataSet.TargetCompound.Select(filter);
                QuantitationDataSet.TargetCompoundRow row;
                if (rows.Length > 0)
                {
                    row = rows[0];
                }
                else
                {
                    row = targetDataSet.TargetCompound.NewTargetCompoundRow();
                    IcpInitTargetCompoundRow(row);
                    row.CompoundID = targetDataSet.FindUnusedCompoundID(batchId, sampleId);
                    row.MZ = massInfo.Mass;
                    row.TuneStep = massInfo.TuneStep;
                    row.CompoundName = massInfo.ElementName;
                    row.BatchID = batchId;
                    row.SampleID = sampleId;
                    targetDataSet.TargetCompound.AddTargetCompoundRow(row);
                    AddDefaultCalibRows(row, targetDataSet, maxCalLevel);
                    compoundIds.Add(row.CompoundID);
                }
                row.SQUsedFlag = true;
                row.SQAtomicNumber = massInfo.atomicNumber;
                row.SQElementName = massInfo.ElementName;
            }
            return compoundIds.ToArray();
        }

        private QuantitationDataSet.TargetCompoundRow FindCompoundById(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])
                this.context.MethodDataSet.TargetCompound.Select(string.Format("CompoundID={0}", compoundId));
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>The method takes the sample's isotope-ratio denominators.</summary>
        private void CopyIRDenominatorToMethodDataSet(BatchDataSet batchDataSet, short batchId, short sampleId)
        {
            DataTable methodTable = this.context.MethodDataSet.IRDenominator;
            foreach (DataRow row in methodTable.Select())
            {
                methodTable.Rows.Remove(row);
            }
            foreach (DataRow row in batchDataSet.IRDenominator.Select(
                string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId)))
            {
                methodTable.ImportRow(row);
            }
        }

        /// <summary>The window of a time-chart compound spans the standard's integrated peak.</summary>
        private static void SetTimeChartRTWindow(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.PeakRow peak)
        {
            if (peak == null || peak.IsRetentionTimeNull())
            {
                return;
            }
            compound.RetentionTime = peak.RetentionTime;
            if (!peak.IsIntegrationStartTimeNull() && !peak.IsIntegrationEndTimeNull())
            {
                compound.LeftRetentionTimeDelta = peak.RetentionTime - peak.IntegrationStartTime;
                compound.RightRetentionTimeDelta = peak.IntegrationEndTime - peak.RetentionTime;
            }
        }

        /// <summary>Level concentrations of each compound from the calibration file's "Calib" table.</summary>
        private static void ImportLevelsFromCalReader(CalInfoReader cr, QuantitationDataSet dataSet, short batchId, short sampleId, int maxLevel)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            foreach (QuantitationDataSet.TargetCompoundRow compound in dataSet.TargetCompound.Select(filter))
            {
                if (compound.IsMZNull() || compound.IsTuneStepNull())
                {
                    continue;
                }
                DataTable levels = cr.CalAccess.GetCalibTable(compound.TuneStep, (int)compound.MZ);
                if (levels == null)
                {
                    continue;
                }
                AddDefaultCalibRows(compound, dataSet, maxLevel);
                foreach (DataRow level in levels.Rows)
                {
                    if (level["Conc"] == DBNull.Value)
                    {
                        continue;
                    }
                    DataRow[] calibs = dataSet.Calibration.Select(string.Format("{0} AND CompoundID={1} AND LevelName='{2}'",
                        filter, compound.CompoundID, Convert.ToInt16(level["Level"])));
                    foreach (QuantitationDataSet.CalibrationRow calib in calibs)
                    {
                        calib.LevelConcentration = Convert.ToDouble(level["Conc"]);
                    }
                }
            }
        }

        /// <summary>Each compound is linked to the internal standard compound of its ISTD mass.</summary>
        private static void FillISTDCompoundId(QuantitationDataSet dataSet, short batchId, short sampleId)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            DataRow[] compounds = dataSet.TargetCompound.Select(filter);
            foreach (QuantitationDataSet.TargetCompoundRow compound in compounds)
            {
                if (compound.IsISTDMZNull() || (!compound.IsISTDFlagNull() && compound.ISTDFlag))
                {
                    continue;
                }
                foreach (QuantitationDataSet.TargetCompoundRow istd in compounds)
                {
                    if (!istd.IsISTDFlagNull() && istd.ISTDFlag && !istd.IsMZNull()
                        && istd.MZ.ToString() == compound.ISTDMZ
                        && (istd.IsTuneStepNull() || compound.IsTuneStepNull() || istd.TuneStep == compound.TuneStep))
                    {
                        compound.ISTDCompoundID = istd.CompoundID;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Calibration rows still without an id take 0, the batch's first calibration, as the
        /// copies of the method's rows do; the calibration numbers them further (IcpCalibTools'
        /// CalibExecutionInfo.MakeCalibRows).
        /// </summary>
        public void FillCalibId(QuantitationDataSet dataSet, short batchId)
        {
            foreach (QuantitationDataSet.CalibrationRow row in dataSet.Calibration.Select(string.Format("BatchID={0}", batchId)))
            {
                if (row.IsCalibrationIDNull())
                {
                    row.CalibrationID = 0;
                }
            }
        }

        /// <summary>
        /// A sample without calibration rows takes those of the batch's calibration storage sample.
        /// </summary>
        private static void CopyCalibRows(QuantitationDataSet dataSet, short batchId, short sampleId)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            if (dataSet.Calibration.Select(filter).Length > 0)
            {
                return;
            }
            short source = GetCalibStorageSample(dataSet, batchId);
            if (source == sampleId)
            {
                return;
            }
            foreach (DataRow row in dataSet.Calibration.Select(string.Format("BatchID={0} AND SampleID={1}", batchId, source)))
            {
                DataRow copy = dataSet.Calibration.NewRow();
                copy.ItemArray = row.ItemArray;
                copy["SampleID"] = sampleId;
                dataSet.Calibration.Rows.Add(copy);
            }
        }
    }
}
