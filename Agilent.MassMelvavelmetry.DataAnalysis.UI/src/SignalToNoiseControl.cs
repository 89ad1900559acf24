/*
 * A WinForms editor for a PSetSignalToNoise parameter set. It shows the set in two combo boxes,
 * two text boxes and a check box, writes each user edit back into the current set, and marks
 * controls whose value differs from the original set or fails validation. The host supplies the
 * sets through IParamControl.ParameterSets, and the setter must run before any edit or
 * Default/Reset call, because every handler dereferences m_CurrentPSet and m_OriginalPSet. Each
 * edit handler updates m_CurrentPSet and then calls CheckForChangesAndSetIcon followed by
 * ValidateCurrentParameterSet. Key presses in the text boxes raise PartialDataChangeEvent
 * asynchronously.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public partial class SignalToNoiseControl : BaseUIParamControl, IParamControl
	{
		/// <summary>
		/// The baseline that change icons and "original value" tooltips compare against. Only the
		/// ParameterSets setter assigns it.
		/// </summary>
		PSetSignalToNoise m_OriginalPSet;
		/// <summary>
		/// The set that every edit handler writes into. Only the ParameterSets setter assigns it.
		/// </summary>
		PSetSignalToNoise m_CurrentPSet;

		/// <summary>
		/// Limits PartialDataChangeEvent to one firing between ParameterSets assignments while no
		/// error or warning is shown. Only the ParameterSets setter clears it, so Default and Reset
		/// leave it set.
		/// </summary>
		bool              m_EventRaised = false;

		public SignalToNoiseControl()
			: base()
		{
			// Must run before AssociateControlsWithParameters and the event wiring below, since
			// both use the controls it creates.
			InitializeComponent();
			
			//Associate Controls with the parameters for which the Error Provider is 
			//setting Error
			AssociateControlsWithParameters();

			//Wire up events
			m_GroupBoxSigMsmt.MouseDown    += new MouseEventHandler(OnMouseDownOnGroupBox);
			m_GroupBoxNoiseMsmt.MouseDown  += new MouseEventHandler(OnMouseDownOnGroupBox);
			m_CheckBoxRunOnInt.Click       += new System.EventHandler(m_CheckBoxRunOnInt_Click);
			m_ComboSignalType.SelectedIndexChanged += new System.EventHandler(m_ComboSignalType_SelectedIndexChanged);
			m_ComboNoiseType.SelectedIndexChanged  += new System.EventHandler(m_ComboNoiseType_SelectedIndexChanged);
			m_TextMult.Validating                  += new System.ComponentModel.CancelEventHandler(m_TextMult_Validating);
			m_TextNoiseRegions.Validating          += new System.ComponentModel.CancelEventHandler(m_TextNoiseRegions_Validating);
			m_TextMult.KeyPress                    += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextNoiseRegions.KeyPress            += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			// The timer runs after the noise regions box rejects an entry. It is also handed to
			// the utility helpers in the Validating handlers.
			m_Timer.Tick                           += new System.EventHandler(m_Timer_Tick);

			//Create a new m_PSet
			m_PSets = new PSetReferences[1];
		}

		/// <summary>
		/// Shown on the noise regions box whenever that box carries no change or warning icon.
		/// </summary>
		private const string m_RangeFormatTooltip        = "Enter min-max range(s) in comma separated format: 200-256, 340-670";
		/// <summary>
		/// Display text only. Choosing a noise type other than Multiplier puts this in the disabled
		/// box but never writes it into the parameter set.
		/// </summary>
		private const string m_defaultNoiseMultiplier    = "1";

		// Trace switch used for debugging
		private static TraceSwitch ts = new TraceSwitch("SignalToNoiseControl", "SignalToNoiseControl debugging");

		#region IParamControl Members

		/// <summary>
		/// Trace output brackets the call in a finally block, so the Finish line is logged even
		/// when validation throws. The same pattern is used by the other interface members.
		/// </summary>
		void IParamControl.ForceValidation()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				//Perform forced validation
				DoForcedValidation();
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Delegates the whole comparison to AreAllParameterSetsEqual.
		/// </summary>
		bool IParamControl.AreParameterSetsEqual()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				return AreAllParameterSetsEqual();
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Reloads only when SetParameterSetsToDefault reports success. Error marks are cleared
		/// before validation so that only parameters invalid in the reloaded set get flagged again.
		/// </summary>
		void IParamControl.Default()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				if (SetParameterSetsToDefault())
				{
					PopulateUIControl(m_CurrentPSet);

					CheckForChangesAndSetIcon();

					//Reset the Error State
					ResetErrorState();

					//Now that data has been loaded, validate the Current PSet and highlight the invalid data;
					ValidateCurrentParameterSet();
				}
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}

		}

		/// <summary>
		/// The text accumulated in m_ErrorInfo, which ValidateCurrentParameterSet passes by ref to
		/// ProcessInvalidParameter for each control.
		/// </summary>
		string IParamControl.ErrorMessage
		{
			get
			{
				return m_ErrorInfo;
			}
		}

		bool IParamControl.IsCurrentSetValid()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				return AreCurrentSetsValid();
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Same reload sequence as Default, gated on ResetUIControl instead.
		/// </summary>
		void IParamControl.Reset()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				if (ResetUIControl())
				{
					PopulateUIControl(m_CurrentPSet);

					CheckForChangesAndSetIcon();

					//Reset The Error State
					ResetErrorState();

					//Now that data has been loaded, validate the Current PSet and highlight the invalid data;
					ValidateCurrentParameterSet();
				}
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// The getter returns the one-slot array created in the constructor, filled by the setter.
		/// </summary>
		PSetReferences[] IParamControl.ParameterSets
		{
			get
			{
				return m_PSets;
			}
			// Scans the entries in order and takes the first one whose original and current sets
			// are both PSetSignalToNoise. A null array, or an array with no such entry, leaves the
			// previously loaded sets and controls unchanged.
			set
			{
				if (value != null)
				{
					PSetSignalToNoise oPSet = null;
					PSetSignalToNoise cPSet = null;
					foreach (PSetReferences ps in value)
					{
						oPSet = ps.OriginalPSet as PSetSignalToNoise;
						if (oPSet != null)
						{
							cPSet = ps.CurrentPSet as PSetSignalToNoise;
							if (cPSet != null)
							{
								m_OriginalPSet = oPSet;
								m_CurrentPSet = cPSet;

								// The host reads back slot 0 through the getter. It is overwritten
								// on each recognised assignment.
								m_PSets[0].OriginalPSet = m_OriginalPSet;
								m_PSets[0].CurrentPSet = m_CurrentPSet;

								// Label texts come from the parameters' display names and are
								// refreshed only here, not by Default or Reset.
								DisplayLabels(m_CurrentPSet);
								PopulateUIControl(m_CurrentPSet);

								//Set the icon
								CheckForChangesAndSetIcon();

								//Set the initial state
								ValidateCurrentParameterSet();

								//Reset the Event Raised flag.
								m_EventRaised = false;

								// Later entries are ignored once a match is loaded.
								return;
							}
						}
					}
				}
				//At this point this parameter control does not
				//recognize any of the PSets in the PSet collection
				//passed to it. This is an error, but is currently
				//not reported by this class.
			}
		}

		bool IParamControl.ShowErrorProviderIcons
		{
			set
			{
				m_ShowErrorProviderIcons = value;
			}
			get
			{
				return m_ShowErrorProviderIcons;
			}
		}
		private bool m_ShowErrorProviderIcons = true;

		#endregion

		/// <summary>
		/// A private backing delegate, so that the control can hand the combined handler to
		/// EventHelper.FireEventAsynchronously.
		/// </summary>
		private event ParamControlPartialDataEventHandler m_PartialDataChangeHandler = null;
		public event ParamControlPartialDataEventHandler PartialDataChangeEvent
		{
			add
			{
				m_PartialDataChangeHandler += value;
			}
			remove
			{
				m_PartialDataChangeHandler -= value;
			}
		}

		/// <summary>
		/// Parallel to m_ListOfControls: key i belongs to control i, so both lists must be extended
		/// in the same order.
		/// </summary>
		private List<string>   m_ListOfKeys = new List<string>();
		private List<Control>  m_ListOfControls = new List<Control>();

		/// <summary>
		/// Each control's Tag holds its parameter key. ThrowPartialDataChangeEvent reads the Tag to
		/// recognise the noise regions box.
		/// </summary>
		private void AssociateControlsWithParameters()
		{
			m_ComboSignalType.Tag = PSetSignalToNoise.KeySignalType;
			m_ComboNoiseType.Tag = PSetSignalToNoise.KeyNoiseType;
			m_TextMult.Tag = PSetSignalToNoise.KeyNoiseMultiplier;
			m_TextNoiseRegions.Tag = PSetSignalToNoise.KeyNoiseRegions;
			m_CheckBoxRunOnInt.Tag = PSetSignalToNoise.KeyRunOnIntegration;

			m_ListOfKeys.Add(PSetSignalToNoise.KeySignalType);
			m_ListOfKeys.Add(PSetSignalToNoise.KeyNoiseType);
			m_ListOfKeys.Add(PSetSignalToNoise.KeyNoiseMultiplier);
			m_ListOfKeys.Add(PSetSignalToNoise.KeyNoiseRegions);
			m_ListOfKeys.Add(PSetSignalToNoise.KeyRunOnIntegration);

			m_ListOfControls.Add(m_ComboSignalType);
			m_ListOfControls.Add(m_ComboNoiseType);
			m_ListOfControls.Add(m_TextMult);
			m_ListOfControls.Add(m_TextNoiseRegions);
			m_ListOfControls.Add(m_CheckBoxRunOnInt);
		}

		private void DisplayLabels(PSetSignalToNoise pset)
		{
			m_LabelSigDef.Text = pset[PSetSignalToNoise.KeySignalType].DisplayName;
			m_LabelNoiseDef.Text = pset[PSetSignalToNoise.KeyNoiseType].DisplayName;
			m_LabelNoiseReg.Text = pset[PSetSignalToNoise.KeyNoiseRegions].DisplayName;
			m_CheckBoxRunOnInt.Text = pset[PSetSignalToNoise.KeyRunOnIntegration].DisplayName;
			// The unit label shows the data unit of the noise regions collection, so it follows
			// whatever unit the loaded set uses.
			m_LabelUnit.Text = BaseUtilities.GetEnumString(pset.NoiseRegions.DataUnit, DataValueType.nil, StringType.Verbose, StringCasing.NotSet, true);
		}

		/// <summary>
		/// Signal items are rebuilt only when the parameter restricts values to its choices;
		/// otherwise the existing items stay. Item i is the display string of ValueChoices[i], and
		/// m_ComboSignalType_SelectedIndexChanged relies on that mapping.
		/// </summary>
		private void FillComboValues(PSetSignalToNoise paramSet)
		{
			EnumParameter<ResultAttribute> signalType = paramSet[PSetSignalToNoise.KeySignalType] as EnumParameter<ResultAttribute>;
			if (signalType.RestrictValueToChoices == true)
			{
				m_ComboSignalType.Items.Clear();
				ResultAttribute[] signalTypeChoices = signalType.ValueChoices;
				for (int i = 0; i < signalTypeChoices.Length; i++)
				{
					m_ComboSignalType.Items.Add(BaseUtilities.GetEnumString(signalTypeChoices[i], DataValueType.EnumeratedValue, StringType.Concise, StringCasing.Capitalize, true));
				}
			}

			// This fixed order (NonUsp, Asp_137, Asp_521, Multiplier) must match the case indices
			// 0 to 3 in m_ComboNoiseType_SelectedIndexChanged.
			m_ComboNoiseType.Items.Clear();
			m_ComboNoiseType.Items.Add(BaseUtilities.GetEnumString(NoiseType.NonUsp, true));
			m_ComboNoiseType.Items.Add(BaseUtilities.GetEnumString(NoiseType.Asp_137, true));
			m_ComboNoiseType.Items.Add(BaseUtilities.GetEnumString(NoiseType.Asp_521, true));
			m_ComboNoiseType.Items.Add(BaseUtilities.GetEnumString(NoiseType.Multiplier, true));
		}

		/// <summary>
		/// Selection is made by matching display strings. Assigning SelectedItem can raise the
		/// SelectedIndexChanged handlers wired in the constructor, which write the same value back
		/// into m_CurrentPSet and rerun the change and validation checks.
		/// </summary>
		private void PopulateUIControl(PSetSignalToNoise paramSet)
		{
			FillComboValues(paramSet);

			m_ComboSignalType.SelectedItem = BaseUtilities.GetEnumString(paramSet.SignalType, DataValueType.EnumeratedValue, StringType.Concise, StringCasing.Capitalize, true);
			m_ComboNoiseType.SelectedItem = BaseUtilities.GetEnumString(paramSet.NoiseTypeDefinition, true);

            m_TextNoiseRegions.Text = paramSet.NoiseRegions.ValueString(0, false);

			// The multiplier box is editable and shows the stored value only for the Multiplier
			// noise type. Otherwise it shows "1" with its icons cleared.
			if (paramSet.NoiseTypeDefinition == NoiseType.Multiplier)
			{
				m_TextMult.Enabled = true;
				m_TextMult.Text = (paramSet[PSetSignalToNoise.KeyNoiseMultiplier] as DoubleParameter).ValueString;
			}
			else
			{
				m_TextMult.Enabled = false;
				UIControlUtilities.ClearIcons(m_TextMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				m_TextMult.Text = m_defaultNoiseMultiplier;
			}

			if (paramSet.RunOnIntegration == true)
			{
				m_CheckBoxRunOnInt.Checked = true;
			}
			else
			{
				m_CheckBoxRunOnInt.Checked = false;
			}
		}

		/// <summary>
		/// On success, the providers for all five controls are updated in one call through the key
		/// and control lists. On failure, each control is processed separately and may add to
		/// m_ErrorInfo.
		/// </summary>
		private void ValidateCurrentParameterSet()
		{
			//Validate the current parameter Set
			if (m_CurrentPSet.Validate())
			{
				//Set the Error Providers and clear any Error Messages
				UIControlUtilities.SetErrorAndWarningProviderForControls(this.m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
			}
			else
			{
				UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_ComboSignalType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_ComboNoiseType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_CheckBoxRunOnInt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_TextMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_TextNoiseRegions, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
		}

		/// <summary>
		/// Clears only the error provider. Change and warning icons are left for the change and
		/// validation steps to set.
		/// </summary>
		private void ResetErrorState()
		{
			m_ErrorProvider.SetError(m_ComboSignalType, String.Empty);
			m_ErrorProvider.SetError(m_ComboNoiseType, String.Empty);
			m_ErrorProvider.SetError(m_CheckBoxRunOnInt, String.Empty);

			m_ErrorProvider.SetError(m_TextMult, String.Empty);
			m_ErrorProvider.SetError(m_TextNoiseRegions, String.Empty);
		}

		/// <summary>
		/// Check and set error if the value has changed
		/// </summary>
		private void CheckForChangesAndSetIcon()
		{
			// Holds the original value as text for the "original value was" message. The check box
			// uses "Checked" or "Unchecked".
			string originalValueString;

			if (m_OriginalPSet.RunOnIntegration == true)
			{
				originalValueString = "Checked";
			}
			else
			{
				originalValueString = "Unchecked";
			}
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, 
				                                              m_CheckBoxRunOnInt, m_ErrorProvider, 
				                                              m_ChangeProvider, m_WarningProvider, 
													          originalValueString, m_ToolTip);

			originalValueString = BaseUtilities.GetEnumString(m_OriginalPSet.SignalType, DataValueType.EnumeratedValue, StringType.Concise, StringCasing.Capitalize, true);
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet,
															  m_ComboSignalType, m_ErrorProvider,
															  m_ChangeProvider, m_WarningProvider, 
															  originalValueString, m_ToolTip);

			originalValueString = BaseUtilities.GetEnumString(m_OriginalPSet.NoiseTypeDefinition, true);
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet,
															  m_ComboNoiseType, m_ErrorProvider,
															  m_ChangeProvider, m_WarningProvider,
															  originalValueString, m_ToolTip);

			// The multiplier is compared only while its box is enabled, because a disabled box has
			// just had its icons cleared.
			if (m_TextMult.Enabled == true)
			{
				originalValueString = (m_OriginalPSet[PSetSignalToNoise.KeyNoiseMultiplier] as DoubleParameter).ExtendedValueString;
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet,
																  m_TextMult, m_ErrorProvider,
																  m_ChangeProvider, m_WarningProvider,
																  originalValueString, m_ToolTip);
			}

			// When both the current and original noise regions are empty, the box is treated as
			// unchanged without comparing the parameters.
			if (UIControlUtilities.CheckForEmptyRanges(m_CurrentPSet.NoiseRegions) == true &&
				UIControlUtilities.CheckForEmptyRanges(m_OriginalPSet.NoiseRegions) == true)
			{
				m_ChangeProvider.SetError(m_TextNoiseRegions, String.Empty);
				UIControlUtilities.SetToolTip(m_ToolTip, m_TextNoiseRegions, m_RangeFormatTooltip);
			}
			else if (m_CurrentPSet[PSetSignalToNoise.KeyNoiseRegions].Equals(m_OriginalPSet[PSetSignalToNoise.KeyNoiseRegions]) == false)
			{
				originalValueString = m_OriginalPSet.NoiseRegions.ExtendedValueString(0, false);
				// An original of "" becomes "Empty", so the tooltip reads "The original value was
				// Empty".
				if (originalValueString == "")
				{
					originalValueString = "Empty";
				}
				UIControlUtilities.ClearIcons(m_TextNoiseRegions, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				m_ChangeProvider.SetError(m_TextNoiseRegions, "This value has changed. The original value was " + originalValueString);
				UIControlUtilities.SetToolTip(m_ToolTip, m_TextNoiseRegions, "This value has changed. The original value was " + originalValueString);
			}
			else
			{
				m_ChangeProvider.SetError(m_TextNoiseRegions, String.Empty);
				UIControlUtilities.SetToolTip(m_ToolTip, m_TextNoiseRegions, m_RangeFormatTooltip);
			}
		}
		/// <summary>
		/// Parses the box into a new RangeCollection that copies unit, value type and precision
		/// from the existing one. The previous collection and its text are captured first, so that
		/// either catch block can restore both.
		/// </summary>
		private void m_TextNoiseRegions_Validating(object sender, CancelEventArgs e)
		{
			string text = m_TextNoiseRegions.Text;
			RangeCollection currVal = m_CurrentPSet.NoiseRegions;
			string origVal = m_CurrentPSet.NoiseRegions.ValueString(0, false);
			try
			{
				if (text == "")
				{
					RangeCollection r = new RangeCollection();
					r.InitializeUnitsAndPrecision(m_CurrentPSet.NoiseRegions.DataUnit, m_CurrentPSet.NoiseRegions.DataValueType, m_CurrentPSet.NoiseRegions.PrecisionType, m_CurrentPSet.NoiseRegions.PrecisionDigits);
					m_CurrentPSet.NoiseRegions = r;
				}
				else
				{
					RangeCollection r = CreateRangeCollection(text);
					r.InitializeUnitsAndPrecision(m_CurrentPSet.NoiseRegions.DataUnit, m_CurrentPSet.NoiseRegions.DataValueType, m_CurrentPSet.NoiseRegions.PrecisionType, m_CurrentPSet.NoiseRegions.PrecisionDigits);
					m_CurrentPSet.NoiseRegions = r;

					// If the parsed entries count as empty ranges, the box is blanked to match.
					if (UIControlUtilities.CheckForEmptyRanges(m_CurrentPSet.NoiseRegions) == true)
					{
						m_TextNoiseRegions.Text = "";
					}
				}

				// The parsed collection has already been assigned by this point. This branch only
				// skips the change and validation refresh.
				if ((text == origVal) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextNoiseRegions))
				{
					//The value has not changed, so need to handle the Warning State
					e.Cancel = true;
				}
				else
				{
					//Check for changes in the Value, and indicate to the user if the value has been edited
					CheckForChangesAndSetIcon();

					//Validate the current parameter Set
					ValidateCurrentParameterSet();
				}
			}
			catch (FormatException)
			{
				// The old collection and text are restored, a warning icon and tooltip are shown,
				// the timer starts, and e.Cancel keeps the user in the box.
				m_CurrentPSet.NoiseRegions = currVal;

				m_TextNoiseRegions.Text = origVal;

				UIControlUtilities.ClearIcons(m_TextNoiseRegions, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

				string valueLimit = "Value must be " + m_OriginalPSet[PSetSignalToNoise.KeyNoiseRegions].LimitString(true);
				m_WarningProvider.SetError(m_TextNoiseRegions, text + " is not a valid value. " + valueLimit);
				UIControlUtilities.SetToolTip(m_ToolTip, m_TextNoiseRegions, text + " is not a valid value. " + valueLimit);
				m_Timer.Enabled = true;
				m_Timer.Start();
				e.Cancel = true;
			}
			catch (SystemException t)
			{
				m_CurrentPSet.NoiseRegions = currVal;

				m_TextNoiseRegions.Text = origVal;

				UIControlUtilities.ClearIcons(m_TextNoiseRegions, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

				m_WarningProvider.SetError(m_TextNoiseRegions, text + " is not a valid value. " + t.Message);
				UIControlUtilities.SetToolTip(m_ToolTip, m_TextNoiseRegions, text + " is not a valid value. " + t.Message);
				m_Timer.Enabled = true;
				m_Timer.Start();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Parsing and assignment are left to AssignValueToParameter. The change and validation
		/// refresh runs only when it reports success.
		/// </summary>
		private void m_TextMult_Validating(object sender, CancelEventArgs e)
		{
			if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentPSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip) == true)
			{
				//Check for changes in the Value, and indicate to the user if the value has been edited
				CheckForChangesAndSetIcon();

				//Validate the current parameter Set
				ValidateCurrentParameterSet();
			}
		}

		/// <summary>
		/// Cases 0 to 2 disable the multiplier box and show "1", but leave the multiplier value
		/// stored in m_CurrentPSet untouched. Any index outside 0 to 3, such as -1, changes nothing
		/// but still runs both checks.
		/// </summary>
		private void m_ComboNoiseType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selIndex = m_ComboNoiseType.SelectedIndex;
			switch (selIndex)
			{
				case 0:
					m_CurrentPSet.NoiseTypeDefinition = NoiseType.NonUsp;
					m_TextMult.Text = m_defaultNoiseMultiplier;
					m_TextMult.Enabled = false;
					UIControlUtilities.ClearIcons(m_TextMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
					break;
				case 1:
					m_CurrentPSet.NoiseTypeDefinition = NoiseType.Asp_137;
					m_TextMult.Text = m_defaultNoiseMultiplier;
					m_TextMult.Enabled = false;
					UIControlUtilities.ClearIcons(m_TextMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
					break;
				case 2:
					m_CurrentPSet.NoiseTypeDefinition = NoiseType.Asp_521;
					m_TextMult.Text = m_defaultNoiseMultiplier;
					m_TextMult.Enabled = false;
					UIControlUtilities.ClearIcons(m_TextMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
					break;
				case 3:
					m_CurrentPSet.NoiseTypeDefinition = NoiseType.Multiplier;
					m_TextMult.Enabled = true;
					m_TextMult.Text = (m_CurrentPSet[PSetSignalToNoise.KeyNoiseMultiplier] as DoubleParameter).ValueString;
					break;
			}
			//Check for changes in the Value, and indicate to the user if the value has been edited
            CheckForChangesAndSetIcon();

            //Validate the current parameter Set
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// When choices are restricted, the selected index picks from ValueChoices directly. This
        /// is valid only because FillComboValues added the items in that same order. When choices
        /// are not restricted, the selection is not written back.
        /// </summary>
        private void m_ComboSignalType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selIndex = m_ComboSignalType.SelectedIndex;
			EnumParameter<ResultAttribute> signalType = m_CurrentPSet[PSetSignalToNoise.KeySignalType] as EnumParameter<ResultAttribute>;
            if (signalType.RestrictValueToChoices == true)
            {
                ResultAttribute[] signalTypeChoices = signalType.ValueChoices;
                m_CurrentPSet.SignalType = signalTypeChoices[selIndex];
            }

			//Check for changes in the Value, and indicate to the user if the value has been edited
			CheckForChangesAndSetIcon();

			//Validate the current parameter Set
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Click is raised after the check box has toggled, so Checked already holds the new state.
        /// </summary>
        private void m_CheckBoxRunOnInt_Click(object sender, EventArgs e)
		{
			if (m_CheckBoxRunOnInt.Checked == true)
			{
				m_CurrentPSet.RunOnIntegration = true;
			}
			else
			{
				m_CurrentPSet.RunOnIntegration = false;
			}

			//Check for changes in the Value, and indicate to the user if the value has been edited
			CheckForChangesAndSetIcon();

			//Validate the current parameter Set
            ValidateCurrentParameterSet();
        }

		/// <summary>
		/// Splits on the current culture's list separator, and on '\0', dropping empty entries.
		/// Each entry may then contain at most three '-' characters. The first number in the text
		/// is passed first to MinMaxRange in every case, whatever the local variable names say.
		/// </summary>
		private RangeCollection CreateRangeCollection(string strNoise)
		{
			strNoise = strNoise.Trim();

			RangeCollection range = new RangeCollection();

			CultureInfo ci = CultureInfo.CurrentCulture;
			// With a ";" list separator, "1-2, 4-5" is never split at the comma. It becomes the
			// parts "1", "2, 4" and "5", which matches no pattern and throws.
			char[] delimiters = new char[2] { '\0', Convert.ToChar(ci.TextInfo.ListSeparator) };
			string[] splitChar = strNoise.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < splitChar.Length; i++)
			{
				// An entry that is only spaces, as in "1-2, ,3", trims to "" and is rejected by
				// case 1.
				splitChar[i] = splitChar[i].Trim();
				IMinMaxRange minMaxRange = null;
				string[] splitMinus = splitChar[i].Split(new char[] { '-' }, 4, StringSplitOptions.None);
				switch (splitMinus.Length)
				{
					case 1:
						if (splitMinus[0] != "")
						{
							double max = Convert.ToDouble(splitMinus[0]);
							minMaxRange = new MinMaxRange(max, max);
							range.Add(minMaxRange);
						}
						else
						{
							throw new SystemException("Invalid format: only min-max ranges are allowed");
						}
						break;
					case 2:
						if ((splitMinus[0] != "") && (splitMinus[1] != ""))
						{
							double max = Convert.ToDouble(splitMinus[0]);
							double min = Convert.ToDouble(splitMinus[1]);
							minMaxRange = new MinMaxRange(max, min);
							range.Add(minMaxRange);
						}
						else
						{
							throw new SystemException("Invalid format: only min-max ranges are allowed");
						}
						break;
					case 3:
						if ((splitMinus[0] == "") && (splitMinus[1] != "") && (splitMinus[2] != ""))
						{
							double max = Convert.ToDouble(splitMinus[1]);
							double min = Convert.ToDouble(splitMinus[2]);
							minMaxRange = new MinMaxRange(-max, min);
							range.Add(minMaxRange);
						}
						else if ((splitMinus[1] == "") && (splitMinus[0] != "") && (splitMinus[2] != ""))
						{
							double max = Convert.ToDouble(splitMinus[0]);
							double min = Convert.ToDouble(splitMinus[2]);
							minMaxRange = new MinMaxRange(max, -min);
							range.Add(minMaxRange);
						}
						else
						{
							throw new SystemException("Invalid format: only min-max ranges are allowed");
						}
						break;
					case 4:
						if ((splitMinus[0] == "") && (splitMinus[2] == "") && (splitMinus[1] != "") && (splitMinus[3] != ""))
						{
							double max = Convert.ToDouble(splitMinus[1]);
							double min = Convert.ToDouble(splitMinus[3]);
							minMaxRange = new MinMaxRange(-max, -min);
							range.Add(minMaxRange);
						}
						else
						{
							throw new SystemException("Invalid format: only min-max ranges are allowed");
						}
						break;
					// Five or more parts cannot occur with the split limit of 4. Text beyond the
					// third '-' stays in the fourth part and fails conversion or the case 4
					// pattern.
					default:
						throw new SystemException("Invalid format: only min-max ranges are allowed");
				}
			}
			return range;
		}

		/// <summary>
		/// Each tick is passed straight to HandleTimerEvent, which receives the timer itself.
		/// </summary>
		private void m_Timer_Tick(object sender, EventArgs e)
		  {
			  UIControlUtilities.HandleTimerEvent(m_Timer);
		  }

		  /// <summary>
		  /// Passes the group box's event args unchanged to this control's OnMouseDown. The
		  /// coordinates are therefore relative to the group box that was clicked.
		  /// </summary>
		  private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
		  {
			  //Explicitly capturing this event and consuming it here because we don't want this event bubbling up for this 
			  //control since it gives us the previous parameter set from the CurrentPSet for this control.
			  base.OnMouseDown(e);
		  }

		  /// <summary>
		  /// Runs on every key press in either text box. If the box shows an error or warning, its
		  /// icons are cleared and the event always fires. Otherwise it fires only once until the
		  /// next ParameterSets assignment.
		  /// </summary>
		  private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
		  {
			  Control c = sender as Control;
			  if ((string)m_ErrorProvider.GetError(c) != "" || (string)m_WarningProvider.GetError(c) != "")
			  {
				  UIControlUtilities.ClearIcons(c, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				  // Clearing icons also removes the tooltip, so the noise regions box, recognised
				  // by its Tag key, gets its format hint back.
				  if ((string)c.Tag == PSetSignalToNoise.KeyNoiseRegions)
				  {
					  UIControlUtilities.SetToolTip(m_ToolTip, c, m_RangeFormatTooltip);
				  }
				  EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
			  }
			  else
			  {
				  if (m_EventRaised == false)
				  {
					  EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
					  m_EventRaised = true;
				  }
			  }
		  }
	}
}
