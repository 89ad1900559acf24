namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    #endregion Using Directives

	/// <summary>
	/// This class defines a user interface control class
	/// to allow the user to set message preferences.
	/// </summary>
    public partial class MessagePreferencesControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Local trace switch variable
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("MessagePreferencesControl", "MessagePreferencesControl debugging");

        #region Member Variables

        /// <summary>MessagePreferences parameter set associated with this user interface control</summary>
        PSetMessagePreferences m_OriginalParamSet;

        /// <summary>MessagePreferences parameter set associated with this user interface control</summary>
        PSetMessagePreferences m_CurrentParamSet;

        /// <summary>If true, UI control error provider icons are shown.</summary>
        bool m_ShowErrorProviderIcons = true;

        /// <summary>Base delegate for passing the data to the listener</summary>
        private ParamControlPartialDataEventHandler m_PartialDataChangeEvent;

        #endregion Member Variables

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public MessagePreferencesControl()
        {
            // InitializeComponent must run first. It creates the checkboxes that
            // AssociateControlsWithParameters tags and that the handlers below attach to.
            InitializeComponent();
            AssociateControlsWithParameters();

            // Set event handlers.
            this.m_CheckBoxDeleteSuppress.Click += new EventHandler( this.m_CheckBoxDeleteSuppress_Click );
            // Click is used rather than CheckedChanged. A checkbox raises Click only for user
            // input, after Checked has already toggled, so the handlers read the new state.
            // Setting Checked from PopulateUIControl therefore does not write back into the
            // parameter set.
            this.m_CheckBoxResultsSuppress.Click += new EventHandler( this.m_CheckBoxResultsSuppress_Click );
            this.m_CheckBoxResultSaveAsNeeded.Click += new EventHandler( this.m_CheckBoxResultSaveAsNeeded_Click );
            this.m_CheckBoxMethodSuppress.Click += new EventHandler( this.m_CheckBoxMethodSuppress_Click );
            this.m_CheckBoxMethodSaveAsNeeded.Click += new EventHandler( this.m_CheckBoxMethodSaveAsNeeded_Click );
            this.m_Timer.Tick += new EventHandler( this.m_Timer_Tick );

            // Mouse presses on the group boxes are forwarded so listeners of this control's
            // MouseDown see them too. The event coordinates stay relative to the group box, not to
            // this control.
            this.m_GroupBoxDelete.MouseDown += new MouseEventHandler( OnMouseDownOnGroupBox );
            this.m_GroupBoxMethods.MouseDown += new MouseEventHandler( OnMouseDownOnGroupBox );
            this.m_GroupBoxResults.MouseDown += new MouseEventHandler( OnMouseDownOnGroupBox );

            // There is one slot because the control edits a single original/current pair. The
            // ParameterSets setter fills slot 0.
            m_PSets = new PSetReferences[1];
        }

        #endregion Construction

        #region Functions

        #region IParamControl [Interface functions and properties]

        void IParamControl.ForceValidation()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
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
            // The UI is refreshed only when the sets were actually changed to defaults. On false
            // the display is left as it was.
            if (SetParameterSetsToDefault())
            {
                this.PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                // Error icons from the previous values are cleared before validation marks the
                // invalid checkboxes again.
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid() 
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // This follows the same sequence as Default, refreshing only when ResetUIControl
            // reports success.
            if (this.ResetUIControl())
            {
                this.PopulateUIControl(m_CurrentParamSet);
                this.CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // Casting to object compares references and bypasses any overloaded equality
                // operator. The same holds for the checks below.
                if ((object)value != null)
                {
                    PSetMessagePreferences originalPSet = null;
                    PSetMessagePreferences currentPSet = null;
                    // Only the first entry whose original and current sets are both
                    // PSetMessagePreferences is taken, and later entries are ignored. A null array
                    // or no matching entry leaves the previous sets and display unchanged.
                    foreach (PSetReferences pset in value)
                    {
                        originalPSet = pset.OriginalPSet as PSetMessagePreferences;
                        if ((object)originalPSet != null)
                        {
                            currentPSet = pset.CurrentPSet as PSetMessagePreferences;
                            if ((object)currentPSet != null)
                            {
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = currentPSet;

                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Both sets must be stored before the labels and checkboxes are
                                // read from them and compared.
                                this.DisplayLabels();
                                this.PopulateUIControl(m_CurrentParamSet);
                                this.CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>If true, UI control error provider icons are shown.</summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            set { m_ShowErrorProviderIcons = value; }
            get { return m_ShowErrorProviderIcons; }
        }


        /// <summary>
        /// This event registers method calls with the user interface control, so that the
        /// interface control can communicate with the forms that host it.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            add { this.m_PartialDataChangeEvent += value; }
            remove { this.m_PartialDataChangeEvent -= value; }
        }

        #endregion IParamControl [Interface functions and properties]

        #region General control functions

        /// <summary>
        /// This function associates the control variables with the Tag of the control.
        /// </summary>
        void AssociateControlsWithParameters()
        {
            // Delete messages
            m_CheckBoxDeleteSuppress.Tag = PSetMessagePreferences.KeyDeleteSuppress;

            // Capture Results
            m_CheckBoxResultsSuppress.Tag = PSetMessagePreferences.KeyResultsSuppress;
            // Each Tag carries the key of the parameter its checkbox edits.
            m_CheckBoxResultSaveAsNeeded.Tag = PSetMessagePreferences.KeyResultsSaveAsNeeded;

            // Capture Methods
            m_CheckBoxMethodSuppress.Tag = PSetMessagePreferences.KeyMethodSuppress;
            m_CheckBoxMethodSaveAsNeeded.Tag = PSetMessagePreferences.KeyMethodSaveAsNeeded;
        }

        /// <summary>
        /// This function populates user interface control with the contents of the parameter set.
        /// </summary>
        /// <param name="paramSet">parameter set to use to populate control</param>
        void PopulateUIControl(PSetMessagePreferences paramSet)
        {
            // Set the labels for the group boxes.
            this.m_GroupBoxDelete.Text = "Delete";
            // These overwrite the designer texts every time the control is populated.
            this.m_GroupBoxResults.Text = "Results";
            this.m_GroupBoxMethods.Text = "Methods";

            // Set the checkboxes.
            this.m_CheckBoxDeleteSuppress.Text = m_CurrentParamSet[PSetMessagePreferences.KeyDeleteSuppress].DisplayName;
            // Labels come from m_CurrentParamSet rather than paramSet, so they match the argument
            // only when the current set is passed, as all shown callers do.
            this.m_CheckBoxDeleteSuppress.Checked = paramSet.DeleteSuppressMessage;

            this.m_CheckBoxResultsSuppress.Text = m_CurrentParamSet[PSetMessagePreferences.KeyResultsSuppress].DisplayName;
            this.m_CheckBoxResultsSuppress.Checked = paramSet.ResultsSuppressMessage;

            this.m_CheckBoxResultSaveAsNeeded.Text = m_CurrentParamSet[PSetMessagePreferences.KeyResultsSaveAsNeeded].DisplayName;
            this.m_CheckBoxResultSaveAsNeeded.Checked = paramSet.ResultsSaveAsNeeded;
            
            this.m_CheckBoxMethodSuppress.Text = m_CurrentParamSet[PSetMessagePreferences.KeyMethodSuppress].DisplayName;
            this.m_CheckBoxMethodSuppress.Checked = paramSet.MethodSuppressMessage;

            this.m_CheckBoxMethodSaveAsNeeded.Text = m_CurrentParamSet[PSetMessagePreferences.KeyMethodSaveAsNeeded].DisplayName;
            this.m_CheckBoxMethodSaveAsNeeded.Checked = paramSet.MethodSaveAsNeeded;

            // Disable child controls if necessary.
            this.m_CheckBoxResultSaveAsNeeded.Enabled = m_CheckBoxResultsSuppress.Checked;
            // Each save-as-needed box is enabled only while its suppress box is checked. Checked
            // is read after it was assigned above, so the new value decides.
            this.m_CheckBoxMethodSaveAsNeeded.Enabled = m_CheckBoxMethodSuppress.Checked;
        }

        void DisplayLabels()
        {
            this.m_CheckBoxResultSaveAsNeeded.Text = m_CurrentParamSet[PSetMessagePreferences.KeyResultsSaveAsNeeded].DisplayName;
            this.m_CheckBoxMethodSaveAsNeeded.Text = m_CurrentParamSet[PSetMessagePreferences.KeyMethodSaveAsNeeded].DisplayName;
        }

        /// <summary>
        /// This function validates the current parameter set to ensure
        /// that the parameter set is valid.
        /// </summary>
        void ValidateCurrentParameterSet()
        {
            // If all is well, reset the error state and exit.
            if (this.m_CurrentParamSet.Validate())
            {
                // A valid set clears every error icon. An invalid set has each checkbox processed
                // in turn, with m_ErrorInfo passed by reference and returned through ErrorMessage.
                ResetErrorState();
                return;
            }

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxDeleteSuppress,          m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxResultsSuppress,         m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxResultSaveAsNeeded,      m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxMethodSuppress,          m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxMethodSaveAsNeeded,      m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
        }

        /// <summary>
        /// This function resets the error provider.
        /// </summary>
        void ResetErrorState()
        {
            Control[] controlList = new Control[] { this.m_CheckBoxDeleteSuppress, 
                                                    this.m_CheckBoxResultsSuppress,
                                                    this.m_CheckBoxResultSaveAsNeeded,
                                                    this.m_CheckBoxMethodSuppress,
                                                    this.m_CheckBoxMethodSaveAsNeeded };
            UIControlUtilities.ResetErrorState(controlList, this.m_ErrorProvider);
        }

        /// <summary>
        /// Compares the two control values to see if a user has changed the UI and then sets the
        /// change icon. Also verifies that the UI icons are setup correctly.
        /// </summary>
        void CheckForChangesAndSetIcon()
        {
            // For each checkbox the original state is turned into "Checked" or "Unchecked" and
            // passed as the value before the change. For example, with an original value of true
            // and the box now unchecked, the call receives "Checked".
            string valueBeforeChangeIfChanged = "";

            // Check to see if checkbox has changed.
            if (this.m_OriginalParamSet.DeleteSuppressMessage)
            {
                valueBeforeChangeIfChanged = "Checked";
            }
            else
            {
                valueBeforeChangeIfChanged = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_CheckBoxDeleteSuppress, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, valueBeforeChangeIfChanged, m_ToolTip);

            // Check to see if checkbox has changed.
            if (this.m_OriginalParamSet.ResultsSuppressMessage)
            {
                valueBeforeChangeIfChanged = "Checked";
            }
            else
            {
                valueBeforeChangeIfChanged = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_CheckBoxResultsSuppress, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, valueBeforeChangeIfChanged, m_ToolTip);

            // Check to see if checkbox has changed.
            if (this.m_OriginalParamSet.ResultsSaveAsNeeded)
            {
                valueBeforeChangeIfChanged = "Checked";
            }
            else
            {
                valueBeforeChangeIfChanged = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_CheckBoxResultSaveAsNeeded, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, valueBeforeChangeIfChanged, m_ToolTip);

            // Check to see if checkbox has changed.
            if (this.m_OriginalParamSet.MethodSuppressMessage)
            {
                valueBeforeChangeIfChanged = "Checked";
            }
            else
            {
                valueBeforeChangeIfChanged = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_CheckBoxMethodSuppress, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, valueBeforeChangeIfChanged, m_ToolTip);

            // Check to see if checkbox has changed.
            if (this.m_OriginalParamSet.MethodSaveAsNeeded)
            {
                valueBeforeChangeIfChanged = "Checked";
            }
            else
            {
                valueBeforeChangeIfChanged = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_CheckBoxMethodSaveAsNeeded, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, valueBeforeChangeIfChanged, m_ToolTip);
        }

        #endregion General control functions

        #region Event Handlers

        /// <summary>
        /// This function handles the Tick events generated by the timer.
        /// </summary>
        /// <param name="sender">reference to the object that generated the event</param>
        /// <param name="e">reference to the event arguments</param>
        void m_Timer_Tick( object sender, EventArgs e )
        {
            UIControlUtilities.HandleTimerEvent( m_Timer );
        }

        private void m_CheckBoxDeleteSuppress_Click( object sender, EventArgs e )
        {
            // The set is updated first so the change check and validation see the new value. Icons
            // for disabled boxes are cleared after the change check, otherwise that check could
            // leave a change icon on them.
            this.m_CurrentParamSet.DeleteSuppressMessage = this.m_CheckBoxDeleteSuppress.Checked;
            this.CheckForChangesAndSetIcon();
            ClearChangeIconForDisabledControls();
            ValidateCurrentParameterSet();
        }

        private void m_CheckBoxResultsSuppress_Click( object sender, EventArgs e )
        {
            this.m_CurrentParamSet.ResultsSuppressMessage = this.m_CheckBoxResultsSuppress.Checked;
            // Unchecking suppress only disables the save-as-needed box. Its stored value in the
            // parameter set stays as it was.
            this.m_CheckBoxResultSaveAsNeeded.Enabled = this.m_CheckBoxResultsSuppress.Checked;
            this.CheckForChangesAndSetIcon();
            ClearChangeIconForDisabledControls();
            ValidateCurrentParameterSet();
        }

        private void m_CheckBoxResultSaveAsNeeded_Click( object sender, EventArgs e )
        {
            this.m_CurrentParamSet.ResultsSaveAsNeeded = this.m_CheckBoxResultSaveAsNeeded.Checked;
            CheckForChangesAndSetIcon();
            ClearChangeIconForDisabledControls();
            ValidateCurrentParameterSet();
        }

        private void m_CheckBoxMethodSuppress_Click( object sender, EventArgs e )
        {
            this.m_CurrentParamSet.MethodSuppressMessage = this.m_CheckBoxMethodSuppress.Checked;
            this.m_CheckBoxMethodSaveAsNeeded.Enabled = this.m_CheckBoxMethodSuppress.Checked;
            this.CheckForChangesAndSetIcon();
            ClearChangeIconForDisabledControls();
            ValidateCurrentParameterSet();
        }

        private void m_CheckBoxMethodSaveAsNeeded_Click( object sender, EventArgs e )
        {
            this.m_CurrentParamSet.MethodSaveAsNeeded = this.m_CheckBoxMethodSaveAsNeeded.Checked;
            CheckForChangesAndSetIcon();
            ClearChangeIconForDisabledControls();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// This function handles the MouseDown events for the GroupBoxes.
        /// </summary>
        /// <param name="sender">reference to the object that generated the event</param>
        /// <param name="e">reference to the event arguments</param>
        private void OnMouseDownOnGroupBox( object sender, MouseEventArgs e )
        {
            // Pass the event along to the base class.
            base.OnMouseDown( e );
        }

        /// <summary>
        /// Clears the change icon for controls that are not visible because
        /// their Enabled properties have been set to false.
        /// </summary>
        void ClearChangeIconForDisabledControls()
        {
            // This runs after CheckForChangesAndSetIcon so that icons set on disabled boxes are
            // removed, while enabled boxes keep theirs.
            if( false == m_CheckBoxResultSaveAsNeeded.Enabled )
            {
                UIControlUtilities.ClearIcons( m_CheckBoxResultSaveAsNeeded, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip );
            }

            if( false == m_CheckBoxMethodSaveAsNeeded.Enabled )
            {
                UIControlUtilities.ClearIcons( m_CheckBoxMethodSaveAsNeeded, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip );
            }
        }

        #endregion Event Handlers

#endregion Functions
    }
}
