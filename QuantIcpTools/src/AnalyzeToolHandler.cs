/*
 * Drives the Analyze tools of a batch worktable. SetState decides from the current UI state
 * whether each tool is enabled, checked, red or bold, and Execute maps a tool id to batch
 * processing or to a private routine that runs commands through ToolUtils or the UI state. The
 * only instance state is the default-analyze flag: Execute sets it for the two calibration-order
 * tools, and SetState reads it back to check one of them. Routines that change data ask for
 * confirmation first, and reprocessing passes the worktable's process-order setting on to
 * ProcessBatch. A static helper builds a compound picker limited to the current batch and sample.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

#region Icpms assemblies
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
#endregion Icpms assemblies

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class AnalyzeToolHandler : IToolHandler
    {
        /// <summary>
        /// Starts true, so the acquisition-order tool shows as checked and the average-calibration
        /// tool as unchecked until the user picks one of them.
        /// </summary>
        private bool m_isDefaultAnalyze = true;
        
        private bool IsDefaultAnalyze
        {
            get { return m_isDefaultAnalyze; }
            set { m_isDefaultAnalyze = value; }
        }

        #region IToolHandler Members

        /// <summary>
        /// Called per tool id to refresh its look. Every case reads the cast UI state, and most
        /// require a loaded batch and no method being edited.
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;
            switch (toolState.Id)
            {
                case "Analyze":
                    toolState.Enabled = !uiState.EditingMethod;
                    break;
                case "Analyze.AnalyzeBatch":
                    // Analyzing also needs real rows, not just the placeholder dummy row.
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.HasOnlyDummyRow;
                    if (toolState.Enabled)
                    {
                        // Pending analysis is flagged by turning the enabled tool red and bold.
                        // When nothing is pending it returns to the system text color and normal
                        // weight.
                        if (uiState.IsAnalyzeDirty)
                        {
                            toolState.TextColor = Color.Red;
                            // TextBold is only assigned when its value actually changes.
                            if (!toolState.TextBold)
                            {
                                toolState.TextBold = true;
                            }
                        }
                        else
                        {
                            toolState.TextColor = SystemColors.ControlText;
                            if (toolState.TextBold)
                            {
                                toolState.TextBold = false;
                            }
                        }
                    }
                    break;
                case "Analyze.ClearResults":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition;
                    break;
                case "Analyze.ClearCustomParams":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && uiState.IsCustomDataDirty && !uiState.IsAcquisition;
                    break;
                case "Analyze.FollowSpecifiedOrder":
                    // The enabled condition and the checked state go in together. The check
                    // mirrors the worktable's SpecifyProcessOrder flag.
                    ToolUtils.SetCheckToolState(toolState, uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition, uiState.WorktablePane.SpecifyProcessOrder);
                    break;
                case "Analyze.SpecifyProcessOrder":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition;
                    break;
                case "Analyze.RestoreAllRejctPoints":
                    // Restoring rejected points is only offered when IsMSA is set, no command is
                    // running and the batch has real rows.
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsCommandRunning &&
                                        !uiState.HasOnlyDummyRow && uiState.IsMSA;
                    break;
                case "Analyze.ExeAcqOrder":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition;
                    if (toolState is ICheckToolState)
                    {
                        ((ICheckToolState) toolState).Checked = toolState.Enabled ? IsDefaultAnalyze : false;
                    }
                    break;
                case "Analyze.ExeAvgCalibration":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition;
                    if (toolState is ICheckToolState)
                    {
                        ((ICheckToolState) toolState).Checked = toolState.Enabled ? !IsDefaultAnalyze : false;
                    }
                    break;
                default:
                    // Unrecognized ids are only traced, and the tool state is left as it was.
                    Trace.WriteLine("Unknown tool: " + toolState.Id);
                    break;
            }
        }

        /// <summary>
        /// "Analyze" has no case here, so executing the parent tool does nothing.
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;
            switch (toolState.Id)
            {
                case "Analyze.AnalyzeBatch":
                    uiState.ProcessBatch();
                    break;
                case "Analyze.ClearResults":
                    ClearResults(uiState, false);
                    break;
                case "Analyze.ClearCustomParams":
                    RestoreMasterMethod(uiState);
                    break;
                case "Analyze.FollowSpecifiedOrder":
                    ExecuteFollowSpecifiedOrder(uiState);
                    break;
                case "Analyze.SpecifyProcessOrder":
                    ExecuteProcessOrderDialog(uiState);
                    break;
                case "Analyze.RestoreAllRejctPoints":
                    ExecuteRestoreAllRcjtPoints(uiState);
                    break;
                case "Analyze.ExeAcqOrder":
                    // The flag is set before the sample attributes are written, so the next
                    // SetState checks this tool.
                    IsDefaultAnalyze = true;
                    SetAnalyzeExecuteMode(uiState, CalibrationExecutionOrder.Acquisition);
                    break;
                case "Analyze.ExeAvgCalibration":
                    IsDefaultAnalyze = false;    
                    SetAnalyzeExecuteMode(uiState, CalibrationExecutionOrder.All);
                    break;
            }
        }

        #endregion

        #region Private routines

        /// <summary>
        /// Toggles specified-order processing. If master data was customized, the user must accept
        /// restoring the master method first. Cancel returns before anything is reprocessed or
        /// toggled.
        /// </summary>
        private static void ExecuteFollowSpecifiedOrder(IUiState uiState)
        {
            if (uiState.IsMasterDataDirty)
            {
                DialogResult dr = uiState.ShowMessage(Resources.Msg_ClearCustomParam, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (dr != DialogResult.OK)
                {
                    return;
                }
                ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpRestoreMasterMethod), uiState.CurrentBatchId);
            }
            // Read before the flag is flipped, so ProcessBatch receives the new order. For
            // example, when the flag is currently false, the batch is processed with specific
            // order true and the flag then becomes true.
            bool specifyProcessOrder = uiState.WorktablePane.SpecifyProcessOrder;
            if (!uiState.HasOnlyDummyRow)
            {
                uiState.ProcessBatch(true, -1, !specifyProcessOrder, true);
            }
            uiState.WorktablePane.SpecifyProcessOrder = !specifyProcessOrder;
            using (new ShowWaitCursor())
            {
                // Only the change from on to off resets the worktable sort.
                if (specifyProcessOrder)
                {
                    // sorting will be immediate when changed from arranged to non-arranged mode
                    uiState.WorktablePane.ResetSort();
                }
            }
        }

        /// <summary>
        /// The order is only stored after the dialog returns OK. It is stored whether or not the
        /// user then agrees to reprocess.
        /// </summary>
        private static void ExecuteProcessOrderDialog(IUiState uiState)
        {
            DialogResult result = uiState.WorktablePane.ShowSpecifyProcessOrderDialog();
            if (result == DialogResult.OK)
            {
                _AskUserProcess(uiState, true);
                uiState.WorktablePane.SpecifyProcessOrder = true;
            }
        }

        /// <summary>
        /// Offers to reprocess in the given order right away.
        /// </summary>
        private static void _AskUserProcess(IUiState uiState, bool specificOrder)
        {
            DialogResult dr = uiState.ShowMessage(Resources.Msg_ProcessBatch, null, MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                uiState.ProcessBatch(true, -1, specificOrder, true);
            }
            else
            {
                // Screen is not process, but user want specific order on next process, to avoid confusion, clear results.
                ClearResults(uiState, true);
            }
        }

        /// <summary>
        /// Restores the master method and then recalibrates. The restore command's result is cast
        /// to string and read as a comma-separated list of sample IDs.
        /// </summary>
        private static void RestoreMasterMethod(IUiState uiState)
        {
            using (new ShowWaitCursor())
            {
                object objUnCalSampleIDs = uiState.ExecuteCommand(typeof(CmdIcpRestoreMasterMethod),uiState.CurrentBatchId);
                string[] arrSampleIDText = ((string) objUnCalSampleIDs).Split(',');
                List<short> sampleIDs = new List<short>();
                foreach (string strSampleIDText in arrSampleIDText)
                {
                    short sampleID;
                    // Entries that don't parse as a short are skipped. For example, "3,,x,7"
                    // yields [3, 7], and an empty string yields no IDs.
                    if (short.TryParse(strSampleIDText, out sampleID))
                    {
                        sampleIDs.Add(sampleID);
                    }
                }
                {
                    // The -1 argument is passed as given. The IDs it returns, together with the
                    // parsed IDs and the current order flag, feed the calibrate command.
                    short[] calSampleIDs = uiState.GetSampleIDsWithSameCal(-1);
                    ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpCalibrate), 
                                                        uiState.CurrentBatchId, 
                                                        calSampleIDs,                                                    
                                                        sampleIDs.ToArray(), 
                                                        uiState.WorktablePane.SpecifyProcessOrder);
                }
            }
        }

        /// <summary>
        /// Removes results for the current batch. When clearCalibID is true, it also sets the
        /// CalibrationID attribute of all samples to null.
        /// </summary>
        private static void ClearResults(IUiState uiState, bool clearCalibID)
        {
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpClearResults));
                if (clearCalibID)
                {
                    ToolUtils.ExecuteCommand(uiState, typeof(CmdSetSampleAttributeToAll),
                                                        uiState.CurrentBatchId,
                                                        Batch.CalibrationID, null);                    
                }
            }
        }

        private static void SetAnalyzeExecuteMode(IUiState uiState,
                                                  CalibrationExecutionOrder mode)
        {
            using (new ShowWaitCursor())
            {
                // The enum name is stored as text, for example "Acquisition" or "All".
                string val = mode.ToString();
                // Writes the calibration execution order to all samples of the current batch in
                // one command.
                ToolUtils.ExecuteCommand(uiState, typeof(CmdSetSampleAttributeToAll),
                                                    uiState.CurrentBatchId,
                                                    Batch.CalibrationExecutionOrder, val);
            }
        }

        /// <summary>
        /// Asks first. Only an OK answer restores the rejected points and then reprocesses with the
        /// worktable's current order.
        /// </summary>
        private static void ExecuteRestoreAllRcjtPoints(IUiState uiState)
        {
            DialogResult result = uiState.ShowMessage(Resources.Prompt_RestoreAllRjctPoints, 
                                        null, 
                                        MessageBoxButtons.OKCancel, 
                                        MessageBoxIcon.Question);
            if (result != DialogResult.OK)
            {
                return;
            }
        
            ToolUtils.ExecuteCommand(uiState, typeof(CmdIcpRestoreAllRjctPoints), uiState.CurrentBatchId);
            uiState.ProcessBatch(true, -1, uiState.WorktablePane.SpecifyProcessOrder, true);
        }

        #endregion
        /// <summary>
        /// Shows a multi-select list of target compounds for the current batch and sample and
        /// returns the chosen compound IDs. If the dialog is not closed with OK, the result is an
        /// empty array.
        /// </summary>
        internal static short[] SelectCompounds(IUiState state, string title, bool targetCompoundOnly, int helpId)
        {
            ISelectRowsDialog dlg = state.CreateSelectRowsDialog();
            dlg.Title = title;
            dlg.LabelText = Resources.Label_SelectCompounds;
            dlg.MultipleSelection = true;
            dlg.MethodTable = false;
            dlg.Table = SchemaConsts.TargetCompoundTableName;
            dlg.HelpId = helpId;

            StringBuilder builder = new StringBuilder();
            // With batch 5 and sample 2, the filter reads "<batch column>=5 AND <sample
            // column>=2".
            builder.AppendFormat("{0}={1} AND {2}={3}", 
                                    SchemaConsts.TargetCompoundBatchID,
                                    state.CurrentBatchId,
                                    SchemaConsts.TargetCompoundSampleID,
                                    state.CurrentSampleId);

            if (targetCompoundOnly)
            {
                // When only target compounds are wanted, rows whose ISTD flag is true are
                // excluded.
                builder.AppendFormat(" AND {0} <> true", TargetCompound.ISTDFlag);
            }
            dlg.RowFilter = builder.ToString();
            // Preselects the row of the compound currently shown.
            dlg.InitialSelectionCondition = string.Format("{0}={1}",
                                                            SchemaConsts.TargetCompoundCompoundID,
                                                            state.CurrentCompoundId);
            // The columns are added in display order. Only retention time gets a number format.
            AddTargetCompoundColumn(dlg, SchemaConsts.TargetCompoundCompoundName);
            AddTargetCompoundColumn(dlg, TargetCompound.TimeSegment);
            AddTargetCompoundNumberColumn(dlg, TargetCompound.RetentionTime);            
            
            AddTargetCompoundColumn(dlg, SchemaConsts.TargetCompoundTransition);                        
            AddTargetCompoundColumn(dlg, TargetCompound.ISTDFlag);            

            List<short> compoundIds = new List<short>();
            if (DialogResult.OK == dlg.ShowDialog())
            {
                // IDs are collected in the dialog's selection index order.
                for(int i=0; i<dlg.SelectionCount; i++)
                {
                    compoundIds.Add(dlg.GetCompoundId(i));
                }
            }
            return compoundIds.ToArray();
        }       

        private static void AddTargetCompoundColumn(ISelectRowsDialog dlg, string column)
        {
            // The caption is looked up through the batch–target compound relation, so it matches
            // the worktable's header for that column.
            dlg.AddColumn(column, WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, column));
        }

        private static void AddTargetCompoundNumberColumn(ISelectRowsDialog dlg, string column)
        {
            // Same caption as the plain version, plus the number format configured for this
            // column.
            dlg.AddColumn(column, WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, column),
                         NumberFormats.GetColumnNumberFormat(column));
        }   
    }
}
