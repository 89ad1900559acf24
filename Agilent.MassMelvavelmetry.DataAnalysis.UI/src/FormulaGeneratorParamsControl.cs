using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// User control to display and manipulate parameters for the FormulaGeneratorAlgo calculator.
    /// </summary>
    public partial class FormulaGeneratorParamsControl : BaseUIParamControl, IParamControl
    {
        #region Private member variables.

        /// <summary>
        /// The switch is read by name from configuration; the Trace lines below are written only
        /// when its level is Info or higher.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("FormulaGeneratorParamsControl", "FormulaGeneratorParamsControl debugging");

        private const string ELEMENT_STR = "Element";
        private const string MINIMUM_STR = "Minimum";
        private const string MAXIMUM_STR = "Maximum";

        /// <summary>
        /// This is the original parameter set used by the original and current algorithms.  This variable is used mostly
        /// to restore the parameter set when the Reset or Default operations are performed, however, it can be used in other
        /// cases as well.
        /// </summary>
        protected PSetFormulaCalculator m_OriginalParamSet;

        /// <summary>
        /// This is the current parameter set used by the current algorithm.  Everytime a new value is entered through the UI,
        /// this variable is updated.
        /// This variable will be reset when a valid parameter set structure or 
        /// reference is set on this UI control through the exposed IParamControl interface.
        /// </summary>
        protected PSetFormulaCalculator m_CurrentParamSet;

        private bool m_EventRaised; // Flag used when firing PartialDataChangeEvent.

        private bool m_ShowErrorProviderIcons = true;

        private DataTable m_DataTable;  // Persistent data table used by UI controls to present information.
        /// <summary>
        /// Holds the row values only between the save and the restore inside BeforeRowUpdate.
        /// </summary>
        private string m_PrevElement;   // To validate changes in the UI elements control.
        private Int64 m_PrevMinVal;     // To validate changes in the UI elements control.
        private Int64 m_PrevMaxVal;     // To validate changes in the UI elements control.

        private List<string> m_ListOfKeys = new List<string>();
        private List<Control> m_ListOfControls = new List<Control>();

        #endregion

        #region Constructor(s).

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormulaGeneratorParamsControl()
        {
            InitializeComponent();

            // These settings allow the icons for the grid to be aligned on the upper right corner instead of the default
            // left middle.
            m_ChangeProvider.SetIconAlignment(m_TableElementLimits, ErrorIconAlignment.TopRight);
            m_ErrorProvider.SetIconAlignment(m_TableElementLimits, ErrorIconAlignment.TopRight);
            m_WarningProvider.SetIconAlignment(m_TableElementLimits, ErrorIconAlignment.TopRight);

            // For the UltraGrid for the Elements and Min/Max values we'll handle this event so that invalid cell input
            // restores the original value.
            m_TableElementLimits.CellDataError += new CellDataErrorEventHandler(m_TableElementLimits_CellDataError);

            // This event handler suppresses the grid's own error handling after an Update event fails.
            m_TableElementLimits.Error += new ErrorEventHandler(m_TableElementLimits_Error);

            // The data source for the UI control will be a persistent DataTable so specify its columns.
            m_DataTable = new DataTable();
            // Columns added by name alone are string columns, so the Int64 limits are stored and
            // edited as text and must be parsed back with Convert.ToInt64.
            m_DataTable.Columns.Add(ELEMENT_STR);
            m_DataTable.Columns.Add(MINIMUM_STR);
            m_DataTable.Columns.Add(MAXIMUM_STR);

            // Binding comes first because Bands[0].Columns are only built from the bound table;
            // the column settings below would find no columns otherwise.
            m_TableElementLimits.DataSource = m_DataTable;

            // Disable sorting on the columns.
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[0].SortIndicator = SortIndicator.Disabled;
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Disabled;
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[2].SortIndicator = SortIndicator.Disabled;

            // Set the "Element" column so that the user cannot edit it.
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[0].CellActivation = Activation.NoEdit;
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[0].Width = 87;
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[1].Width = 87;
            m_TableElementLimits.DisplayLayout.Bands[0].Columns[2].Width = 87;

            // Initialize association between parameters and their UI controls.
            AssociateControlsWithParameters();

            // Enable event handlers.
            EnableEventHandlers();

            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // A single slot: the ParameterSets setter only ever writes index 0.
            m_PSets = new PSetReferences[1];

            // Stays disabled until m_TextElement holds a valid, new element symbol.
            m_BtnAdd.Enabled = false;
            // Make the background color of the image transparent so
            // that it will blend in with the background colors of the control
            Bitmap bmp = Properties.Resources.DELETE;
            bmp.MakeTransparent();

            // Obtain the image from the reources and use it as the button's Image.
            this.m_BtnDelete.Image = bmp;
            m_BtnDelete.Enabled = Convert.ToBoolean(this.m_TableElementLimits.Selected.Rows.Count > 0);
        }

        #endregion

        #region IParamControl Members

        void IParamControl.ForceValidation()
        {
            // Perform any forced validation.  This method is typically "plugged into" a global system Save event so that the
            // final validation occurs on the parameter set before actually saving the values.  This is typically performed since
            // validation events like LostFocus do not occur in cases where the form is closed as a result of a "Save" button click.
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Compare both parameter sets and return the result.
            return AreAllParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Set the default values by forcing the control to reset the original and the current sets to default values.
            if (SetParameterSetsToDefault())
            {
                // Order matters: the UI shows the restored set, change icons are recomputed, stale
                // errors are cleared, and only then is validation allowed to set fresh error
                // icons.
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        string IParamControl.ErrorMessage
        {
            get
            {
                // Report the latest error message generated by the control (if any).
                return m_ErrorInfo;
            }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Restore the current values back to the original values.
            if (ResetUIControl())
            {
                // Same sequence as Default, applied after the current values are restored from the
                // original set.
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Not supported; parameter sets reach this control only through ParameterSets.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                // For future use.
                throw new NotSupportedException();
            }
            set
            {
                // For future use.
                throw new NotSupportedException();
            }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                // For future use.
                throw new NotSupportedException();
            }
            set
            {
                // For future use.
                throw new NotSupportedException();
            }
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            // Takes the first entry whose original and current sets are both
            // PSetFormulaCalculator; later entries are ignored. A null array or no matching entry
            // leaves the control unchanged.
            set
            {
                if (value != null)
                {
                    PSetFormulaCalculator originalSet = null;
                    PSetFormulaCalculator currentSet = null;
                    foreach (PSetReferences pSet in value)
                    {
                        originalSet = pSet.OriginalPSet as PSetFormulaCalculator;
                        if (originalSet != null)
                        {
                            currentSet = pSet.CurrentPSet as PSetFormulaCalculator;
                            if (currentSet != null)
                            {
                                m_OriginalParamSet = originalSet;
                                m_CurrentParamSet = currentSet;

                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();

                                // Re-arms the partial data event so the first keypress after a new
                                // parameter set fires it again.
                                m_EventRaised = false;
                                return;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return m_ShowErrorProviderIcons;
            }
            set
            {
                m_ShowErrorProviderIcons = value;
            }
        }

        /// <summary>
        /// Hides the base event with new, so subscribers holding a BaseUIParamControl reference
        /// bind to the base event, not this one.
        /// </summary>
        public new event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Helper methods.

        private void EnableEventHandlers()
        {
            // Errors
            m_TextElement.TextChanged += new System.EventHandler(this.m_TextElement_TextChanged);

            // When rows are deleted need to keep the local variables of ICoreList in sync.
            m_TableElementLimits.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.m_TableElementLimits_BeforeRowsDeleted);

            // When a row update occurs string need to be parsed and passed onto the local variable of ICoreList.
            m_TableElementLimits.BeforeRowUpdate += new CancelableRowEventHandler(this.m_TableElementLimits_BeforeRowUpdate);

            // Track the selected rows.
            this.m_TableElementLimits.AfterSelectChange +=new AfterSelectChangeEventHandler(m_TableElementLimits_AfterSelectChange);

            // Throw partial data change event.
            m_ComboPosChargeCarrier.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_ComboNegChargeCarrier.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_ComboPosChargeCarrier.Validating += new CancelEventHandler(OnComboChargeCarrierValidating);
            m_ComboPosChargeCarrier.SelectedIndexChanged += new System.EventHandler(OnComboSelectedIndexChanged);

            m_ComboNegChargeCarrier.Validating += new CancelEventHandler(OnComboChargeCarrierValidating);
            m_ComboNegChargeCarrier.SelectedIndexChanged += new System.EventHandler(OnComboSelectedIndexChanged);

            m_ComboNitrogenRule.SelectedIndexChanged += new System.EventHandler(this.m_ComboNitrogenRule_SelectedIndexChanged);

            groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            groupBox2.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            groupBox3.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        private void DisableEventHandlers()
        {
            // Errors
            m_TextElement.TextChanged -= new System.EventHandler(this.m_TextElement_TextChanged);

            // When rows are deleted need to keep the local variables of ICoreList in sync.
            m_TableElementLimits.BeforeRowsDeleted -= new BeforeRowsDeletedEventHandler(this.m_TableElementLimits_BeforeRowsDeleted);

            // When a row update occurs string need to be parsed and passed onto the local variable of ICoreList.
            m_TableElementLimits.BeforeRowUpdate -= new CancelableRowEventHandler(this.m_TableElementLimits_BeforeRowUpdate);

            m_ComboPosChargeCarrier.Validating -= new CancelEventHandler(OnComboChargeCarrierValidating);
            m_ComboPosChargeCarrier.SelectedIndexChanged -= new System.EventHandler(OnComboSelectedIndexChanged);

            m_ComboNegChargeCarrier.Validating -= new CancelEventHandler(OnComboChargeCarrierValidating);
            m_ComboNegChargeCarrier.SelectedIndexChanged -= new System.EventHandler(OnComboSelectedIndexChanged);

            m_ComboNitrogenRule.SelectedIndexChanged -= new System.EventHandler(this.m_ComboNitrogenRule_SelectedIndexChanged);

            groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            groupBox2.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            groupBox3.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Create an association between the control and its corresponding Parameter tags.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            m_ComboPosChargeCarrier.Tag = PSetFormulaCalculator.KeyPosChargeCarrier;
            m_ComboNegChargeCarrier.Tag = PSetFormulaCalculator.KeyNegChargeCarrier;
            m_ComboNitrogenRule.Tag = PSetFormulaCalculator.KeyNitrogenRule;

            // The first three keys are added in the same order as the controls below; the last
            // four have no control in this panel.
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyPosChargeCarrier);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyNegChargeCarrier);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyNitrogenRule);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyMaximumMass);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyMaximumMzError);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyMinimumScore);
            m_ListOfKeys.Add(PSetFormulaCalculator.KeyMzErrorUnits);

            m_ListOfControls.Add(m_ComboPosChargeCarrier);
            m_ListOfControls.Add(m_ComboNegChargeCarrier);
            m_ListOfControls.Add(m_ComboNitrogenRule);
        }

        private void FillChargeCarriersCombos(PSetFormulaCalculator paramSet)
        {
            m_ComboPosChargeCarrier.Items.Clear();
            m_ComboPosChargeCarrier.Items.Add("H");
            m_ComboPosChargeCarrier.Items.Add("Na");
            m_ComboPosChargeCarrier.Items.Add("K");
            m_ComboPosChargeCarrier.Items.Add("NH4");
            m_ComboPosChargeCarrier.Items.Add("Radical");

            m_ComboNegChargeCarrier.Items.Clear();
            m_ComboNegChargeCarrier.Items.Add("H");
            m_ComboNegChargeCarrier.Items.Add("Cl");
            m_ComboNegChargeCarrier.Items.Add("Br");
            m_ComboNegChargeCarrier.Items.Add("COOH");
            m_ComboNegChargeCarrier.Items.Add("CH3COOH");
            m_ComboNegChargeCarrier.Items.Add("Radical");
        }

        private void FillNitrogenRuleCombo()
        {
            m_ComboNitrogenRule.Items.Clear();
            m_ComboNitrogenRule.Items.Add(BaseUtilities.GetEnumString(NitrogenRule.EvenElectron, DataValueType.None, StringType.Default, StringCasing.TitleCase, true));
            m_ComboNitrogenRule.Items.Add(BaseUtilities.GetEnumString(NitrogenRule.OddElectron, DataValueType.None, StringType.Default, StringCasing.TitleCase, true));
            m_ComboNitrogenRule.Items.Add(BaseUtilities.GetEnumString(NitrogenRule.None, DataValueType.None, StringType.Default, StringCasing.TitleCase, true));
        }

        private void FillElementListTable(PSetFormulaCalculator paramSet)
        {
            ICoreList<IElementLimit> elementCoreList = paramSet.ElementLimits;

            // Cleared first so repeated population does not append duplicate rows.
            m_DataTable.Rows.Clear();

            for (int i=0;i<elementCoreList.Count;i++)
            {
                string element = elementCoreList[i].Element;
                Int64 minVal = elementCoreList[i].MinimumNumber;
                Int64 maxVal = elementCoreList[i].MaximumNumber;

                object[] row = new object[] { element, minVal, maxVal };
                m_DataTable.Rows.Add(row);
            }
        }

        protected virtual void PopulateUIControl(PSetFormulaCalculator paramSet)
        {
            // Supress events until the control is completely populated.
            DisableEventHandlers();

            FillChargeCarriersCombos(paramSet);

            // The carrier combos are editable, so Text is set directly and may hold a value that
            // is not in the item list.
            m_ComboPosChargeCarrier.Text = paramSet.PositiveAssumedChargeCarrier;
            m_ComboNegChargeCarrier.Text = paramSet.NegativeAssumedChargeCarrier;

            FillNitrogenRuleCombo();
            // Selection is by string, so these GetEnumString arguments must match the ones in
            // FillNitrogenRuleCombo exactly. That combo is a DropDownList and accepts only listed
            // items.
            m_ComboNitrogenRule.SelectedItem = BaseUtilities.GetEnumString(paramSet.NitrogenRule, DataValueType.None, StringType.Default, StringCasing.TitleCase, true);
            FillElementListTable(paramSet);

            // Re-instate event wiring now that the controls have been populated.
            EnableEventHandlers();
        }

        /// <summary>
        /// Method that validates the current parameter set and, if it is invalid, reports the errors for the
        /// charge carrier and electron state controls.
        /// </summary>
        protected virtual void ValidateCurrentParameterSet()
        {
            if (m_CurrentParamSet.Validate() == true)
            {
                // Handle valid scenario.
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
            }
            else
            {
                // Handle invalid scenario.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboPosChargeCarrier,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboNegChargeCarrier,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboNitrogenRule,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        protected virtual void ResetErrorState()
        {
            UIControlUtilities.ResetErrorState(new Control[] { m_ComboPosChargeCarrier, m_ComboNegChargeCarrier, m_ComboNitrogenRule }, m_ErrorProvider);
        }

        protected virtual void CheckForChangesAndSetIcon()
        {
            string origStrValue = m_OriginalParamSet.PositiveAssumedChargeCarrier;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboPosChargeCarrier,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origStrValue, m_ToolTip);

            origStrValue = m_OriginalParamSet.NegativeAssumedChargeCarrier;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboNegChargeCarrier,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origStrValue, m_ToolTip);

            origStrValue = BaseUtilities.GetEnumString(m_OriginalParamSet.NitrogenRule, DataValueType.None, StringType.Default, StringCasing.TitleCase, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboNitrogenRule,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origStrValue, m_ToolTip);

            // The grid has no per-cell icons; any difference in the element limits sets one change
            // icon on the whole grid. ClearIcons runs first so an earlier error or warning icon
            // does not remain beside it.
            if (m_CurrentParamSet[PSetFormulaCalculator.KeyElementLimits].Equals(m_OriginalParamSet[PSetFormulaCalculator.KeyElementLimits]) == false)
            {
                UIControlUtilities.ClearIcons(m_TableElementLimits, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                m_ChangeProvider.SetError(m_TableElementLimits, "This value has changed.");
                UIControlUtilities.SetToolTip(m_ToolTip, m_TableElementLimits, "This value has changed.");
            }
            else
            {
                // An empty message removes the change icon from the grid.
                m_ChangeProvider.SetError(m_TableElementLimits, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_TableElementLimits, "");
            }
        }

        #endregion

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        #region Event Handlers.

        private void m_TableElementLimits_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            // Bad cell input is reverted silently instead of showing the grid's own error message.
            e.RaiseErrorEvent = false;
            e.RestoreOriginalValue = true;
        }

        private void m_TableElementLimits_Error(object sender, ErrorEventArgs e)
        {
            // Cancelling suppresses the grid's default error display after a failed update.
            e.Cancel = true;
        }

        private void m_TextElement_TextChanged(object sender, EventArgs e)
        {
            // Add is enabled only for a recognised element symbol that is not already in the list,
            // which keeps duplicate element rows out of the table.
            if (MSCalculator.SymbolIsElement(m_TextElement.Text))
            {
                bool exists = false;

                // Make sure that the element doesn't exist yet in the list of elements already added.
                for (int i=0;i<m_CurrentParamSet.ElementLimits.Count;i++)
                {
                    IElementLimit eLimit = m_CurrentParamSet.ElementLimits[i];
                    if (m_TextElement.Text.Trim() == eLimit.Element)
                    {
                        exists = true;
                    }
                }

                if (exists == false)
                {// Now this control can be enabled.
                    m_BtnAdd.Enabled = true;
                }
                else
                {
                    m_BtnAdd.Enabled = false;
                }
            }
            else
            {
                m_BtnAdd.Enabled = false;
            }
        }

        private void m_TableElementLimits_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            int index = e.Row.Index;
            ICoreList<IElementLimit> eLimits = m_CurrentParamSet.ElementLimits;

            // Only rows that already have a list entry are written back; a row past the end of
            // ElementLimits is left to the grid.
            if (index < eLimits.Count)
            {
                try
                {
                    // Save value before modifying.
                    m_PrevElement = eLimits[index].Element;
                    m_PrevMinVal = eLimits[index].MinimumNumber;
                    m_PrevMaxVal = eLimits[index].MaximumNumber;

                    // Modify internal structure for property parsing.
                    eLimits[index].Element = e.Row.Cells[0].Value.ToString();
                    eLimits[index].MinimumNumber = Convert.ToInt64(e.Row.Cells[1].Value);
                    eLimits[index].MaximumNumber = Convert.ToInt64(e.Row.Cells[2].Value);

                    // Kept on purpose: the three fields above were edited in place on the list,
                    // and this assignment passes the list back through the ElementLimits setter so
                    // the parameter set sees the change.
                    m_CurrentParamSet.ElementLimits = m_CurrentParamSet.ElementLimits;

                    // Check for icons.
                    CheckForChangesAndSetIcon();
                }
                catch (SystemException)
                {
                    // Restores both the list entry and the table row to the values saved above.
                    // All three are restored because the element may already have been written
                    // before a later conversion failed. Convert.ToInt64 throws FormatException for
                    // text like "abc", OverflowException for a value past Int64.MaxValue, and
                    // InvalidCastException for a cleared cell holding DBNull.
                    eLimits[index].Element = m_PrevElement;
                    m_DataTable.Rows[index][ELEMENT_STR] = m_PrevElement;

                    eLimits[index].MinimumNumber = m_PrevMinVal;
                    m_DataTable.Rows[index][MINIMUM_STR] = m_PrevMinVal;

                    eLimits[index].MaximumNumber = m_PrevMaxVal;
                    m_DataTable.Rows[index][MAXIMUM_STR] = m_PrevMaxVal;
                }
            }
        }

        private void m_BtnAdd_Click(object sender, EventArgs e)
        {
            IElementLimit eLimit = new ElementLimit();
            eLimit.Element = m_TextElement.Text.Trim();

            // The new limit is appended to the list and to the table at the same end, so their
            // indices stay aligned. Its minimum and maximum are whatever ElementLimit starts with.
            m_CurrentParamSet.ElementLimits.Add(eLimit);
            m_CurrentParamSet.ElementLimits = m_CurrentParamSet.ElementLimits;

            string element = eLimit.Element;
            Int64 minVal = eLimit.MinimumNumber;
            Int64 maxVal = eLimit.MaximumNumber;

            object[] row = new object[] { element, minVal, maxVal };
            m_DataTable.Rows.Add(row);

            // Activate last row.
            this.m_TableElementLimits.Rows[this.m_TableElementLimits.Rows.Count - 1].Cells[0].Activate();

            CheckForChangesAndSetIcon();

            m_BtnAdd.Enabled = false;
            // Clearing the text raises TextChanged, which re-evaluates the add button for the
            // empty input.
            m_TextElement.Text = "";
        }

        private void OnDeleteRow()
        {
            //Delete from the last to the first.
            for (int i = this.m_TableElementLimits.Rows.Count - 1; i >= 0; i--)
            {
                if (this.m_TableElementLimits.Rows[i].Selected)
                {
                    m_DataTable.Rows.RemoveAt(i);
                    // The list is trimmed only when the index exists in it, so a table row with no
                    // list entry does not cause an out-of-range removal.
                    if (i < m_CurrentParamSet.ElementLimits.Count)
                    {
                        m_CurrentParamSet.ElementLimits.RemoveAt(i);
                    }
                }
            }

            m_BtnDelete.Enabled = false;
            m_CurrentParamSet.ElementLimits = m_CurrentParamSet.ElementLimits;
            CheckForChangesAndSetIcon();
        }

        private void m_BtnDelete_Click(object sender, EventArgs e)
        {
            OnDeleteRow();
        }

        private void m_TableElementLimits_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's confirmation prompt is suppressed and OnDeleteRow removes the selected
            // rows from both the table and the list.
            e.DisplayPromptMsg = false;
            e.Cancel = true;
            OnDeleteRow();
        }

        private void m_TableElementLimits_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (typeof(UltraGridRow) == e.Type)
            {
                m_BtnDelete.Enabled = Convert.ToBoolean(this.m_TableElementLimits.Selected.Rows.Count > 0);
            }
        }

        #endregion

        private void OnComboSelectedIndexChanged(Object sender, EventArgs e)
        {
            // Reuses the validating logic for list selections. Setting Cancel on this throwaway
            // argument has no effect, so a rejected selection does not hold focus here.
            CancelEventArgs ce = new CancelEventArgs();
            OnComboChargeCarrierValidating(sender, ce);
        }

        private void OnComboChargeCarrierValidating(Object sender, CancelEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // Tag holds the parameter key set in AssociateControlsWithParameters. A combo wired to
            // this handler without a Tag throws here.
            string key = comboBox.Tag.ToString();
            string val = comboBox.Text;
            string origStrValue = (m_CurrentParamSet[key] as IStringParameter).Value;
            string prevVal = origStrValue;

            try
            {
                if (key == PSetFormulaCalculator.KeyPosChargeCarrier)
                    m_CurrentParamSet.PositiveAssumedChargeCarrier = val;
                else if (key == PSetFormulaCalculator.KeyNegChargeCarrier)
                    m_CurrentParamSet.NegativeAssumedChargeCarrier = val;

                // Invalid value, warn user about action.
                if (val == prevVal && UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, comboBox) == false)
                {
                    e.Cancel = true;
                    return;
                }

                // Check for icons.
                CheckForChangesAndSetIcon();

                //Validate current and original parameter set.
                ValidateCurrentParameterSet();
            }
            catch (SystemException)
            {
                (m_CurrentParamSet[key] as IStringParameter).Value = origStrValue;

                comboBox.Text = prevVal;

                UIControlUtilities.ClearIcons(comboBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                // Gives the message a visible subject, since an empty value would otherwise read "
                // is not a valid value.".
                if (val == "")
                    val = "Empty";
                m_WarningProvider.SetError(comboBox, val + " is not a valid value.");
                UIControlUtilities.SetToolTip(m_ToolTip, comboBox, val + " is not a valid value.");
                m_Timer.Enabled = true;
                m_Timer.Start();

                // Make control maintain active until valid data is created.
                e.Cancel = true;
            }
        }

        private void m_ComboNitrogenRule_SelectedIndexChanged(object sender, EventArgs e)
        {
            int val = m_ComboNitrogenRule.SelectedIndex;
            // The indexes follow the order of FillNitrogenRuleCombo: 0 EVEN, 1 ODD, 2 EITHER.
            // Index -1, meaning no selection, leaves the rule unchanged.
            switch (val)
            {
                case 0:
                    m_CurrentParamSet.NitrogenRule = NitrogenRule.EvenElectron;
                    break;
                case 1:
                    m_CurrentParamSet.NitrogenRule = NitrogenRule.OddElectron;
                    break;
                case 2:
                    m_CurrentParamSet.NitrogenRule = NitrogenRule.None;
                    break;
            }

            // Check for icons.
            CheckForChangesAndSetIcon();

            //Validate current and original parameter set.
            ValidateCurrentParameterSet();
        }

        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;

            // While a control shows an error or warning, every keypress clears the icons and fires
            // the event. Otherwise the event fires only once until m_EventRaised is reset.
            if ((m_ErrorProvider.GetError(control) != "") || (m_WarningProvider.GetError(control) != ""))
            {
                // If there was an error or a warning on this control clear it because
                // now the value of text has changed.
                ClearIcons(control);
                // The handler is copied to a local so the value passed on cannot change between
                // read and use.
                ParamControlPartialDataEventHandler partialDataChange = PartialDataChangeEvent;
                EventHelper.FireEventAsynchronously(partialDataChange, new object[] { this, EventArgs.Empty });
            }
            else
            {
                if (this.m_EventRaised == false)
                {
                    ParamControlPartialDataEventHandler partialDataChange = PartialDataChangeEvent;
                    EventHelper.FireEventAsynchronously(partialDataChange, new object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                }
            }
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Forwards clicks on the group boxes to this control's own mouse-down handling. The
            // coordinates in e are relative to the group box, not to this control.
            base.OnMouseDown(e);
        }
    }
}
