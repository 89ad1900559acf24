using System;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Utilities;
using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public partial class FormulaCalculatorParamsControl : FormulaGeneratorParamsControl
	{
		#region Event Handling Definitions

		public delegate void MassChangeEventHandler(object sender, EventArgs args);
		public event MassChangeEventHandler MassValueChangeEvent;
		public double[] MassValues
		{
			set
			{
				// Replaces the drop-down list entirely. A null array throws at value.Length.
				m_ComboMass.Items.Clear();
				for (int i = 0; i < value.Length; ++i)
				{
					m_ComboMass.Items.Add(value[i]);
				}
			}
		}
		public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
		private bool m_EventRaised;

		#endregion Event Handling Definitions

		#region Constructor and Control Initialization

		/// <summary>
		/// Constructor - creates a new Formula Calculator Parameter Control
		/// </summary>
		public FormulaCalculatorParamsControl()
		{
			InitializeComponent();
			// Set event handlers after the control wizard has initialized the panel.
			EnableEventHandlers();

			// The Tags link each combo to its parameter key. The shared UIControlUtilities
			// routines use them to find the parameter for a control.
			m_ComboMass.Tag = PSetFormulaCalculator.KeyObservedMz;
			m_ComboCharge.Tag = PSetFormulaCalculator.KeyChargeState;
		}

		/// <summary>
		/// Initialize event handlers for editable control fields.
		/// </summary>
		private void EnableEventHandlers()
		{
			m_ComboMass.SelectionChangeCommitted += new EventHandler(m_ComboMass_SelectionChangeCommitted);
			m_ComboMass.Validating += new System.ComponentModel.CancelEventHandler(m_ComboMass_Validating);
			m_ComboMass.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

			m_ComboCharge.SelectedIndexChanged += new EventHandler(m_ComboCharge_SelectedIndexChanged);
			m_ComboCharge.Validating += new System.ComponentModel.CancelEventHandler(m_ComboCharge_Validating);
			m_ComboCharge.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_ComboCharge.LostFocus += new EventHandler(m_ComboCharge_LostFocus);

			// Disable Warnings and Error Tooltips when the 
			// mouse moves over the control
			groupBox5.MouseDown +=new MouseEventHandler(OnMouseDownOnGroupBox);
		}

		/// <summary>
		/// Deactivates event handlers for editable control fields.
		/// </summary>
		private void DisableEventhandlers()
		{
			// Removing a newly created delegate works because delegates are equal when they share
			// a target and method. The KeyPress handlers are never removed here, so each call to
			// EnableEventHandlers adds another KeyPress subscription.
			m_ComboMass.SelectionChangeCommitted -= new EventHandler(m_ComboMass_SelectionChangeCommitted);
			m_ComboMass.Validating -= new System.ComponentModel.CancelEventHandler(m_ComboMass_Validating);

			m_ComboCharge.SelectedIndexChanged -= new System.EventHandler(m_ComboCharge_SelectedIndexChanged);
			m_ComboCharge.Validating -= new System.ComponentModel.CancelEventHandler(m_ComboCharge_Validating);
			m_ComboCharge.LostFocus -= new EventHandler(m_ComboCharge_LostFocus);
		}

		/// <summary>
		/// Determines if a mass value is in the mass value drop down list
		/// </summary>
		/// <param name="MassValue"></param>
		/// <returns></returns>
		private bool IsInComboList(double MassValue)
		{
			bool inList = false;

			for (int i = 0; i < m_ComboMass.Items.Count; ++i)
			{
				// Exact double equality is used, so a value counts as in the list only when it
				// matches bit for bit.
				if (Convert.ToDouble(m_ComboMass.Items[i]) == MassValue)
				{
					inList = true;
					break;
				}
			}
			return inList;
		}

		/// <summary>
		/// When the charge combo box loses focus, enable the charge carrier combo boxes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ComboCharge_LostFocus(object sender, EventArgs e)
		{
			ChangeChargeCarrierComboState();
		}

		/// <summary>
		/// Checks the validity of the combo charge input;
		/// Performs range checking.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ComboCharge_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string comboText = m_ComboCharge.Text;
			string charge;
			long previousValue = m_CurrentParamSet.ChargeState;
			string originalValueString = m_CurrentParamSet[PSetFormulaCalculator.KeyChargeState].ValueString;
			// Change the Neutral Charge string literal to "0"
			if (comboText.Equals(Resources.String_NeutralCharge))
			{
				// The neutral entry is a label, not a number, so it is mapped to "0" here before
				// Convert.ToInt64. Any other text goes to the conversion unchanged, and text that
				// is not a number raises FormatException.
				charge = "0";
			}
			else
			{
				charge = comboText;
			}
			// do the contorls cross validation
			// if the uses enters long need to changes to valid double convert 
			try
			{
				m_CurrentParamSet.ChargeState = Convert.ToInt64(charge);
				//Changing charge value to callout neutral charge if value is zero
				if (comboText.Equals("0"))
				{
					// Unhooks SelectedIndexChanged while the index is set, because that handler
					// calls this validator again and would re-enter it. Typing "0" makes the
					// neutral-charge entry the selection, so the box shows that label instead of
					// the digit.
					m_ComboCharge.SelectedIndexChanged -= new System.EventHandler(m_ComboCharge_SelectedIndexChanged);
					m_ComboCharge.SelectedIndex = m_ComboCharge.Items.IndexOf(Resources.String_NeutralCharge);
					m_ComboCharge.SelectedIndexChanged += new System.EventHandler(m_ComboCharge_SelectedIndexChanged);
				}
				// no changes were made and there is something to show...show it
				if (comboText == originalValueString)
				{
					if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboCharge))
					{
						//Set the focus to current cotnrol
						e.Cancel = true;
						return;
					}
				}
				CheckForChangesAndSetIcon();
				ValidateCurrentParameterSet();
			}
			catch (FormatException)
			{
				// reset to previous value
				m_CurrentParamSet.ChargeState = previousValue;
				//Changing the charge combo box.
				if (originalValueString.Equals("0"))
				{
					m_ComboCharge.SelectedIndexChanged -= new System.EventHandler(m_ComboCharge_SelectedIndexChanged);
					m_ComboCharge.SelectedIndex = m_ComboCharge.Items.IndexOf(Resources.String_NeutralCharge);
					m_ComboCharge.SelectedIndexChanged += new System.EventHandler(m_ComboCharge_SelectedIndexChanged);
				}
				else
				{
					m_ComboCharge.Text = originalValueString;
				}
				// we caught the exception...clear visuals, show error
				UIControlUtilities.ClearIcons(m_ComboCharge, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				// An empty field would give a message that starts with " is not". The word "Empty"
				// is used so the message reads as a sentence.
				if (comboText == "")
				{
					comboText = "Empty";
				}
				string constraint = "Value must be " + m_OriginalParamSet[PSetFormulaCalculator.KeyChargeState].LimitString(true);
				m_WarningProvider.SetError(m_ComboCharge, comboText + " is not a valid value. " + constraint);
				UIControlUtilities.SetToolTip(m_ToolTip, m_ComboCharge, comboText + @" is not a valid value. " + constraint);
				m_Timer.Enabled = true;	// start the timer
				m_Timer.Start();
				e.Cancel = true;
			}
			catch (SystemException ex)
			{
				// reset to previous value
				m_CurrentParamSet.ChargeState = previousValue;
				m_ComboCharge.Text = originalValueString;
				// we caught the exception...clear visuals, show error
				UIControlUtilities.ClearIcons(m_ComboCharge, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				if (comboText == "")
				{
					comboText = "Empty";
				}
				m_WarningProvider.SetError(m_ComboCharge, comboText + " is not a valid value. " + ex.Message);
				UIControlUtilities.SetToolTip(m_ToolTip, m_ComboCharge, comboText + @" is not a valid value. " + ex.Message);
				m_Timer.Enabled = true;	// start the timer
				m_Timer.Start();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Changes the appearence of the charge carrier combo boxes to Enabled or Disabled based on the charge state value.
		/// </summary>
		private void ChangeChargeCarrierComboState()
		{
			// Only one carrier combo is enabled at a time. A charge above zero enables the
			// positive carrier, below zero the negative one, and zero disables both.
			m_ComboPosChargeCarrier.Enabled = Convert.ToBoolean(m_CurrentParamSet.ChargeState > 0);
			m_ComboNegChargeCarrier.Enabled = Convert.ToBoolean(m_CurrentParamSet.ChargeState < 0);
		}

		/// <summary>
		/// Throws the partial data change event.
		/// </summary>
		/// <param name="sender">The ControlField that triggered the event</param>
		/// <param name="e">The KeyPressEventArgs</param>
		private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
		{
			Control control = sender as Control;
			// Check if a valid value exists in the control at the time of key press.  If not
			// continue to fire the event so the instantiator is aware of control state.
			if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
			{
				ClearIcons(control);
				// fire the event since there is a change from previous valid value
				EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
			}
			else if (!m_EventRaised)
			{
				// valid value exists at control so raise the event only once.
				EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
				m_EventRaised = true;
			}
		}

		/// <summary>
		/// Changes the appearence of the charge carrier combo boxes to Enabled or Disabled.
		/// Performs a check on combo charge value when combo charge drop down is changed.
		/// This is done because the event handlers are not necessarily called in proper order when the
		/// selection is chnaged in the combo boxes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ComboCharge_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs the validator directly with a throwaway CancelEventArgs. Any cancel it sets is
			// dropped, so choosing from the list never holds focus. The carrier state is updated
			// after the validator so it reads the charge just stored.
			System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
			m_ComboCharge_Validating(sender, ce);
			ChangeChargeCarrierComboState();
		}

		/// <summary>
		/// Checks the validity of the combo mass input;
		/// Performs range checking.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ComboMass_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string comboText = m_ComboMass.Text;
			double previousValue = m_CurrentParamSet.ObservedMz;
			// The same string serves as the "unchanged" test and as the text restored on failure.
			// Because it comes from ToString(), typing "100.0" for a stored 100 is not treated as
			// unchanged.
			string originalValue = m_CurrentParamSet.ObservedMz.ToString();
			// do the contorls cross validation
			// if the uses enters long need to changes to valid double convert 
			try
			{
				//setss the value only if its valid  and also cheks for a long value enetered
				m_CurrentParamSet.ObservedMz = Convert.ToDouble(comboText);
				// no changes were made and there is something to show...show it
				if (comboText == originalValue)
				{
					if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboMass))
					{
						//Set the focus to current cotnrol
						e.Cancel = true;
						return;
					}
				}

				CheckForChangesAndSetIcon();
				ValidateCurrentParameterSet();

				// The mass-change event fires only when the new value differs from the original
				// set and matches an entry in the drop-down list. A valid value typed in that is
				// not in the list does not raise it.
				if (m_CurrentParamSet.ObservedMz != m_OriginalParamSet.ObservedMz
					&& IsInComboList(m_CurrentParamSet.ObservedMz))
				{
					// Since the value is different in the control from the original parameter
					// set, and is already in the spectrum list of values, fire the change event
					EventHelper.FireEventSynchronously(MassValueChangeEvent, sender, e);
				}
			}
			catch (FormatException)
			{
				// reset to previous value
				m_CurrentParamSet.ObservedMz = previousValue;
				m_ComboMass.Text = originalValue;
				// we caught the exception...clear visuals, show error
				UIControlUtilities.ClearIcons(m_ComboMass, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				if (comboText == "")
				{
					comboText = "Empty";
				}
				string constraint = "Value must be " + m_OriginalParamSet[PSetFormulaCalculator.KeyObservedMz].LimitString(true);
				m_WarningProvider.SetError(m_ComboMass, comboText + " is not a valid value. " + constraint);
				UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMass, comboText + @" is not a valid value. " + constraint);
				m_Timer.Enabled = true;	// start the timer
				m_Timer.Start();
				e.Cancel = true;
			}
			catch (SystemException ex)
			{
				// reset to previous value
				m_CurrentParamSet.ObservedMz = previousValue;
				m_ComboMass.Text = originalValue;
				// we caught the exception...clear visuals, show error
				UIControlUtilities.ClearIcons(m_ComboMass, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				if (comboText == "")
				{
					comboText = "Empty";
				}
				m_WarningProvider.SetError(m_ComboMass, comboText + " is not a valid value. " + ex.Message);
				UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMass, comboText + @" is not a valid value. " + ex.Message);
				m_Timer.Enabled = true;	// start the timer
				m_Timer.Start();
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Sets the current value for Mass.
		/// For the ConvertToMass, since we are in the validating events and the validating event is fired on every changes
		/// we need to seperate out the selection change change event and do the checking here.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ComboMass_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboBox control = sender as ComboBox;
			// SelectedItem is the double added by MassValues. Its text form is parsed back to a
			// double, and the event fires only when that value differs from the current
			// ObservedMz.
			string comboText = (string)control.SelectedItem.ToString();
			double comboDblVal = Convert.ToDouble(comboText);

			if (m_CurrentParamSet.ObservedMz != comboDblVal)
			{
				m_CurrentParamSet.ObservedMz = Convert.ToDouble(comboText);
				EventHelper.FireEventSynchronously(MassValueChangeEvent, sender, e);
			}
		}

		/// <summary>
		/// Populates the UI controls with configuration
		/// values.
		/// </summary>
		/// <param name="paramSet">
		/// base <see cref="IParameterSet"/> object with configuration values.
		/// </param>
		protected override void PopulateUIControl(PSetFormulaCalculator paramSet)
		{
			base.PopulateUIControl(paramSet);
			// Handlers are detached while the fields are filled, so setting Text does not run
			// validation or raise events. They are then attached again and the carrier state is
			// brought into line.
			DisableEventhandlers();

			// Mass And Charge
			m_ComboMass.Text = paramSet.ObservedMz.ToString();
			// clear the combo before adding a new list of charges.
			m_ComboCharge.Items.Clear();
			AddDefaultCharges();
			m_ComboCharge.Text = paramSet[PSetFormulaCalculator.KeyChargeState].ValueString;

			EnableEventHandlers();
			ChangeChargeCarrierComboState();
		}
		#endregion Control Initialization

		#region Support Functions

		/// <summary>
		/// The whole params control uses the main params control functionality, but also looks
		/// for non-default UI control values.
		/// </summary>
		protected override void CheckForChangesAndSetIcon()
		{
			base.CheckForChangesAndSetIcon();
			// check individual params based on current origianal parameter set.

			string extendedValue = (m_OriginalParamSet[PSetFormulaCalculator.KeyObservedMz] as DoubleParameter).ExtendedValueString;
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboMass,
				m_ErrorProvider, m_ChangeProvider, m_WarningProvider, extendedValue, m_ToolTip);

			extendedValue = (m_OriginalParamSet[PSetFormulaCalculator.KeyChargeState] as LongParameter).ExtendedValueString;
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboCharge,
				m_ErrorProvider, m_ChangeProvider, m_WarningProvider, extendedValue, m_ToolTip);
		}

		/// <summary>
		/// Ensures all input fields are valid.
		/// </summary>
		protected override void ValidateCurrentParameterSet()
		{
			base.ValidateCurrentParameterSet();

			// Validate the parameter limits based on the current parameters and create an exception if not valid
			if (m_CurrentParamSet.Validate())
			{
				ResetErrorState();
			}
			else
			{
				// When validation fails, both fields are processed, so each can get its own error
				// icon. Charge is handled first, then mass.
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboCharge, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboMass, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
		}

		/// <summary>
		/// Clears ErrorIcon, if data no longer found to be invalid
		/// </summary>
		protected override void ResetErrorState()
		{
			base.ResetErrorState();
			Control[] invalidFunc = new Control[] {
				m_ComboMass,
				m_ComboCharge,
			};
			UIControlUtilities.ResetErrorState(invalidFunc, m_ErrorProvider);
		}

		/// <summary>
		/// Disables the tooltips and Warnings icons when the mouse is pressed on the group box
		/// </summary>
		private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Adds the default charges.
		/// </summary>
		private void AddDefaultCharges()
		{
			// Fills the list from high to low. The order is 5 to 1, then the neutral label, then
			// -1 to -5, which is 11 entries in all.
			for (int i = 5; i > 0; i--)
			{
				m_ComboCharge.Items.Add(i.ToString());
			}
			m_ComboCharge.Items.Add(Resources.String_NeutralCharge);
			for (int i = -1; i >= -5; i--)
			{
				m_ComboCharge.Items.Add(i.ToString());
			}
		}

		/// <summary>
		/// Clears the icons.
		/// </summary>
		/// <param name="control">The control.</param>
		private void ClearIcons(Control control)
		{
			UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
		}

		#endregion Support Functions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


	}
}
