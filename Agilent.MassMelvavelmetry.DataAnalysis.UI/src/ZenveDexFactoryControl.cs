/*
 * Edits two parameter sets in one panel: a processing set whose maximum-peaks-per-spectrum value
 * sits in a text box, and a result-filter set whose two inclusion choices are shown as two groups
 * of three radio buttons. The host hands in original and current sets through ParameterSets, and
 * once a pair of each type is found the control fills its widgets, marks values that differ from
 * the originals with change icons, and validates. Radio clicks write straight into the current
 * filter set, while the text box writes its value only when it validates. Both paths then redo the
 * change icons and the validation. Default and Reset refill the widgets the same way when the base
 * class reports success, and key presses in the text box raise PartialDataChangeEvent
 * asynchronously.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	using Agilent.MassMelvavelmetry.DataAnalysis;

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
    using System.Diagnostics;


    /// <summary>
    /// The original sets are only read here, as the baseline for change icons, while every edit
    /// goes into the current sets.
    /// </summary>
    public class ZenveDexFactoryControl : BaseUIParamControl, IParamControl
	{
        /// <summary>
        /// Trace lines guarded by this switch are written only when its level, configured under
        /// this name, is Info or higher.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ZenveDexFactoryControl", "ZenveDexFactoryControl debugging");

        #region Member Variables

        // The names of the controls of the class are compared with the ParameterSet
		// key names to associate the UI control to the Parameter with the same key.
		// Alternately, the Tag property may be set to the Parameter key name.
		// If the Tag property is set, the Tag value will be used to associate
		// the UI control to the Parameter.
        
        private PSetZenveDexProcessing m_OriProcessing;
        /// <summary>
        /// Receives the edited maximum-peaks value, while the original processing set above is only
        /// compared against.
        /// </summary>
        private PSetZenveDexProcessing m_CurrProcessing;
        /// <summary>
        /// Read only to compare the two inclusion choices for change icons.
        /// </summary>
        private PSetZenveDexResultFilters m_OriResults;
        /// <summary>
        /// Each radio click stores its InclusionType here at once.
        /// </summary>
        private PSetZenveDexResultFilters m_CurrResults;
        /// <summary>
        /// Set after a partial-data event goes out on a key press with no error shown, and cleared
        /// when ParameterSets fills the control, so one more such event may follow.
        /// </summary>
        private bool m_EventRaised;

        /// <summary>
        /// Backing delegate for PartialDataChangeEvent, changed only inside the synchronized
        /// accessors below.
        /// </summary>
        private ParamControlPartialDataEventHandler PartialDataChangeEvent_;
		/// <summary>
		/// Designer container, disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox m_TextMaxPeaks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton m_RdBtnIncludeOnlyThese1;
        private System.Windows.Forms.RadioButton m_RdBtnExclude1;
        private System.Windows.Forms.RadioButton m_RdBtnInclude1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton m_RdBtnIncludeOnlyThese2;
        private System.Windows.Forms.RadioButton m_RdBtnExclude2;
        private System.Windows.Forms.RadioButton m_RdBtnInclude2;
        

        #endregion

        #region Public Member Properties

        /// <summary>
        /// Starts true and is only stored and returned by the ShowErrorProviderIcons property in
        /// this class.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        #endregion
        #region Constructors
        public ZenveDexFactoryControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Gives each widget its parameter key as Tag before any handler is attached.
            AssociateControlsWithParameters();

            EnableEventHandlers();
            // The same timer is passed to AssignValueToParameter when the text box validates, and
            // its ticks go to HandleTimerEvent.
            m_Timer.Tick += new System.EventHandler(m_Timer_Tick);
            
            // Slot 0 holds the processing pair and slot 1 the filter pair, as the ParameterSets
            // setter fills them.
            m_PSets = new PSetReferences[2];

		}
        #endregion

        #region IParamControl Members

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return (AreAllParameterSetsEqual());
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Widgets are refilled only when the reset to defaults returns true, and otherwise
            // display and icons stay as they were.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrProcessing, m_CurrResults);
                CheckForChangesAndSetIcon();
                // Old errors are cleared before validating, so only problems in the new values get
                // icons.
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        string IParamControl.ErrorMessage
        {
            get
            {
                // Filled through the by-ref argument of the ProcessInvalidParameter calls in
                // ValidateCurrentParameterSet.
                return (m_ErrorInfo);
            }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return (AreCurrentSetsValid());
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Runs the same refill sequence as Default, but only when ResetUIControl returns true.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrProcessing, m_CurrResults);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        IParameterSet IParamControl.CurrentParameterSet
        {
            set
            {
                // Both single-set properties throw, so the two sets are exchanged only through
                // ParameterSets.
                throw new NotSupportedException();
            }
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// For future use.  
        /// Currently not used since MassHuntger factory Control doesn't have
        /// a default engine (which stores all factory control default parameters)
        /// and this set is not included in the Sets to be handled by the framework. 
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            set
            {
                throw new NotSupportedException();
            }
            get
            {
                throw new NotSupportedException();
            }
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                // Returns the same array the setter writes into, so it reflects the last pairs
                // accepted.
                return m_PSets;
            }
            set
            {
                // A null array is ignored and the present sets are kept.
                if (value != null)
                {
                    PSetZenveDexProcessing ori = null;
                    PSetZenveDexProcessing curr = null;
                    PSetZenveDexResultFilters ori2 = null;
                    PSetZenveDexResultFilters curr2 = null;
                    // Each reference is tested against both set types, and a pair counts only when
                    // its original and current sets are the same type, so a processing original
                    // with a filter current is skipped.
                    foreach (PSetReferences r in value)
                    {
                        ori = r.OriginalPSet as PSetZenveDexProcessing;
                        if (ori != null)
                        {
                            curr = r.CurrentPSet as PSetZenveDexProcessing;
                            if (curr != null)
                            {
                                m_OriProcessing = ori;
                                m_CurrProcessing = curr;
                                // Writes into the existing element of the two-slot array built in
                                // the constructor.
                                m_PSets[0].OriginalPSet = m_OriProcessing;
                                m_PSets[0].CurrentPSet = m_CurrProcessing;

                            }
                        }
                        ori2 = r.OriginalPSet as PSetZenveDexResultFilters;
                        if (ori2 != null)
                        {
                            curr2 = r.CurrentPSet as PSetZenveDexResultFilters;
                            if (curr2 != null)
                            {
                                m_OriResults = ori2;
                                m_CurrResults = curr2;
                                m_PSets[1].OriginalPSet = m_OriResults;
                                m_PSets[1].CurrentPSet = m_CurrResults;
                            }
                        }
                        
                        // The test reads the fields, so a pair kept from an earlier assignment
                        // also counts. The loop stops at the first reference after which both
                        // kinds are present and reads no later ones, and if that never happens the
                        // widgets are not filled.
                        if (m_OriProcessing != null && m_OriResults != null)
                        {
                            PopulateUIControl(m_CurrProcessing, m_CurrResults);
                            CheckForChangesAndSetIcon();
                            ValidateCurrentParameterSet();
                            // Reopens the one-time partial-data event for the newly loaded sets.
                            m_EventRaised = false;
                            return;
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

        #region Private Methods

        /// <summary>
        /// Each call adds one more subscription, so calls must alternate with DisableEventHandlers,
        /// which removes the same list. A new delegate to the same method and target removes the
        /// earlier one.
        /// </summary>
        private void EnableEventHandlers()
        {
            this.groupBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            this.groupBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            this.groupBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            // KeyPress only signals partial data, and the typed value reaches the parameter set in
            // the Validating handler.
            this.m_TextMaxPeaks.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_RdBtnInclude1.Click += new System.EventHandler(this.m_RdBtnInclude1_Click);
            this.m_RdBtnExclude1.Click += new System.EventHandler(this.m_RdBtnExclude1_Click);
            this.m_RdBtnIncludeOnlyThese1.Click += new System.EventHandler(this.m_RdBtnIncludeOnlyThese1_Click);
            this.m_RdBtnInclude2.Click += new System.EventHandler(this.m_RdBtnInclude2_Click);
            this.m_RdBtnExclude2.Click += new System.EventHandler(this.m_RdBtnExclude2_Click);
            this.m_RdBtnIncludeOnlyThese2.Click += new System.EventHandler(this.m_RdBtnIncludeOnlyThese2_Click);
            this.m_TextMaxPeaks.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextMaxPeaks_Validating);
        }

        private void DisableEventHandlers()
        {
            this.groupBox1.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            this.groupBox2.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            this.groupBox3.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnGroupBox);
            this.m_TextMaxPeaks.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_RdBtnInclude1.Click -= new System.EventHandler(this.m_RdBtnInclude1_Click);
            this.m_RdBtnExclude1.Click -= new System.EventHandler(this.m_RdBtnExclude1_Click);
            this.m_RdBtnIncludeOnlyThese1.Click -= new System.EventHandler(this.m_RdBtnIncludeOnlyThese1_Click);
            this.m_RdBtnInclude2.Click -= new System.EventHandler(this.m_RdBtnInclude2_Click);
            this.m_RdBtnExclude2.Click -= new System.EventHandler(this.m_RdBtnExclude2_Click);
            this.m_RdBtnIncludeOnlyThese2.Click -= new System.EventHandler(this.m_RdBtnIncludeOnlyThese2_Click);
            this.m_TextMaxPeaks.Validating -= new System.ComponentModel.CancelEventHandler(this.m_TextMaxPeaks_Validating);
        }
        
        /// <summary>
        /// All three buttons of a group carry the same key, so each of them maps to one filter
        /// parameter.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            m_TextMaxPeaks.Tag = PSetZenveDexProcessing.KeyMaxPeaksPerSpectrum;
            m_RdBtnInclude1.Tag = PSetZenveDexResultFilters.KeyNoIsotopeCpds;
            m_RdBtnExclude1.Tag = PSetZenveDexResultFilters.KeyNoIsotopeCpds;
            m_RdBtnIncludeOnlyThese1.Tag = PSetZenveDexResultFilters.KeyNoIsotopeCpds;
            m_RdBtnInclude2.Tag = PSetZenveDexResultFilters.KeyNoMassCpds;
            m_RdBtnExclude2.Tag = PSetZenveDexResultFilters.KeyNoMassCpds;
            m_RdBtnIncludeOnlyThese2.Tag = PSetZenveDexResultFilters.KeyNoMassCpds;
        }

        /// <summary>
        /// Checks the button matching the value, for example Exclude checks rdBtn2, and checking
        /// one radio button clears the others in its group box. Any other value leaves the buttons
        /// as they were.
        /// </summary>
        private void FillRadioBtns(InclusionType inclusionType, RadioButton rdBtn1, RadioButton rdBtn2, 
            RadioButton rdBtn3)
        {
            if (inclusionType == InclusionType.Include)
                rdBtn1.Checked = true;
            else if (inclusionType == InclusionType.Exclude)
                rdBtn2.Checked = true;
            else if (inclusionType == InclusionType.OnlyThese)
                rdBtn3.Checked = true;
        }

        private void PopulateUIControl(PSetZenveDexProcessing procPset, PSetZenveDexResultFilters resPset)
        {
            // Handlers are detached while the widgets are written and reattached after, so filling
            // the display runs with no edit handler attached.
            DisableEventHandlers();

            // Shows the stored value string of the max-peaks parameter as the box text.
            m_TextMaxPeaks.Text = procPset[PSetZenveDexProcessing.KeyMaxPeaksPerSpectrum].ValueString;
            //The radio button choice -  Include, Exclude or Isolate. 
            FillRadioBtns(resPset.NoIsotopeCpds, m_RdBtnInclude1, m_RdBtnExclude1, m_RdBtnIncludeOnlyThese1);
            FillRadioBtns(resPset.NoMassCpds, m_RdBtnInclude2, m_RdBtnExclude2, m_RdBtnIncludeOnlyThese2); 
            
            EnableEventHandlers();
        }

        private void ValidateCurrentParameterSet()
        {
            // Both sets must pass, and under && the filter set is not checked when the processing
            // set fails.
            if ((m_CurrProcessing.Validate()) && (m_CurrResults.Validate()))
            {
                ResetErrorState();
            }
            else
            {
                // Display validation error message and/or tip.
                UIControlUtilities.ProcessInvalidParameter(m_CurrProcessing, m_TextMaxPeaks,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                // The filter set goes with each of its six radio buttons, and every call takes
                // m_ErrorInfo by ref, which ErrorMessage later returns.
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnInclude1,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnExclude1,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnIncludeOnlyThese1,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnInclude2,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnExclude2,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrResults, m_RdBtnIncludeOnlyThese2,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        private void ResetErrorState()
        {
            // Clears error state on all seven edit widgets at once.
            UIControlUtilities.ResetErrorState(new Control[] {m_TextMaxPeaks, m_RdBtnInclude1, m_RdBtnExclude1,
                m_RdBtnIncludeOnlyThese1, m_RdBtnInclude2, m_RdBtnExclude2, m_RdBtnIncludeOnlyThese2}, m_ErrorProvider);

        }

        /// <summary>
        /// Compares one inclusion choice with its original and sets or clears the change icons on
        /// its three buttons.
        /// </summary>
        private void ProcessRadioBtnsForChange(InclusionType original, InclusionType current, RadioButton rdBtn1, 
            RadioButton rdBtn2, RadioButton rdBtn3)
        {
            if (!current.Equals(original))
            {
                // For example, with original Include and current Exclude, the long name of
                // Include, uppercase without spaces, becomes the old value passed to
                // SetChangeIconForCheckedRadioBtns with the three buttons.
                string oldValue = BaseUtilities.GetEnumString(original, 
                    DataValueType.eStringNoSpace, StringType.eLongName, StringCasing.Upper, true);
                // All three are cleared first, so no icon stays on a button that was checked
                // before the new icon is set.
                ClearIcons(rdBtn1);
                ClearIcons(rdBtn2);
                ClearIcons(rdBtn3);
                UIControlUtilities.SetChangeIconForCheckedRadioBtns(
                    new RadioButton[] {rdBtn1, rdBtn2, rdBtn3}, 
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValue, m_ToolTip);
            }
            else
            {
                // With no change, no button of the group keeps an icon.
                ClearIcons(rdBtn1);
                ClearIcons(rdBtn2);
                ClearIcons(rdBtn3);
            }

        }

        /// <summary>
        /// Needs all four set fields assigned, which the ParameterSets setter does before its first
        /// call here. It runs after every click, refill and accepted text value.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            ProcessRadioBtnsForChange(m_OriResults.NoIsotopeCpds, m_CurrResults.NoIsotopeCpds, m_RdBtnInclude1, 
                m_RdBtnExclude1, m_RdBtnIncludeOnlyThese1);
            ProcessRadioBtnsForChange(m_OriResults.NoMassCpds, m_CurrResults.NoMassCpds, m_RdBtnInclude2, 
                m_RdBtnExclude2, m_RdBtnIncludeOnlyThese2);

            // The original's extended value string is handed over as the old value for the text
            // box.
            string oldValString = m_OriProcessing[PSetZenveDexProcessing.KeyMaxPeaksPerSpectrum].ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrProcessing, m_OriProcessing, m_TextMaxPeaks,
                 m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValString, m_ToolTip);
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Tick handling is left to the shared utility.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Raised on each key press in the max-peaks box, before the value is parsed.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control ctl = sender as Control;
            // GetError yields an empty string when no error is set, so this branch runs only while
            // an error or warning is shown for the box.
            if (m_ErrorProvider.GetError(ctl) != "" || m_WarningProvider.GetError(ctl) != "")
            {
                // A key press while an icon is shown removes it and always sends the event,
                // leaving m_EventRaised untouched.
                ClearIcons(ctl);
                //Any change, throw out the RSD 'Valid' Signal
                ParamControlPartialDataEventHandler pdch = PartialDataChangeEvent_;
                // Fired asynchronously with this control as sender and empty arguments.
                EventHelper.FireEventAsynchronously(pdch, new object[] { this, EventArgs.Empty });
                return;
            }
            //if nothing is changed, but the event is not thrown yet, 
            //throw out the 'Valid' signal , but only once.
            if (!m_EventRaised)
            {
                ParamControlPartialDataEventHandler pdch = PartialDataChangeEvent_;
                EventHelper.FireEventAsynchronously(pdch, new object[] { this, EventArgs.Empty });
                // Further key presses send nothing until ParameterSets loads sets again or an
                // error or warning appears on the box.
                m_EventRaised = true;
            }
        }

		#endregion

        #region Public Events

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Synchronized locks on the instance, so add and remove cannot interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                PartialDataChangeEvent_ += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                PartialDataChangeEvent_ -= value;
            }
        }
        #endregion

        #region Event Handlers

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Passes group-box presses to this control's own OnMouseDown unchanged, so MouseDown
            // subscribers see them with a location relative to the group box.
            base.OnMouseDown(e);
        }

        private void m_RdBtnIncludeOnlyThese2_Click(object sender, EventArgs e)
        {
            // The choice is stored at once, then icons and validation are redone, and the same
            // three steps follow in each radio handler below.
            m_CurrResults.NoMassCpds = InclusionType.OnlyThese;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RdBtnExclude2_Click(object sender, EventArgs e)
        {
            m_CurrResults.NoMassCpds = InclusionType.Exclude;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RdBtnInclude2_Click(object sender, EventArgs e)
        {
            m_CurrResults.NoMassCpds = InclusionType.Include;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RdBtnIncludeOnlyThese1_Click(object sender, EventArgs e)
        {
            m_CurrResults.NoIsotopeCpds = InclusionType.OnlyThese;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RdBtnExclude1_Click(object sender, EventArgs e)
        {
            m_CurrResults.NoIsotopeCpds = InclusionType.Exclude;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RdBtnInclude1_Click(object sender, EventArgs e)
        {
            m_CurrResults.NoIsotopeCpds = InclusionType.Include;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Runs when focus leaves the box, and AssignValueToParameter receives the cancel arguments
        /// along with the current processing set.
        /// </summary>
        private void m_TextMaxPeaks_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrProcessing, m_WarningProvider,
                m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                // Icons and validation are redone only when the utility returns true, and
                // otherwise this handler does nothing more.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, while base cleanup
			// runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_TextMaxPeaks = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_RdBtnIncludeOnlyThese1 = new System.Windows.Forms.RadioButton();
            this.m_RdBtnExclude1 = new System.Windows.Forms.RadioButton();
            this.m_RdBtnInclude1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_RdBtnIncludeOnlyThese2 = new System.Windows.Forms.RadioButton();
            this.m_RdBtnExclude2 = new System.Windows.Forms.RadioButton();
            this.m_RdBtnInclude2 = new System.Windows.Forms.RadioButton();

            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_TextMaxPeaks);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 58);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced Parameters";
            // 
            // m_TextMaxPeaks
            // 
            this.m_TextMaxPeaks.Location = new System.Drawing.Point(211, 23);
            this.m_TextMaxPeaks.Name = "m_TextMaxPeaks";
            this.m_TextMaxPeaks.Size = new System.Drawing.Size(71, 22);
            this.m_TextMaxPeaks.TabIndex = 1;
            this.m_TextMaxPeaks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Maximum peaks per spectrum:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_RdBtnIncludeOnlyThese1);
            this.groupBox2.Controls.Add(this.m_RdBtnExclude1);
            this.groupBox2.Controls.Add(this.m_RdBtnInclude1);
            this.groupBox2.Location = new System.Drawing.Point(3, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(372, 60);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Compound without Isotopes";
            // 
            // m_RdBtnIncludeOnlyThese1
            // 
            this.m_RdBtnIncludeOnlyThese1.AutoSize = true;
            this.m_RdBtnIncludeOnlyThese1.Location = new System.Drawing.Point(208, 28);
            this.m_RdBtnIncludeOnlyThese1.Name = "m_RdBtnIncludeOnlyThese1";
            this.m_RdBtnIncludeOnlyThese1.Size = new System.Drawing.Size(143, 21);
            this.m_RdBtnIncludeOnlyThese1.TabIndex = 2;
            this.m_RdBtnIncludeOnlyThese1.TabStop = true;
            this.m_RdBtnIncludeOnlyThese1.Text = "Include only these";
            this.m_RdBtnIncludeOnlyThese1.UseVisualStyleBackColor = true;
            // 
            // m_RdBtnExclude1
            // 
            this.m_RdBtnExclude1.AutoSize = true;
            this.m_RdBtnExclude1.Location = new System.Drawing.Point(105, 28);
            this.m_RdBtnExclude1.Name = "m_RdBtnExclude1";
            this.m_RdBtnExclude1.Size = new System.Drawing.Size(78, 21);
            this.m_RdBtnExclude1.TabIndex = 1;
            this.m_RdBtnExclude1.TabStop = true;
            this.m_RdBtnExclude1.Text = "Exclude";
            this.m_RdBtnExclude1.UseVisualStyleBackColor = true;
            // 
            // m_RdBtnInclude1
            // 
            this.m_RdBtnInclude1.AutoSize = true;
            this.m_RdBtnInclude1.Location = new System.Drawing.Point(9, 28);
            this.m_RdBtnInclude1.Name = "m_RdBtnInclude1";
            this.m_RdBtnInclude1.Size = new System.Drawing.Size(74, 21);
            this.m_RdBtnInclude1.TabIndex = 0;
            this.m_RdBtnInclude1.TabStop = true;
            this.m_RdBtnInclude1.Text = "Include";
            this.m_RdBtnInclude1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_RdBtnIncludeOnlyThese2);
            this.groupBox3.Controls.Add(this.m_RdBtnExclude2);
            this.groupBox3.Controls.Add(this.m_RdBtnInclude2);
            this.groupBox3.Location = new System.Drawing.Point(3, 127);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(372, 60);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Compound without Masses";
            // 
            // m_RdBtnIncludeOnlyThese2
            // 
            this.m_RdBtnIncludeOnlyThese2.AutoSize = true;
            this.m_RdBtnIncludeOnlyThese2.Location = new System.Drawing.Point(208, 28);
            this.m_RdBtnIncludeOnlyThese2.Name = "m_RdBtnIncludeOnlyThese2";
            this.m_RdBtnIncludeOnlyThese2.Size = new System.Drawing.Size(143, 21);
            this.m_RdBtnIncludeOnlyThese2.TabIndex = 2;
            this.m_RdBtnIncludeOnlyThese2.TabStop = true;
            this.m_RdBtnIncludeOnlyThese2.Text = "Include only these";
            this.m_RdBtnIncludeOnlyThese2.UseVisualStyleBackColor = true;
            // 
            // m_RdBtnExclude2
            // 
            this.m_RdBtnExclude2.AutoSize = true;
            this.m_RdBtnExclude2.Location = new System.Drawing.Point(105, 28);
            this.m_RdBtnExclude2.Name = "m_RdBtnExclude2";
            this.m_RdBtnExclude2.Size = new System.Drawing.Size(78, 21);
            this.m_RdBtnExclude2.TabIndex = 1;
            this.m_RdBtnExclude2.TabStop = true;
            this.m_RdBtnExclude2.Text = "Exclude";
            this.m_RdBtnExclude2.UseVisualStyleBackColor = true;
            // 
            // m_RdBtnInclude2
            // 
            this.m_RdBtnInclude2.AutoSize = true;
            this.m_RdBtnInclude2.Location = new System.Drawing.Point(9, 28);
            this.m_RdBtnInclude2.Name = "m_RdBtnInclude2";
            this.m_RdBtnInclude2.Size = new System.Drawing.Size(74, 21);
            this.m_RdBtnInclude2.TabIndex = 0;
            this.m_RdBtnInclude2.TabStop = true;
            this.m_RdBtnInclude2.Text = "Include";
            this.m_RdBtnInclude2.UseVisualStyleBackColor = true;

            // 
            // ZenveDexFactoryControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ZenveDexFactoryControl";
            this.Size = new System.Drawing.Size(379, 192);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
