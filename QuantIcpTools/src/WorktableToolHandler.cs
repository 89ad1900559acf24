/*
 * Drives the Worktable toolbar and its outlier menus. SetState decides, per tool id, whether a
 * tool is enabled, visible, checked or what caption it shows, by reading the IUiState and its
 * worktable pane. Execute acts on the same id strings. Each filter or display id has a SetState
 * helper that copies the pane's flags into the check mark and an Execute helper that changes those
 * flags, so the next SetState pass shows the new state. Full-quant tools are visible only on the
 * FullQuant tab and semi-quant tools only on the SemiQuant tab.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
#region Using
using System;

using System.Diagnostics;
using Infragistics.Win.UltraWinToolbars;
#endregion

/// <summary>
/// Contains methods to respond to the Tools events.
/// </summary>
public class WorktableToolHandler : IToolHandler
{
    #region Fields

    /// <summary>
    /// Base text of the category; only the derived CatWarning below is passed to the trace calls.
    /// </summary>
    private const string CatBase = "WorktableToolHandler";           /// Trace catagory.
    /// <summary>
    /// Unknown-id messages are written with the category text "[WARNING] WorktableToolHandler".
    /// </summary>
    private const string CatWarning = "[WARNING] " + CatBase;            /// Warning trace catagory.

    #endregion Fields

    #region Methods

    /// <summary>
    /// Initializes a state of the given <see base="IToolState"/> object.
    /// </summary>
    /// <param name="toolState">A <see base="IToolState"/> object to be initialized.</param>
    /// <param name="objUiStatus">A ICP-MS Viewer UI state object.</param>
    public void SetState(IToolState toolState, object objUiStatus)
    {
        // The handler expects an IUiState here; the as-cast gives null for any other object, and
        // only the context-menu and default cases would run without reading it.
        IUiState uiState = objUiStatus as IUiState;

        // Each case sets only the properties it names, so any property a case leaves out keeps the
        // value the tool already had; for example the navigation buttons never touch Visible.
        switch ( toolState.Id )
        {
            // toolbar - Worktable command panel
            case "Worktable.PrevSample":
                // Navigation is blocked while a command runs or a method is being edited, and
                // otherwise follows the neighbour flag; for example on the first sample
                // HasPrevSample is false and the button greys out.
                toolState.Enabled = !uiState.IsCommandRunning &&
                                    !uiState.EditingMethod &&
                                     uiState.HasPrevSample;
                break;

            case "Worktable.NextSample":
                toolState.Enabled = !uiState.IsCommandRunning &&
                                    !uiState.EditingMethod &&
                                     uiState.HasNextSample;
                break;

            case "Worktable.PrevCompound":
                toolState.Enabled = !uiState.IsCommandRunning &&
                                    !uiState.EditingMethod &&
                                     uiState.HasPrevCompound;
                break;

            case "Worktable.NextCompound":
                toolState.Enabled = !uiState.IsCommandRunning &&
                                    !uiState.EditingMethod &&
                                     uiState.HasNextCompound;
                break;

            // These labels and the compound filter need only a loaded batch outside method
            // editing, on any worktable tab.
            case "Worktable.Label.Sample":
            case "Worktable.Label.TimeSegment":
            case "Worktable.Label.Compound":
            case "Worktable.Label.SampleType":
            case "SystemTool.CompoundFilter":
                toolState.Enabled = uiState.HasBatch &&
                                    !uiState.EditingMethod;
                break;
            case "Worktable.Label.TuneStep":
                // GetAnalysisMode is a string, so it is compared with the enum member's name; only
                // Spectrum mode enables this label.
                toolState.Enabled = uiState.HasBatch &&
                                    !uiState.EditingMethod &&
                                    uiState.GetAnalysisMode == System.Enum.GetName(typeof(AnalysisMode), AnalysisMode.Spectrum);
                break;

            case "Worktable.Label.ISTD":
                // Requires the FullQuant tab, an ISTD and no method editing; unlike its neighbours
                // it does not test HasBatch.
                toolState.Enabled = ( uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant &&
                                      uiState.HasIstd && !uiState.EditingMethod );
                break;

            case "Worktable.TextBox.ISTD":
                // The text box needs Enabled, ReadOnly and its text kept in step, so it has its
                // own helper.
                UpdateIstdTextBox( uiState, toolState );
                break;

            case "Worktable.Label.FQOutlier":
            case "Worktable.SelectOutliers":
                // Disabled while QC check is on, but Visible depends only on the tab, so on the
                // FullQuant tab these tools stay visible and greyed out whenever any other
                // condition fails.
                toolState.Enabled = uiState.HasBatch &&
                                    !uiState.EditingMethod &&
                                    uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant &&
                                   !uiState.QCCheckOn;
                toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant );
                break;

            case "Worktable.FilterOutliersHighLow":
                // The two flags choose the OutlierFilterType the helper compares with: (true,true)
                // HighLow, (true,false) High, (false,true) Low, (false,false) None.
                SetStateFilterOutlier( uiState, toolState, true, true );
                break;

            case "Worktable.FilterOutliersHigh":
                SetStateFilterOutlier( uiState, toolState, true, false );
                break;

            case "Worktable.FilterOutliersLow":
                SetStateFilterOutlier( uiState, toolState, false, true );
                break;

            case "Worktable.FilterOutliersNone":
                SetStateFilterOutlier( uiState, toolState, false, false );
                break;

            case "Worktable.DisplayFQOutlierCurveFitR":
                // The string is the outlier type key passed to the pane; the matching Execute case
                // uses the same key, so the two must be changed together.
                SetStateDisplayFQOutlier( uiState, toolState, "CurveFitR" );
                break;
            case "Worktable.DisplayFQOutlierIstdRecPer":
                SetStateDisplayFQOutlier( uiState, toolState, "IstdRecoveryPercent" );
                break;
            case "Worktable.DisplayFQOutlierQCLevel":
                SetStateDisplayFQOutlier( uiState, toolState, "QCLevel" );
                break;
            case "Worktable.DisplayFQOutlierCountRsd":
                SetStateDisplayFQOutlier( uiState, toolState, "CountRSD" );
                break;
            case "Worktable.DisplayFQOutlierBlank":
                SetStateDisplayFQOutlier( uiState, toolState, "BlankConcCheck" );
                break;
            case "Worktable.DisplayFQOutlierCalibConc":
                SetStateDisplayFQOutlier( uiState, toolState, "CalibConc" );
                break;

            // Sample Type filter - outliers
            case "Worktable.Label.SQOutlier":
            case "Worktable.SelectSQOutliers":
                // Semi-quant counterpart of the outlier selection tools; here no QC-check
                // condition applies.
                toolState.Enabled = uiState.HasBatch
                                    && !uiState.EditingMethod
                                    && ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant );
                toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant );
                break;

            case "Worktable.FilterSQOutliersDetect":
                // true makes the helper match SQOutlierFilterType.Detect, false matches None.
                SetStateFilterSQOutlier( uiState, toolState, true );
                break;

            case "Worktable.FilterSQOutliersNone":
                SetStateFilterSQOutlier( uiState, toolState, false );
                break;

            case "Worktable.DisplayBkg":
                SetStateDisplaySQOutlier( uiState, toolState, "BKG" );
                break;
            case "Worktable.DisplayArgide":
                SetStateDisplaySQOutlier( uiState, toolState, "ARGIDE" );
                break;
            case "Worktable.DisplayOxide":
                SetStateDisplaySQOutlier( uiState, toolState, "OXIDE" );
                break;
            case "Worktable.DisplayDcharge":
                SetStateDisplaySQOutlier( uiState, toolState, "DCHARGE" );
                break;
            case "Worktable.DisplayDimer":
                SetStateDisplaySQOutlier( uiState, toolState, "DIMER" );
                break;
            case "Worktable.DisplayHydride":
                SetStateDisplaySQOutlier( uiState, toolState, "HYDRIDE" );
                break;
            case "Worktable.DisplayIsotope":
                SetStateDisplaySQOutlier( uiState, toolState, "ISOTOPE" );
                break;

            case "Worktable.ShowIstdStabilityGraph":
                // Enabled only while the pane has no stability graph, so the button cannot open a
                // second one; this case does not need a loaded batch.
                toolState.Enabled = !uiState.EditingMethod &&
                                    !uiState.WorktablePane.HasIstdStabilityGraph;
                break;

            case "Worktable.FillDown":
                toolState.Enabled = uiState.HasBatch &&
                                    !uiState.EditingMethod &&
                                    uiState.WorktablePane.CanFillDown;
                break;

            case "Worktable.ISTDReferenceValue":
                toolState.Enabled = uiState.HasBatch &&
                                    !uiState.EditingMethod &&
                                    uiState.WorktablePane.HasRow;

                // The tool keeps one id but swaps its caption: when a reset is possible the text
                // comes from resource key Caption.Tool.Worktable.ISTDReferenceValueReset,
                // otherwise from Caption.Tool.Worktable.ISTDReferenceValue; Execute calls
                // ISTDReferenceFile in both cases.
                if ( uiState.WorktablePane.CanResetISTDReferenceValue )
                {
                    toolState.Text = ToolUtils.GetToolsCaption( "Worktable.ISTDReferenceValueReset" );
                }
                else
                {
                    toolState.Text = ToolUtils.GetToolsCaption( "Worktable.ISTDReferenceValue" );
                }

                break;

            // Check RejectColumnForRepData tool state
            case "Worktable.RejectColumnForRepData":
                // SetCheckToolState clears the check mark whenever the tool is disabled, so for
                // example in detail mode it shows unchecked even if RejectColumnForRepData is
                // true.
                ToolUtils.SetCheckToolState( toolState,
                                             uiState.EditingMethod == false &&
                                             uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant  &&
                                             uiState.IsCommandRunning == false &&
                                             uiState.IsProcessFromAcqRunning == false &&
                                             uiState.WorktablePane.DetailMode == false,
                                             uiState.WorktablePane.RejectColumnForRepData );
                break;

            // context Menu
            case "ContextMenu.Worktable":
            // Context-menu ids need no state change; listing them keeps them out of the unknown-id
            // warning.
            case "ContextMenu.WorktableColumn":
            case "ContextMenu.WorktableHeader":
            case "ContextMenu.WorktableRow":
                break;

            default:
                // TraceError is true at the switch's Error level and above, so unexpected ids are
                // logged even with minimal tracing.
                Trace.WriteLineIf( TraceSettings.TraceError, @"Unknown tool id: " + toolState.Id, CatWarning );
                break;
        }
    }

    /// <summary>
    /// Execute a command corresponding to the given <see cref="IToolState"/> object.
    /// </summary>
    /// <param name="tool">A <see cref="IToolState"/> object.</param>
    /// <param name="objUiState">A ICP-MS Viewer UI state object.</param>
     public void Execute(IToolState tool, object objUiState)
    {
        IUiState uiState = objUiState as IUiState;

        switch ( tool.Id )
        {
            case "Worktable.PrevSample":
                uiState.PrevSample();
                break;

            case "Worktable.NextSample":
                uiState.NextSample();
                break;

            case "Worktable.PrevCompound":
                // The wait cursor object is disposed at the end of the block, after both calls,
                // even if one throws; scrolling comes after the move so the pane brings the newly
                // current compound into view.
                using ( new ShowWaitCursor() )
                {
                    uiState.PrevCompound();
                    uiState.WorktablePane.ScrollToCurrentElement();
                }

                break;

            case "Worktable.NextCompound":
                using ( new ShowWaitCursor() )
                {
                    uiState.NextCompound();
                    uiState.WorktablePane.ScrollToCurrentElement();
                }

                break;

            // OutliersDialog
            case "Worktable.SelectOutliers":
                uiState.WorktablePane.ShowOutliersDialog();
                break;

            // FQ OutlierFilterType--
            case "Worktable.FilterOutliersHighLow":
                // Every filter click goes through the same toggle, which switches filtering off
                // when the clicked type is already active.
                ExecuteFilterOutliers( uiState, OutlierFilterType.HighLow );
                break;
            case "Worktable.FilterOutliersHigh":
                ExecuteFilterOutliers( uiState, OutlierFilterType.High );
                break;
            case "Worktable.FilterOutliersLow":
                ExecuteFilterOutliers( uiState, OutlierFilterType.Low );
                break;
            case "Worktable.FilterOutliersNone":
                ExecuteFilterOutliers( uiState, OutlierFilterType.None );
                break;

            // FQOutlierType--
            case "Worktable.DisplayFQOutlierCurveFitR":
                // Same outlier type keys as the matching SetState cases.
                ExecuteDisplayFQOutlier( uiState, tool, "CurveFitR" );
                break;
            case "Worktable.DisplayFQOutlierIstdRecPer":
                ExecuteDisplayFQOutlier( uiState, tool, "IstdRecoveryPercent" );
                break;
            case "Worktable.DisplayFQOutlierQCLevel":
                ExecuteDisplayFQOutlier( uiState, tool, "QCLevel" );
                break;
            case "Worktable.DisplayFQOutlierCountRsd":
                ExecuteDisplayFQOutlier( uiState, tool, "CountRSD" );
                break;
            case "Worktable.DisplayFQOutlierBlank":
                ExecuteDisplayFQOutlier( uiState, tool, "BlankConcCheck" );
                break;
            case "Worktable.DisplayFQOutlierCalibConc":
                ExecuteDisplayFQOutlier( uiState, tool, "CalibConc" );
                break;

            // SQOutliersDialog --
            case "Worktable.SelectSQOutliers":
                uiState.WorktablePane.ShowSQOutliersDialog();
                break;

            // SQ FileterType--
            case "Worktable.FilterSQOutliersDetect":
                // The semi-quant filter has only the Detect and None choices.
                ExecuteFilterSQOutliers( uiState, SQOutlierFilterType.Detect );
                break;
            case "Worktable.FilterSQOutliersNone":
                ExecuteFilterSQOutliers( uiState, SQOutlierFilterType.None );
                break;

            // SQOuterlierType--
            case "Worktable.DisplayBkg":
                ExecuteDisplaySQOutlier( uiState, tool, "BKG" );
                break;
            case "Worktable.DisplayArgide":
                ExecuteDisplaySQOutlier( uiState, tool, "ARGIDE" );
                break;
            case "Worktable.DisplayOxide":
                ExecuteDisplaySQOutlier( uiState, tool, "OXIDE" );
                break;
            case "Worktable.DisplayDcharge":
                ExecuteDisplaySQOutlier( uiState, tool, "DCHARGE" );
                break;
            case "Worktable.DisplayDimer":
                ExecuteDisplaySQOutlier( uiState, tool, "DIMER" );
                break;
            case "Worktable.DisplayHydride":
                ExecuteDisplaySQOutlier( uiState, tool, "HYDRIDE" );
                break;
            case "Worktable.DisplayIsotope":
                ExecuteDisplaySQOutlier( uiState, tool, "ISOTOPE" );
                break;

            // some worktable toolbar buttons
            case "Worktable.ShowIstdStabilityGraph":
                uiState.WorktablePane.ShowIstdStabilityGraph();
                break;

            case "Worktable.FillDown":
                uiState.WorktablePane.FillDown();
                break;

            case "Worktable.ISTDReferenceValue":
                uiState.WorktablePane.ISTDReferenceFile();
                break;

            // Execute RejectColumnForRepData tool
            case "Worktable.RejectColumnForRepData":
                // Flips the pane flag; the next SetState pass reads it back into the check mark.
                uiState.WorktablePane.RejectColumnForRepData = !uiState.WorktablePane.RejectColumnForRepData;
                break;

            // Labels do nothing when clicked; listing them keeps them out of the unknown-tool
            // trace.
            case "Worktable.Label.FQOutlier":
                break;
            case "Worktable.Label.SQOutlier":
                break;
            default:

                Trace.WriteLineIf( TraceSettings.TraceError, @"Unknown tool executed: " + tool.Id, CatWarning );
                break;
        }
    }

    #endregion Methods

    #region Private Methods

    #region SetState's Method
    /// <summary>
    /// Enabled needs a batch, no method editing, the FullQuant tab and QC check off; the check mark
    /// is false when disabled or when filtering is off, and otherwise true only for the tool whose
    /// flag pair matches the pane's OutlierFilterType.
    /// </summary>
    private static void SetStateFilterOutlier( IUiState uiState,
                                               IToolState toolState,
                                               bool high,
                                               bool low )
    {
        // Set Enabled property of each tool
        toolState.Enabled = ( uiState.HasBatch &&
                              !uiState.EditingMethod &&
                              uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant &&
                              uiState.QCCheckOn == false );
        toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant );

        // Set Checked property of each checked tool
        ICheckToolState checkToolState = toolState as ICheckToolState;
        // Plain buttons have no check mark, so after Enabled and Visible there is nothing more to
        // set.
        if ( checkToolState == null )
        {
            return;
        }

        if ( !toolState.Enabled )
        {
            checkToolState.Checked = false;
        }
        else
        {
            IWorktablePane worktablePane = uiState.WorktablePane;

            if ( !worktablePane.FilterOutliers )
            {
                checkToolState.Checked = false;
            }
            else
            {
                // For example, with filtering on and type Low, only the (false,true) tool is
                // checked and the HighLow, High and None tools are cleared, so at most one of the
                // four shows a check.
                OutlierFilterType type = worktablePane.OutlierFilterType;

                if ( high )
                {
                    if ( low )
                    {
                        checkToolState.Checked = ( OutlierFilterType.HighLow == type );
                    }
                    else
                    {
                        checkToolState.Checked = ( OutlierFilterType.High == type );
                    }
                }
                else
                {
                    if ( low )
                    {
                        checkToolState.Checked = ( OutlierFilterType.Low == type );
                    }
                    else
                    {
                        checkToolState.Checked = ( OutlierFilterType.None == type );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works as a radio group with an off state: choosing the active type again turns filtering
    /// off, and any other choice switches to that type and turns filtering on. With filtering on
    /// and type High, a High click turns it off and a Low click gives Low; with filtering off, a
    /// High click gives High with filtering on.
    /// </summary>
    private static void ExecuteFilterOutliers( IUiState uiState,
                                               OutlierFilterType filterType )
    {
        IWorktablePane worktablePane = uiState.WorktablePane;

        if ( worktablePane.FilterOutliers &&
             filterType == worktablePane.OutlierFilterType )
        {
            worktablePane.FilterOutliers = false;
        }
        else
        {
            // The type is set before filtering is switched on, so filtering starts with the chosen
            // type in place; FilterOutliers is written only when it changes.
            worktablePane.OutlierFilterType = filterType;

            if ( !worktablePane.FilterOutliers )
            {
                worktablePane.FilterOutliers = true;
            }
        }
    }

    /// <summary>
    /// Same enable and visibility rule as the filter tools; the check mark comes from the pane's
    /// flag for the given outlierType key.
    /// </summary>
    private static void SetStateDisplayFQOutlier( IUiState uiState,
                                                  IToolState toolState,
                                                  string outlierType )
    {
        // Set Enabled property of each tool
        toolState.Enabled = ( uiState.HasBatch &&
                              !uiState.EditingMethod &&
                              uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant &&
                              uiState.QCCheckOn == false );
        toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant );

        // Set Checked property of each checked tool
        ICheckToolState checkToolState = toolState as ICheckToolState;
        if ( checkToolState == null )
        {
            return;
        }

        if ( !toolState.Enabled )
        {
            checkToolState.Checked = false;
        }
        else
        {
            checkToolState.Checked = uiState.WorktablePane.GetStateDiaplyFQSamplesOnly( outlierType );
        }
    }

    /// <summary>
    /// Uses the check mark as it reads when Execute runs. Checked goes to the HighLow filter
    /// toggle, which turns filtering off if HighLow filtering is already on and otherwise turns it
    /// on with HighLow. Unchecked asks the pane to show only the samples of this outlier type.
    /// </summary>
    private static void ExecuteDisplayFQOutlier( IUiState uiState,
                                                 IToolState toolState,
                                                 string outlierType )
    {
        ICheckToolState checkToolState = toolState as ICheckToolState;
        // A tool without a check mark has no state to act on, so nothing happens.
        if ( checkToolState == null )
        {
            return;
        }

        if ( checkToolState.Checked )
        {
            ExecuteFilterOutliers( uiState, OutlierFilterType.HighLow );
        }
        else
        {
            uiState.WorktablePane.DisplayFQSamplesOnly( outlierType );
        }
    }

    /// <summary>
    /// Semi-quant mirror of SetStateFilterOutlier with two choices: detect true checks the tool
    /// when the pane filters with Detect, false when it filters with None. The enable rule has no
    /// QC-check condition.
    /// </summary>
    private static void SetStateFilterSQOutlier( IUiState uiState,
                                                 IToolState toolState,
                                                 bool detect )
    {
        // Set Enabled property of each tool
        toolState.Enabled = ( uiState.HasBatch
                              && !uiState.EditingMethod
                              && ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant ) );
        toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant );
        ICheckToolState checkToolState = toolState as ICheckToolState;
        if ( checkToolState == null )
        {
            return;
        }

        if ( !toolState.Enabled )
        {
            checkToolState.Checked = false;
        }
        else
        {
            IWorktablePane worktablePane = uiState.WorktablePane;

            if ( !worktablePane.FilterSQOutliers )
            {
                checkToolState.Checked = false;
            }
            else
            {
                SQOutlierFilterType sqType = worktablePane.SQOutlierFilterType;

                if ( detect )
                {
                    checkToolState.Checked = ( SQOutlierFilterType.Detect == sqType );
                }
                else
                {
                    checkToolState.Checked = ( SQOutlierFilterType.None == sqType );
                }
            }
        }
    }

    /// <summary>
    /// Same toggle as ExecuteFilterOutliers on the semi-quant flags. With filtering on and type
    /// Detect, a Detect click turns it off, while a None click switches the type to None and keeps
    /// filtering on.
    /// </summary>
    private static void ExecuteFilterSQOutliers( IUiState uiState,
                                                 SQOutlierFilterType filterType )
    {
        IWorktablePane worktablePane = uiState.WorktablePane;

        if ( worktablePane.FilterSQOutliers &&
             filterType == worktablePane.SQOutlierFilterType )
        {
            worktablePane.FilterSQOutliers = false;
        }
        else
        {
            worktablePane.SQOutlierFilterType = filterType;

            if ( !worktablePane.FilterSQOutliers )
            {
                worktablePane.FilterSQOutliers = true;
            }
        }
    }

    /// <summary>
    /// Enable and visibility follow the semi-quant filter tools; the check mark comes from the
    /// pane's flag for this outlier type key.
    /// </summary>
    private static void SetStateDisplaySQOutlier( IUiState uiState,
                                                  IToolState toolState,
                                                  string outlierType )
    {
        // Set Enabled property of each tool
        toolState.Enabled = ( uiState.HasBatch
                              && !uiState.EditingMethod
                              && ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant ) );
        toolState.Visible = ( uiState.CurrentWorktableTabKey == WorktableTabKey.SemiQuant );
        ICheckToolState checkToolState = toolState as ICheckToolState;
        if ( checkToolState == null )
        {
            return;
        }

        if ( !toolState.Enabled )
        {
            checkToolState.Checked = false;
        }
        else
        {
            checkToolState.Checked = uiState.WorktablePane.GetStateDiaplySQSamplesOnly( outlierType );
        }
    }

    /// <summary>
    /// Checked goes to the Detect filter toggle; unchecked asks the pane to show only the samples
    /// of this semi-quant outlier type.
    /// </summary>
    private static void ExecuteDisplaySQOutlier( IUiState uiState,
                                                 IToolState toolState,
                                                 string outlierType )
    {
        ICheckToolState checkToolState = toolState as ICheckToolState;
        if ( checkToolState == null )
        {
            return;
        }

        if ( checkToolState.Checked )
        {
            ExecuteFilterSQOutliers( uiState, SQOutlierFilterType.Detect );
        }
        else
        {
            uiState.WorktablePane.DisplaySQSamplesOnly( outlierType );
        }
    }

    /// <summary>
    /// Keeps the ISTD box read-only and showing the current ISTD compound name while it is enabled
    /// and no command runs; otherwise the box is emptied.
    /// </summary>
    private static void UpdateIstdTextBox( IUiState uiState, IToolState toolState )
    {
        // Set Enabled property of each tool
        toolState.Enabled = ( uiState.HasBatch &&
                              !uiState.EditingMethod &&
                              uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant &&
                               uiState.HasIstd );
        // Tool states that are not text boxes get only the Enabled value above.
        ITextBoxToolState textBox = toolState as ITextBoxToolState;
        if ( textBox == null )
        {
            return;
        }

        // Set to read-only on each pass so the user cannot type into it; the property is written
        // only when it differs.
        if ( !textBox.ReadOnly )
        {
            textBox.ReadOnly = true;
        }

        // textBox is the same object as toolState, so this reads the Enabled value assigned above.
        if ( textBox.Enabled && !uiState.IsCommandRunning )
        {
            string strText = textBox.Text;
            string strCurrent = uiState.GetCurrentIstdCompoundName();
            // The compare is case-sensitive and culture-invariant, and the text is rewritten only
            // when it differs; for example "Ge" and "ge" count as different. Two nulls compare
            // equal, but a null and a name do not.
            if ( String.Compare( strText, strCurrent, false,
                                 System.Globalization.CultureInfo.InvariantCulture ) != 0 )
            {
                textBox.Text = strCurrent;
            }
        }
        else
        {
            // While the box is disabled or a command is running, it shows nothing rather than an
            // out-of-date name.
            textBox.Text = string.Empty;
        }
    }
    #endregion SetState's Method
    #endregion Private Methods
}
} // Agilent.MassMelvavelmetry.Icpms.DataAnalysis
