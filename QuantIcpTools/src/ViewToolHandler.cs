/*
 * Drives the View menu and its toolbar buttons for a main window made of panes and grids. SetState
 * decides, for one tool id, whether the tool is enabled and, for check tools, whether it is
 * checked. Execute carries out the same ids: it toggles pane visibility, switches worktable modes,
 * runs layout and column-settings file dialogs, or calls into the active grid. Both methods switch
 * on the exact id string, so a menu item needs a matching case in each, and an id with no case is
 * only traced. The file dialogs share UIConfiguration.LastFileFolder: each opens in that folder if
 * it still exists and writes back the folder of the chosen file. Private helpers set layout check
 * marks, map user-column-setting ids to a type number, build popup menus of toolbars and hidden
 * columns, and split dotted ids into pane, band, toolbar and column parts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

    /// <summary>
    /// SetState is the query side and Execute the action side for the same set of View tool ids.
    /// Apart from the static helpers, neither reads anything but the uiState passed in, the
    /// toolbars manager it exposes, UIConfiguration and the file system.
    /// </summary>
    public class ViewToolHandler : IToolHandler
    {
        private static readonly Color s_defaultBackColor = Color.FromArgb(0, 0, 0, 0);
        private bool m_registerToolbars;
        private bool m_registerAddColumnAfter;

        // "View" menu

        #region SetState

        public void SetState(IToolState toolState, object objUiStatus)
        {
            // The status object must be an IUiState. If it is not, uiState is null and every case
            // that reads it throws a NullReferenceException; the "View" and "View.Layout" family
            // cases do not read it.
            IUiState uiState = objUiStatus as IUiState;
            switch (toolState.Id)
            {
                case "View":
                    toolState.Enabled = true;
                    break;

                case "View.BatchTableLayout":
                    // The batch table layout entry is only offered outside method editing.
                    toolState.Enabled = !uiState.EditingMethod;
                    break;

                case "View.BatchTable":
                    toolState.Enabled = !uiState.EditingMethod;
                    // The check mark depends on the enabled state as well as on visibility. For
                    // example, while a method is being edited the tool is disabled, so it shows
                    // unchecked even when the worktable pane is visible.
                    ICheckToolState checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = toolState.Enabled ? uiState.WorktablePane.Visible : false;
                    break;

                case "View.CompoundInformation":
                    // Outside method editing this is always enabled. While editing, it is enabled
                    // only when the current analysis mode string differs from the name of
                    // AnalysisMode.Calibration. The check mark below follows ChromSpecPane
                    // visibility whether or not the tool is enabled.
                    toolState.Enabled = uiState.EditingMethod
                        ? uiState.EditMethodState.CurrentAnalysisMode !=
                                                AnalysisMode.Calibration.ToString()
                        : true;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.ChromSpecPane.Visible;
                    break;

                case "View.CalibrationCurve":
                    // Offered only outside method editing. The check mark still mirrors the
                    // calibration curve pane even while the tool is disabled.
                    toolState.Enabled = !uiState.EditingMethod;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.CalCurvePane.Visible;
                    break;

                case "View.MethodTable":
                    // The method table item exists only for method editing, but its check mark
                    // follows the pane's visibility in both modes.
                    toolState.Enabled = uiState.EditingMethod;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.MethodTablePane.Visible;
                    break;

                case "View.MethodTasks":
                    toolState.Enabled = uiState.EditingMethod;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.MethodTasksPane.Visible
                            ? toolState.Enabled
                            : false;
                    break;

                case "View.MethodErrorList":
                    toolState.Enabled = uiState.EditingMethod;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.MethodErrorListPane.Visible
                            ? toolState.Enabled
                            : false;
                    break;

                case "View.StatusBar":
                    toolState.Enabled = true;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = uiState.StatusBar.Visible;
                    break;


                case "View.Columns":
                    // GetActiveGrid may return null when no grid is active. The null test comes
                    // first, so SupportsConfigureColumnSettings is never called on a missing grid.
                    IGrid grid = ToolDefs.GetActiveGrid(uiState);
                    toolState.Enabled = grid == null ? false : grid.SupportsConfigureColumnSettings();
                    break;

                case "View.NumberFormat":
                    // All four conditions must hold: there is an active grid, no method is being
                    // edited, no command is running, and no process-from-acquisition run is
                    // active.
                    toolState.Enabled = ToolDefs.GetActiveGrid(uiState) != null
                                        && !uiState.EditingMethod
                                        && !uiState.IsCommandRunning
                                        && !uiState.IsProcessFromAcqRunning;
                    break;

                case "View.ResetColumns":
                    grid = ToolDefs.GetActiveGrid(uiState);
                    // && binds tighter than ?:, so this reads (HasBatch && grid != null) ?
                    // Supports... : false. Without a loaded batch the grid is never asked.
                    toolState.Enabled = uiState.HasBatch && grid != null
                                        ? grid.SupportsConfigureColumnSettings()
                                        : false;
                    break;

                case "View.ResetSort":
                    grid = ToolDefs.GetActiveGrid(uiState);
                    // A worktable grid can be reset only when it is neither grouped by style nor
                    // in specify-process-order mode. For example, GroupByStyle false and
                    // SpecifyProcessOrder true gives disabled. Any other active grid is enabled
                    // just because it exists.
                    if (grid is IWorktablePane)
                        toolState.Enabled = grid != null && !((IWorktablePane)grid).GroupByStyle
                                            ? !((IWorktablePane)grid).SpecifyProcessOrder
                                            : false;
                    else
                        toolState.Enabled = !(null == grid);
                    break;

                case "View.SortAscending":
                case "View.SortDescending":
                    IGrid activeGrid = ToolDefs.GetActiveGrid(uiState);
                    // Parsed as (grid present && band name set) ? column name set : false. Execute
                    // passes these same raw band and column names to Sort, so the item is offered
                    // only when both are known.
                    toolState.Enabled = activeGrid != null && null != activeGrid.LastRawBandName
                                        ? null != activeGrid.LastRawColumnName
                                        : false;
                    break;

                case "View.HideColumn":
                    IGrid g = ToolDefs.GetActiveGrid(uiState);
                    // Hiding uses the logical band and column names, not the raw ones used for
                    // sorting. Execute passes the same LastLogicalBandName and
                    // LastLogicalColumnName to HideColumn.
                    toolState.Enabled = g != null
                                        && g.SupportsConfigureColumnSettings()
                                        && g.LastLogicalBandName != null
                                        ? null != g.LastLogicalColumnName
                                        : false;
                    break;


                case "View.Layout":
                case "View.LoadLayout":
                case "View.SaveLayout":
                case "View.ResetLayout":
                case "View.Label.Layout":
                    // The layout submenu, its label and the layout file commands need no
                    // preconditions.
                    toolState.Enabled = true;
                    break;

                case "View.Layout.Layout1":
                case "View.Layout.TableOnly":
                    toolState.Enabled = true;
                    // These two layouts are always enabled; SetLayoutButtonState sets their check
                    // mark from the current window layout.
                    SetLayoutButtonState(toolState, uiState, toolState.Id);
                    break;

                case "View.Layout.Layout2":
                case "View.Layout.Layout3":
                    // Uses the same calibration-mode rule as CompoundInformation, so side-by-side
                    // layouts are unavailable while a calibration-mode method is being edited.
                    toolState.Enabled = uiState.EditingMethod
                                        ? uiState.EditMethodState.CurrentAnalysisMode !=
                                                AnalysisMode.Calibration.ToString()
                                        : true;
                    SetLayoutButtonState(toolState, uiState, toolState.Id);
                    break;

                case "View.Layout.CalibrationOnly":
                    // The calibration-only layout is offered only outside method editing, like the
                    // calibration curve pane itself.
                    toolState.Enabled = !uiState.EditingMethod;
                    SetLayoutButtonState(toolState, uiState, toolState.Id);
                    break;

                case "View.Layout.CompoundInfoOnly":
                    // Maximizing the compound information pane follows the same analysis-mode rule
                    // as the pane's own toggle.
                    toolState.Enabled = uiState.EditingMethod
                                        ? uiState.EditMethodState.CurrentAnalysisMode !=
                                                AnalysisMode.Calibration.ToString()
                                        : true;
                    SetLayoutButtonState(toolState, uiState, toolState.Id);
                    break;

                case "View.AutoReviewSamples":
                case "View.AutoReviewCompounds":
                    // Parsed as (CanStartAutoReview && HasBatch) ? !IsAcquisition : false. Both
                    // review variants share this rule and differ only in the flag Execute passes.
                    toolState.Enabled = uiState.WorktablePane.CanStartAutoReview
                                        && uiState.HasBatch
                                        ? !uiState.IsAcquisition
                                        : false;
                    break;

                case "View.LockSampleColumns":
                    // Disabled while editing a method or when the worktable is in detail mode. The
                    // check mark is cleared whenever the tool is disabled, even if
                    // LockSampleColumns is still set on the pane.
                    toolState.Enabled = uiState.EditingMethod
                                        ? false
                                        : !uiState.WorktablePane.DetailMode;
                    checkState = toolState as ICheckToolState;
                    if (checkState != null)
                        checkState.Checked = toolState.Enabled
                                             ? uiState.WorktablePane.LockSampleColumns
                                             : false;
                    break;

                case "View.MultiCompounds":
                    // ToolUtils.SetCheckToolState receives the enabled condition and the pane's
                    // current MultiCompound flag. Multi-compound view is allowed on three
                    // worktable tabs: full quant, isotope ratio and isotope dilution.
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod
                                                && ((uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                                                    || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeRatio)
                                                    || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeDilution))
                                                && !uiState.IsCommandRunning
                                                && !uiState.IsProcessFromAcqRunning,
                                                uiState.WorktablePane.MultiCompound);
                    break;

                case "View.SimpleConc":
                    // Simple concentration view is allowed only on the full quant and isotope
                    // ratio tabs, unlike MultiCompounds, which also allows isotope dilution.
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod
                                                && ((uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                                                    || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeRatio))
                                                && !uiState.IsCommandRunning
                                                && !uiState.IsProcessFromAcqRunning,
                                                uiState.WorktablePane.SimpleConcMode);
                    break;

                case "View.SimpleCount":
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod
                                                && ((uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                                                    || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeRatio))
                                                && !uiState.IsCommandRunning
                                                && !uiState.IsProcessFromAcqRunning,
                                                uiState.WorktablePane.SimpleCountMode);
                    break;

                case "View.Detail":
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod
                                                && ((uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                                                    || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeRatio))
                                                && !uiState.IsCommandRunning
                                                && !uiState.IsProcessFromAcqRunning,
                                                uiState.WorktablePane.DetailMode);
                    break;

                case "View.GroupByStyle":
                    // Parsed as (!EditingMethod && tab is FullQuant) ? CanGroupByStyle : false, so
                    // grouping is offered only on the full quant tab and only when the pane
                    // reports it can group.
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod
                                                && (uiState.CurrentWorktableTabKey
                                                    == WorktableTabKey.FullQuant)
                                                  ? uiState.WorktablePane.CanGroupByStyle
                                                  : false,
                                                uiState.WorktablePane.GroupByStyle);
                    break;

                case "View.ExpandAll":
                case "View.CollapseAll":
                    IGrid activeGrid1 = ToolDefs.GetActiveGrid(uiState);
                    // Expand and collapse share one rule: the active grid's CanExpandAll decides
                    // both.
                    toolState.Enabled = activeGrid1 != null
                                            ? activeGrid1.CanExpandAll
                                            : false;
                    break;

                case "View.AutoFitColumns":
                    IGrid activeGrid2 = ToolDefs.GetActiveGrid(uiState);
                    // Same precedence as ResetColumns: a loaded batch and an active grid are both
                    // needed before CanAutoFitColumns is read.
                    toolState.Enabled = uiState.HasBatch && activeGrid2 != null
                                            ? activeGrid2.CanAutoFitColumns
                                            : false;
                    break;

                case "View.ColumnSettings":
                case "View.UserColumnSettings":
                    IGrid grid2 = ToolDefs.GetActiveGrid(uiState);
                    // The column settings submenu, its user variant, load, save and edit entries
                    // all depend on the active grid supporting save and load of column settings.
                    toolState.Enabled = grid2 == null ? false : grid2.SupportsSaveLoadColumnSettings();
                    break;

                case "View.LoadColumns":
                case "View.SaveColumns":
                    IGrid grid3 = ToolDefs.GetActiveGrid(uiState);
                    toolState.Enabled = grid3 == null ? false : grid3.SupportsSaveLoadColumnSettings();
                    break;

                case "View.EditUserColumnSettings":
                    IGrid grid4 = ToolDefs.GetActiveGrid(uiState);
                    toolState.Enabled = grid4 == null ? false : grid4.SupportsSaveLoadColumnSettings();
                    break;

                case "View.Label.ColumnSettings":
                    // The column settings label is disabled during method editing even though the
                    // settings items themselves do not check EditingMethod.
                    toolState.Enabled = !uiState.EditingMethod;
                    break;

                case "View.UserColumnSettings1":
                case "View.UserColumnSettings2":
                case "View.UserColumnSettings3":
                case "View.UserColumnSettings4":
                    // Each numbered slot maps to a user column settings type, and the file path
                    // also depends on the current worktable tab. So the same slot can be enabled
                    // on one tab and disabled on another.
                    string filePath = UiFileUtilities.UserColumnSettingFile(GetUserColumnSettingsType(toolState.Id),
                                                                            uiState.CurrentWorktableTabKey);
                    // Parsed as (EditingMethod || no path) ? false : File.Exists(path). The disk
                    // is checked on every state refresh, but not while a method is being edited or
                    // when no path is returned.
                    toolState.Enabled = uiState.EditingMethod || string.IsNullOrEmpty(filePath)
                                        ? false : File.Exists(filePath);
                    break;

                case "View.DoConcMode":
                case "View.DoCountMode":
                    // Conc and count modes share the tab and busy rules of SimpleConc and
                    // SimpleCount, but only set Enabled and carry no check mark.
                    toolState.Enabled = !uiState.EditingMethod
                                        && ((uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                                            || (uiState.CurrentWorktableTabKey == WorktableTabKey.IsotopeRatio))
                                        && !uiState.IsCommandRunning
                                        && !uiState.IsProcessFromAcqRunning;
                    break;

                case "View.ArrangeCompoundsBy":
                    toolState.Enabled = true;
                    break;

                case "View.ArrangeCompoundsBy.Analytes":
                    // Each arrange-by item is checked when the worktable's CompoundKeySortType
                    // equals its own key, and Execute sets that same property.
                    SetStateArrangeCompoundsBy(uiState, toolState, CompoundKeySortType.Analyte);
                    break;

                case "View.ArrangeCompoundsBy.Istd":
                    SetStateArrangeCompoundsBy(uiState, toolState, CompoundKeySortType.ISTD);
                    break;

                case "View.ArrangeCompoundsBy.Mass":
                    SetStateArrangeCompoundsBy(uiState, toolState, CompoundKeySortType.Mass);
                    break;

                case "View.ArrangeCompoundsBy.TuneMass":
                    SetStateArrangeCompoundsBy(uiState, toolState, CompoundKeySortType.TuneMass);
                    break;

                case "View.AddColumnAfter":
                    break;

                default:
                    // Ids with no case here, including a null id, are only written to the trace
                    // output; the tool state is left untouched.
                    Trace.WriteLine(Convert.ToString(toolState.Id));
                    break;

            }
        }

        #endregion

        #region Execute

        /// <summary>
        /// Execute does not recheck the conditions SetState applied. It relies on disabled tools
        /// not being invoked, and reads uiState the same way, so a non-IUiState status object also
        /// fails here.
        /// </summary>
        public void Execute(IToolState tool, object objUiStatus)
        {
            IUiState uiState = objUiStatus as IUiState;

            switch (tool.Id)
            {
                case "View.BatchTable":
                    // Each pane toggle simply inverts Visible; SetState later reads the same
                    // property back for the check mark.
                    uiState.WorktablePane.Visible = !uiState.WorktablePane.Visible;
                    break;

                case "View.CompoundInformation":
                    uiState.ChromSpecPane.Visible = !uiState.ChromSpecPane.Visible;
                    break;

                case "View.CalibrationCurve":
                    uiState.CalCurvePane.Visible = !uiState.CalCurvePane.Visible;
                    break;

                case "View.MethodTable":
                    uiState.MethodTablePane.Visible = !uiState.MethodTablePane.Visible;
                    break;

                case "View.MethodTasks":
                    uiState.MethodTasksPane.Visible = !uiState.MethodTasksPane.Visible;
                    break;

                case "View.MethodErrorList":
                    // Opening the error list goes through ValidateMethod(true) on the pane rather
                    // than setting Visible; only closing sets Visible directly.
                    if (!uiState.MethodErrorListPane.Visible)
                        uiState.MethodErrorListPane.ValidateMethod(true);
                    else
                        uiState.MethodErrorListPane.Visible = false;
                    break;

                case "View.StatusBar":
                    uiState.StatusBar.Visible = !uiState.StatusBar.Visible;
                    break;

                case "View.Columns":
                    IGrid grid = ToolDefs.GetActiveGrid(uiState);
                    if (grid == null)
                        break;
                    // The cast makes the call go through IWorktablePane's own ShowColumnsDialog
                    // when the active grid is the worktable; other grids use the IGrid member.
                    if (grid is IWorktablePane)
                        ((IWorktablePane)grid).ShowColumnsDialog();
                    else
                        grid.ShowColumnsDialog();
                    break;

                case "View.NumberFormat":
                    uiState.ShowNumberFormat();
                    break;

                case "View.ResetColumns":
                    grid = ToolDefs.GetActiveGrid(uiState);
                    if (grid != null)
                        grid.ResetColumns();
                    break;

                case "View.HideColumn":
                    IGrid g = ToolDefs.GetActiveGrid(uiState);
                    if (null != g)
                        g.HideColumn(g.LastLogicalBandName, g.LastLogicalColumnName);
                    break;

                case "View.SortAscending":
                    IGrid g1 = ToolDefs.GetActiveGrid(uiState);
                    if (null != g1)
                        g1.Sort(g1.LastRawBandName, g1.LastRawColumnName, true);
                    break;

                case "View.SortDescending":
                    IGrid g2 = ToolDefs.GetActiveGrid(uiState);
                    if (null != g2)
                        g2.Sort(g2.LastRawBandName, g2.LastRawColumnName, false);
                    break;

                case "View.ResetLayout":
                    uiState.MainFrame.ResetLayout();
                    break;

                case "View.LoadLayout":
                    // Both the dialog and its help mapping are disposed by the nested using
                    // blocks, also when break leaves early on a cancelled dialog.
                    using (OpenFileDialog ofd = new OpenFileDialog())
                    using (ControlHelpMap ofdHelpMap = new ControlHelpMap(ofd, 25153))
                    {
                        ofd.ShowHelp = true;
                        string lastFolder = UIConfiguration.LastFileFolder;
                        // The last folder is used only if it still exists; otherwise the dialog
                        // keeps its default starting folder.
                        if (lastFolder != null && Directory.Exists(lastFolder))
                            ofd.InitialDirectory = lastFolder;

                        ofd.Filter = UiFileUtilities.LayoutFileFilter;
                        ofd.DefaultExt = UiFileUtilities.LayoutFileExtension;
                        ofd.Title = Properties.Resources.Title_OpenLayout;
                        if (uiState.ShowDialog(ofd) != DialogResult.OK)
                            break;

                        // The folder is remembered before loading, so it is kept even when the
                        // layout load below fails.
                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(ofd.FileName);
                        try
                        {
                            // The file is opened read-only and closed by the using block whether
                            // or not LoadLayout succeeds.
                            using (Stream stream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read))
                            {
                                uiState.MainFrame.LoadLayout(stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from opening or parsing the file is shown to the user
                            // with its message and an empty caption, so a bad layout file does not
                            // leave Execute.
                            uiState.ShowMessage(ex.Message, "",
                                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;

                case "View.ResetSort":
                    IGrid grid1 = ToolDefs.GetActiveGrid(uiState);
                    if (null != grid1)
                    {
                        // Same cast as View.Columns: the worktable's own ResetSort is used when
                        // the active grid is the worktable pane.
                        if (grid1 is IWorktablePane)
                            ((IWorktablePane)grid1).ResetSort();
                        else
                            grid1.ResetSort();
                    }
                    break;

                case "View.SaveLayout":
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    using (ControlHelpMap sfdHelpMap = new ControlHelpMap(sfd, 25153))
                    {
                        sfd.ShowHelp = true;
                        string lastFolder = UIConfiguration.LastFileFolder;
                        if (lastFolder != null && Directory.Exists(lastFolder))
                            sfd.InitialDirectory = lastFolder;

                        sfd.Filter = UiFileUtilities.LayoutFileFilter;
                        sfd.DefaultExt = UiFileUtilities.LayoutFileExtension;
                        sfd.Title = Properties.Resources.Title_SaveLayout;
                        if (uiState.ShowDialog(sfd) != DialogResult.OK)
                            break;

                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(sfd.FileName);
                        try
                        {
                            // FileMode.Create creates the file or replaces an existing one.
                            // SetLength(0) keeps the stream empty before SaveLayout writes to it.
                            using (Stream stream = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                            {
                                stream.SetLength(0);
                                uiState.MainFrame.SaveLayout(stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from creating the file or saving are reported, with a null
                            // caption, instead of leaving Execute.
                            uiState.ShowMessage(ex.Message, null,
                                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;

                #region Layout Views

                case "View.Layout.Layout1":
                    // Layout1, Layout2 and Layout3 map to TableTop, TableLeft and TableRight,
                    // passed as int. SetLayoutButtonState uses the same mapping to set the check
                    // marks.
                    uiState.MainFrame.Layout((int)WindowLayout.TableTop);
                    break;

                case "View.Layout.Layout2":
                    uiState.MainFrame.Layout((int)WindowLayout.TableLeft);
                    break;

                case "View.Layout.Layout3":
                    uiState.MainFrame.Layout((int)WindowLayout.TableRight);
                    break;

                case "View.Layout.TableOnly":
                    // The table pane depends on the mode: the method table while editing a method,
                    // otherwise the worktable. Panes are named by the same strings used for
                    // toolbar ids.
                    uiState.MainFrame.MaximizePane(uiState.EditingMethod ? "MethodTablePane" : "WorktablePane");
                    break;

                case "View.Layout.CompoundInfoOnly":
                    uiState.MainFrame.MaximizePane("ChromSpecPane");
                    break;

                case "View.Layout.CalibrationOnly":
                    uiState.MainFrame.MaximizePane("CalCurvePane");
                    break;

                #endregion

                case "View.AutoReviewSamples":
                    // The flag chooses the review order: false reviews by sample, and true (the
                    // compounds case below) by compound.
                    uiState.WorktablePane.StartAutoReview(false);
                    break;

                case "View.AutoReviewCompounds":
                    uiState.WorktablePane.StartAutoReview(true);
                    break;

                case "View.LockSampleColumns":
                    // The toggle is not guarded here. SetState disables it during method editing
                    // and in detail mode.
                    uiState.WorktablePane.LockSampleColumns = !uiState.WorktablePane.LockSampleColumns;
                    break;

                case "View.MultiCompounds":
                    // The mode switches set their flag to true rather than toggling it. The wait
                    // cursor object is disposed, ending the wait cursor scope, even if the setter
                    // throws.
                    using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                    {
                        uiState.WorktablePane.MultiCompound = true;
                    }
                    break;

                case "View.SimpleConc":
                    using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                    {
                        uiState.WorktablePane.SimpleConcMode = true;
                    }
                    break;

                case "View.SimpleCount":
                    using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                    {
                        uiState.WorktablePane.SimpleCountMode = true;
                    }
                    break;

                case "View.Detail":
                    using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                    {
                        uiState.WorktablePane.DetailMode = true;
                    }
                    break;

                case "View.GroupByStyle":
                    // Unlike the view modes above, grouping by style is a real toggle of the
                    // pane's flag.
                    uiState.WorktablePane.GroupByStyle = !uiState.WorktablePane.GroupByStyle;
                    break;

                case "View.ExpandAll":
                    IGrid grid2 = ToolDefs.GetActiveGrid(uiState);
                    if (null != grid2)
                    {
                        // Expanding or collapsing every row can take time, so each runs inside a
                        // wait cursor scope.
                        using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                        {
                            grid2.ExpandAll();
                        }
                    }
                    break;

                case "View.CollapseAll":
                    IGrid grid3 = ToolDefs.GetActiveGrid(uiState);
                    if (null != grid3)
                    {
                        using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                        {
                            grid3.CollapseAll();
                        }
                    }
                    break;

                case "View.AutoFitColumns":
                    IGrid grid4 = ToolDefs.GetActiveGrid(uiState);
                    if (null != grid4)
                        grid4.AutoFitColumns(true);
                    break;

                case "View.LoadColumns":
                    using (OpenFileDialog ofd = new OpenFileDialog())
                    using (ControlHelpMap ofdHelpMap = new ControlHelpMap(ofd, 25153))
                    {
                        ofd.ShowHelp = true;
                        // The grid is looked up after the dialog is created. A missing grid
                        // returns from Execute at once, and the using blocks still dispose the
                        // dialog and help mapping.
                        IGrid grid5 = ToolDefs.GetActiveGrid(uiState);
                        if (grid5 == null)
                            return;
                        ofd.Filter = UiFileUtilities.ColumnsSettingsFileFilter;
                        ofd.DefaultExt = UiFileUtilities.ColumnsSettingsFileExtension;
                        string lastFolder = UIConfiguration.LastFileFolder;
                        if (lastFolder != null && Directory.Exists(lastFolder))
                            ofd.InitialDirectory = lastFolder;
                        if (uiState.ShowDialog(ofd) != DialogResult.OK)
                            break;

                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(ofd.FileName);
                        try
                        {
                            // Load failures, such as an unreadable or malformed settings file, are
                            // shown as a message and leave the current columns as they are.
                            grid5.LoadColumnSettings(ofd.FileName);
                        }
                        catch (Exception ex)
                        {
                            uiState.ShowMessage(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;

                case "View.SaveColumns":
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    using (ControlHelpMap sfdHelpMap = new ControlHelpMap(sfd, 25153))
                    {
                        sfd.ShowHelp = true;
                        // Same early return as LoadColumns when no grid is active; nothing is
                        // written.
                        IGrid grid5 = ToolDefs.GetActiveGrid(uiState);
                        if (grid5 == null)
                            return;
                        sfd.Filter = UiFileUtilities.ColumnsSettingsFileFilter;
                        sfd.DefaultExt = UiFileUtilities.ColumnsSettingsFileExtension;
                        string lastFolder = UIConfiguration.LastFileFolder;
                        if (lastFolder != null && Directory.Exists(lastFolder))
                            sfd.InitialDirectory = lastFolder;
                        if (uiState.ShowDialog(sfd) != DialogResult.OK)
                            break;

                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(sfd.FileName);
                        // Settings are written for the grid found before the dialog opened.
                        grid5.SaveColumnSettings(sfd.FileName);
                    }
                    break;

                case "View.UserColumnSettings1":
                case "View.UserColumnSettings2":
                case "View.UserColumnSettings3":
                case "View.UserColumnSettings4":
                    using (ShowWaitCursor waitCursor = new ShowWaitCursor())
                    {
                        // The path is recomputed because the file may have been removed since
                        // SetState enabled the item. A missing file silently ends Execute.
                        string filePathUserDefined
                            = UiFileUtilities.UserColumnSettingFile(GetUserColumnSettingsType(tool.Id),
                                                                    uiState.CurrentWorktableTabKey);
                        if (string.IsNullOrEmpty(filePathUserDefined) || !File.Exists(filePathUserDefined))
                            return;
                        // Multi-compound mode is switched on first, and the user settings are then
                        // loaded into the worktable pane in that mode.
                        uiState.WorktablePane.MultiCompound = true;
                        uiState.WorktablePane.LoadColumnSettings(filePathUserDefined);
                    }
                    break;

                case "View.EditUserColumnSettings":
                    // Opens the worktable's dialog for editing the user column settings; SetState
                    // enables it through the active grid's save/load support.
                    uiState.WorktablePane.ShowUserColumnSettingsDialog();
                    break;

                case "View.DoConcMode":
                    uiState.WorktablePane.DoConcMode();
                    break;

                case "View.DoCountMode":
                    uiState.WorktablePane.DoCountMode();
                    break;

                case "View.ArrangeCompoundsBy.Analytes":
                    // Setting CompoundKeySortType is all it takes; the check marks come from this
                    // same property through SetStateArrangeCompoundsBy.
                    uiState.WorktablePane.CompoundKeySortType = CompoundKeySortType.Analyte;
                    break;

                case "View.ArrangeCompoundsBy.Istd":
                    uiState.WorktablePane.CompoundKeySortType = CompoundKeySortType.ISTD;
                    break;

                case "View.ArrangeCompoundsBy.Mass":
                    uiState.WorktablePane.CompoundKeySortType = CompoundKeySortType.Mass;
                    break;

                case "View.ArrangeCompoundsBy.TuneMass":
                    uiState.WorktablePane.CompoundKeySortType = CompoundKeySortType.TuneMass;
                    break;

                //define the following items to keep the format consistent.
                case "View.Label.Layout":
                    break;

                case "View.ColumnSettings":
                    break;

                case "View.UserColumnSettings":
                    break;

                case "View.Label.ColumnSettings":
                    break;

                case "View.ArrangeCompoundsBy":
                    break;

                default:
                    // As in SetState, unknown ids are only traced, so a typo in a tool id shows up
                    // in the trace output rather than as an error.
                    Trace.WriteLine(Convert.ToString(tool.Id));
                    break;

            }
        }

        #endregion

        #region SetStateToolbars

        /// <summary>
        /// Handles ids of the form View.Toolbars.&lt;pane&gt;.&lt;toolbar&gt;. For the Main pane,
        /// the tool is enabled when the toolbar is found and checked when that toolbar is visible.
        /// For any other pane, it is enabled only while the pane exists and is visible, and checked
        /// only if the toolbar is also found and visible. For example, a worktable toolbar shows
        /// disabled and unchecked while the worktable pane is hidden.
        /// </summary>
        private static void SetStateToolbars(IUiState uiState, IToolState toolState)
        {
            ICheckToolState checkState = toolState as ICheckToolState;

            string paneId = GetPaneIdFromToolId(toolState.Id);
            if ("Main" == paneId)
            {
                IToolbar toolbar = GetToolbarFromToolId(uiState, toolState.Id);
                toolState.Enabled = (null != toolbar);
                if (null != checkState)
                    checkState.Checked = toolState.Enabled ? toolbar.Visible : false;
            }
            else
            {
                IPane p = uiState.GetPane(paneId);
                toolState.Enabled = (null != p) && p.Visible;
                if (null != checkState)
                {
                    IToolbar toolbar = GetToolbarFromToolId(uiState, toolState.Id);
                    checkState.Checked = toolState.Enabled ? (null != toolbar && toolbar.Visible) : false;
                }
            }
        }

        /// <summary>
        /// Returns the third dot-separated token only when there are at least four tokens. For
        /// example, "View.Toolbars.Main.X" gives "Main", while "View.Toolbars.Main" gives null.
        /// </summary>
        private static string GetPaneIdFromToolId(string toolId)
        {
            string[] tokens = toolId.Split('.');
            if (3 < tokens.Length)
                return tokens[2];
            return null;
        }

        private static IToolbar GetToolbarFromToolId(IUiState uiState, string toolId)
        {
            string[] tokens = toolId.Split('.');
            // An id with three or fewer tokens names no toolbar, so null is returned and callers
            // treat it as missing.
            if (3 >= tokens.Length) 	// must end with a toolbar id
                return null;

            string paneId = tokens[2];
            // Tokens from the fourth onward are joined with dots, so toolbar keys that contain
            // dots survive. For example, "View.Toolbars.Main.A.B" gives toolbar id "A.B".
            StringBuilder sb = new StringBuilder(tokens[3]);
            for (int i = 4; i < tokens.Length; i++)
            {
                sb.Append('.');
                sb.Append(tokens[i]);
            }
            string toolbarId = sb.ToString();

            // Only these five pane ids are resolved to a toolbar; any other pane id returns null.
            if ("Main" == paneId)
                return uiState.MainFrame.GetToolbar(toolbarId);
            if ("WorktablePane" == paneId)
                return uiState.WorktablePane.GetToolbar(toolbarId);
            if ("ChromSpecPane" == paneId)
                return uiState.ChromSpecPane.GetToolbar(toolbarId);
            if ("CalCurvePane" == paneId)
                return uiState.CalCurvePane.GetToolbar(toolbarId);
            if ("MethodTablePane" == paneId)
                return uiState.MethodTablePane.GetToolbar(toolbarId);
            return null;
        }

        #endregion

        #region SetupToolbarsMenus

        /// <summary>
        /// Rebuilds the toolbars popup from scratch each time. It clears the popup, then adds one
        /// check button per main-frame toolbar, skipping menu bars. After that come the toolbars of
        /// the worktable, compound information, calibration curve and method table panes, in that
        /// fixed order. Each id is registered with the toolbars manager only the first time it is
        /// seen, so repeated rebuilds reuse the existing tools.
        /// </summary>
        private static void SetupToolbarsMenus(IUiState uiState, IToolState toolState)
        {
            IPopupMenuToolState popupMenu = toolState as IPopupMenuToolState;

            if (null == popupMenu)
                return;
            popupMenu.Clear();

            IToolbarsManager manager = uiState.ToolbarsManager;
            const string cat = "View";

            const string paneId = "Main";
            IMainFrame mainFrame = uiState.MainFrame;
            foreach (string toolbarKey in mainFrame.GetToolbarIds())
            {
                IToolbar toolbar = mainFrame.GetToolbar(toolbarKey);
                if (toolbar.IsMenuBar)
                    continue;

                StringBuilder sb = new StringBuilder();
                // The id is built with the invariant culture as View.Toolbars.Main.<key>. This is
                // the same layout GetPaneIdFromToolId and GetToolbarFromToolId split apart.
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", "View.Toolbars", paneId, toolbarKey);
                if (!manager.ContainsTool(sb.ToString()))
                    manager.RegisterCheckButton(sb.ToString(), cat, toolbar.Caption, toolbar.Caption);
                popupMenu.Add(sb.ToString());
            }
            SetupToolbarsMenus(uiState, popupMenu, uiState.WorktablePane, "WorktablePane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.ChromSpecPane, "ChromSpecPane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.CalCurvePane, "CalCurvePane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.MethodTablePane, "MethodTablePane");

        }

        /// <summary>
        /// Appends one pane's toolbars to the popup. index records the item count before this pane
        /// adds anything.
        /// </summary>
        private static void SetupToolbarsMenus(IUiState uiState, IPopupMenuToolState popupMenu, IPane pane,
                                                string paneId)
        {
            IToolbarsManager manager = uiState.ToolbarsManager;
            const string cat = "View";
            int index = popupMenu.Count;

            foreach (string toolbarKey in pane.GetToolbarIds())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", "View.Toolbars", paneId, toolbarKey);
                if (!manager.ContainsTool(sb.ToString()))
                {
                    IToolbar toolbar = pane.GetToolbar(toolbarKey);
                    manager.RegisterCheckButton(sb.ToString(), cat, toolbar.Caption, toolbar.Caption);
                }
                popupMenu.Add(sb.ToString());
            }

            // A separator goes in front of this pane's group only if earlier items exist and this
            // pane added at least one. For example, with 3 main toolbars and 2 worktable toolbars,
            // index is 3, the count becomes 5, and the separator is inserted at 3. A pane with no
            // toolbars adds no separator.
            if (0 < index && index < popupMenu.Count)
                popupMenu.InsertSeparator(index);
        }

        #endregion

        #region SetupAddColumnAfter

        /// <summary>
        /// Fills a popup with one button per hidden column of the grid's last logical band, sorted
        /// by caption. Each early return leaves the popup empty, because it was cleared first.
        /// </summary>
        private static void SetupAddColumnAfter(IUiState uiState, IToolState toolState)
        {
            IPopupMenuToolState popupMenu = toolState as IPopupMenuToolState;

            if (null == popupMenu)
                return;
            popupMenu.Clear();
            
            IGrid grid = ToolUtils.GetActiveGrid(uiState);
            if (grid == null)
                return;

            string bandName = grid.LastLogicalBandName;
            if (bandName == null)
                return;

            string[] columnNames = grid.GetColumnNames(bandName);
            if (columnNames == null)
                return;

            using (new ShowWaitCursor())
            {
                SortedList<string, string> sortedMenu = new SortedList<string, string>();
                IToolbarsManager manager = uiState.ToolbarsManager;
                const string cat = "View";

                foreach (string columnName in columnNames)
                {
                    if (grid.IsColumnVisible(bandName, columnName))
                        continue;

                    StringBuilder sb = new StringBuilder();
                    // Menu ids take the form View.AddColumnAfter.<band>.<column>.
                    // ExecuteAddColumnAfter splits them on dots, so band and column names
                    // containing a dot produce ids it ignores.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", "View.AddColumnAfter",
                                    bandName, columnName);
                    string menuId = sb.ToString();

                    string menuCaption = grid.GetColumnCaption(bandName, columnName);

                    // Buttons are registered once per id and reused on later rebuilds; the caption
                    // read now is used only at first registration.
                    if (!manager.ContainsTool(menuId))
                        manager.RegisterButton(menuId, cat, menuCaption, menuCaption);

                    // Captions are the sort keys. A caption already in the list is extended with
                    // the unique menu id so that every hidden column keeps its own entry.
                    string sortKey = sortedMenu.ContainsKey(menuCaption)
                                     ? menuCaption + " " + menuId
                                     : menuCaption;
                    sortedMenu.Add(sortKey, menuId);
                }

                // SortedList keeps its keys in order, so the popup lists hidden columns
                // alphabetically by caption, using the list's default string comparer.
                foreach (string caption in sortedMenu.Keys)
                {
                    popupMenu.Add(sortedMenu[caption]);
                }
            }
        }

        private static void ExecuteAddColumnAfter(IUiState uiState, IToolState toolState)
        {
            // Recovers band and column from the menu id built in SetupAddColumnAfter. Any id that
            // does not have exactly four dot-separated tokens is ignored.
            string[] tokens = toolState.Id.Split('.');
            if (4 != tokens.Length) return;

            string bandName = tokens[2];
            string columnName = tokens[3];

            IGrid grid = ToolUtils.GetActiveGrid(uiState);
            if (grid == null)
                return;

            // The column is shown with the grid's LastLogicalColumnName as the third argument,
            // which is the column the user last acted on.
            grid.ShowColumn(bandName, columnName, grid.LastLogicalColumnName);
        }

        private static void SetLayoutButtonState(IToolState toolState, IUiState uiState, string layoutName)
        {
            // While a method is being edited, the method window's layout decides the check marks;
            // otherwise the main window layout decides them.
            WindowLayout curLayout = uiState.EditingMethod
                                     ? uiState.MethodWindowLayout
                                     : uiState.WindowLayout;
            ICheckToolState checkState = toolState as ICheckToolState;
            // Tools that are not check tools get no check mark, so nothing is set.
            if (checkState == null)
                return;
            // Each layout id is checked only when the current layout is its own value, and then
            // returns early. Every other path, including an unknown id, falls through and clears
            // the check mark, so at most the matching button is checked.
            switch (layoutName)
            {
                case "View.Layout.Layout1":
                    if (curLayout == WindowLayout.TableTop)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

                case "View.Layout.Layout2":
                    if (curLayout == WindowLayout.TableLeft)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

                case "View.Layout.Layout3":
                    if (curLayout == WindowLayout.TableRight)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

                case "View.Layout.TableOnly":
                    if (curLayout == WindowLayout.TableMax)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

                case "View.Layout.CompoundInfoOnly":
                    if (curLayout == WindowLayout.CompoundMax)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

                case "View.Layout.CalibrationOnly":
                    if (curLayout == WindowLayout.CalibrationMax)
                    {
                        checkState.Checked = true;
                        return;
                    }
                    break;

            }
            checkState.Checked = false;
        }

        /// <summary>
        /// Maps the four user column settings ids to their UserColumnSettingsType value as an int.
        /// Any other id yields -1, and that is what gets passed to
        /// UiFileUtilities.UserColumnSettingFile.
        /// </summary>
        private static int GetUserColumnSettingsType(string id)
        {
            int userSettingsType = -1;
            switch (id)
            {
                case "View.UserColumnSettings1":
                    userSettingsType = (int)
                                       UiFileUtilities.UserColumnSettingsType.Type1;
                    break;

                case "View.UserColumnSettings2":
                    userSettingsType = (int)
                                       UiFileUtilities.UserColumnSettingsType.Type2;
                    break;

                case "View.UserColumnSettings3":
                    userSettingsType = (int)
                                       UiFileUtilities.UserColumnSettingsType.Type3;
                    break;


                case "View.UserColumnSettings4":
                    userSettingsType = (int)
                                       UiFileUtilities.UserColumnSettingsType.Type4;
                    break;


            }

            return userSettingsType;
        }

        private static void SetStateArrangeCompoundsBy(IUiState uiState, IToolState toolState,
                                                       CompoundKeySortType key)
        {
            // The arrange-by items are blocked only while a command or a process-from-acquisition
            // run is active; method editing does not disable them.
            toolState.Enabled = !uiState.IsCommandRunning && !uiState.IsProcessFromAcqRunning;
            ICheckToolState checkState = toolState as ICheckToolState;
            if (null != checkState)
                checkState.Checked = uiState.WorktablePane.CompoundKeySortType == key;
        }

        #endregion
    }
}
