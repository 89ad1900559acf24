/*
 * Enables and runs the Global menu commands for the SQ basic parameters: the entries depend on
 * IUiState flags, and the load, save-as and two reset commands go through helper classes, with
 * errors passed to ToolUtils.CheckException.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Global tool handler
    /// </summary>
    public class GlobalToolHandler : IToolHandler
    {
        private const string CatBase = "GlobalToolHandler";
        private const string CatError = "[ERROR] GlobalToolHandler";
        private const string CatVerbose = "[VERBOSE] GlobalToolHandler";

        #region IToolHandler Members

        /// <summary>
        /// Set the state of tool
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, object objUiState)
        {
            // Both methods are explicit interface implementations, so they are reached only
            // through an IToolHandler reference.
            IUiState uiState = objUiState as IUiState;

            switch (toolState.Id)
            {
                case "Global":
                    // The whole Global menu is disabled while a method is being edited.
                    toolState.Enabled = !uiState.EditingMethod;
                    break;
                case "Global.SQBasicParameters":
                    // Opening the SQ basic parameters needs a loaded batch and no method editing
                    // or acquisition.
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && !uiState.IsAcquisition;
                    break;
                case "Global.SQBasicParameters.LoadFile":
                case "Global.SQBasicParameters.SaveAs":
                case "Global.SQBasicParameters.ResetHeMode":
                case "Global.SQBasicParameters.NonGasMode":
                    // Load, save-as and the two reset commands are enabled unconditionally.
                    toolState.Enabled = true;
                    break;
                case "Global.SQBasicParameters.FillDown":
                    // Fill down follows the parameter table's own CanFillDown.
                    toolState.Enabled = uiState.SQBasicParameter.CanFillDown;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Execute the tool
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, object objUiState)
        {
            // Runs the SQ parameter command for the Id; helper failures are rethrown with their
            // original stack only when ToolUtils.CheckException returns false.
            IUiState uiState = objUiState as IUiState;

            switch (toolState.Id)
            {
                case "Global.SQBasicParameters":
                    // Show SQ basic parameters dialog
                    uiState.ShowSQBasicParametersDialog();
                    break;
                case "Global.SQBasicParameters.LoadFile":
                    try
                    {
                        LoadSQFileHelper.Do(uiState);
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;
                case "Global.SQBasicParameters.SaveAs":
                    try
                    {
                        SaveSQFileAsHelper.Do(uiState);
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;
                case "Global.SQBasicParameters.ResetHeMode":
                    try
                    {
                        // ResetHeMode passes SQConfiguration.DefaultSQHeSettingFilePath to the
                        // same helper that LoadFile uses without a path.
                        LoadSQFileHelper.Do(uiState, SQConfiguration.DefaultSQHeSettingFilePath);
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;
                case "Global.SQBasicParameters.NonGasMode":
                    try
                    {
                        // NonGasMode does the same with the non-gas default settings file.
                        LoadSQFileHelper.Do(uiState, SQConfiguration.DefaultSQNonGasSettingFilePath);
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;
                default:
                    // The default label comes before FillDown, but C# matches cases by value, so
                    // FillDown is still reached.
                    break;
                case "Global.SQBasicParameters.FillDown":
                {
                    // 	适用表格	 SQ Basic Parameters
                    ISQBasicParameter sqBasicParameter = uiState.SQBasicParameter;
                    // Fill down has no exception check around it, so its errors propagate to the
                    // caller.
                    sqBasicParameter.FillDown();
                    break;
                }

            }
        }

        #endregion
    }
}
