/*
 * Applies the method dataset's target compounds, calibration rows and qualifier rows to one sample
 * of the batch dataset. Each method element is matched to an existing batch compound of that
 * sample, or given a new compound row. The method-to-batch compound ID map built along the way is
 * then used to remap ISTD references, QC analyte IDs and IR rows. ApplyMethodPartially clones the
 * method into temporary SampleID -1 rows, keeps only the chosen compounds and copies them to each
 * selected sample. IcpInitSession creates two scratch contexts in temporary directories, and
 * IcpTerminateSession closes those contexts and deletes the directories, so it must run only after
 * IcpInitSession.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Collections.Generic;
using System.IO;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.CommandModel;

using TargetCompoundRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
using CalibrationRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow;
using TargetQualifierRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow;
using BatchRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Part of ICP-MS Main platform, applies, loads, and saves method to batch file
    /// </summary>
    public partial class MethodSetupSession
    {
        #region Method Set Operation
        /// <summary>
        /// Works in three passes. It clears the sample's FQUsedFlag and calibration rows, claims or
        /// creates one batch compound per method element, then fixes up every compound row of the
        /// sample. maxCalibId is overwritten by each ApplyCalibMethod call, so it ends as the
        /// highest calibration level of the last method element, or -1 if that element had none.
        /// qualRowOperation.Add throws if the caller's dictionary already holds one of the batch
        /// compound IDs used here.
        /// </summary>
        void IcpApplyMethodToOneSample(
            short batchId,
            string analysisMode,
            short tempSampleId,
            out short[] addedCompounds, 
            out short[] removedCompounds,
            out short[] fqUsedFlagChangedCompound,
            ref short maxCalibId,
            ref Dictionary<short, QualRowOperation> qualRowOperation,
            ref bool IsIRTargetCompoundRemoed)
        {
            string filter = null;
            TargetCompoundRow[] result, compoundRows;
            CalibrationRow[] caliRows;

            List<short> addedCompoundsList = new List<short>();
            List<short> removedCompoundList = new List<short>();
            // Batch CompoundIDs already claimed by a method element during this call, so a later
            // element cannot take the same row.
            List<short> removedCompoundBatchIdList = new List<short>();
            List<short> fqUsedFlagChangedCompoundList = new List<short>();
            // Maps method CompoundID to batch CompoundID. Add throws if a method CompoundID
            // repeats in the method table.
            Dictionary<short, short> elemRelationView = new Dictionary<short, short>();

            short newCompoundID;

            bool isShowQCFlagInCalibDisplay = false;
            Dictionary<String, String> batchWideMethodDictionary = new Dictionary<string, string>();

            // Convert.ToBoolean throws if the stored config value is not boolean text. While the
            // flag stays false, the second pass clears VISFlag and virtual ISTD MZ values.
            if (!batchWideMethodRow.IsCalibDisplayConfigNull())
            {
                batchWideMethodDictionary = XmlUtil.ParseXMLMethodItem(batchWideMethodRow.CalibDisplayConfig);

                if (batchWideMethodDictionary.ContainsKey(CalibDisplayConfigXmlItems.IsShowQCFlagInCalibDisplay.ToString()) &&
                    Convert.ToBoolean(batchWideMethodDictionary[CalibDisplayConfigXmlItems.IsShowQCFlagInCalibDisplay.ToString()]))
                {
                    isShowQCFlagInCalibDisplay = true;
                }

            }

            //Fix the problem that method element is not used by the target
            //compound of sample.

            filter = string.Format("BatchID={0} AND SampleID={1}",
                batchId, tempSampleId);
            // Every row found here gets FQUsedFlag false, so any flag that is set later in the
            // loop marks a row claimed in this call.
            result = (TargetCompoundRow[])(context.BatchDataSet.TargetCompound.Select(filter));

            //First assign the fqUsedFlag to false for all compound.
            foreach (TargetCompoundRow row in result)
                row.FQUsedFlag = false;

            //Remove all calibration rows which belong to this sample
            filter = string.Format("BatchID={0} AND SampleID={1}",
                batchId, tempSampleId);
            // These calibration rows are rebuilt later from the method, or filled with defaults in
            // the second pass.
            caliRows = (CalibrationRow[])(context.BatchDataSet.Calibration.Select(filter));
            foreach (CalibrationRow row in caliRows)
                context.BatchDataSet.Calibration.RemoveCalibrationRow(row);

            //Then apply the method element for batch wide.
            compoundRows = (TargetCompoundRow[])(context.MethodDataSet.TargetCompound.Select());
            foreach (TargetCompoundRow methodElemRow in compoundRows)
            {
                //Set RetentionTime whatever the flags of cmpound.
                if (!methodElemRow.IsMethodRetentionTimeNull())
                {
                    // The retention time is pushed through a command on the context rather than
                    // written to the row directly.
                    double retentionTime = methodElemRow.MethodRetentionTime;
                    AppCommandBase appCommand =
                        new CmdSetMethodTargetCompoundAttribute(context,
                        methodElemRow.CompoundID, "RetentionTime",
                        retentionTime);
                    appCommand.Do();
                }
                TargetCompoundRow batchElemRow = null;
                // Chromatogram mode matches on MZ, TuneStep and CompoundName. A null name matches
                // only batch rows whose name is null or empty. Quotes are doubled for the Select
                // expression, so a'b becomes a''b.
                if (analysisMode == AnalysisMode.Chromatogram.ToString())
                {

                    if (methodElemRow.IsCompoundNameNull())
                    {
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND ISNULL(CompoundName,'')=''";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep);
                    }
                    else
                    {
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND CompoundName='{4}'";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep, methodElemRow.CompoundName.Replace("'", "''"));
                    }


                    result = (TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                    if (result.Length != 0)
                    {
                        batchElemRow = result[0];
                    }
                    // Fallback on MZ and TuneStep only. The first such row is used unless it was
                    // already claimed or was created in this call, because new rows carry this
                    // SampleID and would otherwise match.
                    if (result.Length == 0)
                    {
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep);
                        TargetCompoundRow[] sameMassRows = (TargetCompoundRow[])(context.BatchDataSet.TargetCompound.Select(filter));

                        if (sameMassRows.Length > 0
                            && !removedCompoundBatchIdList.Contains(sameMassRows[0].CompoundID)
                            && !addedCompoundsList.Contains(sameMassRows[0].CompoundID))
                        {
                            result = new TargetCompoundRow[1];
                            result[0] = sameMassRows[0];
                            batchElemRow = result[0];
                        }
                        else
                        {
                            // An empty result forces the new-row branch below.
                            result = new TargetCompoundRow[0];
                        }
                    }
                }
                else
                {
                    // An IR method element matches only batch rows with IRUsedFlag true. Without a
                    // match, batchElemRow stays null and a new row is made.
                    if (!methodElemRow.IsIRUsedFlagNull() && methodElemRow.IRUsedFlag)
                    {
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND IRUsedFlag=True";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep);
                        result = (TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                        if (result.Length != 0)
                        {
                            batchElemRow = result[0];
                        }
                    }
                    else if (!methodElemRow.IsSQUsedFlagNull() && methodElemRow.SQUsedFlag)
                    {
                        // An SQ element matches rows with the same SQAtomicNumber or none at all,
                        // and never IR rows. ISNULL(...,-1)=-1 is how the expression tests for
                        // null.
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND (SQAtomicNumber={4} OR ISNULL(SQAtomicNumber,-1)=-1) AND (ISNULL(IRUsedFlag, -1)=-1 OR IRUsedFlag=False)";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep, methodElemRow.SQAtomicNumber);
                        result = (TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                        if (result.Length != 0)
                        {
                            batchElemRow = result[0];
                        }
                    }
                    else
                    {
                        // A plain element takes the first non-IR row at this MZ and TuneStep. If
                        // every match is an IR row, batchElemRow stays null even though result is
                        // not empty.
                        filter = "BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}";
                        filter = string.Format(filter, batchId, tempSampleId, methodElemRow.MZ, methodElemRow.TuneStep);
                        result = (TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                        foreach (TargetCompoundRow compoundRow in result)
                        {
                            if (compoundRow.IsIRUsedFlagNull() || compoundRow.IRUsedFlag == false)
                            {
                                //Found the batch elemment by mz and tune step.
                                batchElemRow = compoundRow;
                                break;
                            }
                        }

                    }
                }


                // A new batch row is created when no match was found, or when the matched row is
                // already marked FQUsedFlag. Every existing row of the sample had FQUsedFlag
                // cleared at the start, so a set flag here means an earlier method element in this
                // loop already claimed the row. This way two method elements never share one batch
                // compound.
                // A hidden element copies its FQUsedFlag false onto the row it claims, so a row
                // claimed in this loop (removedCompoundBatchIdList) is not claimed again either.
                if (result.Length == 0 || batchElemRow == null || batchElemRow.FQUsedFlag || removedCompoundBatchIdList.Contains(batchElemRow.CompoundID))
                {
                    //If target compound is not exist in current sample.
                    newCompoundID = context.BatchDataSet.FindUnusedCompoundID(batchId, tempSampleId);
                    addedCompoundsList.Add(newCompoundID);

                    TargetCompoundRow row = context.BatchDataSet.TargetCompound.NewTargetCompoundRow();
                    // Only the columns named in elemMethodItems are copied; the key columns are
                    // set just below.
                    foreach (string dataitem in elemMethodItems)
                    {
                        row[dataitem] = methodElemRow[dataitem];
                    }

                    row.BatchID = batchId;
                    row.SampleID = tempSampleId;
                    row.CompoundID = newCompoundID;

                    // This is applied to the new row, whose ISTD flag was copied from the method
                    // element above.
                    SetTimeReferenceFlag(row, analysisMode);


                    //Set expected conc for old compound
                    row.SetExpectedConcentrationNull();

                    // The mapping is recorded before the row is added, so the second pass can
                    // remap ISTD references to the new ID.
                    elemRelationView.Add(methodElemRow.CompoundID, newCompoundID);

                    context.BatchDataSet.TargetCompound.AddTargetCompoundRow(row);
                    // Copies this element's method calibration rows onto the new compound.
                    maxCalibId = ApplyCalibMethod(methodElemRow, row);

                    // Apply Qualifier Method
                    if (analysisMode == AnalysisMode.Chromatogram.ToString())
                    {
                        // Qualifiers are only applied in chromatogram mode, so qualRowOperation
                        // stays untouched in other modes.
                        qualRowOperation.Add(row.CompoundID, ApplyQualifierMethod(methodElemRow, row));
                    }

                }
                else
                {
                    //Apply the target method element.
                    //Apply all element because of isotopic datafiles.
                    removedCompoundBatchIdList.Add(batchElemRow.CompoundID);

                    // To reach this branch the row's FQUsedFlag must be false, because it was
                    // cleared earlier. So this fires when the method element's FQUsedFlag is true.
                    if (batchElemRow.FQUsedFlag != methodElemRow.FQUsedFlag)
                    {
                        // The list stores batchElemRow.CompoundID.
                        fqUsedFlagChangedCompoundList.Add(batchElemRow.CompoundID);
                    }

                    elemRelationView.Add(methodElemRow.CompoundID,
                        batchElemRow.CompoundID);
                    // Overwrites the matched row's method columns in place; its CompoundID is
                    // kept.
                    foreach (string dataitem in elemMethodItems)
                    {
                        batchElemRow[dataitem] = methodElemRow[dataitem];
                    }

                    SetTimeReferenceFlag(batchElemRow, analysisMode);

                    maxCalibId = ApplyCalibMethod(methodElemRow,
                        batchElemRow);

                    // Apply Qualifier Method
                    if (analysisMode == AnalysisMode.Chromatogram.ToString())
                    {
                        qualRowOperation.Add(batchElemRow.CompoundID, ApplyQualifierMethod(methodElemRow, batchElemRow));
                    }

                }
            }

            // The second pass covers every compound row of the sample, including rows that no
            // method element matched.
            filter = string.Format("BatchID={0} AND SampleID={1}",
                batchId, tempSampleId);
            compoundRows = (TargetCompoundRow[])(context.BatchDataSet.TargetCompound.Select(filter));
            foreach (TargetCompoundRow batchElemRow in compoundRows)
            {
                // ISTDCompoundID is looked up as a method CompoundID. With method 3 mapped to
                // batch 7, a reference of 3 becomes 7. A reference with no map entry is cleared,
                // and ISTDMZ is set to an empty string.
                if (!batchElemRow.IsISTDCompoundIDNull() && batchElemRow.ISTDCompoundID >= 0)
                {
                    //fix the id range in case the reference ID out of member
                    if (elemRelationView.ContainsKey(batchElemRow.ISTDCompoundID))
                        batchElemRow.ISTDCompoundID = elemRelationView[batchElemRow.ISTDCompoundID];
                    else
                    {
                        batchElemRow.SetISTDCompoundIDNull();
                        batchElemRow.ISTDMZ = "";
                    }
                }

                //Solved Add Blank target element with fqused = true and 
                //qualifier=true shows qualifier row in grid
                if (!batchElemRow.IsQualifierFlagNull() && batchElemRow.QualifierFlag)
                {
                    // A qualifier row is never left FQ-used.
                    batchElemRow.FQUsedFlag = false;
                }

                // VIS flags and the virtual ISTD MZ marker are kept only when the batch-wide
                // config shows QC flags in the calibration display.
                if (!batchElemRow.IsVISFlagNull() && batchElemRow.VISFlag && !isShowQCFlagInCalibDisplay)
                {
                    batchElemRow.VISFlag = false;
                }

                if (!batchElemRow.IsISTDMZNull() && batchElemRow.ISTDMZ == VirtualISTD.ISTD.ToString() && !isShowQCFlagInCalibDisplay)
                {
                    batchElemRow.SetISTDMZNull();
                }

                if (!batchElemRow.IsISTDFlagNull() && batchElemRow.ISTDFlag)
                {
                    // Every ISTD compound gets the IS curve fit, whatever the method stored.
                    batchElemRow.CurveFit = IcpCurveFitType.IS.ToString();
                }

                filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                    batchId, tempSampleId, batchElemRow.CompoundID);
                caliRows = (CalibrationRow[])(context.BatchDataSet.Calibration.Select(filter));
                // Any compound still without calibration rows gets defaults, with maxCalibId + 1
                // as the argument. That argument is 0 when the last method element had no levels.
                if (caliRows.Length == 0)
                    AddDefaultCalibRows(batchElemRow, context.BatchDataSet, maxCalibId + 1);
            }


            // QC handlers are detached while the QC analyte IDs are remapped with the same
            // method-to-batch map, then attached again.
            ConnectQCEventHandlers(false);
            m_qcDataSetTool.FixAnalyteId(elemRelationView);
            ConnectQCEventHandlers(true);

            //Process the SQ data
            SemiQMethodSetupSession.GetInstance(context).ApplySQISTDFlag(context.BatchDataSet, batchId, -1);

            addedCompounds = addedCompoundsList.ToArray();
            removedCompounds = removedCompoundList.ToArray();

            fqUsedFlagChangedCompound = fqUsedFlagChangedCompoundList.ToArray();

            // The IR steps run last, once elemRelationView is complete; the removal call sets
            // IsIRTargetCompoundRemoed.
            IcpApplyIRDenominatorTableToOneSample(batchId, analysisMode, tempSampleId, elemRelationView);

            RemoveTargetCompoudRowsForIR(batchId, analysisMode, tempSampleId, elemRelationView,ref IsIRTargetCompoundRemoed);
        }

        /// <summary>
        /// Outside chromatogram mode, and for a null row, TimeReferenceFlag is left as it is.
        /// Otherwise it mirrors ISTDFlag, with a null ISTDFlag giving false.
        /// </summary>
        void SetTimeReferenceFlag(TargetCompoundRow targetRow, string analysisMode)
        {
            if (targetRow == null || analysisMode != AnalysisMode.Chromatogram.ToString())
                return;

            if (!targetRow.IsISTDFlagNull() && targetRow.ISTDFlag)
                targetRow.TimeReferenceFlag = true;
            else
                targetRow.TimeReferenceFlag = false;
        }

        /// <summary>
        /// Adds enabled empty calibration rows with levels 0 through maxCalibId for each compound;
        /// maxCalibId 2 gives levels 0, 1 and 2, and -1 gives none. SampleID comes from the session
        /// property, not from a parameter.
        /// </summary>
        void AddEmptyCalRow(short[] compoundList, short batchId, short maxCalibId)
        {
            foreach (short compId in compoundList)
            {
                for (short calId = 0; calId <= maxCalibId; calId++)
                {
                    CalibrationRow calRow = context.BatchDataSet.Calibration.NewCalibrationRow();
                    calRow.BatchID = batchId;
                    calRow.SampleID = SampleID;
                    calRow.CompoundID = compId;
                    calRow.LevelID = calId;
                    calRow.LevelEnable = true;

                    context.BatchDataSet.Calibration.AddCalibrationRow(calRow);
                }
            }
        }

        /// <summary>
        /// Clones the method element's calibration rows onto the batch compound. Only the
        /// calMethodItems columns are copied, and keys come from the batch row with CalibrationID
        /// 0. Returns the highest LevelID copied: levels 0, 1 and 3 return 3, and no rows return
        /// -1.
        /// </summary>
        short ApplyCalibMethod(
            TargetCompoundRow methodElemRow, TargetCompoundRow batchElemRow)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                methodElemRow.BatchID, methodElemRow.SampleID, methodElemRow.CompoundID);
            CalibrationRow[] marray =
                    (CalibrationRow[])(context.MethodDataSet.
                    Calibration.Select(filter));
            short maxCalibId = -1;

            foreach (CalibrationRow mrow in marray)
            {
                CalibrationRow row = context.BatchDataSet.Calibration.NewCalibrationRow();
                foreach (string dataitem in calMethodItems)
                {
                    row[dataitem] = mrow[dataitem];
                }
                row.BatchID = batchElemRow.BatchID;
                row.SampleID = batchElemRow.SampleID;
                row.CompoundID = batchElemRow.CompoundID;
                row.LevelID = mrow.LevelID;
                row.CalibrationID = 0;
                if (mrow.LevelID > maxCalibId)
                    maxCalibId = mrow.LevelID;

                context.BatchDataSet.Calibration.AddCalibrationRow(row);
            }
            return maxCalibId;
        }

        /// <summary>
        /// Only the first qualifier row on each side is considered. A method with no qualifier, or
        /// a null MZ, deletes the batch's first qualifier (Deleted) or reports None. Otherwise the
        /// batch qualifier is replaced by a copy of the method one and reported as Added, NoChange
        /// or Changed, depending on whether a batch row existed and whether its MZ matched.
        /// </summary>
        QualRowOperation ApplyQualifierMethod(
            TargetCompoundRow methodElemRow,
            TargetCompoundRow batchElemRow)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                methodElemRow.BatchID, methodElemRow.SampleID, methodElemRow.CompoundID);
            TargetQualifierRow[] marray =
                    (TargetQualifierRow[])(context.MethodDataSet.
                    TargetQualifier.Select(filter));

            QualRowOperation result = QualRowOperation.None;

            filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                batchElemRow.BatchID, batchElemRow.SampleID, batchElemRow.CompoundID);
            TargetQualifierRow[] barray =
                (TargetQualifierRow[])(context.BatchDataSet.
                TargetQualifier.Select(filter));

            if ((marray.Length == 0) || marray[0].IsMZNull())
            {
                if (barray.Length == 0)
                {
                    result = QualRowOperation.None;
                }
                else
                {
                    context.BatchDataSet.TargetQualifier.
                        RemoveTargetQualifierRow(barray[0]);
                    result = QualRowOperation.Deleted;
                }
            }
            else
            {
                if (barray.Length == 0)
                {
                    result = QualRowOperation.Added;
                }
                else
                {
                    // Only MZ is compared; other column differences still report NoChange.
                    if (barray[0].MZ == marray[0].MZ)
                    {
                        result = QualRowOperation.NoChange;
                    }
                    else
                    {
                        result = QualRowOperation.Changed;
                    }
                    context.BatchDataSet.TargetQualifier.
                        RemoveTargetQualifierRow(barray[0]);
                }

                TargetQualifierRow row = context.BatchDataSet.TargetQualifier.NewTargetQualifierRow();
                foreach (string dataitem in qualMethodItems)
                {
                    row[dataitem] = marray[0][dataitem];
                }
                row.BatchID = batchElemRow.BatchID;
                row.SampleID = batchElemRow.SampleID;
                row.CompoundID = batchElemRow.CompoundID;
                // The replacement row is always stored with QualifierID 0.
                row.QualifierID = 0;

                // The range is recomputed only when mode, Uncertainty and MethodRelativeResponse
                // are all present; otherwise the copied range values stay.
                if (!methodElemRow.IsUncertaintyRelativeOrAbsoluteNull() && 
                    !row.IsUncertaintyNull() && !row.IsMethodRelativeResponseNull())
                {
                    // Absolute mode adds and subtracts the uncertainty, so response 50 with
                    // uncertainty 10 gives 40 to 60. The other branch divides Uncertainty by 100
                    // and scales the response.
                    if (methodElemRow.UncertaintyRelativeOrAbsolute == UncertaintyMode.Absolute.ToString())
                    {
                        row.QualifierRangeMaximum = row.MethodRelativeResponse + row.Uncertainty;
                        row.QualifierRangeMinimum = row.MethodRelativeResponse - row.Uncertainty;
                    }
                    else
                    {
                        row.QualifierRangeMaximum = row.MethodRelativeResponse * (1 + row.Uncertainty / 100);
                        row.QualifierRangeMinimum = row.MethodRelativeResponse * (1 - row.Uncertainty / 100);
                    }                  
                }

                context.BatchDataSet.TargetQualifier.
                    AddTargetQualifierRow(row);
            }
            return result;
        }

        /// <summary>
        /// Apply MethodToSample of selected sample row and TargetCompoundRow of
        /// the selected targetCompoundRow.
        /// </summary>
        /// <param name="selectedSampleRows">The row of selected sample.</param>
        /// <param name="methodSelectedCompoundRows">The compound IDs of the selected targetcompound.</param>
        public void ApplyMethodPartially(QuantitationDataSet.BatchRow[] selectedSampleRows, short[] methodSelectedCompoundRows)
        {
            // The first selected row's BatchID is used for every step, including cloning and
            // copying.
            string filter = null;
            List<QuantitationDataSet.TargetCompoundRow> result = new List<QuantitationDataSet.TargetCompoundRow>();
            BatchDataSet dataset = context.BatchDataSet;

            short batchWideId = 0;


            if (selectedSampleRows.Length == 0)
            {
                return;
            }

            //Temporary move global target and calibration row to this sample 
            //for copy procedure.
            CreateTemporaryRows(selectedSampleRows[0]);

            //Clear Environment Data Cache
            m_calibCache = null;
            m_elemCache = null;
            m_qualCache = null;

            // The batch-wide calibration storage sample is the only target that also receives QC
            // data.
            batchWideId = GetCalibStorageSample(context.BatchDataSet, selectedSampleRows[0].BatchID);

            try
            {
                //Clone the Method to the Target Compound and Calibration table
                dataset.ApplyMethodToSample(selectedSampleRows[0].BatchID, -1);


                //Remove the Target Compound row which isn't selected
                filter = string.Format("BatchID={0} AND SampleID={1}",
                    selectedSampleRows[0].BatchID, -1);
                TargetCompoundRow[] rows = (TargetCompoundRow[])context.BatchDataSet.
                        TargetCompound.Select(filter);
                // Builds the list of temporary compound rows whose CompoundID is not in
                // methodSelectedCompoundRows. Removal is deferred so the array is not changed
                // while it is being scanned.
                foreach (TargetCompoundRow row in rows)
                {
                    result.Add(row);
                    foreach (int methodIndex in methodSelectedCompoundRows)
                    {
                        if (row.CompoundID == methodIndex)
                        {
                            result.Remove(row);
                            break;
                        }
                    }
                }
                foreach (TargetCompoundRow row in result)
                {
                    context.BatchDataSet.TargetCompound.RemoveTargetCompoundRow(row);
                }

                //Copy Data To Every Sample
                QuantitationDataSet.BatchRow batchRow = dataset.
                    GetSampleRow(selectedSampleRows[0].BatchID, -1);


                // Every selected sample receives the child rows of the SampleID -1 row; the
                // boolean arguments differ only for the storage sample.
                foreach (BatchRow sampleRow in selectedSampleRows)
                {
                    if (sampleRow.SampleID == batchWideId)
                    {
                        // include copy QC Data Set
                        CopyChildRows(dataset, dataset, batchRow, sampleRow, true, true, false, MethodQCDataSetWrapper);
                    }
                    else
                    {
                        CopyChildRows(dataset, dataset, batchRow, sampleRow, true, false, false, MethodQCDataSetWrapper);
                    }
                }

            }
            finally
            {
                RemoveTemporaryRows(selectedSampleRows[0]);
            }
        }

        #endregion

        /// <summary>
        /// update all calibraion table's LevelNameForDisplay with LevelName
        /// </summary>
        /// <param name="dataSet">The calibration table to be updated</param>
        public void FillCalibLevelNameForDisplay(QuantitationDataSet dataSet)
        {
            // Walks CalibrationID 0, 1, 2 and so on, and stops at the first ID with no rows. With
            // IDs 0, 1 and 3, ID 3 is never reached.
            short i = 0;
            string filter = null;
            QuantitationDataSet.CalibrationRow[] rowArray;

            while (true)
            {
                filter = string.Format("CalibrationID={0}", i);

                // Sorting by CompoundID makes each compound's rows contiguous, so the loop below
                // can split them into groups.
                rowArray = (QuantitationDataSet.CalibrationRow[])dataSet.Calibration.Select(filter, "CompoundID ASC");
                if (rowArray.Length == 0)
                    return;

                int groupStart = 0;
                for (int rowIndex = 0; rowIndex < rowArray.Length; rowIndex++)
                {
                    // the rows of one compound end where the next row belongs to another compound
                    if (rowIndex != rowArray.Length - 1 && rowArray[rowIndex + 1].CompoundID == rowArray[rowIndex].CompoundID)
                        continue;

                    // A group is rewritten only if at least one of its rows lacks a display name.
                    // Groups where every row has one are left as they are, even if a name differs
                    // from LevelName.
                    bool isDisplayNameMissing = false;
                    for (int m = groupStart; m <= rowIndex; m++)
                    {
                        if (rowArray[m].IsLevelNameForDisplayNull())
                        {
                            isDisplayNameMissing = true;
                            break;
                        }
                    }

                    if (isDisplayNameMissing)
                    {
                        // Each row in the group gets its LevelName as display name, or a null
                        // display name when LevelName is null. A group with rows "A" and null
                        // becomes LevelName and LevelName.
                        for (int m = groupStart; m <= rowIndex; m++)
                        {
                            if (rowArray[m].IsLevelNameNull())
                            {
                                if (!rowArray[m].IsLevelNameForDisplayNull())
                                    rowArray[m].SetLevelNameForDisplayNull();
                            }
                            else if (rowArray[m].IsLevelNameForDisplayNull() || rowArray[m].LevelNameForDisplay != rowArray[m].LevelName)
                            {
                                rowArray[m].LevelNameForDisplay = rowArray[m].LevelName;
                            }
                        }
                    }

                    groupStart = rowIndex + 1;
                }
                i++;
            }
        }

        #region IDisposable Members

        #region Protect Functions
        private void IcpInitSession(
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context, QCConfigDataSet qcDataSet,
            bool specfyQCDataSet)
        {
            //Instance the method storage context
            methodStorageContext = new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext();

            // GetTempFileName creates a uniquely named empty file. Deleting it and creating a
            // directory at that path gives a unique scratch directory, with a QuantResults
            // subdirectory inside.
            string tempFileName = Path.GetTempFileName();
            File.Delete(tempFileName);
            Directory.CreateDirectory(tempFileName);
            Directory.CreateDirectory(tempFileName + @"\QuantResults");
            methodStorageBatchId = methodStorageContext.BatchDataSet.
                NewBatchTable(tempFileName, "temp.xml", false);

            // The SampleID -1 row is batchWideMethodRow, whose CalibDisplayConfig
            // IcpApplyMethodToOneSample reads.
            batchWideMethodRow = (QuantitationDataSet.BatchRow)
                methodStorageContext.BatchDataSet.
                Batch.NewRow();
            batchWideMethodRow.BatchID = methodStorageBatchId;
            batchWideMethodRow.SampleID = -1;
            batchWideMethodRow.DataFileName = "";
            methodStorageContext.BatchDataSet.
                    Batch.AddBatchRow(batchWideMethodRow);



            //Instance the method storage integration standard context
            integStdContext = new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext();

            // Same scratch-directory pattern for the integration standard context; its batch row
            // gets no DataFileName.
            tempFileName = Path.GetTempFileName();
            File.Delete(tempFileName);
            Directory.CreateDirectory(tempFileName);
            Directory.CreateDirectory(tempFileName + @"\QuantResults");
            integStdBatchId = integStdContext.BatchDataSet.
                NewBatchTable(tempFileName, "temp.xml", false);

            QuantitationDataSet.BatchRow row = (QuantitationDataSet.BatchRow)
                integStdContext.BatchDataSet.
                Batch.NewRow();
            row.BatchID = integStdBatchId;
            row.SampleID = -1;
            integStdContext.BatchDataSet.
                    Batch.AddBatchRow(row);

            m_CurrentMethodPath = null;


            m_qcDataSetTool = new QCDataSetWrapper();
            // Without an explicit QC dataset, the active batch's QC data is copied only if it
            // exists, and handlers are connected only in that case.
            if (!specfyQCDataSet)
            {
                if (Analysis.BatchAnalysisContext.GetActiveBatch().BatchQCDataSetWrapper != null)
                {
                    m_qcDataSetTool.CopyDataSetFrom(Analysis.BatchAnalysisContext.
                        GetActiveBatch().BatchQCDataSetWrapper.QCDataSet);
                    ConnectQCEventHandlers(true);
                }
            }
            else
            {
                m_qcDataSetTool.CopyDataSetFrom(qcDataSet);
                ConnectQCEventHandlers(true);
            }
        }

        /// <summary>
        /// Each context's DataPath is read first, then its batch table is closed and that directory
        /// deleted recursively. Running this before IcpInitSession fails on the null contexts.
        /// </summary>
        private void IcpTerminateSession()
        {
            string tempFile = methodStorageContext.BatchFiles[methodStorageBatchId].
                DataPath;
            methodStorageContext.BatchDataSet.
                CloseBatchTable(methodStorageBatchId);
            Directory.Delete(tempFile, true);
            methodStorageContext = null;

            tempFile = integStdContext.BatchFiles[integStdBatchId].DataPath;
            integStdContext.BatchDataSet.CloseBatchTable(integStdBatchId);
            Directory.Delete(tempFile, true);
            integStdContext = null;

            // Sample data is closed only when access exists and is open; the chromatograms are
            // disposed when present.
            if (m_dataAccess != null && m_dataAccess.IsOpen)
            {
                m_dataAccess.CloseSampleData();
            }

            if (m_MethodChrom != null)
            {
                m_MethodChrom.Dispose();
            }
            if (m_IntegStdChrom != null)
            {
                m_IntegStdChrom.Dispose();
            }
        }
        #endregion

        #endregion

    }
}
