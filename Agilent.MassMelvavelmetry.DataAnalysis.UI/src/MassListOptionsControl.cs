/*
 * Lets the user edit a mass-list options parameter set: a maximum peak count per spectrum, two
 * processing check boxes, and a radio pair choosing which peaks get formulas. A caller supplies an
 * original and a current set through ParameterSets. The control then fills its widgets from the
 * current set, marks values that differ from the original, and validates. After that, each user
 * edit writes straight into the current set and then reruns the change check and validation, in
 * that order. The radio pair is enabled only while the formula check box is on, and the change
 * check reads that enabled state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Each public member here routes into helpers on BaseUIParamControl or UIControlUtilities,
    /// passing in the error, change and warning providers, the tooltip and the timer.
    /// </summary>
    public class MassListOptionsControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Baseline set that CheckForChangesAndSetIcon compares against; the handlers below never
        /// write to it.
        /// </summary>
        private PSetMassListOptions m_OriginalPSet;
        /// <summary>
        /// Working set that every handler writes into as the user edits.
        /// </summary>
        private PSetMassListOptions m_CurrentPSet;
        /// <summary>
        /// Public entry points write a start marker through this switch when its level includes
        /// Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("MassListOptionsControl", "MassListOptionsControl debugging");
        /// <summary>
        /// Backs ShowErrorProviderIcons and starts out true.
        /// </summary>
        private bool m_ShowErrorProviderIcons  = true;
		/// <summary>
		/// Serves both as the radio label and as the "original value" text that
		/// CheckForChangesAndSetIcon passes when the original set does not skip peaks with
		/// formulas.
		/// </summary>
		private string allpeaks = "All peaks";
		/// <summary>
		/// Counterpart of allpeaks, used when the original set skips formula generation for peaks
		/// that already have formulas.
		/// </summary>
		private string notallPeaks = "Only peaks without database hits";

        /// <summary>
        /// Tags are assigned before the handlers are hooked up, so the helpers can map each control
        /// to its parameter key. The references array has one slot, which the ParameterSets setter
        /// fills.
        /// </summary>
        public MassListOptionsControl()
        {
            InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();
            m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);

            this.m_PSets = new PSetReferences[1];
        }

        /// <summary>
        /// Delegates to the base comparison and first writes a trace line when the switch allows
        /// it.
        /// </summary>
        public bool AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreAllParameterSetsEqual();
        }

        public IParameterSet CurrentParameterSet
  	    {
		    get { return m_CurrentPSet; }
		    // The `as` cast stores null when the value is not a PSetMassListOptions.
		    set { m_CurrentPSet = value as PSetMassListOptions; }
	    }

        /// <summary>
        /// The refresh steps run only when the base reset to defaults reports success. Labels and
        /// widgets are refreshed first, so the change icons and validation read the new values.
        /// </summary>
        public void Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Clearing old errors before validating means only errors from the defaulted set
            // remain visible.
            if (this.SetParameterSetsToDefault())
            {
                this.DisplayLabels(m_CurrentPSet);
                this.PopulateUIControl(m_CurrentPSet);
                this.CheckForChangesAndSetIcon();
                this.ResetErrorState();
                this.ValidateCurrentParameterSet();
            }
        }

        public string ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        public void ForceValidation()
        {
            // Forwards to the base forced-validation routine.
            DoForcedValidation();
        }

        public bool IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreCurrentSetsValid();
        }

        public IParameterSet OriginalParameterSet
  	    {
		    get { return m_OriginalPSet; }
		    set { m_OriginalPSet = value as PSetMassListOptions; }
	    }

        /// <summary>
        /// The setter takes the first entry whose original and current sets are both
        /// PSetMassListOptions, then stops. A null array, or an array with no such entry, leaves
        /// the control unchanged.
        /// </summary>
        public PSetReferences[] ParameterSets
        {
            get { return this.m_PSets; }

            set
            {
                if (value != null)
                {
                    PSetMassListOptions originalpset = null;
                    PSetMassListOptions currentpset = null;
                    foreach (PSetReferences pset in value)
                    {
                        originalpset = pset.OriginalPSet as PSetMassListOptions;
                        if (originalpset != null)
                        {
                            currentpset = pset.CurrentPSet as PSetMassListOptions;
                            if (currentpset != null)
                            {
                                m_OriginalPSet = pset.OriginalPSet as PSetMassListOptions;
                                m_CurrentPSet = pset.CurrentPSet as PSetMassListOptions;

                                // Copies the chosen pair into the single slot created by the
                                // constructor, so the base comparison and validation helpers see
                                // the same sets as the fields.
                                m_PSets[0].OriginalPSet = m_OriginalPSet;
                                m_PSets[0].CurrentPSet = m_CurrentPSet;

                                this.DisplayLabels(m_CurrentPSet);
                                this.PopulateUIControl(m_CurrentPSet);
                                this.CheckForChangesAndSetIcon();
                                this.ValidateCurrentParameterSet();
                                
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Raised asynchronously on every key press in the max-peaks box, before the value is
        /// parsed.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// Same refresh order as Default, but it runs only when the base ResetUIControl reports
        /// success.
        /// </summary>
        public void Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (this.ResetUIControl())
            {
                this.DisplayLabels(m_CurrentPSet);
                this.PopulateUIControl(m_CurrentPSet);
                this.CheckForChangesAndSetIcon();
                this.ResetErrorState();
                this.ValidateCurrentParameterSet();
            }
        }

        public bool ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Set Tag values so that the control knows which objects go with each other.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            m_textBoxMaxPeaksPerSpectrum.Tag = PSetMassListOptions.KeyMaxPeaksPerSpectrum;
            m_checkBoxDoDbSearch.Tag = PSetMassListOptions.KeyDoDbSearch;
            m_checkBoxDoMfg.Tag = PSetMassListOptions.KeyDoMfg;
            // Both radio buttons carry the same key because together they edit one boolean
            // parameter.
            m_radioButtonAllPeaks.Tag = PSetMassListOptions.KeySkipMfgForPeaksWithFormulas;
            m_radioSkipMfgForPeaksWithFormulas.Tag = PSetMassListOptions.KeySkipMfgForPeaksWithFormulas;
        }

        /// <summary>
        /// Display the label names for each text box.
        /// </summary>
        private void DisplayLabels(PSetMassListOptions pset)
        {
            // The label and check box texts come from the parameter display names; the radio texts
            // come from the fixed strings.
            m_labelMaxPeaksPerSpectrum.Text = pset[PSetMassListOptions.KeyMaxPeaksPerSpectrum].DisplayName;
            m_checkBoxDoDbSearch.Text = pset[PSetMassListOptions.KeyDoDbSearch].DisplayName;
            m_checkBoxDoMfg.Text = pset[PSetMassListOptions.KeyDoMfg].DisplayName;
            m_radioButtonAllPeaks.Text = allpeaks;
            m_radioSkipMfgForPeaksWithFormulas.Text = notallPeaks;
        }

        private void EnableEventHandlers()
        {
            m_textBoxMaxPeaksPerSpectrum.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_textBoxMaxPeaksPerSpectrum.Validating += new CancelEventHandler(m_textBoxMaxPeaksPerSpectrum_Validating);
            m_checkBoxDoDbSearch.Click += new EventHandler(m_checkBoxDoDbSearch_Click);
            m_checkBoxDoMfg.Click += new EventHandler(m_checkBoxDoMfg_Click);
            m_radioButtonAllPeaks.Click += new EventHandler(m_radioButtonAllPeaks_Click);
            m_radioSkipMfgForPeaksWithFormulas.Click += new EventHandler(m_radioSkipMfgForPeaksWithFormulas_Click);
            m_groupProcessing.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
        }

        private void DisableEventHandlers()
        {
            m_textBoxMaxPeaksPerSpectrum.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_textBoxMaxPeaksPerSpectrum.Validating -= new CancelEventHandler(m_textBoxMaxPeaksPerSpectrum_Validating);
            m_checkBoxDoDbSearch.Click -= new EventHandler(m_checkBoxDoDbSearch_Click);
            m_checkBoxDoMfg.Click -= new EventHandler(m_checkBoxDoMfg_Click);
            m_radioButtonAllPeaks.Click -= new EventHandler(m_radioButtonAllPeaks_Click);
            m_radioSkipMfgForPeaksWithFormulas.Click -= new EventHandler(m_radioSkipMfgForPeaksWithFormulas_Click);
            m_groupProcessing.MouseDown -= new MouseEventHandler(OnMouseDownOnControl);
        }

        /// <summary>
        /// Populate the dialog controls with the specified data source.
        /// </summary>
        /// <param name="pset">The source of the data.</param>
        private void PopulateUIControl(PSetMassListOptions pset)
        {
            // The handlers are detached while values are written, so none of them can run against
            // a half-filled control. They are reattached at the end.
            this.DisableEventHandlers();
            m_textBoxMaxPeaksPerSpectrum.Text = ((LongParameter)pset[PSetMassListOptions.KeyMaxPeaksPerSpectrum]).ValueString;

            m_checkBoxDoDbSearch.Checked = pset.DoDbSearch;
            m_checkBoxDoMfg.Checked = pset.DoMfg;
            // Only one radio is set to Checked; because both sit in the same group box, WinForms
            // radio behaviour clears the other.
            if (pset.SkipMfgForPeaksWithFormulas)
            {
                m_radioSkipMfgForPeaksWithFormulas.Checked = true;
            }
            else
            {
                m_radioButtonAllPeaks.Checked = true;
            }

            // The radios are enabled exactly when DoMfg is true, matching the rule the DoMfg click
            // handler applies.
            if (pset.DoMfg)
            {
                m_radioButtonAllPeaks.Enabled = true;
                m_radioSkipMfgForPeaksWithFormulas.Enabled = true;
            }
            else
            {
                m_radioButtonAllPeaks.Enabled = false;
                m_radioSkipMfgForPeaksWithFormulas.Enabled = false;
            }

            this.EnableEventHandlers();
        }

        /// <summary>
        /// When the set is valid, every error icon is cleared. Otherwise each of the five controls
        /// goes to ProcessInvalidParameter, and m_ErrorInfo is passed by ref so that ErrorMessage
        /// can return whatever text the helper leaves in it.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if (m_CurrentPSet.Validate())
            {
                this.ResetErrorState();
            }
            else
            {
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_textBoxMaxPeaksPerSpectrum, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_checkBoxDoDbSearch, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_checkBoxDoMfg, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioButtonAllPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPSet, m_radioSkipMfgForPeaksWithFormulas, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_textBoxMaxPeaksPerSpectrum, "");
            m_ErrorProvider.SetError(m_checkBoxDoDbSearch, "");
            m_ErrorProvider.SetError(m_checkBoxDoMfg, "");
            m_ErrorProvider.SetError(m_radioButtonAllPeaks, "");
            m_ErrorProvider.SetError(m_radioSkipMfgForPeaksWithFormulas, "");
        }

        /// <summary>
        /// For each control, builds the original value as display text and hands it to the helper.
        /// Check boxes use "Checked" or "Unchecked", the radios use the label strings, and the text
        /// box uses the parameter's ValueString.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            string originalValue;

            if (m_OriginalPSet.DoDbSearch)
            {
                originalValue = "Checked";
            }
            else
            {
                originalValue = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_checkBoxDoDbSearch, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            if (m_OriginalPSet.DoMfg)
            {
                originalValue = "Checked";
            }
            else
            {
                originalValue = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_checkBoxDoMfg, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);

            if (m_OriginalPSet.SkipMfgForPeaksWithFormulas)
            {
                originalValue = this.notallPeaks;
            }
            else
            {
                originalValue = this.allpeaks;
            }
            // Both radios are cleared first, then at most one gets an icon. This stops a stale
            // icon from lingering on whichever radio was previously checked.
            this.ClearIcons(m_radioButtonAllPeaks);
            this.ClearIcons(m_radioSkipMfgForPeaksWithFormulas);
            // When formula generation is off, the radios are disabled and show no change icon.
            // Example: original skip is false and the user picks the second radio, so
            // originalValue is "All peaks" and the second radio is checked.
            if (m_radioSkipMfgForPeaksWithFormulas.Enabled)
            {
                if (m_radioSkipMfgForPeaksWithFormulas.Checked)
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioSkipMfgForPeaksWithFormulas, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
                }
                else
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_radioButtonAllPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
                }
            }

            originalValue = ((LongParameter)m_OriginalPSet[PSetMassListOptions.KeyMaxPeaksPerSpectrum]).ValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPSet, m_OriginalPSet, m_textBoxMaxPeaksPerSpectrum, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Clears icons only when the control shows an error or a warning, since GetError returns
        /// an empty string when none is set. The partial-change event is then raised on every key
        /// press.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
                {
                    UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                }
            }
        
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
        }

        private void m_radioSkipMfgForPeaksWithFormulas_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // The two radio handlers write the same flag. This one stores its own Checked
                // state, while the All peaks handler stores the negation of its state.
                m_CurrentPSet.SkipMfgForPeaksWithFormulas = m_radioSkipMfgForPeaksWithFormulas.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        private void m_radioButtonAllPeaks_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                m_CurrentPSet.SkipMfgForPeaksWithFormulas = (!m_radioButtonAllPeaks.Checked);
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        private void m_checkBoxDoMfg_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                // Enabled is updated before CheckForChangesAndSetIcon because that method reads
                // the radios' Enabled state to decide whether to mark them.
                m_CurrentPSet.DoMfg = m_checkBoxDoMfg.Checked;
                if (m_CurrentPSet.DoMfg)
                {
                    m_radioButtonAllPeaks.Enabled = true;
                    m_radioSkipMfgForPeaksWithFormulas.Enabled = true;
                }
                else
                {
                    m_radioButtonAllPeaks.Enabled = false;
                    m_radioSkipMfgForPeaksWithFormulas.Enabled = false;
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        private void m_checkBoxDoDbSearch_Click(object sender, EventArgs e)
        {
            if (m_CurrentPSet != null)
            {
                m_CurrentPSet.DoDbSearch = m_checkBoxDoDbSearch.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        
        /// <summary>
        /// The current value and its text are captured before parsing so that either failure path
        /// can restore both. Note that originalValue here is taken from the current set, not from
        /// m_OriginalPSet.
        /// </summary>
        private void m_textBoxMaxPeaksPerSpectrum_Validating(object sender, CancelEventArgs e)
        {
            String textBox = m_textBoxMaxPeaksPerSpectrum.Text;
            long originalMaxPeaks = m_CurrentPSet.MaxPeaksPerSpectrum;
            string originalValue = ((LongParameter)m_CurrentPSet[PSetMassListOptions.KeyMaxPeaksPerSpectrum]).ValueString;

            try
            {
                // Convert.ToInt64 throws FormatException for empty or non-numeric text such as
                // "abc", and OverflowException for a value like "99999999999999999999", which the
                // general catch below handles.
                long maxPeaksPerSpectrum = System.Convert.ToInt64(m_textBoxMaxPeaksPerSpectrum.Text);
                m_CurrentPSet.MaxPeaksPerSpectrum = maxPeaksPerSpectrum;

                // When the text equals the stored value and HandleWarnings returns false, focus is
                // kept and the icon refresh is skipped.
                if (textBox == originalValue && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_textBoxMaxPeaksPerSpectrum))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (System.FormatException)
            {
                // On bad text, the parameter is restored, a limits message is shown on the box,
                // the text is reverted, and Cancel keeps focus in the box.
                m_CurrentPSet.MaxPeaksPerSpectrum = originalMaxPeaks;

                string message = "Value must be " + m_OriginalPSet[PSetMassListOptions.KeyMaxPeaksPerSpectrum].LimitString(true);
                UIControlUtilities.UpdateControlStateOnException(m_textBoxMaxPeaksPerSpectrum, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, message, m_ToolTip);

                m_textBoxMaxPeaksPerSpectrum.Text = originalValue;
                e.Cancel = true;
            }
            catch (System.Exception ex)
            {
                // Any other failure, including overflow or an exception from the setter, takes the
                // same recovery path but shows the exception's own message.
                m_CurrentPSet.MaxPeaksPerSpectrum = originalMaxPeaks;

                UIControlUtilities.UpdateControlStateOnException(m_textBoxMaxPeaksPerSpectrum, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, ex.Message, m_ToolTip);

                m_textBoxMaxPeaksPerSpectrum.Text = originalValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Forwards ticks of the shared timer that the warning and exception helpers receive.
        /// </summary>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        
		/// <summary>
		/// Re-raises a mouse-down inside the group box as this control's own MouseDown, so
		/// listeners attached to the control also see clicks that land on the group box.
		/// </summary>
		private void OnMouseDownOnControl(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit dispose, and only when the
			// container exists.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_groupProcessing = new System.Windows.Forms.GroupBox();
			this.m_radioSkipMfgForPeaksWithFormulas = new System.Windows.Forms.RadioButton();
			this.m_radioButtonAllPeaks = new System.Windows.Forms.RadioButton();
			this.m_checkBoxDoMfg = new System.Windows.Forms.CheckBox();
			this.m_checkBoxDoDbSearch = new System.Windows.Forms.CheckBox();
			this.m_textBoxMaxPeaksPerSpectrum = new System.Windows.Forms.TextBox();
			this.m_labelMaxPeaksPerSpectrum = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.m_groupProcessing.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_groupProcessing
			// 
			this.m_groupProcessing.Controls.Add(this.m_radioSkipMfgForPeaksWithFormulas);
			this.m_groupProcessing.Controls.Add(this.m_radioButtonAllPeaks);
			this.m_groupProcessing.Controls.Add(this.m_checkBoxDoMfg);
			this.m_groupProcessing.Controls.Add(this.m_checkBoxDoDbSearch);
			this.m_groupProcessing.Controls.Add(this.m_textBoxMaxPeaksPerSpectrum);
			this.m_groupProcessing.Controls.Add(this.m_labelMaxPeaksPerSpectrum);
			this.m_groupProcessing.Location = new System.Drawing.Point(3, 3);
			this.m_groupProcessing.Name = "m_groupProcessing";
			this.m_groupProcessing.Size = new System.Drawing.Size(385, 126);
			this.m_groupProcessing.TabIndex = 1;
			this.m_groupProcessing.TabStop = false;
			this.m_groupProcessing.Text = "Spectrum peak identification";
			// 
			// m_radioSkipMfgForPeaksWithFormulas
			// 
			this.m_radioSkipMfgForPeaksWithFormulas.AutoSize = true;
			this.m_radioSkipMfgForPeaksWithFormulas.Location = new System.Drawing.Point(158, 100);
			this.m_radioSkipMfgForPeaksWithFormulas.Name = "m_radioSkipMfgForPeaksWithFormulas";
			this.m_radioSkipMfgForPeaksWithFormulas.Size = new System.Drawing.Size(181, 17);
			this.m_radioSkipMfgForPeaksWithFormulas.TabIndex = 5;
			this.m_radioSkipMfgForPeaksWithFormulas.TabStop = true;
			this.m_radioSkipMfgForPeaksWithFormulas.Text = "Only peaks without database hits";
			this.m_radioSkipMfgForPeaksWithFormulas.UseVisualStyleBackColor = true;
			// 
			// m_radioButtonAllPeaks
			// 
			this.m_radioButtonAllPeaks.AutoSize = true;
			this.m_radioButtonAllPeaks.Location = new System.Drawing.Point(43, 100);
			this.m_radioButtonAllPeaks.Name = "m_radioButtonAllPeaks";
			this.m_radioButtonAllPeaks.Size = new System.Drawing.Size(68, 17);
			this.m_radioButtonAllPeaks.TabIndex = 4;
			this.m_radioButtonAllPeaks.TabStop = true;
			this.m_radioButtonAllPeaks.Text = "All peaks";
			this.m_radioButtonAllPeaks.UseVisualStyleBackColor = true;
			// 
			// m_checkBoxDoMfg
			// 
			this.m_checkBoxDoMfg.AutoSize = true;
			this.m_checkBoxDoMfg.Location = new System.Drawing.Point(7, 76);
			this.m_checkBoxDoMfg.Name = "m_checkBoxDoMfg";
			this.m_checkBoxDoMfg.Size = new System.Drawing.Size(223, 17);
			this.m_checkBoxDoMfg.TabIndex = 3;
			this.m_checkBoxDoMfg.Text = "Generate formulas for each reported peak";
			this.m_checkBoxDoMfg.UseVisualStyleBackColor = true;
			// 
			// m_checkBoxDoDbSearch
			// 
			this.m_checkBoxDoDbSearch.AutoSize = true;
			this.m_checkBoxDoDbSearch.Location = new System.Drawing.Point(7, 49);
			this.m_checkBoxDoDbSearch.Name = "m_checkBoxDoDbSearch";
			this.m_checkBoxDoDbSearch.Size = new System.Drawing.Size(227, 17);
			this.m_checkBoxDoDbSearch.TabIndex = 2;
			this.m_checkBoxDoDbSearch.Text = "Search a database for each reported peak";
			this.m_checkBoxDoDbSearch.UseVisualStyleBackColor = true;
			// 
			// m_textBoxMaxPeaksPerSpectrum
			// 
			this.m_textBoxMaxPeaksPerSpectrum.Location = new System.Drawing.Point(278, 19);
			this.m_textBoxMaxPeaksPerSpectrum.Name = "m_textBoxMaxPeaksPerSpectrum";
			this.m_textBoxMaxPeaksPerSpectrum.Size = new System.Drawing.Size(61, 20);
			this.m_textBoxMaxPeaksPerSpectrum.TabIndex = 1;
			this.m_textBoxMaxPeaksPerSpectrum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_labelMaxPeaksPerSpectrum
			// 
			this.m_labelMaxPeaksPerSpectrum.Location = new System.Drawing.Point(4, 21);
			this.m_labelMaxPeaksPerSpectrum.Name = "m_labelMaxPeaksPerSpectrum";
			this.m_labelMaxPeaksPerSpectrum.Size = new System.Drawing.Size(268, 28);
			this.m_labelMaxPeaksPerSpectrum.TabIndex = 0;
			this.m_labelMaxPeaksPerSpectrum.Text = "Maximum number of peaks to identify (per spectrum)";
			// 
			// MassListOptionsControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.m_groupProcessing);
			this.Name = "MassListOptionsControl";
			this.Size = new System.Drawing.Size(395, 134);
			this.Controls.SetChildIndex(this.m_groupProcessing, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.m_groupProcessing.ResumeLayout(false);
			this.m_groupProcessing.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
        /// <summary>
        /// Designer container, which Dispose checks for null before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parent of all edit widgets. Its MouseDown is forwarded through OnMouseDownOnControl.
        /// </summary>
        private System.Windows.Forms.GroupBox m_groupProcessing;
        /// <summary>
        /// Validating on this box parses the text and commits or rejects it; KeyPress raises the
        /// partial-change event.
        /// </summary>
        private System.Windows.Forms.TextBox m_textBoxMaxPeaksPerSpectrum;
        private System.Windows.Forms.Label m_labelMaxPeaksPerSpectrum;
        /// <summary>
        /// Tagged with the same key as m_radioButtonAllPeaks; checking it sets
        /// SkipMfgForPeaksWithFormulas to true.
        /// </summary>
        private System.Windows.Forms.RadioButton m_radioSkipMfgForPeaksWithFormulas;
        private System.Windows.Forms.RadioButton m_radioButtonAllPeaks;
        /// <summary>
        /// Its state also decides whether the radio pair is enabled.
        /// </summary>
        private System.Windows.Forms.CheckBox m_checkBoxDoMfg;
        private System.Windows.Forms.CheckBox m_checkBoxDoDbSearch;

    }

}
