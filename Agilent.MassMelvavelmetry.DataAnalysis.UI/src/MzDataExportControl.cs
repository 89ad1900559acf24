/*
 * Lets the user edit mzData export options (MS level, centroid or profile storage, and
 * deisotoping) as a WinForms panel behind the IParamControl interface. The ParameterSets setter
 * takes an original and a current PSetMzDataExportOptions and fills the widgets from the current
 * one. Each edit then writes straight into the current set, re-marks controls that differ from the
 * original, and revalidates. Default and Reset reload the widgets through the same steps. Widget
 * handlers are attached only by PopulateUIControl, so clicks change nothing until a parameter set
 * has been loaded.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class MzDataExportControl : BaseUIParamControl, IParamControl
    {
        public MzDataExportControl()
        {
            InitializeComponent();
            AssociateControlsWithParameters();
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            // A single slot that the ParameterSets setter fills with the chosen original and
            // current sets.
            m_PSets = new PSetReferences[1];

        }

        #region Events

        #region Interface_Events

        /// <summary>
        /// Method to force the control to validate data in the control.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            // DoForcedValidation is inherited; this only forwards the interface call to it.
            DoForcedValidation();
        }

        /// <summary>
        /// Method to determine if the original parameter set and the current 
        /// parameter set are identical.
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Method to Default the parameter values in the control.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The widgets are refreshed only when the inherited default step reports success;
            // otherwise the displayed values are left untouched.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                // Old error marks are cleared before revalidation, so a control that is now valid
                // does not keep a stale icon.
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }


        /// <summary>
        /// Property to return the error message from the control.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Method to determine if the current set is valid based on everything
        /// being currently valid in the control.
        /// </summary>
        /// <returns>true if the current set is valid</returns>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// Method to reset the current parameter set values in the control
        /// to the original parameter set values.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same refresh sequence as Default, run only when the inherited reset succeeds.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Property to get and set the parameter sets.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            set
            {
                // A null array is ignored and leaves the loaded sets unchanged.
                if (value != null)
                {
                    PSetMzDataExportOptions tempOriginalpset = null;
                    PSetMzDataExportOptions tempCurrentpset = null;
                    // Uses the first entry whose original and current sets are both
                    // PSetMzDataExportOptions and ignores the rest; if no entry qualifies, nothing
                    // is loaded or redrawn.
                    foreach (PSetReferences pSet in value)
                    {
                        tempOriginalpset = pSet.OriginalPSet as PSetMzDataExportOptions;
                        if (tempOriginalpset != null)
                        {
                            tempCurrentpset = pSet.CurrentPSet as PSetMzDataExportOptions;
                            if (tempCurrentpset != null)
                            {
                                m_OriginalParamSet = tempOriginalpset;
                                m_CurrentParamSet = tempCurrentpset;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // Clears this flag on every successful load.
                                m_EventRaised = false;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property to determine if we should show the small error provider icons
        /// for invalid parameters.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Defaults to true until a caller sets it.
        /// </summary>
        bool m_ShowErrorProviderIcons = true;

        #endregion

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Private_Methods
        /// <summary>
        /// Method to associate the controls on the form with parameters
        /// in the parameter set.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Each widget carries the key of the parameter it edits; both radio buttons carry the
            // storage mode key because they edit one value.
            m_ComboMSLevel.Tag = PSetMzDataExportOptions.KeyMSLevelType;
            m_ChkBoxDeisotope.Tag = PSetMzDataExportOptions.KeyComputeDeisotope;
            m_RadioBtnCentroid.Tag = PSetMzDataExportOptions.KeyMSStorageModeToUse;
            m_RadioBtnProfile.Tag = PSetMzDataExportOptions.KeyMSStorageModeToUse;
        }

        private void PopulateCombo()
        {
            // Clearing first keeps repeated populates from duplicating entries. The add order MS,
            // MSMS, All must match the index switch in m_ComboMSLevel_SelectedIndexChanged.
            m_ComboMSLevel.Items.Clear();
			m_ComboMSLevel.Items.Add(BaseUtilities.GetEnumString(MSLevel.MS,
									 DataValueType.Big, StringType.UIString, StringCasing.Lower, true));
			m_ComboMSLevel.Items.Add(BaseUtilities.GetEnumString(MSLevel.MSMS,
									 DataValueType.Big, StringType.UIString, StringCasing.Lower, true));
			m_ComboMSLevel.Items.Add(BaseUtilities.GetEnumString(MSLevel.All,
									 DataValueType.Big, StringType.UIString, StringCasing.Lower, true));
        }

        /// <summary>
        /// Method to populate the UI control.
        /// </summary>
        /// <param name="paramSet">the parameter set values to use.</param>
        private void PopulateUIControl(PSetMzDataExportOptions paramSet)
        {
            // Handlers are detached while values are set in code, so the assignments below do not
            // run the click or selection handlers.
            DisableEventHandlers();
            PopulateCombo();
            // Selects by the same display string that PopulateCombo added; this is why both calls
            // must pass identical formatting arguments.
            m_ComboMSLevel.SelectedItem = BaseUtilities.GetEnumString(paramSet.MSLevelType,
                                                                      DataValueType.Big, StringType.UIString,
                                                                      StringCasing.Lower, true);
            m_ChkBoxDeisotope.Checked = paramSet.ComputeDeisotope;

			// Centroid enables deisotoping and Profile disables it and strips its icons. Any other
			// mode leaves both radio buttons and the checkbox's enabled state as they were.
			if (paramSet.MSStorageModeToUse == MSStorageMode.Centroid)
			{
				m_RadioBtnCentroid.Checked = true;
				m_ChkBoxDeisotope.Enabled = true;
			}
			else if (paramSet.MSStorageModeToUse == MSStorageMode.Profile)
			{
				m_RadioBtnProfile.Checked = true;
				m_ChkBoxDeisotope.Enabled = false;
				ClearIcons(m_ChkBoxDeisotope);
			}

            // The only place handlers are attached; because the detach above always runs first,
            // each handler stays subscribed once.
            EnableEventHandlers();
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Passes mouse-downs on the group box to this control's own OnMouseDown handling.
            base.OnMouseDown(e);
        }

        private void EnableEventHandlers()
        {
            m_ComboMSLevel.SelectedIndexChanged += new EventHandler(m_ComboMSLevel_SelectedIndexChanged);
            m_ChkBoxDeisotope.Click += new EventHandler(m_ChkBoxDeisotope_Click);
            m_RadioBtnCentroid.Click += new EventHandler(m_RadioBtnCentroid_Click);
            m_RadioBtnProfile.Click += new EventHandler(m_RadioBtnProfile_Click);
            groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        private void DisableEventHandlers()
        {
            // Removal works with new delegate instances because delegates to the same method on
            // the same object compare equal.
            m_ComboMSLevel.SelectedIndexChanged -= new EventHandler(m_ComboMSLevel_SelectedIndexChanged);
            m_ChkBoxDeisotope.Click -= new EventHandler(m_ChkBoxDeisotope_Click);
            m_RadioBtnCentroid.Click -= new EventHandler(m_RadioBtnCentroid_Click);
            m_RadioBtnProfile.Click -= new EventHandler(m_RadioBtnProfile_Click);
            groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Method to validate the current parameter set.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // When the set is valid, all error marks are cleared. Otherwise each of the four
            // widgets is checked, and m_ErrorInfo is passed by reference so the utility can update
            // the message that ErrorMessage returns.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboMSLevel, m_ErrorProvider,
                                                           m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxDeisotope, m_ErrorProvider,
                                                           m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnCentroid, m_ErrorProvider,
														   m_ChangeProvider, m_WarningProvider,
														   ref m_ErrorInfo, m_ToolTip);
				UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnProfile, m_ErrorProvider,
														   m_ChangeProvider, m_WarningProvider,
														   ref m_ErrorInfo, m_ToolTip);
            }
        }

        /// <summary>
        /// Method to reset the error state for the invalid parameters in the UI.
        /// </summary>
        private void ResetErrorState()
        {
            UIControlUtilities.ResetErrorState(new Control[] { m_ComboMSLevel, 
                m_ChkBoxDeisotope, m_RadioBtnProfile, m_RadioBtnCentroid } , m_ErrorProvider);
        }

        /// <summary>
        /// Method that determines the UI controls that have changes, and flags
        /// them with the small change icon.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            // The original value's display text is passed so the change mark on the combo can show
            // what the value used to be.
            String msg = BaseUtilities.GetEnumString(m_OriginalParamSet.MSLevelType,
                                                     DataValueType.Big, StringType.UIString, StringCasing.Lower, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                              m_ComboMSLevel, m_ErrorProvider, m_ChangeProvider,
                                                              m_WarningProvider, msg, m_ToolTip);

            // The deisotope flag is compared only while the checkbox is enabled, i.e. in centroid
            // mode; in profile mode its icons were already cleared.
            if (m_ChkBoxDeisotope.Enabled)
            {
                if (m_OriginalParamSet.ComputeDeisotope)
                    msg = "Checked";
                else
                    msg = "Unchecked";
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                           m_ChkBoxDeisotope, m_ErrorProvider, m_ChangeProvider,
                                                                  m_WarningProvider, msg, m_ToolTip);
            }

            // Both radio marks are cleared first, so at most the checked button gets a change
            // mark, and only when the original mode differs. Example: original Centroid, user
            // picks Profile, so Profile is marked with "original value was Centroid data".
            ClearIcons(m_RadioBtnCentroid);
            ClearIcons(m_RadioBtnProfile);
            if (m_RadioBtnCentroid.Checked)
            {
				if (m_OriginalParamSet.MSStorageModeToUse == MSStorageMode.Profile)
                {
					m_ChangeProvider.SetError(m_RadioBtnCentroid, "This value has changed. The original value was Profile data");
					UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnCentroid, "This value has changed. The original value was Profile data");
                }
            }
            else if (m_RadioBtnProfile.Checked)
            {
				if (m_OriginalParamSet.MSStorageModeToUse == MSStorageMode.Centroid)
                {
					m_ChangeProvider.SetError(m_RadioBtnProfile, "This value has changed. The original value was Centroid data");
					UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnProfile, "This value has changed. The original value was Centroid data");
                }
            }

        }

        void m_Timer_Tick(object sender, EventArgs e)
        {
            // Timer ticks are handed to the shared utility together with the timer itself.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void ClearIcons(Control control)
        {
            // Removes error, change and warning icons and the tooltip from one control.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider,
                                          m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }


        #region Event_Handlers

        void m_RadioBtnProfile_Click(object sender, EventArgs e)
        {
			// Writes the mode first so the change check and validation below see the new value.
			// The checkbox is disabled and cleared because deisotoping is not compared in profile
			// mode.
			m_CurrentParamSet.MSStorageModeToUse = MSStorageMode.Profile;
            m_ChkBoxDeisotope.Enabled = false;
            ClearIcons(m_ChkBoxDeisotope);
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        void m_RadioBtnCentroid_Click(object sender, EventArgs e)
        {
			m_CurrentParamSet.MSStorageModeToUse = MSStorageMode.Centroid;
            // No icon clearing here: re-enabling the checkbox makes CheckForChangesAndSetIcon
            // compare the deisotope flag again.
            m_ChkBoxDeisotope.Enabled = true;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_ChkBoxDeisotope_Click(object sender, EventArgs e)
        {
            // The checkbox toggles before Click is raised, so Checked already holds the new value.
            m_CurrentParamSet.ComputeDeisotope = m_ChkBoxDeisotope.Checked;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        void m_ComboMSLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = m_ComboMSLevel.SelectedIndex;
            // The index maps to the add order in PopulateCombo: 0 is MS, 1 is MSMS, 2 is All. Any
            // other index, such as -1 with no selection, leaves MSLevelType unchanged, but marks
            // and validation are still refreshed.
            switch (index)
            {
                case 0:
					m_CurrentParamSet.MSLevelType = MSLevel.MS;
                    break;
                case 1:
					m_CurrentParamSet.MSLevelType = MSLevel.MSMS;
                    break;
                case 2:
					m_CurrentParamSet.MSLevelType = MSLevel.All;
                    break;
            }
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();

        }
        #endregion

        #endregion

        /// <summary>
        /// Gates the Tm.Start trace lines written by the interface methods at the Info level.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("MzDataExportControl", "MzDataExportControl debugging");

		#region member variables
		/// <summary>
		/// Holds the values that changes are compared against; the edit handlers never write to it.
		/// </summary>
		private PSetMzDataExportOptions m_OriginalParamSet;
		/// <summary>
		/// Set that every widget edit writes into directly.
		/// </summary>
		private PSetMzDataExportOptions m_CurrentParamSet;

		private bool m_EventRaised;
		#endregion member variables

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only during explicit disposal, then defers to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the label, MS level combo and storage group box. The provider setup
        /// is wrapped in BeginInit and EndInit. The combo uses DropDownList, so only the three
        /// added entries can be selected.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.m_ComboMSLevel = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxDeisotope = new System.Windows.Forms.CheckBox();
            this.m_RadioBtnProfile = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnCentroid = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "MS Level:";
            // 
            // m_ComboMSLevel
            // 
            this.m_ComboMSLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboMSLevel.FormattingEnabled = true;
            this.m_ComboMSLevel.Location = new System.Drawing.Point(94, 6);
            this.m_ComboMSLevel.Name = "m_ComboMSLevel";
            this.m_ComboMSLevel.Size = new System.Drawing.Size(89, 24);
            this.m_ComboMSLevel.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_ChkBoxDeisotope);
            this.groupBox1.Controls.Add(this.m_RadioBtnProfile);
            this.groupBox1.Controls.Add(this.m_RadioBtnCentroid);
            this.groupBox1.Location = new System.Drawing.Point(6, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 89);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MS storage";
            // 
            // m_ChkBoxDeisotope
            // 
            this.m_ChkBoxDeisotope.AutoSize = true;
            this.m_ChkBoxDeisotope.Location = new System.Drawing.Point(29, 42);
            this.m_ChkBoxDeisotope.Name = "m_ChkBoxDeisotope";
            this.m_ChkBoxDeisotope.Size = new System.Drawing.Size(154, 21);
            this.m_ChkBoxDeisotope.TabIndex = 2;
            this.m_ChkBoxDeisotope.Text = "Compute Deisotope";
            this.m_ChkBoxDeisotope.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnProfile
            // 
            this.m_RadioBtnProfile.AutoSize = true;
            this.m_RadioBtnProfile.Location = new System.Drawing.Point(11, 63);
            this.m_RadioBtnProfile.Name = "m_RadioBtnProfile";
            this.m_RadioBtnProfile.Size = new System.Drawing.Size(101, 21);
            this.m_RadioBtnProfile.TabIndex = 1;
            this.m_RadioBtnProfile.TabStop = true;
            this.m_RadioBtnProfile.Text = "Profile data";
            this.m_RadioBtnProfile.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnCentroid
            // 
            this.m_RadioBtnCentroid.AutoSize = true;
            this.m_RadioBtnCentroid.Location = new System.Drawing.Point(11, 21);
            this.m_RadioBtnCentroid.Name = "m_RadioBtnCentroid";
            this.m_RadioBtnCentroid.Size = new System.Drawing.Size(114, 21);
            this.m_RadioBtnCentroid.TabIndex = 0;
            this.m_RadioBtnCentroid.TabStop = true;
            this.m_RadioBtnCentroid.Text = "Centroid data";
            this.m_RadioBtnCentroid.UseVisualStyleBackColor = true;
            // 
            // MzDataExportControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_ComboMSLevel);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "MzDataExportControl";
            this.Size = new System.Drawing.Size(212, 128);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.m_ComboMSLevel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container disposed in Dispose; the fields below are the widgets that
        /// InitializeComponent creates.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ComboBox m_ComboMSLevel;
        private GroupBox groupBox1;
        private CheckBox m_ChkBoxDeisotope;
        private RadioButton m_RadioBtnProfile;
        private RadioButton m_RadioBtnCentroid;
    }
}
