/*
 * Part of MethodSetupSession that moves batch attributes between session fields and
 * BatchAttributes objects, builds the method from a sample's rows, tidies the method's compound
 * and calibration tables, and snapshots then reapplies peak reject and calibration level flags.
 * Most method-table edits go through command objects run with Do(), rather than by writing rows
 * directly. SaveRejectFlags and RestoreRejectFlags share m_peakRejectFlagStorage and
 * m_calRejectFlagStorage. SaveRejectFlags must run first, and RestoreRejectFlags clears both
 * afterwards. Both act only when the batch's AnalysisMode is Chromatogram. AddDummyQualifier
 * brackets its work with CreateTemporaryRows and RemoveTemporaryRows on the first batch row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        /// <summary>
        /// PushBatchAttribututes
        /// </summary>
        /// <param name="attributes">BatchAttributes type</param>
        void PushBatchAttribututes(BatchAttributes attributes)
        {
            // Copies each attribute into its matching session field. PopBatchAttribututes and
            // CopyBatchAttribututes handle the same twenty fields, so a field added here must be
            // added to both of them as well, or it will not round-trip.
            m_batchState = attributes.BatchState;
            m_referenceWindow = attributes.ReferenceWindow;
            m_referenceWindowPercentOrMinutes = attributes.ReferenceWindowPercentOrMinutes;
            m_nonReferenceWindow = attributes.NonReferenceWindow;
            m_nonReferenceWindowPercentOrMinutes = attributes.NonReferenceWindowPercentOrMinutes;
            m_correlationWindow = attributes.CorrelationWindow;
            m_applyMultiplierTarget = attributes.ApplyMultiplierTarget;
            m_applyMultiplierSurrogate = attributes.ApplyMultiplierSurrogate;
            m_applyMultiplierISTD = attributes.ApplyMultiplierISTD;
            m_ignorePeaksNotFound = attributes.IgnorePeaksNotFound;
            m_libraryPathFileName = attributes.LibraryPathFileName;
            m_bracketingType = attributes.BracketingType;
            m_batchDataPathFileName = attributes.BatchDataPathFileName;
            m_dAMethodPathFileNameOrigin = attributes.DAMethodPathFileNameOrigin;
            m_analystName = attributes.AnalystName;
            m_reportGeneratorName = attributes.ReportGeneratorName;
            m_analysisTimeStamp = attributes.AnalysisTimeStamp;
            m_dAMethodLastAppliedTimeStamp = attributes.DAMethodLastAppliedTimeStamp;
            m_calibrationLastUpdatedTimeStamp = attributes.CalibrationLastUpdatedTimeStamp;
            m_reportGenerationStartedTimeStamp = attributes.ReportGenerationStartedTimeStamp;
        }

        /// <summary>
        /// PopBatchAttribututes
        /// </summary>
        /// <param name="attributes">BatchAttributes type</param>
        void PopBatchAttribututes(BatchAttributes attributes)
        {
            // Writes the session fields back onto the caller's object, field for field in the same
            // order as PushBatchAttribututes. Any value changed in a field since the push is what
            // the caller receives.
            attributes.BatchState = m_batchState;
            attributes.ReferenceWindow = m_referenceWindow;
            attributes.ReferenceWindowPercentOrMinutes =  m_referenceWindowPercentOrMinutes;
            attributes.NonReferenceWindow = m_nonReferenceWindow;
            attributes.NonReferenceWindowPercentOrMinutes = m_nonReferenceWindowPercentOrMinutes;
            attributes.CorrelationWindow = m_correlationWindow;
            attributes.ApplyMultiplierTarget = m_applyMultiplierTarget;
            attributes.ApplyMultiplierSurrogate = m_applyMultiplierSurrogate;
            attributes.ApplyMultiplierISTD = m_applyMultiplierISTD;
            attributes.IgnorePeaksNotFound = m_ignorePeaksNotFound;
            attributes.LibraryPathFileName = m_libraryPathFileName;
            attributes.BracketingType = m_bracketingType;
            attributes.BatchDataPathFileName = m_batchDataPathFileName;
            attributes.DAMethodPathFileNameOrigin = m_dAMethodPathFileNameOrigin;
            attributes.AnalystName = m_analystName;
            attributes.ReportGeneratorName = m_reportGeneratorName;
            attributes.AnalysisTimeStamp = m_analysisTimeStamp;
            attributes.DAMethodLastAppliedTimeStamp = m_dAMethodLastAppliedTimeStamp;
            attributes.CalibrationLastUpdatedTimeStamp = m_calibrationLastUpdatedTimeStamp;
            attributes.ReportGenerationStartedTimeStamp = m_reportGenerationStartedTimeStamp;
        }

        /// <summary>
        /// CopyBatchAttribututes
        /// </summary>
        /// <param name="srcAttributes">Src BatchAttributes type</param>
        /// <param name="dstAttributes">Dst BatchAttributes type</param>
        void CopyBatchAttribututes(BatchAttributes srcAttributes, BatchAttributes dstAttributes)
        {
            // Copies the same field set straight from one BatchAttributes object to another and
            // leaves the session's own fields untouched.
            dstAttributes.BatchState = srcAttributes.BatchState;
            dstAttributes.ReferenceWindow = srcAttributes.ReferenceWindow;
            dstAttributes.ReferenceWindowPercentOrMinutes = srcAttributes.ReferenceWindowPercentOrMinutes;
            dstAttributes.NonReferenceWindow = srcAttributes.NonReferenceWindow;
            dstAttributes.NonReferenceWindowPercentOrMinutes = srcAttributes.NonReferenceWindowPercentOrMinutes;
            dstAttributes.CorrelationWindow = srcAttributes.CorrelationWindow;
            dstAttributes.ApplyMultiplierTarget = srcAttributes.ApplyMultiplierTarget;
            dstAttributes.ApplyMultiplierSurrogate = srcAttributes.ApplyMultiplierSurrogate;
            dstAttributes.ApplyMultiplierISTD = srcAttributes.ApplyMultiplierISTD;
            dstAttributes.IgnorePeaksNotFound = srcAttributes.IgnorePeaksNotFound;
            dstAttributes.LibraryPathFileName = srcAttributes.LibraryPathFileName;
            dstAttributes.BracketingType = srcAttributes.BracketingType;
            dstAttributes.BatchDataPathFileName = srcAttributes.BatchDataPathFileName;
            dstAttributes.DAMethodPathFileNameOrigin = srcAttributes.DAMethodPathFileNameOrigin;
            dstAttributes.AnalystName = srcAttributes.AnalystName;
            dstAttributes.ReportGeneratorName = srcAttributes.ReportGeneratorName;
            dstAttributes.AnalysisTimeStamp = srcAttributes.AnalysisTimeStamp;
            dstAttributes.DAMethodLastAppliedTimeStamp = srcAttributes.DAMethodLastAppliedTimeStamp;
            dstAttributes.CalibrationLastUpdatedTimeStamp = srcAttributes.CalibrationLastUpdatedTimeStamp;
            dstAttributes.ReportGenerationStartedTimeStamp = srcAttributes.ReportGenerationStartedTimeStamp;
        }

        /// <summary>
        /// Copy from sample to method, and set method dilution factor and reporting units from sample
        /// </summary>
        public void AddDummyQualifier()
        {
            short batchId;
            string where;
            // An unfiltered Select returns every Batch row, but only rows[0] is used. The Batch
            // table must therefore hold at least one row, or rows[0] fails before the try block
            // starts.
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select();
            batchId = rows[0].BatchID;
            // This is called before the try, so RemoveTemporaryRows in the finally block runs
            // whenever the apply or import below throws. It does not run if this call itself
            // throws.
            CreateTemporaryRows(rows[0]);
            try
            {
                // The session's BatchID value serves as the SampleID here and in every filter and
                // new row below. Rows are read from and added for sample BatchID within batch
                // batchId.
                this.context.BatchDataSet.ApplyMethodToSample( batchId, BatchID);
                where = string.Format("BatchID={0} AND SampleID={1}", batchId, BatchID);
                QuantitationDataSet.TargetCompoundRow[] targets =
                    (QuantitationDataSet.TargetCompoundRow[])this.context.BatchDataSet.TargetCompound.Select(where);
                DataRow[] calibs = this.context.BatchDataSet.Calibration.Select(where);
                // Decided once for the whole sample: if any calibration row exists for it, no
                // target gets default calibration rows. Otherwise every target does.
                bool addCalibration = true;
                if (calibs.Length > 0)
                {
                    addCalibration = false;
                }

                foreach (QuantitationDataSet.TargetCompoundRow targetRow in targets)
                {
                    // Archive file doesn't contain these row, but .m file does contain these rows,
                    // so above Select() returns no calib when it should return calib rows.
                    // So for all IR* compounds & deleted IRDenominator get default values in
                    // case they don't exist.
                    targetRow.SetPrimaryHitPeakIDNull();
                    where = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        batchId, BatchID, targetRow.CompoundID);
                    // Looks up the qualifiers for this one compound. A compound with none gets
                    // exactly one qualifier with QualifierID 0. Compounds that already have
                    // qualifiers are left as they are.
                    QuantitationDataSet.TargetQualifierRow[] Qrows =
                        (QuantitationDataSet.TargetQualifierRow[])this.context.BatchDataSet.TargetQualifier.Select(where);
                    if (Qrows.Length == 0)
                    {
                        QuantitationDataSet.TargetQualifierRow targetQualifierRow =
                            this.context.BatchDataSet.TargetQualifier.NewTargetQualifierRow();
                        targetQualifierRow.BatchID = batchId;
                        targetQualifierRow.SampleID = BatchID;
                        targetQualifierRow.CompoundID = targetRow.CompoundID;
                        targetQualifierRow.QualifierID = (short)0;
                        this.context.BatchDataSet.TargetQualifier.AddTargetQualifierRow(targetQualifierRow);
                    }
                    if (addCalibration)
                    {
                        // Adds MethodSetupConfig.LevelCount default levels for this target, and
                        // only when the sample had no calibration rows at all.
                        AddDefaultCalibRows(targetRow, this.context.BatchDataSet, MethodSetupConfig.LevelCount);
                    }
                }

                QuantitationDataSet.TargetCompoundRow iRDenominatorRow;
                // With no targets for the sample, a single placeholder target is built so that the
                // import has a compound and calibration rows to carry. It takes the defaults from
                // IcpInitTargetCompoundRow and is given CompoundID 0 and MZ -1.
                if (targets.Length == 0)
                {
                    iRDenominatorRow = this.context.BatchDataSet.TargetCompound.NewTargetCompoundRow();
                    IcpInitTargetCompoundRow(iRDenominatorRow);
                    iRDenominatorRow.BatchID = batchId;
                    iRDenominatorRow.SampleID = BatchID;
                    iRDenominatorRow.CompoundID = (short)0x0;
                    // An MZ of -1 means RemoveDuplicatedElementFromMethod, which queues every
                    // compound with null or non-positive MZ, would remove this row if it reached
                    // the table that method scans.
                    iRDenominatorRow.MZ = -1;
                    this.context.BatchDataSet.TargetCompound.AddTargetCompoundRow(iRDenominatorRow);
                    AddDefaultCalibRows(iRDenominatorRow, this.context.BatchDataSet, MethodSetupConfig.LevelCount);
                }
                // Imports the prepared sample rows into the method. The IR denominator copy that
                // follows passes the batch row's SampleID, not the session's BatchID used above.
                this.MethodDataSet.ImportFromSample(batchId, BatchID);
                // Copy reporting units & dilution factor & IR Denominator flag from sample to method
                CopyIRDenominatorToMethodDataSet(this.context.BatchDataSet, batchId, rows[0].SampleID);
            }
            finally
            {
                // Runs even when ApplyMethodToSample, a Select or the import throws, so the
                // temporary rows never outlive this call.
                RemoveTemporaryRows(rows[0]);
            }
        }

        /// <summary>
        /// Remove non-used duplicated compound
        /// </summary>      
        public void RemoveDuplicatedElementFromMethod(bool ChromatoMode)
        {
            short removeCompoundID;
            int total = 0;
            int i;
            List<short> removel;
            List<short> used;
            string filter;
            QuantitationDataSet.TargetCompoundRow[] targetsTothisMZ;

            // With no target compounds there is nothing to check, so the method returns before any
            // command runs.
            QuantitationDataSet.TargetCompoundRow[] targetsTotal = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
            if (targetsTotal.Length == 0)
            {
                return;
            }
            removel = new List<short>();
            used = new List<short>();
            // First pass: queue every compound whose MZ is null or not positive. Give any null
            // CompoundName an empty value through a command, so the CompoundName reads in the
            // filters below have a value.
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetsTotal)
            {
                if (targetRow.IsMZNull() || targetRow.MZ <= 0)
                {
                    removel.Add(targetRow.CompoundID);
                }
                // Check compound name. If element name is null, set "".
                if (targetRow.IsCompoundNameNull())
                {
                    CmdSetMethodTargetCompoundAttribute command = new CmdSetMethodTargetCompoundAttribute(this.context, targetRow.CompoundID, "CompoundName", "");
                    command.Do();
                }
                // Accepts the method dataset's pending changes after each row, including the name
                // change just made.
                context.MethodDataSet.AcceptChanges();
            }
            // Re-selects the targets so the second pass sees the names set by the commands in the
            // first pass.
            targetsTotal = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
            total = targetsTotal.Length;
            for (i = 0; i < total; i++)
            {
                // ignore denominator elements
                if (targetsTotal[i].IsIRUsedFlagNull()
                    || !targetsTotal[i].IRUsedFlag)
                {
                    // Skips compounds already queued for removal and compounds already chosen as
                    // the keeper of an earlier group, so each group is resolved only once.
                    if (!removel.Contains(targetsTotal[i].CompoundID)
                        && !used.Contains(targetsTotal[i].CompoundID))
                    {
                        // SQ compounds are grouped by MZ, TuneStep and SQAtomicNumber. Other
                        // compounds are grouped by MZ and TuneStep among rows whose IRUsedFlag is
                        // null or false. ChromatoMode also requires a matching CompoundName, with
                        // single quotes doubled for the DataTable expression. Example: two non-SQ
                        // rows with MZ 63 and TuneStep 1 both match "MZ=63 AND TuneStep=1 AND
                        // (...)".
                        if (!targetsTotal[i].IsSQUsedFlagNull()
                            && targetsTotal[i].SQUsedFlag)
                        {
                            if (ChromatoMode)
                            {
                                filter = string.Format("MZ={0} AND TuneStep={1} AND CompoundName='{2}' AND SQAtomicNumber={3}",
                                targetsTotal[i].MZ,
                                targetsTotal[i].TuneStep,
                                targetsTotal[i].CompoundName.Replace("'", "''"),
                                targetsTotal[i].SQAtomicNumber);
                            }
                            else
                            {
                                filter = string.Format("MZ={0} AND TuneStep={1} AND SQAtomicNumber={2}",
                                targetsTotal[i].MZ,
                                targetsTotal[i].TuneStep,
                                targetsTotal[i].SQAtomicNumber);
                            }
                        }
                        else
                        {
                            if (ChromatoMode)
                            {
                                filter = string.Format("MZ={0} AND TuneStep={1} AND CompoundName='{2}' AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                                    targetsTotal[i].MZ,
                                    targetsTotal[i].TuneStep,
                                    targetsTotal[i].CompoundName.Replace("'", "''"));
                            }
                            else
                            {
                                filter = string.Format("MZ={0} AND TuneStep={1} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                                targetsTotal[i].MZ,
                                targetsTotal[i].TuneStep);

                            }

                        }
                        targetsTothisMZ = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select(filter);
                        // A filter matching only the current row is not a duplicate, so only
                        // groups of two or more are pruned.
                        if (targetsTothisMZ.Length > 1)
                        {
                            // Select compound id to use
                            removeCompoundID = targetsTothisMZ[0].CompoundID;
                            // The keeper starts as the first matched row and is replaced by each
                            // row with FQUsedFlag true, so the last such row wins. Example: IDs 3,
                            // 5 and 7, with FQUsedFlag set on 5 and 7, keeps 7 and queues 3 and 5.
                            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetsTothisMZ)
                            {
                                // A null FQUsedFlag is treated as false.
                                if (!targetRow.IsFQUsedFlagNull() && targetRow.FQUsedFlag)
                                {
                                    removeCompoundID = targetRow.CompoundID;
                                }
                            }
                            // Recording the keeper stops it from starting a second group when the
                            // outer loop reaches it.
                            used.Add(removeCompoundID);
                            // Remove
                            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetsTothisMZ)
                            {
                                if (targetRow.CompoundID != removeCompoundID)
                                {
                                    removel.Add(targetRow.CompoundID);
                                }
                            }
                        }
                    }
                }
            }
            // Removals happen only after both passes, so the row arrays scanned above are not
            // changed while they are in use. Each removal runs as its own command.
            foreach (short removerow in removel)
            {
                CmdRemoveMethodTargetCompound commandRemove = new CmdRemoveMethodTargetCompound(this.context, removerow);
                commandRemove.Do();
            }
 
        }

        /// <summary>
        /// initially fixed istd conc is 1.0 for all istds, the peak area is normalized to 1.0 so that unknow conc can
        /// be used as relative percent contribution.
        /// </summary>
        public void ResetFixedIstdConcInMethod()
        {
            CmdSetMethodCalibrationAttribute comm;
            QuantitationDataSet.CalibrationRow[] calibRows;
            bool calibDisplayConfigUseFixedIstdConc = false;
            // Get "use fixed istd conc" setting
            if (BatchWideMethodRow.IsCalibDisplayConfigNull())
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CalibDisplayConfigNotValid);
            }
            // Parses the CalibDisplayConfig XML into item names and string values, looked up below
            // by the enum member's name.
            Dictionary<string, string>xmlItem = XmlUtil.ParseXMLMethodItem( this.BatchWideMethodRow.CalibDisplayConfig);
            // Parsing CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte
            if (xmlItem.ContainsKey(CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString()))
            {
                if (string.IsNullOrEmpty(xmlItem[CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString()]))
                {
                    calibDisplayConfigUseFixedIstdConc = true;
                }
                else if (!Convert.ToBoolean(xmlItem[CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString()]))
                {
                    calibDisplayConfigUseFixedIstdConc = true;
                }
            }

            if (calibDisplayConfigUseFixedIstdConc)
            {
                QuantitationDataSet.TargetCompoundRow[] targetRows = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
                foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetRows)
                {
                    // Only internal standard compounds are changed. Each of their calibration
                    // levels, whatever their number, gets LevelConcentration 1 through a command.
                    if (targetRow.ISTDFlag)
                    {
                        string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                            targetRow.BatchID,
                            targetRow.SampleID,
                            targetRow.CompoundID);
                        calibRows = (QuantitationDataSet.CalibrationRow[])context.MethodDataSet.Calibration.Select(filter);
                        foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                        {
                            comm = new CmdSetMethodCalibrationAttribute(context, calibRow.CompoundID, calibRow.LevelID,
                                "LevelConcentration", 1);
                            comm.Do();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove any empty levels of the Calibration rows for all compounds.
        /// </summary>
        public void RemoveEmptyCalibRow()
        {
            // The highest LevelID holding a non-null concentration is taken across all compounds
            // together, not per compound.
            short maxLevelID= -1;
            QuantitationDataSet.CalibrationRow[] calibrows = (QuantitationDataSet.CalibrationRow[])context.MethodDataSet.Calibration.Select();
            foreach (QuantitationDataSet.CalibrationRow calibrow in calibrows)
            {
                if (!calibrow.IsLevelConcentrationNull() && maxLevelID < calibrow.LevelID)
                {
                    maxLevelID = calibrow.LevelID;
                }
            }
            // If no level has a concentration, maxLevelID stays -1 and nothing is removed.
            // Otherwise every compound loses the levels above that maximum. Example: levels 1 to 5
            // with concentrations only up to level 3 anywhere removes levels 4 and 5 for each
            // compound. Empty levels at or below the maximum are kept.
            if (maxLevelID > -1)
            {
                foreach (QuantitationDataSet.CalibrationRow calibrow in calibrows)
                {
                    if (calibrow.LevelID > maxLevelID)
                    {
                        CmdRemoveMethodCalibration command = new CmdRemoveMethodCalibration(context, calibrow.CompoundID, calibrow.LevelID);
                        command.Do();
                    }
                }
            }
        }

        /// <summary>
        /// Save reject flags
        /// </summary>
        /// <param name="batchDataset">Batch dataset</param>
        public void SaveRejectFlags(BatchDataSet batchDataset)
        { 
            Dictionary<short, bool> peakRejectFlags, calRejectFlags;
            string myKey, where;
            QuantitationDataSet.PeakRow[] peakRows;
            QuantitationDataSet.CalibrationRow[] calibRows;

            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])batchDataset.Batch.Select();
            // Returns without touching the storage fields when the batch has no rows, no
            // AnalysisMode, or a mode other than Chromatogram.
            if (batchRows.Length == 0 || batchRows[0].IsAnalysisModeNull() || batchRows[0].AnalysisMode != AnalysisMode.Chromatogram.ToString())
            {
                return;
            }

            // The batch ID comes from the active batch, not from batchDataset's Batch row. This ID
            // filters the targets and calibration rows below.
            short batchId = Analysis.BatchAnalysisContext.GetActiveBatch().BatchID;

            // Each call replaces any earlier snapshot, so only the most recent save can be
            // restored.
            m_peakRejectFlagStorage = new Dictionary<string, Dictionary<short, bool>>();
            m_calRejectFlagStorage = new Dictionary<string, Dictionary<short, bool>>();

            where = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.TargetCompoundRow[] targetRows = (QuantitationDataSet.TargetCompoundRow[])batchDataset.TargetCompound.Select(where);
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetRows)
            {
                // Snapshots are keyed by sample, m/z, tune step and compound name, not by
                // CompoundID, so flags can be matched back to targets after compound IDs have
                // been renumbered.
                myKey = string.Format("{0}_{1}_{2}_{3}", targetRow.SampleID, targetRow.MZ, targetRow.TuneStep,
                    targetRow.IsCompoundNameNull() ? "" : targetRow.CompoundName);
                // Peak flags map PeakID to the peak's Reject value. Dictionary.Add requires each
                // key to be unique, so two targets with the same sample, m/z, tune step and name
                // would throw here or at the storage Add below.
                peakRejectFlags = new Dictionary<short,bool>();
                peakRows = targetRow.GetPeakRowsByFK_TargetCompound_Peak();
                foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                {
                    peakRejectFlags.Add(peakRow.PeakID, peakRow.Reject);
                }
                m_peakRejectFlagStorage.Add(myKey, peakRejectFlags);

                calRejectFlags = new Dictionary<short, bool>();
                where = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                    batchId,
                    targetRow.SampleID,
                    targetRow.CompoundID);
                // Calibration flags map LevelID to the level's LevelEnable value for this sample
                // and compound.
                calibRows = (QuantitationDataSet.CalibrationRow[])batchDataset.Calibration.Select(where);
                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    calRejectFlags.Add(calibRow.LevelID, calibRow.LevelEnable);
                }
                m_calRejectFlagStorage.Add(myKey, calRejectFlags);
            }
        }

        /// <summary>
        /// Restore reject flags
        /// </summary>
        /// <param name="batchDataset">Batch Dataset</param>
        public void RestoreRejectFlags(BatchDataSet batchDataset)
        { 
            Dictionary<short, bool> peakRejectFlags, calRejectFlags;
            string myKey, where;
            QuantitationDataSet.PeakRow newPeak;
            QuantitationDataSet.CalibrationRow[] calibRows;

            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])batchDataset.Batch.Select();
            if (batchRows.Length == 0 || batchRows[0].IsAnalysisModeNull() || batchRows[0].AnalysisMode != AnalysisMode.Chromatogram.ToString())
            {
                return;
            }

            // Returns if SaveRejectFlags has not filled the storage since the last restore, or if
            // the save returned early.
            if (m_peakRejectFlagStorage == null || m_calRejectFlagStorage == null)
            {
                return;
            }
            short batchId = Analysis.BatchAnalysisContext.GetActiveBatch().BatchID;

            where = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.TargetCompoundRow[] targetRows = (QuantitationDataSet.TargetCompoundRow[])batchDataset.TargetCompound.Select(where);
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in targetRows)
            {
                // The key must be built exactly as in SaveRejectFlags, for example "2_75_1_As" for
                // sample 2, MZ 75, tune step 1 and name "As". Any change to one format must also
                // be made to the other.
                myKey = string.Format("{0}_{1}_{2}_{3}", targetRow.SampleID, targetRow.MZ, targetRow.TuneStep,
                    targetRow.IsCompoundNameNull() ? "" : targetRow.CompoundName);
                if (m_peakRejectFlagStorage.ContainsKey(myKey))
                {
                    peakRejectFlags = m_peakRejectFlagStorage[myKey];
                    foreach (short key in peakRejectFlags.Keys)
                    {
                        // Saved peak flags are reapplied by adding new Peak rows. Each new row
                        // carries only the target's BatchID, SampleID and CompoundID, the saved
                        // PeakID and the saved Reject value.
                        newPeak = batchDataset.Peak.NewPeakRow();
                        newPeak.BatchID = targetRow.BatchID;
                        newPeak.SampleID = targetRow.SampleID;
                        newPeak.CompoundID = targetRow.CompoundID;
                        newPeak.PeakID = key;
                        newPeak.Reject = peakRejectFlags[key];
                        batchDataset.Peak.AddPeakRow(newPeak);
                    }
                }
                if (m_calRejectFlagStorage.ContainsKey(myKey))
                {
                    calRejectFlags = m_calRejectFlagStorage[myKey];
                    where = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        batchId,
                        targetRow.SampleID,
                        targetRow.CompoundID);
                    calibRows = (QuantitationDataSet.CalibrationRow[])batchDataset.Calibration.Select(where);
                    // Calibration rows are updated in place, and only for levels present in the
                    // snapshot. Levels added since the save keep their current LevelEnable.
                    foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                    {
                        if (calRejectFlags.ContainsKey(calibRow.LevelID))
                        {
                            calibRow.LevelEnable = calRejectFlags[calibRow.LevelID];
                        }
                    }
                }
            }
            // Clearing the storage makes a second restore a no-op until SaveRejectFlags runs
            // again.
            m_peakRejectFlagStorage = null;
            m_calRejectFlagStorage = null;
        }

        /// <summary>
        /// Initlize Batchrow
        /// </summary>
        /// <param name="row">Batchrow to initlize</param>
        public static void IcpInitBatchRow(QuantitationDataSet.BatchRow row)
        {
            // Static so that a Batch row can be initialised without a session. Each default is
            // written by column name, so every name from GetBatchRowDefault must match a Batch
            // column.
            NameValue[] initArr = MethodSetupSession.GetBatchRowDefault(row);
            foreach (NameValue nvPair in initArr)
            {
                row[nvPair.Name] = nvPair.Value;
            }
        }

        /// <summary>
        /// Initlize target compoudnrow
        /// </summary>
        /// <param name="row">Target compound row to initlize</param>
        public void IcpInitTargetCompoundRow(QuantitationDataSet.TargetCompoundRow row)
        {
            // Writes each default from GetTargetCompoundDefault into the column of that name.
            // AddDummyQualifier uses this for its placeholder target before setting that row's
            // keys and MZ.
            NameValue[] initArr = GetTargetCompoundDefault();
            foreach (NameValue nvPair in initArr)
            {
                row[nvPair.Name] = nvPair.Value;
            }
        }


    }
}
