/*
 * Binds one peak-spectrum-extraction parameter set to this panel and keeps it in step with user
 * edits. Assigning ParameterSets takes the first reference whose original set is a
 * PSetPeakSpectrumExtraction, fills every control from its current set and only then hooks the
 * control events. Each editable control carries its parameter usage key in Tag, so m_ListOfKeys
 * and m_ListOfControl together let key-driven loops find the control for a key. Edits are written
 * straight into the current set, then ValidateParamSet compares current against original for each
 * key and sets error, change or warning icons and tooltips. Range text that fails to parse is
 * reverted and flagged with a warning, and m_Timer briefly holds focus in that box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class PeakSpectrumExtractControl : BaseUIParamControl, Agilent.MassMelvavelmetry.DataAnalysis.IParamControl
    {
        /// <summary>
        /// Gates the Start and Finish trace lines written by the methods below; its level comes
        /// from the usual TraceSwitch configuration under this name.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("PeakSpectrumExtractControl", "PeakSpectrumExtractControl debugging");

        /// <summary>
        /// Put back on the m/z range box whenever its icons or tooltip get cleared, so the format
        /// hint stays visible. The parser actually splits on the current culture's list separator,
        /// which is a comma only in cultures that use one.
        /// </summary>
        private const string m_MassRangeFormatTooltip = "Enter min-max range(s) in comma separated format: 200-256, 340-670";
        /// <summary>
        /// Shown in the change tooltip in place of an original range that formats to an empty
        /// string, so the message never ends with nothing after the colon.
        /// </summary>
        private const string m_EmptyString = "Empty";

        /// <summary>
        /// Usage keys walked by ValidateParamSet and CheckForApplicable, filled once by
        /// SetKeysAndTags. The three background source keys are not in it; their combos are handled
        /// by the CheckForChangeIn methods instead.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        /// <summary>
        /// Controls searched by Tag to map a usage key to its control; only controls in here ever
        /// get icons or enabled state from the key loops. InsertControlsToList appends to it
        /// without clearing it first.
        /// </summary>
        private List<Control> m_ListOfControl = new List<Control>();
        /// <summary>
        /// Backs IParamControl.ShowErrorProviderIcons and starts out true.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Set after the first key press raises PartialDataChangeEvent so later presses on
        /// icon-free boxes do not raise it again; cleared each time a new parameter set is bound.
        /// </summary>
        private bool m_EventRaised;
        /// <summary>
        /// Raised asynchronously through EventHelper from ThrowPartialDataChangeEvent when typing
        /// starts in one of the four text boxes.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// The designer layout must run first because SetKeysAndTags writes Tags onto the controls
        /// it creates. Event handlers are not hooked here; that waits until a parameter set is
        /// bound through ParameterSets.
        /// </summary>
        public PeakSpectrumExtractControl()
        {
            InitializeComponent();

            SetKeysAndTags();
        }

        #region IParamControl
        /// <summary>
        /// Forwards straight to the inherited DoForcedValidation.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }
        /// <summary>
        /// The try/finally makes sure the Finish trace line is written even when the comparison
        /// throws.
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
        /// Not available on this control; both reading and writing throw NotSupportedException, and
        /// parameter sets are exchanged only through ParameterSets.
        /// </summary>
        public IParameterSet CurrentParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Controls are refilled and revalidated only when the base class reports that resetting to
        /// defaults succeeded, so a failed reset leaves the screen untouched.
        /// </summary>
        public void Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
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

        /// <summary>
        /// Holds the most recent validation or parse message; SetAppropriateErrorProvideForControl
        /// and UpdateOnException overwrite it and ValidateParamSet clears it when the whole set
        /// validates.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Result comes from the inherited AreCurrentSetsValid; only tracing is added here.
        /// </summary>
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

        /// <summary>
        /// Same as CurrentParameterSet: any get or set throws NotSupportedException.
        /// </summary>
        public IParameterSet OriginalParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Refills the controls only when ResetUIControl returns true; PopulateUIComponentValues
        /// then revalidates as part of its own sequence.
        /// </summary>
        public void Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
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

        /// <summary>
        /// Returns the single-slot array created in SetKeysAndTags.
        /// </summary>
        Agilent.MassMelvavelmetry.DataAnalysis.PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            // A null value is ignored. Each entry is tried in order, and every non-matching entry
            // still writes null into the slot's OriginalPSet; the loop stops at the first entry
            // whose original set is a PSetPeakSpectrumExtraction.
            set
            {
                if (value != null)
                {

                    foreach (PSetReferences reference in value)
                    {
                        m_PSets[0].OriginalPSet = reference.OriginalPSet as PSetPeakSpectrumExtraction;
                        if (m_PSets[0].OriginalPSet != null)
                        {
                            if (m_PSets[0].CurrentPSet != null)
                            {
                                // Detaches from the previously bound current set so its changes no
                                // longer drive CheckForApplicable; removing with a new delegate
                                // works because delegates compare by target and method.
                                m_PSets[0].CurrentPSet.ParameterChangedEvent -= new ParameterChangedEventHandler(OnParameterChanged);
                            }

                            // Handlers are detached before the controls are filled, otherwise
                            // setting Checked, Text or SelectedItem during population would write
                            // back into the set and revalidate halfway through.
                            DisconnectEventHandlers();
                            m_PSets[0].CurrentPSet = reference.CurrentPSet as PSetPeakSpectrumExtraction;
                            // Subscribed before population, so parameter changes made while
                            // filling still trigger CheckForApplicable.
                            m_PSets[0].CurrentPSet.ParameterChangedEvent += new ParameterChangedEventHandler(OnParameterChanged);

                            // AssignEventHandlers below calls InsertControlsToList again.
                            InsertControlsToList();
                            PopulateUIComponentValues();
                            AssignEventHandlers();
                            // Cleared so the first key press against the new set raises
                            // PartialDataChangeEvent again.
                            m_EventRaised = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores and returns the flag held in m_ShowErrorProviderIcons.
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
        #endregion

        #region EventHandling
        /// <summary>
        /// Hooks every control event that writes into the current set; DisconnectEventHandlers
        /// removes the same group, so the two must be kept in step when a handler is added.
        /// </summary>
        private void AssignEventHandlers()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Both numeric boxes share one validating handler, which works out the target
                // parameter from the sender it receives.
                m_TextThreshold.Validating += new CancelEventHandler(OnDoubleValueValidating);
                m_TextHeightThresh.Validating += new CancelEventHandler(OnDoubleValueValidating);
                // Both apex options share one handler that reads only m_PeakApexRadioBtn.Checked,
                // so whichever button raises the event, the stored value is the same.
                m_PeakApexRadioBtn.CheckedChanged += new EventHandler(OnUseApexOptionChange);
                m_AverageScanRadioBtn.CheckedChanged += new EventHandler(OnUseApexOptionChange);
                m_ChkBoxExclude.CheckedChanged += new EventHandler(m_ChkBoxExclude_CheckedChanged);
                // Both TOF range options go to the same handler, which reads m_RdBtn1.Checked;
                // with "Anywhere" checked UseTofSaturationMzRange becomes false.
                m_RdBtn1.CheckedChanged += new EventHandler(m_RdBtn1_CheckedChanged);
                m_RdBtn2.CheckedChanged += new EventHandler(m_RdBtn1_CheckedChanged);
                // Mirrors the enabled state between the two TOF range options; the mirroring stops
                // after one step because EnabledChanged is raised only when the value really
                // changes.
                m_RdBtn1.EnabledChanged += new EventHandler(OnDoNotUseTofMzRangeChange);
                m_RdBtn2.EnabledChanged += new EventHandler(OnUseTofMzRangeChange);
                m_ComboBackground.SelectedIndexChanged += new EventHandler(m_ComboBackground_SelectedIndexChanged);
                m_ComboMsMsBackground.SelectedIndexChanged += new EventHandler(m_ComboMsMsBackground_SelectedIndexChanged);
                m_comboBoxUVBackground.SelectedIndexChanged += new EventHandler(m_comboBoxUVBackground_SelectedIndexChanged);
                m_TextMzRange.Validating += new CancelEventHandler(m_TextMzRange_Validating);
                m_textTimeRange.Validating += new CancelEventHandler(m_textTimeRange_Validating);
                // The tick only stops the timer, closing the window in which a validating handler
                // with a warning showing keeps focus.
                m_Timer.Tick += new EventHandler(m_Timer_Tick);

                InsertControlsToList();

                // Typing in any of the four text boxes can raise PartialDataChangeEvent or clear a
                // stale icon through ThrowPartialDataChangeEvent.
                this.m_TextHeightThresh.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
                this.m_TextMzRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
                this.m_TextThreshold.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
                this.m_textTimeRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

                //The below events are required to set focus to this control
                this.m_GroupBoxSpectrum.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                // Each container forwards its mouse-down to this control, as the comment above
                // explains.
                this.groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                this.groupBox2.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                this.panel1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                this.panel2.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Lists the nine controls whose Tag can hold a usage key. The combos and labels stay out,
        /// so a key lookup never returns the time range label even though it shares the time range
        /// box's tag.
        /// </summary>
        private void InsertControlsToList()
        {
            m_ListOfControl.Add(m_AverageScanRadioBtn);
            m_ListOfControl.Add(m_ChkBoxExclude);
            m_ListOfControl.Add(m_PeakApexRadioBtn);
            m_ListOfControl.Add(m_RdBtn1);
            m_ListOfControl.Add(m_RdBtn2);
            m_ListOfControl.Add(m_TextHeightThresh);
            m_ListOfControl.Add(m_TextMzRange);
            m_ListOfControl.Add(m_TextThreshold);
            m_ListOfControl.Add(m_textTimeRange);
        }
   
        /// <summary>
        /// Maps the selected index straight into ValueChoices, which only holds because
        /// PopulateBackgroundParam adds the items in ValueChoices order; index 2 selects
        /// ValueChoices[2].
        /// </summary>
        private void m_ComboBackground_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = m_ComboBackground.SelectedIndex;
            EnumParameter<BackgroundSourceType> temp =
                    m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;

            BackgroundSourceType[] BackgroundSourceArray  = temp.ValueChoices;
            temp.Value = BackgroundSourceArray[index];
            CheckForChangeInBackgroundSource();

            // The time range box is enabled only for the DesignatedTimeRange source; otherwise its
            // icons are cleared so no stale warning sits on a disabled box.
            if (temp.Value == BackgroundSourceType.DesignatedTimeRange)
            {
                m_textTimeRange.Enabled = true;
                SetAppropriateErrorProvideForControl(PSetPeakSpectrumExtraction.KeyDesignatedTimeRange);
            }
            else
            {
                m_textTimeRange.Enabled = false;
                ClearIcons(m_textTimeRange);
            }
        }

        /// <summary>
        /// Same index mapping as the MS combo, using the MS/MS background source key and its
        /// ValueChoices order.
        /// </summary>
        private void m_ComboMsMsBackground_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = m_ComboMsMsBackground.SelectedIndex;
            EnumParameter<BackgroundSourceType> temp =
                    m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyMsMsBackgroundSource] as EnumParameter<BackgroundSourceType>;

            BackgroundSourceType[] BackgroundSourceArray = temp.ValueChoices;
            temp.Value = BackgroundSourceArray[index];
            CheckForChangeInMsMsBackgroundSource();
        }

        /// <summary>
        /// Same index mapping as the MS combo, using the UV background source key and its
        /// ValueChoices order.
        /// </summary>
        private void m_comboBoxUVBackground_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = m_comboBoxUVBackground.SelectedIndex;
            EnumParameter<BackgroundSourceType> temp =
                    m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyUVBackgroundSource] as EnumParameter<BackgroundSourceType>;

            BackgroundSourceType[] BackgroundSourceArray = temp.ValueChoices;
            temp.Value = BackgroundSourceArray[index];
            CheckForChangeInUVBackgroundSource();
        }

        //capture the mouse down event else cannot set focus to this control
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // The child's event args are passed on unchanged, so the coordinates stay relative to
            // the group box or panel that was clicked, not to this control.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Has two paths: if the box shows an error or warning, the first key press clears it and
        /// always raises the event; otherwise the event is raised only once per bound parameter
        /// set.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;
            // Once the icon has been cleared the next key press takes the m_EventRaised path, and
            // this branch never sets m_EventRaised itself.
            if (this.m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                // The m/z box gets its format hint back right after its icons and tooltip are
                // cleared.
                if ((control.Tag as string) == PSetPeakSpectrumExtraction.KeyTofSaturationMzRange)
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_MassRangeFormatTooltip);

                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
                return;
            }

            if (!m_EventRaised)
            {
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
                m_EventRaised = true;
            }
        }

        /// <summary>
        /// Only one button of each radio pair carries the parameter key at a time: the one that
        /// differs from the original value. If the original UseApexScan is true, the average button
        /// gets the key, so choosing it makes SetChangeProvider put the change icon on the button
        /// the user just selected.
        /// </summary>
        private void setAppropriateTag()
        {
            if ((m_PSets[0].OriginalPSet as PSetPeakSpectrumExtraction).UseApexScan)
            {
                m_AverageScanRadioBtn.Tag = PSetPeakSpectrumExtraction.KeyUseApexScan;
                // The untagged button can no longer be found by key lookups, so its change icon
                // and tooltip are cleared here or they would linger.
                m_ChangeProvider.SetError(m_PeakApexRadioBtn, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_PeakApexRadioBtn, "");

                m_PeakApexRadioBtn.Tag = "";
            }
            else
            {
                m_PeakApexRadioBtn.Tag = PSetPeakSpectrumExtraction.KeyUseApexScan;
                m_AverageScanRadioBtn.Tag = "";
                m_ChangeProvider.SetError(m_AverageScanRadioBtn, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_AverageScanRadioBtn, "");
            }

            // Same rule for the TOF range pair: with an original value of true, "Anywhere" gets
            // the key, because selecting it is the change.
            if ((m_PSets[0].OriginalPSet as PSetPeakSpectrumExtraction).UseTofSaturationMzRange)
            {
                m_RdBtn1.Tag = PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange;
                m_ChangeProvider.SetError(m_RdBtn2, "");
                m_RdBtn2.Tag = "";
                UIControlUtilities.SetToolTip(m_ToolTip, m_RdBtn2, "");
            }
            else
            {
                m_RdBtn2.Tag = PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange;
                m_ChangeProvider.SetError(m_RdBtn1, "");
                m_RdBtn1.Tag = "";
                UIControlUtilities.SetToolTip(m_ToolTip, m_RdBtn1, "");
            }
        }

        /// <summary>
        /// Creates the single slot used as m_PSets[0] everywhere, registers the seven keys that get
        /// per-control validation, and tags each control with the key it edits.
        /// </summary>
        private void SetKeysAndTags()
        {
            m_PSets = new PSetReferences[1];

            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyPeakHeightThreshold);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyTofSaturationMzRange);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyTofSaturationThreshold);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyUseApexScan);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyUseTofSaturationFilter);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange);
            m_ListOfKeys.Add(PSetPeakSpectrumExtraction.KeyDesignatedTimeRange);

            m_TextHeightThresh.Tag = PSetPeakSpectrumExtraction.KeyPeakHeightThreshold;
            m_TextThreshold.Tag = PSetPeakSpectrumExtraction.KeyTofSaturationThreshold;
            m_ChkBoxExclude.Tag = PSetPeakSpectrumExtraction.KeyUseTofSaturationFilter;
            m_TextMzRange.Tag = PSetPeakSpectrumExtraction.KeyTofSaturationMzRange;
            m_ComboBackground.Tag = PSetPeakSpectrumExtraction.KeyMsBackgroundSource;
            m_ComboMsMsBackground.Tag = PSetPeakSpectrumExtraction.KeyMsMsBackgroundSource;
            m_comboBoxUVBackground.Tag = PSetPeakSpectrumExtraction.KeyUVBackgroundSource;
            m_textTimeRange.Tag = PSetPeakSpectrumExtraction.KeyDesignatedTimeRange;
            // The label shares the time range box's key, but because it is not in m_ListOfControl,
            // lookups by that key always return the box.
            m_labelDesignatedTimeRange.Tag = PSetPeakSpectrumExtraction.KeyDesignatedTimeRange;
        }

        /// <summary>
        /// Removes the same handlers AssignEventHandlers adds first, so refilling controls while
        /// binding a new set does not write back into any set.
        /// </summary>
        private void DisconnectEventHandlers()
        { 
                m_TextThreshold.Validating -= new CancelEventHandler(OnDoubleValueValidating);
                m_TextHeightThresh.Validating -= new CancelEventHandler(OnDoubleValueValidating);
                m_PeakApexRadioBtn.CheckedChanged -= new EventHandler(OnUseApexOptionChange);
                m_AverageScanRadioBtn.CheckedChanged-= new EventHandler(OnUseApexOptionChange);
                m_ChkBoxExclude.CheckedChanged-= new EventHandler(m_ChkBoxExclude_CheckedChanged);
                m_RdBtn1.CheckedChanged-= new EventHandler(m_RdBtn1_CheckedChanged);
                m_RdBtn2.CheckedChanged-= new EventHandler(m_RdBtn1_CheckedChanged);
                m_RdBtn1.EnabledChanged -= new EventHandler(OnDoNotUseTofMzRangeChange);
                m_RdBtn2.EnabledChanged -= new EventHandler(OnUseTofMzRangeChange);
                m_TextMzRange.Validating -= new CancelEventHandler(m_TextMzRange_Validating);
                m_textTimeRange.Validating -= new CancelEventHandler(m_textTimeRange_Validating);
                m_ComboBackground.SelectedIndexChanged -= new EventHandler(m_ComboBackground_SelectedIndexChanged);
                m_ComboMsMsBackground.SelectedIndexChanged -= new EventHandler(m_ComboMsMsBackground_SelectedIndexChanged);
                m_comboBoxUVBackground.SelectedIndexChanged -= new EventHandler(m_comboBoxUVBackground_SelectedIndexChanged);
                m_Timer.Tick -= new EventHandler(m_Timer_Tick);
        }

        /// <summary>
        /// Parses the text into a new collection that takes its units and precision from the
        /// current DesignatedTimeRange and assigns it. Blank text is not rejected here: splitting
        /// it yields no entries, so an empty collection is stored.
        /// </summary>
        private void m_textTimeRange_Validating(object sender, CancelEventArgs e)
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                string strMzRange = m_textTimeRange.Text;
                try
                {
                    try
                    {
                        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                        (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).DesignatedTimeRange = CreateRangeCollection(strMzRange, (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).DesignatedTimeRange);
                        // When the stored value formats back to exactly what was typed and a
                        // warning is still showing, focus is held while the timer runs so the
                        // warning can be read; after the tick the warning is removed.
                        if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).DesignatedTimeRange.ValueString(0, false) == m_textTimeRange.Text)
                        {
                            string err = m_WarningProvider.GetError(m_textTimeRange);
                            if (err != "")
                            {
                                if (m_Timer.Enabled)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                UIControlUtilities.ClearProvider(m_textTimeRange, m_WarningProvider);
                            }
                        }
                        ValidateParamSet();
                    }
                    catch (FormatException fe)
                    {
                        // Puts back the set's current value, since the assignment above throws
                        // before storing anything when parsing fails.
                        m_textTimeRange.Text = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).DesignatedTimeRange.ValueString(0, false);
                        // The allowed-range text comes from the parameter found through the box's
                        // Tag.
                        string limiString = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction)[m_textTimeRange.Tag.ToString()].LimitString(true);
                        string msg = "";

                        // For blank input the exception message becomes the prefix; otherwise the
                        // typed text is quoted, so "200-abc" reads "200-abc is not a valid value.
                        // Value must be " followed by the limits.
                        if (strMzRange.Trim().Length == 0)
                        {
                            msg = fe.Message + "Value must be " + limiString;
                        }
                        else
                        {
                            msg = strMzRange + " is not a valid value. Value must be " + limiString;
                        }
                        UpdateOnException(m_textTimeRange, msg);
                        // Starting the timer and cancelling keeps focus in the box with the
                        // warning showing until the tick.
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;

                    }
                    catch (SystemException se)
                    {
                        // FormatException is caught above because it derives from SystemException;
                        // here land cases such as "200", which has no dash and makes
                        // CreateRangeCollection throw its own SystemException.
                        m_textTimeRange.Text = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).DesignatedTimeRange.ValueString(0, false);
                        UpdateOnException(m_textTimeRange, strMzRange + " is not a valid value. " + se.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                }
            }
        }

        /// <summary>
        /// Follows m_RdBtn1's enabled state so the pair is always enabled or disabled together.
        /// </summary>
        private void OnDoNotUseTofMzRangeChange(object sender, EventArgs e)
        {
            m_RdBtn2.Enabled = m_RdBtn1.Enabled;
        }

        /// <summary>
        /// Follows m_RdBtn2's enabled state, the reverse direction of the handler above.
        /// </summary>
        private void OnUseTofMzRangeChange(object sender, EventArgs e)
        {
            m_RdBtn1.Enabled = m_RdBtn2.Enabled;
        }

        /// <summary>
        /// Runs for both buttons, so one click raises it twice, once for the button losing its
        /// check and once for the one gaining it; both calls store the same value because only
        /// m_RdBtn1 is read.
        /// </summary>
        private void m_RdBtn1_CheckedChanged(object sender, EventArgs e)
        {
            (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).UseTofSaturationMzRange = !m_RdBtn1.Checked;
            ValidateParamSet();
        }

        /// <summary>
        /// The checkbox writes straight into the filter flag, and revalidation then refreshes every
        /// key's icons.
        /// </summary>
        private void m_ChkBoxExclude_CheckedChanged(object sender, EventArgs e)
        {
            (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).UseTofSaturationFilter = m_ChkBoxExclude.Checked;
            ValidateParamSet();
        }
 
        /// <summary>
        /// Runs for both apex buttons, like the TOF pair, and both calls store the same value taken
        /// from m_PeakApexRadioBtn.
        /// </summary>
        private void OnUseApexOptionChange(object sender, EventArgs e)
        {
            if (m_PeakApexRadioBtn.Checked)
            {
                (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).UseApexScan = true;
            }
            else
            {
               (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).UseApexScan = false;
            }
            ValidateParamSet();
        }

        /// <summary>
        /// The original value is formatted exactly like the combo items, so the "original value"
        /// text matches an entry the user can see in the list.
        /// </summary>
        private void CheckForChangeInBackgroundSource()
        {
            EnumParameter<BackgroundSourceType> lOriginalParam = m_PSets[0].OriginalPSet[PSetPeakSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;
            string originalValue = BaseUtilities.GetEnumString(lOriginalParam.Value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase,true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_PSets[0].CurrentPSet, m_PSets[0].OriginalPSet,
            m_ComboBackground, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
        }

        /// <summary>
        /// Same check for the MS/MS background combo.
        /// </summary>
        private void CheckForChangeInMsMsBackgroundSource()
        {
            EnumParameter<BackgroundSourceType> lOriginalParam = m_PSets[0].OriginalPSet[PSetPeakSpectrumExtraction.KeyMsMsBackgroundSource] as EnumParameter<BackgroundSourceType>;
            string originalValue = BaseUtilities.GetEnumString(lOriginalParam.Value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_PSets[0].CurrentPSet, m_PSets[0].OriginalPSet,
            m_ComboMsMsBackground, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
        }

        /// <summary>
        /// Same check for the UV background combo.
        /// </summary>
        private void CheckForChangeInUVBackgroundSource()
        {
            EnumParameter<BackgroundSourceType> lOriginalParam = m_PSets[0].OriginalPSet[PSetPeakSpectrumExtraction.KeyUVBackgroundSource] as EnumParameter<BackgroundSourceType>;
            string originalValue = BaseUtilities.GetEnumString(lOriginalParam.Value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_PSets[0].CurrentPSet, m_PSets[0].OriginalPSet,
            m_comboBoxUVBackground, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValue, m_ToolTip);
        }

        /// <summary>
        /// AssignValueToParameter receives the timer, the providers and the validating args so it
        /// can report a bad number itself; revalidation runs only when it reports that the value
        /// was stored.
        /// </summary>
        private void OnDoubleValueValidating(Object sender, CancelEventArgs e)
        {
            bool assignStatus = UIControlUtilities.AssignValueToParameter(sender,
                m_PSets[0].CurrentPSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip);

            if (assignStatus)
            {
                ValidateParamSet();
            }
        }

        /// <summary>
        /// A passing Validate clears m_ErrorInfo; a failing one leaves it to the key loop, where
        /// the last invalid key in list order wins. With both peak height threshold and designated
        /// time range invalid, the time range message is the one kept.
        /// </summary>
        private void ValidateParamSet()
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                if (m_PSets[0].CurrentPSet.Validate())
                {
                    m_ErrorInfo = "";
                }

                for (int i = 0; i < m_ListOfKeys.Count; i++)
                {
                    SetAppropriateErrorProvideForControl(m_ListOfKeys[i]);
                }
                // The background source keys are not in m_ListOfKeys, so their change icons are
                // refreshed separately on every pass.
                CheckForChangeInBackgroundSource();
                CheckForChangeInMsMsBackgroundSource();
                CheckForChangeInUVBackgroundSource();
            }
        }

        /// <summary>
        /// Every parameter change re-evaluates applicability for all keys; the event args are not
        /// looked at.
        /// </summary>
        private void OnParameterChanged(object sender, ParameterChangedEventArgs args)
        {
            CheckForApplicable();
        }

        /// <summary>
        /// For each key with a tagged control, a non-applicable parameter disables the control and
        /// clears its icons. Keys whose lookup finds no control, such as a radio key carried by an
        /// untagged button, are skipped.
        /// </summary>
        private void CheckForApplicable()
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                for (int i = 0; i < m_ListOfKeys.Count; i++)
                {
                    Control control = UIControlUtilities.GetControlFromTag(m_ListOfControl, m_ListOfKeys[i]);

                    if (control != null)
                    {
                        if (!m_PSets[0].CurrentPSet[m_ListOfKeys[i]].Applicable)
                        {
                            control.Enabled = false;
                            ClearIcons(control);

                            // Only one TOF range button carries this key, so both buttons are
                            // disabled and cleared explicitly.
                            if ((control.Tag as string) == PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange)
                            {
                                m_RdBtn1.Enabled = false;
                                m_RdBtn2.Enabled = false;
                                ClearIcons(m_RdBtn1);
                                ClearIcons(m_RdBtn2);
                            }
                        }
                        else
                        {
                            control.Enabled = true;
                            // Both TOF range buttons are enabled together for the same reason.
                            if ((control.Tag as string) == PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange)
                            {
                                m_RdBtn1.Enabled = true;
                                m_RdBtn2.Enabled = true;
                            }
                            // The m/z box gets its format hint back whenever it becomes
                            // applicable.
                            if ((control.Tag as string) == PSetPeakSpectrumExtraction.KeyTofSaturationMzRange)
                                UIControlUtilities.SetToolTip(m_ToolTip, control, m_MassRangeFormatTooltip);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanks all three icons but leaves the tooltip alone, unlike the
        /// UIControlUtilities.ClearIcons overload that also takes m_ToolTip.
        /// </summary>
        private void ClearIcons(Control control)
        {
            m_WarningProvider.SetError(control, "");
            m_ErrorProvider.SetError(control, "");
            m_ChangeProvider.SetError(control, "");
        }

        /// <summary>
        /// The change icon is set first, using the parameter's own Equals against the original. An
        /// invalid value then replaces it: change icon cleared and the validation message put on
        /// the error icon, the tooltip and m_ErrorInfo. A valid value only loses its error icon, so
        /// the change icon from the first step stays.
        /// </summary>
        private void SetAppropriateErrorProvideForControl(string paramUsageKey)
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                if (m_PSets[0].CurrentPSet[paramUsageKey].Equals(m_PSets[0].OriginalPSet[paramUsageKey]))
                {
                    SetChangeProvider(m_PSets[0].CurrentPSet[paramUsageKey], false);
                }
                else
                {
                    SetChangeProvider(m_PSets[0].CurrentPSet[paramUsageKey], true);
                }

                if (!(m_PSets[0].CurrentPSet[paramUsageKey].IsValid))
                {
                    Control errorControl = UIControlUtilities.GetControlFromTag(m_ListOfControl, paramUsageKey);
                    if (errorControl != null)
                    {
                        UIControlUtilities.ClearIcons(errorControl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        if ((errorControl.Tag as string) == PSetPeakSpectrumExtraction.KeyTofSaturationMzRange)
                            UIControlUtilities.SetToolTip(m_ToolTip, errorControl, m_MassRangeFormatTooltip);
                        m_ChangeProvider.SetError(errorControl, "");

                        m_ErrorProvider.SetError(errorControl, m_PSets[0].CurrentPSet[paramUsageKey].ValidationMessage);
                        m_ErrorInfo = m_PSets[0].CurrentPSet[paramUsageKey].ValidationMessage;
                        UIControlUtilities.SetToolTip(m_ToolTip, errorControl, m_PSets[0].CurrentPSet[paramUsageKey].ValidationMessage);

                    }
                }
                else
                {
                    Control errorControl = UIControlUtilities.GetControlFromTag(m_ListOfControl, paramUsageKey);
                    if (errorControl != null)
                    {
                        m_ErrorProvider.SetError(errorControl, "");
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on an enabled control found by tag; a disabled control keeps whatever icons it
        /// has. For a changed value the original is described in both the change icon and the
        /// tooltip.
        /// </summary>
        private void SetChangeProvider(IParameter parameter, bool valueChanged)
        {
            Control control = UIControlUtilities.GetControlFromTag(m_ListOfControl, parameter.UsageKey);
            if (control != null && control.Enabled)
            {
                if (valueChanged)
                {
                    UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    IParameter originalParam = m_PSets[0].OriginalPSet[parameter.UsageKey];
                    // Range parameters describe the original through ExtendedValueString; an empty
                    // original reads "This value has changed. Original value was: Empty".
                    if (originalParam is RangeCollectionParameter)
                    {
                        string str = (originalParam as RangeCollectionParameter).Value.ExtendedValueString(0, false);
                        if (str == string.Empty)
                            str = m_EmptyString;
                        m_ChangeProvider.SetError(control, "This value has changed. Original value was: " + str);
                        UIControlUtilities.SetToolTip(m_ToolTip, control, "This value has changed. Original value was: " + str);
                        return;
                    }

                    string originalString = GetProperErrorString(originalParam, control);
                    m_ChangeProvider.SetError(control, "This value has changed. Original value was: " + originalString);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, "This value has changed. Original value was: " + originalString);
                }
                else
                {
                    // An unchanged value clears every icon, and the m/z box gets its format hint
                    // back.
                    m_ChangeProvider.SetError(control, "");
                    UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    if ((control.Tag as string) == PSetPeakSpectrumExtraction.KeyTofSaturationMzRange)
                        UIControlUtilities.SetToolTip(m_ToolTip, control, m_MassRangeFormatTooltip);
                }
            }
        }

        /// <summary>
        /// Builds the "original value" text according to the control type: checkboxes report
        /// Checked or Unchecked, radio buttons the original parameter's display name, and anything
        /// else its ExtendedValueString.
        /// </summary>
        private string GetProperErrorString(IParameter param, Control control)
        {
            string originalString = "";
            if (control is CheckBox)
            {
                if ((param as BoolParameter).Value)
                    originalString = "Checked";
                else
                    originalString = "Unchecked";
            }
            else if (control is RadioButton)
            {
                originalString = m_PSets[0].OriginalPSet[param.UsageKey].DisplayName;

                // This is reached only for a changed value, so a current value of true means the
                // original was "Anywhere"; for example original false, user picks the m/z range,
                // and the text becomes "Anywhere in the spectrum".
                if (param.UsageKey == PSetPeakSpectrumExtraction.KeyUseTofSaturationMzRange)
                {
                    IBoolParameter temp = m_PSets[0].CurrentPSet[param.UsageKey] as BoolParameter;
                    if (temp.Value)
                        originalString = "Anywhere in the spectrum";
                }
            }
            else
            {
                originalString = m_PSets[0].OriginalPSet[param.UsageKey].ExtendedValueString;
            }
            return originalString;
        }

        private void PopulateUIComponentValues()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The TOF group is shown only when the set says TOF options apply.
                if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofOptionsApplicable)
                {
                    groupBox1.Visible = true;
                }
                else
                {
                    groupBox1.Visible = false;
                }

                // The three background combo and label pairs sit in the same spot, so all are
                // hidden and at most the one matching PeakSpectrumType is shown; any other
                // spectrum type shows none.
                m_ComboBackground.Visible = false;
                m_LabelBackground.Visible = false;

                m_ComboMsMsBackground.Visible = false;
                m_LabelMsMsBackground.Visible = false;

                m_comboBoxUVBackground.Visible = false;
                m_labelUVSpectraBackground.Visible = false;

                if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).PeakSpectrumType == PeakSpectrumDataType.MS)
                {
                    // For PeakMsSpectrum include "Subtract background spectrum from peak spectrum" parameter.
                    m_ComboBackground.Visible = true;
                    m_LabelBackground.Visible = true;
                }
                else if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).PeakSpectrumType == PeakSpectrumDataType.MSMS)
                {
                    // For Peak MS/MS Spectrum include "Subtract background spectrum from peak spectrum" parameter.
                    m_ComboMsMsBackground.Visible = true;
                    m_LabelMsMsBackground.Visible = true;
                }
                else if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).PeakSpectrumType == PeakSpectrumDataType.UV)
                {
                    // For Peak UV Spectrum include "Subtract background spectrum from peak spectrum" parameter.
                    m_comboBoxUVBackground.Visible = true;
                    m_labelUVSpectraBackground.Visible = true;
                }

                if (m_PSets[0].CurrentPSet != null)
                {
                    PopulateSpectrumParams();
                    PopulateBackgroundParam();
                    PopulateTimeRange();
                    // The radio tags must be set before ValidateParamSet, because change icons are
                    // placed by looking controls up by tag.
                    setAppropriateTag();
                    ValidateParamSet();
                    // Applicability runs last so controls disabled by the set end up disabled
                    // after validation.
                    CheckForApplicable();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void PopulateSpectrumParams()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                PSetPeakSpectrumExtraction input = m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction;

                // Both apex buttons are set explicitly rather than relying on radio grouping to
                // uncheck the other.
                m_PeakApexRadioBtn.Checked = input.UseApexScan;
                m_AverageScanRadioBtn.Checked = !input.UseApexScan;

                m_TextHeightThresh.Text = (input[PSetPeakSpectrumExtraction.KeyPeakHeightThreshold] as IDoubleParameter).ValueString;
                m_TextThreshold.Text = (input[PSetPeakSpectrumExtraction.KeyTofSaturationThreshold] as IDoubleParameter).ValueString;
                m_ChkBoxExclude.Checked = input.UseTofSaturationFilter;

                m_RdBtn1.Checked = !input.UseTofSaturationMzRange;
                m_RdBtn2.Checked = input.UseTofSaturationMzRange;

                // Uses ValueString(0, false), the same format the validating handler compares the
                // typed text against.
                m_TextMzRange.Text = input.TofSaturationMzRanges.ValueString(0, false);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// For each of the three background types the items are rebuilt in ValueChoices order,
        /// which the SelectedIndexChanged handlers rely on, and the current value is selected by
        /// matching its identically formatted string.
        /// </summary>
        private void PopulateBackgroundParam()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                //MS Background
                m_ComboBackground.Items.Clear();
                EnumParameter<BackgroundSourceType> tempParameter =
                         m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyMsBackgroundSource] as EnumParameter<BackgroundSourceType>;

                BackgroundSourceType[] BackgroundSourceArray = tempParameter.ValueChoices;
                for (int i = 0; i < BackgroundSourceArray.Length; i++)
                {
                    m_ComboBackground.Items.Add(
                        BaseUtilities.GetEnumString(BackgroundSourceArray[i], DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true));
                }

                BackgroundSourceType value = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).MsBackgroundSource;
                m_ComboBackground.SelectedItem = BaseUtilities.GetEnumString(value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true);

                //MS/MS Background
                m_ComboMsMsBackground.Items.Clear();
                EnumParameter<BackgroundSourceType> tempParameterMsMs =
                         m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyMsMsBackgroundSource] as EnumParameter<BackgroundSourceType>;

                BackgroundSourceType[] BackgroundSourceArrayMsMs = tempParameterMsMs.ValueChoices;
                for (int i = 0; i < BackgroundSourceArrayMsMs.Length; i++)
                {
                    m_ComboMsMsBackground.Items.Add(
                        BaseUtilities.GetEnumString(BackgroundSourceArrayMsMs[i], DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true));
                }

                value = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).MsMsBackgroundSource;
                m_ComboMsMsBackground.SelectedItem = BaseUtilities.GetEnumString(value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true);

                //UV Background
                m_comboBoxUVBackground.Items.Clear();
                EnumParameter<BackgroundSourceType> tempParameterUVBackground =
                         m_PSets[0].CurrentPSet[PSetPeakSpectrumExtraction.KeyUVBackgroundSource] as EnumParameter<BackgroundSourceType>;

                BackgroundSourceType[] BackgroundSourceArrayUV = tempParameterUVBackground.ValueChoices;
                for (int i = 0; i < BackgroundSourceArrayUV.Length; i++)
                {
                    m_comboBoxUVBackground.Items.Add(
                        BaseUtilities.GetEnumString(BackgroundSourceArrayUV[i], DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true));
                }

                value = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).UVBackgroundSource;
                m_comboBoxUVBackground.SelectedItem = BaseUtilities.GetEnumString(value, DataValueType.AbbreviatedName, StringType.LocaleSpecificString, StringCasing.FirstLetterUppercase, true);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void PopulateTimeRange()
        {
            // The time range label and box are always hidden here, and the group box shrinks to
            // end 11 pixels below the MS combo.
            m_textTimeRange.Visible = false;
            m_labelDesignatedTimeRange.Visible = false;

            int yDist = 11;
            // With the combo at y 24 and 21 pixels high, the height is 24 + 21 + 11 = 56; the
            // panel gets 61 to cover the group box's 5 pixel top offset.
            int height = m_ComboBackground.Location.Y + m_ComboBackground.Size.Height + yDist;
            groupBox2.Height = height;
            panel3.Height = height + 5;
        }

        private RangeCollection CreateRangeCollection(string strMzRange, RangeCollection rTemp)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                RangeCollection rMzRange = new RangeCollection();
                // The new collection copies units and precision from rTemp so the assigned value
                // formats the same way; rTemp itself is only read.
                rMzRange.InitializeUnitsAndPrecision(rTemp.DataUnit, rTemp.DataValueType, rTemp.PrecisionType, rTemp.PrecisionDigits);
                //get system specific list separator i.e. in En-US ',' and in De-DE ';'
                CultureInfo ci = CultureInfo.CurrentCulture;
                // Convert.ToChar throws FormatException if the culture's list separator is not
                // exactly one character.
                string[] min_maxList = strMzRange.Split(new char[] { '\0', Convert.ToChar(ci.TextInfo.ListSeparator) }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < min_maxList.Length; i++)
                {
                    // Splitting at the first dash only means "-5-10" yields an empty minimum and a
                    // FormatException, and "200-256-300" fails on "256-300".
                    string[] item = min_maxList[i].Split(new char[] { '-' }, 2, StringSplitOptions.None);
                    if (2 == item.Length)
                    {
                        // The minimum is not compared with the maximum at this point.
                        Double min = Convert.ToDouble(item[0]);
                        Double max = Convert.ToDouble(item[1]);
                        MinMaxRange range = new MinMaxRange(min, max);
                        range.DataUnit = rTemp.DataUnit;
                        range.DataValueType = rTemp.DataValueType;
                        range.PrecisionDigits = rTemp.PrecisionDigits;
                        range.PrecisionType = rTemp.PrecisionType;
                        rMzRange.Add(range);
                    }
                    else
                    {
                        // Entries without a dash, such as "200", raise this SystemException, which
                        // the validating handlers catch after their FormatException branch.
                        throw new SystemException("Invalid format: only min-max ranges are allowed");
                    }
                }
                // Input with no entries, blank text included, returns an empty collection with
                // units and precision already set.
                return rMzRange;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Ends the focus-holding window opened by a failed parse; the next validation with the
        /// warning showing then clears it instead of cancelling.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            this.m_Timer.Stop();
            this.m_Timer.Enabled = false;
        }

        /// <summary>
        /// Works like the time range handler but on TofSaturationMzRanges, and rejects blank text
        /// up front.
        /// </summary>
        private void m_TextMzRange_Validating(object sender, CancelEventArgs e)
        {
            if (m_PSets[0].CurrentPSet != null)
            {
                string strMzRange = this.m_TextMzRange.Text;
                try
                {
                    try
                    {
                        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                        // Empty text becomes "The field cannot be left blank. Value must be "
                        // followed by the limits, because the blank branch below uses this message
                        // as its prefix.
                        if (strMzRange == "")
                            throw new FormatException("The field cannot be left blank. ");
                        (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofSaturationMzRanges = CreateRangeCollection(strMzRange, (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofSaturationMzRanges);
                        // Text that formats back unchanged with a warning still showing keeps
                        // focus while the timer runs, then has the warning cleared on a later
                        // validation.
                        if ((m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofSaturationMzRanges.ValueString(0, false) == this.m_TextMzRange.Text)
                        {
                            string err = this.m_WarningProvider.GetError(m_TextMzRange);
                            if (err != "")
                            {
                                if (m_Timer.Enabled)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                UIControlUtilities.ClearProvider(m_TextMzRange, m_WarningProvider);
                            }
                        }
                        ValidateParamSet();
                    }
                    catch (FormatException fe)
                    {
                        // Restores the last accepted ranges, since the assignment throws before
                        // storing anything.
                        m_TextMzRange.Text = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofSaturationMzRanges.ValueString(0, false);
                        string limiString = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction)[m_TextMzRange.Tag.ToString()].LimitString(true);
                        string msg = "";

                        if (strMzRange.Trim().Length == 0)
                        {
                            msg = fe.Message + "Value must be " + limiString;
                        }
                        else
                        {
                            msg = strMzRange + " is not a valid value. Value must be " + limiString;
                        }
                        // The failure is shown as a warning, which is what the timer check above
                        // looks for.
                        UpdateOnException(m_TextMzRange, msg);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;

                    }
                    catch (SystemException se)
                    {
                        // Covers input such as "200" with no dash, reported with
                        // CreateRangeCollection's own message appended.
                        m_TextMzRange.Text = (m_PSets[0].CurrentPSet as PSetPeakSpectrumExtraction).TofSaturationMzRanges.ValueString(0, false);
                        UpdateOnException(m_TextMzRange, strMzRange + " is not a valid value. " + se.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                }
            }
        }

        /// <summary>
        /// Parse failures are shown as warnings, not errors: the error and change icons are
        /// cleared, and the warning text goes on the icon, into m_ErrorInfo and onto the tooltip.
        /// </summary>
        private void UpdateOnException(Control ControlToUpdate, string MessageToUpdate)
        {
            m_ErrorProvider.SetError(ControlToUpdate, "");
            m_ChangeProvider.SetError(ControlToUpdate, "");
            m_WarningProvider.SetError(ControlToUpdate, MessageToUpdate);
            m_ErrorInfo = MessageToUpdate;
            UIControlUtilities.SetToolTip(m_ToolTip, ControlToUpdate, MessageToUpdate);
        }

        #endregion
    }
}
