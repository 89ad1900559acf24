using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// UI Control for human interface with parameters corresponding to the PSetRTEIntegrator class.
    /// </summary>
    public partial class RTEIntegratorUIControl2 : BaseUIParamControl, IParamControl
    {
        #region Overview

        /* The class RTEIntegratorUIControl2 acts as an UI for the set of parameters represented by PSetRTEIntegrator
         * The following properties represent each of the parameters:
         * 
         * CheckBox	-			m_CheckBoxSmoothing	- corresponds to Smoothing
         * TextBox	-			m_TextBoxDataPoint - corresponds to DataPointSampling
         * ComboBox	-			m_ComboDetectionFiltering - corresponds to DetectionFiltering
         * TextBox	-			m_TextBoxStopThreshold - corresponds to StopThreshold
         * TextBox	-			m_TextBoxStartThreshold - corresponds to StartThreshold
         * ComboBox -			m_ComboPeakLocation - corresponds to PeakLocation
         * TextBox	-			m_TextBoxBaselineReset - corresponds to BaselineReset
         * TextBox	-			m_TextBoxBaselineValley - corresponds to BaselineValley
         * Combobox	-			m_ComboBaselinePreference - corresponds to BaselinePreference
         * 
         * 
         * The parameters are presented in two group boxes:
         * 
         * GroupBox  m_GroupBoxDetector consists of all the controls in the following order
         *	CheckBox	-			m_CheckBoxSmoothing	- corresponds to Smoothing
						ComboBox	-			m_ComboDetectionFiltering - corresponds to DetectionFiltering
						TextBox		-			m_TextBoxDataPoint - corresponds to DataPointSampling
															 
						TextBox		-			m_TextBoxStopThreshold - corresponds to StopThreshold
						TextBox	-				m_TextBoxStartThreshold - corresponds to StartThreshold
						ComboBox -				m_ComboPeakLocation - corresponds to PeakLocation
																	
						 
		 * 
         * GroupBox  m_GroupBoxBaselineAllocation consists of all the controls in the following order
						TextBox		-			m_TextBoxBaselineReset - corresponds to BaselineReset
						TextBox		-			m_TextBoxBaselineValley - corresponds to BaselineValley
						Combobox	-			m_ComboBaselinePreference - corresponds to BaselinePreference

		 * To enable PartialDataChange event, we call ThrowPartialDataChangeEvent for KeyPress event on the TextBoxes
		 * that correspond to PSetRTEIntegrator

         */

        #endregion

        #region Data Members
  

        private PSetRTEIntegrator m_CurrentParamSet = null;
        /// <summary>
        /// The current set receives every edit. The original set is the reference that each current
        /// value is compared with to decide change icons. It is also the value restored when a
        /// setter throws inside a change handler.
        /// </summary>
        private PSetRTEIntegrator m_OriginalParamSet = null;

        /// <summary>
        /// Current integrator selection set; the RTE radio button writes its Checked state into
        /// UseRTEIntegrator here.
        /// </summary>
        private PSetIntegratorSelection m_IntSelCurrentPSet = null;
        /// <summary>
        /// Original integrator selection set, compared with the current one by
        /// CheckForChangesAndSetIcon to decide whether a radio button shows a change icon.
        /// </summary>
        private PSetIntegratorSelection m_IntSelOriginalPSet = null;


        /// <summary>
        /// Usage keys of the nine RTE parameters, filled in AssociateTagAndEvents. ValidateParamSet
        /// and ClearAllErrorProviders walk this list, so a parameter missing here never gets its
        /// icons refreshed or cleared.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        /// <summary>
        /// The nine tagged parameter controls, searched by UIControlUtilities.GetControlFromTag.
        /// The radio buttons are not in this list, so their icons are handled separately by
        /// CheckForChangesAndSetIcon.
        /// </summary>
        private List<Control> m_ListOfControls = new List<Control>();
        /// <summary>
        /// In this class the flag is only stored and returned through
        /// IParamControl.ShowErrorProviderIcons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        //bool event raised
        private bool m_EventRaised;

        /// <summary>
        /// Named switch whose level gates every trace line written by this control; the start and
        /// finish lines appear only when the switch is at Info level or above.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("RTEIntegratorUIControl2", "RTEIntegratorUIControl2 debugging");


        #endregion // Data Members

        #region Constructors and Destructors

        /// <summary>
        /// Public constructor
        /// </summary>
        public RTEIntegratorUIControl2()
        {
            // Must run first: AssociateTagAndEvents dereferences the controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Only tags, list entries and the timer and mouse hooks are attached here.
            // Value-change handlers are attached later by EnableEventHandlers once a parameter set
            // arrives, so editing a control before then writes nothing.
            AssociateTagAndEvents();
            //two paramsets here
            m_PSets = new PSetReferences[2];
        }

        #endregion

        #region IUIParamControl Members

        /// <summary>
        /// Delegates to DoForcedValidation without tracing.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            this.DoForcedValidation();
        }

        /// <summary>
        /// The try/finally writes the finish trace line even when AreAllParameterSetsEqual throws.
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
        /// The control works with two sets at once, so the single-set property throws in both
        /// directions; callers must use ParameterSets instead.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }

        }

        /// <summary>
        /// Restores defaults, then repopulates, revalidates and refreshes the radio buttons, but
        /// only when SetParameterSetsToDefault reports success.
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // On false nothing in the UI is touched, so the controls keep showing the previous
                // values.
                if (this.SetParameterSetsToDefault())
                {
                    this.PopulateUIComponentValues();
                    this.ValidateParamSet();
                    this.SetIntegratorSelectionUI();
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns the last message stored by SetProperErrorProviderForControl, or an empty string
        /// if the most recent ValidateParamSet found the set valid.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                return m_ErrorInfo;
            }
        }

        /// <summary>
        /// Reports validity through AreCurrentSetsValid, wrapped in start and finish trace lines.
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                return this.AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Throws in both directions for the same reason as CurrentParameterSet.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }

        }

        /// <summary>
        /// Unlike Default, this method does not call ValidateParamSet itself;
        /// PopulateUIComponentValues runs it as its last step whenever an RTE set is present.
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Repopulates the controls only when ResetUIControl returns true.
                if (this.ResetUIControl())
                {
                    this.PopulateUIComponentValues();
                    this.SetIntegratorSelectionUI();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Slot 0 holds the RTE integrator pair and slot 1 the integrator selection pair, as
        /// written by setRTEParameterSets and setIntSelectParameterSets.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            // A null array is ignored. Each reference is classified by its OriginalPSet, not its
            // CurrentPSet, and a reference matching neither type is skipped. If two references
            // have the same type, the later one wins.
            set
            {
                if (value != null)
                {
                    PSetRTEIntegrator rteParams;
                    PSetIntegratorSelection intSelParams;
                    // References are applied in array order. If the selection set comes first,
                    // SetIntegratorSelectionUI runs ValidateParamSet before the RTE set is stored,
                    // and it does nothing because m_CurrentParamSet is still null.
                    foreach (PSetReferences aRef in value)
                    {
                        rteParams = aRef.OriginalPSet as PSetRTEIntegrator;
                        if (rteParams != null)
                        {
                            this.setRTEParameterSets(aRef);
                        }

                        intSelParams = aRef.OriginalPSet as PSetIntegratorSelection;
                        if (intSelParams != null)
                        {
                            this.setIntSelectParameterSets(aRef);
                        }

                        // Cleared for each reference so that the next key press in a text box
                        // fires PartialDataChangeEvent again; no other shown code resets it.
                        this.m_EventRaised = false;
                    }
                }
            }
        }


        /// <summary>
        /// Exposes m_ShowErrorProviderIcons; nothing in this class reads it when setting icons.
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

        #endregion

        #region IParamControl Members

        /// <summary>
        /// This triggered when some of the conditions met following changes in the user interface
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion		


        #region Methods

    

        /// <summary>
        /// This function serves to provide necessary tags to each of the components in the control and also
        /// associates events with the components
        /// </summary>
        void AssociateTagAndEvents()
        {
            // Runs once from the constructor. It ties each control to its parameter key, records
            // keys and controls for the validation loops, and hooks the timer and group box mouse
            // events.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The Tag holds the usage key so GetControlFromTag can map a key back to its
                // control. A control without a tag cannot receive icons from the validation code.
                m_CheckBoxSmoothing.Tag = PSetRTEIntegrator.KeySmoothing;
                m_ComboBaselinePreference.Tag = PSetRTEIntegrator.KeyBaselinePreference;
                m_ComboDetectionFiltering.Tag = PSetRTEIntegrator.KeyDetectionFiltering;
                m_ComboPeakLocation.Tag = PSetRTEIntegrator.KeyPeakLocation;
                m_TextBoxBaselineReset.Tag = PSetRTEIntegrator.KeyBaselineReset;
                m_TextBoxBaselineValley.Tag = PSetRTEIntegrator.KeyBaselineValley;
                m_TextBoxDataPoint.Tag = PSetRTEIntegrator.KeyDataPointSampling;
                m_TextBoxStartThreshold.Tag = PSetRTEIntegrator.KeyStartThreshold;
                m_TextBoxStopThreshold.Tag = PSetRTEIntegrator.KeyStopThreshold;

                // This order decides the order in which ValidateParamSet visits the parameters.
                // Because each invalid parameter overwrites m_ErrorInfo, the last invalid key in
                // this order supplies ErrorMessage. For example, if BaselineReset and
                // StopThreshold are both invalid, StopThreshold's message is the one reported.
                m_ListOfKeys.Add(PSetRTEIntegrator.KeySmoothing);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyBaselinePreference);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyDetectionFiltering);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyPeakLocation);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyBaselineReset);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyBaselineValley);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyDataPointSampling);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyStartThreshold);
                m_ListOfKeys.Add(PSetRTEIntegrator.KeyStopThreshold);

                ///Timer for Warning 
                m_Timer.Tick += new System.EventHandler(m_Timer_Tick);

                // The same nine controls that were tagged above. Keys and controls are paired
                // through the tags, not by list position, so the two lists may be in different
                // orders.
                m_ListOfControls.Add(this.m_CheckBoxSmoothing);
                m_ListOfControls.Add(this.m_ComboBaselinePreference);
                m_ListOfControls.Add(this.m_ComboDetectionFiltering);
                m_ListOfControls.Add(this.m_TextBoxBaselineReset);
                m_ListOfControls.Add(this.m_TextBoxBaselineValley);
                m_ListOfControls.Add(this.m_TextBoxDataPoint);
                m_ListOfControls.Add(this.m_TextBoxStartThreshold);
                m_ListOfControls.Add(this.m_TextBoxStopThreshold);
                m_ListOfControls.Add(this.m_ComboPeakLocation);

                // Clicks inside a group box would otherwise stop at the box; forwarding them to
                // OnMouseDown raises this control's own MouseDown event.
                this.groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                this.m_GroupBoxBaselineAllocation.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                this.m_GroupBoxDetector.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);


            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// This function serves to attach event handlers
        /// </summary>
       void EnableEventHandlers()
        {
            // Must be paired with a preceding DisableEventHandlers call. Adding the same delegates
            // twice would subscribe them twice, so each change would run its handler twice.
            this.m_CheckBoxSmoothing.CheckedChanged += new System.EventHandler(this.m_CheckBoxSmoothing_CheckedChanged);
            this.m_ComboDetectionFiltering.SelectedIndexChanged += new System.EventHandler(this.m_ComboDetectionFiltering_SelectedIndexChanged);
            this.m_ComboPeakLocation.SelectedIndexChanged += new System.EventHandler(this.m_ComboPeakLocation_SelectedIndexChanged);
            this.m_ComboBaselinePreference.SelectedIndexChanged += new System.EventHandler(this.m_ComboBaselinePreference_SelectedIndexChanged);
            this.m_RTERadioBtn.CheckedChanged += new System.EventHandler(this.m_RTERadioBtn_CheckedChanged);
            // Point sampling and baseline reset go through the long validator, while the
            // thresholds and baseline valley go through the double validator. Both pass the sender
            // to AssignValueToParameter, which works out the target parameter from the control.
            this.m_TextBoxDataPoint.Validating += new System.ComponentModel.CancelEventHandler(this.OnLongValueValidating);
            this.m_TextBoxStartThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            this.m_TextBoxStopThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            this.m_TextBoxBaselineReset.Validating += new System.ComponentModel.CancelEventHandler(this.OnLongValueValidating);
            this.m_TextBoxBaselineValley.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);


            //For the KeyPress events of Textboxes
            this.m_TextBoxBaselineReset.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // Key presses report edits still in progress, before Validating commits the text into
            // the set.
            this.m_TextBoxBaselineValley.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxDataPoint.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxStartThreshold.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxStopThreshold.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

        }

        /// <summary>
        /// This function serves to remove event handlers
        /// </summary>
        void DisableEventHandlers()
        {
            // Removal works with a freshly created delegate because delegates compare equal when
            // they share the same target and method.
            this.m_CheckBoxSmoothing.CheckedChanged -= new System.EventHandler(this.m_CheckBoxSmoothing_CheckedChanged);
            this.m_ComboDetectionFiltering.SelectedIndexChanged -= new System.EventHandler(this.m_ComboDetectionFiltering_SelectedIndexChanged);
            this.m_ComboPeakLocation.SelectedIndexChanged -= new System.EventHandler(this.m_ComboPeakLocation_SelectedIndexChanged);
            this.m_ComboBaselinePreference.SelectedIndexChanged -= new System.EventHandler(this.m_ComboBaselinePreference_SelectedIndexChanged);
            this.m_RTERadioBtn.CheckedChanged -= new System.EventHandler(this.m_RTERadioBtn_CheckedChanged);
            this.m_TextBoxDataPoint.Validating -= new System.ComponentModel.CancelEventHandler(this.OnLongValueValidating);
            this.m_TextBoxStartThreshold.Validating -= new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            this.m_TextBoxStopThreshold.Validating -= new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            this.m_TextBoxBaselineReset.Validating -= new System.ComponentModel.CancelEventHandler(this.OnLongValueValidating);
            this.m_TextBoxBaselineValley.Validating -= new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);


            //For the KeyPress events of Textboxes
            this.m_TextBoxBaselineReset.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxBaselineValley.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxDataPoint.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxStartThreshold.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextBoxStopThreshold.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

        }

        /// <summary>
        /// Raises this control's MouseDown with the group box's event arguments, so the coordinates
        /// are relative to the box that was clicked.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }


      /// <summary>
      /// This function throws PartialDataChangeEvent when something in the UI changes.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
        void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // If the control currently shows an error or warning, its icons are cleared and the
            // event fires on every key press. Otherwise the event fires only once, until the
            // ParameterSets setter clears m_EventRaised again.
            Control aControl = sender as Control;
            // GetError returns the message set for the control, so a non-empty string means an
            // icon is showing.
            if (m_ErrorProvider.GetError(aControl) != "" || m_WarningProvider.GetError(aControl) != "")
            {
                UIControlUtilities.ClearIcons(aControl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

                //fire event
                ParamControlPartialDataEventHandler threadSafeEvent = PartialDataChangeEvent;
                // The handler is copied into a local before firing, and the arguments are passed
                // as an array containing this control and EventArgs.Empty.
                EventHelper.FireEventAsynchronously(threadSafeEvent, new object[] {this, EventArgs.Empty});
            }
            else
            {
                //fire event
                if (!m_EventRaised)
                {
                    //fire event
                    ParamControlPartialDataEventHandler threadSafeEvent = PartialDataChangeEvent;
                    EventHelper.FireEventAsynchronously(threadSafeEvent,new object[] {this , EventArgs.Empty});
                    // Setting the flag suppresses further events from clean controls until the
                    // next assignment of ParameterSets.
                    this.m_EventRaised = true;
                }
            }

        }

        /// <summary>
        /// OnValidating for Control with Long value
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">CancelEventArgs</param>
        void OnLongValueValidating(object sender, CancelEventArgs e)
        {
            // AssignValueToParameter receives the sender, the current set, every provider, the
            // timer and the CancelEventArgs. Only when it returns true is the whole set
            // revalidated, which refreshes icons on all nine controls and not just the sender.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,  m_WarningProvider, m_Timer, m_ChangeProvider,m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                this.ValidateParamSet();
            }
        }

        /// <summary>
        /// OnValidating for Control with double value
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">CancelEventArgs</param>
        void OnDoubleValueValidating(object sender, CancelEventArgs e)
        {
            // Same flow as OnLongValueValidating; the two handlers differ only in which text boxes
            // are attached to them.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                this.ValidateParamSet();
            }
        }

        /// <summary>
        /// Runs the set's own Validate and then refreshes the icons key by key. m_ErrorInfo is
        /// cleared only when the whole set is valid; otherwise it keeps whatever the per-key pass
        /// writes, or its previous value.
        /// </summary>
        void ValidateParamSet()
        {
            if (m_CurrentParamSet != null)
            {
                // Without an RTE set the method does nothing, which is why radio button handling
                // before sets arrive is harmless.
                bool isValid = m_CurrentParamSet.Validate();
                if (isValid == true)
                {
                    m_ErrorInfo = "";
                }

                // Every key is visited even after an invalid one, so all controls get their icons
                // refreshed in one pass.
                for (int i = 0; i < this.m_ListOfKeys.Count; i++)
                {
                    SetProperErrorProviderForControl(m_ListOfKeys[i]);
                }
            }
        }
        /// <summary>
        /// This function sets the errorproviders for on the corresponding UI components with specific message, 
        /// for a particular parameter validation failure. 
        /// </summary>
        /// <param name="paramUsageKey">string</param>
        void SetProperErrorProviderForControl(string paramUsageKey)
        {

            // The change icon is decided first, and the error icon second. An invalid value
            // therefore ends up showing only the error icon, because the invalid branch clears the
            // icons and blanks the change provider before setting the error.
            if (m_CurrentParamSet != null)
            {
                // The parameter objects from the current and original sets are compared with
                // Equals; the result picks whether the change icon is set or cleared.
                if (m_CurrentParamSet[paramUsageKey].Equals(m_OriginalParamSet[paramUsageKey]))
                {
                    SetChangeProvider(m_CurrentParamSet[paramUsageKey], false);
                }
                else
                {
                    SetChangeProvider(m_CurrentParamSet[paramUsageKey], true);
                }
                if (m_CurrentParamSet[paramUsageKey].IsValid == false)
                {
                    // A key with no tagged control is skipped silently.
                    Control aControl = UIControlUtilities.GetControlFromTag(m_ListOfControls, paramUsageKey);
                    if (aControl != null)
                    {
                        UIControlUtilities.ClearIcons(aControl, m_ErrorProvider, m_ChangeProvider , m_WarningProvider, m_ToolTip);
                        // Clears any change icon, so the error icon is the only marker shown on an
                        // invalid control.
                        m_ChangeProvider.SetError(aControl, "");
                        m_ErrorProvider.SetError(aControl, m_CurrentParamSet[paramUsageKey].ValidationMessage);

                        // Overwrites m_ErrorInfo on each invalid key; the last invalid key in
                        // m_ListOfKeys determines ErrorMessage.
                        m_ErrorInfo = m_CurrentParamSet[paramUsageKey].ValidationMessage;

                        UIControlUtilities.SetToolTip(m_ToolTip,aControl, m_CurrentParamSet[paramUsageKey].ValidationMessage);
                    }
                }
                else
                {
                    // For a valid value, only the error and warning icons are cleared, so a change
                    // icon set just above stays visible.
                    Control aControl = UIControlUtilities.GetControlFromTag(m_ListOfControls, paramUsageKey);
                    if (aControl != null)
                    {
                        m_ErrorProvider.SetError(aControl, "");
                        m_WarningProvider.SetError(aControl, "");
                    }
                }

            }
        }
        /// <summary>
        /// This function sets the errorprovider on the parameters with a message when the parameter
        /// value has been changed 
        /// </summary>
        /// <param name="parameter">IParameter</param>
        /// <param name="valueChanged">bool</param>
        void SetChangeProvider(IParameter parameter, bool valueChanged)
        {
            // To see if the control that corresponds to parameter is found
          Control aControl = UIControlUtilities.GetControlFromTag(m_ListOfControls,parameter.UsageKey);
            // Disabled controls get no change icon. Enabled is false both for the smoothing check
            // box under seven or nine point filtering and for every control in a disabled group
            // box when MS/MS is selected.
            if (aControl != null && aControl.Enabled == true)
            {
                if (valueChanged == true)
                {
                   
                    UIControlUtilities.ClearIcons(aControl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

                    // The original parameter supplies the text shown as the previous value.
                    IParameter parameterBeforeChange = m_OriginalParamSet[parameter.UsageKey];

                    // A check box has two states, so its current state implies the original: a
                    // control that is checked now and marked changed must have been unchecked
                    // originally.
                    if (aControl is CheckBox)
                    {
                        if ((aControl as CheckBox).Checked)
                        {
                            m_ChangeProvider.SetError(aControl, "This value has changed. Original value was Unchecked");
                            UIControlUtilities.SetToolTip(m_ToolTip,aControl, "This value has changed. Original value was Unchecked");
                        }
                        else
                        {
                            m_ChangeProvider.SetError(aControl, "This value has changed. Original value was Checked");
                            UIControlUtilities.SetToolTip(m_ToolTip,aControl, "This value has changed. Original value was Checked");
                        }
                    }
                    else if ((parameterBeforeChange is IEnumParameter<DetectionFilteringType>) || (parameterBeforeChange is IEnumParameter<BaselinePreferenceType>) || (parameterBeforeChange is IEnumParameter<PeakLocationType>))
                    {
                         m_ChangeProvider.SetError(aControl, "This value has changed. Original value was " + GetValueStringForEnum(parameterBeforeChange));
                         UIControlUtilities.SetToolTip(m_ToolTip,aControl, "This value has changed. Original value was " + GetValueStringForEnum(parameterBeforeChange));

                    }
                    else
                    {
                        // All other parameters, the numeric text boxes, report the original's
                        // ExtendedValueString.
                        m_ChangeProvider.SetError(aControl, "This value has changed. Original value was " + parameterBeforeChange.ExtendedValueString);
                        UIControlUtilities.SetToolTip(m_ToolTip,aControl, "This value has changed. Original value was " + parameterBeforeChange.ExtendedValueString);
              
                    }

                }
                else
                {
                    // When the value is unchanged, the change icon is blanked and then all icons
                    // and the tooltip on the control are cleared.
                    m_ChangeProvider.SetError(aControl, "");
                    UIControlUtilities.ClearIcons(aControl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                }
            }
        }


        /// <summary>
        /// Tests the parameter against each of the three enum parameter interfaces, then reads
        /// Value from the matching EnumParameter type as a System.Enum. GetEnumString produces the
        /// same display text that PopulateComboValues adds as combo items.
        /// </summary>
        private string GetValueStringForEnum(IParameter param)
        {
            System.Enum enumValue = null;

            if (param is IEnumParameter<DetectionFilteringType>)
            {
                enumValue = (param as EnumParameter<DetectionFilteringType>).Value;

            }
            else if (param is IEnumParameter<PeakLocationType>)
            {
                enumValue = (param as EnumParameter<PeakLocationType>).Value;

            }
            else if (param is IEnumParameter<BaselinePreferenceType>)
            {
                enumValue = (param as EnumParameter<BaselinePreferenceType>).Value;
            }

            string valueString = enumValue.GetEnumString();
            return valueString;
        }

        /// <summary>
        /// Replaces the label text set in InitializeComponent with each parameter's DisplayName,
        /// then rebuilds the combo items. The valley's display name goes on m_LabelBaseline.
        /// </summary>
        void PopulateUILabels()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CurrentParamSet != null)
                {
                    m_LabelDataPointSampling.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyDataPointSampling].DisplayName;
                    m_CheckBoxSmoothing.Text = m_CurrentParamSet[PSetRTEIntegrator.KeySmoothing].DisplayName;
                    m_LabelDetectionFiltering.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyDetectionFiltering].DisplayName;
                    m_LabelStartThreshold.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyStartThreshold].DisplayName;
                    m_LabelStopThreshold.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyStopThreshold].DisplayName;
                    m_LabelPeakLocation.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyPeakLocation].DisplayName;
                    m_LabelBaselineReset.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyBaselineReset].DisplayName;
                    m_LabelBaseline.Text = m_CurrentParamSet[PSetRTEIntegrator.KeyBaselineValley].DisplayName;

                    // The combos are refilled here, before PopulateDetectorParams and
                    // PopulateBaselineAllocationParams set SelectedIndex, so those indices refer
                    // to these items.
                    this.PopulateComboValues();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }
        /// <summary>
        /// This function populates the Items in the ComboBox
        /// Ex: m_ComboPeakLocation has items "Top, Centroid"
        /// </summary>
        void PopulateComboValues()
        {
            // The item order must match the index mappings in the populate methods and the change
            // handlers: Top 0 and Centroid 1; FivePoint 0, SevenPoint 1 and NinePoint 2;
            // BaselineDrop 0 and Tangent 1.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Clearing the items leaves no selection. Any SelectedIndexChanged raised with
                // index -1 reaches the handler's default case, which returns without touching the
                // set.
                m_ComboPeakLocation.Items.Clear();
                m_ComboPeakLocation.Items.Add(((PeakLocationType)PeakLocationType.Top).GetEnumString());
                m_ComboPeakLocation.Items.Add(((PeakLocationType)PeakLocationType.Centroid).GetEnumString());

                m_ComboDetectionFiltering.Items.Clear();
                m_ComboDetectionFiltering.Items.Add(((DetectionFilteringType)DetectionFilteringType.FivePoint).GetEnumString());
                m_ComboDetectionFiltering.Items.Add(((DetectionFilteringType)DetectionFilteringType.SevenPoint).GetEnumString());
                m_ComboDetectionFiltering.Items.Add(((DetectionFilteringType)DetectionFilteringType.NinePoint).GetEnumString());


                m_ComboBaselinePreference.Items.Clear();
                m_ComboBaselinePreference.Items.Add(((BaselinePreferenceType)BaselinePreferenceType.BaselineDrop).GetEnumString());
                m_ComboBaselinePreference.Items.Add(((BaselinePreferenceType)BaselinePreferenceType.Tangent).GetEnumString());

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// This function serves to initialize the group box  UI components with current parameter sets value
        /// </summary>
        void PopulateUIComponentValues()
        {
            // Fills the controls in a fixed order: labels and combo items first, then detector
            // values, then baseline values, then validation. Nothing runs when no RTE set has been
            // assigned.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_CurrentParamSet != null)
                {
                    
                    PopulateUILabels();
                    PopulateDetectorParams();
                    PopulateBaselineAllocationParams();
                    ValidateParamSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// Both radio buttons are set explicitly from UseRTEIntegrator, then the group boxes are
        /// enabled to match and the change icons are updated. CheckForChangesAndSetIcon also reads
        /// the original selection set, which setIntSelectParameterSets assigns together with the
        /// current set.
        /// </summary>
        void SetIntegratorSelectionUI()
        {
            if (m_IntSelCurrentPSet != null)
            {
                // Setting Checked raises CheckedChanged when handlers are attached. In
                // setIntSelectParameterSets they are detached, so no value is written back.
                m_RTERadioBtn.Checked = m_IntSelCurrentPSet.UseRTEIntegrator;
                m_MSRadioBtn.Checked = !m_IntSelCurrentPSet.UseRTEIntegrator;
                SetIntegratorStateBasedOnSelection();
                CheckForChangesAndSetIcon();
            }
        }
        /// <summary>
        /// This function serves to initialize the controls in the Group Box 
        /// m_GroupBoxDetector with current values corresponding to the properties
        /// in PSetRTEIntegrator
        /// </summary>
        void PopulateDetectorParams()
        {
            // Copies the three numeric values as text, then selects the filtering and peak
            // location entries. The smoothing check box is tied to filtering: only five point
            // filtering keeps it enabled.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_TextBoxDataPoint.Text = ((m_CurrentParamSet[PSetRTEIntegrator.KeyDataPointSampling]) as ILongParameter).ValueString;
                m_TextBoxStartThreshold.Text = ((m_CurrentParamSet[PSetRTEIntegrator.KeyStartThreshold]) as IDoubleParameter).ValueString;
                m_TextBoxStopThreshold.Text = ((m_CurrentParamSet[PSetRTEIntegrator.KeyStopThreshold]) as IDoubleParameter).ValueString;

                // Set the detection filtering index.
                switch (m_CurrentParamSet.DetectionFiltering)
                {
                    // Index 0 corresponds to FivePoint in the order built by PopulateComboValues.
                    case DetectionFilteringType.FivePoint:
                        m_ComboDetectionFiltering.SelectedIndex = 0;
                        // If five point detection is selected, the smoothing check box is 
                        // enabled.
                        m_CheckBoxSmoothing.Enabled = true;
                        // Only with five point filtering does the box show the stored Smoothing
                        // value.
                        m_CheckBoxSmoothing.Checked = m_CurrentParamSet.Smoothing;
                        break;
                    case DetectionFilteringType.SevenPoint:
                        m_ComboDetectionFiltering.SelectedIndex = 1;
                        // If seven point detection is selected, the smoothing check box is 
                        // disabled and its checked state is set to false.
                        UIControlUtilities.ClearIcons(m_CheckBoxSmoothing, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        // The box is shown disabled and unchecked, but this method does not write
                        // Smoothing back, so the stored value is kept.
                        m_CheckBoxSmoothing.Enabled = false;
                        m_CheckBoxSmoothing.Checked = false;
                        break;
                    case DetectionFilteringType.NinePoint:
                        m_ComboDetectionFiltering.SelectedIndex = 2;
                        // If nine point detection is selected, the smoothing check box is 
                        // disabled and its checked state is set to false.
                        UIControlUtilities.ClearIcons(m_CheckBoxSmoothing, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        m_CheckBoxSmoothing.Enabled = false;
                        m_CheckBoxSmoothing.Checked = false;
                        break;
                }

                // A value matching neither case leaves the previous selection in place.
                switch (m_CurrentParamSet.PeakLocation)
                {
                    case PeakLocationType.Top:
                        m_ComboPeakLocation.SelectedIndex = 0;
                        break;
                    case PeakLocationType.Centroid:
                        m_ComboPeakLocation.SelectedIndex = 1;
                        break;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// This function serves to initialize the controls in the Group Box 
        /// m_GroupBoxBaselineAllocation with current values corresponding to the properties
        /// in PSetRTEIntegrator
        /// </summary>
        void PopulateBaselineAllocationParams()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The valley is read as a double parameter and the reset as a long parameter,
                // matching the validators attached in EnableEventHandlers.
                m_TextBoxBaselineValley.Text = ((m_CurrentParamSet[PSetRTEIntegrator.KeyBaselineValley]) as IDoubleParameter).ValueString;
                m_TextBoxBaselineReset.Text = ((m_CurrentParamSet[PSetRTEIntegrator.KeyBaselineReset]) as ILongParameter).ValueString;
 


                // BaselineDrop maps to index 0 and Tangent to index 1; any other value leaves the
                // selection unchanged.
                switch (m_CurrentParamSet.BaselinePreference)
                {
                    case BaselinePreferenceType.BaselineDrop:
                        m_ComboBaselinePreference.SelectedIndex = 0;
                        break;
                    case BaselinePreferenceType.Tangent:
                        m_ComboBaselinePreference.SelectedIndex = 1;
                        break;
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// This function serves to update the controls with the parameter sets values
        /// </summary>
        void setRTEParameterSets(PSetReferences pSet)
        {
            // Both sets are taken with as casts and mirrored into m_PSets slot 0, so the
            // ParameterSets getter returns the same objects this control edits.
            m_OriginalParamSet = pSet.OriginalPSet as PSetRTEIntegrator;
            m_CurrentParamSet = pSet.CurrentPSet as PSetRTEIntegrator;
            m_PSets[0].CurrentPSet = m_CurrentParamSet;
            m_PSets[0].OriginalPSet = m_OriginalParamSet;

            // Handlers are detached while the controls are filled, so setting text, indices and
            // checks does not write into the current set or raise change icons from handlers.
            DisableEventHandlers();
            PopulateUIComponentValues();
            EnableEventHandlers();

            // Runs after the handlers are back, refreshing icons against the newly stored original
            // set.
            ValidateParamSet();
        }

        /// <summary>
        /// Stores the selection pair in slot 1 and updates the radio buttons. Nothing happens when
        /// the original set is not a selection set.
        /// </summary>
        void setIntSelectParameterSets(PSetReferences pRef)
        {
            this.m_IntSelOriginalPSet = pRef.OriginalPSet as PSetIntegratorSelection;
            if (m_IntSelOriginalPSet != null)
            {
                m_IntSelCurrentPSet = pRef.CurrentPSet as PSetIntegratorSelection;
                m_PSets[1].CurrentPSet = m_IntSelCurrentPSet;
                m_PSets[1].OriginalPSet = m_IntSelOriginalPSet;

                // Detached so that checking the radio buttons does not write UseRTEIntegrator back
                // into the current set.
                DisableEventHandlers();

                SetIntegratorSelectionUI();
                EnableEventHandlers();
            }
        }

        #endregion // Methods
        #region Event Handlers

        /// <summary>
        /// Event that is raised when the m_CheckBoxSmoothing has been changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void m_CheckBoxSmoothing_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the new checked state into Smoothing. If the setter throws a SystemException,
            // the original value is restored in both the set and the box, the set is revalidated,
            // and the exception message is shown on the box.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_CurrentParamSet != null)
                {
                    try
                    {
                        // On success, UpdateOnSuccess clears the box's error icon and revalidates,
                        // which decides its change icon.
                        m_CurrentParamSet.Smoothing = m_CheckBoxSmoothing.Checked;
                        this.UpdateOnSuccess(m_CheckBoxSmoothing);
                    }
                    catch (SystemException se)
                    {
                        m_CurrentParamSet.Smoothing = m_OriginalParamSet.Smoothing;
                        // If this changes Checked, CheckedChanged fires again and writes the
                        // restored value a second time.
                        m_CheckBoxSmoothing.Checked = m_CurrentParamSet.Smoothing;
                        ValidateParamSet();
                        UIControlUtilities.UpdateControlStateOnException(m_CheckBoxSmoothing, se.Message,
                            m_ChangeProvider, m_ErrorProvider, 
                            m_WarningProvider, m_ErrorInfo);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event that is raised when the the selection in m_ComboDetectionFiltering has been changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void m_ComboDetectionFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selected index to a filtering value and couples smoothing to it. The
            // smoothing handler is detached while the box is forced, so forcing it unchecked does
            // not overwrite the stored Smoothing. For example, with Smoothing true, choosing seven
            // point shows the box unchecked while the set keeps true, and switching back to five
            // point shows it checked again.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_CurrentParamSet != null)
                {
                    try
                    {
                        // The index follows the item order from PopulateComboValues.
                        int selectedIndex = m_ComboDetectionFiltering.SelectedIndex;

                        // Remove the CheckedChanged event in order to avoid multiple firings.
                        m_CheckBoxSmoothing.CheckedChanged -= new System.EventHandler(this.m_CheckBoxSmoothing_CheckedChanged);

                        switch (selectedIndex)
                        {
                            case 0:
                                m_CurrentParamSet.DetectionFiltering = DetectionFilteringType.FivePoint;
                                // For DetectionFilteringType as 5point, enable the smoothing check box.
                                m_CheckBoxSmoothing.Enabled = true;
                                // Five point shows the stored Smoothing value again.
                                m_CheckBoxSmoothing.Checked = m_CurrentParamSet.Smoothing;
                                break;

                            case 1:
                                m_CurrentParamSet.DetectionFiltering = DetectionFilteringType.SevenPoint;
                                UIControlUtilities.ClearIcons(m_CheckBoxSmoothing, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                                // The box is unchecked and disabled; because the handler is
                                // detached, Smoothing in the set is left as it was.
                                m_CheckBoxSmoothing.Checked = false;
                                m_CheckBoxSmoothing.Enabled = false;
                                break;

                            case 2:
                                m_CurrentParamSet.DetectionFiltering = DetectionFilteringType.NinePoint;
                                UIControlUtilities.ClearIcons(m_CheckBoxSmoothing, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                                m_CheckBoxSmoothing.Checked = false;
                                m_CheckBoxSmoothing.Enabled = false;
                                break;

                            default:
                                // Index -1, for example after Items.Clear, leaves the set
                                // untouched.
                                return;
                        }

                        // Set the smoothing check box change event.
                        m_CheckBoxSmoothing.CheckedChanged += new System.EventHandler(this.m_CheckBoxSmoothing_CheckedChanged);

                        // Clears the combo's error icon and revalidates the whole set.
                        this.UpdateOnSuccess(m_ComboDetectionFiltering);
                    }
                    catch (SystemException se)
                    {
                        // Only the set value is rolled back; the combo keeps the user's selection
                        // while the exception message is shown on it.
                        m_CurrentParamSet.DetectionFiltering = m_OriginalParamSet.DetectionFiltering;

                        UIControlUtilities.UpdateControlStateOnException(m_ComboDetectionFiltering, se.Message,
                            m_ChangeProvider, m_ErrorProvider, 
                            m_WarningProvider, m_ErrorInfo);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event that is raised when the the selection in m_ComboPeakLocation has been changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void m_ComboPeakLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps index 0 to Top and 1 to Centroid. Any other index, such as -1 with no
            // selection, returns without changing the set.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_CurrentParamSet != null)
                {
                    try
                    {
                        int selectedIndex = m_ComboPeakLocation.SelectedIndex;

                        switch (selectedIndex)
                        {
                            case 0:
                                m_CurrentParamSet.PeakLocation = PeakLocationType.Top;
                                break;

                            case 1:
                                m_CurrentParamSet.PeakLocation = PeakLocationType.Centroid;
                                break;

                            default:
                                return;
                        }

                        this.UpdateOnSuccess(m_ComboPeakLocation);
                    }
                    catch (SystemException se)
                    {
                        // The original value is written back to the set and the exception message
                        // is shown on the combo.
                        m_CurrentParamSet.PeakLocation = m_OriginalParamSet.PeakLocation;
                        UIControlUtilities.UpdateControlStateOnException(m_ComboPeakLocation, se.Message,
                            m_ChangeProvider, m_ErrorProvider, 
                            m_WarningProvider, m_ErrorInfo);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event that is raised when the the selection in m_ComboBaselinePreference has been changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void m_ComboBaselinePreference_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps index 0 to BaselineDrop and 1 to Tangent. Any other index returns without
            // changing the set.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_CurrentParamSet != null)
                {
                    try
                    {
                        int selectedIndex = m_ComboBaselinePreference.SelectedIndex;

                        switch (selectedIndex)
                        {
                            case 0:
                                m_CurrentParamSet.BaselinePreference = BaselinePreferenceType.BaselineDrop;
                                break;

                            case 1:
                                m_CurrentParamSet.BaselinePreference = BaselinePreferenceType.Tangent;
                                break;

                            default:
                                return;
                        }

                        this.UpdateOnSuccess(m_ComboBaselinePreference);
                    }
                    catch (SystemException se)
                    {
                        // Same rollback pattern as the other combo handlers: the set gets the
                        // original value and the combo shows the error.
                        m_CurrentParamSet.BaselinePreference = m_OriginalParamSet.BaselinePreference;
                        UIControlUtilities.UpdateControlStateOnException(m_ComboBaselinePreference, se.Message,
                            m_ChangeProvider, m_ErrorProvider, 
                            m_WarningProvider, m_ErrorInfo);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        ///  Event that is raised when the the selection in m_RTERadioBtn has been changed.
        /// Enables or disables the UI based on the RTE integrator selection.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void m_RTERadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Only the RTE button has a handler. Both buttons sit in groupBox1, so checking MS/MS
            // unchecks the RTE button and raises this event, and one handler covers both choices.
            if (m_IntSelCurrentPSet != null)
            {
                m_IntSelCurrentPSet.UseRTEIntegrator = m_RTERadioBtn.Checked;
                SetIntegratorStateBasedOnSelection();
                CheckForChangesAndSetIcon();
            }
        }

        /// <summary>
        /// Compares the UseRTEIntegrator parameter of the current and original selection sets. If
        /// they are equal, change icons and tooltips are cleared on both buttons. Otherwise only
        /// the checked button is marked; for example, with an original of General Integrator and
        /// MS/MS now chosen, the MS/MS button reports the original as General Integrator.
        /// </summary>
        void CheckForChangesAndSetIcon()
        {
            if (m_IntSelCurrentPSet[PSetIntegratorSelection.KeyUseRTEIntegrator].Equals(m_IntSelOriginalPSet[PSetIntegratorSelection.KeyUseRTEIntegrator]))
            {
                //No changes. Clear  any Icons if any were visible.
                UIControlUtilities.ClearProvider(m_RTERadioBtn, m_ChangeProvider);
                UIControlUtilities.ClearProvider(m_MSRadioBtn, m_ChangeProvider);

                //just clear the tooltip, no need to specifically call clear icons
                UIControlUtilities.SetToolTip(m_ToolTip, m_RTERadioBtn, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_MSRadioBtn, "");
            }
            else
            {
                if (m_RTERadioBtn.Checked == true)
                {
                    SetChangeIconForIntegratorSelection(m_RTERadioBtn, true);
                }
                else
                {
                    SetChangeIconForIntegratorSelection(m_MSRadioBtn, true);
                }
            }
        }

        /// <summary>
        /// The flag has only two values, so the original must be the button that is not checked
        /// now, and the message names that other integrator.
        /// </summary>
        private void SetChangeIconForIntegratorSelection(RadioButton rdBtn, bool valueChanged)
        {
            if (valueChanged)
            {
                UIControlUtilities.ClearIcons(rdBtn, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                if (rdBtn == m_RTERadioBtn)
                {
                    m_ChangeProvider.SetError(rdBtn, "This value has changed. Original value was MS/MS Integrator");
                    UIControlUtilities.SetToolTip(m_ToolTip,rdBtn, "This value has changed. Original value was MS/MS Integrator");
                }
                else
                {
                    m_ChangeProvider.SetError(rdBtn, "This value has changed. Original value was General Integrator");
                    UIControlUtilities.SetToolTip(m_ToolTip,rdBtn, "This value has changed. Original value was General Integrator");

                }
            }
            else
            {
                m_ChangeProvider.SetError(rdBtn, "");
                UIControlUtilities.ClearIcons(rdBtn, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }
        }

        /// <summary>
        /// Disabling a group box also disables every control inside it. When MS/MS is chosen, all
        /// icons on the nine controls are cleared; when the RTE integrator is chosen,
        /// ValidateParamSet brings them back.
        /// </summary>
        void SetIntegratorStateBasedOnSelection()
        {
            m_GroupBoxBaselineAllocation.Enabled = m_RTERadioBtn.Checked;
            m_GroupBoxDetector.Enabled = m_RTERadioBtn.Checked;
            if (!m_RTERadioBtn.Checked)
            {
                this.ClearAllErrorProviders();
            }
            else
                this.ValidateParamSet();
        }

        /// <summary>
        /// when the timer ticks set timer.enabled = false
        /// </summary>
        void m_Timer_Tick(object sender, System.EventArgs e)
        {
            // Stopping the timer on its first tick makes it fire once per start; the timer is
            // handed to AssignValueToParameter in the validators.
            m_Timer.Stop();
            m_Timer.Enabled = false;
        }

        /// <summary>
        /// Blanks the warning, change and error icons on each keyed control; tooltips set by
        /// UIControlUtilities.SetToolTip are left as they are.
        /// </summary>
        void ClearAllErrorProviders()
        {
            for (int i = 0; i < this.m_ListOfKeys.Count; i++)
            {
                Control aControl = UIControlUtilities.GetControlFromTag(m_ListOfControls, m_ListOfKeys[i]);
                if (aControl != null)
                {
                    m_WarningProvider.SetError(aControl, "");
                    m_ChangeProvider.SetError(aControl, "");
                    m_ErrorProvider.SetError(aControl, "");
                }
            }
        }

        /// <summary>
        /// Clears the control's error icon before revalidating, so the error comes back only if the
        /// value is still invalid after Validate.
        /// </summary>
        void UpdateOnSuccess(Control ControlToUpdate)
        {
            m_ErrorProvider.SetError(ControlToUpdate, "");
            this.ValidateParamSet();
        }

 


        #endregion // Event Handlers

        #region IDisposable Members
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the call came from Dispose rather than a finalizer, so
            // components held in the container can be released; the base Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
