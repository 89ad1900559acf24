using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// ChargeStateAssignmentControl is the UI for ChargeStateAssignment
    /// Algorithm parameters. It verifies the correctness of the
    /// data entered by the user and displays the parameter values.
    /// </summary>
	public partial class ChargeStateAssignmentControl : BaseUIParamControl, IParamControl
	{
        /// <summary>
        /// Trace lines in this class are written only when this switch is at Info level or above.
        /// </summary>
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("ChargeStateAssignmentControl", "ChargeStateAssignmentControl debugging");

        #region private fields

        PSetChargeStateAssignment m_OriginalParamSet;
        PSetChargeStateAssignment m_CurrentParamSet;
        bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// True once a partial-data event has been fired for the sets now assigned. Only the
        /// ParameterSets setter clears it.
        /// </summary>
        bool m_EventRaised;

        //a couple of collections to assist in resetting error state
        System.Collections.Generic.List<string> m_ListOfKeys = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<Control> m_ListOfControls = new System.Collections.Generic.List<Control>();

        #endregion private fields

        #region constructors

        public ChargeStateAssignmentControl()
        {
            // Controls must exist before tags are assigned, and tags before handlers, since the
            // handlers rely on the Tag keys.
            InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();

            //instantiate the m_PSet field; having it now avoids NullReferenceException
            //should IParamControl.ParameterSets not be assigned a parameter set, ex- Default() is called
            m_PSets = new PSetReferences[1];
        }

        #endregion

        #region IParamControl Explicit Members

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Nothing is redrawn when the sets could not be set to default. Errors are reset
            // before validating so the new validation result is not mixed with stale marks.
            if (SetParameterSetsToDefault())
            {
                // Display the other parameters in the UI control
                PopulateUIControl(m_CurrentParamSet);
                // Set the control's icon (to nothing or red asterisk)
                CheckForChangesAndSetIcon();
                // Reset the control's error state, returning all control's	in ErrorProvider to black           
                ResetErrorState();
                // Verify that the control is in a valid state
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Returns the ErrorMessage string
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                return m_ErrorInfo;
            }
        }

        /// <summary>
        /// Indicate whether the current parameter sets are valid
        /// </summary>
        /// <returns>
        /// A boolean value indicating whether the current
        /// parameter sets are valid or not.
        /// </returns>
        bool IParamControl.IsCurrentSetValid()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            return AreCurrentSetsValid();
        }

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same order as Default. The UI is left untouched when ResetUIControl returns false.
            if (ResetUIControl())
            {
                // Display the other parameters in the UI control
                PopulateUIControl(m_CurrentParamSet);
                // Set the control's icon (to nothing or red asterisk)
                CheckForChangesAndSetIcon();
                // Reset the control's error state, returning all control's	in ErrorProvider to black           
                ResetErrorState();
                // Verify that the control is in a valid state
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Interface to hang on to a collection of parameter sets that need to be 
        /// modified by this control
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            // Takes the first entry whose original and current sets are both
            // PSetChargeStateAssignment and ignores the rest. A null array, or one with no such
            // entry, leaves the control unchanged.
            set
            {
                if (value != null)
                {
                    PSetChargeStateAssignment originalParamSet = null;
                    PSetChargeStateAssignment currentParamSet = null;

                    foreach (PSetReferences psetArray in value)
                    {
                        originalParamSet = psetArray.OriginalPSet as PSetChargeStateAssignment;
                        if (originalParamSet != null)
                        {
                            currentParamSet = psetArray.CurrentPSet as PSetChargeStateAssignment; ;
                            if (currentParamSet != null)
                            {
                                m_OriginalParamSet = psetArray.OriginalPSet as PSetChargeStateAssignment;
                                m_CurrentParamSet = psetArray.CurrentPSet as PSetChargeStateAssignment;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Must follow the assignments above, because DisplayLabels reads
                                // m_CurrentParamSet.
                                DisplayLabels();

                                // Fill the control with data from current PSet
                                PopulateUIControl(m_CurrentParamSet);

                                // Display a specific image, depending on 
                                // differences between current and default sets.
                                CheckForChangesAndSetIcon();
                                // Verify that the original parameter set is valid
                                ValidateCurrentParameterSet();
                                // Rearms ThrowPartialDataChangeEvent so the first keystroke
                                // against the new sets is reported again.
                                m_EventRaised = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flag indicating whether to show Error Provider icons when parameters are
        /// non-valid.
        /// For instance, this flag should be set to false when the control is used
        /// within a parameter set grid 
        /// </summary>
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

        #endregion IParamControl Explicit Members

        #region Private Methods
        /// <summary>
        /// Associates each control on the UI with the 
        /// name of the associated parameter.
        /// </summary>
        void AssociateControlsWithParameters()
        {
            // The labels carry the same keys as their text boxes. Tags are set in the constructor
            // before any handler is attached.
            m_LabelAbsTolerance.Tag = PSetChargeStateAssignment.KeyAbsoluteTolerance;
            m_LabelRelTolerance.Tag = PSetChargeStateAssignment.KeyRelativeTolerance;
            m_CheckBoxRestrictToC13.Tag = PSetChargeStateAssignment.KeyRestrictToC13;
            m_TextAbsTolerance.Tag = PSetChargeStateAssignment.KeyAbsoluteTolerance;
            m_TextRelTolerance.Tag = PSetChargeStateAssignment.KeyRelativeTolerance;

            m_ChkBoxLimitChargeState.Tag = PSetChargeStateAssignment.KeyLimitMaxChargeState;
            m_TxtBoxMaxChargeState.Tag = PSetChargeStateAssignment.KeyMaximumChargeState;

            //control collections to assist in resetting error state
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyAbsoluteTolerance);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyRelativeTolerance);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyRestrictToC13);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyDeisotope);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyRecomputeOnChangedPeakList);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyMaximumChargeState);
            m_ListOfKeys.Add(PSetChargeStateAssignment.KeyLimitMaxChargeState);

            m_ListOfControls.Add(m_CheckBoxRestrictToC13);
            m_ListOfControls.Add(m_TextAbsTolerance);
            m_ListOfControls.Add(m_TextRelTolerance);
            m_ListOfControls.Add(m_ChkBoxLimitChargeState);            
            m_ListOfControls.Add(m_TxtBoxMaxChargeState);
        }


        /// <summary>
        /// Displays the check box labels from the display names
        /// of the current parameter set.
        /// </summary>
        void DisplayLabels()
        {            
            // The designer's checkbox captions are replaced by the display names from the current
            // set, so m_CurrentParamSet must be assigned first.
            m_CheckBoxRestrictToC13.Text = m_CurrentParamSet[PSetChargeStateAssignment.KeyRestrictToC13].DisplayName;
            m_ChkBoxLimitChargeState.Text = m_CurrentParamSet[PSetChargeStateAssignment.KeyLimitMaxChargeState].DisplayName;
        }

        /// <summary>
        /// Loads saved original and current data into the controls
        /// </summary>
        /// <param name="paramSet">
        /// The current parameter set from the main UI form.
        /// </param>
        void PopulateUIControl(PSetChargeStateAssignment paramSet)
        {
            // Handlers are detached while values are loaded so that filling the boxes cannot reach
            // the validation, click or partial-data handlers. Disable and Enable must stay paired:
            // each Enable adds one more subscription, and a second one would make every handler
            // run twice.
            DisableEventHandlers();
            m_TextAbsTolerance.Text = (paramSet[PSetChargeStateAssignment.KeyAbsoluteTolerance] as DoubleParameter).ValueString;
            m_TextRelTolerance.Text = (paramSet[PSetChargeStateAssignment.KeyRelativeTolerance] as DoubleParameter).ValueString;
            m_CheckBoxRestrictToC13.Checked = paramSet.RestrictToC13;

            m_ChkBoxLimitChargeState.Checked = paramSet.LimitMaxChargeState;
            // The box's Enabled state mirrors the limit flag. CheckForChangesAndSetIcon reads
            // Enabled to decide whether to compare the maximum or clear its icons, so this must be
            // set before that call.
            m_TxtBoxMaxChargeState.Enabled = paramSet.LimitMaxChargeState;
            m_TxtBoxMaxChargeState.Text = (paramSet[PSetChargeStateAssignment.KeyMaximumChargeState] as LongParameter).ValueString;
            
            EnableEventHandlers();
        }

        /// <summary>
        /// Enable event handlers for all user entry controls.
        /// Sets up the event handlers invoked when they are
        /// validated (usually left). The two CheckBox handlers
        /// are not used for validation, but for displaying the
        /// result of the user's data entry.
        /// </summary>
        void EnableEventHandlers()
        {
            m_TextAbsTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.ToleranceValidating);
            m_TextRelTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.ToleranceValidating);
            m_TextAbsTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TextRelTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);          

            m_CheckBoxRestrictToC13.Click += new System.EventHandler(m_CheckBoxRestrictToC13_Click);

            m_ChkBoxLimitChargeState.Click += new EventHandler(m_ChkBoxLimitChargeState_Click);
            m_TxtBoxMaxChargeState.Validating += new System.ComponentModel.CancelEventHandler(this.m_TxtBoxMaxChargeState_Validating);
            m_TxtBoxMaxChargeState.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);

            // to make sure that the groupboxes cannot paint a thin border over the picturebox icons
            m_GrpBoxIsotope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            m_GrpBoxChargeState.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);            
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        /// <summary>
        /// Disables event handlers for all user entry controls.
        /// </summary>
        void DisableEventHandlers()
        {
            m_TextAbsTolerance.Validating -= new System.ComponentModel.CancelEventHandler(this.ToleranceValidating);
            m_TextRelTolerance.Validating -= new System.ComponentModel.CancelEventHandler(this.ToleranceValidating);
            m_TextAbsTolerance.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TextRelTolerance.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);            
            m_CheckBoxRestrictToC13.Click -= new System.EventHandler(m_CheckBoxRestrictToC13_Click);
            m_ChkBoxLimitChargeState.Click -= new EventHandler(m_ChkBoxLimitChargeState_Click);
            m_TxtBoxMaxChargeState.Validating -= new System.ComponentModel.CancelEventHandler(this.m_TxtBoxMaxChargeState_Validating);
            m_TxtBoxMaxChargeState.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);           

            // to make sure that the groupboxes cannot paint a thin border over the picturebox icons
            m_GrpBoxIsotope.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            m_GrpBoxChargeState.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            m_Timer.Tick -= new EventHandler(m_Timer_Tick);
        }

		/// <summary>
		/// Verifies that the parameter set data is in a valid state.
		/// </summary>
		/// <remarks>Displays the error/warning provider icons.</remarks>
		void ValidateCurrentParameterSet()
		{
			// On success every listed key's error and warning marks are cleared. On failure each
			// control is processed in turn, and m_ErrorInfo is passed by ref so that one message
			// can serve all of them.
			if( m_CurrentParamSet.Validate() )
			{
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
				return;
			}
			else
			{
                UIControlUtilities.ProcessInvalidParameter((IParameterSet)m_CurrentParamSet, m_TextAbsTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter((IParameterSet)m_CurrentParamSet, m_TextRelTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter((IParameterSet)m_CurrentParamSet, m_CheckBoxRestrictToC13, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);            
                UIControlUtilities.ProcessInvalidParameter((IParameterSet)m_CurrentParamSet, m_ChkBoxLimitChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter((IParameterSet)m_CurrentParamSet, m_TxtBoxMaxChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
		}

		/// <summary>
		/// Resets error state to show default messages by calling UIControlUtilities.ResetErrorState 
        /// for all controls left on the UI that could be subjected to a validating event on the 
        /// ex-control (tab behind)
		/// </summary>
		/// <remarks>Hides the error/warning provider icons.</remarks>
		void ResetErrorState()
		{
            UIControlUtilities.ResetErrorState(new Control[] { 
                m_TextAbsTolerance, 
                m_TextRelTolerance,
                m_CheckBoxRestrictToC13,
                m_ChkBoxLimitChargeState,
				m_TxtBoxMaxChargeState
            }, m_ErrorProvider);
		}

        void CheckForChangesAndSetIcon()
        {
            string originalValue;
            // Each key must hold a DoubleParameter, or for the maximum a LongParameter; otherwise
            // the "as" cast yields null and this throws NullReferenceException.
            originalValue = (m_OriginalParamSet[PSetChargeStateAssignment.KeyAbsoluteTolerance] as DoubleParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextAbsTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            originalValue = (m_OriginalParamSet[PSetChargeStateAssignment.KeyRelativeTolerance] as DoubleParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextRelTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            // Booleans are passed to the helper as "Checked" or "Unchecked" text to stand for the
            // original value.
            if (m_OriginalParamSet.RestrictToC13)
                originalValue = "Checked";
            else
                originalValue = "Unchecked";
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_CheckBoxRestrictToC13, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            if (m_OriginalParamSet.LimitMaxChargeState)
                 originalValue = "Checked";
            else
                originalValue = "Unchecked";
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxLimitChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            // When the limit is off, the maximum is not compared, and any change, error or warning
            // icon on its box is removed.
            if (m_TxtBoxMaxChargeState.Enabled == true)
            {
                originalValue = (m_OriginalParamSet[PSetChargeStateAssignment.KeyMaximumChargeState] as LongParameter).ValueString;
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TxtBoxMaxChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
            }
            else
                ClearIcons(m_TxtBoxMaxChargeState);
        }

        #endregion Private Methods

        #region Event Handlers

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// The group box's mouse-down is forwarded as this control's own, so the base class handles
        /// it as if the control had been clicked.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Commits the typed maximum charge state to the current set when focus leaves the box. On
        /// a bad entry the old value and text come back and focus stays. For example, "3.5" or an
        /// empty box gives FormatException, and "99999999999999999999" gives OverflowException.
        /// </summary>
        private void m_TxtBoxMaxChargeState_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validate handler for text boxes on UI
            
            // save off the user's data entry
            string textEntry = m_TxtBoxMaxChargeState.Text;

            // save off the original value in the PSet, populate the 
            // the PSet parameter with user's data entry
            long saveCurrentValue = m_CurrentParamSet.MaximumChargeState;
            // The value before this edit, as text. It is compared with the entry below and written
            // back into the box when the entry is rejected.
            string originalValue = (m_CurrentParamSet[PSetChargeStateAssignment.KeyMaximumChargeState] as LongParameter).ValueString;

            // call try/catch to see if it is a valid entry
            try
            {
                // Convert.ToInt64 allows surrounding whitespace and a leading sign, so " 4 " is
                // taken as 4 but does not count as equal to the stored text.
                long longValue = System.Convert.ToInt64(m_TxtBoxMaxChargeState.Text);
                m_CurrentParamSet.MaximumChargeState = longValue;

                // Only when the text is unchanged does HandleWarnings get a say. If it returns
                // false, focus is held and the icons are not recomputed.
                if (textEntry == originalValue && UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TxtBoxMaxChargeState) == false)
                {
                    e.Cancel = true;
                    return;
                }

                // Set the control's icon (to nothing or red asterisk)
                CheckForChangesAndSetIcon();
                // Verify that the whole param set is valid
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                // The setter may have run before the failure, so the previous value is put back
                // before the error is shown.
                m_CurrentParamSet.MaximumChargeState = saveCurrentValue;
                string reason = "Value must be " + m_OriginalParamSet[PSetChargeStateAssignment.KeyMaximumChargeState].LimitString(true);                    
                UIControlUtilities.UpdateControlStateOnException(m_TxtBoxMaxChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, reason, m_ToolTip);

                // revert the text in the control to the original value
                m_TxtBoxMaxChargeState.Text = originalValue;
                e.Cancel = true;
            }
            catch (SystemException ex)
            {
                m_CurrentParamSet.MaximumChargeState = saveCurrentValue;
                UIControlUtilities.UpdateControlStateOnException(m_TxtBoxMaxChargeState, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, ex.Message, m_ToolTip);

                // revert the text in the control to the original value
                m_TxtBoxMaxChargeState.Text = originalValue;
                e.Cancel = true;
            }
        }

        private void m_ChkBoxLimitChargeState_Click(object sender, EventArgs e)
        {            
            // Handler for Limit Max Charge State Click from UI
            m_CurrentParamSet.LimitMaxChargeState = m_ChkBoxLimitChargeState.Checked;
            // The box is enabled before the icon refresh because CheckForChangesAndSetIcon depends
            // on Enabled.
            m_TxtBoxMaxChargeState.Enabled = m_CurrentParamSet.LimitMaxChargeState;

            // Set the control's icon (to nothing or red asterisk)
            CheckForChangesAndSetIcon();
            // Verify that the PSet is valid
            ValidateCurrentParameterSet();
        }

        private void ToleranceValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Serves both tolerance boxes. The sender is passed on so the helper works on
            // whichever box fired, and each box carries its parameter key in Tag. Icons and
            // validation are refreshed only when the helper reports the value was assigned.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                // Set the control's icon (to nothing or red asterisk)
                CheckForChangesAndSetIcon();
                // Verify that the whole param set is valid
                ValidateCurrentParameterSet();
            }
        }

        #endregion // Validation handlers

        #region Click Handlers

        /// <summary>
        /// Executes when the RestrictToC13 checkbox is Clicked
        /// </summary>
		private void m_CheckBoxRestrictToC13_Click(object sender, EventArgs e)
		{
            if (m_CheckBoxRestrictToC13.Checked == true)
            {
                m_CurrentParamSet.RestrictToC13 = true;
            }
            else
            {
                m_CurrentParamSet.RestrictToC13 = false;
            }
			// Set the control's icon (to nothing or red asterisk)
			CheckForChangesAndSetIcon();
			// Verify that the whole param set is valid
			ValidateCurrentParameterSet();
        }

        #endregion // Click handlers

        #region FireEvent
        /// <summary>
        /// Executes an event should a KeyPress be made or validation.
        /// </summary>
        /// <param name="sender">
        /// The textbox that raised the event.
        /// </param>
        /// <param name="e">        
        /// A KeyPressEventArgs that contains the event data.
        /// </param>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            //Verifies that there is no error or warning messages before raise the 
            //event (in these cases editcontrol might mean an error change).
            Control control = sender as Control;
            // GetError returns an empty string when no message is set, so a non-empty result means
            // an icon is showing.
            if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
            {
                ClearIcons(control);//remove icon to take form of the new value
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);                
            }
            else
            {
                if (m_EventRaised == false)
                {
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
                    //vefify if the event was generated to not repeate this action
                    m_EventRaised = true;
                }
            }
        }        
        #endregion
    }
}
