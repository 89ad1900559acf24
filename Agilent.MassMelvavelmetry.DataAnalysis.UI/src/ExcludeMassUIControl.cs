/*
 * A WinForms user control that edits one mass-exclusion parameter set: whether masses are
 * excluded, the list of m/z ranges, and how a single m/z value is widened (symmetric m/z,
 * symmetric ppm or asymmetric m/z). The host assigns an original and a current set through
 * ParameterSets, and PopulateUIControl copies the current set into the controls with event
 * handlers detached. Each later edit writes into the current set, updates the stored ranges to the
 * active width, and then refreshes change icons against the original set and error icons from
 * validation. Bad input is rolled back, shown as a warning with a timer and usually keeps focus.
 * Key presses raise PartialDataChangeEvent asynchronously.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class ExcludeMassUIControl : BaseUIParamControl, IParamControl
    {
        #region Private Data
        /// <summary>
        /// Gates the Start/Finish trace lines written by most methods here; they are written only
        /// when the switch is at Info level or higher.
        /// </summary>
        private static readonly TraceSwitch ts = new TraceSwitch("ExcludeMassUIControl", "ExcludeMassUIControl debugging");
        /// <summary>
        /// The tooltip the range box falls back to whenever it shows no change or warning, both in
        /// CheckForChangesAndSetIcon and after a key press clears an icon.
        /// </summary>
        private const string m_RangeFormatTooltip = "Enter range(s) in comma separated format: 200-256, 340";
        /// <summary>
        /// The set being edited. Every handler writes into it, and it stays null until the
        /// ParameterSets setter finds a matching pair, which is why the click and selection
        /// handlers check it for null first.
        /// </summary>
        private PSetExcludeMass m_CurrentParamSet;
        /// <summary>
        /// Baseline for the change icons, for the "original value was" tooltips and for the limit
        /// text shown with format errors. It is read here but never written, apart from being
        /// assigned in the ParameterSets setter.
        /// </summary>
        private PSetExcludeMass m_OriginalParamSet; 
        /// <summary>
        /// One-shot flag for ThrowPartialDataChangeEvent: once a clean key press has raised the
        /// event, later clean key presses do not raise it again until the ParameterSets setter
        /// clears the flag.
        /// </summary>
        private bool m_EventRaised;
        /// <summary>
        /// When false, edits still update and revert the parameter set, but change, warning and
        /// error icons are not set and failed validation does not cancel the focus change.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Backing delegate for PartialDataChangeEvent; it is passed to
        /// EventHelper.FireEventAsynchronously on key presses.
        /// </summary>
        private ParamControlPartialDataEventHandler m_PartialDataChangeHandler;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExcludeMassUIControl()
        {
            // The order matters: InitializeComponent creates the controls, and only then can tags
            // be attached and handlers be wired to them.
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                InitializeComponent();
                this.AssociateControlsWithParamters();
                this.EnableEventHandlers();
                m_Timer.Tick += new EventHandler(m_Timer_Tick);
                // Holds exactly one entry. The ParameterSets setter fills slot 0 and the getter
                // returns this array to the host.
                m_PSets = new PSetReferences[1];
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion // Private Data

        #region Properties

        /// <summary>
        /// Forces validation of the parameter sets
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Delegates to DoForcedValidation in the base class; only the Start/Finish tracing
                // is added here.
                DoForcedValidation();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Checks whether the current and original parameter sets are equal
        /// </summary>
        public bool AreParameterSetsEqual()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Returns the base class comparison of all parameter sets unchanged. Tracing runs
                // in finally, so the Finish line is written even when the comparison throws.
                return AreAllParameterSetsEqual();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Sets the parameter sets to their defaults and refreshes the UI
        /// </summary>
        public void Default()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The UI is refreshed only when the base reports that it applied the defaults;
                // otherwise the controls keep showing the previous values.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentParamSet);
                    CheckForChangesAndSetIcon();
                    // Errors are cleared before validation so that only problems in the new values
                    // get icons. Change icons are set first because they compare against the
                    // original set and do not depend on validation.
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Get the error messages for this parameter set
        /// </summary>
        public string ErrorMessage
        {
            // Returns m_ErrorInfo. CheckValidation overwrites it for each invalid key it checks,
            // so after a failed ValidateCurrentParameterSet it holds the message of the last
            // failing key in that method's check order; for example, an invalid range and an
            // invalid high width leave the high-width message.
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Checks whether the current parameter sets are valid
        /// </summary>
        public bool IsCurrentSetValid()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Reports the base class verdict on the current sets without touching any icons;
                // ValidateCurrentParameterSet is the path that shows errors.
                return AreCurrentSetsValid();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Resets the parameter sets and refreshes the UI
        /// </summary>
        public void Reset()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Same refresh sequence as Default. It runs only when ResetUIControl in the base
                // returns true.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentParamSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Get/Set Parameter sets. The only knowledge this UI has
        /// of parameter abstractions.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array is ignored, and so is an array with no usable pair, so the control
                // keeps the sets it already had.
                if (value != null)
                {
                    // Only the first entry whose original and current sets are both
                    // PSetExcludeMass is used; the break below stops the search, and later entries
                    // are ignored.
                    foreach (PSetReferences refPSet in value)
                    {
                        PSetExcludeMass originalPSet = refPSet.OriginalPSet as PSetExcludeMass;
                        if (originalPSet != null)
                        {
                            PSetExcludeMass currentPSet = refPSet.CurrentPSet as PSetExcludeMass;
                            if (currentPSet != null)
                            {
                                // Both fields and slot 0 of m_PSets are set together so that the
                                // getter hands back the same pair this control edits.
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = currentPSet;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // Populate first so that the controls match the new set;
                                // CheckForChangesAndSetIcon reads control state (Enabled, Visible,
                                // Tag) to decide which icons to set.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // A fresh pair re-arms the partial-data event, so the next clean
                                // key press raises it again.
                                m_EventRaised = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the control should show icons for errors/warning/changes,
        /// or not. 
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return m_ShowErrorProviderIcons;
            }
            set
            {
                // Only the flag is stored. Icons already shown stay until the next check or
                // ClearIcons call, and the new value applies from then on.
                m_ShowErrorProviderIcons = value;
            }
        }
        #endregion //Properties

        #region Events

        /// <summary>
        /// event handler for partial data change values from UI 
        /// </summary>
        /// <remarks>Raised when one of the controls on the UI
        /// changes </remarks>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Synchronized add and remove lock on this instance, so subscriptions from other
            // threads do not lose updates to m_PartialDataChangeHandler.
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Subscribers collect in the one multicast delegate that
                // ThrowPartialDataChangeEvent hands to EventHelper.
                m_PartialDataChangeHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_PartialDataChangeHandler -= value;
            }   
        }
        #endregion // Event Handlers

        #region Method Definitions

        /// <summary>Enables all event handlers at startup</summary>
        private void EnableEventHandlers()
        {
            // Must stay in step with DisableEventHandlers. A handler added here and not removed
            // there would run while PopulateUIControl writes into the controls and would push
            // those values back into the set.
            this.m_TextBoxMassRange.Validating += new CancelEventHandler(m_TextBoxMassRange_Validating);
            // The range box, the width combo and both asymmetric width boxes share
            // ThrowPartialDataChangeEvent, so typing in any of them notifies the host before
            // validation runs.
            this.m_TextBoxMassRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_RadioBtnDontExclude.Click += new EventHandler(m_RadioBtnDontExclude_Click);
            this.m_RadioBtnExcludeMasses.Click += new EventHandler(m_RadioBtnExcludeMasses_Click);
            // Mouse-downs on the single m/z group box are routed to this control's own MouseDown;
            // see OnMouseDownOnGroupBox.
            this.m_GroupSingleMz.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            this.m_ComboSingleWidth.SelectedIndexChanged += new EventHandler(m_ComboSingleWidth_SelectedIndexChanged);
            this.m_ComboSingleWidth.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_ComboSingleMzExpMode.SelectedIndexChanged += new EventHandler(m_ComboSingleMzExpMode_SelectedIndexChanged);
            this.m_ComboSingleWidth.Validating += new CancelEventHandler(m_ComboSingleWidth_Validating);
            this.m_TextWidthLow.Validating += new CancelEventHandler(m_TextWidthLow_Validating);
            this.m_TextWidthHigh.Validating += new CancelEventHandler(m_TextWidthHigh_Validating);
            this.m_TextWidthLow.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextWidthHigh.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
        }

        /// <summary>Disables all event handlers</summary>
        private void DisableEventHandlers()
        {
            // Removing with a newly built delegate works because delegates compare equal when they
            // have the same target and method.
            this.m_TextBoxMassRange.Validating -= new CancelEventHandler(m_TextBoxMassRange_Validating);
            this.m_TextBoxMassRange.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_RadioBtnDontExclude.Click -= new EventHandler(m_RadioBtnDontExclude_Click);
            this.m_RadioBtnExcludeMasses.Click -= new EventHandler(m_RadioBtnExcludeMasses_Click);
            this.m_GroupSingleMz.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            this.m_ComboSingleWidth.SelectedIndexChanged -= new EventHandler(m_ComboSingleWidth_SelectedIndexChanged);
            this.m_ComboSingleWidth.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_ComboSingleMzExpMode.SelectedIndexChanged -= new EventHandler(m_ComboSingleMzExpMode_SelectedIndexChanged);
            this.m_ComboSingleWidth.Validating -= new CancelEventHandler(m_ComboSingleWidth_Validating);
            this.m_TextWidthLow.Validating -= new CancelEventHandler(m_TextWidthLow_Validating);
            this.m_TextWidthHigh.Validating -= new CancelEventHandler(m_TextWidthHigh_Validating);
            this.m_TextWidthLow.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_TextWidthHigh.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent); 
        }

        /// <summary> Attaches the tags to the controls for enabling 
        /// easy access to the parameter set</summary>
        private void AssociateControlsWithParamters()
        {
            // Tags hold parameter keys, so generic helpers such as AssignDoubleParameter and the
            // change-icon checks can find the matching parameter from the control alone. The width
            // combo is left out because its tag depends on the mode and is set in
            // PopulateUIControl and the mode handler.
            this.m_TextBoxMassRange.Tag = PSetExcludeMass.KeyExcludeMassRange;
            // Both radio buttons share one key; they are two views of the same boolean.
            this.m_RadioBtnDontExclude.Tag = PSetExcludeMass.KeyExcludeMasses;
            this.m_RadioBtnExcludeMasses.Tag = PSetExcludeMass.KeyExcludeMasses;
            this.m_ComboSingleMzExpMode.Tag = PSetExcludeMass.KeySingleMzExpansionMode;
            this.m_TextWidthLow.Tag = PSetExcludeMass.KeyAsymmetricMzWidthLow;
            this.m_TextWidthHigh.Tag = PSetExcludeMass.KeyAsymmetricMzWidthHigh;
        }

        /// <summary>
        /// Populates the combo boxes for Expansion Modes
        /// </summary>
        private void FillSingleMzExpansionModes()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The list is rebuilt on each populate. The add order fixes the indices that
                // m_ComboSingleMzExpMode_SelectedIndexChanged switches on: 0 is SymmetricMz, 1 is
                // SymmetricPpm and 2 is AsymmetricMz.
                this.m_ComboSingleMzExpMode.Items.Clear();
                this.m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString<SingleMzExpansionMode>(SingleMzExpansionMode.SymmetricMz, true));
                this.m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString<SingleMzExpansionMode>(SingleMzExpansionMode.SymmetricPpm, true));
                this.m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString<SingleMzExpansionMode>(SingleMzExpansionMode.AsymmetricMz, true));
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Toggles controls for asymmetric mass window mode.
        /// </summary>
        /// <remarks>
        /// The four controls, two labels and two textboxes can only be
        /// enabled for Asymmetric Mode.
        /// </remarks>
        /// <param name="isAsymmetric">the flag to set controls to visible or not</param>
        private void ChangeVisible(bool isAsymmetric)
        {
            // The symmetric and asymmetric editors share one spot in the group box, so exactly one
            // set is visible: the ± label with the width combo, or the -/+ labels with the two
            // width boxes.
            this.m_LabelPlus.Visible = isAsymmetric;
            this.m_LabelMinus.Visible = isAsymmetric;
            this.m_TextWidthLow.Visible = isAsymmetric;
            this.m_TextWidthHigh.Visible = isAsymmetric;
            this.m_ComboSingleWidth.Visible = !isAsymmetric;
            this.m_LabelOp.Visible = !isAsymmetric;
        }

        /// <summary>
        /// Populates the combo boxes for Single Mass Window
        /// </summary>
        private void FillSingleMzWidthValues(PSetExcludeMass paramSet)
        {
            // Preset widths depend on the mode, so the list is cleared first. For AsymmetricMz it
            // stays empty because the combo is hidden in that mode.
            this.m_ComboSingleWidth.Items.Clear();
            // m/z presets are absolute half-widths (for example 0.5 means ±0.5 m/z). The ppm
            // presets below are whole numbers and are added as boxed ints.
            if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
            {
                this.m_ComboSingleWidth.Items.AddRange(new object[] {
            0.1,
            0.2,
            0.5,
            1.0});
            }

            else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
            {
                this.m_ComboSingleWidth.Items.AddRange(new object[] {
            10,
            20,
            50,
            100,
            200,
            500});
            }

        }

        /// <summary>
        /// Populates the UI with PSetExcludeMass values.
        /// This is the only way that the UI should be populated.
        /// </summary>
        /// <param name="paramSet">PSetExcludeMass to populate UI control</param>
        private void PopulateUIControl(PSetExcludeMass paramSet)
        {
            // Without this, setting SelectedItem, Text and Checked below would raise the handlers
            // and write those values back into the set, rebuilding ranges and setting icons
            // halfway through the populate.
            DisableEventHandlers();

            // Shows the stored ranges in the same string form that m_TextBoxMassRange_Validating
            // uses as its rollback text.
            this.m_TextBoxMassRange.Text = paramSet.ExcludeMassRanges.ValueString(0, false);

            FillSingleMzExpansionModes();
            // The item is matched by the same GetEnumString text that FillSingleMzExpansionModes
            // added, so the two calls must keep using the same arguments.
            this.m_ComboSingleMzExpMode.SelectedItem = BaseUtilities.GetEnumString<SingleMzExpansionMode>(paramSet.SingleMzExpansionMode, true);

            // The width list has to be refilled before the width text is set below, or the combo
            // would still list the presets of the previous mode.
            this.FillSingleMzWidthValues(paramSet);
            if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
            {
                this.m_ComboSingleWidth.Tag = PSetExcludeMass.KeySingleMzWidth;
                // The tag is switched to the key of the active mode so that the width validators
                // and the change check read and write the matching parameter.
                this.m_ComboSingleWidth.Text = (paramSet[PSetExcludeMass.KeySingleMzWidth] as DoubleParameter).ValueString;
                ChangeVisible(false);
            }
            else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
            {
                this.m_ComboSingleWidth.Tag = PSetExcludeMass.KeySinglePpmWidth;
                this.m_ComboSingleWidth.Text = (paramSet[PSetExcludeMass.KeySinglePpmWidth] as DoubleParameter).ValueString;
                ChangeVisible(false);
            }
            else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
            {
                // Asymmetric mode fills the two width boxes instead; the width combo keeps
                // whatever tag and text it had, but it is hidden.
                this.m_TextWidthLow.Text = (paramSet[PSetExcludeMass.KeyAsymmetricMzWidthLow] as DoubleParameter).ValueString;
                this.m_TextWidthHigh.Text = (paramSet[PSetExcludeMass.KeyAsymmetricMzWidthHigh] as DoubleParameter).ValueString;
                ChangeVisible(true);
            }

            // The radio choice also controls whether the range box and the whole single m/z group
            // can be edited.
            if (paramSet.ExcludeMasses)
            {
                m_RadioBtnExcludeMasses.Checked = true;
                m_TextBoxMassRange.Enabled = true;
                m_GroupSingleMz.Enabled = true;
            }
            else
            {
                m_RadioBtnDontExclude.Checked = true;
                m_TextBoxMassRange.Enabled = false;
                m_GroupSingleMz.Enabled = false;
                // Icons on disabled controls are cleared so that a stale error or change mark is
                // not left on a field the user cannot edit.
                ClearIcons(m_TextBoxMassRange);
                ClearIcons(m_ComboSingleMzExpMode);
                ClearIcons(m_ComboSingleWidth);
                ClearIcons(m_TextWidthLow);
                ClearIcons(m_TextWidthHigh);
            }
            // Re-attach handlers only after every control holds its final value.
            EnableEventHandlers();
        }

        /// <summary>
        /// checks for errors and suppresses the error if the UI value is the same as relevant parameter value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="control"></param>
        private void CheckValidation(string key, Control control)
        {
            // Acts only on invalid keys, so a valid key leaves its control's icons as they are.
            // m_ErrorInfo is updated even when icons are hidden, which keeps ErrorMessage current.
            if (!m_CurrentParamSet[key].IsValid)
            {
                m_ErrorInfo = m_CurrentParamSet[key].ValidationMessage;
                ClearIcons(control);
                // Any change or warning icon is cleared first, so the error icon and its tooltip
                // are the only marks on the control.
                if (m_ShowErrorProviderIcons)
                {
                    m_ErrorProvider.SetError(control, m_ErrorInfo);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Validates the current parameter set.
        /// This method should be called whenever a control is enabled or disabled,
        /// or a value in a control is changed.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // If the whole set is valid, every related control is reset at once. Otherwise
                // each key is checked individually so that the icon appears on the control that
                // edits it.
                if (m_CurrentParamSet.Validate())
                {
                    ResetErrorState();
                }
                else
                {                  
                    // Both radio buttons are checked against the shared key, so an invalid flag
                    // marks both buttons.
                    CheckValidation(PSetExcludeMass.KeyExcludeMasses, m_RadioBtnDontExclude); 
                    CheckValidation(PSetExcludeMass.KeyExcludeMasses, m_RadioBtnExcludeMasses);
                    CheckValidation(PSetExcludeMass.KeySingleMzExpansionMode, m_ComboSingleMzExpMode);
                    // The width combo is checked against the ppm key only in SymmetricPpm mode.
                    // Every other mode, AsymmetricMz included, checks the m/z width key.
                    CheckValidation(m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm ? PSetExcludeMass.KeySinglePpmWidth : PSetExcludeMass.KeySingleMzWidth, m_ComboSingleWidth);
                    CheckValidation(PSetExcludeMass.KeyExcludeMassRange, m_TextBoxMassRange);  
                    
                    // Visibility follows the asymmetric mode through ChangeVisible, so the low and
                    // high widths are checked only when they can be edited.
                    if (m_TextWidthLow.Visible)
                    {
                        CheckValidation(PSetExcludeMass.KeyAsymmetricMzWidthLow, m_TextWidthLow);
                    }
                    if (m_TextWidthHigh.Visible)
                    {
                        CheckValidation(PSetExcludeMass.KeyAsymmetricMzWidthHigh, m_TextWidthHigh);
                    }                 
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Resets the error state from a prior invocation of ValidateCurrentParameterSet()
        /// on every related control.
        /// </summary>
        private void ResetErrorState()
        {
            // Covers every control that CheckValidation can mark. A control added to the error
            // checks must also be added here, or its error icon would survive a successful
            // validation.
            Control[] controls = { this.m_TextBoxMassRange, this.m_RadioBtnDontExclude, this.m_RadioBtnExcludeMasses, this.m_ComboSingleWidth, this.m_ComboSingleMzExpMode, this.m_TextWidthHigh, this.m_TextWidthLow };
            UIControlUtilities.ResetErrorState(controls, this.m_ErrorProvider);
        }

        /// <summary>
        /// Displays the change icons and corresponding tooltips for the radio buttons
        /// </summary>
        private void CheckRadioBtnChanges()
        {
            string UITip;

            // The tooltip describes the original choice, so hovering over a changed radio button
            // shows what it was before.
            if (m_OriginalParamSet.ExcludeMasses)
                UITip = "Exclude masses (or m/z ranges) from all new chromatograms";
            else
                UITip = "Do not exclude masses";

            // Both buttons are cleared first, so after a switch the icon does not stay on the
            // previously checked button.
            ClearIcons(m_RadioBtnDontExclude);
            ClearIcons(m_RadioBtnExcludeMasses);
            if (m_RadioBtnDontExclude.Checked)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RadioBtnDontExclude, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
            }
            else
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RadioBtnExcludeMasses, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
            }
        }

        /// <summary>
        /// Displays the change icons and corresponding tooltips
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // With icons off, no change marks are computed at all, range tooltips included.
                if (m_ShowErrorProviderIcons)
                {
                    CheckRadioBtnChanges();

                    // The range box and the single m/z group are checked only when enabled, which
                    // means only when masses are excluded.
                    if (m_TextBoxMassRange.Enabled)
                    {
                        UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, m_RangeFormatTooltip);
                        // True only when both the current and the original ranges are empty: then
                        // no change icon is shown, even if the two collections differ in other
                        // ways. For example, current empty and original "200-256" fall through to
                        // AreMassRangesEqual and get a change icon.
                        if (UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.ExcludeMassRanges) ==
                            UIControlUtilities.CheckForEmptyRanges(m_OriginalParamSet.ExcludeMassRanges) &&
                            UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.ExcludeMassRanges))
                        {
                            m_ChangeProvider.SetError(m_TextBoxMassRange, "");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, m_RangeFormatTooltip);
                        }
                        else if (!UIControlUtilities.AreMassRangesEqual(m_CurrentParamSet.ExcludeMassRanges, m_OriginalParamSet.ExcludeMassRanges))
                        {
                            // The change tooltip quotes the original ranges in their extended
                            // form.
                            string UITip = m_OriginalParamSet.ExcludeMassRanges.ExtendedValueString(0, false);
                            // An empty original would otherwise read "The original value was "
                            // with nothing after it, so the word "Empty" is shown instead.
                            if (UITip == "")
                                UITip = "Empty";
                            ClearIcons(m_TextBoxMassRange);
                            m_ChangeProvider.SetError(m_TextBoxMassRange, "This value has changed. The original value was " + UITip);
                            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, "This value has changed. The original value was " + UITip);
                        }
                        else
                        {
                            m_ChangeProvider.SetError(m_TextBoxMassRange, "");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, m_RangeFormatTooltip);
                        }                        
                    }
                    // In asymmetric mode the mode combo and both width boxes are checked; in the
                    // symmetric modes the mode combo and the visible width combo are checked.
                    if (m_GroupSingleMz.Enabled)
                    {                     
                        string UITip = BaseUtilities.GetEnumString<SingleMzExpansionMode>(m_OriginalParamSet.SingleMzExpansionMode, true);
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboSingleMzExpMode, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
                        if (m_ComboSingleWidth.Visible)
                        {
                            // Reading the original value through the combo's tag means the tooltip
                            // quotes the width of the current mode: the ppm width in ppm mode, the
                            // m/z width in m/z mode.
                            UITip = (m_OriginalParamSet[m_ComboSingleWidth.Tag as string] as DoubleParameter).ExtendedValueString;
                            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboSingleWidth, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
                        }
                        // Uses the current mode, not visibility, so the asymmetric widths are
                        // compared whenever asymmetric mode is selected.
                        if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                        {
                            UITip = (m_OriginalParamSet[PSetExcludeMass.KeyAsymmetricMzWidthLow] as DoubleParameter).ExtendedValueString;
                            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextWidthLow, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
                            UITip = (m_OriginalParamSet[PSetExcludeMass.KeyAsymmetricMzWidthHigh] as DoubleParameter).ExtendedValueString;
                            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextWidthHigh, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, UITip, m_ToolTip);
                        } 
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // The timer is started by each validation failure below; every tick is handled by
            // UIControlUtilities.HandleTimerEvent.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>Clears the error and warning icons </summary>
        private void ClearIcons(Control control)
        {
            // Clears all three providers and the tooltip for one control. Each icon setter here
            // calls this first so that a control shows only one kind of mark.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Check if the current range is a Center-width range and update the 
        /// range collection accordingly
        /// </summary>
        private void CheckUpdateRange(RangeCollection rangeColl, int rangeIndex)
        {
            // Exact type checks: a range whose runtime type is a subclass of one of these types
            // matches no branch and keeps its old width. Ranges of other types are left unchanged
            // too.
            if (rangeColl[rangeIndex].GetType() == typeof(CenterWidthRange))
            {
                CenterWidthRange tempRange = rangeColl[rangeIndex] as CenterWidthRange;
                // The parameter stores a half-width and the range stores a full width; a
                // SingleMzWidth of 0.5 gives a Width of 1.0, which is ±0.5 around the center.
                tempRange.Width = this.m_CurrentParamSet.SingleMzWidth * 2;
            }
            else if (rangeColl[rangeIndex].GetType() == typeof(CenterWidthPpmRange))
            {
                CenterWidthPpmRange tempRange = rangeColl[rangeIndex] as CenterWidthPpmRange;
                // Doubled the same way: a SinglePpmWidth of 20 gives a WidthPpm of 40.
                tempRange.WidthPpm = this.m_CurrentParamSet.SinglePpmWidth * 2;
            }
            else if (rangeColl[rangeIndex].GetType() == typeof(AsymmetricRange))
            {
                AsymmetricRange tempRange = rangeColl[rangeIndex] as AsymmetricRange;
                // Asymmetric spans are copied as they are, with no doubling, because low and high
                // are stored separately.
                tempRange.LowSpan = this.m_CurrentParamSet.AsymmetricMzWidthLow;
                tempRange.HighSpan = this.m_CurrentParamSet.AsymmetricMzWidthHigh;          
            }
        }
        /// <summary>
        /// Enables/Disables controls depending on the selected expansion mode.
        /// Also, updates the range collection, if a center-width range or
        /// a asymmetric range is encountered.
        /// </summary>
        private void m_ComboSingleMzExpMode_SelectedIndexChanged(object sender,
                                                EventArgs e)
        {                        
            // The index depends on the add order in FillSingleMzExpansionModes. If the order there
            // changes, these cases must change with it.
            ComboBox comboBox = sender as ComboBox;
            int index = comboBox.SelectedIndex;

            // Any other index, such as -1 with no selection, leaves the mode unchanged, but the
            // ranges, icons and validation below are still refreshed.
            switch (index)
            {
                case 0:
                    this.m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.SymmetricMz;
                    // The preset list and the tag must switch together, so that later width edits
                    // write to the parameter of the new mode.
                    FillSingleMzWidthValues(this.m_CurrentParamSet);
                    this.m_ComboSingleWidth.Tag = PSetExcludeMass.KeySingleMzWidth;
                    this.m_ComboSingleWidth.Text = (m_CurrentParamSet[PSetExcludeMass.KeySingleMzWidth] as DoubleParameter).ValueString;
                    ChangeVisible(false);
                    break;
                case 1:
                    this.m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.SymmetricPpm;
                    FillSingleMzWidthValues(this.m_CurrentParamSet);
                    this.m_ComboSingleWidth.Tag = PSetExcludeMass.KeySinglePpmWidth;
                    this.m_ComboSingleWidth.Text = (m_CurrentParamSet[PSetExcludeMass.KeySinglePpmWidth] as DoubleParameter).ValueString;
                    ChangeVisible(false);
                    break;
                case 2:
                    this.m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.AsymmetricMz;
                    this.m_TextWidthLow.Text = (m_CurrentParamSet[PSetExcludeMass.KeyAsymmetricMzWidthLow] as
                                               DoubleParameter).ValueString;
                    this.m_TextWidthHigh.Text = (m_CurrentParamSet[PSetExcludeMass.KeyAsymmetricMzWidthHigh] as
                                               DoubleParameter).ValueString;
                    ChangeVisible(true);
                    break;
            }

            // Brings the stored ranges in line with the new mode and its widths; all four widths
            // are passed so the helper can use whichever the mode needs.
            UIControlUtilities.UpdateMassesOnExpansionModeChange(m_CurrentParamSet.ExcludeMassRanges,
                                m_CurrentParamSet.SingleMzExpansionMode, m_CurrentParamSet.SingleMzWidth,
                                m_CurrentParamSet.SinglePpmWidth, m_CurrentParamSet.AsymmetricMzWidthHigh,
                                m_CurrentParamSet.AsymmetricMzWidthLow
                                      );
            // Ranges are updated before change icons and validation, so both of them see the
            // ranges in their new mode.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Checks for validation of user input. Generates an error if the 
        /// value is invalid
        /// </summary>
        private void m_TextWidthHigh_Validating(object sender,
                                                CancelEventArgs e)
        {
            // Three snapshots are taken before any write: the typed text, the numeric value used
            // for rollback, and the stored string shown again in the box when input fails.
            string oldVal = m_TextWidthHigh.Text;
            double prevVal = m_CurrentParamSet.AsymmetricMzWidthHigh;
            string prevStringVal = (m_CurrentParamSet[PSetExcludeMass.KeyAsymmetricMzWidthHigh] as
                                        DoubleParameter).ValueString;

            try
            {
                // Parses the box text into the parameter named by the box's tag; a parse failure
                // is handled by the FormatException catch below.
                UIControlUtilities.AssignDoubleParameter(m_CurrentParamSet, m_TextWidthHigh);
                // Center-width and asymmetric ranges already in the set are rewritten right away
                // so that they use the new span.
                this.UpdateCenterWidthMassRanges();
                if (m_ShowErrorProviderIcons)
                {
                    // When the typed text equals the stored string and HandleWarnings returns
                    // false, focus stays here and the icon refresh and validation below are
                    // skipped.
                    if (oldVal == prevStringVal && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextWidthHigh))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Change icons come before validation, so an error icon set by validation replaces
                // the change mark on the same control.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                // Rollback order: the number first, then the ranges recomputed with it, and then
                // the text, so the set, the ranges and the box agree again. FormatException is
                // itself a SystemException, which is why this handler has to come before the
                // general one.
                m_CurrentParamSet.AsymmetricMzWidthHigh = prevVal;
                UpdateCenterWidthMassRanges();
                m_TextWidthHigh.Text = prevStringVal;
                if (m_ShowErrorProviderIcons)
                {
                    string UITip;

                    // The limit text comes from the original set's parameter, for example "Value
                    // must be " followed by its range.
                    string generalToolTip = "Value must be " + m_OriginalParamSet[PSetExcludeMass.KeyAsymmetricMzWidthHigh].LimitString(true);
                    // Blank input gets its own message instead of " is not a valid value."
                    if (oldVal.Equals(String.Empty))
                    {
                        UITip = "The field cannot be left blank";
                    }
                    else
                    {
                        UITip = oldVal + " is not a valid value. " + generalToolTip;
                    }
                    ClearIcons(m_TextWidthHigh);
                    m_WarningProvider.SetError(m_TextWidthHigh, UITip);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextWidthHigh, UITip);
                    // The warning is left in place until the timer's tick handler runs.
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    // Focus stays in the box only when icons are shown; with icons hidden the
                    // value is still reverted, but the user can leave the field.
                    e.Cancel = true;
                }
             }
            catch (SystemException ex)
            {
                // generic "ValidationFailed" exception
                m_CurrentParamSet.AsymmetricMzWidthHigh = prevVal;
                // Any other SystemException raised while assigning is rolled back in the same way,
                // and its message is shown in place of the limit text.
                UpdateCenterWidthMassRanges();
                m_TextWidthHigh.Text = prevStringVal;
                if (m_ShowErrorProviderIcons)
                {
                    ClearIcons(m_TextWidthHigh);
                    m_WarningProvider.SetError(m_TextWidthHigh, oldVal + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextWidthHigh, oldVal + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Checks for validation of user input. Generates an error if the 
        /// value is invalid
        /// </summary>
        private void m_TextWidthLow_Validating(object sender,
                                                CancelEventArgs e)
        {
            // Mirrors m_TextWidthHigh_Validating for the low span of asymmetric mode; any change
            // to one handler should be made to the other.
            string oldVal = m_TextWidthLow.Text;
            double prevVal = m_CurrentParamSet.AsymmetricMzWidthLow;
            string prevStringVal = (m_CurrentParamSet[PSetExcludeMass.KeyAsymmetricMzWidthLow] as
                                        DoubleParameter).ValueString;

            try
            {
                UIControlUtilities.AssignDoubleParameter(m_CurrentParamSet, m_TextWidthLow);
                this.UpdateCenterWidthMassRanges();
                if (m_ShowErrorProviderIcons)
                {
                    if (oldVal == prevStringVal && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextWidthLow))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                m_CurrentParamSet.AsymmetricMzWidthLow = prevVal;
                UpdateCenterWidthMassRanges();
                m_TextWidthLow.Text = prevStringVal;
                if (m_ShowErrorProviderIcons)
                {
                    string UITip;

                    string generalToolTip = "Value must be " + m_OriginalParamSet[PSetExcludeMass.KeyAsymmetricMzWidthLow].LimitString(true);
                    if (oldVal.Equals(String.Empty))
                    {
                        UITip = "The field cannot be left blank";
                    }
                    else
                    {
                        UITip = oldVal + " is not a valid value. " + generalToolTip;
                    }
                    ClearIcons(m_TextWidthLow);
                    m_WarningProvider.SetError(m_TextWidthLow, UITip);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextWidthLow, UITip);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }

            }
            catch (SystemException ex)
            {
                // generic "ValidationFailed" exception
                m_CurrentParamSet.AsymmetricMzWidthLow = prevVal;
                UpdateCenterWidthMassRanges();
                m_TextWidthLow.Text = prevStringVal;
                if (m_ShowErrorProviderIcons)
                {
                    ClearIcons(m_TextWidthLow);
                    m_WarningProvider.SetError(m_TextWidthLow, oldVal + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextWidthLow, oldVal + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
                m_TextWidthLow.Text = prevStringVal;
            }
        }

        /// <summary>
        /// Checks for validation of user input. Generates an error if the 
        /// value is invalid
        /// </summary>
        private void m_ComboSingleWidth_Validating(object sender,
                                                CancelEventArgs e)
        {
            // The tag picks the m/z or ppm width parameter, so this handler serves both symmetric
            // modes through the one combo.
            string oldVal = m_ComboSingleWidth.Text;
            double prevVal = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value;
            string prevStringVal = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).ValueString;
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                double val = Convert.ToDouble(m_ComboSingleWidth.Text);
                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = val;
                this.UpdateCenterWidthMassRanges();
                if (m_ShowErrorProviderIcons)
                {
                    // Same re-confirm rule as the width boxes: the stored text plus a false
                    // HandleWarnings keeps focus and skips the refresh.
                    if (oldVal == prevStringVal && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboSingleWidth))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                // Tm.Caught is written only when the switch is at Error level or higher.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");

                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = prevVal;
                UpdateCenterWidthMassRanges();
                m_ComboSingleWidth.Text = prevStringVal;
                ClearIcons(m_ComboSingleWidth);

                // The limit text is read from the original parameter under the current tag, which
                // makes it match the active mode.
                string generalToolTip = "Value must be " + m_OriginalParamSet[m_ComboSingleWidth.Tag as string].LimitString(true);
                if (m_ShowErrorProviderIcons)
                {
                    // Empty input is reported by the word, giving "Empty is not a valid value.
                    // Value must be ...".
                    if (string.IsNullOrEmpty(oldVal))
                    {
                        oldVal = "Empty";
                    }
                    m_WarningProvider.SetError(m_ComboSingleWidth, oldVal + " is not a valid value. " + generalToolTip);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSingleWidth, oldVal + " is not a valid value. " + generalToolTip);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }              
            }
            catch (SystemException ex)
            {
                // generic "ValidationFailed" exception
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);

                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = prevVal;
                UpdateCenterWidthMassRanges();
                m_ComboSingleWidth.Text = prevStringVal;
                ClearIcons(m_ComboSingleWidth);
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_ComboSingleWidth, oldVal + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSingleWidth, oldVal + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary> If the control has previously been disabled, enables all the related controls</summary>
        private void m_RadioBtnExcludeMasses_Click(object sender, EventArgs e)
        {
            // Clicks before any parameter set has been assigned do nothing.
            if (this.m_CurrentParamSet != null)
            {
                this.m_CurrentParamSet.ExcludeMasses = true;
                this.m_TextBoxMassRange.Enabled = true;
                // Enabling these makes CheckForChangesAndSetIcon include them in its change
                // checks.
                this.m_GroupSingleMz.Enabled = true;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary> Disables all controls related to expansion modes </summary>
        private void m_RadioBtnDontExclude_Click(object sender, EventArgs e)
        {
            if (this.m_CurrentParamSet != null)
            {
                // The set is updated and the fields are disabled before the checks, so
                // CheckForChangesAndSetIcon skips the disabled range box and group.
                this.m_CurrentParamSet.ExcludeMasses = false;
                this.m_TextBoxMassRange.Enabled = false;
                this.m_GroupSingleMz.Enabled = false;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                // These clears come after validation, which may have put error icons on the
                // controls that are now disabled; only the radio buttons keep their marks.
                ClearIcons(m_TextBoxMassRange);
                ClearIcons(m_ComboSingleMzExpMode);
                ClearIcons(m_ComboSingleWidth);
                ClearIcons(m_TextWidthHigh);
                ClearIcons(m_TextWidthLow);
            }
        }

        /// <summary>
        /// Updates the center-width ranges, if any
        /// </summary>
        private void UpdateCenterWidthMassRanges()
        {
            // The entries are changed in place by CheckUpdateRange. An empty collection loops zero
            // times and is simply written back.
            RangeCollection rangeColl = m_CurrentParamSet.ExcludeMassRanges;

            for (int rangeIndex = 0; rangeIndex < rangeColl.Count; rangeIndex++)
            {
                CheckUpdateRange(rangeColl, rangeIndex);
            }
            // The collection is assigned back through the property so that the set receives it
            // through its setter and not only through the shared reference.
            m_CurrentParamSet.ExcludeMassRanges = rangeColl;
        }
        /// <summary> 
        /// Checks for validation of the Mass Window and generates
        /// error if the mass range is invalid
        /// </summary>
        private void m_TextBoxMassRange_Validating(object sender, CancelEventArgs e)
        {
            // A disabled range box ("Do not exclude masses") is neither parsed nor checked when it
            // loses focus.
            if (this.m_TextBoxMassRange.Enabled)
            {
                // Surrounding spaces are trimmed before parsing, and the trimmed text is also what
                // gets compared with the stored string below.
                string oldVal = this.m_TextBoxMassRange.Text.Trim();
                // The old collection is kept so it can be put back on failure.
                RangeCollection prevVal = m_CurrentParamSet.ExcludeMassRanges;
                string prevStringVal = m_CurrentParamSet.ExcludeMassRanges.ValueString(0, false);

                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                    RangeCollection rangeColl = null;
                    // The range type built for single m/z values depends on the mode, and the
                    // width passed in depends on it too.
                    if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
                    {
                        // Full widths are passed, as in CheckUpdateRange: a SingleMzWidth of 0.5
                        // builds single values with a width of 1.0.
                        rangeColl =
                            UIControlUtilities.CreateRangeCollection(oldVal, m_CurrentParamSet.SingleMzWidth * 2, 
                                                                        m_CurrentParamSet.AsymmetricMzWidthLow, 
                                                                        m_CurrentParamSet.AsymmetricMzWidthHigh,
                                                                        SingleMzExpansionMode.SymmetricMz);
                    }
                    else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
                    {
                        rangeColl =
                            UIControlUtilities.CreateRangeCollection(oldVal, m_CurrentParamSet.SinglePpmWidth * 2, 
                                                                        m_CurrentParamSet.AsymmetricMzWidthLow, 
                                                                        m_CurrentParamSet.AsymmetricMzWidthHigh,
                                                                        SingleMzExpansionMode.SymmetricPpm);
                    }
                    else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                    {
                        // Asymmetric mode passes 0 as the symmetric width and uses the low and
                        // high spans instead.
                        rangeColl =
                            UIControlUtilities.CreateRangeCollection(oldVal, 0, m_CurrentParamSet.AsymmetricMzWidthLow, 
                                                                        m_CurrentParamSet.AsymmetricMzWidthHigh, 
                                                                        SingleMzExpansionMode.AsymmetricMz);
                    }
                    // The new collection takes units, value type and precision from the one it
                    // replaces, so it is displayed and compared in the same way.
                    rangeColl.InitializeUnitsAndPrecision(m_CurrentParamSet.ExcludeMassRanges.DataUnit,
                                    m_CurrentParamSet.ExcludeMassRanges.DataValueType,
                                    m_CurrentParamSet.ExcludeMassRanges.PrecisionType,
                                    m_CurrentParamSet.ExcludeMassRanges.PrecisionDigits);
                    m_CurrentParamSet.ExcludeMassRanges = rangeColl;
                    // If parsing leaves no ranges, the box is blanked so that the text matches the
                    // empty collection.
                    if (UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.ExcludeMassRanges))
                    {
                        m_TextBoxMassRange.Text = "";
                    }
                    if (m_ShowErrorProviderIcons)
                    {
                        // Compares the trimmed input with the stored string captured before
                        // parsing; re-entering the same ranges with a false HandleWarnings keeps
                        // focus.
                        if (oldVal == prevStringVal && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextBoxMassRange))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();                    
                }
                catch (FormatException)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");

                    // Only the collection is restored here; the box text is restored last.
                    m_CurrentParamSet.ExcludeMassRanges = prevVal;
                    string generalToolTip = "Value must be " + m_OriginalParamSet[PSetExcludeMass.KeyExcludeMassRange].LimitString(true);
                    UIControlUtilities.ClearIcons(m_TextBoxMassRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    if (m_ShowErrorProviderIcons)
                    {
                        // The message quotes the rejected text, so the box text must not be
                        // restored until after this.
                        m_WarningProvider.SetError(m_TextBoxMassRange, m_TextBoxMassRange.Text + " is not a valid value. " + generalToolTip);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, m_TextBoxMassRange.Text + " is not a valid value. " + generalToolTip);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                    // Restoring here, after the message is built, makes the box show the last
                    // valid ranges again.
                    m_TextBoxMassRange.Text = prevStringVal;
                }
                catch (SystemException ex)
                {
                    // generic "ValidationFailed" exception
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);

                    // The generic path restores the text first, because its message is built from
                    // the trimmed oldVal snapshot.
                    m_CurrentParamSet.ExcludeMassRanges = prevVal;
                    m_TextBoxMassRange.Text = prevStringVal;
                    ClearIcons(m_TextBoxMassRange);
                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_TextBoxMassRange, oldVal + " is not a valid value. " + ex.Message);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxMassRange, oldVal + " is not a valid value. " + ex.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }
            }   

        }

        /// <summary>
        /// Raises the event to the parent and disables that particular parameter
        /// in the parent. Happens only if the KeyPressEvent is not raised after
        /// the change since the latter handler would be capturing the change
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // Shared by every text entry control; the sender's tag tells which parameter it edits.
            Control control = sender as Control;
            // A control already showing an error or warning gets its marks cleared when the user
            // starts typing, and the event is raised on every such key press without changing
            // m_EventRaised.
            if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
            {
                ClearIcons(control);
                if (control.Tag as string == PSetExcludeMass.KeyExcludeMassRange)
                {
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }
                // Raised asynchronously, so host handlers run after this key press has been
                // processed and do not block typing.
                EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
            }
            else if(!m_EventRaised)
            {
                // Clean key presses raise the event only once per parameter-set assignment; for
                // example, typing "200" raises it on the "2" only.
                EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
                m_EventRaised = true;
            }
        }

       
         /// <summary>
        /// Enables/Disables controls depending on the selected expansion mode.
        /// </summary>
        private void m_ComboSingleWidth_SelectedIndexChanged(object sender, EventArgs e)
        {       
            // Nothing is written until the host has assigned a parameter set.
            if(this.m_CurrentParamSet != null)
            {
                string oldVal = m_ComboSingleWidth.Text;
                double prevVal = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value;
                string prevStringVal = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).ValueString;
                try
                {   
                    (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = Convert.ToDouble(m_ComboSingleWidth.Text);
                    UpdateCenterWidthMassRanges();
                    if (m_ShowErrorProviderIcons)
                    {
                        // Compares numbers, not strings, so "0.50" and "0.5" count as the same
                        // value. Only then does the HandleWarnings result decide whether the
                        // refresh is skipped.
                        if (Convert.ToDouble(oldVal) == Convert.ToDouble(prevStringVal))
                        {
                            if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboSingleWidth))
                            {
                                // A selection change has no Cancel property, so this only skips
                                // the icon refresh and validation below.
                                return;
                            }
                        }
                    }
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
                catch (FormatException)
                {
                    (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = prevVal;
                    // Same rollback as the Validating handler, but focus cannot be held, so only
                    // the warning and the timer are set.
                    UpdateCenterWidthMassRanges();
                    m_ComboSingleWidth.Text = prevStringVal;
                    ClearIcons(m_ComboSingleWidth);
                    string generalToolTip = "Value must be " + m_OriginalParamSet[(m_ComboSingleWidth.Tag as string)].LimitString(true);
                    if (m_ShowErrorProviderIcons)
                    {
                        if (string.IsNullOrEmpty(oldVal))
                        {
                            oldVal = "Empty";

                        }
                        // Without an e.Cancel, the warning and the timer are the only feedback the
                        // user gets for a rejected pick.
                        m_WarningProvider.SetError(m_ComboSingleWidth, oldVal + " is not a valid value. " + generalToolTip);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSingleWidth, oldVal + " is not a valid value. " + generalToolTip);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                    }
                }
                catch (SystemException ex)
                {
                    // generic "ValidationFailed" exception
                    (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = prevVal;
                    UpdateCenterWidthMassRanges();
                    m_ComboSingleWidth.Text = prevStringVal;
                    ClearIcons(m_ComboSingleWidth);
                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_ComboSingleWidth, oldVal + " is not a valid value. " + ex.Message);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSingleWidth, oldVal + " is not a valid value. " + ex.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();                       
                    }                            
                }
            }
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // base.OnMouseDown raises this control's MouseDown event with the group box's
            // arguments, so their coordinates are relative to the group box, not to this control.
            base.OnMouseDown(e);
        }
        #endregion //Method Definitions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when Dispose is called explicitly (disposing true) and
            // the container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls with layout suspended and the three providers
        /// inside BeginInit/EndInit. The Tag values set here for the two combos are replaced: the
        /// mode combo's by AssociateControlsWithParamters, which the constructor calls after this
        /// method, and the width combo's by PopulateUIControl and the mode handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_TextBoxMassRange = new System.Windows.Forms.TextBox();
            this.m_RadioBtnDontExclude = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnExcludeMasses = new System.Windows.Forms.RadioButton();
            this.m_GroupSingleMz = new System.Windows.Forms.GroupBox();
            this.m_LabelPlus = new System.Windows.Forms.Label();
            this.m_LabelMinus = new System.Windows.Forms.Label();
            this.m_TextWidthHigh = new System.Windows.Forms.TextBox();
            this.m_TextWidthLow = new System.Windows.Forms.TextBox();
            this.m_ComboSingleWidth = new System.Windows.Forms.ComboBox();
            this.m_LabelOp = new System.Windows.Forms.Label();
            this.m_ComboSingleMzExpMode = new System.Windows.Forms.ComboBox();
            this.m_LabelRanges = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupSingleMz.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TextBoxMassRange
            // 
            this.m_TextBoxMassRange.Location = new System.Drawing.Point(103, 70);
            this.m_TextBoxMassRange.Name = "m_TextBoxMassRange";
            this.m_TextBoxMassRange.Size = new System.Drawing.Size(223, 20);
            this.m_TextBoxMassRange.TabIndex = 2;
            // 
            // m_RadioBtnDontExclude
            // 
            this.m_RadioBtnDontExclude.AutoSize = true;
            this.m_RadioBtnDontExclude.Location = new System.Drawing.Point(5, 8);
            this.m_RadioBtnDontExclude.Name = "m_RadioBtnDontExclude";
            this.m_RadioBtnDontExclude.Size = new System.Drawing.Size(135, 17);
            this.m_RadioBtnDontExclude.TabIndex = 0;
            this.m_RadioBtnDontExclude.Text = "Do not exclude masses";
            // 
            // m_RadioBtnExcludeMasses
            // 
            this.m_RadioBtnExcludeMasses.Location = new System.Drawing.Point(6, 25);
            this.m_RadioBtnExcludeMasses.Name = "m_RadioBtnExcludeMasses";
            this.m_RadioBtnExcludeMasses.Size = new System.Drawing.Size(320, 44);
            this.m_RadioBtnExcludeMasses.TabIndex = 1;
            this.m_RadioBtnExcludeMasses.Text = "Exclude masses (or m/z ranges) from all new chromatograms";
            // 
            // m_GroupSingleMz
            // 
            this.m_GroupSingleMz.Controls.Add(this.m_LabelPlus);
            this.m_GroupSingleMz.Controls.Add(this.m_LabelMinus);
            this.m_GroupSingleMz.Controls.Add(this.m_TextWidthHigh);
            this.m_GroupSingleMz.Controls.Add(this.m_TextWidthLow);
            this.m_GroupSingleMz.Controls.Add(this.m_ComboSingleWidth);
            this.m_GroupSingleMz.Controls.Add(this.m_LabelOp);
            this.m_GroupSingleMz.Controls.Add(this.m_ComboSingleMzExpMode);
            this.m_GroupSingleMz.Enabled = false;
            this.m_GroupSingleMz.Location = new System.Drawing.Point(2, 106);
            this.m_GroupSingleMz.Name = "m_GroupSingleMz";
            this.m_GroupSingleMz.Size = new System.Drawing.Size(356, 51);
            this.m_GroupSingleMz.TabIndex = 1;
            this.m_GroupSingleMz.TabStop = false;
            this.m_GroupSingleMz.Text = "Single m/z expansion for this chromatogram";
            // 
            // m_LabelPlus
            // 
            this.m_LabelPlus.AutoSize = true;
            this.m_LabelPlus.Location = new System.Drawing.Point(239, 23);
            this.m_LabelPlus.Name = "m_LabelPlus";
            this.m_LabelPlus.Size = new System.Drawing.Size(13, 13);
            this.m_LabelPlus.TabIndex = 19;
            this.m_LabelPlus.Text = "+";
            this.m_LabelPlus.Visible = false;
            // 
            // m_LabelMinus
            // 
            this.m_LabelMinus.AutoSize = true;
            this.m_LabelMinus.Location = new System.Drawing.Point(157, 23);
            this.m_LabelMinus.Name = "m_LabelMinus";
            this.m_LabelMinus.Size = new System.Drawing.Size(10, 13);
            this.m_LabelMinus.TabIndex = 18;
            this.m_LabelMinus.Text = "-";
            this.m_LabelMinus.Visible = false;
            // 
            // m_TextWidthHigh
            // 
            this.m_TextWidthHigh.AcceptsTab = true;
            this.m_TextWidthHigh.Location = new System.Drawing.Point(256, 20);
            this.m_TextWidthHigh.Name = "m_TextWidthHigh";
            this.m_TextWidthHigh.Size = new System.Drawing.Size(46, 20);
            this.m_TextWidthHigh.TabIndex = 6;
            this.m_TextWidthHigh.Visible = false;
            // 
            // m_TextWidthLow
            // 
            this.m_TextWidthLow.AcceptsTab = true;
            this.m_TextWidthLow.Location = new System.Drawing.Point(176, 20);
            this.m_TextWidthLow.Name = "m_TextWidthLow";
            this.m_TextWidthLow.Size = new System.Drawing.Size(46, 20);
            this.m_TextWidthLow.TabIndex = 5;
            this.m_TextWidthLow.Visible = false;
            // 
            // m_ComboSingleWidth
            // 
            this.m_ComboSingleWidth.FormattingEnabled = true;
            this.m_ComboSingleWidth.Location = new System.Drawing.Point(171, 20);
            this.m_ComboSingleWidth.Name = "m_ComboSingleWidth";
            this.m_ComboSingleWidth.Size = new System.Drawing.Size(60, 21);
            this.m_ComboSingleWidth.TabIndex = 4;
            this.m_ComboSingleWidth.Tag = "4";
            // 
            // m_LabelOp
            // 
            this.m_LabelOp.AutoSize = true;
            this.m_LabelOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelOp.Location = new System.Drawing.Point(156, 23);
            this.m_LabelOp.Name = "m_LabelOp";
            this.m_LabelOp.Size = new System.Drawing.Size(16, 17);
            this.m_LabelOp.TabIndex = 11;
            this.m_LabelOp.Text = "±";
            // 
            // m_ComboSingleMzExpMode
            // 
            this.m_ComboSingleMzExpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSingleMzExpMode.FormattingEnabled = true;
            this.m_ComboSingleMzExpMode.Location = new System.Drawing.Point(6, 20);
            this.m_ComboSingleMzExpMode.Name = "m_ComboSingleMzExpMode";
            this.m_ComboSingleMzExpMode.Size = new System.Drawing.Size(133, 21);
            this.m_ComboSingleMzExpMode.TabIndex = 3;
            this.m_ComboSingleMzExpMode.Tag = "3";
            // 
            // m_LabelRanges
            // 
            this.m_LabelRanges.AutoSize = true;
            this.m_LabelRanges.Location = new System.Drawing.Point(5, 73);
            this.m_LabelRanges.Name = "m_LabelRanges";
            this.m_LabelRanges.Size = new System.Drawing.Size(68, 13);
            this.m_LabelRanges.TabIndex = 25;
            this.m_LabelRanges.Text = "m/z value(s):";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_LabelRanges);
            this.groupBox1.Controls.Add(this.m_RadioBtnExcludeMasses);
            this.groupBox1.Controls.Add(this.m_RadioBtnDontExclude);
            this.groupBox1.Controls.Add(this.m_TextBoxMassRange);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // ExcludeMassUIControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_GroupSingleMz);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ExcludeMassUIControl";
            this.Size = new System.Drawing.Size(365, 162);
            this.Controls.SetChildIndex(this.m_GroupSingleMz, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupSingleMz.ResumeLayout(false);
            this.m_GroupSingleMz.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Enabled only while masses are excluded. Its text is parsed into ranges in
        /// m_TextBoxMassRange_Validating.
        /// </summary>
        private System.Windows.Forms.TextBox m_TextBoxMassRange;        
        private System.Windows.Forms.RadioButton m_RadioBtnDontExclude;
        private System.Windows.Forms.RadioButton m_RadioBtnExcludeMasses;        
        /// <summary>
        /// Holds every single m/z control, so disabling the group disables the mode combo and all
        /// width inputs together.
        /// </summary>
        private System.Windows.Forms.GroupBox m_GroupSingleMz;
        /// <summary>
        /// One combo serves both symmetric modes; its Tag switches between the m/z and ppm width
        /// keys, and every width read or write goes through that tag.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboSingleWidth;
        private System.Windows.Forms.Label m_LabelOp;
        /// <summary>
        /// A drop-down list, so the user can only choose one of the three items, whose index order
        /// the mode handler depends on.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboSingleMzExpMode;
        private System.Windows.Forms.Label m_LabelRanges;
        private System.Windows.Forms.Label m_LabelPlus;
        private System.Windows.Forms.Label m_LabelMinus;
        /// <summary>
        /// Visible only in asymmetric mode, together with m_TextWidthLow and the -/+ labels.
        /// </summary>
        private System.Windows.Forms.TextBox m_TextWidthHigh;
        private System.Windows.Forms.TextBox m_TextWidthLow;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Checked for null in Dispose before it is disposed.
        /// </summary>
        private IContainer components;
    }
}
