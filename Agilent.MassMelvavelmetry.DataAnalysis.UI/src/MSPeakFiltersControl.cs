/*
 * Provides a WinForms editor for a peak-filter parameter set. Four check boxes switch single bits
 * of the set's PeakFilter flags, and four text boxes hold the signal-to-noise, absolute height,
 * relative height and maximum-count values. A caller hands in an original/current pair through
 * ParameterSets. The control then fills its widgets from the current set, flags differences from
 * the original with change icons, and validates the current set to show error icons. Check-box
 * clicks write straight into the current set's flags, while text is committed on Validating
 * through UIControlUtilities, and each edit is followed by the same refresh-then-validate
 * sequence. Keystrokes raise PartialDataChangeEvent asynchronously, throttled by m_EventRaised.
 */
using System; 
using System.Drawing; 
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Summary description for MSPeakFiltersControl.
	/// </summary>
    public class MSPeakFiltersControl : BaseUIParamControl, IParamControl
	{
        #region Local Constants

        /// <summary>
        /// Switch named "MSPeakFiltersControl"; the Trace.WriteLineIf calls in the IParamControl
        /// members write only when its level includes TraceInfo.
        /// </summary>
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("MSPeakFiltersControl", "MSPeakFiltersControl debugging");
        #endregion

        #region Member Variables
        /// <summary>
        /// Baseline set that the current values are compared against when change icons are chosen;
        /// it is read but never written to by this control.
        /// </summary>
        private PSetMSPeakFilter m_OriginalParamSet = null;
        /// <summary>
        /// Working set that every check-box click and committed text edit writes into, and the set
        /// that gets validated.
        /// </summary>
        private PSetMSPeakFilter m_CurrentParamSet = null;
        /// <summary>
        /// Filled in the constructor from the designer position of the signal-to-noise check box,
        /// after InitializeComponent has placed it.
        /// </summary>
        private System.Drawing.Point m_FirstCheckBoxLocation = new System.Drawing.Point();
        private System.Drawing.Point m_FirstLabelLocation = new System.Drawing.Point();
        private System.Drawing.Point m_FirstTextLocation = new System.Drawing.Point();

        // flag that indicates whether the event was raised or not
        private bool m_EventRaised = false;
        #endregion

        #region Form Objects
        /// <summary>
        /// Designer container disposed in Dispose when disposing is true and it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox m_GroupBoxPeakFilter;
        private System.Windows.Forms.GroupBox m_GroupBoxMaxPeaks;
        private System.Windows.Forms.TextBox m_TextMaxPeaks;
        private System.Windows.Forms.CheckBox m_CheckBoxMaxPeaks;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label m_LabelPeakFilter;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox m_CheckBoxRelPkHt;
        private System.Windows.Forms.Label m_LabelOp3;
        private System.Windows.Forms.TextBox m_TextRelPkHt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox m_CheckBoxAbsPkHt;
        private System.Windows.Forms.Label m_LabelOp2;
        private System.Windows.Forms.TextBox m_TextAbsPkHt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox m_TextSnr;
        private System.Windows.Forms.Label m_LabelOp1;
        private System.Windows.Forms.CheckBox m_CheckBoxSnr;
        /// <summary>
        /// Starts as true; the IParamControl.ShowErrorProviderIcons property reads and writes this
        /// field.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// constructor
        /// </summary>
        public MSPeakFiltersControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // These reads must follow InitializeComponent, because before it runs the controls do
            // not exist yet.
            m_FirstCheckBoxLocation = m_CheckBoxSnr.Location;
            m_FirstLabelLocation = m_LabelOp1.Location;
            m_FirstTextLocation = m_TextSnr.Location;

            // put the parameter object tag on the UI control
            AssociateControlsWithParameters();
            // attach events to the UI controls -- for doing error checking
            m_CheckBoxSnr.Click += new System.EventHandler(m_CheckBoxSnr_Click);
            // Each check box gets its own Click handler because each one toggles a different
            // PeakFilterType bit.
            m_CheckBoxAbsPkHt.Click += new System.EventHandler(m_CheckBoxAbsPkHt_Click);
            m_CheckBoxRelPkHt.Click += new System.EventHandler(m_CheckBoxRelPkHt_Click);
            m_CheckBoxMaxPeaks.Click += new System.EventHandler(m_CheckBoxMaxPeaks_Click);
            // Validate to validate before data goes to parameter check event
			m_TextSnr.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            // All four text boxes share one Validating handler, which commits the typed text into
            // m_CurrentParamSet; the maximum-count box, which holds an ILongParameter, is wired to
            // the same handler.
            m_TextAbsPkHt.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            m_TextRelPkHt.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);
            m_TextMaxPeaks.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValueValidating);

            // Any keystroke in a value box may raise PartialDataChangeEvent, so listeners learn of
            // an edit before Validating commits it.
            m_TextSnr.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TextAbsPkHt.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TextRelPkHt.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TextMaxPeaks.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            
            // add an event to the timer - for showing tool tip
            m_Timer.Tick +=new EventHandler(m_Timer_Tick);
            // create the number of ParamSets to be handled
            m_PSets = new PSetReferences[1];

            // pass mouse down on the containers on to the control
            m_GroupBoxMaxPeaks.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            // Mouse-downs on the group boxes, panels and caption label are forwarded so that a
            // click anywhere in the layout reaches this control's own OnMouseDown.
            m_GroupBoxPeakFilter.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            panel1.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            panel2.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            panel3.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            panel4.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            panel5.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
            m_LabelPeakFilter.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
        }
        #endregion

        #region IParamControl Members

        /// <summary>
        /// Forces validation of the current control.
        /// Important for recovering validation when users have entered bad values and moved to another dialog.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            // The forced validation itself is done by the base class.
            DoForcedValidation();
        }

        ///<summary>
        /// Used to determine if the original and current parameter sets are equal or not
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The comparison of the original and current sets is done by the base class, using the
            // pair stored in m_PSets.
            return this.AreAllParameterSetsEqual();
        }

        /// <summary>
        /// used to set the current parameter set values to default values
        /// </summary>
        void IParamControl.Default()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The widgets are refreshed only when the base class reports that the sets were set to
            // defaults; otherwise the UI is left as it is.
            if (this.SetParameterSetsToDefault())
            {
                // Order matters: PopulateUIControl sets each text box's Enabled state, which
                // CheckForChangesAndSetIcon then reads to decide which boxes to compare, and stale
                // errors are cleared before validation shows the new ones.
                this.PopulateUIControl(this.m_CurrentParamSet);
                this.CheckForChangesAndSetIcon();
                this.ResetErrorState();
                this.ValidateCurrentParameterSet();
            }
        }
        /// <summary>
        /// Gets the error message for the current parameter. 
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                // m_ErrorInfo is passed by ref to ProcessInvalidParameter during validation, so
                // this returns whatever text the last validation pass left there.
                return m_ErrorInfo;
            }
        }

        /// <summary>
        /// returns true if the current parameter set is valid
        /// </summary>
        /// <returns>execution result(true or false)</returns>
        bool IParamControl.IsCurrentSetValid() 
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The validity check is done by the base class.
            return this.AreCurrentSetsValid();
        }

        /// <summary>
        /// used to reset the parameter set values back to original values
        /// </summary>
        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same refresh sequence as Default, run only when ResetUIControl reports success.
            if (this.ResetUIControl())
            {
                this.PopulateUIControl(this.m_CurrentParamSet);
                this.CheckForChangesAndSetIcon();
                this.ResetErrorState();
                this.ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// currentparameterset
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                // The single-set accessors are not supported here; callers must supply and read
                // the pair through ParameterSets, and any use of these properties throws
                // NotSupportedException.
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// original parameterset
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
        /// Gets or sets the relevant ParameterSets for the control.
        /// They can be derived from IParameterSet.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get 
            {
                // Returns the one-element array created in the constructor, not the array most
                // recently assigned.
                return m_PSets;
            }
            set
            {
                // A null assignment is ignored and leaves the current pair and widgets unchanged.
                if (value != null)
                {
                    PSetMSPeakFilter oOriginalPSet = null;
                    PSetMSPeakFilter oCurrentPSet = null;
                    // The entries are scanned in order and the first one whose original and
                    // current sets are both PSetMSPeakFilter wins. For example, with [other type,
                    // match A, match B], A is loaded and B is ignored; if no entry matches,
                    // nothing changes.
                    foreach (PSetReferences psets in value)
                    {
                        oOriginalPSet = psets.OriginalPSet as PSetMSPeakFilter;
                        if (oOriginalPSet != null)
                        {
                            oCurrentPSet = psets.CurrentPSet as PSetMSPeakFilter;
                            if (oCurrentPSet != null)
                            {
                                m_OriginalParamSet = oOriginalPSet;
                                m_CurrentParamSet = oCurrentPSet;
                                // The chosen pair is also copied into slot 0 of m_PSets, so the
                                // getter and the base-class comparison work on the same objects as
                                // the widgets.
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // Fill the widgets first, then compute change icons from the new
                                // Enabled states, then validate; the same order is used in
                                // Default, Reset and the click handlers.
                                this.PopulateUIControl(m_CurrentParamSet);
                                this.CheckForChangesAndSetIcon();
                                this.ValidateCurrentParameterSet();
                                // A newly loaded pair starts a fresh edit, so the next keystroke
                                // may raise PartialDataChangeEvent again.
                                m_EventRaised = false;
                                // break after processing the first pair of compatible PSets
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the m_ShowErrorProviderIcons member.
        /// This is used if the calling application does not need to show error providers.
        /// If this set to false, the UI will not display any error provider messages.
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


        /// <summary>
        /// partialdatachangeevent
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion
        /// <summary>
        /// associate the UI controls with the corresponding parameter names
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // The Tag holds the parameter key each control edits. All four check boxes share the
            // key of the single PeakFilter flags value, while each text box carries the key of its
            // own threshold.
            m_CheckBoxSnr.Tag = PSetMSPeakFilter.KeyPeakFilter;
            m_CheckBoxAbsPkHt.Tag = PSetMSPeakFilter.KeyPeakFilter;
            m_CheckBoxRelPkHt.Tag = PSetMSPeakFilter.KeyPeakFilter;
            m_CheckBoxMaxPeaks.Tag = PSetMSPeakFilter.KeyPeakFilter;

            m_TextAbsPkHt.Tag = PSetMSPeakFilter.KeyPeakHeightAbsThreshold;
            m_TextRelPkHt.Tag = PSetMSPeakFilter.KeyPeakHeightPctThreshold;
            m_TextSnr.Tag = PSetMSPeakFilter.KeySnrThreshold;
            m_TextMaxPeaks.Tag = PSetMSPeakFilter.KeyMaximumPeakCount ;
        }

        /// <summary>
        /// Adjust the location of the UI controls according to the availability of any associated
        /// parameters.
        /// </summary>
        /// <param name="paramSet">PSet to be displayed fromThe UI control</param>
        private void AdjustLocationOfControls(PSetMSPeakFilter paramSet)
        {
            // Hides the whole row panel when the matching parameter is not applicable; because the
            // rows dock to the top, the rows below it move up into the gap. The maximum-count
            // group is handled in PopulateUIControl instead.
            if (!paramSet[PSetMSPeakFilter.KeySnrThreshold].Applicable)
            {
                panel1.Visible = false;
            }
            else
            {
                panel1.Visible = true;
            }
            if (!paramSet[PSetMSPeakFilter.KeyPeakHeightAbsThreshold].Applicable)
            {
                panel2.Visible = false;
            }
            else
            {
                panel2.Visible = true;
            }
            if (!paramSet[PSetMSPeakFilter.KeyPeakHeightPctThreshold].Applicable)
            {
                panel3.Visible = false;
            }
            else
            {
                panel3.Visible = true;
            }
        }

        /// <summary>
        /// populates the UI control
        /// </summary>
        /// <param name="paramSet">paramset</param>
        private void PopulateUIControl(PSetMSPeakFilter paramSet)
        {
            // Each row's check box, operator label and text box are shown or hidden together,
            // based on the Applicable flag of that row's parameter.
            if (paramSet[PSetMSPeakFilter.KeySnrThreshold].Applicable)
            {
                m_CheckBoxSnr.Visible = true;
                m_TextSnr.Visible = true;
                m_LabelOp1.Visible = true;
            }
            else
            {
                m_CheckBoxSnr.Visible = false;
                m_TextSnr.Visible = false;
                m_LabelOp1.Visible = false;
            }
            if (paramSet[PSetMSPeakFilter.KeyPeakHeightAbsThreshold].Applicable)
            {
                m_CheckBoxAbsPkHt.Visible = true;
                m_TextAbsPkHt.Visible = true;
                m_LabelOp2.Visible = true;
            }
            else
            {
                m_CheckBoxAbsPkHt.Visible = false;
                m_TextAbsPkHt.Visible = false;
                m_LabelOp2.Visible = false;
            }
            if (paramSet[PSetMSPeakFilter.KeyPeakHeightPctThreshold].Applicable)
            {
                m_CheckBoxRelPkHt.Visible = true;
                m_TextRelPkHt.Visible = true;
                m_LabelOp3.Visible = true;
            }
            else
            {
                m_CheckBoxRelPkHt.Visible = false;
                m_TextRelPkHt.Visible = false;
                m_LabelOp3.Visible = false;
            }

            // Hides the containing panels as well, so hidden rows leave no empty band.
            AdjustLocationOfControls(paramSet);

            if (paramSet[PSetMSPeakFilter.KeyMaximumPeakCount].Applicable)
            {
                m_GroupBoxMaxPeaks.Visible = true;
            }
            else
            {
                m_GroupBoxMaxPeaks.Visible = false;
            }

            // Each filter is active when its bit is set in the PeakFilter flags. For example,
            // PeakFilter = SignalToNoiseThreshold | MaximumCount checks and enables the
            // signal-to-noise and maximum-count rows, and unchecks and disables the two height
            // rows.
            if ((paramSet.PeakFilter & PeakFilterType.SignalToNoiseThreshold) == PeakFilterType.SignalToNoiseThreshold)
            {
                m_CheckBoxSnr.Checked = true;
                m_TextSnr.Enabled = true;
            }
            else
            {
                m_CheckBoxSnr.Checked = false;
                m_TextSnr.Enabled = false;
                // A disabled box keeps no stale error, change or warning icon from earlier edits.
                this.ClearIcons(m_TextSnr);
            }
            if ((paramSet.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) == PeakFilterType.PeakHeightAbsThreshold) 
            {
                m_CheckBoxAbsPkHt.Checked = true;
                m_TextAbsPkHt.Enabled = true;
            }
            else
            {
                m_CheckBoxAbsPkHt.Checked = false;
                m_TextAbsPkHt.Enabled = false;
                this.ClearIcons(m_TextAbsPkHt);
            }
            if ((paramSet.PeakFilter & PeakFilterType.PeakHeightPctThreshold) == PeakFilterType.PeakHeightPctThreshold)
            {
                m_CheckBoxRelPkHt.Checked = true;
                m_TextRelPkHt.Enabled = true;
            }
            else
            {
                m_CheckBoxRelPkHt.Checked = false;
                m_TextRelPkHt.Enabled = false;
                this.ClearIcons(m_TextRelPkHt);
            }
            if ((paramSet.PeakFilter & PeakFilterType.MaximumCount) == PeakFilterType.MaximumCount)
            {
                m_CheckBoxMaxPeaks.Checked = true;
                m_TextMaxPeaks.Enabled = true;
            }
            else
            {
                m_CheckBoxMaxPeaks.Checked = false;
                m_TextMaxPeaks.Enabled = false;
                this.ClearIcons(m_TextMaxPeaks);
            }
            // Every text box is filled whether or not its filter is enabled, so the stored value
            // is still shown greyed out and is ready when the box is checked again.
            m_TextSnr.Text = ((IDoubleParameter) paramSet[PSetMSPeakFilter.KeySnrThreshold]).ValueString;
            m_TextAbsPkHt.Text = ((IDoubleParameter)paramSet[PSetMSPeakFilter.KeyPeakHeightAbsThreshold]).ValueString;
            m_TextRelPkHt.Text = ((IDoubleParameter)paramSet[PSetMSPeakFilter.KeyPeakHeightPctThreshold]).ValueString;
            // The maximum count is read through ILongParameter, while the three thresholds are
            // read through IDoubleParameter.
            m_TextMaxPeaks.Text = ((ILongParameter)paramSet[PSetMSPeakFilter.KeyMaximumPeakCount]).ValueString;
        }

        /// <summary>
        /// Validates the Current PSet and displays error messages, if needed.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // When the whole set is valid, only the error icons are cleared; change and warning
            // icons set elsewhere stay in place.
            if (m_CurrentParamSet.Validate())
            {
                this.ResetErrorState();
            }
            else
            {
                // always check for errors first, because errors need to be reported first
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxSnr, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                // Each of the eight controls is passed to ProcessInvalidParameter in turn, check
                // boxes first, then text boxes, and each call can update m_ErrorInfo through the
                // ref argument.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxAbsPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxRelPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxMaxPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextSnr, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextAbsPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextRelPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        /// <summary>
        /// Resets the error state of all the UI Controls
        /// </summary>
        private void ResetErrorState()
        {
                // Clears only the error provider; change and warning icons are left for
                // CheckForChangesAndSetIcon and ClearIcons to manage.
                m_ErrorProvider.SetError(m_CheckBoxSnr, "");
                m_ErrorProvider.SetError(m_CheckBoxAbsPkHt, "");
                m_ErrorProvider.SetError(m_CheckBoxRelPkHt, "");
                m_ErrorProvider.SetError(m_CheckBoxMaxPeaks, "");

                m_ErrorProvider.SetError(m_TextSnr, "");
                m_ErrorProvider.SetError(m_TextAbsPkHt, "");
                m_ErrorProvider.SetError(m_TextRelPkHt, "");
                m_ErrorProvider.SetError(m_TextMaxPeaks, "");
        }

        /// <summary>
        /// Compares one check box with the same bit in the original set and shows a change icon
        /// when they differ. For example, if the original PeakFilter lacks PeakHeightAbsThreshold
        /// and the box is now checked, the message reports that the original was Unchecked.
        /// </summary>
        private void ProceesCheckBox(CheckBox checkBox, PeakFilterType peakFilterType)
        {
            if (checkBox.Checked)
            {
                if ((m_OriginalParamSet.PeakFilter & peakFilterType) != peakFilterType)
                {
                    // Other icons on the box are removed first, so the change icon is the only
                    // marker shown when the state differs from the original.
                    UIControlUtilities.ClearIcons(checkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(checkBox, "This value has changed. The original value was Unchecked");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "This value has changed. The original value was Unchecked");
                }
                else
                {
                    // The box matches the original, so any change icon and tooltip text is
                    // removed.
                    m_ChangeProvider.SetError(checkBox, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "");
                }
            }
            else
            {
                // Unchecked box whose bit is set in the original, so it counts as a change back
                // from Checked.
                if ((m_OriginalParamSet.PeakFilter & peakFilterType) == peakFilterType)
                {
                    UIControlUtilities.ClearIcons(checkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(checkBox, "This value has changed. The original value was Checked");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "This value has changed. The original value was Checked");
                }
                else
                {
                    m_ChangeProvider.SetError(checkBox, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "");
                }
            }

        }
        /// <summary>
        /// Checks for changes in the PSet values and sets the property icons accordingly.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            // All four check boxes are compared against the original flags each time, not only the
            // one that changed.
            ProceesCheckBox(m_CheckBoxSnr, PeakFilterType.SignalToNoiseThreshold);
            ProceesCheckBox(m_CheckBoxAbsPkHt, PeakFilterType.PeakHeightAbsThreshold);
            ProceesCheckBox(m_CheckBoxRelPkHt, PeakFilterType.PeakHeightPctThreshold);            
            ProceesCheckBox(m_CheckBoxMaxPeaks, PeakFilterType.MaximumCount);

            // Only enabled text boxes are compared, because PopulateUIControl and the click
            // handlers clear icons from disabled boxes and a changed value there would not take
            // effect. The original parameter's ExtendedValueString is passed to the utility along
            // with both sets.
            if (m_TextSnr.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextSnr, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                    ((IDoubleParameter)m_OriginalParamSet[PSetMSPeakFilter.KeySnrThreshold]).ExtendedValueString,
                    m_ToolTip);
            }
            if (m_TextAbsPkHt.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextAbsPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                    ((IDoubleParameter)m_OriginalParamSet[PSetMSPeakFilter.KeyPeakHeightAbsThreshold]).ExtendedValueString,
                    m_ToolTip);
            }
            if (m_TextRelPkHt.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextRelPkHt, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                    ((IDoubleParameter)m_OriginalParamSet[PSetMSPeakFilter.KeyPeakHeightPctThreshold]).ExtendedValueString,
                    m_ToolTip);
            }
            if (m_TextMaxPeaks.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextMaxPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                    ((ILongParameter)m_OriginalParamSet[PSetMSPeakFilter.KeyMaximumPeakCount]).ExtendedValueString,
                    m_ToolTip);
            }
        }

		/// <summary>
		/// Handles the Timer's Tick event
		/// </summary>
		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			// The tooltip timer's tick handling is delegated to UIControlUtilities.
			UIControlUtilities.HandleTimerEvent(m_Timer);
		}

		/// <summary>
		/// Clears the error/change/warning icons on the referenced control
		/// </summary>
		private void ClearIcons(Control control)
		{
			// Removes all three provider icons and the tooltip from one control.
			UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
		}

		/// <summary>
		/// Runs when focus leaves one of the four value boxes. AssignValueToParameter writes the
		/// text into m_CurrentParamSet and gets the CancelEventArgs, so it can cancel leaving the
		/// box.
		/// </summary>
		private void OnDoubleValueValidating(Object sender, CancelEventArgs e)
		{
			if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, 
				m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, 
                m_ErrorInfo, e, m_ToolTip))
            {
                // Runs only when the utility reports success; the icons are then recomputed and
                // the set revalidated, in the same order used elsewhere.
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
                // A committed value ends the current edit, so the next keystroke may raise
                // PartialDataChangeEvent again.
                m_EventRaised = false;
            }
		}

        /// <summary>
        /// Records the change in the underlying parameter set
        /// </summary>
        private void m_CheckBoxMaxPeaks_Click(object sender, System.EventArgs e)
        {
			// By the time Click fires, Checked already shows the new state. The bit is set with OR
			// or cleared with AND of its complement, leaving the other filters alone; for example,
			// SignalToNoiseThreshold | MaximumCount becomes SignalToNoiseThreshold on uncheck.
			if (m_CheckBoxMaxPeaks.Checked)
			{
				m_CurrentParamSet.PeakFilter |= PeakFilterType.MaximumCount;
				m_TextMaxPeaks.Enabled = true;
			}
			else
			{
				m_CurrentParamSet.PeakFilter &= ~PeakFilterType.MaximumCount;
				m_TextMaxPeaks.Enabled = false;
                // The disabled box keeps its text but loses its icons.
                this.ClearIcons(m_TextMaxPeaks);
			}
            // Recompute the icons before validating, so the validation pass can add error icons on
            // top.
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Records the change in the underlying parameter set
        /// </summary>
        private void m_CheckBoxRelPkHt_Click(object sender, System.EventArgs e)
        {
			// Same pattern as the maximum-count handler, applied to the PeakHeightPctThreshold bit
			// and the relative-height box.
			if (m_CheckBoxRelPkHt.Checked)
			{
				m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightPctThreshold;
				m_TextRelPkHt.Enabled = true;
			}
			else
			{
				m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightPctThreshold;
				m_TextRelPkHt.Enabled = false;
                this.ClearIcons(m_TextRelPkHt);
			}
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Records the change in the underlying parameter set
        /// </summary>
        private void m_CheckBoxAbsPkHt_Click(object sender, System.EventArgs e)
        {
			// Same pattern, applied to the PeakHeightAbsThreshold bit and the absolute-height box.
			if (m_CheckBoxAbsPkHt.Checked)
			{
				m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightAbsThreshold;
				m_TextAbsPkHt.Enabled = true;
			}
			else
			{
				m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightAbsThreshold;
				m_TextAbsPkHt.Enabled = false;
                this.ClearIcons(m_TextAbsPkHt);
			}
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Records the change in the underlying parameter set
        /// </summary>
        private void m_CheckBoxSnr_Click(object sender, System.EventArgs e)
        {
			// Same pattern, applied to the SignalToNoiseThreshold bit and the signal-to-noise box.
			if (m_CheckBoxSnr.Checked)
			{
				m_CurrentParamSet.PeakFilter |= PeakFilterType.SignalToNoiseThreshold;
				m_TextSnr.Enabled = true;
			}
			else
			{
				m_CurrentParamSet.PeakFilter &= ~PeakFilterType.SignalToNoiseThreshold;
				m_TextSnr.Enabled = false;
                this.ClearIcons(m_TextSnr);
			}
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }
        /// <summary>
        /// executes when the mouse is moved down on groupbox
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void OnMouseDownOnGroupBox(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Passes the event arguments on unchanged, so the coordinates are those of the child
            // container that received the click.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// KeyPress handler shared by the four value boxes; it tells listeners that the user has
        /// begun an edit that is not yet committed.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;

            // ErrorProvider.GetError returns an empty string when a control has no error, so a
            // non-empty value means the box is currently flagged.
            if ((m_ErrorProvider.GetError(control) != "") || (m_WarningProvider.GetError(control) != ""))
            {
                // Typing into a flagged box removes its icons at once and always raises the event,
                // whatever the throttle flag says; this path returns early and does not change
                // m_EventRaised.
                this.ClearIcons(control);
                EventHelper.FireEventAsynchronously(this.PartialDataChangeEvent, this, EventArgs.Empty);
                return;
            }

            // The PartialDataChangeEvent is raised at most once per edit. This flag is cleared
            // when a new pair is assigned through ParameterSets or when Validating commits a
            // value, so later keystrokes in any of the four text boxes stay silent until then.
            if (m_EventRaised)
                return;

            // Raise the event one time.The flag is reset after the process of validating
            // the data and applying the right format.
            EventHelper.FireEventAsynchronously(this.PartialDataChangeEvent, this, EventArgs.Empty);
            // Set only after firing, so the first keystroke of an edit raises the event and the
            // rest do not.
            m_EventRaised = true;
        }

        #region UIControl Generated By designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for an explicit Dispose call, not during
            // finalization, and then always lets the base class release its own resources.
            if (disposing && ( components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_GroupBoxPeakFilter = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_CheckBoxRelPkHt = new System.Windows.Forms.CheckBox();
            this.m_LabelOp3 = new System.Windows.Forms.Label();
            this.m_TextRelPkHt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_CheckBoxAbsPkHt = new System.Windows.Forms.CheckBox();
            this.m_LabelOp2 = new System.Windows.Forms.Label();
            this.m_TextAbsPkHt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_TextSnr = new System.Windows.Forms.TextBox();
            this.m_LabelOp1 = new System.Windows.Forms.Label();
            this.m_CheckBoxSnr = new System.Windows.Forms.CheckBox();
            this.m_LabelPeakFilter = new System.Windows.Forms.Label();
            this.m_GroupBoxMaxPeaks = new System.Windows.Forms.GroupBox();
            this.m_TextMaxPeaks = new System.Windows.Forms.TextBox();
            this.m_CheckBoxMaxPeaks = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxPeakFilter.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_GroupBoxMaxPeaks.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxPeakFilter
            // 
            this.m_GroupBoxPeakFilter.AutoSize = true;
            this.m_GroupBoxPeakFilter.Controls.Add(this.panel4);
            this.m_GroupBoxPeakFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_GroupBoxPeakFilter.Location = new System.Drawing.Point(0, 0);
            this.m_GroupBoxPeakFilter.Name = "m_GroupBoxPeakFilter";
            this.m_GroupBoxPeakFilter.Size = new System.Drawing.Size(395, 109);
            this.m_GroupBoxPeakFilter.TabIndex = 0;
            this.m_GroupBoxPeakFilter.TabStop = false;
            this.m_GroupBoxPeakFilter.Text = "Peak filters";
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.m_LabelPeakFilter);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 18);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(389, 88);
            this.panel4.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 86);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(389, 20);
            this.panel5.TabIndex = 29;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.m_CheckBoxRelPkHt);
            this.panel3.Controls.Add(this.m_LabelOp3);
            this.panel3.Controls.Add(this.m_TextRelPkHt);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 64);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(389, 22);
            this.panel3.TabIndex = 28;
            // 
            // m_CheckBoxRelPkHt
            // 
            this.m_CheckBoxRelPkHt.AutoSize = true;
            this.m_CheckBoxRelPkHt.Location = new System.Drawing.Point(13, 2);
            this.m_CheckBoxRelPkHt.Name = "m_CheckBoxRelPkHt";
            this.m_CheckBoxRelPkHt.Size = new System.Drawing.Size(146, 20);
            this.m_CheckBoxRelPkHt.TabIndex = 24;
            this.m_CheckBoxRelPkHt.Text = "Relative peak height";
            // 
            // m_LabelOp3
            // 
            this.m_LabelOp3.AutoSize = true;
            this.m_LabelOp3.Location = new System.Drawing.Point(174, 3);
            this.m_LabelOp3.Name = "m_LabelOp3";
            this.m_LabelOp3.Size = new System.Drawing.Size(18, 16);
            this.m_LabelOp3.TabIndex = 26;
            this.m_LabelOp3.Text = ">=";
            // 
            // m_TextRelPkHt
            // 
            this.m_TextRelPkHt.Location = new System.Drawing.Point(194, 0);
            this.m_TextRelPkHt.Name = "m_TextRelPkHt";
            this.m_TextRelPkHt.Size = new System.Drawing.Size(80, 22);
            this.m_TextRelPkHt.TabIndex = 25;
            this.m_TextRelPkHt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "% of base peak";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_CheckBoxAbsPkHt);
            this.panel2.Controls.Add(this.m_LabelOp2);
            this.panel2.Controls.Add(this.m_TextAbsPkHt);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(389, 25);
            this.panel2.TabIndex = 27;
            // 
            // m_CheckBoxAbsPkHt
            // 
            this.m_CheckBoxAbsPkHt.AutoSize = true;
            this.m_CheckBoxAbsPkHt.Location = new System.Drawing.Point(13, 3);
            this.m_CheckBoxAbsPkHt.Name = "m_CheckBoxAbsPkHt";
            this.m_CheckBoxAbsPkHt.Size = new System.Drawing.Size(149, 20);
            this.m_CheckBoxAbsPkHt.TabIndex = 20;
            this.m_CheckBoxAbsPkHt.Text = "Absolute peak height";
            // 
            // m_LabelOp2
            // 
            this.m_LabelOp2.AutoSize = true;
            this.m_LabelOp2.Location = new System.Drawing.Point(174, 4);
            this.m_LabelOp2.Name = "m_LabelOp2";
            this.m_LabelOp2.Size = new System.Drawing.Size(18, 16);
            this.m_LabelOp2.TabIndex = 22;
            this.m_LabelOp2.Text = ">=";
            // 
            // m_TextAbsPkHt
            // 
            this.m_TextAbsPkHt.Location = new System.Drawing.Point(194, 1);
            this.m_TextAbsPkHt.Name = "m_TextAbsPkHt";
            this.m_TextAbsPkHt.Size = new System.Drawing.Size(80, 22);
            this.m_TextAbsPkHt.TabIndex = 21;
            this.m_TextAbsPkHt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(290, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 16);
            this.label1.TabIndex = 23;
            this.label1.Text = "counts";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_TextSnr);
            this.panel1.Controls.Add(this.m_LabelOp1);
            this.panel1.Controls.Add(this.m_CheckBoxSnr);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 24);
            this.panel1.TabIndex = 26;
            // 
            // m_TextSnr
            // 
            this.m_TextSnr.Location = new System.Drawing.Point(194, 1);
            this.m_TextSnr.Name = "m_TextSnr";
            this.m_TextSnr.Size = new System.Drawing.Size(80, 22);
            this.m_TextSnr.TabIndex = 19;
            this.m_TextSnr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelOp1
            // 
            this.m_LabelOp1.AutoSize = true;
            this.m_LabelOp1.Location = new System.Drawing.Point(174, 4);
            this.m_LabelOp1.Name = "m_LabelOp1";
            this.m_LabelOp1.Size = new System.Drawing.Size(18, 16);
            this.m_LabelOp1.TabIndex = 18;
            this.m_LabelOp1.Text = ">=";
            // 
            // m_CheckBoxSnr
            // 
            this.m_CheckBoxSnr.AutoSize = true;
            this.m_CheckBoxSnr.Location = new System.Drawing.Point(13, 3);
            this.m_CheckBoxSnr.Name = "m_CheckBoxSnr";
            this.m_CheckBoxSnr.Size = new System.Drawing.Size(113, 20);
            this.m_CheckBoxSnr.TabIndex = 14;
            this.m_CheckBoxSnr.Text = "Signal-to-noise";
            // 
            // m_LabelPeakFilter
            // 
            this.m_LabelPeakFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LabelPeakFilter.Location = new System.Drawing.Point(0, 0);
            this.m_LabelPeakFilter.Name = "m_LabelPeakFilter";
            this.m_LabelPeakFilter.Size = new System.Drawing.Size(389, 15);
            this.m_LabelPeakFilter.TabIndex = 25;
            this.m_LabelPeakFilter.Text = "   Retain peaks for which";
            this.m_LabelPeakFilter.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_GroupBoxMaxPeaks
            // 
            this.m_GroupBoxMaxPeaks.Controls.Add(this.m_TextMaxPeaks);
            this.m_GroupBoxMaxPeaks.Controls.Add(this.m_CheckBoxMaxPeaks);
            this.m_GroupBoxMaxPeaks.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_GroupBoxMaxPeaks.Location = new System.Drawing.Point(0, 109);
            this.m_GroupBoxMaxPeaks.Name = "m_GroupBoxMaxPeaks";
            this.m_GroupBoxMaxPeaks.Size = new System.Drawing.Size(395, 42);
            this.m_GroupBoxMaxPeaks.TabIndex = 3;
            this.m_GroupBoxMaxPeaks.TabStop = false;
            this.m_GroupBoxMaxPeaks.Text = "Maximum number of peaks";
            // 
            // m_TextMaxPeaks
            // 
            this.m_TextMaxPeaks.Location = new System.Drawing.Point(197, 16);
            this.m_TextMaxPeaks.Name = "m_TextMaxPeaks";
            this.m_TextMaxPeaks.Size = new System.Drawing.Size(80, 22);
            this.m_TextMaxPeaks.TabIndex = 1;
            this.m_TextMaxPeaks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_CheckBoxMaxPeaks
            // 
            this.m_CheckBoxMaxPeaks.AutoSize = true;
            this.m_CheckBoxMaxPeaks.Location = new System.Drawing.Point(16, 18);
            this.m_CheckBoxMaxPeaks.Name = "m_CheckBoxMaxPeaks";
            this.m_CheckBoxMaxPeaks.Size = new System.Drawing.Size(129, 20);
            this.m_CheckBoxMaxPeaks.TabIndex = 0;
            this.m_CheckBoxMaxPeaks.Text = "Limit to the largest";
            // 
            // MSPeakFiltersControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GroupBoxMaxPeaks);
            this.Controls.Add(this.m_GroupBoxPeakFilter);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "MSPeakFiltersControl";
            this.Size = new System.Drawing.Size(395, 157);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxPeakFilter.ResumeLayout(false);
            this.m_GroupBoxPeakFilter.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_GroupBoxMaxPeaks.ResumeLayout(false);
            this.m_GroupBoxMaxPeaks.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

    }
}
