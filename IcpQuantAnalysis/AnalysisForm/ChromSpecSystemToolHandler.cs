namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Represents tool handler for ChromSpec system tools.
    /// </summary>
    internal class ChromSpecSystemToolHandler : IToolHandler, IToolBeforeDropdownHandler
    {
        #region [Member variable declaration]
        /// <summary>
        /// Data navigator.
        /// </summary>
        private DataNavigator m_dataNavigator;
        /// <summary>
        /// ToolbarsManager.
        /// </summary>
        private ToolbarsManager m_toolbarsManager;
        /// <summary>
        /// Is TuneStep tool registered.
        /// </summary>
        private bool m_registerTuneStep;
        #endregion
        #region [Public method declaration (constructor, destructor, operator overrides)]
        /// <summary>
        /// Initializes a new instance of the ChromSpecSystemToolHandler class
        /// </summary>
        internal ChromSpecSystemToolHandler(
            DataNavigator navigator,
            ToolbarsManager toolbarsManager)
        {
            this.m_dataNavigator = navigator;
            this.m_toolbarsManager = toolbarsManager;
        }

        /// <summary>
        /// Finalizes an instance of the ChromSpecSystemToolHandler class
        /// </summary>
        ~ChromSpecSystemToolHandler()
        {
        }

        /// <summary>
        /// Cleanup any resources being used
        /// </summary>
        internal void Dispose()
        {
            if (this.m_dataNavigator != null)
            {
                this.m_dataNavigator = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Initializing ChromTool definition.
        /// </summary>
        internal void Initialize()
        {
            // ChromTuneStep Tool
            ComboBoxDefinition tuneStepTool = new ComboBoxDefinition();
            tuneStepTool.Id = "SystemTool.ChromTuneStep";
            tuneStepTool.Category = "SystemTool.ChromSpec";
            tuneStepTool.Caption = tuneStepTool.Id;
            tuneStepTool.Tooltip = tuneStepTool.Id;
            this.m_toolbarsManager.AddTool(tuneStepTool);
            // The combo state may not be an IComboBoxToolState. In that case no drop-down handler
            // is registered here.
            IComboBoxToolState combo = this.m_toolbarsManager.GetTool("SystemTool.ChromTuneStep") as IComboBoxToolState;
            if (combo != null)
            {
                // Registers this handler so the item list is filled only when the user opens the
                // drop-down.
                combo.BeforeToolDropdown(this, true);
            }
        }

        #endregion
        #region [Public method declaration (IToolHandler)]
        /// <summary>
        /// Execute ChromSpec tool.
        /// </summary>
        /// <param name="toolState">IToolState object.</param>
        /// <param name="objUiState">IUiState object.</param>
        void IToolHandler.Execute(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;
            switch (toolState.Id)
            {
                case "SystemTool.ChromTuneStep":
                    IComboBoxToolState combo = toolState as IComboBoxToolState;
                    // Only items added by DropdownTuneStep carry an int value. The single string
                    // item added in UpdateTuneStepTool does not change the tune step.
                    if (combo.SelectedItem is int)
                    {
                        uiState.ChromSpecPane.ChromTuneStep = (int)combo.SelectedItem;
                    }
                    break;
                default:
                    // Tools other than the tune-step combo are ignored.
                    return;
            }
        }

        /// <summary>
        /// Update state of ChromSpec tool.
        /// </summary>
        /// <param name="toolState">IToolState object.</param>
        /// <param name="objUiState">IUiState object.</param>
        void IToolHandler.SetState(IToolState toolState, object objUiState)
        {
            IUiState uiState = objUiState as IUiState;
            switch (toolState.Id)
            {
                case "SystemTool.ChromTuneStep":
                    this.UpdateTuneStepTool(uiState, toolState);
                    break;
                default:
                    return;
            }
        }
        #endregion
        #region IToolBeforeDropdownHandler Members
        /// <summary>
        /// Dropdown Combo.
        /// </summary>
        /// <param name="toolState">IToolState object.</param>
        /// <param name="uiObject">IUiState object.</param>
        void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiObject)
        {
            IUiState uiState = uiObject as IUiState;
            switch (toolState.Id)
            {
                case "SystemTool.ChromTuneStep":
                    IComboBoxToolState combo = toolState as IComboBoxToolState;
                    // The list is rebuilt on each opening, so it always reflects the current
                    // ExistingTuneSteps.
                    combo.ClearItems();
                    DropdownTuneStep(uiState, toolState);
                    break;
                default:
                    return;
            }
        }
        #endregion
        #region [Private method declaration]
        /// <summary>
        /// Update state of TuneStep tool.
        /// </summary>
        /// <param name="uiState">IUiState object.</param>
        /// <param name="toolState">IToolState object.</param>
        private void UpdateTuneStepTool(IUiState uiState, IToolState toolState)
        {
            // Tune Step Combo
            toolState.Enabled =
                uiState.HasBatch &&
                (!uiState.EditingMethod) &&
                uiState.ChromSpecPane.IsSpectrumDisplay &&
                (IsValidMenu(uiState, AnalysisMode.Spectrum)) &&
                (0 < uiState.ChromSpecPane.ChromTuneStep);
            // Visibility depends only on spectrum display. Enabling also needs a batch, no method
            // editing, spectrum mode and a tune step above zero.
            toolState.Visible = uiState.ChromSpecPane.IsSpectrumDisplay;
            IComboBoxToolState combo = toolState as IComboBoxToolState;
            if (combo != null)
            {
                // The items must not be rebuilt while the list is open or a selection is being
                // executed. Clearing them then would replace the list the user is choosing from.
                if (combo.IsDroppedDown || combo.Executing)
                {
                    return;
                }
                // Resets and re-registers the drop-down handler once, on the first state update.
                // The flag stops this from repeating.
                if (!this.m_registerTuneStep)
                {
                    combo.Reset();
                    combo.BeforeToolDropdown(this, true);
                    this.m_registerTuneStep = true;
                }
                // While enabled, the combo holds just the current step as a string item. It is
                // rebuilt only when nothing is selected or the selection differs. For example,
                // step 3 with "2" selected becomes a single item "3".
                if (combo.Enabled)
                {
                    String key = uiState.ChromSpecPane.ChromTuneStep.ToString();
                    if ((combo.SelectedIndex < 0) || (key != combo.SelectedItem.ToString()))
                    {
                        combo.ClearItems();
                        combo.AddItem(key, key);
                        combo.SelectedItem = key;
                    }
                }
                else if (0 < combo.ItemCount)
                {
                    combo.ClearItems();
                }
            }
        }

        /// <summary>
        /// Dropdown TuneStep combo box.
        /// </summary>
        /// <param name="uiState">IUiState object.</param>
        /// <param name="toolState">IToolState object.</param>
        private static void DropdownTuneStep(IUiState uiState, IToolState toolState)
        {
            IComboBoxToolState combo = toolState as IComboBoxToolState;
            if (combo == null)
            {
                return;
            }
            combo.ClearItems();
            foreach (int value in uiState.ChromSpecPane.ExistingTuneSteps)
            {
                String key = value.ToString();
                // The value is stored as an int so that Execute accepts it; the key is its text.
                combo.AddItem(value, key);
            }
        }
        /// <summary>
        /// Is valid menu.
        /// </summary>
        /// <param name="uiState">IUiState object.</param>
        /// <param name="mode">AnalysisMode.</param>
        /// <returns>Is valid or not.</returns>
        private static bool IsValidMenu(IUiState uiState, AnalysisMode mode)
        {
            // Modes are compared by enum name. While editing, the editor's mode is checked instead
            // of the current analysis mode.
            String text = mode.ToString();
            if (uiState.EditingMethod)
            {
                return (uiState.EditMethodState.CurrentAnalysisMode == text);
            }
            return (uiState.GetAnalysisMode == text);
        }
        #endregion
    }
}
