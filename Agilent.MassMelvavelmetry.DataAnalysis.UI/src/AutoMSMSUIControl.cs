/*
 * A WinForms panel that shows and edits one PSetFindCpdsAutoMsMs parameter set: compound
 * identification thresholds, persistent background compound settings and an optional cap on the
 * number of compounds. The host hands in original and current sets through
 * IParamControl.ParameterSets; the setter copies current values into the boxes, marks fields that
 * differ from the original, validates, and only then wires up the edit handlers. Each accepted
 * edit writes into the current set through UIControlUtilities, then change icons and validation
 * are refreshed. Key presses raise PartialDataChangeEvent asynchronously so the host can react
 * before validation. Default and Reset reload the boxes and clear the once-only flag for that
 * event.
 */
using Agilent.MassMelvavelmetry.GUI;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
        public class AutoMSMSUIControl : BaseUIParamControl, IParamControl
        {

                // Variables
		#region Variables
                private static TraceSwitch          ts = new TraceSwitch("AutoMSMSUIControl", "AutoMSMSUIControl debugging");

                /// <summary>
                /// Set being edited; every handler writes into it and validates it.
                /// </summary>
                private PSetFindCpdsAutoMsMs        m_CurrentParamSet;
                /// <summary>
                /// Set the edits are compared against to decide which fields get a change icon; it
                /// is never written here.
                /// </summary>
                private PSetFindCpdsAutoMsMs        m_OriginalParamSet;

                // Holds a flag to check to make sure that only 1 PartialDataChangeEvent will be fired. We don't need more
                private bool                                        m_EventRaised = false;

                // holds a pointer to the partial event handler
                private  event ParamControlPartialDataEventHandler  m_PartialDataChanged;

                // used to flag whether we should show or hide the error provider icons
                private bool                        m_ShowErrorProviderIcons = true;

		#region UIControlControls
                // needed for the designer
                private IContainer                      components = null;

                private Label           lblRetentionTime;
                private Label           lblPositiveIonThreshold;
                private Label           lblNegativeIonThreshold;
                private Label           lblMassTolerance;
                private TextBox         m_TextRetentionWindow;
                private TextBox         m_TextPositiveIon;
                private TextBox         m_TextNegativeIon;
                private TextBox         m_TextMassTolerance;
                private Label label1;
                private Label label2;
                /// <summary>
                /// Text boxes below are the persistent background settings, shown in groupBox2; the
                /// ones above form the compound identification group.
                /// </summary>
                private TextBox m_TextBgThreshMult;
                private Label label9;
                private Label label8;
                private TextBox m_TextMaxBgCnt;
                private Label label7;
                private GroupBox groupBox1;
                private GroupBox groupBox2;
                private CheckBox m_ChkBoxLimitCompounds;
                private Label lblMaxCompounds;
                private TextBox m_TextMaxCompounds;
                #endregion
		#endregion


                // Methods

                // Constructor
            #region Constructor
                public AutoMSMSUIControl() : base()
                {
                        // Must run first, since the calls below read the controls it creates and
                        // set their Tag keys.
                        InitializeComponent();

                        // Associate the controls with the parameters
                        AssociateControlsWithParamters();

                    // hook up the event handler for the Timer
                        m_Timer.Tick += new EventHandler(m_Timer_Tick);

                        // The UIControl can handle only one ParamSet
                        m_PSets = new PSetReferences[1];
                }
            #endregion

                #region IParamControl Members

                // Forces validation so that the ErrorProvider icons are shown
                void IParamControl.ForceValidation()
                {
                        // Re-runs validation so error icons appear even on fields the user never
                        // left.
                        DoForcedValidation();
                }

                // Call this method to find out whether the parameter sets are equal
                public bool AreParameterSetsEqual()
                {
                        // Comparison is done by the base class over the references held in
                        // m_PSets.
                        return AreAllParameterSetsEqual();
                }

                // Sets the parameters to their default values and refreshes the display
                public void Default()
                {
                        // Refreshes only when the base reports that defaults were applied;
                        // otherwise boxes and icons are left unchanged.
                        if (SetParameterSetsToDefault())
                        {
                                // Boxes first, then change icons, then error state and validation,
                                // so icons reflect the freshly loaded values.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ResetErrorState(m_ErrorProvider);
                                ValidateCurrentParameterSet();
                                // Lets the next key press raise PartialDataChangeEvent again.
                                m_EventRaised = false;
                        }
                }

                // Sets the error message that can be obtained by the caller to handle application wide fatal
                // error handling. I.e. readin and setting the parameter set, etc
                public string ErrorMessage
                {
                        get
                        {
                                return m_ErrorInfo;
                        }
                }

                // Call this method to find out whether the current sets are valid
                public bool IsCurrentSetValid()
                {
                        // Validity is decided by the base class, not by the icons shown here.
                        return AreCurrentSetsValid();
                }

                // Resets the parameters and refreshes the display
                public void Reset()
                {
                        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                        // Same refresh sequence as Default, but run only when the base reset
                        // succeeds.
                        if (ResetUIControl())
                        {
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ResetErrorState(m_ErrorProvider);
                                ValidateCurrentParameterSet();
                                m_EventRaised = false;
                        }
                }

                // Gets or sets the an array of PSetReferences
                PSetReferences[] IParamControl.ParameterSets
                {
                        get
                        {
                                return m_PSets;
                        }
                        set
                        {
                                // A null array is ignored and the current sets stay in place.
                                if (value != null)
                                {

                                        PSetFindCpdsAutoMsMs originalPSet = null;
                                        PSetFindCpdsAutoMsMs currentPSet = null;
                                        
                                        // Only the first entry whose original and current sets are
                                        // both PSetFindCpdsAutoMsMs is used, and the method
                                        // returns straight after it; if none match, nothing
                                        // changes.
                                        foreach (PSetReferences aParam in value)
                                        {
                                                // Make sure that the param set is the correct type
                                                originalPSet = aParam.OriginalPSet as PSetFindCpdsAutoMsMs;
                                                if (originalPSet != null)
                                                {
                                                        currentPSet = aParam.CurrentPSet as PSetFindCpdsAutoMsMs;
                                                        if (currentPSet != null)
                                                        {
                                                                m_OriginalParamSet = originalPSet;
                                                                m_CurrentParamSet = currentPSet;
                                                                // Slot 0 is the only slot, because the constructor
                                                                // creates an array of length one.
                                                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                                                // Removing before adding keeps each handler attached
                                                                // once even when the setter runs repeatedly;
                                                                // removing a delegate that is not attached does
                                                                // nothing. Edit handlers are attached only here, so
                                                                // edits made before a set is supplied are not
                                                                // validated.
                                                                DisableEventHandlers();

                                                                // Display the values on the screen
                                                                PopulateUIControl(m_CurrentParamSet);

                                                                // Compares against the new original set so fields
                                                                // that already differ are marked right away.
                                                                CheckForChangesAndSetIcon();

                                                                // Validate all of the set every time a parameter is accepted
                                                                ValidateCurrentParameterSet();

                                                                // Reattached only after population and validation
                                                                // have finished.
                                                                EnableEVentHandlers();

                                                                return;
                                                        }
                                                }
                                        }
                                }
                        }
                }

                // Use this method to force a hiding or display of the error providers
                bool IParamControl.ShowErrorProviderIcons
                {
                        get
                        {
                                // Stored here only; no shown code reads the flag when icons are
                                // drawn.
                                return m_ShowErrorProviderIcons;
                        }
                        set
                        {
                                m_ShowErrorProviderIcons = value;
                        }
                }


                // This event is thrown at the first instance of a non validating
                // parameter, prior to the next validation. this way the caller
                // knows that the parameter values are invalid, so the OK can be disabled.
                public event ParamControlPartialDataEventHandler PartialDataChangeEvent
                {
                        add
                        {
                                // Add and remove are serialised on this instance so concurrent
                                // subscriptions do not lose handlers.
                                lock(this)
                                {
                                        m_PartialDataChanged += value;
                                }
                        }
                        remove
                        {
                                lock(this)
                                {
                                        m_PartialDataChanged -= value;
                                }
                        }
                }
                

                #endregion

		#region Events
		// Associates the controls with the parameter keys
		private void AssociateControlsWithParamters()
		{
			// Each Tag holds the parameter key; the validating and click handlers read it to find
			// which parameter a control edits.
			m_TextMassTolerance.Tag = PSetFindCpdsAutoMsMs.KeyMzTolerance;
			m_TextNegativeIon.Tag = PSetFindCpdsAutoMsMs.KeyAbundanceThresholdNegative;
			m_TextPositiveIon.Tag = PSetFindCpdsAutoMsMs.KeyAbundanceThresholdPositive;
			m_TextRetentionWindow.Tag = PSetFindCpdsAutoMsMs.KeyRetentionTimeWindow ;
			m_TextBgThreshMult.Tag = PSetFindCpdsAutoMsMs.KeyBackgroundThresholdMult;
			m_TextMaxBgCnt.Tag = PSetFindCpdsAutoMsMs.KeyMaxBackgroundCnt;
			m_ChkBoxLimitCompounds.Tag = PSetFindCpdsAutoMsMs.KeyLimitCompounds;
			m_TextMaxCompounds.Tag = PSetFindCpdsAutoMsMs.KeyMaxCompounds;

			// hook up the event handler for the Timer
			m_Timer.Tick += new EventHandler(m_Timer_Tick);
		}

		// Enables the event handlers
		private void EnableEVentHandlers()
		{
			// Attach event handlers for validation.
			m_TextMassTolerance.Validating += new CancelEventHandler(OnDoubleValueValidating);
			// Every numeric box shares one validating handler, which finds its parameter through
			// the control's Tag.
			m_TextNegativeIon.Validating += new CancelEventHandler(OnDoubleValueValidating);
			m_TextPositiveIon.Validating += new CancelEventHandler(OnDoubleValueValidating);
			m_TextRetentionWindow.Validating += new CancelEventHandler(OnDoubleValueValidating) ;
			m_TextMaxCompounds.Validating += new CancelEventHandler(OnDoubleValueValidating);

			// handle UI updates (invalid text)
			m_TextRetentionWindow.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			// Key presses only raise the partial-data event; the parameter is updated later, when
			// the box validates.
			m_TextPositiveIon.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextNegativeIon.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextMassTolerance.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextMaxCompounds.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			// The check box uses Click rather than Validating so the change applies at once.
			m_ChkBoxLimitCompounds.Click += new EventHandler(OnCheckBoxClick);

			// handle background compound calculations
			m_TextMaxBgCnt.Validating += new CancelEventHandler(OnDoubleValueValidating);
			m_TextBgThreshMult.Validating += new CancelEventHandler(OnDoubleValueValidating);
			m_TextMaxBgCnt.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextBgThreshMult.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

			// Mouse presses on a group box are passed on as this control's own.
			groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
			groupBox2.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
		}
		
		// Disables the event handlers
		private void DisableEventHandlers()
		{
			// Mirrors EnableEVentHandlers one for one, so a changed subscription must be changed
			// in both.
			m_TextMassTolerance.Validating -= new CancelEventHandler(OnDoubleValueValidating);
			m_TextNegativeIon.Validating -= new CancelEventHandler(OnDoubleValueValidating);
			m_TextPositiveIon.Validating -= new CancelEventHandler(OnDoubleValueValidating);
			m_TextRetentionWindow.Validating -= new CancelEventHandler(OnDoubleValueValidating) ;
			m_TextMaxCompounds.Validating -= new CancelEventHandler(OnDoubleValueValidating);

			// handle UI updates (invalid text)
			m_TextRetentionWindow.KeyPress -=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextPositiveIon.KeyPress -=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextNegativeIon.KeyPress -=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextMassTolerance.KeyPress -=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextMaxCompounds.KeyPress -=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_ChkBoxLimitCompounds.Click -= new EventHandler(OnCheckBoxClick);
  
			// handle background compound calculations
			m_TextMaxBgCnt.Validating -= new CancelEventHandler(OnDoubleValueValidating);
			m_TextBgThreshMult.Validating -= new CancelEventHandler(OnDoubleValueValidating);
			m_TextMaxBgCnt.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_TextBgThreshMult.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

			groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
			groupBox2.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);

		}


		// Called when a numeric value is being validated
		private void OnDoubleValueValidating(object sender, CancelEventArgs e)
		{
			// Icons and validation are refreshed only when the utility reports that the typed
			// value was stored; otherwise the current set is unchanged.
			if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
			{
				// Check the ParamSets for changes so that we can show change icon
				CheckForChangesAndSetIcon();

				// Validate all of the set every time a parameter is accepted
				ValidateCurrentParameterSet();
			}
		}

		// Called when the limit compounds check box is clicked
		private void OnCheckBoxClick(object sender, System.EventArgs e)
		{
			// Only attached to m_ChkBoxLimitCompounds, so the cast and its Tag are expected to be
			// present.
			CheckBox chkBox = sender as CheckBox;

			// Get the key for the paramter
			string key = chkBox.Tag.ToString();

			//Convert the param to a BoolParameter
			BoolParameter checkParam = m_CurrentParamSet[key] as BoolParameter;
			// The parameter is updated before LimitCompounds is read below, so that property
			// already reflects the click.
			checkParam.Value = chkBox.Checked;

			if (key.Equals(PSetFindCpdsAutoMsMs.KeyLimitCompounds))
			{
				// The max compounds box is usable only while limiting is on; turning it off also
				// drops any icons on that box.
				m_TextMaxCompounds.Enabled = m_CurrentParamSet.LimitCompounds;
				if (!m_CurrentParamSet.LimitCompounds) ClearIcons(m_TextMaxCompounds);
			}

			// Check the ParamSets for changes so that we can show change icon
			CheckForChangesAndSetIcon();

			// Validate all of the set every time a parameter is accepted
			ValidateCurrentParameterSet();
		}


		// Finds the control that the partial event occurs on and
		// fires the partial data change event handler.
		private void ThrowPartialDataChangeEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// clear the icons of a control that is flagged
			Control control = sender as Control;
			// A control that carries an error or warning has it cleared and raises the event on
			// every key press, so the host hears that the flagged value is being edited.
			if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
			{
				UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
				EventHelper.FireEventAsynchronously(m_PartialDataChanged, new object[] {this, EventArgs.Empty});
			}
			else
			{
				// Clean fields raise the event only once until Default or Reset clears
				// m_EventRaised; typing "12.5" into a clean box raises it on the first key only,
				// not on the next three.
				if (!m_EventRaised) 
				{
					// Stops this event from being fired because this can slow down the entry of data.
					EventHelper.FireEventAsynchronously(m_PartialDataChanged, new object[] {this, EventArgs.Empty});
					m_EventRaised = true;
				}
			}
		}

		// When a control is clicked on a groupbox
		private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
		{
			// The coordinates in e stay relative to the group box, not to this control.
			base.OnMouseDown(e);
		}
		#endregion

		#region Local functions
		// Populates the UI control with the param set values
		private void PopulateUIControl(PSetFindCpdsAutoMsMs paramSet)
		{
			// A null set leaves the boxes showing their previous text.
			if (paramSet != null)
			{
				// Text comes from each parameter's ValueString, so the displayed format is decided
				// by the parameter classes.
				m_TextRetentionWindow.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyRetentionTimeWindow] as IDoubleParameter).ValueString;
				m_TextPositiveIon.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdPositive] as IDoubleParameter).ValueString;
				m_TextNegativeIon.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdNegative] as IDoubleParameter).ValueString;
				m_TextMassTolerance.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyMzTolerance] as IDoubleParameter).ValueString;

				// The remove Max BG Count and low level settings
				m_TextMaxBgCnt.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyMaxBackgroundCnt] as ILongParameter).ValueString;
				m_TextBgThreshMult.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyBackgroundThresholdMult] as IDoubleParameter).ValueString;

				// The largest compunds limits
				m_TextMaxCompounds.Text = (paramSet[PSetFindCpdsAutoMsMs.KeyMaxCompounds] as LongParameter).ValueString;
				// Sets both the check box and whether the max compounds box is enabled, matching
				// what OnCheckBoxClick does on a click.
				m_ChkBoxLimitCompounds.Checked = paramSet.LimitCompounds;
				m_TextMaxCompounds.Enabled = paramSet.LimitCompounds;
				if (!paramSet.LimitCompounds) ClearIcons(m_TextMaxCompounds);
			}
		}

		// Validates all of the parameters
		private void ValidateCurrentParameterSet()
		{
			// Make sure that this paramSet is valid.
			if (m_CurrentParamSet.Validate())
			{
				// Fully valid: all error icons are cleared and no per-field check runs.
				ResetErrorState(m_ErrorProvider);
				return;
			}

			// The first four fields are flagged only when their own parameter reports IsValid
			// false.
			if (!m_CurrentParamSet[PSetFindCpdsAutoMsMs.KeyRetentionTimeWindow].IsValid)
			{
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextRetentionWindow, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
			if (!m_CurrentParamSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdPositive].IsValid)
			{
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextPositiveIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
			if (!m_CurrentParamSet[PSetFindCpdsAutoMsMs.KeyMzTolerance].IsValid)
			{
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMassTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}
			if (!m_CurrentParamSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdNegative].IsValid)
			{
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextNegativeIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
			}

			// Remove max compound count and low level setting
			UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxBgCnt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

			// Largest compounds setting
			UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxCompounds, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

			// These three boxes are passed without an IsValid check, so UIControlUtilities decides
			// for each whether anything is shown.
			UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextBgThreshMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
		}

		// Resets the error indicators
		private void ResetErrorState(CoreUIErrorProvider eProvider)
		{
			// Create the controls array
			Control[] controls = new Control[8];

			// Populate the controls array
			controls[0] = m_TextMassTolerance;
			// The order here does not matter to callers; all eight edit controls are reset
			// together, the check box included.
			controls[1] = m_TextNegativeIon;
			controls[2] = m_TextPositiveIon;
			controls[3] = m_TextRetentionWindow;
			controls[4] = m_TextMaxBgCnt;
			controls[5] = m_TextBgThreshMult;
			controls[6] = this.m_ChkBoxLimitCompounds;
			controls[7] = this.m_TextMaxCompounds;

			// and the reset function
			UIControlUtilities.ResetErrorState(controls, eProvider);
		}

		// Displays the change and or warning icon depending on whether the parameter sets are changed.
		private void CheckForChangesAndSetIcon()
		{
			// When the whole set matches the original, icons from all three providers are cleared
			// in one step instead of field by field.
			if (!m_CurrentParamSet.Equals((IPSetFindCpdsAutoMsMs)m_OriginalParamSet))
			{
				// Each call receives the original value's ExtendedValueString, which the utility
				// can show next to the change icon.
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextRetentionWindow, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyRetentionTimeWindow].ExtendedValueString, m_ToolTip);
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextNegativeIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdNegative].ExtendedValueString, m_ToolTip);
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextPositiveIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyAbundanceThresholdPositive].ExtendedValueString, m_ToolTip);
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextMassTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyMzTolerance].ExtendedValueString, m_ToolTip);

				// A disabled max compounds box gets no change icon, even if its value differs.
				if (m_TextMaxCompounds.Enabled)
					UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextMaxCompounds, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
								m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyMaxCompounds].ExtendedValueString, m_ToolTip);

				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextMaxBgCnt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyMaxBackgroundCnt].ExtendedValueString, m_ToolTip);
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextBgThreshMult, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
					m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyBackgroundThresholdMult].ExtendedValueString, m_ToolTip);


				// The check box has no parameter string of its own, so "Checked" or "Unchecked"
				// stands for its original state.
				if (m_ChkBoxLimitCompounds.Enabled)
				{
					string extendedValString = m_OriginalParamSet.LimitCompounds ? "Checked" : "Unchecked";
					UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxLimitCompounds, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
						extendedValString, m_ToolTip);
				}

			}
			else
			{
				// Error, warning and change providers each get the same eight controls reset.
				ResetErrorState(m_ErrorProvider);
				ResetErrorState(m_WarningProvider);
				ResetErrorState(m_ChangeProvider);
			}
		}  

		// called when the timer controlling the flashing icons has a time event
		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			// The timer and its flashing behaviour are handled entirely by UIControlUtilities.
			UIControlUtilities.HandleTimerEvent(m_Timer);
		}


		// Clears icons from a specified control.
		private void ClearIcons(System.Windows.Forms.Control control)
		{
			// Clears the error, change and warning icons and the tooltip together for one control.
			UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
		}

		#endregion

		#region Designer code
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then always lets the base
		/// class release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRetentionTime = new System.Windows.Forms.Label();
			this.lblPositiveIonThreshold = new System.Windows.Forms.Label();
			this.lblNegativeIonThreshold = new System.Windows.Forms.Label();
			this.lblMassTolerance = new System.Windows.Forms.Label();
			this.m_TextRetentionWindow = new System.Windows.Forms.TextBox();
			this.m_TextPositiveIon = new System.Windows.Forms.TextBox();
			this.m_TextNegativeIon = new System.Windows.Forms.TextBox();
			this.m_TextMassTolerance = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_TextBgThreshMult = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.m_TextMaxBgCnt = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_TextMaxCompounds = new System.Windows.Forms.TextBox();
			this.lblMaxCompounds = new System.Windows.Forms.Label();
			this.m_ChkBoxLimitCompounds = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRetentionTime
			// 
			this.lblRetentionTime.AutoSize = true;
			this.lblRetentionTime.Location = new System.Drawing.Point(6, 23);
			this.lblRetentionTime.Name = "lblRetentionTime";
			this.lblRetentionTime.Size = new System.Drawing.Size(117, 13);
			this.lblRetentionTime.TabIndex = 0;
			this.lblRetentionTime.Text = "Retention time window:";
			// 
			// lblPositiveIonThreshold
			// 
			this.lblPositiveIonThreshold.AutoSize = true;
			this.lblPositiveIonThreshold.Location = new System.Drawing.Point(6, 51);
			this.lblPositiveIonThreshold.Name = "lblPositiveIonThreshold";
			this.lblPositiveIonThreshold.Size = new System.Drawing.Size(153, 13);
			this.lblPositiveIonThreshold.TabIndex = 1;
			this.lblPositiveIonThreshold.Text = "Positive MS/MS TIC threshold:";
			// 
			// lblNegativeIonThreshold
			// 
			this.lblNegativeIonThreshold.AutoSize = true;
			this.lblNegativeIonThreshold.Location = new System.Drawing.Point(6, 80);
			this.lblNegativeIonThreshold.Name = "lblNegativeIonThreshold";
			this.lblNegativeIonThreshold.Size = new System.Drawing.Size(159, 13);
			this.lblNegativeIonThreshold.TabIndex = 2;
			this.lblNegativeIonThreshold.Text = "Negative MS/MS TIC threshold:";
			// 
			// lblMassTolerance
			// 
			this.lblMassTolerance.AutoSize = true;
			this.lblMassTolerance.Location = new System.Drawing.Point(6, 109);
			this.lblMassTolerance.Name = "lblMassTolerance";
			this.lblMassTolerance.Size = new System.Drawing.Size(114, 13);
			this.lblMassTolerance.TabIndex = 3;
			this.lblMassTolerance.Text = "Mass match tolerance:";
			// 
			// m_TextRetentionWindow
			// 
			this.m_TextRetentionWindow.Location = new System.Drawing.Point(202, 20);
			this.m_TextRetentionWindow.Name = "m_TextRetentionWindow";
			this.m_TextRetentionWindow.Size = new System.Drawing.Size(100, 20);
			this.m_TextRetentionWindow.TabIndex = 5;
			this.m_TextRetentionWindow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_TextPositiveIon
			// 
			this.m_TextPositiveIon.Location = new System.Drawing.Point(202, 48);
			this.m_TextPositiveIon.Name = "m_TextPositiveIon";
			this.m_TextPositiveIon.Size = new System.Drawing.Size(100, 20);
			this.m_TextPositiveIon.TabIndex = 6;
			this.m_TextPositiveIon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_TextNegativeIon
			// 
			this.m_TextNegativeIon.Location = new System.Drawing.Point(202, 77);
			this.m_TextNegativeIon.Name = "m_TextNegativeIon";
			this.m_TextNegativeIon.Size = new System.Drawing.Size(100, 20);
			this.m_TextNegativeIon.TabIndex = 7;
			this.m_TextNegativeIon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_TextMassTolerance
			// 
			this.m_TextMassTolerance.Location = new System.Drawing.Point(202, 106);
			this.m_TextMassTolerance.Name = "m_TextMassTolerance";
			this.m_TextMassTolerance.Size = new System.Drawing.Size(100, 20);
			this.m_TextMassTolerance.TabIndex = 8;
			this.m_TextMassTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(321, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "min";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(321, 109);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "m/z";
			// 
			// m_TextBgThreshMult
			// 
			this.m_TextBgThreshMult.Location = new System.Drawing.Point(202, 70);
			this.m_TextBgThreshMult.Name = "m_TextBgThreshMult";
			this.m_TextBgThreshMult.Size = new System.Drawing.Size(100, 20);
			this.m_TextBgThreshMult.TabIndex = 25;
			this.m_TextBgThreshMult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 73);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(150, 13);
			this.label9.TabIndex = 24;
			this.label9.Text = "Except when the TIC exceeds";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(311, 13);
			this.label8.TabIndex = 23;
			this.label8.Text = "Compounds with same precursor m/z occurring at different times:";
			// 
			// m_TextMaxBgCnt
			// 
			this.m_TextMaxBgCnt.Location = new System.Drawing.Point(202, 42);
			this.m_TextMaxBgCnt.Name = "m_TextMaxBgCnt";
			this.m_TextMaxBgCnt.Size = new System.Drawing.Size(100, 20);
			this.m_TextMaxBgCnt.TabIndex = 22;
			this.m_TextMaxBgCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 45);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(150, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Remove if there are more than";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_TextMaxCompounds);
			this.groupBox1.Controls.Add(this.lblMaxCompounds);
			this.groupBox1.Controls.Add(this.m_ChkBoxLimitCompounds);
			this.groupBox1.Controls.Add(this.lblPositiveIonThreshold);
			this.groupBox1.Controls.Add(this.m_TextNegativeIon);
			this.groupBox1.Controls.Add(this.m_TextPositiveIon);
			this.groupBox1.Controls.Add(this.m_TextMassTolerance);
			this.groupBox1.Controls.Add(this.m_TextRetentionWindow);
			this.groupBox1.Controls.Add(this.lblMassTolerance);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.lblNegativeIonThreshold);
			this.groupBox1.Controls.Add(this.lblRetentionTime);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(390, 165);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Compound identification";
			// 
			// m_TextMaxCompounds
			// 
			this.m_TextMaxCompounds.Location = new System.Drawing.Point(202, 134);
			this.m_TextMaxCompounds.Name = "m_TextMaxCompounds";
			this.m_TextMaxCompounds.Size = new System.Drawing.Size(100, 20);
			this.m_TextMaxCompounds.TabIndex = 14;
			this.m_TextMaxCompounds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblMaxCompounds
			// 
			this.lblMaxCompounds.AutoSize = true;
			this.lblMaxCompounds.Location = new System.Drawing.Point(321, 137);
			this.lblMaxCompounds.Name = "lblMaxCompounds";
			this.lblMaxCompounds.Size = new System.Drawing.Size(62, 13);
			this.lblMaxCompounds.TabIndex = 13;
			this.lblMaxCompounds.Text = "compounds";
			// 
			// m_ChkBoxLimitCompounds
			// 
			this.m_ChkBoxLimitCompounds.AutoSize = true;
			this.m_ChkBoxLimitCompounds.Location = new System.Drawing.Point(9, 136);
			this.m_ChkBoxLimitCompounds.Name = "m_ChkBoxLimitCompounds";
			this.m_ChkBoxLimitCompounds.Size = new System.Drawing.Size(111, 17);
			this.m_ChkBoxLimitCompounds.TabIndex = 12;
			this.m_ChkBoxLimitCompounds.Text = "Limit to the largest";
			this.m_ChkBoxLimitCompounds.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.m_TextBgThreshMult);
			this.groupBox2.Controls.Add(this.m_TextMaxBgCnt);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Location = new System.Drawing.Point(3, 174);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(390, 100);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Persistent background compounds";
			// 
			// AutoMSMSUIControl
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Location = new System.Drawing.Point(4, 4);
			this.Name = "AutoMSMSUIControl";
			this.Size = new System.Drawing.Size(400, 281);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
