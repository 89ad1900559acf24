/*
 * Keeps one QC configuration data set in memory and edits its four linked tables: groups, sample
 * types (keyed by group and sample ID), analytes (keyed further by analyte ID) and actions. Rows
 * are found with DataTable.Select filter strings, and most editing methods call AcceptChanges on
 * the whole data set after they write. The main path is ImportFromQCConfig. A QC file is read into
 * a second data set, and the sample types of group 0 are matched to it by short name. Each is then
 * created, updated in place or rebuilt, and finally their cross-references are renumbered.
 * Expected values tied to the five named reference values are captured before the import changes
 * anything and written back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Wraps a QC configuration data set and edits its groups, sample types, analytes and actions.
    /// </summary>
#pragma warning disable 618
    public class QCDataSetWrapper
    {

        /// <summary>
        /// Reference-value names whose expected values are shared per analyte across sample types.
        /// A reference column holding one of these names gets its expected values filled from that
        /// shared set during import, and any other name is treated as custom.
        /// </summary>
        private List<string> m_namedExpectedValues;
        
        /// <summary>
        /// The data set every method reads and writes. When one exists, CopyDataSetFrom refills
        /// this same instance rather than building another, so a reference obtained from QCDataSet
        /// stays current.
        /// </summary>
        private QCConfigDataSet m_qcDataSet;

        /// <summary>
        /// Target of Save. It is null after the parameterless constructor, so SaveAs has to be used
        /// before Save in that case; SaveAs and the file constructor both set it.
        /// </summary>
        private string m_xmlPath;

        /// <summary>
        /// Together with QcExt, used by GetQCXmlFullPathfromBatchFullPath to swap the batch file
        /// suffix for the QC file suffix.
        /// </summary>
        private static string BatchExt = ".batch.xml";
        private static string QcExt = ".qc.xml";
        /// <summary>
        /// File name looked for inside the folder that GetCurrentQCConfigFile builds.
        /// </summary>
        private static string DefQCFileName = "default.qc.xml";
        /// <summary>
        /// Keys passed to GetPCS1String to read the QC folder and the config name.
        /// </summary>
        private static string QCPathKey = "_QCMDPATH$";
        private static string QCFileKey = "_QCMDFILE$";
        /// <summary>
        /// Category text compared by IsCalibCategorySample, computed once from the enum member
        /// name.
        /// </summary>
        private static string CategoryCalib = QCCategory.Calib.ToString();


        /// <summary>
        /// Constructor to initialize QCDataSet based on given XML
        /// </summary>
        /// <param name="xmlFullPath"></param>
        public QCDataSetWrapper(string xmlFullPath)
        {
            // read the QCConfigDataSet from the given XML file
            m_qcDataSet = new QCConfigDataSet();
            // ReadXml throws on a missing or unreadable file, in which case the path is never
            // stored and Init never runs.
            m_qcDataSet.ReadXml(xmlFullPath);
            m_xmlPath = xmlFullPath;
            // Init runs last in both public constructors so the named reference list exists before
            // any import compares against it.
            Init();
        }

        /// <summary>
        /// Constructor to construct QCDataSet w/ a Gropu and Sample instance not considering any XML import 
        /// </summary>
        public QCDataSetWrapper()
        {
            // Builds the smallest usable configuration: group 0 with empty name and comment,
            // holding one sample type with ID 0 whose short name and category are both Blank, with
            // no analytes or actions. Group 0 is the group ImportFromQCConfig works on.
            m_qcDataSet = new QCConfigDataSet();

            // create a new group
            QCConfigDataSet.QCGroupRow groupRow = m_qcDataSet.QCGroup.NewQCGroupRow();
            groupRow.GroupID = 0;
            groupRow.GroupName = "";
            groupRow.Comment = "";
            m_qcDataSet.QCGroup.AddQCGroupRow(groupRow);

            // create a new sample type
            QCConfigDataSet.QCSampleRow sampleRow = m_qcDataSet.QCSample.NewQCSampleRow();
            sampleRow.GroupID = 0;
            sampleRow.QCSampleID = 0;
            sampleRow.ShortName = SampleType.Blank.ToString();
            sampleRow.Category = QCCategory.Blank.ToString();
            m_qcDataSet.QCSample.AddQCSampleRow(sampleRow);

            // no associated QC XML file now 
            m_xmlPath = null;
            Init();
        }

        /// <summary>
        /// Builds the list from five RefValue members, the same set IsCommonRefValue accepts, so
        /// imports can tell named reference values from custom ones.
        /// </summary>
        private void Init()
        {
            // list the enum values to refer
            m_namedExpectedValues = new List<string>();
            m_namedExpectedValues.Add(RefValue.Blank.ToString());
            m_namedExpectedValues.Add(RefValue.Uncalibrated.ToString());
            m_namedExpectedValues.Add(RefValue.Spike1.ToString());
            m_namedExpectedValues.Add(RefValue.Spike2_Mass_ng_L.ToString());
            m_namedExpectedValues.Add(RefValue.Spike2_ppm.ToString());
        }
        
        /// <summary>
        /// Wraps an existing data set as is, with no file path and without calling Init.
        /// </summary>
        private QCDataSetWrapper(QCConfigDataSet qcDataSet)
        {
            this.m_qcDataSet = qcDataSet;
        }

        /// <summary>
        /// Exposes the live data set, not a copy, so changes made through it are seen by every
        /// method here.
        /// </summary>
        public QCConfigDataSet QCDataSet
        {
            get { return m_qcDataSet; }
        }

        /// <summary>
        /// Overwrites the file the wrapper was loaded from or last saved to.
        /// </summary>
        public void Save()
        { 
            m_qcDataSet.WriteXml(m_xmlPath);
        }

        /// <summary>
        /// Writes first and only then records the new path, so if WriteXml throws, Save keeps
        /// targeting the old file.
        /// </summary>
        public void SaveAs(string xmlFullPath)
        {
            m_qcDataSet.WriteXml(xmlFullPath);
            m_xmlPath = xmlFullPath;
        }

        /// <summary>
        /// Escapes single quotes of a value used inside a quoted filter expression
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted Select literal: a'b
            // becomes a''b, and the filter ShortName='a''b' then matches the text a'b. Null is
            // passed through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the DataRow of the specified group
        /// </summary>
        public QCConfigDataSet.QCGroupRow GetQCGroup(short groupId)
        {
            // Select returns rows in table order. Only the first match is returned, and null means
            // the group does not exist. Numeric IDs go into the filter unquoted.
            string expr = string.Format("GroupID={0}", groupId);
            QCConfigDataSet.QCGroupRow[] returnValue = (QCConfigDataSet.QCGroupRow[])m_qcDataSet.QCGroup.Select(expr);

            if (returnValue.Length > 0)
            {
                return returnValue[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the DataRow of the specified sample type
        /// </summary>
        public QCConfigDataSet.QCSampleRow GetQCSample(short groupId, short qcSampleId)
        {
            // Group and sample ID together identify a sample type; the result is null when no row
            // has that pair.
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);
            QCConfigDataSet.QCSampleRow[] returnValue = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);

            if (returnValue.Length > 0)
            {
                return returnValue[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the DataRow of the specified sample type
        /// </summary>
        public QCConfigDataSet.QCSampleRow GetQCSample(string sampleType)
        {
            // Searches by short name across all groups, not one, and returns the first match in
            // table order.
            string expr = string.Format("ShortName='{0}'", EscapeFilterValue(sampleType));
            QCConfigDataSet.QCSampleRow[] returnValue = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);

            if (returnValue.Length > 0)
            {
                return returnValue[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the DataRow of the specified analyte
        /// </summary>
        public QCConfigDataSet.AnalyteRow GetAnalyte(short groupId, short qcSampleId, short analyteId)
        {
            // Looks up one analyte of one sample type by its three-part ID; the result is null if
            // absent.
            string expr = string.Format("GroupID={0} AND QCSampleID={1} AND AnalyteID={2}", groupId, qcSampleId, analyteId);
            QCConfigDataSet.AnalyteRow[] returnValue = (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);

            if (returnValue.Length > 0)
            {
                return returnValue[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the DataRow of the specified QC action
        /// </summary>
        public QCConfigDataSet.ActionRow GetAction(short groupId, short qcSampleId, short actionId)
        {
            // Same three-part lookup on the action table, where ActionID holds a QCActionTitle
            // value as set by AddDefaultActionRows.
            string expr = string.Format("GroupID={0} AND QCSampleID={1} AND ActionID={2}", groupId, qcSampleId, actionId);
            QCConfigDataSet.ActionRow[] returnValue = (QCConfigDataSet.ActionRow[])m_qcDataSet.Action.Select(expr);

            if (returnValue.Length > 0)
            {
                return returnValue[0];
            }

            return null;
        }

        /// <summary>
        /// Returns an array of the short names of sample types consisting the 
        /// group specified by groupId
        /// </summary>
        public string[] GetSampleTypeNames(short groupId)
        {
            // Names come back in table order; a group with no sample types gives an empty array.
            string expr = string.Format("GroupID={0}", groupId);
            List<string> productName = new List<string>();
            QCConfigDataSet.QCSampleRow[] drArray = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);
            foreach (QCConfigDataSet.QCSampleRow dr in drArray)
            {
                productName.Add(dr.ShortName);
            }
            return productName.ToArray();
        }
 
        /// <summary>
        /// Changes the attribute of the QC sample
        /// </summary>
        public void SetQCSampleAttribute(short groupId, short[] qcSampleId, string name, object value)
        {
            QCConfigDataSet.QCSampleRow dr;
            // IDs with no matching sample type are skipped silently. name must be an existing
            // column name, otherwise the DataRow indexer throws ArgumentException.
            foreach (short i in qcSampleId)
            {
                dr = GetQCSample(groupId, i);
                if (dr != null)
                {
                    dr[name] = value;
                }
            }
            // Commits once after all rows, so the edited rows end in the Unchanged state and keep
            // no record of their previous values.
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Changes the attribute of the analyte
        /// </summary>
        public void SetAnalyteAttribute(short groupId, short qcSampleId, short[] analyteId, string name, object value)
        {
            QCConfigDataSet.AnalyteRow dr;
            foreach (short i in analyteId)
            {
                dr = GetAnalyte(groupId, qcSampleId, i);
                if (dr != null)
                {
                    // These are the numeric limit and expected-value columns; a null value is
                    // turned into DBNull.Value so the cell becomes empty.
                    if (name == "SpikeAmount" || name == "FilterLowerErrorLimit" || name == "FilterUpperErrorLimit" ||
                        name == "FilterLowerExpectedValue" || name == "FilterUpperExpectedValue" ||
                        name == "MainLowerError1Limit" || name == "MainUpperError1Limit" || name == "MainLowerError2Limit" ||
                        name == "MainUpperError2Limit" || name == "MainLowerExpectedValue" || name == "MainUpperExpectedValue")
                    {
                        if (value == null)
                        {
                            dr[name] = DBNull.Value;
                        }
                        else
                        {
                            dr[name] = value;
                        }
                    }
                    else
                    {
                        // Any other column takes the value exactly as given.
                        dr[name] = value;
                    }
                }
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Changes the attribute of the analyte
        /// </summary>
        public void SetAnalyteAttributeForAll(short analyteId, string name, object value)
        {
            // Matches the analyte ID in every group and sample type, so one call changes that
            // attribute everywhere the analyte appears.
            string expr = string.Format("AnalyteID={0}", analyteId);
            QCConfigDataSet.AnalyteRow[] drs = (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);
            foreach (QCConfigDataSet.AnalyteRow dr in drs)
            {
                dr[name] = value;
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Changes the attribute of the action
        /// </summary>
        public void SetActionAttribute(short groupId, short qcSampleId, short[] actionId, string name, object value)
        {
            QCConfigDataSet.ActionRow dr;
            foreach (short i in actionId)
            {
                dr = GetAction(groupId, qcSampleId, i);
                if (dr != null)
                {
                    dr[name] = value;
                }
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Adding a new analyte to all sample types of all groups in the QC DataSet. 
        /// </summary>
        public void AddQCAnalyte(short analyteId, int mz, int tuneStep, string analyteName, AddingMode addingMode)
        {
            // -1 is the marker for every sample type of every group, handled in the overload
            // below.
            AddQCAnalyte(-1, analyteId, mz, tuneStep, analyteName, addingMode);
        }

        /// <summary>
        /// Adds one analyte row per matching sample type, for each group in the table. qcSampleId
        /// -1 selects every sample type; any other value selects only sample types with that ID, in
        /// whichever groups have it. The adding mode then narrows by ISTDFlag: ISTDOnly needs true,
        /// TargetOnly needs false, and Both takes all.
        /// </summary>
        public void AddQCAnalyte(short qcSampleId, short analyteId, int mz, int tuneStep, string analyteName, AddingMode addingMode)
        {
            string expr;

            QCConfigDataSet.QCGroupRow[] groupRows = (QCConfigDataSet.QCGroupRow[])m_qcDataSet.QCGroup.Select();

            foreach (QCConfigDataSet.QCGroupRow groupRow in groupRows)
            {
                // Chooses the sample-type filter for this group: all of its sample types for -1,
                // or the single ID otherwise.
                if (qcSampleId == -1)
                {
                    expr = string.Format("GroupID={0}", groupRow.GroupID);
                }
                else
                {
                    expr = string.Format("GroupID={0} AND QCSampleID={1}", groupRow.GroupID, qcSampleId);
                }

                QCConfigDataSet.QCSampleRow[] sampleRows = (QCConfigDataSet.QCSampleRow[])
                    m_qcDataSet.QCSample.Select(expr);

                foreach (QCConfigDataSet.QCSampleRow sampleRow in sampleRows)
                {
                    // Example: with TargetOnly, a sample type whose ISTDFlag is true gets no
                    // analyte from this call.
                    if (addingMode == AddingMode.Both
                        || (addingMode == AddingMode.ISTDOnly && sampleRow.ISTDFlag == true)
                        || (addingMode == AddingMode.TargetOnly && sampleRow.ISTDFlag == false))
                    {
                        // An analyte already present for this sample type is left untouched.
                        // Repeated calls therefore add no duplicates, and they do not refresh mz,
                        // tune step or name.
                        if (GetAnalyte(groupRow.GroupID, sampleRow.QCSampleID, analyteId) == null)
                        {
                            QCConfigDataSet.AnalyteRow analyteRow = m_qcDataSet.Analyte.NewAnalyteRow();
                            analyteRow.GroupID = groupRow.GroupID;
                            analyteRow.QCSampleID = sampleRow.QCSampleID;
                            analyteRow.AnalyteID = analyteId;
                            // mz and tuneStep are narrowed to short; under the default unchecked
                            // context, values outside -32768..32767 wrap around.
                            analyteRow.MZ = (short)mz;
                            analyteRow.TuneStep = (short)tuneStep;
                            // New analytes start with QC checking and reporting switched on.
                            analyteRow.QCCheck = true;
                            analyteRow.Report = true;
                            if (analyteName != null)
                            {
                                analyteRow.Name = analyteName;
                            }
                            else
                            {
                                // A null name is stored as an empty cell.
                                analyteRow.SetNameNull();
                            }

                            m_qcDataSet.Analyte.AddAnalyteRow(analyteRow);
                        }
                    }
                }
            }
            // A single commit after all groups, which also covers rows added by earlier
            // uncommitted steps.
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Adds the seven default actions for one sample type. Each row is keyed by a QCActionTitle
        /// member's numeric value, carries that member's name as title, and has Run_reports
        /// selected and NumberAllowed 0.
        /// </summary>
        private void AddDefaultActionRows(short groupId, short qcSampleId)
        {
            QCConfigDataSet.ActionRow actionRow;

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.FilteredSampleProcess;
            actionRow.Title = QCActionTitle.FilteredSampleProcess.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.UnfilteredSampleProcess1;
            actionRow.Title = QCActionTitle.UnfilteredSampleProcess1.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.UnfilteredSampleProcess2;
            actionRow.Title = QCActionTitle.UnfilteredSampleProcess2.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.UnfilteredSampleProcess3;
            actionRow.Title = QCActionTitle.UnfilteredSampleProcess3.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.FilteredSample;
            actionRow.Title = QCActionTitle.FilteredSample.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.RSD;
            actionRow.Title = QCActionTitle.RSD.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);

            actionRow = m_qcDataSet.Action.NewActionRow();
            actionRow.GroupID = groupId;
            actionRow.QCSampleID = qcSampleId;
            actionRow.ActionID = (short)QCActionTitle.Unknown;
            actionRow.Title = QCActionTitle.Unknown.ToString();
            actionRow.SelectedAction = QCAction.Run_reports.ToString();
            actionRow.NumberAllowed = 0;
            m_qcDataSet.Action.AddActionRow(actionRow);
        }

        /// <summary>
        /// Removes the sample type of the specified group
        /// </summary>
        public void RemoveQCSample(short groupId, short qcSampleId)
        {
            // The pair must exist: with no match the array is empty and indexing it throws
            // IndexOutOfRangeException. Only the sample row is removed, so callers remove its
            // analytes and actions first, as RemoveUnmatchedSampleTypes does.
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);
            QCConfigDataSet.QCSampleRow[] returnValue = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);
            m_qcDataSet.QCSample.RemoveQCSampleRow(returnValue[0]);
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Removes the specified analyte from all sample types.
        /// </summary>
        public void RemoveQCAnalyte(short analyteId)
        {
            string expr = string.Format("AnalyteID={0}", analyteId);
            // Select returns an array snapshot, so removing rows from the table inside the loop
            // does not disturb the iteration.
            QCConfigDataSet.AnalyteRow[] drs = (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);
            foreach (QCConfigDataSet.AnalyteRow dr in drs)
            {
                m_qcDataSet.Analyte.RemoveAnalyteRow(dr);
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Removes all analytes for all sample type.
        /// </summary>
        public void RemoveAllQCAnalyte()
        {

            // Select with no filter takes every analyte row of every group and sample type.
            QCConfigDataSet.AnalyteRow[] drs =
                (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select();
            foreach (QCConfigDataSet.AnalyteRow dr in drs)
            {
                m_qcDataSet.Analyte.RemoveAnalyteRow(dr);
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Empties one sample type's analyte list while keeping the sample type itself and its
        /// actions.
        /// </summary>
        public void RemoveAllQCAnalyteForASampleType(short groupId, short qcSampleId)
        {
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);

            QCConfigDataSet.AnalyteRow[] drs =
                (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);
            foreach (QCConfigDataSet.AnalyteRow dr in drs)
            {
                m_qcDataSet.Analyte.RemoveAnalyteRow(dr);
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Removes every action row of one sample type; the import uses it before removing the
        /// sample row itself.
        /// </summary>
        public void RemoveAllQCActionForASampleType(short groupId, short qcSampleId)
        {
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);

            QCConfigDataSet.ActionRow[] drs =
                (QCConfigDataSet.ActionRow[])m_qcDataSet.Action.Select(expr);
            foreach (QCConfigDataSet.ActionRow dr in drs)
            {
                m_qcDataSet.Action.RemoveActionRow(dr);
            }
            m_qcDataSet.AcceptChanges();
        }

        /// <summary>
        /// Writes the same value to all four expected-value slots: main and filter, upper and
        /// lower. Each call touches only sample types whose matching reference column holds
        /// refValueAsStr.
        /// </summary>
        public void ApplyCommonExpectedValue(string refValueAsStr, double value, short analyteId)
        {
            ApplyCommonExpectedValue(refValueAsStr, value, analyteId, true, true);
            ApplyCommonExpectedValue(refValueAsStr, value, analyteId, true, false);
            ApplyCommonExpectedValue(refValueAsStr, value, analyteId, false, true);
            ApplyCommonExpectedValue(refValueAsStr, value, analyteId, false, false);
        }

        /// <summary>
        /// commit values of RSD check minimum CPS which are bound to Measured Value = CPS.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="analyteId"></param>
        public void ApplyCommonRSDCheckMinCPS(double value, short analyteId)
        {
            // Selects sample types where either the filter or the main measured value is CPS.
            string expr = string.Format("FilterMeasuredValue='{0}' OR  MainMeasuredValue='{1}'", 
                                    MeasValue.CPS.ToString(),
                                    MeasValue.CPS.ToString());

            QCConfigDataSet.QCSampleRow[] rowsMatchedQCSampleType =
                (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);

            foreach (QCConfigDataSet.QCSampleRow qcSampleRow in rowsMatchedQCSampleType)
            {
                // The analyte is located by sample ID and analyte ID, and only the first matching
                // row receives the value.
                expr = string.Format("QCSampleID={0} AND AnalyteID={1}", 
                                    qcSampleRow.QCSampleID,
                                    analyteId);

                QCConfigDataSet.AnalyteRow[] rowsMatchedAnalyte =
                    (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);

                if (rowsMatchedAnalyte.Length > 0)
                {
                    rowsMatchedAnalyte[0].RSDCheckMinCPS = value;
                }
            }
        }

        /// <summary>
        /// Writes one expected-value column, chosen by isMain and isUpper, for every analyte of one
        /// sample type, taking the values from the snapshot built by GetNamedExpectedValues.
        /// namedExpectedValues maps a reference name to analyte ID to value, where null means the
        /// snapshot had no value.
        /// </summary>
        private void ApplyCommonExpectedValueByList(short groupId, short qcSampleId, 
            Dictionary<string, Dictionary<short, object>> namedExpectedValues, 
            string valueName, bool isMain, bool isUpper)
        {
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);
            QCConfigDataSet.AnalyteRow[] rowsMatched =
                (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);

            object value;
            foreach (QCConfigDataSet.AnalyteRow row in rowsMatched)
            {
                // Example: with {Spike1: {5: 2.0, 7: null}}, valueName Spike1, isMain true and
                // isUpper false, analyte 5 gets MainLowerExpectedValue 2.0. Analyte 7, and any
                // analyte absent from the map, get an empty cell.
                if (namedExpectedValues.ContainsKey(valueName) &&
                    namedExpectedValues[valueName].ContainsKey(row.AnalyteID))
                {
                    value = namedExpectedValues[valueName][row.AnalyteID];
                }
                else
                {
                    value = null;
                }

                if (value == null)
                {
                    // An absent entry and a stored null are both folded into DBNull.Value, so one
                    // test below chooses between setting and clearing.
                    value = DBNull.Value;
                }

                if (isMain)
                {
                    if (isUpper)
                    {
                        // Clearing goes through the typed SetXxxNull methods rather than writing
                        // DBNull through the indexer.
                        if (value != DBNull.Value)
                        {
                            row["MainUpperExpectedValue"] = value;
                        }
                        else
                        {
                            row.SetMainUpperExpectedValueNull();
                        }
                    }
                    else
                    {
                        if (value != DBNull.Value)
                        {
                            row["MainLowerExpectedValue"] = value;
                        }
                        else
                        {
                            row.SetMainLowerExpectedValueNull();
                        }
                    }
                }
                else
                    if (isUpper)
                    {
                        if (value != DBNull.Value)
                        {
                            row["FilterUpperExpectedValue"] = value;
                        }
                        else
                        {
                            row.SetFilterUpperExpectedValueNull();
                        }
                    }
                    else
                    {
                        if (value != DBNull.Value)
                        {
                            row["FilterLowerExpectedValue"] = value;
                        }
                        else
                        {
                            row.SetFilterLowerExpectedValueNull();
                        }
                    }
            }
        }

        /// <summary>
        /// isMain and isUpper pick both the sample-table reference column to match and the
        /// analyte-table expected-value column to write: main pairs with the Main columns, and the
        /// rest with the Filter columns.
        /// </summary>
        private void ApplyCommonExpectedValue(string refValueAsStr, double value, short analyteId, bool isMain, bool isUpper)
        {
            string expr;
            if (isMain)
            {
                if (isUpper)
                {
                    // refValueAsStr is escaped because it is placed inside a quoted filter
                    // literal.
                    expr = string.Format("MainUpperReferenceValue='{0}'", EscapeFilterValue(refValueAsStr));
                }
                else
                {
                    expr = string.Format("MainLowerReferenceValue='{0}'", EscapeFilterValue(refValueAsStr));
                }
            }
            else
            {
                if (isUpper)
                {
                    expr = string.Format("FilterUpperReferenceValue='{0}'", EscapeFilterValue(refValueAsStr));
                }
                else
                {
                    expr = string.Format("FilterLowerReferenceValue='{0}'", EscapeFilterValue(refValueAsStr));
                }
            }
            QCConfigDataSet.QCSampleRow[] rowsMatchedQCSampleType =
                (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);

            foreach (QCConfigDataSet.QCSampleRow qcSampleRow in rowsMatchedQCSampleType)
            {
                expr = string.Format("QCSampleID={0} AND AnalyteID={1}", qcSampleRow.QCSampleID, analyteId);
                QCConfigDataSet.AnalyteRow[] rowsMatchedAnalyte =
                    (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);

                // Sample types without this analyte are skipped; when several analyte rows match,
                // only the first is written.
                if (rowsMatchedAnalyte.Length > 0)
                {
                    if (isMain)
                    {
                        if (isUpper)
                        {
                            rowsMatchedAnalyte[0].MainUpperExpectedValue = value;
                        }
                        else
                        {
                            rowsMatchedAnalyte[0].MainLowerExpectedValue = value;
                        }
                    }
                    else
                    {
                        if (isUpper)
                        {
                            rowsMatchedAnalyte[0].FilterUpperExpectedValue = value;
                        }
                        else
                        {
                            rowsMatchedAnalyte[0].FilterLowerExpectedValue = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the settings of group 0 with those of a QC config XML file, after letting the
        /// user decide about local sample types the file lacks. elemRows supplies the analytes
        /// given to any sample type that has to be created.
        /// </summary>
        public void ImportFromQCConfig(string qcXmlPath, QuantitationDataSet.TargetCompoundRow[] elemRows)
        {
            // The QC XML must be located in a QC config folder
            string msg = null;
            // Example: a file inside a folder named Std.qcc passes, because the folder path is
            // upper-cased before the check. Any other folder raises ApplicationCommandException
            // with a resource message.
            if (!Path.GetDirectoryName(qcXmlPath).ToUpper().EndsWith(".QCC"))
            {
                throw new ApplicationCommandException(Properties.Resources.Msg_SpecifyQCConfig);
            }

            // Read the QCConfigDataSet from a XML DataSet
            QCConfigDataSet dataSet = new QCConfigDataSet();
            // The file is read into a separate data set, so nothing in this wrapper changes before
            // the user has answered.
            dataSet.ReadXml(qcXmlPath);

            // Yields the comma-joined short names of group 0 sample types the file does not
            // contain, or an empty string when all are present.
            msg = ChkUnmatchedSampleTypes(dataSet, 0);
            if (msg.Length > 0)
            {
                // Yes removes those sample types together with their analytes and actions; No
                // abandons the import with the data set unchanged.
                if (MessageBox.Show(string.Format(Properties.Resources.Msg_DeleteTypes, msg),
                    "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RemoveUnmatchedSampleTypes(dataSet, 0);
                }
                else
                {
                    return;
                }
            }

            // Reached only when every remaining group 0 sample type has a counterpart in the file.
            ImportFromQCConfigImpl(dataSet, 0, elemRows);
        }

        /// <summary>
        /// Example: local names Blank, Std1 and Std2 checked against a file holding only Blank give
        /// "Std1,Std2". Names are matched against the file's sample types in any of its groups.
        /// </summary>
        private string ChkUnmatchedSampleTypes(QCConfigDataSet sourceQCDataSet, short groupId)
        {
            string filter;
            string msg = "";
            string[] ids = GetSampleTypeNames(groupId);
            foreach (string id in ids)
            {
                filter = string.Format("ShortName='{0}'", EscapeFilterValue(id));
                QCConfigDataSet.QCSampleRow[] sampleRows = (QCConfigDataSet.QCSampleRow[])sourceQCDataSet.QCSample.Select(filter);
                if (sampleRows.Length == 0)
                {
                    if (msg.Length == 0)
                    {
                        msg += id;
                    }
                    else
                    {
                        msg += "," + id;
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// For each local name missing from the file, removes the analytes, then the actions, then
        /// the sample row itself.
        /// </summary>
        private void RemoveUnmatchedSampleTypes(QCConfigDataSet sourceQCDataSet, short groupId)
        {
            string filter;

            string[] ids = GetSampleTypeNames(groupId);
            foreach (string id in ids)
            {
                filter = string.Format("ShortName='{0}'", EscapeFilterValue(id));
                QCConfigDataSet.QCSampleRow[] sampleRows = (QCConfigDataSet.QCSampleRow[])sourceQCDataSet.QCSample.Select(filter);
                if (sampleRows.Length == 0)
                {
                    // Remove the analyte records of the specified batch
                    QCConfigDataSet.QCSampleRow sourceSampleRow = GetQCSample(id);
                    // The sample row was looked up by name alone, so the first row with that name
                    // in any group supplies the ID used for the removals.
                    RemoveAllQCAnalyteForASampleType(groupId, sourceSampleRow.QCSampleID);
                    RemoveAllQCActionForASampleType(groupId, sourceSampleRow.QCSampleID);
                    RemoveQCSample(groupId, sourceSampleRow.QCSampleID);
                }
            }
        }

        private void ImportFromQCConfigImpl(QCConfigDataSet sourceQCDataSet, 
            short groupId, QuantitationDataSet.TargetCompoundRow[] elemRows)
        {
            // make the dictionary: key is analyte ID, and value is tuple of mz, tuneStep and analyte name
            Dictionary<short, AnalyteInfo> analyteInfo = GetAnalyteInfo(elemRows, false);
            // Two maps from CompoundID to mz, tune step and name, split into target analytes and
            // internal standards by each row's ISTDFlag.
            Dictionary<short, AnalyteInfo> istdInfo = GetAnalyteInfo(elemRows, true);

            // make the named expected value dictionary
            Dictionary<string, Dictionary<short, object>> namedExpectedValues = GetNamedExpectedValues(groupId);

            // import information from the QC config file
            string expr;
            // The expected-value snapshot built just above is taken before any sample type is
            // touched. The loop below overwrites, removes and recreates sample types and analytes,
            // which would otherwise lose the values the snapshot carries over.
            bool isColumnEventsDisabled = false;
            // Saved so the earlier setting can be restored once the import ends.
            isColumnEventsDisabled = QCDataSet.ColumnEventsDisabled;
            // Column events stay off for the bulk edits and are set back in the finally block,
            // even when an exception escapes.
            QCDataSet.ColumnEventsDisabled = true;
            
            try
            {
                // Source sample types of every group are read, and each one is placed into groupId
                // here.
                QCConfigDataSet.QCSampleRow[] sourceSampleRows = (QCConfigDataSet.QCSampleRow[])sourceQCDataSet.QCSample.Select();
                foreach (QCConfigDataSet.QCSampleRow sourceSampleRow in sourceSampleRows)
                {
                    expr = string.Format("GroupID={0} AND ShortName='{1}'", groupId, EscapeFilterValue(sourceSampleRow.ShortName));
                    QCConfigDataSet.QCSampleRow[] destinationSampleRows = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);
                    // Three cases by name. With no local match, a new sample type is built with a
                    // free ID. With a match of the same ISTDFlag, the row is updated in place.
                    // With a match of a different ISTDFlag, the local analytes, actions and sample
                    // row are removed and a new sample type is built from the file.
                    if (destinationSampleRows.Length == 0)
                    {
                        CreateNewQCSampleRowAndDependentRow(sourceSampleRow, sourceQCDataSet, groupId, analyteInfo, istdInfo, namedExpectedValues);
                    }
                    else
                        if (sourceSampleRow.ISTDFlag == destinationSampleRows[0].ISTDFlag)
                        {
                            // The local row keeps its ID and its existing analytes and takes over
                            // the file's settings.
                            ApplyToQCSampleRowAndDependentRow(sourceSampleRow, destinationSampleRows[0], sourceQCDataSet, groupId, namedExpectedValues);
                        }
                        else
                        {
                            // Remove the analyte records of the specified batch
                            RemoveAllQCAnalyteForASampleType(groupId, destinationSampleRows[0].QCSampleID);
                            // QCConfig does not necessarily have action records. So we need also remove all related action entries.
                            RemoveAllQCActionForASampleType(groupId, destinationSampleRows[0].QCSampleID);
                            // Remove the sample record of the specified batch
                            RemoveQCSample(groupId, destinationSampleRows[0].QCSampleID);

                            // Create a sample row of the specified batch.
                            CreateNewQCSampleRowAndDependentRow(sourceSampleRow, sourceQCDataSet, groupId, analyteInfo, istdInfo, namedExpectedValues);
                        }
                }

                // Runs after the loop because the file's references point at the file's IDs, which
                // can be translated only once every sample type exists locally.
                FixReferenceSampleTypeId(sourceQCDataSet, groupId);
            }
            finally
            {
                // Restores the saved value rather than forcing false.
                QCDataSet.ColumnEventsDisabled = isColumnEventsDisabled;
            }

        }

        /// <summary>
        /// Updates an existing sample type in place from the file's row while keeping its group and
        /// sample IDs. For sample types whose ISTDFlag is false, it also keeps the expected values
        /// in step with the new reference columns.
        /// </summary>
        private void ApplyToQCSampleRowAndDependentRow(
            QCConfigDataSet.QCSampleRow sourceSampleRow,
            QCConfigDataSet.QCSampleRow destinationSampleRow, 
            QCConfigDataSet sourceDataSet,
            short groupId,
            Dictionary<string, Dictionary<short, object>> namedExpectedValues)
        {
            // Holds ISTDFlag; the expected-value handling below runs only when it is false.
            bool isFilteredSample = sourceSampleRow.ISTDFlag;
            short qcSampleId = destinationSampleRow.QCSampleID;

            // keep the reference values held before the copy so a change away from a named value can be detected
            string oldFilterUpperRef = destinationSampleRow.IsFilterUpperReferenceValueNull() ? null : destinationSampleRow.FilterUpperReferenceValue;
            // The four reference values are read before the column copy overwrites them, and a
            // null cell is kept as null.
            string oldFilterLowerRef = destinationSampleRow.IsFilterLowerReferenceValueNull() ? null : destinationSampleRow.FilterLowerReferenceValue;
            string oldMainUpperRef = destinationSampleRow.IsMainUpperReferenceValueNull() ? null : destinationSampleRow.MainUpperReferenceValue;
            string oldMainLowerRef = destinationSampleRow.IsMainLowerReferenceValueNull() ? null : destinationSampleRow.MainLowerReferenceValue;

            // copy the QC sample row
            foreach (DataColumn col in sourceSampleRow.Table.Columns)
            {
                // GroupID and QCSampleID are skipped so the row keeps its key. Every other column,
                // including the reference columns and the cross-reference IDs, takes the file's
                // value.
                if (col.ColumnName != "GroupID" && col.ColumnName != "QCSampleID")
                {
                    destinationSampleRow[col.ColumnName] = sourceSampleRow[col.ColumnName];
                }
            }
            // Fills any error flag left empty after the copy.
            InitializeErrorFlag(destinationSampleRow);

            // First the named references are filled from the snapshot; then expected values are
            // cleared where a named reference was replaced by an unnamed one.
            if (!isFilteredSample)
            {
                // if needed, create the expected value rows for the current sample type.
                if (!sourceSampleRow.IsFilterUpperReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.FilterUpperReferenceValue))
                {
                    // The new reference is a named value, so every analyte of this sample type
                    // takes the snapshot value for that name, or an empty cell if the snapshot has
                    // none.
                    ApplyCommonExpectedValueByList(groupId, qcSampleId, namedExpectedValues, sourceSampleRow.FilterUpperReferenceValue, false, true);
                }

                if (!sourceSampleRow.IsFilterLowerReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.FilterLowerReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, qcSampleId, namedExpectedValues, sourceSampleRow.FilterLowerReferenceValue, false, false);
                }

                if (!sourceSampleRow.IsMainUpperReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.MainUpperReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, qcSampleId, namedExpectedValues, sourceSampleRow.MainUpperReferenceValue, true, true);
                }

                if (!sourceSampleRow.IsMainLowerReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.MainLowerReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, qcSampleId, namedExpectedValues, sourceSampleRow.MainLowerReferenceValue, true, false);
                }

                // if the new ref. type is not registered on the table, clear the expected values associated with the reference type.
                // (This process should not affect the custom expected values)
                if (!sourceSampleRow.IsFilterUpperReferenceValueNull() &&
                    !m_namedExpectedValues.Contains(sourceSampleRow.FilterUpperReferenceValue) &&
                    oldFilterUpperRef != null &&
                    m_namedExpectedValues.Contains(oldFilterUpperRef))
                {
                    // Clears only when the reference moves from a named value to a name outside
                    // the list. Example: an old FilterUpper value of Spike1 replaced by a custom
                    // name empties FilterUpperExpectedValue for all analytes of the sample type.
                    // Custom to custom, or a new null reference, leaves the values alone.
                    ClearExpectedValues(groupId, qcSampleId, false, true);
                }

                if (!sourceSampleRow.IsFilterLowerReferenceValueNull() &&
                    !m_namedExpectedValues.Contains(sourceSampleRow.FilterLowerReferenceValue) &&
                    oldFilterLowerRef != null &&
                    m_namedExpectedValues.Contains(oldFilterLowerRef))
                {
                    ClearExpectedValues(groupId, qcSampleId, false, false);
                }

                if (!sourceSampleRow.IsMainUpperReferenceValueNull() &&
                    !m_namedExpectedValues.Contains(sourceSampleRow.MainUpperReferenceValue) &&
                    oldMainUpperRef != null &&
                    m_namedExpectedValues.Contains(oldMainUpperRef))
                {
                    ClearExpectedValues(groupId, qcSampleId, true, true);
                }

                if (!sourceSampleRow.IsMainLowerReferenceValueNull() &&
                    !m_namedExpectedValues.Contains(sourceSampleRow.MainLowerReferenceValue) &&
                    oldMainLowerRef != null &&
                    m_namedExpectedValues.Contains(oldMainLowerRef))
                {
                    ClearExpectedValues(groupId, qcSampleId, true, false);
                }
            }
        }

        /// <summary>
        /// Builds a new sample type from the file's row. It takes the lowest free ID in groupId,
        /// copies the settings, adds analytes from the supplied lists, fills expected values for
        /// named references and adds the seven default actions.
        /// </summary>
        private void CreateNewQCSampleRowAndDependentRow(
            QCConfigDataSet.QCSampleRow sourceSampleRow,
            QCConfigDataSet sourceDataSet,
            short groupId,
            Dictionary<short, AnalyteInfo> analyteInfo, 
            Dictionary<short, AnalyteInfo> istdInfo,
            Dictionary<string, Dictionary<short, object>> namedExpectedValues)
        {
            Dictionary<short, AnalyteInfo> analytes;
            QCConfigDataSet.QCSampleRow destinationSampleRow;
            AddingMode addingMode;

            // find an unused QC sample index number
            short destinationSampleIndex = FindFreeQCSampleIndex(groupId);
            bool isFilteredSample = sourceSampleRow.ISTDFlag;
            // ISTD sample types get the internal-standard list and ISTDOnly mode; the rest get the
            // target list and TargetOnly mode.
            if (isFilteredSample)
            {
                addingMode = AddingMode.ISTDOnly;
                analytes = istdInfo;
            }
            else
            {
                addingMode = AddingMode.TargetOnly;
                analytes = analyteInfo;
            }

            // create a sample row of the batch.
            destinationSampleRow = m_qcDataSet.QCSample.NewQCSampleRow();
            destinationSampleRow.GroupID = groupId;
            // The new row gets its key first, and the copy loop below leaves the key columns
            // alone.
            destinationSampleRow.QCSampleID = destinationSampleIndex;

            // import the QC Sample information from the source QC XML file to QC sample row being created.
            foreach (DataColumn col in sourceSampleRow.Table.Columns)
            {
                if (col.ColumnName != "GroupID" && col.ColumnName != "QCSampleID")
                {
                    destinationSampleRow[col.ColumnName] = sourceSampleRow[col.ColumnName];
                }
            }
            InitializeErrorFlag(destinationSampleRow);
            // The row is added to the table before the analytes because AddQCAnalyte finds sample
            // types through Select. Its ISTDFlag, copied from the file, must also match the adding
            // mode for AddQCAnalyte to accept it.
            m_qcDataSet.QCSample.AddQCSampleRow(destinationSampleRow);

            // add the analyte rows to the created sample row in the batch. 
            foreach (short analyteId in analytes.Keys)
            {
                // One call per analyte. Each call walks all groups for a sample type with this ID
                // and commits the data set.
                AddQCAnalyte(destinationSampleIndex, analyteId, analytes[analyteId].mz, 
                    analytes[analyteId].tuneStep, analytes[analyteId].analyteName, addingMode);
            }
            
            // Expected values are written only for sample types whose ISTDFlag is false, and only
            // for reference columns holding a named value.
            if (!isFilteredSample)
            {
                // if needed, create the expected value rows for the current sample type.
                if (!sourceSampleRow.IsFilterUpperReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.FilterUpperReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, destinationSampleIndex,
                        namedExpectedValues, sourceSampleRow.FilterUpperReferenceValue, false, true);
                }

                if (!sourceSampleRow.IsFilterLowerReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.FilterLowerReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, destinationSampleIndex,
                        namedExpectedValues, sourceSampleRow.FilterLowerReferenceValue, false, false);
                }

                if (!sourceSampleRow.IsMainUpperReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.MainUpperReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, destinationSampleIndex,
                        namedExpectedValues, sourceSampleRow.MainUpperReferenceValue, true, true);
                }

                if (!sourceSampleRow.IsMainLowerReferenceValueNull() &&
                    m_namedExpectedValues.Contains(sourceSampleRow.MainLowerReferenceValue))
                {
                    ApplyCommonExpectedValueByList(groupId, destinationSampleIndex,
                        namedExpectedValues, sourceSampleRow.MainLowerReferenceValue, true, false);
                }
            }

            // create default action information
            AddDefaultActionRows(groupId, destinationSampleIndex);
        }

        /// <summary>
        /// Copy the dataSet from the specified batch to this instance
        /// </summary>
        public void CopyDataSetFrom(QCConfigDataSet sourceQCDataSet)
        {
            QCConfigDataSet.QCGroupRow newGroupRow;
            QCConfigDataSet.QCSampleRow newSampleRow;
            QCConfigDataSet.AnalyteRow newAnalyteRow;
            QCConfigDataSet.ActionRow newActionRow;

            QCConfigDataSet newQCDataSet;
            // Reuses the current data set when there is one, clearing its rows, so holders of the
            // QCDataSet reference see the copied content.
            if (null == this.QCDataSet)
            {
                newQCDataSet = new QCConfigDataSet();
            }
            else
            {
                newQCDataSet = this.QCDataSet;
                newQCDataSet.Clear();
            }

            //import QCGroup information 
            QCConfigDataSet.QCGroupRow[] sourceGroupRows =
                (QCConfigDataSet.QCGroupRow[])sourceQCDataSet.QCGroup.Select();

            // Each row is rebuilt column by column because a DataRow belongs to one table and
            // cannot be added to another. Every column is copied, keys included.
            foreach (QCConfigDataSet.QCGroupRow sourceGroupRow in sourceGroupRows)
            {
                newGroupRow = newQCDataSet.QCGroup.NewQCGroupRow();
                foreach (DataColumn col in sourceGroupRow.Table.Columns)
                {
                    newGroupRow[col.ColumnName] = sourceGroupRow[col.ColumnName];
                }
                newQCDataSet.QCGroup.AddQCGroupRow(newGroupRow);
            }

            //import QCSample information
            QCConfigDataSet.QCSampleRow[] sourceSampleRows =
                (QCConfigDataSet.QCSampleRow[])sourceQCDataSet.QCSample.Select();

            // Sample types are copied after the groups and before the analytes and actions.
            foreach (QCConfigDataSet.QCSampleRow sourceSampleRow in sourceSampleRows)
            {
                newSampleRow = newQCDataSet.QCSample.NewQCSampleRow();
                foreach (DataColumn col in sourceSampleRow.Table.Columns)
                {
                    newSampleRow[col.ColumnName] = sourceSampleRow[col.ColumnName];
                }

                newQCDataSet.QCSample.AddQCSampleRow(newSampleRow);
            }

            // import analyte information
            QCConfigDataSet.AnalyteRow[] sourceAnalyteRows =
                (QCConfigDataSet.AnalyteRow[])sourceQCDataSet.Analyte.Select();

            foreach (QCConfigDataSet.AnalyteRow sourceAnalyteRow in sourceAnalyteRows)
            {
                newAnalyteRow = newQCDataSet.Analyte.NewAnalyteRow();
                foreach (DataColumn col in sourceAnalyteRow.Table.Columns)
                {
                    newAnalyteRow[col.ColumnName] = sourceAnalyteRow[col.ColumnName];
                }
                newQCDataSet.Analyte.AddAnalyteRow(newAnalyteRow);
            }

            // import action information
            QCConfigDataSet.ActionRow[] sourceActionRows =
                (QCConfigDataSet.ActionRow[])sourceQCDataSet.Action.Select();

            foreach (QCConfigDataSet.ActionRow sourceActionRow in sourceActionRows)
            {
                newActionRow = newQCDataSet.Action.NewActionRow();
                foreach (DataColumn col in sourceActionRow.Table.Columns)
                {
                    newActionRow[col.ColumnName] = sourceActionRow[col.ColumnName];
                }
                newQCDataSet.Action.AddActionRow(newActionRow);
            }
            
            // commit changes
            newQCDataSet.AcceptChanges();
            // m_xmlPath is left as it was, so a later Save writes the copied content to the file
            // this wrapper was already tied to.
            m_qcDataSet = newQCDataSet;

        }

        /// <summary>
        /// True only when a sample type with this short name exists and its category is Calib. The
        /// first match in any group decides, and an unknown name gives false.
        /// </summary>
        public bool IsCalibCategorySample(string sampleType)
        {
            bool result = false;

            QCConfigDataSet.QCSampleRow sampleRow = GetQCSample(sampleType);

            if (sampleRow != null && sampleRow.Category == CategoryCalib)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Clear the expected values of the specified category and qcsample Id.
        /// </summary>
        private void ClearExpectedValues(short groupId, short qcSampleId, bool isMain, bool isUpper)
        {
            // Empties one expected-value column, chosen by isMain and isUpper, for every analyte
            // of the sample type; the other three columns keep their values.
            string expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, qcSampleId);
            QCConfigDataSet.AnalyteRow[] analyteRows =
                (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);

            foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
            {
                if (isMain)
                {
                    if (isUpper)
                    {
                        analyteRow["MainUpperExpectedValue"] = DBNull.Value;
                    }
                    else
                    {
                        analyteRow["MainLowerExpectedValue"] = DBNull.Value;
                    }
                }
                else
                {
                    if (isUpper)
                    {
                        analyteRow["FilterUpperExpectedValue"] = DBNull.Value;
                    }
                    else
                    {
                        analyteRow["FilterLowerExpectedValue"] = DBNull.Value;
                    }

                }
            }
        }

        /// <summary>
        /// Find a unoccupied QCSampleIndex. This method is used when creating a new Sampletype.
        /// </summary>
        public short FindFreeQCSampleIndex()
        {
            // Group 0 is the group the parameterless constructor creates and the import works on.
            return FindFreeQCSampleIndex((short)0);
        }

        /// <summary>
        /// Returns the lowest sample ID not used in the group, or one past the highest when there
        /// are no gaps. Example: IDs 0, 1 and 3 give 2, and IDs 0, 1 and 2 give 3. A group with no
        /// sample types gives 0.
        /// </summary>
        public short FindFreeQCSampleIndex(short groupId)
        {
            short allocatedSampleIndex = 0;
            short maxSampleID = 0;
            bool isFree = false;
            string expr = string.Format("GroupID={0}", groupId);

            QCConfigDataSet.QCSampleRow[] sampleRows = 
                (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(expr);

            do
            {
                isFree = true;

                foreach (QCConfigDataSet.QCSampleRow sampleRow in sampleRows)
                {
                    // Any row with this ID marks the candidate as taken.
                    if (allocatedSampleIndex == sampleRow.QCSampleID)
                    {
                       isFree = false;
                    }

                    // The highest ID bounds the search, since a candidate above it cannot be in
                    // use.
                    if (sampleRow.QCSampleID > maxSampleID)
                    {
                       maxSampleID = sampleRow.QCSampleID;
                    }
                }

                if (isFree == true)
                {
                   break;
                }

                // Tries the next ID; once it passes maxSampleID the loop ends and that value is
                // returned.
                allocatedSampleIndex++;
            }
            while (allocatedSampleIndex <= maxSampleID);

            return allocatedSampleIndex;
        }

        /// <summary>
        /// Fix the all analyteIDs according to the conversion table.
        /// The original analyteID will be the key and the new one is the value.
        /// </summary>
        /// <param name="conversionTable"></param>
        public void FixAnalyteId(Dictionary<short, short> conversionTable)
        {
            // temporary disable the constraint because AnalyteID is a part of PK in analyte table
            m_qcDataSet.EnforceConstraints = false;
            // Example: the table {1→2, 2→1} swaps two IDs. After the first row changes, two rows
            // briefly share an ID, which is why constraints are off during the loop. Every
            // AnalyteID present must be a key in the table, otherwise the lookup throws
            // KeyNotFoundException.
            QCConfigDataSet.AnalyteRow[] analyteRows = (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select();
            foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
            {
                analyteRow.AnalyteID = conversionTable[analyteRow.AnalyteID];
            }
            // Turning constraints back on checks the tables and throws ConstraintException if the
            // final IDs still collide.
            m_qcDataSet.EnforceConstraints = true;
        }

        /// <summary>
        /// Returns the file full path of the QC XML associated with a batch
        /// </summary>
        public static string GetQCXmlFullPathfromBatchFullPath(string batchFullPath)
        {

            // The suffix test is case-insensitive. Example: Run1.batch.xml and RUN1.BATCH.XML give
            // Run1.qc.xml and RUN1.qc.xml, and a path without the suffix gives null.
            if (batchFullPath.ToLower().EndsWith(BatchExt))
            {
                return batchFullPath.Substring(0, batchFullPath.Length - BatchExt.Length) + QcExt;
            }

            return null;
        }

        /// <summary>
        /// Resolving which QC config file system should refer in current situation.
        /// </summary>
        public static string GetCurrentQCConfigFile()
        {
            string returnVal = null;
            string dir;         // QC XML folder path
            string file;        // QC config name
           
            // The folder and the config name come from the two keys, read through IcpGenIst.
            IcpGenIst icpGenIst = new IcpGenIst();

            dir = icpGenIst.GetPCS1String(QCPathKey);
            file = icpGenIst.GetPCS1String(QCFileKey);

            // Both values must be non-empty. The result is folder, then config name, then
            // default.qc.xml, and it is returned only when that file exists; otherwise the result
            // is null.
            if (dir != string.Empty &&
                file != string.Empty)
            {
                string configPath = Path.Combine(dir, file);
                configPath = Path.Combine(configPath, DefQCFileName);
                if (File.Exists(configPath))
                {
                    returnVal = configPath;
                }
            }

            return returnVal;
        }

        public static bool IsCommonRefValue(string refValueAsStr)
        {

            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a RefValue member, so callers must pass a valid name.
            RefValue refValue = (RefValue)Enum.Parse(typeof(RefValue), refValueAsStr);
            switch (refValue)
            {
                // Exactly the five names that Init places in m_namedExpectedValues.
                case RefValue.Blank:
                case RefValue.Spike2_ppm:
                case RefValue.Spike2_Mass_ng_L:
                case RefValue.Spike1:  
                case RefValue.Uncalibrated:
                    return true;
                
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds a map from CompoundID to mz, tune step and name for either the internal standards
        /// (ISTDFlag true) or the targets (flag false or empty) among elemRows. Null or empty input
        /// gives an empty dictionary.
        /// </summary>
        private Dictionary<short, AnalyteInfo> GetAnalyteInfo(QuantitationDataSet.TargetCompoundRow[] elemRows, bool isIstd)
        {
            AnalyteInfo tempAnalyteInfo;

            Dictionary<short, AnalyteInfo> retAnalyteInfo = new Dictionary<short, AnalyteInfo>();
            if (elemRows != null && elemRows.Length > 0)
            {
                foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
                {
                    if (isIstd && (elemRow.IsISTDFlagNull() || elemRow.ISTDFlag == false))
                        continue;
                    if (!isIstd && (!elemRow.IsISTDFlagNull() && elemRow.ISTDFlag == true))
                        continue;
                    // add an analyte, having valid expected value
                    if (!elemRow.IsMZNull() && !elemRow.IsTuneStepNull() && elemRow.MZ >= 0.0)
                    {
                        // Only rows with both mz and tune step present and a non-negative mz are
                        // taken; the others stay out of the import.
                        tempAnalyteInfo = new AnalyteInfo();
                        // The int cast drops any fractional part of the mass.
                        tempAnalyteInfo.mz = (int)elemRow.MZ;
                        tempAnalyteInfo.tuneStep = elemRow.TuneStep;
                        if (!elemRow.IsCompoundNameNull())
                        {
                            tempAnalyteInfo.analyteName = elemRow.CompoundName;
                        }
                        else
                        {
                            tempAnalyteInfo.analyteName = "";
                        }
                        // A CompoundID appearing twice makes Dictionary.Add throw
                        // ArgumentException.
                        retAnalyteInfo.Add(elemRow.CompoundID, tempAnalyteInfo);
                    }
                }
            }
            return retAnalyteInfo;
        }

        /// <summary>
        /// Returns the analytes of the first sample type in the group whose ISTDFlag equals isIstd,
        /// keyed by analyte ID; the result is empty when no such sample type exists.
        /// </summary>
        private Dictionary<short, AnalyteInfo> GetAnalyteInfo(short groupId, bool isIstd)
        {
            string expr;

            Dictionary<short, AnalyteInfo> retValue = new Dictionary<short, AnalyteInfo>();

            QCConfigDataSet.AnalyteRow[] analyteRows;
            QCConfigDataSet.QCSampleRow[] sampleRows;
            AnalyteInfo tempAnalyteInfo;

            // The bool is formatted as True or False, which the Select expression reads as a
            // boolean literal.
            sampleRows = (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(
                      string.Format("GroupID={0} AND ISTDFlag={1}", groupId, isIstd));

            if (sampleRows.Length > 0)
            {
                // expression for selecting all analytes of the first matching sample type in the group.
                expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, sampleRows[0].QCSampleID);

                analyteRows = (QCConfigDataSet.AnalyteRow[])m_qcDataSet.Analyte.Select(expr);
                foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
                {
                    tempAnalyteInfo = new AnalyteInfo();

                    // copy parameter information from source to new instance.
                    tempAnalyteInfo.mz = analyteRow.MZ;
                    tempAnalyteInfo.tuneStep = analyteRow.TuneStep;
                    if (!analyteRow.IsNameNull())
                    {
                        tempAnalyteInfo.analyteName = analyteRow.Name;
                    }
                    else
                    {
                        tempAnalyteInfo.analyteName = "";
                    }
                    retValue.Add(analyteRow.AnalyteID, tempAnalyteInfo);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Builds the snapshot used during import. For each named reference value, it finds the
        /// first sample type of the group that uses it, then maps each of that sample type's
        /// analytes to its value in the matching expected-value column, or to null when the cell is
        /// empty. Names no sample type uses are left out.
        /// </summary>
        private Dictionary<string, Dictionary<short, object>> GetNamedExpectedValues(short groupId)
        {
            string expr;
            bool isMain = false;
            bool isUpprt = false;

            short qcSampleId;
            Dictionary<short, object> analyteInfo;

            Dictionary<string, Dictionary<short, object>> namedExpectedValues
                = new Dictionary<string, Dictionary<short, object>>();

            QCConfigDataSet.AnalyteRow[] analyteRows;


            QCConfigDataSet.QCSampleRow[] sampleRows =
                (QCConfigDataSet.QCSampleRow[])m_qcDataSet.QCSample.Select(
                        string.Format("GroupID={0}", groupId));

            // For each name, sample types are scanned in table order. Within one row, the columns
            // are tested in the order filter upper, filter lower, main upper, main lower, and the
            // first hit decides both the sample type and the column read.
            foreach (string refValue in m_namedExpectedValues)
            {
                // -1 marks that no sample type was found, and it fails the qcSampleId >= 0 test
                // below.
                qcSampleId = -1;
                foreach (QCConfigDataSet.QCSampleRow sampleRow in sampleRows)
                {
                    if (!sampleRow.IsFilterUpperReferenceValueNull() &&
                        sampleRow.FilterUpperReferenceValue == refValue)
                    {
                        qcSampleId = sampleRow.QCSampleID;
                        isMain = false;
                        isUpprt = true;
                        break;
                    }

                    if (!sampleRow.IsFilterLowerReferenceValueNull() &&
                        sampleRow.FilterLowerReferenceValue == refValue)
                    {
                        qcSampleId = sampleRow.QCSampleID;
                        isMain = false;
                        isUpprt = false;
                        break;
                    }

                    if (!sampleRow.IsMainUpperReferenceValueNull() &&
                        sampleRow.MainUpperReferenceValue == refValue)
                    {
                        qcSampleId = sampleRow.QCSampleID;
                        isMain = true;
                        isUpprt = true;
                        break;
                    }

                    if (!sampleRow.IsMainLowerReferenceValueNull() &&
                        sampleRow.MainLowerReferenceValue == refValue)
                    {
                        qcSampleId = sampleRow.QCSampleID;
                        isMain = true;
                        isUpprt = false;
                        break;
                    }
                }

                // Example: if sample type 2 holds Blank in MainLowerReferenceValue and no earlier
                // row uses Blank, the Blank entry maps each analyte of sample type 2 to its
                // MainLowerExpectedValue.
                if (qcSampleId >= 0)
                {
                    analyteInfo = new Dictionary<short, object>();

                    expr = string.Format("GroupID={0} AND QCSampleID={1}",
                                            groupId, qcSampleId);

                    analyteRows = (QCConfigDataSet.AnalyteRow[])
                                        m_qcDataSet.Analyte.Select(expr);

                    foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
                    {
                        if (isMain)
                        {
                            if (isUpprt)
                            {
                                if (!analyteRow.IsMainUpperExpectedValueNull())
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, analyteRow.MainUpperExpectedValue);
                                }
                                else
                                {
                                    // Null keeps the analyte in the map, and
                                    // ApplyCommonExpectedValueByList later turns it into an empty
                                    // cell.
                                    analyteInfo.Add(analyteRow.AnalyteID, null);
                                }
                            }
                            else
                            {
                                if (!analyteRow.IsMainLowerExpectedValueNull())
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, analyteRow.MainLowerExpectedValue);
                                }
                                else
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, null);
                                }
                            }
                        }
                        else
                        {
                            if (isUpprt)
                            {
                                if (!analyteRow.IsFilterUpperExpectedValueNull())
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, analyteRow.FilterUpperExpectedValue);
                                }
                                else
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, null);
                                }
                            }
                            else
                            {
                                if (!analyteRow.IsFilterLowerExpectedValueNull())
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, analyteRow.FilterLowerExpectedValue);
                                }
                                else
                                {
                                    analyteInfo.Add(analyteRow.AnalyteID, null);
                                }
                            }
                        }
                    }

                    namedExpectedValues.Add(refValue, analyteInfo);
                }
            }

            return namedExpectedValues;
        }

        /// <summary>
        /// After the column copy, imported sample types still hold the file's IDs in
        /// ReferenceSampleID and ISTDTypeID. This method rewrites them as local IDs by going
        /// through short names.
        /// </summary>
        private void FixReferenceSampleTypeId(QCConfigDataSet sourceDataSet, short groupId)
        {
            string expr;
            QCConfigDataSet.QCSampleRow destinationSampleRow;
            QCConfigDataSet.QCSampleRow sourceSampleRow;

            // Only the file's sample types of the given group are considered.
            QCConfigDataSet.QCSampleRow[] sourceSampleRows =
                (QCConfigDataSet.QCSampleRow[])sourceDataSet.QCSample.Select(string.Format("GroupID={0}", groupId));

            QCConfigDataSet.QCSampleRow[] tempSourceSampleRows;

            foreach (QCConfigDataSet.QCSampleRow sourceSample in sourceSampleRows)
            {
                if (!sourceSample.IsReferenceSampleIDNull())
                {
                    // Example: in the file, Spike (ID 4) refers to Blank (ID 1). Locally Blank has
                    // ID 0, so local Spike gets ReferenceSampleID 0. If the local data set has no
                    // Blank, the reference is emptied.
                    expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, sourceSample.ReferenceSampleID);
                    // The referenced ID must exist in the file's group; otherwise the array is
                    // empty and indexing it throws.
                    tempSourceSampleRows = (QCConfigDataSet.QCSampleRow[])sourceDataSet.QCSample.Select(expr);

                    // Local rows are found by name in any group, taking the first match.
                    destinationSampleRow = GetQCSample(sourceSample.ShortName);
                    sourceSampleRow = GetQCSample(tempSourceSampleRows[0].ShortName);
                    if (destinationSampleRow != null)
                    {
                        if (sourceSampleRow == null)
                        {
                            destinationSampleRow.SetReferenceSampleIDNull();
                        }
                        else
                        {
                            destinationSampleRow.ReferenceSampleID = sourceSampleRow.QCSampleID;
                        }
                    }
                }
                
                // Same translation, applied to the internal-standard type reference.
                if (!sourceSample.IsISTDTypeIDNull())
                {
                    expr = string.Format("GroupID={0} AND QCSampleID={1}", groupId, sourceSample.ISTDTypeID);
                    tempSourceSampleRows = (QCConfigDataSet.QCSampleRow[])sourceDataSet.QCSample.Select(expr);

                    destinationSampleRow = GetQCSample(sourceSample.ShortName);
                    sourceSampleRow = GetQCSample(tempSourceSampleRows[0].ShortName);
                    if (destinationSampleRow != null)
                    {
                        if (sourceSampleRow == null)
                        {
                            destinationSampleRow.SetISTDTypeIDNull();
                        }
                        else
                        {
                            destinationSampleRow.ISTDTypeID = sourceSampleRow.QCSampleID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills in default filter and main error flags from resource format strings and the short
        /// name, but only where a flag is empty and the check applies. Runs after every column copy
        /// during import.
        /// </summary>
        private void InitializeErrorFlag(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // ErrorFlags must be set when QC error flag cannot apply.
            _InitializeFilterErrorFlag(sampleRow);
            _InitializeMainErrorFlag(sampleRow);
        }

        /// <summary>
        /// The filter flag is left alone when it is already non-empty, when FilterCheckOn is
        /// explicitly false (an empty cell counts as on), or when neither filter reference is set.
        /// </summary>
        private void _InitializeFilterErrorFlag(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // Do not overwirte; QCSamplesource.FilterErrorFlag has a valid value
            if (sampleRow.IsFilterErrorFlagNull() == false && string.IsNullOrEmpty(sampleRow.FilterErrorFlag) == false)
            {
                return;
            }
            // Do not initialize if the filter check is off
            if (sampleRow.IsFilterCheckOnNull() == false && (bool)sampleRow.FilterCheckOn == false)
            {
                return;
            }
            // Do not initialize if there is no reference value
            if (sampleRow.IsFilterLowerReferenceValueNull() && sampleRow.IsFilterUpperReferenceValueNull())
            {
                return;
            }
            // The format string receives only the short name.
            sampleRow.FilterErrorFlag = string.Format(Properties.Resources.FilterFlagFormat, sampleRow.ShortName);
        }

        /// <summary>
        /// Main flags are filled only when at least one main reference value is set, and existing
        /// non-empty flags are kept in every case.
        /// </summary>
        private void _InitializeMainErrorFlag(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // No reference values for both upper and lower: nothing to initialize.
            if (sampleRow.IsMainLowerReferenceValueNull() && sampleRow.IsMainUpperReferenceValueNull())
            {
                return;
            }
            // With UseError2 explicitly false, only flag 1 is filled, with an empty string as the
            // second format argument. When UseError2 is true or empty, flags 1 and 2 are filled
            // with the numbers 1 and 2.
            if (!sampleRow.IsUseError2Null() && (bool)sampleRow.UseError2 == false)
            {
                if (sampleRow.IsMainError1FlagNull() || string.IsNullOrEmpty(sampleRow.MainError1Flag))
                {
                    sampleRow.MainError1Flag = string.Format(Properties.Resources.MainFlagFormat, sampleRow.ShortName, "");
                }
            }
            else
            {
                if (sampleRow.IsMainError1FlagNull() || string.IsNullOrEmpty(sampleRow.MainError1Flag))
                {
                    sampleRow.MainError1Flag = string.Format(Properties.Resources.MainFlagFormat, sampleRow.ShortName, 1);
                }

                if (sampleRow.IsMainError2FlagNull() || string.IsNullOrEmpty(sampleRow.MainError2Flag))
                {
                    sampleRow.MainError2Flag = string.Format(Properties.Resources.MainFlagFormat, sampleRow.ShortName, 2);
                }
            }
        }
    }
#pragma warning restore 618
}
