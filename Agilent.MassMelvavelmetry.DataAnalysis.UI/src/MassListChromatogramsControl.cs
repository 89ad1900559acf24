/*
 * Binds one PSetMassListOptions pair, an original and a current set, to a group of radio buttons,
 * check boxes, a text box and a combo box. The ParameterSets setter picks the pair and runs the
 * refresh sequence DisplayLabels, PopulateUIControl, CheckForChangesAndSetIcon and
 * ValidateCurrentParameterSet. Default and Reset run the same sequence after the inherited helpers
 * report success. User edits go through the event handlers, which write straight into the current
 * set and then recompute change icons and validation against the original set. The radio button
 * for the main chromatogram forces its matching "also extract" check box on and disables it, and
 * PopulateUIControl detaches the handlers while it fills the controls so that its own writes do
 * not loop back into the set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class MassListChromatogramsControl : BaseUIParamControl, IParamControl
    {
        #region Constructors

        /// <summary>
        /// Builds the child controls and tags each one with its parameter key before any parameter
        /// set arrives. Then it attaches the handlers, hooks the timer and allocates the reference
        /// array that the ParameterSets setter fills.
        /// </summary>
        public MassListChromatogramsControl()
        {
            InitializeComponent();
            // The four radio buttons share the chromatogram-type key because together they express
            // one enum value. Each check box, the text box and the combo box carries its own key.
            AssociateControlsWithParameters();
            EnableEventHandlers();
            // Ticks are forwarded to UIControlUtilities.HandleTimerEvent. The text box's
            // Validating handler starts this timer after it shows a warning.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            // One slot only, because this control edits a single parameter set. The ParameterSets
            // setter writes slot 0 and the getter returns the whole array.
            m_PSets = new PSetReferences[1];
        }
        #endregion



        #region Public Methods

        /// <summary>
        /// Return true if the original and new versions of the parameter sets are the same.
        /// </summary>
        public bool AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The comparison itself is done by the inherited AreAllParameterSetsEqual. This method
            // only adds a trace line when info tracing is on.
            return AreAllParameterSetsEqual();
        }



        /// <summary>
        /// This get method is here to implement the interface. It should never be called because
        /// this class is a composite parameter control, and use the ParameterSets property instead.
        /// </summary>
        public IParameterSet CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }



        /// <summary>
        /// When the Default button is pressed, the parameter set is either
        /// reset to the original set (if the control is in ResettableWithDefaults state) 
        /// or set to the defaults (if the control is in DefaultableResettable state).
        /// </summary>
        public void Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // The UI is refreshed only when SetParameterSetsToDefault returns true. On false the
            // controls, icons and error text are left as they were.
            if (SetParameterSetsToDefault())
            {
                DisplayLabels(m_CurrentPSet);
                PopulateUIControl(m_CurrentPSet);
                CheckForChangesAndSetIcon();
                // Errors are cleared before revalidating, so an error icon left over from the
                // previous values comes back only if the defaulted values are still invalid.
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }



        /// <summary>
        /// Get the error message.
        /// </summary>
        public string ErrorMessage
        {
            // The text is written through the ref argument of
            // UIControlUtilities.ProcessInvalidParameter while ValidateCurrentParameterSet runs on
            // an invalid set.
            get { return m_ErrorInfo; }
        }



        /// <summary>
        /// Force validation of textboxes. Needed for the Close method of a form.
        /// </summary>
        public void ForceValidation()
        {
            DoForcedValidation();
        }



        /// <summary>
        /// Return true if the current parameter set is valid.
        /// </summary>
        public bool IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Validity is decided by the inherited AreCurrentSetsValid. This method only adds a
            // trace line.
            return AreCurrentSetsValid();
        }




        /// <summary>
        /// This get/set method is here to implement the interface. It should never be called because
        /// this class is a composite parameter control, and use the ParameterSets property instead.
        /// </summary>
        public IParameterSet OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }



        /// <summary>
        /// This composite control uses only one parameter set:
        ///     PSetMassListOptions
        /// </summary>
        public PSetReferences[] ParameterSets
        {
            get { return m_PSets; }
            set
            {
                // A null array is ignored, and the previously bound sets and displayed values stay
                // in place.
                if (value != null)
                {
                    PSetMassListOptions originalPSetMLO; ;
                    PSetMassListOptions currentPSetMLO;

                    // References are scanned in order, and the first one whose original and
                    // current sets are both PSetMassListOptions is bound. References with other
                    // types, or with only one matching set, are skipped, and if none matches
                    // nothing changes.
                    foreach (PSetReferences psetRef in value)
                    {
                        originalPSetMLO = psetRef.OriginalPSet as PSetMassListOptions;

                        if (originalPSetMLO != null)
                        {
                            currentPSetMLO = psetRef.CurrentPSet as PSetMassListOptions;

                            if (currentPSetMLO != null)
                            {
                                // Both casts are known to succeed here, because the same casts
                                // were just tested above.
                                m_OriginalPSet = psetRef.OriginalPSet as PSetMassListOptions;
                                m_CurrentPSet = psetRef.CurrentPSet as PSetMassListOptions;

                                // Slot 0 is overwritten with the chosen pair, so the getter
                                // returns exactly the sets the controls are bound to.
                                m_PSets[0].OriginalPSet = m_OriginalPSet;
                                m_PSets[0].CurrentPSet = m_CurrentPSet;

                                // This is the same refresh sequence as Default and Reset, without
                                // the separate error reset. ValidateCurrentParameterSet clears the
                                // errors itself when the new set is valid.
                                DisplayLabels(m_CurrentPSet);
                                PopulateUIControl(m_CurrentPSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();

                                // Stops at the first match, so later references that also hold
                                // PSetMassListOptions are never bound.
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Notify caller when partial data has changed.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;



        /// <summary>
        /// When the Reset button is clicked, the parameter sets are
        /// reset to their original values, and the control values are displayed.
        /// </summary>
        public void Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // ResetUIControl is inherited. The controls are redrawn only when it returns true, in
            // the same order as in Default.
            if (ResetUIControl())
            {
                DisplayLabels(m_CurrentPSet);
                PopulateUIControl(m_CurrentPSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }



        /// <summary>
        /// Get/set method for showing tooltip icons on error provider.
        /// </summary>
        public bool ShowErrorProviderIcons
        {
            // This flag gates only what the text box's Validating handler does: the warning icon,
            // the tooltip, the timer and cancelling the focus change. With it off, an unparseable
            // entry is silently replaced by the previous text.
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }
        #endregion



        #region Private Methods

        /// <summary>
        /// Associate the parameters in the two different parameter sets with controls.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // The Tag values tie each control to a key in PSetMassListOptions. The radio buttons
            // all point at one key, so they can only be told apart by their Checked state.
            m_cboGetSignalA.Tag = PSetMassListOptions.KeySignalDeviceType;
            m_chkboxBPC.Tag = PSetMassListOptions.KeyAlsoExtractBPC;
            m_chkboxSignalA.Tag = PSetMassListOptions.KeyAlsoExtractSignal;
            m_chkboxTIC.Tag = PSetMassListOptions.KeyAlsoExtractTIC;
            m_chkboxTWC.Tag = PSetMassListOptions.KeyAlsoExtractTWC;
            m_txtboxBPCMZRange.Tag = PSetMassListOptions.KeyBpcMzRanges;
            m_radioBPC.Tag = PSetMassListOptions.KeyChromatogramType;
            m_radioTIC.Tag = PSetMassListOptions.KeyChromatogramType;
            m_radioTWC.Tag = PSetMassListOptions.KeyChromatogramType;
            m_radioSignalA.Tag = PSetMassListOptions.KeyChromatogramType;
        }



        /// <summary>
        /// Display parameter labels from parameter sets.
        /// </summary>
        private void DisplayLabels(PSetMassListOptions pset)
        {
            // Captions come from each parameter's DisplayName, so the designer placeholders such
            // as "label1" are replaced each time a set is bound, defaulted or reset.
            m_lblBPCMZRange.Text = pset[PSetMassListOptions.KeyBpcMzRanges].DisplayName;
            m_lblGetSignalA.Text = pset[PSetMassListOptions.KeySignalDeviceType].DisplayName;
            // Each radio button takes its caption from the AlsoExtract parameter of the same
            // chromatogram, the same source its matching check box uses. Each radio/check box pair
            // therefore shows the same text.
            m_radioBPC.Text = pset[PSetMassListOptions.KeyAlsoExtractBPC].DisplayName;
            m_radioSignalA.Text = pset[PSetMassListOptions.KeyAlsoExtractSignal].DisplayName;
            m_radioTIC.Text = pset[PSetMassListOptions.KeyAlsoExtractTIC].DisplayName;
            m_radioTWC.Text = pset[PSetMassListOptions.KeyAlsoExtractTWC].DisplayName;
            m_chkboxTWC.Text = pset[PSetMassListOptions.KeyAlsoExtractTWC].DisplayName;
            m_chkboxTIC.Text = pset[PSetMassListOptions.KeyAlsoExtractTIC].DisplayName;
            m_chkboxSignalA.Text = pset[PSetMassListOptions.KeyAlsoExtractSignal].DisplayName;
            m_chkboxBPC.Text = pset[PSetMassListOptions.KeyAlsoExtractBPC].DisplayName;
            m_MainChromGroupBox.Text = pset[PSetMassListOptions.KeyChromatogramType].DisplayName;
            // The two lower group boxes have no parameter behind them, so their titles come from
            // the class constants.
            m_AdditionalChromGroupBox.Text = m_strAdditionalChromDisplayString;
            m_ChromParametersGroupBox.Text = m_strChromParametersDisplayString;
        }


        /// <summary>
        /// Enable the event handlers for the controls.
        /// </summary>
        private void EnableEventHandlers()
        {
            // Every subscription here has a matching removal in DisableEventHandlers. A handler
            // added only here would also fire during PopulateUIControl's programmatic writes.
            m_txtboxBPCMZRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_txtboxBPCMZRange.Validating += new CancelEventHandler(m_txtboxBPCMZRange_Validating);
            m_cboGetSignalA.SelectedIndexChanged += new EventHandler(m_cboGetSignalA_SelectedIndexChanged);
            m_radioTWC.Click += new EventHandler(m_radioTWC_Click);
            m_radioTIC.Click += new EventHandler(m_radioTIC_Click);
            m_radioSignalA.Click += new EventHandler(m_radioSignalA_Click);
            m_radioBPC.Click += new EventHandler(m_radioBPC_Click);
            m_chkboxTIC.Click += new EventHandler(m_chkboxTIC_Click);
            m_chkboxTWC.Click += new EventHandler(m_chkboxTWC_Click);
            m_chkboxSignalA.Click += new EventHandler(m_chkboxSignalA_Click);
            m_chkboxBPC.Click += new EventHandler(m_chkboxBPC_Click);
            m_MainChromGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            m_AdditionalChromGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            m_ChromParametersGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }


        /// <summary>
        /// Disable the event handlers for the controls.
        /// </summary>
        private void DisableEventHandlers()
        {
            // Removing with a fresh delegate works because delegates to the same method on the
            // same instance compare equal. Each -= removes one matching subscription.
            m_txtboxBPCMZRange.KeyPress -= ThrowPartialDataChangeEvent;
            m_txtboxBPCMZRange.Validating -= new CancelEventHandler(m_txtboxBPCMZRange_Validating);
            m_cboGetSignalA.SelectedIndexChanged -= new EventHandler(m_cboGetSignalA_SelectedIndexChanged);
            m_radioTWC.Click -= new EventHandler(m_radioTWC_Click);
            m_radioTIC.Click -= new EventHandler(m_radioTIC_Click);
            m_radioSignalA.Click -= new EventHandler(m_radioSignalA_Click);
            m_radioBPC.Click -= new EventHandler(m_radioBPC_Click);
            m_chkboxTIC.Click -= new EventHandler(m_chkboxTIC_Click);
            m_chkboxTWC.Click -= new EventHandler(m_chkboxTWC_Click);
            m_chkboxSignalA.Click -= new EventHandler(m_chkboxSignalA_Click);
            m_chkboxBPC.Click -= new EventHandler(m_chkboxBPC_Click);
            m_MainChromGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            m_AdditionalChromGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            m_ChromParametersGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }


        /// <summary>
        /// Get the data values from UI control, and display the values in the parameter set.
        /// </summary>
        private void PopulateUIControl(PSetMassListOptions pset)
        {
            // Handlers are detached so that the writes below, especially rebuilding and selecting
            // the combo items, do not run SelectedIndexChanged and write back into the set or
            // revalidate mid-way.
            DisableEventHandlers();
            // The range text uses the same ValueString(0, false) form that
            // CheckForChangesAndSetIcon and the Validating handler compare against.
            m_txtboxBPCMZRange.Text = ((pset[PSetMassListOptions.KeyBpcMzRanges] as RangeCollectionParameter).ValueString(0, false));

            DeviceType[] choices;
            // The combo list is rebuilt from ValueChoices in order, so a combo index equals an
            // index into that array. m_cboGetSignalA_SelectedIndexChanged relies on this when it
            // maps SelectedIndex back to a DeviceType.
            EnumParameter<DeviceType> x = pset[PSetMassListOptions.KeySignalDeviceType] as EnumParameter<DeviceType>;
            choices = x.ValueChoices;
            m_cboGetSignalA.Items.Clear();

            foreach (DeviceType type in choices)
                m_cboGetSignalA.Items.Add(BaseUtilities.GetEnumString(type, true));
            // The current value is selected by its GetEnumString display text, the same conversion
            // used to fill the items.
            m_cboGetSignalA.SelectedItem = BaseUtilities.GetEnumString(pset.SignalDeviceType, true);

            // The boxes first take the set's stored flags; the switch below then forces the box
            // matching the main chromatogram to checked and disabled without writing to the set.
            // For example, with ChromatogramType BasePeakChromatogram and AlsoExtractBPC false,
            // the BPC box shows checked and disabled while the set still holds false.
            m_chkboxBPC.Checked = pset.AlsoExtractBPC;
            m_chkboxTIC.Checked = pset.AlsoExtractTIC;
            m_chkboxTWC.Checked = pset.AlsoExtractTWC;
            m_chkboxSignalA.Checked = pset.AlsoExtractSignal;

            // All four boxes are re-enabled first, so a box disabled for a previously bound main
            // type does not stay disabled.
            m_chkboxBPC.Enabled = true;
            m_chkboxTIC.Enabled = true;
            m_chkboxSignalA.Enabled = true;
            m_chkboxTWC.Enabled = true;

            switch (pset.ChromatogramType)
            {
                case ChromType.BasePeakChromatogram:
                    m_radioBPC.Checked = true;
                    m_chkboxBPC.Checked = true;
                    m_chkboxBPC.Enabled = false;
                    break;
                case ChromType.TotalIonCurrentChromatogram:
                    m_radioTIC.Checked = true;
                    m_chkboxTIC.Checked = true;
                    m_chkboxTIC.Enabled = false;
                    break;
                case ChromType.TotalWavelengthChromatogram:
                    m_radioTWC.Checked = true;
                    m_chkboxTWC.Checked = true;
                    m_chkboxTWC.Enabled = false;
                    break;
                case ChromType.ExtractedIonChromatogram:
                    m_radioSignalA.Checked = true;
                    m_chkboxSignalA.Checked = true;
                    m_chkboxSignalA.Enabled = false;
                    break;
                // For a type not listed here, no radio button is changed and all four boxes stay
                // enabled. Only a trace line records it.
                default:
                    Trace.WriteLineIf(ts.TraceInfo, "Invalid chromatogram type");
                    break;
            }

            // Handlers are reattached only after every control holds its new value.
            EnableEventHandlers();
        }


        /// <summary>
        /// Validate the current parameter sets, set the flags, and display the
        /// warnings and errors.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // A valid set clears every error icon. An invalid one has each control examined
            // separately below.
            if (m_CurrentPSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                // These ten calls cover the same controls that ResetErrorState clears. A control
                // added to one list needs adding to the other, or its error icon would never be
                // set or never be cleared.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_txtboxBPCMZRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_cboGetSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_chkboxBPC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_chkboxSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_chkboxTIC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_chkboxTWC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioBPC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioTIC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioTWC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }


        /// <summary>
        /// Remove any pre-existing error messages.
        /// </summary>
        private void ResetErrorState()
        {
            // Only the error provider is cleared here. Change and warning icons are handled by
            // CheckForChangesAndSetIcon through ClearIcons.
            m_ErrorProvider.SetError(m_txtboxBPCMZRange, "");
            m_ErrorProvider.SetError(m_cboGetSignalA, "");
            m_ErrorProvider.SetError(m_chkboxTWC, "");
            m_ErrorProvider.SetError(m_chkboxBPC, "");
            m_ErrorProvider.SetError(m_chkboxSignalA, "");
            m_ErrorProvider.SetError(m_chkboxTIC, "");
            m_ErrorProvider.SetError(m_radioBPC, "");
            m_ErrorProvider.SetError(m_radioSignalA, "");
            m_ErrorProvider.SetError(m_radioTIC, "");
            m_ErrorProvider.SetError(m_radioTWC, "");
        }


        /// <summary>
        /// If the value in the parameter has been changed, set the icon in control
        /// to indicate that the value has been changed. Otherwise, clear the icon.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            string newValue = "";
            string originalValue = "";

            // Every icon on every control is wiped first, so each call rebuilds the change state
            // from scratch instead of adding to the last one.
            ClearIcons(m_radioBPC);
            ClearIcons(m_radioSignalA);
            ClearIcons(m_radioTIC);
            ClearIcons(m_radioTWC);
            ClearIcons(m_chkboxBPC);
            ClearIcons(m_chkboxSignalA);
            ClearIcons(m_chkboxTIC);
            ClearIcons(m_chkboxTWC);
            ClearIcons(m_txtboxBPCMZRange);
            ClearIcons(m_cboGetSignalA);

            // get original chkbox value for the originally selected radio button
            switch (m_OriginalPSet.ChromatogramType)
            {
                // The value passed for the radio buttons is the DisplayName of the AlsoExtract
                // parameter matching the original main type, which is the caption of the
                // originally chosen radio. For an unlisted type it stays the empty string.
                case ChromType.BasePeakChromatogram:
                    originalValue = m_OriginalPSet[PSetMassListOptions.KeyAlsoExtractBPC].DisplayName;
                    break;
                case ChromType.ExtractedIonChromatogram:
                    originalValue = m_OriginalPSet[PSetMassListOptions.KeyAlsoExtractSignal].DisplayName;
                    break;
                case ChromType.TotalIonCurrentChromatogram:
                    originalValue = m_OriginalPSet[PSetMassListOptions.KeyAlsoExtractTIC].DisplayName;
                    break;
                case ChromType.TotalWavelengthChromatogram:
                    originalValue = m_OriginalPSet[PSetMassListOptions.KeyAlsoExtractTWC].DisplayName;
                    break;
            }

            // determine which (if any) radio button has changed
            if (m_radioTWC.Checked)
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioTWC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
            else if (m_radioTIC.Checked)
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioTIC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
            else if (m_radioSignalA.Checked)
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
            else if (m_radioBPC.Checked)
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioBPC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            // determine which (if any) checkboxes have changed
            if (m_chkboxBPC.Enabled)
            {
                // Only enabled boxes are compared, so the box forced on by the main chromatogram
                // never gets a change icon. The original flag is passed as text; for example, an
                // original AlsoExtractBPC of false passes "Unchecked".
                if (m_OriginalPSet.AlsoExtractBPC)
                    newValue = m_strRadioCheckBoxCheckedState;
                else
                    newValue = m_strRadioCheckBoxUnCheckedState;

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_chkboxBPC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, newValue, m_ToolTip);
            }

            // Same comparison as for BPC, using the original AlsoExtractSignal flag.
            if (m_chkboxSignalA.Enabled)
            {
                if (m_OriginalPSet.AlsoExtractSignal)
                    newValue = m_strRadioCheckBoxCheckedState;
                else
                    newValue = m_strRadioCheckBoxUnCheckedState;

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_chkboxSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, newValue, m_ToolTip);
            }

            // Same comparison as for BPC, using the original AlsoExtractTIC flag.
            if (m_chkboxTIC.Enabled)
            {
                if (m_OriginalPSet.AlsoExtractTIC)
                    newValue = m_strRadioCheckBoxCheckedState;
                else
                    newValue = m_strRadioCheckBoxUnCheckedState;

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_chkboxTIC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, newValue, m_ToolTip);
            }

            // Same comparison as for BPC, using the original AlsoExtractTWC flag.
            if (m_chkboxTWC.Enabled)
            {
                if (m_OriginalPSet.AlsoExtractTWC)
                    newValue = m_strRadioCheckBoxCheckedState;
                else
                    newValue = m_strRadioCheckBoxUnCheckedState;

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_chkboxTWC, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, newValue, m_ToolTip);
            }


            // determine which (if any) other controls have changed
            originalValue = (m_OriginalPSet[PSetMassListOptions.KeyBpcMzRanges] as RangeCollectionParameter).ValueString(0, false);
            // An empty original range text is passed as "Empty", so an original with no BPC ranges
            // is reported as "Empty" rather than as a blank string.
            if (string.IsNullOrEmpty(originalValue))
                originalValue = m_strEmptyString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_txtboxBPCMZRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            // The combo compares against the original enum parameter's ValueString.
            originalValue = (m_OriginalPSet[PSetMassListOptions.KeySignalDeviceType] as EnumParameter<DeviceType>).ValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_cboGetSignalA, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
        }

        /// <summary>
        /// Clear the error icon, tooltip, and other icons.
        /// </summary>
        private void ClearIcons(Control control)
        {
            // Wraps the shared helper with this control's three providers and tooltip, so callers
            // pass only the control.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Fire the partial date change event, if possible
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // Runs on every key press in the range text box. Nothing is written to the set here;
            // the typed text is committed only by the Validating handler.
            Control control = sender as Control;
            // ErrorProvider.GetError returns an empty string when nothing is set. Icons are
            // cleared only when an error or warning is showing, and ClearIcons then also removes
            // the change icon and tooltip.
            if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            // Raised asynchronously through EventHelper with empty arguments, so listeners learn
            // only that an edit is in progress.
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
        }
        #endregion



        #region Event Handlers

        /// <summary>
        /// Call the timer event handler directly
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // The timer is passed to the helper, which decides what the tick does.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }


        /// <summary>
        /// Handle a change on the radio buttons. Update the parameter set.
        /// </summary>
        private void m_radioTIC_Click(object sender, EventArgs e)
        {
            // Every handler does nothing until a set has been bound through ParameterSets.
            if (m_CurrentPSet != null)
            {
                // Acts only when the radio button ends up checked after the click.
                if (m_radioTIC.Checked)
                {
                    // Only ChromatogramType is written to the set. The TIC box is forced on in the
                    // UI while AlsoExtractTIC in the set keeps its stored value.
                    m_CurrentPSet.ChromatogramType = ChromType.TotalIonCurrentChromatogram;
                    m_chkboxTIC.Checked = true;
                    m_chkboxTIC.Enabled = false;
                    // The other three boxes are re-enabled and restored from the set's flags,
                    // which undoes the forced state of the previous main type. For example, going
                    // from BPC to TIC with AlsoExtractBPC false leaves the BPC box enabled and
                    // unchecked.
                    m_chkboxBPC.Enabled = true;
                    m_chkboxBPC.Checked = m_CurrentPSet.AlsoExtractBPC;
                    m_chkboxSignalA.Enabled = true;
                    m_chkboxSignalA.Checked = m_CurrentPSet.AlsoExtractSignal;
                    m_chkboxTWC.Enabled = true;
                    m_chkboxTWC.Checked = m_CurrentPSet.AlsoExtractTWC;
                    // The change icons are rebuilt before validation, in the same order every
                    // handler uses.
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
        }

        /// <summary>
        /// Handle a change on the radio buttons. Update the parameter set.
        /// </summary>
        private void m_radioBPC_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                if (m_radioBPC.Checked)
                {
                    // Mirrors the TIC handler for the base peak chromatogram: the BPC box is
                    // forced on and disabled, and the others are restored from the set.
                    m_CurrentPSet.ChromatogramType = ChromType.BasePeakChromatogram;
                    m_chkboxBPC.Checked = true;
                    m_chkboxBPC.Enabled = false;
                    m_chkboxTIC.Enabled = true;
                    m_chkboxTIC.Checked = m_CurrentPSet.AlsoExtractTIC;
                    m_chkboxSignalA.Enabled = true;
                    m_chkboxSignalA.Checked = m_CurrentPSet.AlsoExtractSignal;
                    m_chkboxTWC.Enabled = true;
                    m_chkboxTWC.Checked = m_CurrentPSet.AlsoExtractTWC;
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
        }

        /// <summary>
        /// Handle a change on the radio buttons. Update the parameter set.
        /// </summary>
        private void m_radioTWC_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                if (m_radioTWC.Checked)
                {
                    // Mirrors the TIC handler for the wavelength chromatogram: the TWC box is
                    // forced on and disabled.
                    m_CurrentPSet.ChromatogramType = ChromType.TotalWavelengthChromatogram;
                    m_chkboxTWC.Checked = true;
                    m_chkboxTWC.Enabled = false;
                    m_chkboxBPC.Enabled = true;
                    m_chkboxBPC.Checked = m_CurrentPSet.AlsoExtractBPC;
                    m_chkboxSignalA.Enabled = true;
                    m_chkboxSignalA.Checked = m_CurrentPSet.AlsoExtractSignal;
                    m_chkboxTIC.Enabled = true;
                    m_chkboxTIC.Checked = m_CurrentPSet.AlsoExtractTIC;
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
        }

        /// <summary>
        /// Handle a change on the radio buttons. Update the parameter set.
        /// </summary>
        private void m_radioSignalA_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                if (m_radioSignalA.Checked)
                {
                    // The Signal A radio maps to ExtractedIonChromatogram, and its forced box is
                    // the Signal A check box.
                    m_CurrentPSet.ChromatogramType = ChromType.ExtractedIonChromatogram;
                    m_chkboxSignalA.Checked = true;
                    m_chkboxSignalA.Enabled = false;
                    m_chkboxBPC.Enabled = true;
                    m_chkboxBPC.Checked = m_CurrentPSet.AlsoExtractBPC;
                    m_chkboxTIC.Enabled = true;
                    m_chkboxTIC.Checked = m_CurrentPSet.AlsoExtractTIC;
                    m_chkboxTWC.Enabled = true;
                    m_chkboxTWC.Checked = m_CurrentPSet.AlsoExtractTWC;
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
        }


        /// <summary>
        /// Handle a change on the checkboxes. Update the parameter set.
        /// </summary>
        private void m_chkboxTIC_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // A check box raises Click after its Checked state has toggled, so the new state
                // is copied into the set. A disabled box receives no clicks, so the forced box
                // never writes here.
                m_CurrentPSet.AlsoExtractTIC = m_chkboxTIC.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Handle a change on the checkboxes. Update the parameter set.
        /// </summary>
        private void m_chkboxBPC_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // Same pattern as the TIC box, writing AlsoExtractBPC.
                m_CurrentPSet.AlsoExtractBPC = m_chkboxBPC.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }


        /// <summary>
        /// Handle a change on the checkboxes. Update the parameter set.
        /// </summary>
        private void m_chkboxTWC_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // Same pattern as the TIC box, writing AlsoExtractTWC.
                m_CurrentPSet.AlsoExtractTWC = m_chkboxTWC.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Handle a change on the checkboxes. Update the parameter set.
        /// </summary>
        private void m_chkboxSignalA_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // Same pattern as the TIC box, writing AlsoExtractSignal.
                m_CurrentPSet.AlsoExtractSignal = m_chkboxSignalA.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }



        /// <summary>
        /// Handle the Validating event
        /// </summary>
        void m_txtboxBPCMZRange_Validating(object sender, CancelEventArgs e)
        {
            // When the text box is disabled, validation is skipped entirely and the set keeps its
            // ranges.
            if (m_txtboxBPCMZRange.Enabled)
            {
                string txtBoxValue = m_txtboxBPCMZRange.Text.Trim();
                // The old collection and its text are kept so either catch block can roll the set
                // and the box back if parsing throws.
                RangeCollection saveRange = m_CurrentPSet.BpcMzRanges;
                string originalValue = m_CurrentPSet.BpcMzRanges.ValueString(0, false);

                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                    RangeCollection rangeCol = null;
                    // The trimmed text is parsed with zero for the three numeric arguments and
                    // MzPlusOrMinusHalf expansion. The new collection then copies unit, value type
                    // and precision from the existing one before it replaces it in the set.
                    rangeCol = UIControlUtilities.CreateRangeCollection(txtBoxValue, 0.0, 0.0, 0.0, SingleMzExpansionMode.MzPlusOrMinusHalf);
                    rangeCol.InitializeUnitsAndPrecision(m_CurrentPSet.BpcMzRanges.DataUnit, m_CurrentPSet.BpcMzRanges.DataValueType, m_CurrentPSet.BpcMzRanges.PrecisionType, m_CurrentPSet.BpcMzRanges.PrecisionDigits);
                    m_CurrentPSet.BpcMzRanges = rangeCol;

                    // When the parsed ranges are reported empty, the box is blanked, so no
                    // leftover text such as separators remains.
                    if (UIControlUtilities.CheckForEmptyRanges(m_CurrentPSet.BpcMzRanges))
                        m_txtboxBPCMZRange.Text = "";

                    // Only when warnings are shown and the text equals the previous range text
                    // does HandleWarnings decide. If it returns false, focus stays in the box and
                    // icons and validation are not refreshed.
                    if (m_ShowErrorProviderIcons == true && txtBoxValue == originalValue)
                    {
                        if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_txtboxBPCMZRange))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // A successful parse ends with the same refresh every handler uses.
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
                catch (FormatException fe)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
                    // FormatException derives from SystemException, so this more specific catch
                    // has to stay before the general one below.
                    m_CurrentPSet.BpcMzRanges = saveRange;

                    // The hint is built from the original parameter's limit string, and the text
                    // box itself is left for last.
                    string validChoicesString = m_strValueMustbe + m_OriginalPSet[PSetMassListOptions.KeyBpcMzRanges].LimitString(true);
                    UIControlUtilities.ClearIcons(m_txtboxBPCMZRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

                    if (m_ShowErrorProviderIcons == true)
                    {
                        // The message quotes the box text before it is reverted below. For
                        // example, if parsing "abc" throws here, the warning starts "abc is not a
                        // valid value. Value must be " followed by the limits.
                        m_WarningProvider.SetError(m_txtboxBPCMZRange, m_txtboxBPCMZRange.Text + m_strIsNotValidValue + validChoicesString);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_txtboxBPCMZRange, m_txtboxBPCMZRange.Text + m_strIsNotValidValue + validChoicesString);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }

                    // The text reverts to the previous ranges whether or not icons are shown. With
                    // icons off, the bad entry is simply replaced.
                    m_txtboxBPCMZRange.Text = originalValue;
                }
                catch (SystemException se)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
                    // For any other SystemException the rollback happens first, and the message
                    // uses the trimmed input plus the exception's own message.
                    m_CurrentPSet.BpcMzRanges = saveRange;
                    m_txtboxBPCMZRange.Text = originalValue;
                    ClearIcons(m_txtboxBPCMZRange);

                    if (m_ShowErrorProviderIcons == true)
                    {
                        m_WarningProvider.SetError(m_txtboxBPCMZRange, txtBoxValue + m_strIsNotValidValue + se.Message);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_txtboxBPCMZRange, txtBoxValue + m_strIsNotValidValue + se.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        // Cancelling keeps focus in the box while the warning and its timer are
                        // active.
                        e.Cancel = true;
                    }
                }
            }
        }


        /// <summary>
        /// Handle the SelectedIndexChanged event for the combo list.
        /// </summary>
        void m_cboGetSignalA_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The selected index is used directly as an index into ValueChoices, which is
                // valid because PopulateUIControl filled the items in that same order.
                int index = m_cboGetSignalA.SelectedIndex;
                EnumParameter<DeviceType> x = m_CurrentPSet[PSetMassListOptions.KeySignalDeviceType] as EnumParameter<DeviceType>;
                // When the parameter does not restrict values to its choices, the set is not
                // written, but icons and validation are still refreshed.
                if (x.RestrictValueToChoices)
                {
                    DeviceType[] choices = x.ValueChoices;
                    m_CurrentPSet.SignalDeviceType = choices[index];
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                // The finish trace is written on every exit, including an exception from the
                // lookup above.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }


        /// <summary>
        /// Mouse handler for groupboxes. Since the groupboxes have no controls on 
        /// them, we want to pass mouse events back to the main UI control.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // if the user clicks a mouse on a groupbox, pass the event back to the parent            
            base.OnMouseDown(e);
        }
        #endregion




        /// <summary>
        /// One static switch is shared by all instances. Its TraceInfo and TraceError levels gate
        /// every trace line in this class.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("MassListChromatogramsControl", "MassListChromatogramsControl debugging");
        private const string m_strAdditionalChromDisplayString = "Additional chromatograms to extract";
        private const string m_strChromParametersDisplayString = "Chromatogram parameters";

        /// <summary>
        /// These strings and "Empty" are passed as original-value text to
        /// CheckForChangedParamAndSetIcon for the check boxes and the range box.
        /// </summary>
        private const string m_strRadioCheckBoxCheckedState = "Checked";
        private const string m_strRadioCheckBoxUnCheckedState = "Unchecked";
        private const string m_strEmptyString = "Empty";

        /// <summary>
        /// These fragments are joined into the warnings shown by the Validating handler.
        /// </summary>
        private const string m_strValueMustbe = "Value must be ";
        private const string m_strIsNotValidValue = " is not a valid value. ";

        /// <summary>
        /// Defaults to true, so warnings, tooltips and focus holding are active until a caller
        /// turns them off.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// The original set is only read, for change icons and limit strings. Every handler writes
        /// to m_CurrentPSet.
        /// </summary>
        private PSetMassListOptions m_OriginalPSet;
        private PSetMassListOptions m_CurrentPSet;
    }
}
