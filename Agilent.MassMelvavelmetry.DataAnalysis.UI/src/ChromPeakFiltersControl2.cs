/*
 * A WinForms user control that edits a chromatographic peak filter parameter set. It offers a
 * Height/Area choice, two threshold rows (absolute and relative) and a maximum peak count row. The
 * host assigns ParameterSets, and PopulateUIControl copies the current set into the controls while
 * the event handlers are detached. Clicks on check boxes and radio buttons then set or clear bits
 * in m_CurrentParamSet.PeakFilter, and text box Validating writes values under the key held in
 * each box's Tag. After every edit CheckForChangesAndSetIcon marks differences from
 * m_OriginalParamSet, and ValidateCurrentParameterSet shows error icons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class ChromPeakFiltersControl2 : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Gates the Tm.Start trace lines written by the interface methods below.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ChromPeakFiltersControl2", "ChromPeakFiltersControl2 debugging");
        /// <summary>
        /// Baseline that the change icons and tooltips compare against; only the ParameterSets
        /// setter assigns it.
        /// </summary>
        private PSetChromPeakFilter2 m_OriginalParamSet;
        /// <summary>
        /// The set being edited; click handlers change its PeakFilter bits in place and text box
        /// validation writes its values.
        /// </summary>
        private PSetChromPeakFilter2 m_CurrentParamSet;
        /// <summary>
        /// Limits PartialDataChangeEvent to one firing while the edited box shows no error or
        /// warning; only the ParameterSets setter clears it again.
        /// </summary>
        private bool m_EventRaised;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Used by the GroupBox's constructor to initialize the UI control and enable default
        /// behavior.
        /// </summary>
        public ChromPeakFiltersControl2()
        {
            // Creates the controls, which AssociateControlsWithParameters and EnableEventHandlers
            // then touch; reversing the order would dereference null fields.
            InitializeComponent();

            //The AssociateControlsWithParameters() method must be called after the controls are
            //initialized in InitializeComponent().
            AssociateControlsWithParameters();

            // PopulateUIControl later detaches and reattaches this same set of handlers.
            EnableEventHandlers();

            //Attach the parent's Timer's Tick event to the subclass UI control, 
            //until Timer's constructor is fixed.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // A single slot, which the ParameterSets setter fills with the chosen original and
            // current sets.
            m_PSets = new PSetReferences[1];
        }

        //Call the base class to do the validation before the base class is invoked
        void IParamControl.ForceValidation()
        {
            // The validation itself is done by the base class.
            DoForcedValidation();
        }

        //The subclass UI control implements this method specifically for itself.
        bool IParamControl.AreParameterSetsEqual()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The comparison is done by the base class method.
            return AreAllParameterSetsEqual();
        }

        //The subclass UI control implements this method specifically for itself.
        void IParamControl.Default()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The UI is refreshed only when the base reports that the sets were changed to
            // defaults. Error icons are cleared before validation so that only errors for the new
            // values remain.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        //Read-only
        string IParamControl.ErrorMessage
        {
            get
            {
                // m_ErrorInfo is passed by ref to UIControlUtilities.ProcessInvalidParameter
                // during validation, so the text can change there.
                return m_ErrorInfo;
            }
        }

        //Call the base class directly wherever this method is called. If this method is 
        //called, it's from the parent class, in the IView interface.
        bool IParamControl.IsCurrentSetValid()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Validity is decided by the base class, not by this control's icons.
            return AreCurrentSetsValid();
        }

        //The subclass UI control implements this method specifically for itself.
        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same refresh sequence as Default, run only when ResetUIControl returns true.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        //Get/Set
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                //See comment in BaseUIParamControl class.
                if (value != null)
                {
                    // A null value or an array with no usable entry leaves the control's state
                    // unchanged.
                    PSetChromPeakFilter2 originalPSet = null;
                    PSetChromPeakFilter2 currentPSet = null;
                    foreach (PSetReferences set in value)
                    {
                        // Entries whose original or current set is not a PSetChromPeakFilter2 are
                        // skipped.
                        originalPSet = set.OriginalPSet as PSetChromPeakFilter2;
                        if (originalPSet != null)
                        {
                            currentPSet = set.CurrentPSet as PSetChromPeakFilter2;
                            if (currentPSet != null)
                            {
                                // Only references are stored, so edits made here change the
                                // current set object the caller passed in.
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = currentPSet;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // Fills the controls first, because CheckForChangesAndSetIcon and
                                // validation read their Checked, Enabled and Tag values.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                //Reset the event handling flag.
                                m_EventRaised = false;
                                // The first matching entry wins; later matching entries are
                                // ignored.
                                break;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get
            { return m_ShowErrorProviderIcons; }
            set
            { m_ShowErrorProviderIcons = value; }
        }

        //Don't turn off this setting for just this class. Turn it off for the parent.
        private bool m_ShowErrorProviderIcons = true;

        #region Events
        /// <summary>
        /// Event that alerts a container of a partial data change.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        #endregion

        /// <summary>
        /// Associates the UI Controls with the ParamSet keys. This ensures
        /// that the UI populates the controls associated with that key.
        /// 
        /// This method must be called AFTER the UI controls are initialized 
        /// in the call to InitializeComponent().
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            //Parent param set
            m_RadioBtnHeight.Tag = PSetChromPeakFilter2.KeyPeakFilter;
            // Both radio buttons and the three check boxes share the KeyPeakFilter tag because
            // they all edit the one PeakFilter flag field.
            m_RadioBtnArea.Tag = PSetChromPeakFilter2.KeyPeakFilter;

            m_CheckBoxAbs.Tag = PSetChromPeakFilter2.KeyPeakFilter;
            m_CheckBoxRel.Tag = PSetChromPeakFilter2.KeyPeakFilter;
            m_CheckBoxLimitMaxPeaks.Tag = PSetChromPeakFilter2.KeyPeakFilter;

            //Child param sets
            m_TextAbs.Tag = PSetChromPeakFilter2.KeyPeakHeightAbsThreshold;
            // These tags are the keys that validation writes to; the Abs and Rel tags are replaced
            // by the area keys whenever Area mode is shown.
            m_TextRel.Tag = PSetChromPeakFilter2.KeyPeakHeightPctThreshold;
            m_TextMaxPeaks.Tag = PSetChromPeakFilter2.KeyMaximumPeakCount;
        }

        /// <summary>
        /// Hook up event handlers.
        /// </summary>
        private void EnableEventHandlers()
        {
            //Parent param set.
            m_RadioBtnArea.Click += new EventHandler(m_RadioBtnArea_Click);
            // Subscribes to Click rather than CheckedChanged, so programmatic Checked assignments
            // in the populate methods do not run these handlers.
            m_RadioBtnHeight.Click += new EventHandler(m_RadioBtnHeight_Click);
            m_CheckBoxAbs.Click += new EventHandler(m_CheckBoxAbs_Click);
            m_CheckBoxRel.Click += new EventHandler(m_CheckBoxRel_Click);
            m_CheckBoxLimitMaxPeaks.Click += new EventHandler(m_CheckBoxLimitMaxPeaks_Click);

            //Child param sets.
            m_TextAbs.Validating += new CancelEventHandler(OnTextValueValidating);
            // Validating runs when focus leaves a box, and this is where typed text is stored into
            // the parameter set.
            m_TextRel.Validating += new CancelEventHandler(OnTextValueValidating);
            m_TextMaxPeaks.Validating += new CancelEventHandler(OnTextValueValidating);

            //Partial data change events.
            m_TextRel.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // Every keystroke in a value box may announce a partial data change to the container.
            m_TextAbs.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMaxPeaks.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            // Mouse presses on either group box are passed on to the control's own mouse handling.
            groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GroupBoxPeakNumber.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Removing a freshly created delegate detaches the matching one, since delegates with the
        /// same target and method compare equal. This list must mirror EnableEventHandlers, or
        /// repopulating would leave some handlers attached twice.
        /// </summary>
        private void DisableEventHandlers()
        {
            //Parent param set.
            m_RadioBtnArea.Click -= new EventHandler(m_RadioBtnArea_Click);
            m_RadioBtnHeight.Click -= new EventHandler(m_RadioBtnHeight_Click);
            m_CheckBoxAbs.Click -= new EventHandler(m_CheckBoxAbs_Click);
            m_CheckBoxRel.Click -= new EventHandler(m_CheckBoxRel_Click);
            m_CheckBoxLimitMaxPeaks.Click -= new EventHandler(m_CheckBoxLimitMaxPeaks_Click);

            //Child param sets.
            m_TextAbs.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextRel.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextMaxPeaks.Validating -= new CancelEventHandler(OnTextValueValidating);

            //Partial data change events.
            m_TextRel.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextAbs.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMaxPeaks.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GroupBoxPeakNumber.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        private void OnMouseDownOnGroupBox(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Raises this control's MouseDown event, so listeners on the control also see clicks
            // that land on a group box surface.
            base.OnMouseDown(e);
        }

        private void ThrowPartialDataChangeEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Control control = sender as Control;
            // GetError returns an empty string when no icon is set. A box showing an error or
            // warning fires on every keystroke and loses its icons. Otherwise only the first
            // keystroke fires until the flag is reset.
            if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
            {
                ClearIcons(control);

                //Fire a completition-refresh event.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
            else
            {
                // For example, typing "12" into a box with no error fires on '1' only, while a box
                // with an error fires for both keys.
                if (!m_EventRaised)
                {
                    //Fire the event right away for a valid value, it's asynchronous, 
                    //so this value should trigger only once anyway. (i.e. in the first write away)
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });

                    //Mark the condition has been met. The event was raised
                    m_EventRaised = true;
                }
            }
        }

        //This method is similar to the "static" function in the UIControlUtilities class. However, this particular form is 
        //somewhat unique. So keep this one here.
        private void PopulatePeakFilterRow(PeakFilterType filterFromPSet, PeakFilterType pkFilterType, CheckBox chkBox, TextBox textBox)
        {
            // The row counts as checked only when every bit of pkFilterType is set. For example,
            // with a filter of PeakHeightAbsThreshold|MaximumCount, the PeakHeightPctThreshold row
            // is unchecked and its text box disabled.
            if ((filterFromPSet & pkFilterType) == pkFilterType)
            {
                chkBox.Checked = true;
                textBox.Enabled = true;
            }
            else
            {
                chkBox.Checked = false;
                textBox.Enabled = false;
                // Icons are cleared so that a disabled row shows no stale error or change mark.
                ClearIcons(textBox);
            }
        }

        private void UpdateUIOnHtSelection(PSetChromPeakFilter2 paramSet)
        {
            // Radio states are set directly here because this runs only from PopulateUIControl,
            // while the Click handlers are detached.
            m_RadioBtnHeight.Checked = true;
            m_RadioBtnArea.Checked = false;
            ClearIcons(m_RadioBtnArea);

            m_CheckBoxAbs.Text = "Absolute peak height";
            // Retagging makes later validation write this box's text to the height key instead of
            // the area key.
            m_TextAbs.Tag = PSetChromPeakFilter2.KeyPeakHeightAbsThreshold;

            m_CheckBoxRel.Text = "Relative peak height";
            m_TextRel.Tag = PSetChromPeakFilter2.KeyPeakHeightPctThreshold;

            // The text is loaded even for a disabled row, so checking the box later shows the
            // stored value.
            m_TextAbs.Text = paramSet[PSetChromPeakFilter2.KeyPeakHeightAbsThreshold].ValueString;
            m_TextRel.Text = paramSet[PSetChromPeakFilter2.KeyPeakHeightPctThreshold].ValueString;

            PopulatePeakFilterRow(paramSet.PeakFilter, PeakFilterType.PeakHeightAbsThreshold, m_CheckBoxAbs, m_TextAbs);
            PopulatePeakFilterRow(paramSet.PeakFilter, PeakFilterType.PeakHeightPctThreshold, m_CheckBoxRel, m_TextRel);
        }
        private void UpdateUIOnAreaSelection(PSetChromPeakFilter2 paramSet)
        {
            m_RadioBtnHeight.Checked = false;
            ClearIcons(m_RadioBtnHeight);
            m_RadioBtnArea.Checked = true;

            m_CheckBoxAbs.Text = "Absolute peak area";
            m_TextAbs.Tag = PSetChromPeakFilter2.KeyPeakAreaAbsThreshold;

            m_CheckBoxRel.Text = "Relative peak area";
            m_TextRel.Tag = PSetChromPeakFilter2.KeyPeakAreaPctThreshold;

            m_TextAbs.Text = paramSet[PSetChromPeakFilter2.KeyPeakAreaAbsThreshold].ValueString;
            m_TextRel.Text = paramSet[PSetChromPeakFilter2.KeyPeakAreaPctThreshold].ValueString;

            PopulatePeakFilterRow(paramSet.PeakFilter, PeakFilterType.PeakAreaAbsThreshold, m_CheckBoxAbs, m_TextAbs);
            PopulatePeakFilterRow(paramSet.PeakFilter, PeakFilterType.PeakAreaPctThreshold, m_CheckBoxRel, m_TextRel);
        }
        #region " UI/Parameter validation/population methods "
        private void PopulateUIControl(PSetChromPeakFilter2 paramSet)
        {
            // Handlers are detached while the controls are filled and are attached again at the
            // end.
            DisableEventHandlers();

            // PeakFilterHeight decides whether the Abs and Rel rows show the height keys or the
            // area keys.
            if (paramSet.PeakFilterHeight == true)
            {
                UpdateUIOnHtSelection(paramSet);
            }
            else
            {
                UpdateUIOnAreaSelection(paramSet);
            }

            // The maximum count row is the same in both modes.
            PopulatePeakFilterRow(paramSet.PeakFilter, PeakFilterType.MaximumCount, m_CheckBoxLimitMaxPeaks, m_TextMaxPeaks);
            m_TextMaxPeaks.Text = paramSet[PSetChromPeakFilter2.KeyMaximumPeakCount].ValueString;

            EnableEventHandlers();
        }

        private void ClearIcons(System.Windows.Forms.Control control)
        {
            // Clears the error, change and warning icons and the tooltip of one control.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        private void ValidateCurrentParameterSet()
        {
            // The whole set is validated. On failure, each control is handed to
            // ProcessInvalidParameter together with the set. For filter-level problems the checked
            // radio button is used, so the icon appears next to the active mode.
            if ((m_CurrentParamSet.Validate()) == false)
            {
                Control control;
                if (m_RadioBtnHeight.Checked == true)
                {
                    control = m_RadioBtnHeight;
                }
                else
                {
                    control = m_RadioBtnArea;
                }

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextAbs, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextRel, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                           ref m_ErrorInfo, m_ToolTip);
            }
            else
            {
                // On success, only the error icons are removed; change and warning icons stay.
                ResetErrorState();
            }
        }

        /// <summary>
        /// Clears just the error provider on the five editable controls, leaving change and warning
        /// marks as they are.
        /// </summary>
        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_TextAbs, "");
            m_ErrorProvider.SetError(m_TextRel, "");
            m_ErrorProvider.SetError(m_TextMaxPeaks, "");
            m_ErrorProvider.SetError(m_RadioBtnArea, "");
            m_ErrorProvider.SetError(m_RadioBtnHeight, "");
        }
        #endregion

        #region Check For Change methods

        /// <summary>
        /// Returns the enum string of the first threshold bit found, checking height abs, height
        /// pct, area abs, then area pct, or null if none are set. For example, a filter of
        /// PeakHeightPctThreshold|PeakAreaAbsThreshold yields the PeakHeightPctThreshold string.
        /// </summary>
        private string GetPeakFilter(PSetChromPeakFilter paramSet)
        {
            string peakFilter = null;

            if ((paramSet.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) == PeakFilterType.PeakHeightAbsThreshold)
            {
                peakFilter = BaseUtilities.GetEnumString(PeakFilterType.PeakHeightAbsThreshold, true);
            }
            else if ((paramSet.PeakFilter & PeakFilterType.PeakHeightPctThreshold) == PeakFilterType.PeakHeightPctThreshold)
            {
                peakFilter = BaseUtilities.GetEnumString(PeakFilterType.PeakHeightPctThreshold, true);
            }
            else if ((paramSet.PeakFilter & PeakFilterType.PeakAreaAbsThreshold) == PeakFilterType.PeakAreaAbsThreshold)
            {
                peakFilter = BaseUtilities.GetEnumString(PeakFilterType.PeakAreaAbsThreshold, true);
            }
            else if ((paramSet.PeakFilter & PeakFilterType.PeakAreaPctThreshold) == PeakFilterType.PeakAreaPctThreshold)
            {
                peakFilter = BaseUtilities.GetEnumString(PeakFilterType.PeakAreaPctThreshold, true);
            }

            return peakFilter;
        }

        /// <summary>
        /// Only the first threshold bit set in current, checked in the same order as GetPeakFilter,
        /// is compared. When none of the first three bits are set, the area pct bit of original
        /// decides. For example, current HeightAbs with original HeightAbs|AreaPct returns false.
        /// </summary>
        private bool IsPeakFilterChanged(PSetChromPeakFilter original, PSetChromPeakFilter current)
        {
            if ((current.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) == PeakFilterType.PeakHeightAbsThreshold)
            {
                if ((original.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) != PeakFilterType.PeakHeightAbsThreshold)
                {
                    return true;
                }
            }
            else if ((current.PeakFilter & PeakFilterType.PeakHeightPctThreshold) == PeakFilterType.PeakHeightPctThreshold)
            {
                if ((original.PeakFilter & PeakFilterType.PeakHeightPctThreshold) != PeakFilterType.PeakHeightPctThreshold)
                {
                    return true;
                }
            }
            else if ((current.PeakFilter & PeakFilterType.PeakAreaAbsThreshold) == PeakFilterType.PeakAreaAbsThreshold)
            {
                if ((original.PeakFilter & PeakFilterType.PeakAreaAbsThreshold) != PeakFilterType.PeakAreaAbsThreshold)
                {
                    return true;
                }
            }
            else
            {
                if ((original.PeakFilter & PeakFilterType.PeakAreaPctThreshold) != PeakFilterType.PeakAreaPctThreshold)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// There are four cases. If both sets have the bit or both lack it, the change mark and
        /// tooltip are cleared. If only current has it, the mark reads "was Unchecked". If only
        /// original has it, it reads "was Checked". All icons are cleared before a change mark is
        /// set, so it replaces any other mark.
        /// </summary>
        private void ProcessChangeForCheckBox(PeakFilterType pkFilterType, CheckBox checkBox)
        {
            if ((m_CurrentParamSet.PeakFilter & pkFilterType) == pkFilterType)
            {
                if ((m_OriginalParamSet.PeakFilter & pkFilterType) != pkFilterType)
                {
                    UIControlUtilities.ClearIcons(checkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(checkBox, "This value has changed. The original value was Unchecked");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "This value has changed. The original value was Unchecked");
                }
                else
                {
                    m_ChangeProvider.SetError(checkBox, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "");
                }
            }
            else if ((m_OriginalParamSet.PeakFilter & pkFilterType) == pkFilterType)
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
            return;
        }

        private void CheckForChangesAndSetIcon()
        {
            //Clear Icons for the controls for some scenario when this function is called manually.
            ClearIcons(m_RadioBtnHeight);
            ClearIcons(m_RadioBtnArea);

            if (m_RadioBtnArea.Checked == true)
            {
                // For example, Area checked while the original set was in height mode marks the
                // Area button as changed.
                if (m_OriginalParamSet.PeakFilterHeight == true)
                {
                    m_ChangeProvider.SetError(m_RadioBtnArea, "This value has changed. The original value was Height");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnArea, "This value has changed. The original value was Height");
                }
            }
            else if (m_RadioBtnHeight.Checked == true)
            {
                if (m_OriginalParamSet.PeakFilterHeight == false)
                {
                    m_ChangeProvider.SetError(m_RadioBtnHeight, "This value has changed. The original value was Area");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnHeight, "This value has changed. The original value was Area");
                }
            }

            // Which bits the Abs and Rel check boxes are compared on depends on the mode. In
            // Height mode the Abs row is compared on PeakHeightAbsThreshold.
            if (m_RadioBtnHeight.Checked == true)
            {
                ProcessChangeForCheckBox(PeakFilterType.PeakHeightAbsThreshold, m_CheckBoxAbs);
                ProcessChangeForCheckBox(PeakFilterType.PeakHeightPctThreshold, m_CheckBoxRel);
                ProcessChangeForCheckBox(PeakFilterType.MaximumCount, m_CheckBoxLimitMaxPeaks);
            }
            else
            {
                ProcessChangeForCheckBox(PeakFilterType.PeakAreaAbsThreshold, m_CheckBoxAbs);
                ProcessChangeForCheckBox(PeakFilterType.PeakAreaPctThreshold, m_CheckBoxRel);
                ProcessChangeForCheckBox(PeakFilterType.MaximumCount, m_CheckBoxLimitMaxPeaks);
            }

            // Only enabled boxes are compared. The original text comes from the key in the box's
            // Tag, so it matches the current mode.
            if (m_TextAbs.Enabled == true)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_TextAbs, m_ErrorProvider, m_ChangeProvider,
                                                                  m_WarningProvider,
                                                                  m_OriginalParamSet[m_TextAbs.Tag.ToString()].ExtendedValueString,
                                                                  m_ToolTip);
            }
            if (m_TextRel.Enabled == true)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_TextRel, m_ErrorProvider, m_ChangeProvider,
                                                                  m_WarningProvider,
                                                                  m_OriginalParamSet[m_TextRel.Tag.ToString()].ExtendedValueString,
                                                                  m_ToolTip);
            }
            if (m_TextMaxPeaks.Enabled == true)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_TextMaxPeaks, m_ErrorProvider, m_ChangeProvider,
                                                                  m_WarningProvider,
                                                                  (m_OriginalParamSet[PSetChromPeakFilter2.KeyMaximumPeakCount] as ILongParameter).ExtendedValueString,
                                                                  m_ToolTip);
            }
        }
        #endregion

        #region Event handlers

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Timer handling is delegated to UIControlUtilities.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void OnTextValueValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //All controls (TextBoxes) handled here shall have the correct Tag value
            //set corresponding with their corresponding PSet key!

            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider, m_Timer,
                m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        private void m_CheckBoxLimitMaxPeaks_Click(object sender, System.EventArgs e)
        {
            if (m_CheckBoxLimitMaxPeaks.Checked == true)
            {
                // Only the MaximumCount bit is set here, or cleared below; the threshold bits stay
                // untouched.
                m_CurrentParamSet.PeakFilter |= PeakFilterType.MaximumCount;
                m_TextMaxPeaks.Enabled = true;
            }
            else
            {
                m_CurrentParamSet.PeakFilter &= ~PeakFilterType.MaximumCount;
                m_TextMaxPeaks.Enabled = false;
                // Disabling the box also removes its icons, so no stale mark remains.
                ClearIcons(m_TextMaxPeaks);
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        //Control event handler for Height Filter row (text box only)
        private void m_CheckBoxRel_Click(object sender, System.EventArgs e)
        {
            // The mode picks which bit the Rel box toggles. For example, in Area mode unchecking
            // clears PeakAreaPctThreshold, not the height bit.
            if (m_RadioBtnHeight.Checked == true)
            {
                if (m_CheckBoxRel.Checked == true)
                {
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightPctThreshold;
                    m_TextRel.Enabled = true;
                }
                else
                {
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightPctThreshold;
                    m_TextRel.Enabled = false;
                    ClearIcons(m_TextRel);
                }
            }
            //Control event handler for Area Filter row (text box only)
            else
            {
                if (m_CheckBoxRel.Checked == true)
                {
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakAreaPctThreshold;
                    m_TextRel.Enabled = true;
                }
                else
                {
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakAreaPctThreshold;
                    m_TextRel.Enabled = false;
                    ClearIcons(m_TextRel);
                }
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        //Control event handler for Height Filter row (text box only)
        private void m_CheckBoxAbs_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the Rel handler, for the absolute threshold bits.
            if (m_RadioBtnHeight.Checked == true)
            {
                if (m_CheckBoxAbs.Checked == true)
                {
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightAbsThreshold;
                    m_TextAbs.Enabled = true;
                }
                else
                {
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightAbsThreshold;
                    m_TextAbs.Enabled = false;
                    ClearIcons(m_TextAbs);
                }
            }
            //Control event handler for Area Filter row (text box only)
            else
            {
                if (m_CheckBoxAbs.Checked == true)
                {
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakAreaAbsThreshold;
                    m_TextAbs.Enabled = true;
                }
                else
                {
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakAreaAbsThreshold;
                    m_TextAbs.Enabled = false;
                    ClearIcons(m_TextAbs);
                }
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_RadioBtnHeight_Click(object sender, EventArgs e)
        {
            // Acts only when switching from Area to Height. The null check ignores clicks made
            // before ParameterSets is assigned.
            if (m_CurrentParamSet != null && m_CurrentParamSet.PeakFilterHeight != true)
            {
                m_CheckBoxAbs.Text = "Absolute peak height";
                m_TextAbs.Tag = PSetChromPeakFilter2.KeyPeakHeightAbsThreshold;

                m_CheckBoxRel.Text = "Relative peak height";
                m_TextRel.Tag = PSetChromPeakFilter2.KeyPeakHeightPctThreshold;

                m_TextAbs.Text = m_CurrentParamSet[PSetChromPeakFilter2.KeyPeakHeightAbsThreshold].ValueString;
                m_TextRel.Text = m_CurrentParamSet[PSetChromPeakFilter2.KeyPeakHeightPctThreshold].ValueString;
                
                // The rows are restored from LastPeakFilter, which holds the flags that were in
                // effect when the mode was last switched away from Height.
                PopulatePeakFilterRow(m_CurrentParamSet.LastPeakFilter, PeakFilterType.PeakHeightAbsThreshold, m_CheckBoxAbs, m_TextAbs);
                PopulatePeakFilterRow(m_CurrentParamSet.LastPeakFilter, PeakFilterType.PeakHeightPctThreshold, m_CheckBoxRel, m_TextRel);

                // Mask of the four threshold bits; removing it from PeakFilter leaves only the
                // other bits, such as MaximumCount.
                PeakFilterType leaveMaxPeakCount = PeakFilterType.PeakHeightAbsThreshold | 
                    PeakFilterType.PeakHeightPctThreshold | 
                    PeakFilterType.PeakAreaAbsThreshold | 
                    PeakFilterType.PeakAreaPctThreshold;

                PeakFilterType leaveNothing = m_CurrentParamSet.PeakFilter & ~leaveMaxPeakCount;
                // Carries the non-threshold bits into LastPeakFilter so they survive the swap
                // below.
                m_CurrentParamSet.LastPeakFilter |= leaveNothing;

                // Swaps the two fields. For example, with PeakFilter=AreaAbs|MaximumCount and
                // LastPeakFilter=HeightPct, LastPeakFilter first becomes HeightPct|MaximumCount.
                // Then PeakFilter becomes HeightPct|MaximumCount, with the area bits removed, and
                // LastPeakFilter becomes AreaAbs|MaximumCount.
                PeakFilterType temp = m_CurrentParamSet.PeakFilter;
                PeakFilterType leaveMaxPeakCountClearHeight = PeakFilterType.PeakAreaAbsThreshold | PeakFilterType.PeakAreaPctThreshold;
                m_CurrentParamSet.PeakFilter = m_CurrentParamSet.LastPeakFilter & ~leaveMaxPeakCountClearHeight;
                m_CurrentParamSet.LastPeakFilter = temp;

                // CheckForChangesAndSetIcon reads the radio buttons' Checked state rather than
                // this flag, so it works from the clicked button.
                m_CurrentParamSet.PeakFilterHeight = true;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        private void m_RadioBtnArea_Click(object sender, EventArgs e)
        {
            // Mirror of the Height handler: acts only when switching from Height to Area.
            if (m_CurrentParamSet != null && m_CurrentParamSet.PeakFilterHeight == true)
            {
                m_CheckBoxAbs.Text = "Absolute peak area";
                m_TextAbs.Tag = PSetChromPeakFilter2.KeyPeakAreaAbsThreshold;

                m_CheckBoxRel.Text = "Relative peak area";
                m_TextRel.Tag = PSetChromPeakFilter2.KeyPeakAreaPctThreshold;

                m_TextAbs.Text = m_CurrentParamSet[PSetChromPeakFilter2.KeyPeakAreaAbsThreshold].ValueString;
                m_TextRel.Text = m_CurrentParamSet[PSetChromPeakFilter2.KeyPeakAreaPctThreshold].ValueString;

                PopulatePeakFilterRow(m_CurrentParamSet.LastPeakFilter, PeakFilterType.PeakAreaAbsThreshold, m_CheckBoxAbs, m_TextAbs);
                PopulatePeakFilterRow(m_CurrentParamSet.LastPeakFilter, PeakFilterType.PeakAreaPctThreshold, m_CheckBoxRel, m_TextRel);

                PeakFilterType leaveMaxPeakCount = PeakFilterType.PeakHeightAbsThreshold | 
                    PeakFilterType.PeakHeightPctThreshold | 
                    PeakFilterType.PeakAreaAbsThreshold | 
                    PeakFilterType.PeakAreaPctThreshold;

                PeakFilterType leaveNothing = m_CurrentParamSet.PeakFilter & ~leaveMaxPeakCount;
                m_CurrentParamSet.LastPeakFilter |= leaveNothing;

                PeakFilterType temp = m_CurrentParamSet.PeakFilter;
                // Here the height bits are removed. Continuing the example,
                // PeakFilter=HeightPct|MaximumCount with LastPeakFilter=AreaAbs|MaximumCount gives
                // PeakFilter=AreaAbs|MaximumCount and LastPeakFilter=HeightPct|MaximumCount.
                PeakFilterType leaveMaxPeakCountClearHeight = PeakFilterType.PeakHeightAbsThreshold | PeakFilterType.PeakHeightPctThreshold;
                m_CurrentParamSet.PeakFilter = m_CurrentParamSet.LastPeakFilter & ~leaveMaxPeakCountClearHeight;
                m_CurrentParamSet.LastPeakFilter = temp;

                m_CurrentParamSet.PeakFilterHeight = false;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_CheckBoxRel = new System.Windows.Forms.CheckBox();
			this.m_LabelOp3 = new System.Windows.Forms.Label();
			this.m_TextRel = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_CheckBoxAbs = new System.Windows.Forms.CheckBox();
			this.m_LabelOp2 = new System.Windows.Forms.Label();
			this.m_TextAbs = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_RadioBtnArea = new System.Windows.Forms.RadioButton();
			this.m_RadioBtnHeight = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.m_GroupBoxPeakNumber = new System.Windows.Forms.GroupBox();
			this.m_CheckBoxLimitMaxPeaks = new System.Windows.Forms.CheckBox();
			this.m_TextMaxPeaks = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.m_GroupBoxPeakNumber.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_CheckBoxRel);
			this.groupBox1.Controls.Add(this.m_LabelOp3);
			this.groupBox1.Controls.Add(this.m_TextRel);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.m_CheckBoxAbs);
			this.groupBox1.Controls.Add(this.m_LabelOp2);
			this.groupBox1.Controls.Add(this.m_TextAbs);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.m_RadioBtnArea);
			this.groupBox1.Controls.Add(this.m_RadioBtnHeight);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(3, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(410, 100);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Peak filters";
			// 
			// m_CheckBoxRel
			// 
			this.m_CheckBoxRel.AutoSize = true;
			this.m_CheckBoxRel.Location = new System.Drawing.Point(6, 70);
			this.m_CheckBoxRel.Name = "m_CheckBoxRel";
			this.m_CheckBoxRel.Size = new System.Drawing.Size(159, 21);
			this.m_CheckBoxRel.TabIndex = 28;
			this.m_CheckBoxRel.Text = "Relative peak height";
			// 
			// m_LabelOp3
			// 
			this.m_LabelOp3.AutoSize = true;
			this.m_LabelOp3.Location = new System.Drawing.Point(171, 71);
			this.m_LabelOp3.Name = "m_LabelOp3";
			this.m_LabelOp3.Size = new System.Drawing.Size(24, 17);
			this.m_LabelOp3.TabIndex = 30;
			this.m_LabelOp3.Text = ">=";
			// 
			// m_TextRel
			// 
			this.m_TextRel.Location = new System.Drawing.Point(195, 68);
			this.m_TextRel.Name = "m_TextRel";
			this.m_TextRel.Size = new System.Drawing.Size(80, 22);
			this.m_TextRel.TabIndex = 29;
			this.m_TextRel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(291, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 17);
			this.label3.TabIndex = 31;
			this.label3.Text = "% of largest peak";
			// 
			// m_CheckBoxAbs
			// 
			this.m_CheckBoxAbs.AutoSize = true;
			this.m_CheckBoxAbs.Location = new System.Drawing.Point(6, 43);
			this.m_CheckBoxAbs.Name = "m_CheckBoxAbs";
			this.m_CheckBoxAbs.Size = new System.Drawing.Size(163, 21);
			this.m_CheckBoxAbs.TabIndex = 24;
			this.m_CheckBoxAbs.Text = "Absolute peak height";
			// 
			// m_LabelOp2
			// 
			this.m_LabelOp2.AutoSize = true;
			this.m_LabelOp2.Location = new System.Drawing.Point(171, 44);
			this.m_LabelOp2.Name = "m_LabelOp2";
			this.m_LabelOp2.Size = new System.Drawing.Size(24, 17);
			this.m_LabelOp2.TabIndex = 26;
			this.m_LabelOp2.Text = ">=";
			// 
			// m_TextAbs
			// 
			this.m_TextAbs.Location = new System.Drawing.Point(195, 41);
			this.m_TextAbs.Name = "m_TextAbs";
			this.m_TextAbs.Size = new System.Drawing.Size(80, 22);
			this.m_TextAbs.TabIndex = 25;
			this.m_TextAbs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(291, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 17);
			this.label2.TabIndex = 27;
			this.label2.Text = "counts";
			// 
			// m_RadioBtnArea
			// 
			this.m_RadioBtnArea.AutoSize = true;
			this.m_RadioBtnArea.Location = new System.Drawing.Point(203, 16);
			this.m_RadioBtnArea.Name = "m_RadioBtnArea";
			this.m_RadioBtnArea.Size = new System.Drawing.Size(59, 21);
			this.m_RadioBtnArea.TabIndex = 2;
			this.m_RadioBtnArea.TabStop = true;
			this.m_RadioBtnArea.Text = "Area";
			this.m_RadioBtnArea.UseVisualStyleBackColor = true;
			// 
			// m_RadioBtnHeight
			// 
			this.m_RadioBtnHeight.AutoSize = true;
			this.m_RadioBtnHeight.Location = new System.Drawing.Point(117, 16);
			this.m_RadioBtnHeight.Name = "m_RadioBtnHeight";
			this.m_RadioBtnHeight.Size = new System.Drawing.Size(70, 21);
			this.m_RadioBtnHeight.TabIndex = 1;
			this.m_RadioBtnHeight.TabStop = true;
			this.m_RadioBtnHeight.Text = "Height";
			this.m_RadioBtnHeight.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Filter peaks on:";
			// 
			// m_GroupBoxPeakNumber
			// 
			this.m_GroupBoxPeakNumber.Controls.Add(this.m_CheckBoxLimitMaxPeaks);
			this.m_GroupBoxPeakNumber.Controls.Add(this.m_TextMaxPeaks);
			this.m_GroupBoxPeakNumber.Location = new System.Drawing.Point(3, 104);
			this.m_GroupBoxPeakNumber.Name = "m_GroupBoxPeakNumber";
			this.m_GroupBoxPeakNumber.Size = new System.Drawing.Size(409, 48);
			this.m_GroupBoxPeakNumber.TabIndex = 2;
			this.m_GroupBoxPeakNumber.TabStop = false;
			this.m_GroupBoxPeakNumber.Text = "Maximum number of peaks";
			// 
			// m_CheckBoxLimitMaxPeaks
			// 
			this.m_CheckBoxLimitMaxPeaks.AutoSize = true;
			this.m_CheckBoxLimitMaxPeaks.Location = new System.Drawing.Point(6, 19);
			this.m_CheckBoxLimitMaxPeaks.Name = "m_CheckBoxLimitMaxPeaks";
			this.m_CheckBoxLimitMaxPeaks.Size = new System.Drawing.Size(146, 21);
			this.m_CheckBoxLimitMaxPeaks.TabIndex = 6;
			this.m_CheckBoxLimitMaxPeaks.Text = "Limit to the largest";
			// 
			// m_TextMaxPeaks
			// 
			this.m_TextMaxPeaks.Location = new System.Drawing.Point(174, 17);
			this.m_TextMaxPeaks.Name = "m_TextMaxPeaks";
			this.m_TextMaxPeaks.Size = new System.Drawing.Size(67, 22);
			this.m_TextMaxPeaks.TabIndex = 7;
			this.m_TextMaxPeaks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ChromPeakFiltersControl2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.m_GroupBoxPeakNumber);
			this.Controls.Add(this.groupBox1);
			this.Location = new System.Drawing.Point(4, 4);
			this.Name = "ChromPeakFiltersControl2";
			this.Size = new System.Drawing.Size(416, 157);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.m_GroupBoxPeakNumber, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.m_GroupBoxPeakNumber.ResumeLayout(false);
			this.m_GroupBoxPeakNumber.PerformLayout();
			this.ResumeLayout(false);

        }
        /// <summary>
        /// Designer-created controls. The code above reads and writes only the radio buttons, check
        /// boxes, text boxes and the two group boxes.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton m_RadioBtnArea;
        private System.Windows.Forms.RadioButton m_RadioBtnHeight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_CheckBoxAbs;
        private System.Windows.Forms.Label m_LabelOp2;
        private System.Windows.Forms.TextBox m_TextAbs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox m_CheckBoxRel;
        private System.Windows.Forms.Label m_LabelOp3;
        private System.Windows.Forms.TextBox m_TextRel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox m_GroupBoxPeakNumber;
        private System.Windows.Forms.CheckBox m_CheckBoxLimitMaxPeaks;
        private System.Windows.Forms.TextBox m_TextMaxPeaks;

        #endregion

    }
}
