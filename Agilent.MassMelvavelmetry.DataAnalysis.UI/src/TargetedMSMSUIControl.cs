using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class implements UI control holder for the Find Compounds by Targeted MS/MS algorithm
    /// </summary>
    public partial class TargetedMSMSUIControl : BaseUIParamControl, IParamControl
    {
        #region Private members

        /// <summary>
        /// Private variable for trace switch
        /// </summary>
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("TargetedMSMSUIControl ", "TargetedMSMSUIControl debugging");
        /// <summary>
        /// Private variable for FindCpdParamSet
        /// </summary>
        private PSetFindCpdsTargetedMsMs m_CurrentParamSet;
        /// <summary>
        /// Private variable for OriginalFindCpdParamSet
        /// </summary>
        private PSetFindCpdsTargetedMsMs m_OriginalParamSet;
        /// <summary>
        /// Private variable for EventRaised
        /// </summary>
        private bool m_EventRaised;

        /// <summary>
        /// Stored and exposed through IParamControl only; nothing in this class reads it.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        #endregion

        #region Constructor, Initializer and Disposer

        /// <summary>
        /// Constructor
        /// </summary>
        public TargetedMSMSUIControl()
        {
            InitializeComponent();

            // Associate the controls with their corresponding parameters
            AssociateControlsWithParamters();

            // Enable all the event handlers
            EnableEventHandlers();

            // The same timer is passed to the value-assignment helper, and its ticks are handled
            // by the shared utility.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // One slot only; the ParameterSets setter fills element 0.
            m_PSets = new PSetReferences[1];
        }

        #endregion

        #region Interface implementation

        /// <summary>
        /// Force the validation at any time. This is used to get validate
		/// default values entered by the algorithm writer.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        /// <summary>
        /// Determines if the current parameter set is different
        /// than the original parameter set
        /// </summary>
        /// <returns>True is a difference was found</returns>
        new public bool AreParameterSetsEqual()
        {
            // Declared with new rather than override, so a call made through a BaseUIParamControl
            // reference runs the base member, not this one.
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Sets the current set to defaults
        /// </summary>
        public void Default()
        {
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                // Errors are cleared after the change check and before validation, so the error
                // icons shown reflect only the restored values. Validation has to stay last.
                ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet();

                // Clearing the flag lets the next keystroke in a box raise PartialDataChangeEvent
                // again.
                m_EventRaised = false;
            }
        }

        /// <summary>
        /// Determines if the current parameter set has an error string set
        /// that is being displayed by the error provider. (Used by OK button to display a message)
        /// </summary>
        new public string ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Determines if the current parameter set is valid.
        /// (a unit test type call)
        /// </summary>
        /// <returns>True if the parameter set is valid</returns>
        new public bool IsCurrentSetValid()
        {
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// Resets the current parameter set to what was originally passed in.
        /// No changes have been validated
        /// </summary>
        public void Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet();

                // Cleared so that the first edit after the reset is reported again.
                m_EventRaised = false;
            }
        }

        /// <summary>
        /// Gets and sets the parameter set references being managed by this object.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                if (value != null)
                {
                    foreach (PSetReferences pSet in value)
                    {
                        // Only the first entry whose original and current sets are both
                        // PSetFindCpdsTargetedMsMs is taken; the break below ignores later ones. A
                        // null array, or one with no such entry, leaves the previous sets and the
                        // display unchanged.
                        PSetFindCpdsTargetedMsMs tmpOriginal = pSet.OriginalPSet as PSetFindCpdsTargetedMsMs;
                        if (tmpOriginal != null)
                        {
                            PSetFindCpdsTargetedMsMs tmpCurrent = pSet.CurrentPSet as PSetFindCpdsTargetedMsMs;
                            if (tmpCurrent != null)
                            {
                                m_OriginalParamSet = tmpOriginal;

                                m_CurrentParamSet = tmpCurrent;

                                // Slot 0 is the only slot, since the constructor sizes the array
                                // to one.
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;

                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                DisplayLabels();

                                // Handlers are detached while the boxes are filled, so the
                                // programmatic update is not treated as user input. The
                                // constructor has already attached them, so detaching before
                                // re-attaching keeps exactly one subscription of each. Without the
                                // detach, every assignment of ParameterSets would add another
                                // copy.
                                DisableEventHandlers();

                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();

                                EnableEventHandlers();
                                break;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Event called when validation is occurring against the parameters
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Event Handler methods

        /// <summary>
        /// Associates Key names with UI controls
        /// </summary>
        private void AssociateControlsWithParamters()
        {
            // Tags carry the parameter keys that the handlers read back to find which parameter a
            // control edits.
            m_TextMaxChrom.Tag = PSetFindCpdsTargetedMsMs.KeyMaximumChromPeakWidth;
            m_ChkBoxLimitCompounds.Tag = PSetFindCpdsTargetedMsMs.KeyLimitCompounds;
            m_TextMaxCompounds.Tag = PSetFindCpdsTargetedMsMs.KeyMaxCompounds;
        }

        /// <summary>
        /// Enables all of the event handlers for the UI controls
        /// </summary>
        private void EnableEventHandlers()
        {
            m_TextMaxChrom.Validating += new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);
            m_TextMaxChrom.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_ChkBoxLimitCompounds.Click += new EventHandler(OnCheckBoxClick);

            // Both text boxes share one Validating handler. The sender is passed on, so the same
            // code serves whichever box lost focus.
            m_TextMaxCompounds.Validating += new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);
            m_TextMaxCompounds.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_GrpBoxCmpdIdentification.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Disables all of the event handlers for the UI controls
        /// </summary>
        private void DisableEventHandlers()
        {
            m_TextMaxChrom.Validating -= new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);
            m_TextMaxChrom.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_ChkBoxLimitCompounds.Click -= new EventHandler(OnCheckBoxClick);

            m_TextMaxCompounds.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMaxCompounds.Validating -= new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);

            m_GrpBoxCmpdIdentification.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Takes a string value from a UI control and attempts to parse it
        /// </summary>
        /// <param name="sender">Object reference that fired this event</param>
        /// <param name="e">EventArgs for this event</param>
        private void OnDoubleValueValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Icons and validation are refreshed only when the typed text was accepted into the
            // parameter.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider,
                m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Implements a check box click event
        /// </summary>
        /// <param name="sender">Object reference that fired this event</param>
        /// <param name="e">EventArgs for this event</param>
        private void OnCheckBoxClick(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // The Tag holds the parameter key set in AssociateControlsWithParamters. The cast
            // below assumes that key names a BoolParameter.
            String key = chk.Tag.ToString();
            BoolParameter curParam;
            curParam = (BoolParameter)m_CurrentParamSet[key];
            curParam.Value = chk.Checked;

            if (key.Equals(PSetFindCpdsTargetedMsMs.KeyLimitCompounds))
            {
                // The cap box is usable only while limiting is on. Turning it off also removes any
                // stale icons from the box.
                m_TextMaxCompounds.Enabled = m_CurrentParamSet.LimitCompounds;
                if (m_CurrentParamSet.LimitCompounds == false)
                {
                    ClearIcons(m_TextMaxCompounds);
                }
            }
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Notifies tracking apparatus that the control has changed
        /// </summary>
        /// <param name="sender">Object reference that fired this event</param>
        /// <param name="e">EventArgs for this event</param>
        private void ThrowPartialDataChangeEvent(Object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;
            // A box that already shows an error or warning has its icons cleared on every
            // keystroke, and the event fires each time. Otherwise the event fires only on the
            // first keystroke, until Default or Reset clears m_EventRaised.
            if ((m_ErrorProvider.GetError(control) != "") || (m_WarningProvider.GetError(control) != ""))
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
            }
            else if (!m_EventRaised)
            {
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
                m_EventRaised = true;
            }
        }
        #endregion

        #region Private functionality

        private void DisplayLabels()
        {
            m_ChkBoxLimitCompounds.Text = m_CurrentParamSet[PSetFindCpdsTargetedMsMs.KeyLimitCompounds].DisplayName;
            label1.Text = m_CurrentParamSet[PSetFindCpdsTargetedMsMs.KeyMaximumChromPeakWidth].DisplayName;
        }

        /// <summary>
        /// Sets all the UI controls to mimick the parameters of the current set
        /// </summary>
        private void PopulateUIControl(PSetFindCpdsTargetedMsMs paramSet)
        {
            if (paramSet != null)
            {
                m_TextMaxChrom.Text = ((DoubleParameter)paramSet[PSetFindCpdsTargetedMsMs.KeyMaximumChromPeakWidth]).ValueString;
                // The compound cap is a LongParameter, although it is validated by the same
                // handler as the double peak width.
                m_TextMaxCompounds.Text = ((LongParameter)paramSet[PSetFindCpdsTargetedMsMs.KeyMaxCompounds]).ValueString;

                m_ChkBoxLimitCompounds.Checked = paramSet.LimitCompounds;
                m_TextMaxCompounds.Enabled = paramSet.LimitCompounds;
                // When limiting is off, icons left over from an earlier edit are removed from the
                // disabled box.
                if (paramSet.LimitCompounds == false)
                {
                    ClearIcons(m_TextMaxCompounds);
                }
            }
        }

        /// <summary>
        /// Validates all the parameters in the current parameter set
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState(m_ErrorProvider);
            }
            else
            {
                // Only the two text boxes get error icons here; the checkbox is never marked
                // invalid. m_ErrorInfo is passed by reference, so the message returned by
                // ErrorMessage follows the latest failure.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxChrom,
                         m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxCompounds,
                         m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        /// <summary>
        /// Resets the error state of UI controls within this control instance
        /// </summary>
        private void ResetErrorState(CoreUIErrorProvider eProvider)
        {
            UIControlUtilities.ResetErrorState(
                new Control[] { m_TextMaxChrom, m_ChkBoxLimitCompounds,
                                 m_TextMaxCompounds},
                eProvider);
        }

        /// <summary>
        /// Handles the checking for a difference between the current parameter set
        /// and the original parameter set.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            if (m_CurrentParamSet.Equals(m_OriginalParamSet) == false)
            {
                // The original value's extended text is handed over for the change indicator to
                // display.
                string strOrgValue = (m_OriginalParamSet[PSetFindCpdsTargetedMsMs.KeyMaximumChromPeakWidth] as DoubleParameter).ExtendedValueString;
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextMaxChrom, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, strOrgValue, m_ToolTip);

                // A cap that is not in use is never marked as changed: the box is disabled
                // whenever LimitCompounds is off, and its icons were already cleared then.
                if (m_TextMaxCompounds.Enabled)
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_TextMaxCompounds, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, 
                        m_OriginalParamSet[PSetFindCpdsTargetedMsMs.KeyMaxCompounds].ExtendedValueString, m_ToolTip);
                }

                // The checkbox has no value text, so its original state is given as the words
                // shown in the change tooltip.
                if (m_OriginalParamSet.LimitCompounds == true)
                {
                    strOrgValue = "Checked";
                }
                else
                {
                    strOrgValue = "Unchecked";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_ChkBoxLimitCompounds, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, strOrgValue, m_ToolTip);

            }
            else
            {
                // When nothing differs, all three providers are cleared, errors included. Callers
                // validate afterwards so that real errors come back.
                ResetErrorState(m_ErrorProvider);
                ResetErrorState(m_WarningProvider);
                ResetErrorState(m_ChangeProvider);
            }
        }

        /// <summary>
        /// Event called when timer event is raised
        /// </summary>
        /// <param name="sender">Object reference that fired this event</param>
        /// <param name="e">EventArgs for this event</param>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Clear icons from useless control.
        /// </summary>
        /// <param name="control">which control is to clear icons.</param>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // A click on the group box is reported as a mouse down on this control itself, so the
            // group box does not swallow it.
            OnMouseDown(e);
        }
        #endregion

        #region Descendent overrides

        /// <summary>
        /// Cleans up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion          
    }
}
