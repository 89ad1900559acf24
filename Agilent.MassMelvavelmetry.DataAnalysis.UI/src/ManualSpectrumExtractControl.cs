/*
 * Edits one setting of a PSetManualSpectrumExtraction pair, the MS background source, through a
 * drop-down list. ParameterSets takes the first entry whose original and current sets are both of
 * that type and stores them in m_PSets[0]. It then fills the list from the parameter's allowed
 * values and attaches the event handlers only after loading, so loading does not write back into
 * the set. A selection change maps the list index back to the same allowed-value array, stores
 * that value in the current set and updates the changed-value icon against the original.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Visual representation/control for the manual spectrum extraction parameters.</summary>
	public class ManualSpectrumExtractControl : BaseUIParamControl, IParamControl
	{
        #region class data

        /// <summary>
        /// Reset to false whenever ParameterSets loads a matching pair.
        /// </summary>
        private bool m_EventRaised = false;
        
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        private static TraceSwitch ts = new TraceSwitch("ManualSpectrumExtractControl", "ManualSpectrumExtractControl debugging");

        private bool m_ShowErrorProviderIcons = true;

        #endregion

        #region construction and disposal

        /// <summary>
        /// Only the list's parameter key is set here; the event handlers stay detached until
        /// ParameterSets has loaded a pair.
        /// </summary>
        public ManualSpectrumExtractControl()
		{
            // Required for Windows Form Designer support
            InitializeComponent();

            // Configure the Parameter reference array
            m_PSets = new PSetReferences[1];

            // Set the parameter keys
            m_ComboBackground.Tag = PSetManualSpectrumExtraction.KeyMsBackgroundSource;
        }
		#endregion

        // Helpers 
        private void PopulateUIComponentValues()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Without a current set there is nothing to show, so the list is left as it was.
                if (m_PSets[0].CurrentPSet != null)
                {
                    //--Update components to match background properties in parameter set
                    PopulateBackgroundParam();

                    ValidateParamSet();
                }
            }
            finally
            {
                // Placed in finally so the Finish trace is written even if populating throws.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void ValidateParamSet()
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                // m_ErrorInfo is cleared only when the set is valid, so an invalid set leaves the
                // previous text; the change icon is updated in both cases.
                if (m_PSets[0].CurrentPSet.Validate())
                {
                    m_ErrorInfo = "";
                }
                CheckForChangeInBackgroundSource();
            }
        }

        private void PopulateBackgroundParam()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Items are rebuilt in ValueChoices order, so list index i always matches
                // ValueChoices[i], which the selection handler relies on.
                m_ComboBackground.Items.Clear();
                //--get the enumeration choices and set list box
		        EnumParameter<BackgroundSourceType> srcTypes = m_PSets[0].CurrentPSet[PSetManualSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;
		        BackgroundSourceType[] bgSourceTypes = srcTypes.ValueChoices;
		        for ( int i=0; i < bgSourceTypes.Length; i++ )
		        {
                    m_ComboBackground.Items.Add(BaseUtilities.GetEnumString(bgSourceTypes[i]));
		        }
		        //--get the current value and set selected item
                BackgroundSourceType currentType = ((PSetManualSpectrumExtraction)m_PSets[0].CurrentPSet).MsBackgroundSource;
                // Selection is by display string, so it matches the item made by the same
                // GetEnumString call; setting it raises SelectedIndexChanged if the handler is
                // attached.
                m_ComboBackground.SelectedItem = BaseUtilities.GetEnumString(currentType);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void CheckForChangeInBackgroundSource()
        {
            EnumParameter<BackgroundSourceType> origBgSrcTypes = m_PSets[0].OriginalPSet[PSetManualSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;
			// The original value becomes the same display string used in the list, and is passed
			// with both sets to the shared utility that compares them and sets the icon on the
			// combo.
			string origBgSrcType = BaseUtilities.GetEnumString(origBgSrcTypes.Value);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_PSets[0].CurrentPSet, m_PSets[0].OriginalPSet,
                                      m_ComboBackground, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origBgSrcType, m_ToolTip);
        }

        // Event Handlers
        private void DisconnectEventHandlers()
        {
            // Removing with a new delegate works because delegates for the same method and target
            // compare equal; the group box mouse-down handler is not removed here.
            this.m_ComboBackground.SelectedIndexChanged -= new System.EventHandler(this.m_ComboBackground_SelectedIndexChanged);
            this.m_Timer.Tick -= new System.EventHandler(this.m_Timer_Tick);
        }

        private void AssignEventHandlers()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                this.m_ComboBackground.SelectedIndexChanged += new System.EventHandler(this.m_ComboBackground_SelectedIndexChanged);
                this.m_groupBoxBackground.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
                this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        /// <summary>
        /// Expects the list built by PopulateBackgroundParam: with choices [A, B, C], picking the
        /// second item gives index 1 and stores B.
        /// </summary>
        private void m_ComboBackground_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Get the index
            int index = this.m_ComboBackground.SelectedIndex;
            // Get the corresponding type and enumval
            EnumParameter<BackgroundSourceType> msBkgTypes = m_PSets[0].CurrentPSet[PSetManualSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;
            BackgroundSourceType[] bkgSourceEnums = msBkgTypes.ValueChoices;
            // Apply
            msBkgTypes.Value = bkgSourceEnums[index];
            // Check and validate
            CheckForChangeInBackgroundSource();
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Each tick stops and disables the timer, so it fires at most once per start.
            this.m_Timer.Stop();
            this.m_Timer.Enabled = false;
        }

        void IParamControl.ForceValidation()
        {
            // Only the base forced validation runs, as this control has no child controls to
            // forward to.
            this.DoForcedValidation();
        }

        #region IParamControl Members

        /// <summary>
        /// Being public, these members implement IParamControl implicitly and can also be called on
        /// the class itself.
        /// </summary>
        public bool AreParameterSetsEqual()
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
        /// Both accessors here and below throw NotSupportedException; the pair is reachable only
        /// through ParameterSets.
        /// </summary>
        public IParameterSet CurrentParameterSet
        {
            get
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
            set
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
        }

        public void Default()
		{
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // On success the list is reloaded, which already validates, and validation then
                // runs once more.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIComponentValues();
                    ValidateParamSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
		}
		
		public string ErrorMessage
		{
			get
			{
                return m_ErrorInfo;
			}
		}

        public bool IsCurrentSetValid()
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

        public IParameterSet OriginalParameterSet
        {
            get
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
            set
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
        }

		public void Reset()
		{
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Only the list is reloaded, and reloading includes validation of the current set.
                if (ResetUIControl())
                {
                    PopulateUIComponentValues();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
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
                if (value != null)
                {
                    // Each entry overwrites m_PSets[0].OriginalPSet with its cast, so after a
                    // search without a full match it holds the last entry's result, which is null
                    // when that entry has the wrong type.
                    foreach (PSetReferences pSetCombo in value)
                    {
                        m_PSets[0].OriginalPSet = pSetCombo.OriginalPSet as PSetManualSpectrumExtraction;
                        if (m_PSets[0].OriginalPSet != null)
                        {
                            // Handlers are detached before loading so that filling and selecting
                            // list items cannot fire the selection handler against the set being
                            // loaded.
                            DisconnectEventHandlers();
                            m_PSets[0].CurrentPSet = pSetCombo.CurrentPSet as PSetManualSpectrumExtraction;
                            if (m_PSets[0].CurrentPSet != null)
                            {
                                // After a full match the list is filled, handlers are reattached
                                // and the setter returns at once; an entry whose current set has
                                // the wrong type leaves the handlers detached while the search
                                // goes on.
                                PopulateUIComponentValues();
                                AssignEventHandlers();
                                m_EventRaised = false;
                                return;
                            }
                        }
                    }
                }
            }
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on explicit disposal; the base Dispose
			// always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
			

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_groupBoxBackground = new System.Windows.Forms.GroupBox();
            this.m_ComboBackground = new System.Windows.Forms.ComboBox();
            this.m_labelMS = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_groupBoxBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupBoxBackground
            // 
            this.m_groupBoxBackground.Controls.Add(this.m_ComboBackground);
            this.m_groupBoxBackground.Controls.Add(this.m_labelMS);
            this.m_groupBoxBackground.Location = new System.Drawing.Point(3, 3);
            this.m_groupBoxBackground.Name = "m_groupBoxBackground";
            this.m_groupBoxBackground.Size = new System.Drawing.Size(386, 55);
            this.m_groupBoxBackground.TabIndex = 0;
            this.m_groupBoxBackground.TabStop = false;
            this.m_groupBoxBackground.Text = "Manual spectrum background";
            // 
            // m_ComboBackground
            // 
            this.m_ComboBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBackground.FormattingEnabled = true;
            this.m_ComboBackground.Location = new System.Drawing.Point(93, 22);
            this.m_ComboBackground.Name = "m_ComboBackground";
            this.m_ComboBackground.Size = new System.Drawing.Size(273, 21);
            this.m_ComboBackground.TabIndex = 4;
            // 
            // m_labelMS
            // 
            this.m_labelMS.AutoSize = true;
            this.m_labelMS.Location = new System.Drawing.Point(11, 25);
            this.m_labelMS.Name = "m_labelMS";
            this.m_labelMS.Size = new System.Drawing.Size(23, 13);
            this.m_labelMS.TabIndex = 0;
            this.m_labelMS.Text = "MS";
            // 
            // ManualSpectrumExtractControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_groupBoxBackground);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ManualSpectrumExtractControl";
            this.Size = new System.Drawing.Size(394, 63);
            this.Controls.SetChildIndex(this.m_groupBoxBackground, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_groupBoxBackground.ResumeLayout(false);
            this.m_groupBoxBackground.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Created by the designer; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox m_groupBoxBackground;
        private System.Windows.Forms.Label m_labelMS;
        private System.Windows.Forms.ComboBox m_ComboBackground;
	}
}
