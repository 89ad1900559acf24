/*
 * Checks a quantitation method's batch-wide settings and returns the problems as
 * MethodValidationMessage entries. It throws ApplicationCommandException when the enabled-methods
 * XML or a mode name cannot be parsed. The batch overload selects the Batch row by id and
 * validates all tasks; the session overload first normalizes the session's dataset and keeps the
 * session in a static field only for that call. Both go through ValidateMethodImpl, which stores
 * the task mode and batch flag in static fields read by TaskEnabled. It checks the interference
 * and report template files when the Option task is enabled, then appends the results of the
 * full-quant, isotope-ratio and QC validators.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IcpMethodValidator
    {
        /// <summary>
        /// Holds the session only while the session overload runs; the finally block there resets
        /// it to null.
        /// </summary>
        static MethodSetupSession sMethodSetup = null;
        /// <summary>
        /// Shared by all calls: each ValidateMethodImpl call overwrites it, and TaskEnabled reads
        /// whichever value was set last.
        /// </summary>
        static internal MethodEditTaskMode task;
        /// <summary>
        /// Set by each ValidateMethodImpl call: true from the batch overload and false from the
        /// session overload.
        /// </summary>
        static internal bool isBatchDataSet;

        /// <summary>
        /// Validate the Batch-wide Quant Method (This function does not validate any method overrides)
        /// </summary>
        /// <param name="batchDataSet">the DataSet to be validated</param>
        /// <param name="qcDataSet">The myway qc method dataset when validate qc method, otherwise null.</param>
        /// <param name="batchId">The id of the batch whose method is validated.</param>
        /// <returns>array of validation messages</returns>
        public static MethodValidationMessage[] ValidateMethod(BatchDataSet batchDataSet, QCConfigDataSet qcDataSet, short batchId)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            // Only the first row with a matching BatchID is validated; with no match the result is
            // an empty array and nothing is checked.
            QuantitationDataSet.BatchRow[] arrayBatch = (QuantitationDataSet.BatchRow[])batchDataSet.Batch.Select(string.Format("BatchID={0}", batchId));
            if (arrayBatch.Length > 0)
            {
                // Batch-wide validation always covers all tasks, including the Option file checks.
                messages.AddRange(ValidateMethodImpl(batchDataSet, arrayBatch[0], qcDataSet, MethodEditTaskMode.All, true));
            }
            return messages.ToArray();
        }

        // Define methodSetup as a global variable to unify the interface of IcpMethodValidator
        static public MethodValidationMessage[] ValidateMethod(MethodSetupSession methodSetup, MethodEditTaskMode task)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            sMethodSetup = methodSetup;
            try
            {
                // The dataset is normalized before any check reads it; if this or the validation
                // throws, the finally block still clears sMethodSetup.
                methodSetup.MethodDataSet.NormalizeMethod();
                messages.AddRange(ValidateMethodImpl(methodSetup.MethodDataSet, methodSetup.BatchWideMethodRow, methodSetup.MethodQCDataSet, task, false));
            }
            finally
            {
                sMethodSetup = null;
            }
            return messages.ToArray();
        }

        static public MethodValidationMessage[] ValidateMethodImpl(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow batchWideMethodRow, QCConfigDataSet qcDataSet, MethodEditTaskMode task, bool isBatchDataSet)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            // GetAnalysisMode below either assigns all five flags or throws, and the catch
            // rethrows, so these starting values never reach the checks.
            bool doFQ = true;
            bool doSQ = false;
            bool doID = false;
            bool doIR = false;
            bool doQC = false;
            IcpMethodValidator.task = task;
            IcpMethodValidator.isBatchDataSet = isBatchDataSet;

            try
            {
                // A missing key or a value that bool.Parse rejects ends validation with an
                // ApplicationCommandException; the message names the batch row, for example
                // BatchID=2, SampleID=0.
                GetAnalysisMode(batchWideMethodRow.EnabledAnalysisMethods, ref doFQ, ref doSQ, ref doIR, ref doID, ref doQC);
            }
            catch (Exception e)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_InvalidEnabledAnalysisMethod + "\r\n" + CaeateRowIDStr(batchWideMethodRow), e);
            }
            AnalysisMode aMode;
            try
            {
                // Enum.Parse is case-sensitive here, so a name that differs only in case, an empty
                // string or null all throw, and each is wrapped with the row ids.
                aMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode), batchWideMethodRow.AnalysisMode);
            }
            catch (Exception e)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_InvalidAnalysisMode + "\r\n" + CaeateRowIDStr(batchWideMethodRow), e);
            }

            // The file checks run only when task is All or exactly Option; see TaskEnabled.
            if (TaskEnabled(MethodEditTaskMode.Option))
            {
                try
                {
                    // The parsed value is discarded; the call only proves that the text names a
                    // BkgndSubtractionMode member.
                    Enum.Parse(typeof(BkgndSubtractionMode), batchWideMethodRow.BkgndSubtractionMode);
                }
                catch (Exception e)
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_BkgndSubtractionMode + "\r\n" + CaeateRowIDStr(batchWideMethodRow), e);
                }

                /// 检查Ifc file existance
                string interferenceCorrectionFullPath = string.Empty;
                // Empty names and the None and Custom markers mean no interference file, so
                // no existence check is made.
                if (!batchWideMethodRow.IsInterferenceCorFileNameNull() && batchWideMethodRow.InterferenceCorFileName.Length > 0
                    && batchWideMethodRow.InterferenceCorFileName != InterferenceCorrection.None.ToString()
                    && batchWideMethodRow.InterferenceCorFileName != InterferenceCorrection.Custom.ToString())
                {
                    // A rooted name is checked as given. A relative name is joined to
                    // InterferenceFilePath by plain string concatenation, not Path.Combine, so a
                    // folder ending in \Intf\ with the name a.ifc gives ...\Intf\a.ifc.
                    if (System.IO.Path.IsPathRooted(batchWideMethodRow.InterferenceCorFileName))
                    {
                        interferenceCorrectionFullPath = batchWideMethodRow.InterferenceCorFileName;
                    }
                    else
                    {
                        string Intffilepath = CommonUtilities.InterferenceFilePath;
                        if (Intffilepath != null)
                            interferenceCorrectionFullPath = Intffilepath + batchWideMethodRow.InterferenceCorFileName;
                        else
                            throw new ApplicationCommandException(ExceptionMessages.ErrMsg_IntfFileCannotObtained);
                    }
                    // The name is non-empty here, so only a missing file counts as an error.
                    if (IsFileExistanceError(interferenceCorrectionFullPath, true))
                    {
                        // Reported as an Option-task error on the InterferenceCorFileName column,
                        // using the name as stored rather than the resolved path.
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_InterferenceCorrectionNotFound, batchWideMethodRow.InterferenceCorFileName), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }
                }

                /// 检查报告模板
                if (!batchWideMethodRow.IsReportTemplateFilesNull())
                {
                    // A plain template name is looked up in the install's template folder for its
                    // analysis type; a rooted path is checked as given.
                    Dictionary<string, string> reportTemplatesDic = XmlUtil.ParseXMLMethodItem(batchWideMethodRow.ReportTemplateFiles);

                    // The string is reset after each analysis type, so each type with a missing
                    // template gets its own message; it holds at most one path, with a leading
                    // space.
                    string missingFiles = "";

                    // A template is checked only when its analysis is enabled and its XML entry
                    // exists and is non-empty; an absent or empty entry is not an error.
                    if (doFQ && reportTemplatesDic.ContainsKey(ReportTemplateXmlItems.FQReportTemplate.ToString()) && reportTemplatesDic[ReportTemplateXmlItems.FQReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[ReportTemplateXmlItems.FQReportTemplate.ToString()], ReportTemplateXmlItems.FQReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        // Template messages are attached to the InterferenceCorFileName column,
                        // the same column as the interference message.
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    // Semi-quant is validated only here, through its templates; no separate
                    // validator is called for it below.
                    if (doSQ && reportTemplatesDic.ContainsKey(ReportTemplateXmlItems.SQReportTemplate.ToString()) && reportTemplatesDic[ReportTemplateXmlItems.SQReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[ReportTemplateXmlItems.SQReportTemplate.ToString()], ReportTemplateXmlItems.SQReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    if (doIR && reportTemplatesDic.ContainsKey(ReportTemplateXmlItems.IRReportTemplate.ToString()) && reportTemplatesDic[ReportTemplateXmlItems.IRReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[ReportTemplateXmlItems.IRReportTemplate.ToString()], ReportTemplateXmlItems.IRReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    if (doID && reportTemplatesDic.ContainsKey(ReportTemplateXmlItems.IDReportTemplate.ToString()) && reportTemplatesDic[ReportTemplateXmlItems.IDReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[ReportTemplateXmlItems.IDReportTemplate.ToString()], ReportTemplateXmlItems.IDReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }
                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }
                }

                // Batch templates repeat the same pattern with BatchReportTemplateXmlItems keys,
                // but each one is resolved in the folder of the matching per-sample type; for
                // example, BatchFQReportTemplate is looked up in the FQReportTemplate folder.
                if (!batchWideMethodRow.IsBatchReportTemplateFilesNull())
                {
                    Dictionary<string, string> reportTemplatesDic = XmlUtil.ParseXMLMethodItem(batchWideMethodRow.BatchReportTemplateFiles);

                    string missingFiles = "";

                    if (doFQ && reportTemplatesDic.ContainsKey(BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString()) && reportTemplatesDic[BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString()], ReportTemplateXmlItems.FQReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    if (doSQ && reportTemplatesDic.ContainsKey(BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString()) && reportTemplatesDic[BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString()], ReportTemplateXmlItems.SQReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    if (doIR && reportTemplatesDic.ContainsKey(BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString()) && reportTemplatesDic[BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString()], ReportTemplateXmlItems.IRReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }

                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }

                    missingFiles = "";

                    if (doID && reportTemplatesDic.ContainsKey(BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString()) && reportTemplatesDic[BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString()] != "")
                    {
                        string fullPath = GetReportFullPath(reportTemplatesDic[BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString()], ReportTemplateXmlItems.IDReportTemplate);
                        if (IsFileExistanceError(fullPath, true))
                        {
                            missingFiles += " " + fullPath;
                        }
                    }
                    if (missingFiles.Length > 0)
                    {
                        messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ReportTemplateNotFound, missingFiles), ValidationMessageType.Error, MethodEditTaskMode.Option));
                    }
                }
            }

            // The analysis-specific checks run whatever the task is and add to the file messages
            // collected above. The full-quant validator receives the batch row, while the
            // isotope-ratio validator receives the task instead.
            if (doFQ)
            {
                messages.AddRange(IcpQuantMethodValidator.ValidateMethod(dataSet, batchWideMethodRow, aMode));
            }
            if (doIR)
            {
                messages.AddRange(IcpIRMethodValidator.ValidateMethod(dataSet, aMode, task));
            }
            // Enabling isotope dilution without full quant is reported as an Option-task error;
            // when both are on, no ID-specific validator is called here.
            if (doID && !doFQ)
            {
                messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ID_FullQuantNotSeleced, ValidationMessageType.Error, MethodEditTaskMode.Option));
            }
            // QC checks need both the flag and a QC dataset; a null qcDataSet skips them without a
            // message even when QC is enabled.
            if (doQC && qcDataSet != null)
            {
                messages.AddRange(IcpQCMethodValidator.ValidateMethod(qcDataSet));
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Get the report template's full path.
        /// </summary>
        /// <param name="reportFile">report is the file name or full path</param>
        /// <param name="reportItem"></param>
        /// <returns>if reportFile is full path then return it. Otherwise return the full path in install dir.</returns>
        static private string GetReportFullPath(string reportFile, ReportTemplateXmlItems reportItem)
        {
            // IsPathRooted is true for drive paths and for paths that start with a separator, so
            // such names skip the template folder. Other names are joined with Path.Combine, so
            // folder T and name fq.rpt give T\fq.rpt.
            if (System.IO.Path.IsPathRooted(reportFile))
            {
                return reportFile;
            }
            string path = CommonUtilities.ReportTemplatePath(reportItem);
            return System.IO.Path.Combine(path, reportFile);
        }

        #region Validate methed level parameters

        /// <summary>
        /// Check the file existance error of ReprotTemplate
        /// </summary>
        /// <param name="fullPath">report template full path</param>
        /// <param name="AllowEmpty">whether error is raised if fullPath is empty</param>
        /// <returns>Yes if file not found or file is empty when AllowEmpty = false</returns>
        static internal bool IsFileExistanceError(string fullPath, bool AllowEmpty)
        {
            // Non-empty and missing gives true, and non-empty and present gives false; an empty
            // path gives true only when AllowEmpty is false. A null fullPath throws on Length.
            bool result = false;
            if (fullPath.Length > 0)
            {
                if (!File.Exists(fullPath))
                    result = true;
            }
            else if (!AllowEmpty)
                result = true;
            return result;
        }

        /// <summary>
        /// All five keys must be present, or the indexer throws KeyNotFoundException. bool.Parse
        /// accepts True or False in any letter case, with surrounding whitespace, and throws
        /// FormatException for anything else.
        /// </summary>
        static internal void GetAnalysisMode(string enabledAnalysisMethods, ref bool doFQ, ref bool doSQ, ref bool doIR, ref bool doID, ref bool doQC)
        {
            Dictionary<string, string> methodsDic;
            methodsDic = XmlUtil.ParseXMLMethodItem(enabledAnalysisMethods);
            doFQ = bool.Parse(methodsDic[EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString()]);
            doSQ = bool.Parse(methodsDic[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()]);
            doIR = bool.Parse(methodsDic[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()]);
            doID = bool.Parse(methodsDic[EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString()]);
            doQC = bool.Parse(methodsDic[EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()]);
        }

        #endregion

        /// <summary>
        /// Builds an id for error text from the row's key columns; for example, a calibration row
        /// gives BatchID=1, SampleID=0, CompoundID=5, LevelID=2. A row of any other type gives an
        /// empty string.
        /// </summary>
        static internal string CaeateRowIDStr(DataRow dataRow)
        {
            StringBuilder result = new StringBuilder();

            if (dataRow is QuantitationDataSet.BatchRow)
            {
                result.Append("BatchID=" + ((QuantitationDataSet.BatchRow)dataRow).BatchID.ToString() + ", ");
                result.Append("SampleID=" + ((QuantitationDataSet.BatchRow)dataRow).SampleID.ToString());
            }

            if (dataRow is QuantitationDataSet.TargetCompoundRow)
            {
                result.Append("BatchID=" + ((QuantitationDataSet.TargetCompoundRow)dataRow).BatchID.ToString() + ", ");
                result.Append("SampleID=" + ((QuantitationDataSet.TargetCompoundRow)dataRow).SampleID.ToString() + ", ");
                result.Append("CompoundID=" + ((QuantitationDataSet.TargetCompoundRow)dataRow).CompoundID.ToString());
            }

            if (dataRow is QuantitationDataSet.CalibrationRow)
            {
                result.Append("BatchID=" + ((QuantitationDataSet.CalibrationRow)dataRow).BatchID.ToString() + ", ");
                result.Append("SampleID=" + ((QuantitationDataSet.CalibrationRow)dataRow).SampleID.ToString() + ", ");
                result.Append("CompoundID=" + ((QuantitationDataSet.CalibrationRow)dataRow).CompoundID.ToString() + ", ");
                result.Append("LevelID=" + ((QuantitationDataSet.CalibrationRow)dataRow).LevelID.ToString());
            }
            if (dataRow is QuantitationDataSet.TargetQualifierRow)
            {
                result.Append("BatchID=" + ((QuantitationDataSet.TargetQualifierRow)dataRow).BatchID.ToString() + ", ");
                result.Append("SampleID=" + ((QuantitationDataSet.TargetQualifierRow)dataRow).SampleID.ToString() + ", ");
                result.Append("CompoundID=" + ((QuantitationDataSet.TargetQualifierRow)dataRow).CompoundID.ToString() + ", ");
                result.Append("QualifierID=" + ((QuantitationDataSet.TargetQualifierRow)dataRow).QualifierID.ToString());
            }

            return result.ToString();
        }
        /// <summary>
        /// Reads the static task set by the most recent ValidateMethodImpl call, so the answer
        /// belongs to the validation that ran last.
        /// </summary>
        internal static bool TaskEnabled(MethodEditTaskMode taskId)
        {
            // This is called by the editor to validate the complete method with overrides
            // In this case, we simply want to return true for all tasks
            if (task == MethodEditTaskMode.All)
                return true;

            if (task == taskId)    // A list of task is not supported now, so use "=" instead of the "&" here 
                return true;
            return false;
        }

    }
}
