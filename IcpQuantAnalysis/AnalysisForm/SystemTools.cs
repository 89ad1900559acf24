/*
 * Connects the analysis form's system toolbar tools to its DataNavigator. SystemTools takes the
 * form's DataNavigator, WorktablePane and ToolbarsManager, builds three handlers from them,
 * registers each under a category name and then initializes them. WorktableSystemToolHandler
 * defines three combo boxes: tune step, compound filter and sample type. It fills their lists just
 * before a dropdown opens, writes the user's choice back to the navigator in Execute, and keeps
 * the enabled state and shown selection in line with the navigator through SetState and its
 * navigator event handlers. The sample-type combo shows no list; opening it posts a filter dialog
 * positioned under the tool.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region SystemTools
    /// <summary>
    /// Owns the three system tool handlers for one AnalysisForm. The constructor only stores the
    /// form, so no handler exists until Initialize runs; Dispose checks each field for null and is
    /// harmless before Initialize.
    /// </summary>
    internal class SystemTools
    {
        private AnalysisForm m_mainForm;
        private WorktableSystemToolHandler m_worktableSystemToolHandler;
        private ChromSpecSystemToolHandler m_chromspecSystemToolHandler;
        private CalibrationSystemToolHandler m_calibrationSystemToolHandler;

        internal SystemTools(AnalysisForm mainForm)
        {
            m_mainForm = mainForm;
        }
        ~SystemTools()
        {
        }

        /// <summary>
        /// Each handler is disposed and its field set to null, so calling this a second time does
        /// nothing more to the handlers.
        /// </summary>
        internal void Dispose()
        {
            if (null != m_worktableSystemToolHandler)
            {
                m_worktableSystemToolHandler.Dispose();
                m_worktableSystemToolHandler = null;
            }
            if (null != m_chromspecSystemToolHandler)
            {
                m_chromspecSystemToolHandler.Dispose();
                m_chromspecSystemToolHandler = null;
            }
            if (null != m_calibrationSystemToolHandler)
            {
                m_calibrationSystemToolHandler.Dispose();
                m_calibrationSystemToolHandler = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers are created first, then registered as category handlers, then initialized.
        /// Because registration comes before each handler's Initialize, the worktable handler's
        /// category already has a handler when that Initialize adds its tools.
        /// </summary>
        internal void Initialize()
        {
            m_worktableSystemToolHandler = new WorktableSystemToolHandler(
                m_mainForm.DataNavigator,
                m_mainForm.WorktablePane,
                m_mainForm.ToolbarsManager);

            m_chromspecSystemToolHandler = new ChromSpecSystemToolHandler(
                m_mainForm.DataNavigator,
                m_mainForm.ToolbarsManager);

            m_calibrationSystemToolHandler = new CalibrationSystemToolHandler(
                m_mainForm.DataNavigator,
                m_mainForm.ToolbarsManager);

            // These category strings must match the Category set on each tool definition, such as
            // "SystemTool.Worktable" in WorktableSystemToolHandler.Initialize, for the toolbar to
            // route a tool to its handler.
            m_mainForm.ToolbarsManager.AddCategoryHandler(new CategoryToolHandler(
                "SystemTool.Worktable",
                m_worktableSystemToolHandler));
            m_mainForm.ToolbarsManager.AddCategoryHandler(new CategoryToolHandler(
                "SystemTool.ChromSpec",
                m_chromspecSystemToolHandler));
            m_mainForm.ToolbarsManager.AddCategoryHandler(new CategoryToolHandler(
                "SystemTool.Calibration",
                m_calibrationSystemToolHandler));

            m_worktableSystemToolHandler.Initialize();
            m_calibrationSystemToolHandler.Initialize();
            m_chromspecSystemToolHandler.Initialize(); 
        }
    }
    #endregion SystemTools

    #region WorktableSystemToolHandler
    /// <summary>
    /// Runs the worktable combo-box tools. Execute pushes a chosen item into the DataNavigator,
    /// SetState refreshes enabled state and the shown item, and Dropdown rebuilds a list on demand.
    /// </summary>
    internal class WorktableSystemToolHandler : IToolHandler, IToolBeforeDropdownHandler
    {
        /// <summary>
        /// Signature used with BeginInvoke so the sample-type dialog can be opened later with the
        /// tool's screen bounds.
        /// </summary>
        private delegate void ShowSampleTypeDialogMethod(Rectangle toolBounds);

        #region Members
        const string CatBase = "WorktableSystemToolHandler";
        const string CatEnter = "[ENTER] " + CatBase;
        const string CatFinish = "[FINISH] " + CatBase;
        const string CatError = "[ERROR] " + CatBase;
        const string CatVerbose = "[VERBOSE] " + CatBase;


        private DataNavigator m_dataNavigator;
        private Worktable m_worktable;
        private ToolbarsManager m_toolbarsManager;
        /// <summary>
        /// Becomes true after SetState first registers this handler as the compound filter's
        /// before-dropdown handler, so that registration happens only once there.
        /// </summary>
        private bool m_registerCompoundFilter;
        #endregion Members

        #region Construction
        internal WorktableSystemToolHandler(
            DataNavigator navigator,
            Worktable worktable,
            ToolbarsManager toolbarsManager)
        {
            m_dataNavigator = navigator;
            m_worktable = worktable;
            m_toolbarsManager = toolbarsManager;

            // These five subscriptions are removed again only in Dispose, so an instance keeps
            // receiving navigator events until it is disposed.
            m_dataNavigator.CompoundKeyChange += OnCompoundKeyChange;
            m_dataNavigator.TuneStepFilterChange += OnTuneStepFilterChange;
            m_dataNavigator.WorktableTabChange += OnWorktableTabChange;
            m_dataNavigator.PresentationState.BatchFileOpened += OnBatchFileOpened;
            m_dataNavigator.PresentationState.BatchFileClosed += OnBatchFileClosed;
        }
        ~WorktableSystemToolHandler()
        {
        }

        internal void Dispose()
        {
            if (null != m_dataNavigator)
            {
                m_dataNavigator.CompoundKeyChange -= OnCompoundKeyChange;
                m_dataNavigator.TuneStepFilterChange -= OnTuneStepFilterChange;
                m_dataNavigator.WorktableTabChange -= OnWorktableTabChange;

                m_dataNavigator.PresentationState.BatchFileOpened -= OnBatchFileOpened;
                m_dataNavigator.PresentationState.BatchFileClosed -= OnBatchFileClosed;
                m_dataNavigator = null;
            }
            if (null != m_worktable)
            {
                m_worktable = null;
            }

            GC.SuppressFinalize(this);
        }
        #endregion Construction

        #region Operations
        /// <summary>
        /// Adds the three combo tools, each using its Id as caption and tooltip. After adding a
        /// tool it looks the tool up by Id and registers this handler for BeforeToolDropdown; if
        /// the lookup does not return a combo, that tool is skipped.
        /// </summary>
        internal void Initialize()
        {
            // Setup tune filter
            ComboBoxDefinition tuneFilterDefinition = new ComboBoxDefinition();
            tuneFilterDefinition.Category = "SystemTool.Worktable";
            tuneFilterDefinition.Id = "SystemTool.TuneStep";
            tuneFilterDefinition.Caption = tuneFilterDefinition.Id;
            tuneFilterDefinition.Tooltip = tuneFilterDefinition.Id;
            m_toolbarsManager.AddTool(tuneFilterDefinition);

            IComboBoxToolState tuneFilterTool = m_toolbarsManager.GetTool("SystemTool.TuneStep") as IComboBoxToolState;
            if (null != tuneFilterTool)
            {
                tuneFilterTool.BeforeToolDropdown(this, true);
            }

            // Setup compound filter
            ComboBoxDefinition compoundFilterDefinition = new ComboBoxDefinition();
            compoundFilterDefinition.Category = "SystemTool.Worktable";
            compoundFilterDefinition.Id = "SystemTool.CompoundFilter";
            compoundFilterDefinition.Caption = compoundFilterDefinition.Id;
            compoundFilterDefinition.Tooltip = compoundFilterDefinition.Id;
            m_toolbarsManager.AddTool(compoundFilterDefinition);

            IComboBoxToolState compoundFilterTool = m_toolbarsManager.GetTool("SystemTool.CompoundFilter") as IComboBoxToolState;
            if (null != compoundFilterTool)
            {
                compoundFilterTool.BeforeToolDropdown(this, true);
            }


            ComboBoxDefinition sampleTypeDefinition = new ComboBoxDefinition();
            sampleTypeDefinition.Category = "SystemTool.Worktable";
            sampleTypeDefinition.Id = "SystemTool.SampleType";
            sampleTypeDefinition.Caption = sampleTypeDefinition.Id;
            sampleTypeDefinition.Tooltip = sampleTypeDefinition.Id;
            m_toolbarsManager.AddTool(sampleTypeDefinition);

            IComboBoxToolState sampleTypeTool = m_toolbarsManager.GetTool("SystemTool.SampleType") as IComboBoxToolState;
            if (null != sampleTypeTool)
            {
                sampleTypeTool.BeforeToolDropdown(this, true);
            }
        }

        #region Private Operations
        /// <summary>
        /// Rebuilds the whole list from the navigator's filtered compounds, with captions rendered
        /// for the current tab. The combo selects a key only if the navigator's current key is in
        /// that list.
        /// </summary>
        private void UpdateCompoundFilterComboBox(IComboBoxToolState combo)
        {
            combo.ClearItems();

            foreach (CompoundKey key in m_dataNavigator.GetFilteredCompounds())
            {
                combo.AddItem(key, key.ToString(m_dataNavigator.CurrentTab));
                if (key.Equals(m_dataNavigator.CompoundKey))
                {
                    combo.SelectedItem = key;
                }
            }
        }
        
        /// <summary>
        /// Moves the selection without rebuilding the list. For example, with filtered compounds
        /// {A, B} and current key C, no match is found, so SelectedIndex -1 leaves nothing
        /// selected.
        /// </summary>
        private void UpdateCompoundFilterComboBoxSelectedItem(IComboBoxToolState combo)
        {
            bool sel = false;

            foreach(CompoundKey key in m_dataNavigator.GetFilteredCompounds()) 
            {
                if (key.Equals(m_dataNavigator.CompoundKey))
                {
                    combo.SelectedItem = key;
                    sel = true;
                    break;
                }
            }
            if (!sel)
            {
                combo.SelectedIndex = -1;
            }
        }
        #endregion Private Operations
        #endregion Operations

        #region Events
        /// <summary>
        /// A compound change only moves the selection. The list itself is rebuilt on tab change,
        /// because captions depend on CurrentTab.
        /// </summary>
        private void OnCompoundKeyChange(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeyChange", CatEnter);
            IComboBoxToolState combo = m_toolbarsManager.GetTool("SystemTool.CompoundFilter") as IComboBoxToolState;
           
            if (null != combo)
            { 
                UpdateCompoundFilterComboBoxSelectedItem(combo);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeyChange", CatFinish);
        }

        private void OnBatchFileOpened(object sender, EventArgs e)
        {
        }

        private void OnBatchFileClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shrinks the combo to a single item, the navigator's current filter. The full list
        /// returns only when Dropdown rebuilds it.
        /// </summary>
        private void OnTuneStepFilterChange(object sender, EventArgs e)
        {
            IComboBoxToolState tuneFilterTool = m_toolbarsManager.GetTool("SystemTool.TuneStep") as IComboBoxToolState;
            if (null != tuneFilterTool)
            {
                tuneFilterTool.ClearItems();
                tuneFilterTool.AddItem(m_dataNavigator.TuneStepFilter, m_dataNavigator.TuneStepFilter.ToString());
                tuneFilterTool.SelectedItem = m_dataNavigator.TuneStepFilter;
            }
        }
        
        private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
            IComboBoxToolState combo = m_toolbarsManager.GetTool("SystemTool.CompoundFilter") as IComboBoxToolState;
            if (null != combo)
            {
                UpdateCompoundFilterComboBox(combo);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
        }
        #endregion Events

        #region IToolHandler Members

        /// <summary>
        /// The `is` checks skip the update when nothing is selected, for example after
        /// SelectedIndex was set to -1. SampleType has no branch here, so its action happens
        /// entirely in Dropdown.
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;

            switch (toolState.Id)
            {
                case "SystemTool.TuneStep":
                    {
                        IComboBoxToolState compoundTool = toolState as IComboBoxToolState;
                        if (compoundTool.SelectedItem is TuneStepFilterInfo)
                        {
                            using (new ShowWaitCursor())
                            {
                                m_dataNavigator.TuneStepFilter = (TuneStepFilterInfo)compoundTool.SelectedItem;
                            }
                        }
                        break;
                    }
                case "SystemTool.CompoundFilter":
                    {
                        IComboBoxToolState compoundTool = toolState as IComboBoxToolState;
                        if (compoundTool.SelectedItem is CompoundKey)
                        {
                            using (new ShowWaitCursor())
                            {
                                m_dataNavigator.CompoundKey = (CompoundKey)compoundTool.SelectedItem;

                                // After the navigator moves to the chosen compound, the worktable
                                // pane scrolls so that compound's element is visible.
                                uiState.WorktablePane.ScrollToCurrentElement();
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Called for each tool to recompute Enabled from the UI state. It also corrects the combo
        /// contents so they show the navigator's or worktable's current value.
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;

            switch (toolState.Id)
            {
                case "SystemTool.TuneStep":
                    // Tune-step filtering is offered only in Spectrum mode, compared by the
                    // enum's name string.
                    toolState.Enabled = uiState.HasBatch &&
                        !uiState.EditingMethod &&
                        uiState.GetAnalysisMode == AnalysisMode.Spectrum.ToString();
                    break;
                // The sample-type combo only ever holds one string: the "all" label or the
                // "filtered" label, chosen by the worktable's DisplayAllSampleTypes.
                case "SystemTool.SampleType":
                    {
                        toolState.Enabled = uiState.HasBatch &&
                            !uiState.EditingMethod;

                        IComboBoxToolState combo = toolState as IComboBoxToolState;
                        if (null != combo)
                        {
                            if (toolState.Enabled)
                            {
                                string item;
                                if (m_worktable.DisplayAllSampleTypes)
                                {
                                    item = Resources.SampleTypeItem_All;
                                }
                                else
                                {
                                    item = Resources.SampleType_Filtered;
                                }

                                // The combo is rebuilt only when the shown item is missing, is not
                                // a string, or is the other label. Repeated state refreshes with
                                // an unchanged label leave the combo untouched.
                                if ((null == combo.SelectedItem) ||
                                    !(combo.SelectedItem is string) ||
                                    (item != (string)combo.SelectedItem))
                                {
                                    combo.ClearItems();
                                    combo.AddItem(item, item);
                                    combo.SelectedItem = item;
                                }
                            }
                            else if (0 < combo.ItemCount)
                            {
                                // A disabled combo is emptied so it shows nothing. The ItemCount
                                // check avoids clearing a combo that is already empty.
                                combo.ClearItems();
                            }
                        }
                        break;
                    }
                case "SystemTool.CompoundFilter":
                    {
                        // Besides a loaded batch and no method being edited, the navigator must
                        // have a non-empty compound key.
                        toolState.Enabled = uiState.HasBatch &&
                            !uiState.EditingMethod &&
                            !m_dataNavigator.CompoundKey.IsEmpty;

                        IComboBoxToolState combo = toolState as IComboBoxToolState;

                        if (null == combo) return;
                        // While the list is open or the tool is executing, the items and selection
                        // are left alone. This keeps the list the user is choosing from, or the
                        // item being applied, from being replaced underneath them.
                        if (combo.IsDroppedDown || combo.Executing) return;

                        // Repeats the registration done in Initialize, once, on the first refresh
                        // that gets this far.
                        if (!m_registerCompoundFilter)
                        {
                            combo.BeforeToolDropdown(this, true);
                            m_registerCompoundFilter = true;
                        }

                        if (toolState.Enabled)
                        {
                            CompoundKey compoundKey = m_dataNavigator.CompoundKey;
                            // If the current key is already an item, it is just selected. If it is
                            // not, the list is replaced by that single key first. For example,
                            // with items {A, B}, key B selects B, while key C turns the list into
                            // {C} and selects C.
                            if (!compoundKey.Equals(combo.SelectedItem))
                            {
                                if (combo.IndexOf(compoundKey) < 0)
                                {
                                    combo.ClearItems();
                                    combo.AddItem(compoundKey, compoundKey.ToString(m_dataNavigator.CurrentTab));
                                }
                                combo.SelectedItem = compoundKey;
                            }
                        }
                        else if (0 < combo.ItemCount)
                        {
                            combo.ClearItems();
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region IToolBeforeDropdownHandler Members

        /// <summary>
        /// Fills a combo's list right before it opens, so items reflect the navigator at that
        /// moment.
        /// </summary>
        void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiObject)
        {
            switch (toolState.Id)
            {
                case "SystemTool.TuneStep":
                    {
                        IComboBoxToolState comboTool = toolState as IComboBoxToolState;
                        // The selection is cleared before the items are removed and refilled.
                        comboTool.SelectedIndex = -1;
                        comboTool.ClearItems();
                        foreach (TuneStepFilterInfo info in m_dataNavigator.GetTuneStepFilters())
                        {
                            comboTool.AddItem(info, info.ToString());
                        }

                        {
                            // A tune-step filter of type Unassigned with -1 is always appended
                            // last, after the navigator's own filters.
                            TuneStepFilterInfo info = new TuneStepFilterInfo(TuneStepFilterType.Unassigned, -1);
                            comboTool.AddItem(info, info.ToString());
                        }
                        // Re-selects the navigator's current filter within the freshly built list.
                        comboTool.SelectedItem = m_dataNavigator.TuneStepFilter;

                        break;
                    }
                case "SystemTool.CompoundFilter":
                    {
                        IComboBoxToolState combo = toolState as IComboBoxToolState;
                        using (new ShowWaitCursor())
                        {
                            UpdateCompoundFilterComboBox(combo);
                        }
                        break;
                    }
                case "SystemTool.SampleType":
                    {
                        IComboBoxToolState combo = toolState as IComboBoxToolState;
                        // The list is emptied so no items drop down. BeginInvoke posts the dialog
                        // call to the worktable's UI thread queue, so the dialog opens only after
                        // this dropdown handler has returned.
                        combo.ClearItems();
                        ShowSampleTypeDialogMethod show = new ShowSampleTypeDialogMethod(ShowSampleTypeDialog);
                        m_worktable.BeginInvoke(show, new object[] { toolState.Bounds });
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Centres the dialog horizontally under the tool, with its top at the tool's bottom edge.
        /// For example, a tool with Left 100 and Width 40 and a dialog 300 wide gives 100 + 20 -
        /// 150 = -30, which is then clamped to a screen left of 0. The right-edge check runs
        /// second, so a dialog wider than the screen ends up right-aligned. Vertical position is
        /// never adjusted.
        /// </summary>
        private void ShowSampleTypeDialog(Rectangle toolBounds)
        {
            SampleTypeFilterDialog dlg = new SampleTypeFilterDialog();
            // The dialog receives the worktable and a new List copied from the navigator's current
            // sample types.
            dlg.InitializeItems(m_worktable, new List<string>(m_dataNavigator.CurrentSampleTypes));
            dlg.Location = new Point(toolBounds.Left + toolBounds.Width / 2 - dlg.Width / 2, toolBounds.Bottom);

            // test if it's need to adjust the dialog's location based on Screen
            Screen screen = Screen.FromRectangle(toolBounds);
            if (screen != null)
            {
                if (dlg.Left < screen.Bounds.Left)
                {
                    dlg.Left = screen.Bounds.Left;
                }
                if (dlg.Right > screen.Bounds.Right)
                {
                    dlg.Left = screen.Bounds.Right - dlg.Width;
                }
            }

            // Show is modeless and owned by the worktable, so this method returns immediately
            // while the dialog stays open.
            dlg.Show(m_worktable);
        }
        #endregion
    }
    #endregion WorktableSystemToolHandler
}
