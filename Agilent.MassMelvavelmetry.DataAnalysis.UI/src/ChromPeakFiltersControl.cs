/*
 * Edits a chromatogram peak-filter parameter set through a Windows Forms panel with a
 * height-or-area choice, absolute and relative thresholds for each, and a maximum peak count. The
 * host passes an original and a current set through ParameterSets. PopulateUIControl copies the
 * current set into the controls and restacks the visible group boxes. CheckForChangesAndSetIcon
 * marks values that differ from the original, and ValidateCurrentParameterSet puts error icons on
 * the controls of the active filter kind. Check box and radio clicks write straight into the
 * current set and text boxes write on Validating, and each then repeats populate, change-check and
 * validate in that order, while keystrokes raise PartialDataChangeEvent asynchronously.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Provides the User Interface for Peak Filtering in Chromatogram Peak Detection
    /// </summary>
    public class ChromPeakFiltersControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Baseline set the host gave in; it is only read here and is compared against
        /// m_CurrentParamSet to decide which controls get a "value has changed" icon.
        /// </summary>
        private IPSetPeakFilter m_OriginalParamSet;
        /// <summary>
        /// Working set that every click and text validation writes into; most handlers check it for
        /// null because they can fire before ParameterSets has been assigned.
        /// </summary>
        private IPSetPeakFilter m_CurrentParamSet;

        /// <summary>
        /// Set true after the first keystroke has raised PartialDataChangeEvent, so later
        /// keystrokes stay quiet; only the ParameterSets setter sets it back to false.
        /// </summary>
        private bool m_EventRaised;

        /// <summary>
        /// Height box top minus the filter-on box height; with the designer layout that is 51 - 43
        /// = 8.
        /// </summary>
        private readonly int diff;
        /// <summary>
        /// Top edge where the stacking in PopulateUIControl starts, captured from the designer
        /// layout (2).
        /// </summary>
        private readonly int m_TopOfFilterOnGroupBox;
        /// <summary>
        /// Gap kept between stacked group boxes, taken from the designer layout in the constructor
        /// (6 pixels).
        /// </summary>
        private readonly int m_VerDistBewGroupBoxes;

        /// <summary>
        /// Designer component container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
        private Label label5;
        private TextBox m_TextRelArea;
        private TextBox m_TextAbsArea;
        private CheckBox m_CheckBoxLimitMaxPeaks;
        private GroupBox areaGroupBox;
        private Label label6;
        private Label label2;
        private Label label1;
        private CheckBox m_CheckBoxRelArea;
        private CheckBox m_CheckBoxAbsArea;
        private GroupBox filterOnGroupBox;
        private RadioButton m_RadioBtnArea;
        private RadioButton m_RadioBtnHeight;
        private Label label8;
        private TextBox m_TextRelHeight;
        private TextBox m_TextAbsHeight;
        private Label label4;
        private Label label3;
        private CheckBox m_CheckBoxRelHeight;
        private CheckBox m_CheckBoxAbsHeight;
        private GroupBox maxGroupBox;
        private TextBox m_TextMaxPeaks;
        private GroupBox heightGroupBox;
        private Label label7;

        /// <summary>
        /// Defaults to true and is only read and written through
        /// IParamControl.ShowErrorProviderIcons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Parameter keys handed, together with m_ListOfControls, to
        /// SetErrorAndWarningProviderForControls when the current set validates.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        /// <summary>
        /// Every control bound to a parameter, in the order filled by
        /// AssociateControlsWithParamters.
        /// </summary>
        private List<Control> m_ListOfControls = new List<Control>();

        /// <summary>
        /// Trace output from this class is written only when this switch is configured at Info
        /// level or higher.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ChromPeakFiltersControl", "ChromPeakFiltersControl debugging");

        /// <summary>
        /// Constructor
        /// </summary>
        public ChromPeakFiltersControl()
        {
            // Must run first, because the lines below attach handlers to the designer controls and
            // read their positions and sizes.
            InitializeComponent();
            // Tags must be in place before any handler runs, since CheckForChangesAndSetIcon looks
            // parameters up through the text boxes' Tag values.
            AssociateControlsWithParamters();
            // Subscribes handlers once here; PopulateUIControl later unhooks and rehooks them in a
            // balanced pair, so this stays the only net subscription.
            EnableEventHandlers();

            // The base-class timer is serviced by m_Timer_Tick and is also handed to
            // AssignValueToParameter during text validation.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // One slot only; the ParameterSets setter fills slot 0 with the first matching
            // peak-filter pair.
            m_PSets = new PSetReferences[1];
            
            // With the designer layout: 51 - 43 = 8.
            diff = heightGroupBox.Top - filterOnGroupBox.Height;
            // Stacking starts where the designer put the filter-on box (top 2).
            m_TopOfFilterOnGroupBox = filterOnGroupBox.Top;
            // Gap from the bottom of the filter-on box to the top of the height box: |51 - (2 +
            // 43)| = 6.
            m_VerDistBewGroupBoxes = Math.Abs(heightGroupBox.Top - (filterOnGroupBox.Top + filterOnGroupBox.Height));
        }

        /// <summary>
        /// Implementation of IParamControl.ForceValidation() method
        /// </summary>
        void IParamControl.ForceValidation()
        {
            // Delegates to the base-class forced validation.
            DoForcedValidation();
        }

        /// <summary>
        /// Implementation of IParamControl.AreParameterSetsEqual() method
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            // Logs the call only when the trace switch is at Info or above, then compares the
            // original and current sets through the base class.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Implementation of IParamControl.Default() method
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // The control is refreshed only when the base reports that the sets were set to
            // default; otherwise the panel is left as it is.
            if (SetParameterSetsToDefault())
            {
                // Order matters: reload the controls, redraw the change icons, clear the error
                // state, then validate so that any error icons shown come from the fresh
                // validation.
                PopulateUIControl();
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Implementation of IParamControl.ErrorMessage() method
        /// </summary>
        string IParamControl.ErrorMessage
        {
            // Returns the text collected in m_ErrorInfo, which ValidateCurrentParameterSet updates
            // by reference.
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Implementation of IParamControl.IsCurrentSetValid() method
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Validity is decided by the base-class check of the current sets, not by the icons
            // shown on the controls.
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// Implementation of IParamControl.Reset() method
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same refresh sequence as Default, run only when the base reports that the reset took
            // place.
            if (ResetUIControl())
            {
                PopulateUIControl();
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Single-set access is not supported; callers must go through ParameterSets.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Same as CurrentParameterSet: any read or write throws, so the pair must come in through
        /// ParameterSets.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Returns the one-slot array; the setter adopts the first entry whose original and current
        /// sets are both peak-filter sets.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }

            set
            {
                // A null array is ignored, which leaves the earlier sets and controls untouched.
                if (value == null)
                    return;

                foreach (PSetReferences pset in value)
                {
                    IPSetPeakFilter originalPSetAsPeakFilterPSet = pset.OriginalPSet as IPSetPeakFilter;

                    // Entries whose original set is not a peak-filter set are skipped; if no entry
                    // matches, nothing changes.
                    if (originalPSetAsPeakFilterPSet != null)
                    {
                        IPSetPeakFilter currentPSetAsPeakFilterPSet = pset.CurrentPSet as IPSetPeakFilter;

                        if (currentPSetAsPeakFilterPSet != null)
                        {
                            // Both references are stored before any refresh, because
                            // PopulateUIControl and CheckForChangesAndSetIcon read both of them.
                            m_OriginalParamSet = originalPSetAsPeakFilterPSet;
                            m_CurrentParamSet = currentPSetAsPeakFilterPSet;

                            // The adopted pair is also stored in slot 0, so the getter returns
                            // what the control is editing.
                            m_PSets[0].OriginalPSet = m_OriginalParamSet;
                            m_PSets[0].CurrentPSet = m_CurrentParamSet;

                            // Loads the controls, marks differences from the original, then shows
                            // validation errors.
                            PopulateUIControl();
                            CheckForChangesAndSetIcon();
                            ValidateCurrentParameterSet();

                            // A newly loaded set has no pending edits, so the next keystroke
                            // raises PartialDataChangeEvent again.
                            m_EventRaised = false;

                            // Stops at the first matching entry; later entries in the array are
                            // ignored.
                            break;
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
        /// Event that fires when the parameters ready to be posted to the pool.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// Set the tag for all the Controls that interact with the parameters
        /// </summary>
        private void AssociateControlsWithParamters()
        {
            // Both radio buttons share one key because together they edit the single
            // FilterOnHeight value.
            m_RadioBtnHeight.Tag = PSetChromPeakFilter.KeyfilterOnHeight;
            m_RadioBtnArea.Tag = PSetChromPeakFilter.KeyfilterOnHeight;

            // All five check boxes share the one flags parameter; each controls a single
            // PeakFilterType bit of it.
            m_CheckBoxAbsHeight.Tag = PSetChromPeakFilter.KeyPeakFilter;
            m_CheckBoxRelHeight.Tag = PSetChromPeakFilter.KeyPeakFilter;
            m_CheckBoxAbsArea.Tag = PSetChromPeakFilter.KeyPeakFilter;
            m_CheckBoxRelArea.Tag = PSetChromPeakFilter.KeyPeakFilter;
            m_CheckBoxLimitMaxPeaks.Tag = PSetChromPeakFilter.KeyPeakFilter;

            // Each text box carries its own threshold or count key, and CheckForChangesAndSetIcon
            // calls Tag.ToString() to find the original value.
            m_TextAbsHeight.Tag = PSetChromPeakFilter.KeyPeakHeightAbsThreshold;
            m_TextRelHeight.Tag = PSetChromPeakFilter.KeyPeakHeightPctThreshold;
            m_TextAbsArea.Tag = PSetChromPeakFilter.KeyPeakAreaAbsThreshold;
            m_TextRelArea.Tag = PSetChromPeakFilter.KeyPeakAreaPctThreshold;
            m_TextMaxPeaks.Tag = PSetChromPeakFilter.KeyMaximumPeakCount;

            // Seven keys go in here against twelve controls below, because the radio buttons share
            // one key and the check boxes share another.
            m_ListOfKeys.Add(PSetChromPeakFilter.KeyfilterOnHeight);

            m_ListOfKeys.Add(PSetChromPeakFilter.KeyPeakFilter);
            m_ListOfKeys.Add(PSetChromPeakFilter.KeyPeakHeightAbsThreshold);
            m_ListOfKeys.Add(PSetChromPeakFilter.KeyPeakHeightPctThreshold);
            m_ListOfKeys.Add(PSetChromPeakFilter.KeyPeakAreaAbsThreshold);
            m_ListOfKeys.Add(PSetChromPeakFilter.KeyPeakAreaPctThreshold);

            m_ListOfKeys.Add(PSetChromPeakFilter.KeyMaximumPeakCount);

            // Twelve controls: two radio buttons, five check boxes and five text boxes.
            m_ListOfControls.Add(m_RadioBtnHeight);
            m_ListOfControls.Add(m_RadioBtnArea);

            m_ListOfControls.Add(m_CheckBoxAbsHeight);
            m_ListOfControls.Add(m_CheckBoxRelHeight);
            m_ListOfControls.Add(m_CheckBoxAbsArea);
            m_ListOfControls.Add(m_CheckBoxRelArea);
            m_ListOfControls.Add(m_CheckBoxLimitMaxPeaks);
            
            m_ListOfControls.Add(m_TextAbsHeight);
            m_ListOfControls.Add(m_TextRelHeight);
            m_ListOfControls.Add(m_TextAbsArea);
            m_ListOfControls.Add(m_TextRelArea);
            m_ListOfControls.Add(m_TextMaxPeaks);
        }

        /// <summary>
        /// Enable the Event Handlers
        /// </summary>
        private void EnableEventHandlers()
        {
            // Each += must be balanced by the matching -= in DisableEventHandlers; adding twice
            // would subscribe the handler twice and run it twice per event.
            m_RadioBtnHeight.Click += new EventHandler(m_RadioBtnHeight_Click);
            m_RadioBtnArea.Click += new EventHandler(m_RadioBtnArea_Click);

            // Text values reach the parameter set only on Validating, when focus leaves the box,
            // not on each keystroke.
            m_TextAbsHeight.Validating += new CancelEventHandler(OnTextValueValidating);
            m_TextRelHeight.Validating += new CancelEventHandler(OnTextValueValidating);
            m_TextAbsArea.Validating += new CancelEventHandler(OnTextValueValidating);
            m_TextRelArea.Validating += new CancelEventHandler(OnTextValueValidating);
            m_TextMaxPeaks.Validating += new CancelEventHandler(OnTextValueValidating);

            // Keystrokes do not change the set; they only signal the host that an edit is pending.
            m_TextAbsHeight.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextRelHeight.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextAbsArea.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextRelArea.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMaxPeaks.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_CheckBoxAbsHeight.Click += new EventHandler(m_CheckBoxAbsHeight_Click);
            m_CheckBoxRelHeight.Click += new EventHandler(m_CheckBoxRelHeight_Click);
            m_CheckBoxAbsArea.Click += new EventHandler(m_CheckBoxAbsArea_Click);
            m_CheckBoxRelArea.Click += new EventHandler(m_CheckBoxRelArea_Click);
            m_CheckBoxLimitMaxPeaks.Click += new EventHandler(m_CheckBoxLimitMaxPeaks_Click);

            // Mouse presses on the group boxes are passed on as this control's own MouseDown.
            filterOnGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            heightGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            areaGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            maxGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);

            this.VisibleChanged += new EventHandler(ChromPeakFiltersControl_VisibleChanged);
        }

        /// <summary>
        /// Disables the Event Handlers
        /// </summary>
        private void DisableEventHandlers()
        {
            // Removing a freshly built delegate works because delegates for the same target and
            // method compare equal.
            m_RadioBtnHeight.Click -= new EventHandler(m_RadioBtnHeight_Click);
            m_RadioBtnArea.Click -= new EventHandler(m_RadioBtnArea_Click);

            m_TextAbsHeight.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextRelHeight.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextAbsArea.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextRelArea.Validating -= new CancelEventHandler(OnTextValueValidating);
            m_TextMaxPeaks.Validating -= new CancelEventHandler(OnTextValueValidating);

            m_TextAbsHeight.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextRelHeight.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextAbsArea.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextRelArea.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMaxPeaks.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_CheckBoxAbsHeight.Click -= new EventHandler(m_CheckBoxAbsHeight_Click);
            m_CheckBoxRelHeight.Click -= new EventHandler(m_CheckBoxRelHeight_Click);
            m_CheckBoxAbsArea.Click -= new EventHandler(m_CheckBoxAbsArea_Click);
            m_CheckBoxRelArea.Click -= new EventHandler(m_CheckBoxRelArea_Click);
            m_CheckBoxLimitMaxPeaks.Click -= new EventHandler(m_CheckBoxLimitMaxPeaks_Click);

            filterOnGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            heightGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            areaGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            maxGroupBox.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);

            // VisibleChanged is unhooked as well, so PopulateUIControl cannot run itself again
            // while it is refreshing.
            this.VisibleChanged -= new EventHandler(ChromPeakFiltersControl_VisibleChanged);
        }

        /// <summary>
        /// Populates the row with Check Box and Text Box
        /// </summary>
        private void PopulatePeakFilterRow(PeakFilterType filterFromPSet, PeakFilterType pkFilterType, CheckBox chkBox, TextBox textBox)
        {
            // Bit test on the flags value, e.g. with PeakFilter = PeakHeightAbsThreshold |
            // MaximumCount the absolute-height row is checked and its text box enabled, while the
            // relative-height row is unchecked and its box disabled.
            if ((filterFromPSet & pkFilterType) == pkFilterType)
            {
                chkBox.Checked = true;
                textBox.Enabled = true;
            }
            else
            {
                chkBox.Checked = false;
                textBox.Enabled = false;
            }
        }

        /// <summary>
        /// Populates the UI Control with values in parameters.
        /// </summary>
        private void PopulateUIControl()
        {
            // Handlers stay detached while the controls are filled in and are reattached at the
            // end.
            DisableEventHandlers();

            //Preset the filterOnGroupBox as not visible. If both height and area filters are allowed, it'll become visible
            filterOnGroupBox.Visible = false;

            // Only when both kinds are allowed can the user choose between them: FilterOnHeight
            // true enables the height box and disables the area box, and false does the reverse.
            if (m_CurrentParamSet.AllowHeightFilters && m_CurrentParamSet.AllowAreaFilters)
            {
                filterOnGroupBox.Visible = true;
                heightGroupBox.Visible = true;
                areaGroupBox.Visible = true;
                if (m_CurrentParamSet.FilterOnHeight)
                {
                    m_RadioBtnHeight.Checked = true;
                    m_RadioBtnArea.Checked = false;
                    heightGroupBox.Enabled = true;
                    areaGroupBox.Enabled = false;
                }
                else
                {
                    m_RadioBtnHeight.Checked = false;
                    m_RadioBtnArea.Checked = true;
                    heightGroupBox.Enabled = false;
                    areaGroupBox.Enabled = true;
                }
            }
            else if (m_CurrentParamSet.AllowHeightFilters)
            {
                // Only one kind is allowed, so its box is shown and enabled and the other is
                // hidden; if neither is allowed, both boxes keep their earlier visibility and
                // enabled state.
                heightGroupBox.Visible = true;
                heightGroupBox.Enabled = true;
                areaGroupBox.Visible = false;
                areaGroupBox.Enabled = false;
            }
            else if (m_CurrentParamSet.AllowAreaFilters)
            {
                heightGroupBox.Visible = false;
                heightGroupBox.Enabled = false;
                areaGroupBox.Visible = true;
                areaGroupBox.Enabled = true;
            }

            // Threshold texts are loaded only for allowed kinds, so a disallowed kind's text boxes
            // keep whatever text they had before.
            if (m_CurrentParamSet.AllowHeightFilters)
            {
                PopulatePeakFilterRow(m_CurrentParamSet.PeakFilter, PeakFilterType.PeakHeightAbsThreshold,
                    m_CheckBoxAbsHeight, m_TextAbsHeight);
                PopulatePeakFilterRow(m_CurrentParamSet.PeakFilter, PeakFilterType.PeakHeightPctThreshold,
                    m_CheckBoxRelHeight, m_TextRelHeight);
                m_TextAbsHeight.Text = m_CurrentParamSet[PSetChromPeakFilter.KeyPeakHeightAbsThreshold].ValueString;
                m_TextRelHeight.Text = m_CurrentParamSet[PSetChromPeakFilter.KeyPeakHeightPctThreshold].ValueString;
            }

            if (m_CurrentParamSet.AllowAreaFilters)
            {
                PopulatePeakFilterRow(m_CurrentParamSet.PeakFilter, PeakFilterType.PeakAreaAbsThreshold,
                    m_CheckBoxAbsArea, m_TextAbsArea);
                PopulatePeakFilterRow(m_CurrentParamSet.PeakFilter, PeakFilterType.PeakAreaPctThreshold,
                    m_CheckBoxRelArea, m_TextRelArea);
                m_TextAbsArea.Text = m_CurrentParamSet[PSetChromPeakFilter.KeyPeakAreaAbsThreshold].ValueString;
                m_TextRelArea.Text = m_CurrentParamSet[PSetChromPeakFilter.KeyPeakAreaPctThreshold].ValueString;
            }

            // The maximum-count row is always loaded, whatever kinds are allowed.
            PopulatePeakFilterRow(m_CurrentParamSet.PeakFilter, PeakFilterType.MaximumCount,
                m_CheckBoxLimitMaxPeaks, m_TextMaxPeaks);

            m_TextMaxPeaks.Text = m_CurrentParamSet[PSetChromPeakFilter.KeyMaximumPeakCount].ValueString;

            // Stacks the visible boxes from the top down; with all four visible they land at 2,
            // 2+43+6 = 51, 51+74+6 = 131 and 131+74+6 = 211, and with only height allowed the
            // height box moves to 2 and the max box to 2+74+6 = 82.
            int topOfNextControl = m_TopOfFilterOnGroupBox;
            PlaceTheUIControl(filterOnGroupBox, ref topOfNextControl);
            PlaceTheUIControl(heightGroupBox, ref topOfNextControl);
            PlaceTheUIControl(areaGroupBox, ref topOfNextControl);
            PlaceTheUIControl(maxGroupBox, ref topOfNextControl);

            // Reattaches the handlers that DisableEventHandlers removed at the start of this
            // method.
            EnableEventHandlers();
        }

        /// <summary>
        /// Hidden controls are skipped and do not advance the cursor, so the boxes below close the
        /// gap; Control.Visible also reads false while this control itself is hidden.
        /// </summary>
        private void PlaceTheUIControl(Control uicontrolToPlace, ref int topOfNextControl)
        {
            if (uicontrolToPlace.Visible)
            {
                uicontrolToPlace.Top = topOfNextControl;
                topOfNextControl += uicontrolToPlace.Height + m_VerDistBewGroupBoxes;
            }
        }

        /// <summary>
        /// Validate the parameters. If valid, Clear the error icons else Set the icons with the message
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // A valid set clears or refreshes icons through the shared key and control lists;
            // otherwise each control of the active kind is processed one by one.
            if (m_CurrentParamSet.Validate())
            {
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls,
                    m_ErrorProvider, m_WarningProvider);
            }
            else
            {
                //Set the errors on the UI controls.

                //Always invalidating the FilterOnHeight/Area radio button
                Control rdoActive;
                // The radio button to flag is picked from its Checked state, while the
                // height-or-area controls below are picked from FilterOnHeight.
                if (m_RadioBtnHeight.Checked)
                    rdoActive = m_RadioBtnHeight;
                else
                    rdoActive = m_RadioBtnArea;

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, rdoActive,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                // Only the active kind's four controls get error processing; the inactive kind's
                // controls are disabled and left out.
                if (m_CurrentParamSet.FilterOnHeight)
                {
                    //Set the errors on the Height Filter Controls
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxAbsHeight,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxRelHeight,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextAbsHeight,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextRelHeight,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }
                else
                {
                    //Set the errors on the Area Filter Controls
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxAbsArea,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxRelArea,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextAbsArea,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextRelArea,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }

                //Always invalidating the Filter on Max peak filtering.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxLimitMaxPeaks,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                // Each call receives m_ErrorInfo by reference, so all the calls in this branch
                // update the same error text.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextMaxPeaks,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        /// <summary>
        /// Resets the Error State
        /// </summary>
        private void ResetErrorState()
        {
            // Passes all twelve bound controls, but only the error provider, so change and warning
            // icons are not part of this reset.
            UIControlUtilities.ResetErrorState(new Control[] { m_RadioBtnHeight,        m_RadioBtnArea, 
                                                               m_CheckBoxAbsHeight,     m_CheckBoxRelHeight,   
                                                               m_CheckBoxAbsArea,       m_CheckBoxRelArea,
                                                               m_CheckBoxLimitMaxPeaks,
                                                               m_TextAbsHeight,         m_TextRelHeight,       
                                                               m_TextAbsArea,           m_TextRelArea, 
                                                               m_TextMaxPeaks }, m_ErrorProvider);
        }

        /// <summary>
        /// Process the change in a Check Box.
        /// </summary>
        private void ProcessChangeForCheckBox(PeakFilterType pkFilterType, CheckBox checkBox)
        {
            // Enabled reads false when the parent group box is disabled, so check boxes of the
            // inactive kind are left untouched.
            if (checkBox.Enabled)
            {
                // Compares the same bit in current and original; if the filter was off originally
                // and is now on, the icon reads "original value was Unchecked".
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
                        // Current matches original, so any change marker and tooltip on this box
                        // are removed.
                        m_ChangeProvider.SetError(checkBox, "");
                        UIControlUtilities.SetToolTip(m_ToolTip, checkBox, string.Empty);
                    }
                }
                else //CheckBox is currently unchecked
                {
                    // Now unchecked but originally checked, so the icon reads "original value was
                    // Checked".
                    if ((m_OriginalParamSet.PeakFilter & pkFilterType) == pkFilterType)
                    {
                        UIControlUtilities.ClearIcons(checkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        m_ChangeProvider.SetError(checkBox, "This value has changed. The original value was Checked");
                        UIControlUtilities.SetToolTip(m_ToolTip, checkBox, "This value has changed. The original value was Checked");
                    }
                    else
                    {
                        m_ChangeProvider.SetError(checkBox, "");
                        UIControlUtilities.SetToolTip(m_ToolTip, checkBox, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Checks for Changes and Sets the Icon to indicate if the parameter has changed since the last post
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            // The radio buttons exist for the user only when both kinds are allowed, so change
            // icons on them are drawn only in that case.
            if (m_CurrentParamSet.AllowHeightFilters && m_CurrentParamSet.AllowAreaFilters)
            {
                ClearIcons(m_RadioBtnHeight);
                ClearIcons(m_RadioBtnArea);

                // The icon goes on the radio button that is now selected and names the original
                // choice; nothing is drawn when the choice is unchanged.
                if (!m_CurrentParamSet.FilterOnHeight)
                {
                    if (m_OriginalParamSet.FilterOnHeight)
                    {
                        m_ChangeProvider.SetError(m_RadioBtnArea, "This value has changed. The original value was Height");
                        UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnArea, "This value has changed. The original value was Height");
                    }
                }
                else
                {
                    if (m_CurrentParamSet.FilterOnHeight && !m_OriginalParamSet.FilterOnHeight)
                    {
                        m_ChangeProvider.SetError(m_RadioBtnHeight, "This value has changed. The original value was Area");
                        UIControlUtilities.SetToolTip(m_ToolTip, m_RadioBtnHeight, "This value has changed. The original value was Area");
                    }
                }
            }
            // All eight height and area controls are cleared first, so switching kinds does not
            // leave stale icons on the inactive side.
            ClearIcons(m_CheckBoxAbsHeight);
            ClearIcons(m_CheckBoxRelHeight);
            ClearIcons(m_CheckBoxAbsArea);
            ClearIcons(m_CheckBoxRelArea);
            ClearIcons(m_TextAbsHeight);
            ClearIcons(m_TextRelHeight);
            ClearIcons(m_TextAbsArea);
            ClearIcons(m_TextRelArea);
            // Change checks run for the active kind only; a threshold text box is checked only
            // when it is enabled, that is when its filter check box is ticked.
            if (m_CurrentParamSet.FilterOnHeight)
            {
                ProcessChangeForCheckBox(PeakFilterType.PeakHeightAbsThreshold, m_CheckBoxAbsHeight);
                ProcessChangeForCheckBox(PeakFilterType.PeakHeightPctThreshold, m_CheckBoxRelHeight);

                if (m_TextAbsHeight.Enabled)
                {
                    // The original value's extended string is passed so the change message can
                    // show what the value was.
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_TextAbsHeight, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        m_OriginalParamSet[m_TextAbsHeight.Tag.ToString()].ExtendedValueString, m_ToolTip);
                }
                if (m_TextRelHeight.Enabled)
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_TextRelHeight, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        m_OriginalParamSet[m_TextRelHeight.Tag.ToString()].ExtendedValueString, m_ToolTip);
                }
            }
            else if (!m_CurrentParamSet.FilterOnHeight)
            {
                ProcessChangeForCheckBox(PeakFilterType.PeakAreaAbsThreshold, m_CheckBoxAbsArea);
                ProcessChangeForCheckBox(PeakFilterType.PeakAreaPctThreshold, m_CheckBoxRelArea);

                if (m_TextAbsArea.Enabled)
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_TextAbsArea, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        m_OriginalParamSet[m_TextAbsArea.Tag.ToString()].ExtendedValueString, m_ToolTip);
                }
                if (m_TextRelArea.Enabled)
                {
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_TextRelArea, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        m_OriginalParamSet[m_TextRelArea.Tag.ToString()].ExtendedValueString, m_ToolTip);
                }
            }

            // The maximum-count row is checked whichever kind is active.
            ClearIcons(m_CheckBoxLimitMaxPeaks);
            ClearIcons(m_TextMaxPeaks);

            ProcessChangeForCheckBox(PeakFilterType.MaximumCount, m_CheckBoxLimitMaxPeaks);
            if (m_TextMaxPeaks.Enabled)
            {
                // Relies on the max-count parameter being an ILongParameter, since the as-cast
                // yields null otherwise and reading ExtendedValueString would then throw.
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TextMaxPeaks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                    (m_OriginalParamSet[PSetChromPeakFilter.KeyMaximumPeakCount] as ILongParameter).ExtendedValueString, m_ToolTip);
            }
        }

        /// <summary>
        /// Resets all the Icons if the Timer Event occurs so that they can be performed again
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Timer ticks are handed straight to the shared utility together with the timer
            // itself.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Clears all icons and the tooltip of one control using this control's three providers.
        /// </summary>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// The group box's MouseEventArgs are passed on unchanged, so X and Y stay relative to the
        /// group box, not to this control.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            //This method is used to force the OnMouseDown event to propagate up the controls.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Throw partial Data Change event when a key press occurs on a UI Control
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // Raises the event at most once per load, except that a keystroke in a box showing an
            // error or warning clears that box's icons and raises it again.
            Control s = sender as Control;

            // ErrorProvider.GetError returns an empty string when no message is set, so any
            // non-empty text means an icon is showing.
            if (m_ErrorProvider.GetError(s) != "" || m_WarningProvider.GetError(s) != "")
            {
                ClearIcons(s);
                // This path does not set m_EventRaised, so a later keystroke with no icon can
                // still raise the event once more.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[2] { this, System.EventArgs.Empty });
            }
            else
            {
                // The first keystroke after a load raises the event; m_EventRaised then blocks
                // repeats until ParameterSets assigns a set again.
                if (!m_EventRaised)
                {
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[2] { this, System.EventArgs.Empty });
                    m_EventRaised = true;
                }
            }
        }

        /// <summary>
        /// Event Handler for clicking the Radio Button Height
        /// </summary>
        private void m_RadioBtnHeight_Click(object sender, EventArgs e)
        {
            // Writes the choice into the set first, then refreshes in the usual order so that
            // group enabling, change icons and errors follow the new kind.
            if (m_CurrentParamSet != null)
            {
                m_CurrentParamSet.FilterOnHeight = true;
                PopulateUIControl();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

                // After the refresh the area controls are inactive, so any icons left on them are
                // removed.
                if (m_RadioBtnHeight.Checked)
                {
                    ClearIcons(m_CheckBoxAbsArea);
                    ClearIcons(m_CheckBoxRelArea);
                    ClearIcons(m_TextAbsArea);
                    ClearIcons(m_TextRelArea);
                }
            }
        }

        /// <summary>
        /// Event Handler for clicking the Radio Button Area
        /// </summary>
        private void m_RadioBtnArea_Click(object sender, EventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                // Same sequence as the height button, with the set switched to area filtering.
                m_CurrentParamSet.FilterOnHeight = false;
                PopulateUIControl();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

                // Removes any icons left on the now inactive height controls.
                if (m_RadioBtnArea.Checked)
                {
                    ClearIcons(m_CheckBoxAbsHeight);
                    ClearIcons(m_CheckBoxRelHeight);
                    ClearIcons(m_TextAbsHeight);
                    ClearIcons(m_TextRelHeight);
                }
            }
        }

        /// <summary>
        /// Validating the value in the Text Box
        /// </summary>
        private void OnTextValueValidating(object sender, CancelEventArgs e)
        {
            // The utility writes the text into the parameter named by the sender and reports
            // whether it did; only then are change icons and validation refreshed.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for Absolute Height Check Box
        /// </summary>
        private void m_CheckBoxAbsHeight_Click(object sender, EventArgs e)
        {
            // Click fires after the check box has toggled, so Checked already holds the new state.
            if (m_CurrentParamSet != null)
            {
                // Sets or clears just this bit, e.g. clearing PeakHeightAbsThreshold from
                // PeakHeightAbsThreshold | MaximumCount leaves MaximumCount; PopulateUIControl
                // then enables or disables the matching text box.
                if (m_CheckBoxAbsHeight.Checked)
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightAbsThreshold;
                else
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightAbsThreshold;

                PopulateUIControl();
                CheckForChangesAndSetIcon();

                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for Relative Height Check Box
        /// </summary>
        private void m_CheckBoxRelHeight_Click(object sender, EventArgs e)
        {
            // Same pattern for the relative-height bit.
            if (m_CurrentParamSet != null)
            {
                if (m_CheckBoxRelHeight.Checked)
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakHeightPctThreshold;
                else
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakHeightPctThreshold;

                PopulateUIControl();
                CheckForChangesAndSetIcon();

                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for Absolute Area Check Box
        /// </summary>
        private void m_CheckBoxAbsArea_Click(object sender, EventArgs e)
        {
            // Same pattern for the absolute-area bit.
            if (m_CurrentParamSet != null)
            {
                if (m_CheckBoxAbsArea.Checked)
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakAreaAbsThreshold;
                else
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakAreaAbsThreshold;

                PopulateUIControl();
                CheckForChangesAndSetIcon();

                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for Relative Area Check Box
        /// </summary>
        private void m_CheckBoxRelArea_Click(object sender, EventArgs e)
        {
            // Same pattern for the relative-area bit.
            if (m_CurrentParamSet != null)
            {
                if (m_CheckBoxRelArea.Checked)
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.PeakAreaPctThreshold;
                else
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.PeakAreaPctThreshold;

                PopulateUIControl();
                CheckForChangesAndSetIcon();

                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for Limit Max Peaks Check Box
        /// </summary>
        private void m_CheckBoxLimitMaxPeaks_Click(object sender, EventArgs e)
        {
            // Same pattern for the maximum-count bit, which governs whether m_TextMaxPeaks is
            // enabled.
            if (m_CurrentParamSet != null)
            {
                if (m_CheckBoxLimitMaxPeaks.Checked)
                    m_CurrentParamSet.PeakFilter |= PeakFilterType.MaximumCount;
                else
                    m_CurrentParamSet.PeakFilter &= ~PeakFilterType.MaximumCount;

                PopulateUIControl();
                CheckForChangesAndSetIcon();

                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Event Handler for a change in Visibility
        /// </summary>
        private void ChromPeakFiltersControl_VisibleChanged(object sender, EventArgs e)
        {
            // The group-box stacking depends on child visibility, which reads false while this
            // control is hidden, so the controls are reloaded and restacked each time it is shown;
            // hiding does nothing.
            ChromPeakFiltersControl s = sender as ChromPeakFiltersControl;

            if (s.Visible)
                PopulateUIControl();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose and only when it exists,
            // then lets the base class clean up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four group boxes and their children; the positions set here (filter-on box at
        /// top 2 with height 43, height box at 51) are what the constructor reads to get the
        /// stacking start and the 6-pixel gap.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new Label();
            this.m_TextRelArea = new TextBox();
            this.m_TextAbsArea = new TextBox();
            this.m_CheckBoxLimitMaxPeaks = new CheckBox();
            this.areaGroupBox = new GroupBox();
            this.label6 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.m_CheckBoxRelArea = new CheckBox();
            this.m_CheckBoxAbsArea = new CheckBox();
            this.filterOnGroupBox = new GroupBox();
            this.m_RadioBtnArea = new RadioButton();
            this.m_RadioBtnHeight = new RadioButton();
            this.label8 = new Label();
            this.m_TextRelHeight = new TextBox();
            this.m_TextAbsHeight = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.m_CheckBoxRelHeight = new CheckBox();
            this.m_CheckBoxAbsHeight = new CheckBox();
            this.maxGroupBox = new GroupBox();
            this.m_TextMaxPeaks = new TextBox();
            this.heightGroupBox = new GroupBox();
            this.label7 = new Label();
            ((ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.areaGroupBox.SuspendLayout();
            this.filterOnGroupBox.SuspendLayout();
            this.maxGroupBox.SuspendLayout();
            this.heightGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(306, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(39, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "counts";
            // 
            // m_TextRelArea
            // 
            this.m_TextRelArea.Location = new Point(194, 44);
            this.m_TextRelArea.Name = "m_TextRelArea";
            this.m_TextRelArea.Size = new Size(100, 20);
            this.m_TextRelArea.TabIndex = 3;
            // 
            // m_TextAbsArea
            // 
            this.m_TextAbsArea.Location = new Point(194, 16);
            this.m_TextAbsArea.Name = "m_TextAbsArea";
            this.m_TextAbsArea.Size = new Size(100, 20);
            this.m_TextAbsArea.TabIndex = 1;
            // 
            // m_CheckBoxLimitMaxPeaks
            // 
            this.m_CheckBoxLimitMaxPeaks.AutoSize = true;
            this.m_CheckBoxLimitMaxPeaks.Location = new Point(6, 20);
            this.m_CheckBoxLimitMaxPeaks.Name = "m_CheckBoxLimitMaxPeaks";
            this.m_CheckBoxLimitMaxPeaks.Size = new Size(163, 17);
            this.m_CheckBoxLimitMaxPeaks.TabIndex = 0;
            this.m_CheckBoxLimitMaxPeaks.Text = "Limit (by height) to the largest";
            this.m_CheckBoxLimitMaxPeaks.UseVisualStyleBackColor = true;
            // 
            // areaGroupBox
            // 
            this.areaGroupBox.Controls.Add(this.label6);
            this.areaGroupBox.Controls.Add(this.label5);
            this.areaGroupBox.Controls.Add(this.m_TextRelArea);
            this.areaGroupBox.Controls.Add(this.m_TextAbsArea);
            this.areaGroupBox.Controls.Add(this.label2);
            this.areaGroupBox.Controls.Add(this.label1);
            this.areaGroupBox.Controls.Add(this.m_CheckBoxRelArea);
            this.areaGroupBox.Controls.Add(this.m_CheckBoxAbsArea);
            this.areaGroupBox.Location = new Point(3, 131);
            this.areaGroupBox.Name = "areaGroupBox";
            this.areaGroupBox.Size = new Size(399, 74);
            this.areaGroupBox.TabIndex = 8;
            this.areaGroupBox.TabStop = false;
            this.areaGroupBox.Text = "Area filters";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(306, 47);
            this.label6.Name = "label6";
            this.label6.Size = new Size(88, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "% of largest peak";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(166, 47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(22, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "> =";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(166, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(22, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "> =";
            // 
            // m_CheckBoxRelArea
            // 
            this.m_CheckBoxRelArea.AutoSize = true;
            this.m_CheckBoxRelArea.Location = new Point(6, 46);
            this.m_CheckBoxRelArea.Name = "m_CheckBoxRelArea";
            this.m_CheckBoxRelArea.Size = new Size(89, 17);
            this.m_CheckBoxRelArea.TabIndex = 2;
            this.m_CheckBoxRelArea.Text = "Relative area";
            this.m_CheckBoxRelArea.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxAbsArea
            // 
            this.m_CheckBoxAbsArea.AutoSize = true;
            this.m_CheckBoxAbsArea.Location = new Point(6, 19);
            this.m_CheckBoxAbsArea.Name = "m_CheckBoxAbsArea";
            this.m_CheckBoxAbsArea.Size = new Size(91, 17);
            this.m_CheckBoxAbsArea.TabIndex = 0;
            this.m_CheckBoxAbsArea.Text = "Absolute area";
            this.m_CheckBoxAbsArea.UseVisualStyleBackColor = true;
            // 
            // filterOnGroupBox
            // 
            this.filterOnGroupBox.Controls.Add(this.m_RadioBtnArea);
            this.filterOnGroupBox.Controls.Add(this.m_RadioBtnHeight);
            this.filterOnGroupBox.Location = new Point(3, 2);
            this.filterOnGroupBox.Name = "filterOnGroupBox";
            this.filterOnGroupBox.Size = new Size(399, 43);
            this.filterOnGroupBox.TabIndex = 6;
            this.filterOnGroupBox.TabStop = false;
            this.filterOnGroupBox.Text = "Filter on";
            // 
            // m_RadioBtnArea
            // 
            this.m_RadioBtnArea.AutoSize = true;
            this.m_RadioBtnArea.Location = new Point(227, 17);
            this.m_RadioBtnArea.Name = "m_RadioBtnArea";
            this.m_RadioBtnArea.Size = new Size(74, 17);
            this.m_RadioBtnArea.TabIndex = 1;
            this.m_RadioBtnArea.TabStop = true;
            this.m_RadioBtnArea.Text = "Peak area";
            this.m_RadioBtnArea.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnHeight
            // 
            this.m_RadioBtnHeight.AutoSize = true;
            this.m_RadioBtnHeight.Location = new Point(69, 17);
            this.m_RadioBtnHeight.Name = "m_RadioBtnHeight";
            this.m_RadioBtnHeight.Size = new Size(82, 17);
            this.m_RadioBtnHeight.TabIndex = 1;
            this.m_RadioBtnHeight.TabStop = true;
            this.m_RadioBtnHeight.Text = "Peak height";
            this.m_RadioBtnHeight.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(306, 47);
            this.label8.Name = "label8";
            this.label8.Size = new Size(88, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "% of largest peak";
            // 
            // m_TextRelHeight
            // 
            this.m_TextRelHeight.Location = new Point(194, 44);
            this.m_TextRelHeight.Name = "m_TextRelHeight";
            this.m_TextRelHeight.Size = new Size(100, 20);
            this.m_TextRelHeight.TabIndex = 3;
            // 
            // m_TextAbsHeight
            // 
            this.m_TextAbsHeight.Location = new Point(194, 16);
            this.m_TextAbsHeight.Name = "m_TextAbsHeight";
            this.m_TextAbsHeight.Size = new Size(100, 20);
            this.m_TextAbsHeight.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(166, 47);
            this.label4.Name = "label4";
            this.label4.Size = new Size(22, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "> =";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(166, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(22, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "> =";
            // 
            // m_CheckBoxRelHeight
            // 
            this.m_CheckBoxRelHeight.AutoSize = true;
            this.m_CheckBoxRelHeight.Location = new Point(6, 46);
            this.m_CheckBoxRelHeight.Name = "m_CheckBoxRelHeight";
            this.m_CheckBoxRelHeight.Size = new Size(97, 17);
            this.m_CheckBoxRelHeight.TabIndex = 2;
            this.m_CheckBoxRelHeight.Text = "Relative height";
            this.m_CheckBoxRelHeight.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxAbsHeight
            // 
            this.m_CheckBoxAbsHeight.AutoSize = true;
            this.m_CheckBoxAbsHeight.Location = new Point(6, 19);
            this.m_CheckBoxAbsHeight.Name = "m_CheckBoxAbsHeight";
            this.m_CheckBoxAbsHeight.Size = new Size(99, 17);
            this.m_CheckBoxAbsHeight.TabIndex = 0;
            this.m_CheckBoxAbsHeight.Text = "Absolute height";
            this.m_CheckBoxAbsHeight.UseVisualStyleBackColor = true;
            // 
            // maxGroupBox
            // 
            this.maxGroupBox.Controls.Add(this.m_TextMaxPeaks);
            this.maxGroupBox.Controls.Add(this.m_CheckBoxLimitMaxPeaks);
            this.maxGroupBox.Location = new Point(3, 211);
            this.maxGroupBox.Name = "maxGroupBox";
            this.maxGroupBox.Size = new Size(399, 48);
            this.maxGroupBox.TabIndex = 9;
            this.maxGroupBox.TabStop = false;
            this.maxGroupBox.Text = "Maximum number of peaks";
            // 
            // m_TextMaxPeaks
            // 
            this.m_TextMaxPeaks.Location = new Point(194, 17);
            this.m_TextMaxPeaks.Name = "m_TextMaxPeaks";
            this.m_TextMaxPeaks.Size = new Size(100, 20);
            this.m_TextMaxPeaks.TabIndex = 1;
            // 
            // heightGroupBox
            // 
            this.heightGroupBox.Controls.Add(this.label8);
            this.heightGroupBox.Controls.Add(this.label7);
            this.heightGroupBox.Controls.Add(this.m_TextRelHeight);
            this.heightGroupBox.Controls.Add(this.m_TextAbsHeight);
            this.heightGroupBox.Controls.Add(this.label4);
            this.heightGroupBox.Controls.Add(this.label3);
            this.heightGroupBox.Controls.Add(this.m_CheckBoxRelHeight);
            this.heightGroupBox.Controls.Add(this.m_CheckBoxAbsHeight);
            this.heightGroupBox.Location = new Point(3, 51);
            this.heightGroupBox.Name = "heightGroupBox";
            this.heightGroupBox.Size = new Size(399, 74);
            this.heightGroupBox.TabIndex = 7;
            this.heightGroupBox.TabStop = false;
            this.heightGroupBox.Text = "Height filters";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(306, 20);
            this.label7.Name = "label7";
            this.label7.Size = new Size(39, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "counts";
            // 
            // ChromPeakFiltersControl
            // 
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.areaGroupBox);
            this.Controls.Add(this.filterOnGroupBox);
            this.Controls.Add(this.maxGroupBox);
            this.Controls.Add(this.heightGroupBox);
            this.Location = new Point(4, 4);
            this.Name = "ChromPeakFiltersControl";
            this.Size = new Size(408, 264);
            this.Controls.SetChildIndex(this.heightGroupBox, 0);
            this.Controls.SetChildIndex(this.maxGroupBox, 0);
            this.Controls.SetChildIndex(this.filterOnGroupBox, 0);
            this.Controls.SetChildIndex(this.areaGroupBox, 0);
            ((ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.areaGroupBox.ResumeLayout(false);
            this.areaGroupBox.PerformLayout();
            this.filterOnGroupBox.ResumeLayout(false);
            this.filterOnGroupBox.PerformLayout();
            this.maxGroupBox.ResumeLayout(false);
            this.maxGroupBox.PerformLayout();
            this.heightGroupBox.ResumeLayout(false);
            this.heightGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
