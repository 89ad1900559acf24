namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Remoting;
  using System.Diagnostics;
  using System.Resources;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// UI control for extract chromatogram parameterset
  /// </summary>
  public partial class InstrumentCurveControl : BaseUIParamControl, IParamControl 
  {
        /// <summary>
        /// The switch level is read from the application's configuration under this name.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("InstrumentCurveControl", "InstrumentCurveControl debugging");

        /// <summary>
        /// UI control for Extract Chorm Paramter Set
        /// </summary>
        public InstrumentCurveControl()
            : base()
        {
            // The combos are created here, so this must run before handlers and tags are attached
            // to them.
            InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            m_PSets = new PSetReferences[1];
        }

        #region IParamControl Interface Implementation

        /// <summary>
        /// Forces validation check for every control with error code
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                // Trace output appears only when the switch is at Info level or above.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                
                DoForcedValidation();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Compares the original and the current Parameter Sets.
        /// </summary>
        /// <returns>The function returns true if both Parameter Sets are equal; false is returned, if both Parameter Sets are different.</returns>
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
        /// Restores the default values of the current Parameter Set
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                
                // Nothing is refreshed unless the defaults were actually applied.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentParamSet);

                    // The order matters: icons first, then stale errors are cleared, then
                    // validation re-applies any current errors on top.
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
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
        /// Resets the current Parameter Set to the original values.
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Nothing is refreshed unless the reset reports that it took place.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentParamSet);

                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Gets/Sets the current Parameter Set
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            // This control works only through ParameterSets. Both accessors here always throw.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets/Sets the original Parameter Set
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets/Sets the ParameterSet
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets;  }
            set
            {
				if (value != null)
				{
					PSetExtractChrom original = null;
					PSetExtractChrom current = null;
					// The first entry whose original and current sets are both PSetExtractChrom is
					// used, and the rest are ignored. A null value, or no matching entry, leaves
					// the current state unchanged.
					foreach (PSetReferences p in value)
					{
						original = p.OriginalPSet as PSetExtractChrom;
						if (original != null)
						{
							current = p.CurrentPSet as PSetExtractChrom;
							if (current != null)
							{
								m_OriginalParamSet = original;
								m_CurrentParamSet = current;

								// Only slot 0 is used. The array gets length one in the
								// constructor.
								m_PSets[0].OriginalPSet = m_OriginalParamSet;
								m_PSets[0].CurrentPSet = m_CurrentParamSet;

								// setup the UI with the PSet values
								PopulateUIControl(m_CurrentParamSet);

								// setup all the icons
								CheckForChangesAndSetIcon();
								// Check Parameter Set Current values for proper validation setup
								// This can be lost somehow in above line of code.
								ValidateCurrentParameterSet();
                                //attach event handler with currentparamset to allow it to fire                            
                                m_EventRaised = false;
                                // Removing before adding keeps a single subscription when this
                                // setter runs again with the same set.
                                m_CurrentParamSet.ParameterChangedEvent -= new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);
                                m_CurrentParamSet.ParameterChangedEvent += new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);

								break;
							}
						}
					}
				}
            }
        }

        void m_CurrentParamSet_ParameterChangedEvent(object sender, ParameterChangedEventArgs args)
        {
            // Only the mass spectrum chromatogram type refreshes the combos when the device or
            // ordinal changes in the parameter set.
            if (m_CurrentParamSet.ChromatogramType != ChromType.MassSpectrum)  // Mass Spectrum
            {
                return;
            }

            string[] keys = args.ChangedParameterUsageKeys;
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == PSetExtractChrom.KeyDeviceName || keys[i] == PSetExtractChrom.KeyOrdinalNumber)
                {
                    // The handler is detached while Text is set from code, so the update does not
                    // run device validation again and write back to the parameter set.
                    m_ComboDevice.SelectedIndexChanged -= new EventHandler(m_ComboDevice_SelectedIndexChanged);
                    m_ComboDevice.Text = m_CurrentParamSet.DeviceName + m_CurrentParamSet.OrdinalNumber.ToString();
                    m_ComboDevice.SelectedIndexChanged += new EventHandler(m_ComboDevice_SelectedIndexChanged);

                    if (!m_CurrentParamSet.MultipleDevicesPresent)
                    {
                        m_ComboDevice.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else
                    {
                        m_ComboDevice.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                    SetSignalNames(m_CurrentParamSet);
                }
            }
        }

        /// <summary>
        /// Sets the display of the Warning/Error Icons of the UI Control
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }
        private PSetExtractChrom m_OriginalParamSet;
        private PSetExtractChrom m_CurrentParamSet;
        private bool m_EventRaised;
        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Event will be fired, if a changed is detected that results in a partial validity state
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        #endregion

        private void AssociateControlsWithParameters()
        {
            m_ComboDevice.Tag = PSetExtractChrom.KeyDeviceName;
            m_ComboSignal.Tag = PSetExtractChrom.KeySignalName;
        }

        /// <summary>
        /// Setup the event handlers for the UI Controls
        /// </summary>
        private void EnableEventHandlers()
        {
            // Set Validating event handler for combo boxes
            // used to validate on user's lose of focus.
            // Example, textbox entries may not be completed.
            m_ComboDevice.Validating += new CancelEventHandler(m_ComboDevice_Validating);

            // Validate textbox based on key press.
            m_ComboDevice.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // Validating runs on focus loss, and this handler runs the same checks as soon as a
            // list item is picked.
            m_ComboDevice.SelectedIndexChanged += new EventHandler(m_ComboDevice_SelectedIndexChanged);
            m_ComboSignal.SelectedIndexChanged += new EventHandler(m_ComboSignal_SelectedIndexChanged);
        }

        /// <summary>
        /// Disables all event handlers
        /// </summary>
        private void DisableEventHandlers()
        {
            m_ComboDevice.Validating -= new CancelEventHandler(m_ComboDevice_Validating);
            m_ComboDevice.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_ComboDevice.SelectedIndexChanged -= new EventHandler(m_ComboDevice_SelectedIndexChanged);
            m_ComboSignal.SelectedIndexChanged -= new EventHandler(m_ComboSignal_SelectedIndexChanged);
        }

        /// <summary>
        /// Handle the timer event.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped only while icons are shown. With icons hidden it keeps ticking.
            if (this.m_ShowErrorProviderIcons)
            {
                // Only stop and disable timer.
                // Don't dispose of it here.
                // Dispose of it when the dialog box closes.
                this.m_Timer.Stop();
                this.m_Timer.Enabled = false;
            }
        }

        /// <summary>
        /// Fill the combobox with list of devices
        /// from which the chromatogram can be obtained
        /// </summary>
        /// <param name="deviceNames"></param>
        private void FillDeviceNames(string[] deviceNames)
        {
            // The list is cleared first so repeated population does not duplicate entries.
            m_ComboDevice.Items.Clear();
            for (int i = 0; i < deviceNames.Length; i++)
            {
                m_ComboDevice.Items.Add(deviceNames[i]);
            }
        }

        /// <summary>
        /// Fill the combobox with the list of available signals
        /// </summary>
        /// <param name="signalName"></param>
        /// <param name="signalDesc"></param>
        private void FillSignalDescription(string[] signalName, string[] signalDesc)
        {
            m_ComboSignal.Items.Clear();

            for (int i = 0; i < signalName.Length; i++)
            {
                // signalDesc must be at least as long as signalName.
                ListMember lmember = new ListMember(signalName[i], signalDesc[i]);
                m_ComboSignal.Items.Add(lmember);
            }
        }

        internal class ListMember
        {
            public ListMember(string SignalName, string SignalDescription)
            {
                m_SignalName = SignalName;
                m_SignalDescription = SignalDescription;
            }

            public string SignalName
            {
                get
                {
                    return m_SignalName;
                }
            }

            public string SignalDescription
            {
                get
                {
                    return m_SignalDescription;
                }
            }

            public override string ToString()
            {
                // This text is both what the combo shows and the key CheckForChangesAndSetIcon
                // matches against "name:description". Changing the format breaks that match.
                return m_SignalName + ":" + m_SignalDescription;
            }

            private string m_SignalName;
            private string m_SignalDescription;
        }

        /// <summary>
        /// Set the signal names according to stored data type
        /// </summary>
        /// <param name="paramSet"></param>
        private void SetSignalNames(PSetExtractChrom paramSet)
        {
            string[] signalName = paramSet.GetSignalName(StoredDataType.Profile);
            string[] signalDesc = paramSet.GetSignalDescription(StoredDataType.Profile);
            string[] signalNCombi = paramSet.GetSignalNameDescription(StoredDataType.Profile);
            
            // Whether the signal combo is enabled depends only on the combined list. The loop
            // below indexes signalName with the combined list's length, so the three arrays must
            // be parallel.
            if(signalNCombi != null)
            {
                FillSignalDescription(signalName, signalDesc);
                bool bPresentInCombo = false;
                int i;

                for(i = 0; i < signalNCombi.Length; i++)
                {
                    if(paramSet.SignalName == signalName[i])
                    {
                        bPresentInCombo = true;
                        break;
                    }
                }
                if (bPresentInCombo)
                {
                    // The handler is detached so restoring the stored signal does not write it
                    // back.
                    m_ComboSignal.SelectedIndexChanged -= new EventHandler(m_ComboSignal_SelectedIndexChanged);
                    m_ComboSignal.SelectedIndex = i;
                    m_ComboSignal.SelectedIndexChanged += new EventHandler(m_ComboSignal_SelectedIndexChanged);
                }
                else
                {
                    // The handler is not detached here. When called from the parameter-changed
                    // path, selecting the first signal writes it into the parameter set and
                    // revalidates. Under PopulateUIControl all handlers are already off.
                    if (m_ComboSignal.Items.Count > 0)
                    {
                        m_ComboSignal.SelectedIndex = 0;
                    }
                }
                m_ComboSignal.Enabled = true;
            }
            else
            {
                // A disabled signal combo also loses its icons, and CheckForChangesAndSetIcon
                // skips it.
                m_ComboSignal.Enabled = false;
                ClearIcons(m_ComboSignal);
            }
        }

        /// <summary>
        /// Populate the UI Control with ParameterSets
        /// </summary>
        /// <param name="paramSet"></param>
        private void PopulateUIControl(PSetExtractChrom paramSet)
        {
            // Disable event listening on the UI control
            DisableEventHandlers();

            // DropDownList restricts the choice to listed devices. DropDown allows typing a device
            // and ordinal when several instances exist.
            if (!paramSet.MultipleDevicesPresent)
            {
                m_ComboDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                m_ComboDevice.DropDownStyle = ComboBoxStyle.DropDown;
            }
            //Get the names of the devices in this set
            string[] deviceNames = null;
            deviceNames = paramSet.GetDeviceDisplayStrings(StoredDataType.Profile);
            // When no device strings come back, the items from the previous fill stay in the list.
            if (deviceNames != null)
            {         
                FillDeviceNames(deviceNames);
            }
            // The shown text is the name with the ordinal appended, e.g. "MSD" and 1 give "MSD1".
            // Device validation relies on this format.
            m_ComboDevice.Text = paramSet.DeviceName + paramSet.OrdinalNumber.ToString();
            SetSignalNames(paramSet);
            
            // Enable event listening on the UI control
            EnableEventHandlers();
        }

        /// <summary>
        /// Check for changes and set the Icon
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            if (m_ShowErrorProviderIcons)
            {
                bool itemInList = false;
                string origDevName = m_OriginalParamSet.DeviceName + m_OriginalParamSet.OrdinalNumber.ToString();
                int i;

                for (i = 0; i < m_ComboDevice.Items.Count; i++)
                {
                    if (origDevName == m_ComboDevice.Items[i].ToString())
                    {
                        itemInList = true;
                        break;
                    }
                }

                if (!itemInList)
                {
                    // When the original device is not in the list, "not applicable" is passed in
                    // place of its text.
                    origDevName = "not applicable";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_ComboDevice, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origDevName, m_ToolTip);

                //set Icons for combo Signal
                if (m_ComboSignal.Enabled)
                {
                    itemInList = false;
                    // This is built in the same "name:description" form as ListMember.ToString, so
                    // it can match a list entry.
                    origDevName = m_OriginalParamSet.SignalName + ":" + m_OriginalParamSet.SignalDescription;

                    for (i = 0; i < m_ComboSignal.Items.Count; i++)
                    {
                        if (origDevName == m_ComboSignal.Items[i].ToString())
                        {
                            itemInList = true;
                            break;
                        }
                    }

                    if (!itemInList)
                    {
                        origDevName = "not applicable";
                    }
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_ComboSignal, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origDevName, m_ToolTip);
                }
            }
        }

        /// <summary>
        /// Reset the error states on the UI controls
        /// </summary>
        private void ResetErrorState()
        {
            if (this.m_ShowErrorProviderIcons)
            {
                m_ErrorProvider.SetError(m_ComboDevice, "");
                m_ErrorProvider.SetError(m_ComboSignal, "");
            }
        }

        /// <summary>
        /// Check for validation errors
        /// </summary>
        /// <param name="key"></param>
        /// <param name="control"></param>
        private void CheckValidation(string key, Control control)
        {
            if (!m_CurrentParamSet[key].IsValid)
            {
                // Only failing keys write m_ErrorInfo, which ErrorMessage returns.
                m_ErrorInfo = m_CurrentParamSet[key].ValidationMessage;
                // Icons are cleared first so an error replaces any change or warning icon on the
                // control.
                this.ClearIcons(control);
                if (this.m_ShowErrorProviderIcons)
                {
                    this.m_ErrorProvider.SetError(control, this.m_ErrorInfo);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Validate the parameterset
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // Validate Current Parameters
            // Check for default error messages first.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                // Check for custom validation messages
                CheckValidation(PSetExtractChrom.KeyDeviceName, m_ComboDevice);
                // The signal is checked second, so its message is the one kept in m_ErrorInfo when
                // both fields fail.
                CheckValidation(PSetExtractChrom.KeySignalName, m_ComboSignal);
            }
        }

        /// <summary>
        /// Clear the icons set on the control
        /// </summary>
        /// <param name="control"></param>
        private void ClearIcons(Control control)
        {
            if (m_ShowErrorProviderIcons)
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }
        }
        /// <summary>
        /// Raise the event on key press to update the UI control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control ctrl = sender as Control;
            // While an error or warning is shown, every key press clears it and notifies
            // listeners. Otherwise listeners are notified only once, until the ParameterSets
            // setter resets m_EventRaised.
            if (m_ErrorProvider.GetError(ctrl) != "" || m_WarningProvider.GetError(ctrl) != "")
            {
                ClearIcons(ctrl); 
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
            else if (!m_EventRaised)
            {
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
                m_EventRaised = true;
            }
        }

        /// <summary>
        /// Signal combo selected index changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListMember lmember = m_ComboSignal.SelectedItem as ListMember;
            if (lmember != null)
            {
                m_CurrentParamSet.SignalName = lmember.SignalName;
                m_CurrentParamSet.SignalDescription = lmember.SignalDescription;
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Separate the device name and ordinal number. Assigns these values
        /// to the parameters of the ParameterSet
        /// </summary>
        /// <param name="displayString"></param>
        /// <param name="bPresentInCombo"></param>
        private void SepAndAssignNameNum(string displayString, bool bPresentInCombo)
        {
            string sDeviceName = null;
            // The ordinal is only the last character of the display string, and the device name is
            // everything before it. For example, "MSD2" gives name "MSD" and ordinal 2. A last
            // character that is not a digit makes Convert throw a FormatException, and an empty
            // string throws IndexOutOfRangeException. Both derive from SystemException, so the
            // Validating handler catches them and reverts the value.
            long iOrdinalNum = Convert.ToInt64(displayString[displayString.Length - 1].ToString());
            sDeviceName = displayString.Remove(displayString.Length - 1);
            if (bPresentInCombo)
            {
                m_CurrentParamSet.DeviceName = sDeviceName;
                m_CurrentParamSet.OrdinalNumber = iOrdinalNum;
            }
            else
            {
                //check if such a device name is present
                bool bSuchDevice = false;
                string[] arrDevices = m_CurrentParamSet.GetDeviceDisplayStrings(StoredDataType.Profile);
                if (arrDevices != null)
                {
                    for (int i = 0; i < arrDevices.Length; i++)
                    {
                        string sDevs = arrDevices[i].ToString().Remove(arrDevices[i].ToString().Length - 1);
                        // The match is by substring. A typed name that is part of a listed name
                        // without its ordinal counts as present.
                        if (sDevs.Contains(sDeviceName))
                        {
                            bSuchDevice = true;
                            break;
                        }
                    }
                }
                // Only ordinals 1 to 9 are accepted, since the ordinal is a single digit. Zero is
                // rejected.
                if (bSuchDevice && iOrdinalNum >= 1 && iOrdinalNum <= 9)
                {
                    m_CurrentParamSet.DeviceName = sDeviceName;
                    // A device with a single instance always gets ordinal 1, whatever digit was
                    // typed. For example, "UV7" stores ordinal 1.
                    if (m_CurrentParamSet.GetMultipleDevicesPresent(sDeviceName))
                    {
                        m_CurrentParamSet.OrdinalNumber = iOrdinalNum;
                    }
                    else
                    {
                        m_CurrentParamSet.OrdinalNumber = 1;
                    }
                }
                else
                {
                    // This is caught by m_ComboDevice_Validating, which shows the message and
                    // reverts the value.
                    throw new SystemException("Either device name or ordinal number is incorrect");
                }
                
            }
        }

        /// <summary>
        /// Device selected index change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // this event simulates the validation and checks and updates the control
            System.ComponentModel.CancelEventArgs ce = new CancelEventArgs();
            // Selection changes run the same validation as losing focus. This CancelEventArgs is
            // local, so any Cancel set inside has no effect here.
            this.m_ComboDevice_Validating(this, ce);
        }

        /// <summary>
        /// Device Validating event - fires first followed by m_ComboDevice_SelectedIndexChanged when 
        /// using a mouse to select a value. When using the keyboard, the oppposite is true.
        /// In the case of using a mouse, e.Cancel doesn't properly set the focus to the CB. In this case,
        /// If is column recalc'd, the actual value is updated. When using the keyboard, e.Cancel sets the
        /// focus preventing the mass spec from being updated, but then it isn't because the SelectedIndexChanged
        /// fires afterwards...reseting the Cancel=True.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboDevice_Validating(object sender, CancelEventArgs e)
        {
            string CBvalue = m_ComboDevice.Text;
            // This is captured before any assignment so the catch block can restore the pair that
            // was in effect before the user's edit.
            string psetvalue = m_CurrentParamSet.DeviceName + m_CurrentParamSet.OrdinalNumber.ToString();

            try
            {
                string[] arrDevices = m_CurrentParamSet.GetDeviceDisplayStrings(StoredDataType.Profile);
                // if there are devices in the combo box
                if (arrDevices != null)
                {
                    //check whether devices selected is present in combo box
                    bool bPresentInCombo = false;
                    for (int i = 0; i < arrDevices.Length; i++)
                    {
                        if (arrDevices[i] == CBvalue)
                        {
                            bPresentInCombo = true;
                            break;
                        }
                    }
                    //true if device present in combo box
                    if (bPresentInCombo || m_CurrentParamSet.MultipleDevicesPresent)
                    {
                        SepAndAssignNameNum(CBvalue, bPresentInCombo);

                        // for the tracerender 
                        // added this condition so that error provider doesn't flash green in app
                        // when the device add column button is pressed without changing 
                        // the device name or ordinal number
                        if (m_ShowErrorProviderIcons && CBvalue == (m_CurrentParamSet.DeviceName + m_CurrentParamSet.OrdinalNumber.ToString())
                            && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboDevice))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        throw new SystemException("The specified device is not present");
                    }
                }
                else
                {
                    throw new SystemException("The specified device is not present");
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (SystemException ie)
            {
                // Focus is held (e.Cancel) only while icons are shown. The revert below happens
                // either way.
                if (m_ShowErrorProviderIcons)
                {
                    UIControlUtilities.UpdateControlStateOnException(m_ComboDevice,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, ie.Message, m_ToolTip);
                    e.Cancel = true;
                }

                // make the param set revert back to the original value
                SepAndAssignNameNum(psetvalue, true);

                m_ComboDevice.Text = psetvalue;
            }           
        }
    }
}
