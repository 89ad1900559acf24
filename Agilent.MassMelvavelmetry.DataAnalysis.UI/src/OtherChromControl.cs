/*
 * Lets the user edit one chromatogram-extraction parameter set through a detector combo, a
 * chromatogram-type combo, a signal list and a panel of centre and bandwidth boxes for the signal
 * and reference wavelengths. Assigning ParameterSets picks the first original/current pair of
 * PSetExtractChrom, fills the controls from the current set, marks changes, validates, and
 * subscribes to that set's ParameterChangedEvent. Each user edit is written into
 * m_CurrentParamSet. CheckForChangesAndSetIcon then compares it against m_OriginalParamSet, and
 * ValidateCurrentParameterSet flags the visible controls that hold invalid values.
 * PopulateUIControl detaches the handlers while it writes into the controls, so its own writes are
 * not taken for user input. Keystrokes raise PartialDataChangeEvent asynchronously.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class OtherChromControl : BaseUIParamControl, IParamControl
    {
        
        #region ClassMembers

        /// <summary>
        /// Trace switch read by the interface members; their start and finish lines are written
        /// only when its level includes Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("OtherChromControl", "OtherChromControl debugging");

        /// <summary>
        /// Reference values for change marking; only read here, by CheckForChangesAndSetIcon, after
        /// ParameterSets has assigned it.
        /// </summary>
        private PSetExtractChrom m_OriginalParamSet;
        /// <summary>
        /// The set every handler writes into; it stays null until ParameterSets is assigned, so the
        /// handlers and PopulateUIControl need that assignment first.
        /// </summary>
        private PSetExtractChrom m_CurrentParamSet;
        /// <summary>
        /// Latch that limits PartialDataChangeEvent to one firing per run of keystrokes on controls
        /// without icons; only assigning ParameterSets clears it again.
        /// </summary>
        private bool m_EventRaised;
        /// <summary>
        /// When false, no error, warning or change icons are drawn, Validating never cancels, and a
        /// rejected typed value is simply replaced by the last good text.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Maps a position in m_ComboType to an index into the type parameter's ValueChoices,
        /// because FillUVChromTypes skips some choices; e.g. if only choices 1 and 3 are shown,
        /// combo items 0 and 1 map to 1 and 3.
        /// </summary>
        private Dictionary<int, int> m_MapValueChoiceIndex;   

        /// <summary>
        /// Item stored in m_ListSignals, pairing a signal's name with its description so that a
        /// selection can write both back into the set.
        /// </summary>
        internal class ListMember
        {
            private string m_SignalName;
            private string m_SignalDescription;

            public ListMember(string SignalName, string SignalDescription)
            {
                m_SignalName = SignalName;
                m_SignalDescription = SignalDescription;
            }

            public string SignalName
            {
                get
                {
                    return m_SignalName;
                }
            }

            public string SignalDescription
            {
                get
                {
                    return m_SignalDescription;
                }
            }

            /// <summary>
            /// List text in the same "name:description" form that SetSignalNames compares against
            /// GetSignalNameDescription to find the stored signal.
            /// </summary>
            public override string ToString()
            {
                return m_SignalName + ":" + m_SignalDescription;
            }
        }
        #endregion ClassMembers

        #region InitMethods

        /// <summary>
        /// The order is required: the controls must exist before tags and handlers are attached,
        /// and the mapping dictionary must exist before any type combo is filled.
        /// </summary>
        public OtherChromControl()
            : base()
        {
            this.InitializeComponent();
            this.AssociateControlsWithParameters();
            this.EnableEventHandlers();
            // The tick handler stops the timer only while icons are shown; the timer itself is
            // passed to the UIControlUtilities warning and exception helpers.
            this.m_Timer.Tick += new EventHandler(this.m_Timer_Tick);
            // Single slot; the ParameterSets setter writes the chosen original and current sets
            // into element 0.
            m_PSets = new PSetReferences[1];
            m_MapValueChoiceIndex = new System.Collections.Generic.Dictionary<int, int>();
        }

        // Interface member -- Force validation testing of current parameter set
        void IParamControl.ForceValidation()
        {
            // The finally block writes the finish trace even when validation throws.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                this.DoForcedValidation();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        // Interface member -- Return bool to indicate current and original match
        bool IParamControl.AreParameterSetsEqual()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                return this.AreAllParameterSetsEqual();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        // Interface member -- User clicked Defaults button
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The UI is refilled only when defaults were actually applied to the sets;
                // otherwise nothing on screen changes.
                if (this.SetParameterSetsToDefault())
                {
                    this.PopulateUIControl(this.m_CurrentParamSet);

                    // Required, PopulateUI disables event handling to prevent user 
                    // entered text from being revalidated.
                    this.CheckForChangesAndSetIcon();

                    // Old error icons are cleared first so that the validation pass that follows
                    // marks only the controls that are still invalid.
                    this.ResetErrorState();
                    this.ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        // Interface member -- Fetch error message from within the control
        string IParamControl.ErrorMessage
        {
            get
            {
                // Holds the message stored by the most recent CheckValidation call for an invalid
                // parameter.
                return this.m_ErrorInfo;
            }
        }

        // Interface member -- Return bool to indicate whether the current set is valid
        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                return this.AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        // Interface member -- User clicked Reset button
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // As with Default, the controls are refilled and rechecked only when the reset
                // reports success.
                if (this.ResetUIControl())
                {
                    this.PopulateUIControl(this.m_CurrentParamSet);
                    // Required, PopulateUI disables event handling to prevent user 
                    // entered text from being revalidated.
                    this.CheckForChangesAndSetIcon();
                    this.ResetErrorState();
                    this.ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        // Interface member -- Not supported by this control, use ParameterSets
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                // This control works only through ParameterSets; both single-set accessors always
                // throw.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        // Interface member -- Not supported by this control, use ParameterSets
        IParameterSet IParamControl.OriginalParameterSet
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

        // Interface member -- Allows the control to set the param set(s) which
        // are displayed and edited
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                // After a successful assignment, element 0 holds the pair this control edits.
                return this.m_PSets;
            }
            set
            {
                // protect against null
                if (value != null)
                {                    
                    PSetExtractChrom tempOriginalPSet = null;
                    PSetExtractChrom tempCurrentPSet = null;

                    // Items are scanned in order and the first one whose original and current sets
                    // are both PSetExtractChrom wins. Items where only one side matches are
                    // skipped, and if no item matches, nothing changes.
                    foreach (PSetReferences item in value)
                    {
                        // extract the PSets this control can use
                        tempOriginalPSet = item.OriginalPSet as PSetExtractChrom;
                        if (tempOriginalPSet != null)
                        {
                            tempCurrentPSet = item.CurrentPSet as PSetExtractChrom;
                            if (tempCurrentPSet != null)
                            {
                                // store PSetRefence array
                                this.m_OriginalParamSet = tempOriginalPSet;
                                this.m_CurrentParamSet = tempCurrentPSet;

                                this.m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                this.m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // The controls must be filled first, because
                                // CheckForChangesAndSetIcon looks up the original detector and
                                // type texts among the combo items that population adds.
                                this.PopulateUIControl(this.m_CurrentParamSet);

                                this.CheckForChangesAndSetIcon();
                                this.ValidateCurrentParameterSet();

                                // A new set starts a fresh editing session, so the next keystroke
                                // fires PartialDataChangeEvent again.
                                m_EventRaised = false;
                                // Removing before adding leaves exactly one subscription when the
                                // same set is assigned more than once.
                                m_CurrentParamSet.ParameterChangedEvent
                                    -= new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);
                                m_CurrentParamSet.ParameterChangedEvent 
                                    += new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);
                                break;
                            }
                        }
                    }

                }
                else { return; }

            }
        }

        /// <summary>
        /// Reacts to edits made on the set from outside this control, but only while the type is
        /// UvSignal, UvSpectra or UvMulSignal; for any other type it returns without refreshing
        /// icons.
        /// </summary>
        void m_CurrentParamSet_ParameterChangedEvent(object sender, ParameterChangedEventArgs args)
        {
            // Set signals as applicable in case the device name/ordinal no 
            // is changed using the status chrom paramset
            if (m_CurrentParamSet.ChromatogramType != ChromType.UvSignal
                && m_CurrentParamSet.ChromatogramType != ChromType.UvSpectra
                && m_CurrentParamSet.ChromatogramType != ChromType.UvMulSignal)
            {
                return;
            }

            // One notification can carry several keys. Device name and ordinal changes resync the
            // detector combo, and a type change refreshes the type combo and the visibility of the
            // panel and list.
            string[] paramUsageKeys = args.ChangedParameterUsageKeys;
            for(int loopIndex = 0; loopIndex < paramUsageKeys.Length; loopIndex++)
            {
                if (paramUsageKeys[loopIndex] == PSetExtractChrom.KeyDeviceName 
                    || paramUsageKeys[loopIndex] == PSetExtractChrom.KeyOrdinalNumber)
                {
                    // The selection handler is detached so this programmatic text change does not
                    // rerun detector validation and write the value back.
                    this.m_ComboDetector.SelectedIndexChanged -= 
                        new EventHandler(this.m_ComboDetector_SelectedIndexChanged);
                    // The display text is the name with the ordinal appended and no separator,
                    // e.g. "DAD" and 1 give "DAD1"; SepAndAssignNameNum splits on that last
                    // character.
                    this.m_ComboDetector.Text = 
                        m_CurrentParamSet.DeviceName + m_CurrentParamSet.OrdinalNumber;
                    this.m_ComboDetector.SelectedIndexChanged += 
                        new EventHandler(this.m_ComboDetector_SelectedIndexChanged);

                    // Free typing is allowed only when several devices are present; otherwise the
                    // user can only pick from the list.
                    if (!m_CurrentParamSet.MultipleDevicesPresent)
                    {
                        this.m_ComboDetector.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else { this.m_ComboDetector.DropDownStyle = ComboBoxStyle.DropDown; }

                    if (m_CurrentParamSet.ChromatogramType == ChromType.UvSignal)
                    {
                        this.SetSignalNames(m_CurrentParamSet);
                    }
                }
                else if (paramUsageKeys[loopIndex] == PSetExtractChrom.KeyChromatogramType)
                {
                    this.SetUVChromType(m_CurrentParamSet);
                }
            }
            // Runs after the loop even if none of the changed keys concerned this control.
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        // Interface member -- Allows the parent control to specify whether this
        // control should display error provider icons.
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
        /// Backing delegate for PartialDataChangeEvent, fired through EventHelper by
        /// ThrowPartialDataChangeEvent.
        /// </summary>
        private ParamControlPartialDataEventHandler m_PartialDataChangeHandler;

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Synchronized add and remove lock on this instance, so concurrent subscribers do not
            // lose each other's delegates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_PartialDataChangeHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_PartialDataChangeHandler -= value;
            }
        }
        #endregion InitMethods
            
        #region MyMethods

        // Associates Controls with Parameter They Represent
        private void AssociateControlsWithParameters()
        {
            // Some controls don't need it, but for consistency I set it anyway...
            m_ComboDetector.Tag = PSetExtractChrom.KeyDeviceName;
            // The centre and bandwidth boxes of each pair share one key because both edit the same
            // range parameter.
            m_ComboType.Tag = PSetExtractChrom.KeyChromatogramType;
            m_CheckBoxReference.Tag = PSetExtractChrom.KeyUseReference;
            m_TextBW.Tag = PSetExtractChrom.KeySignalWavelength;
            m_TextCenter.Tag = PSetExtractChrom.KeySignalWavelength;
            m_TextRefBW.Tag = PSetExtractChrom.KeyReferenceWavelength;
            m_TextRefCenter.Tag = PSetExtractChrom.KeyReferenceWavelength;
        }

        /// <summary>
        /// Must stay an exact mirror of EnableEventHandlers, since PopulateUIControl calls the two
        /// as a pair. The type combo's handler is not in this pair; SetUVChromType detaches and
        /// reattaches it itself.
        /// </summary>
        private void DisableEventHandlers()
        {
            // change the EnableEventHandlers() member if you add a new event handler here
            this.m_ComboDetector.SelectedIndexChanged -= 
                new EventHandler(this.m_ComboDetector_SelectedIndexChanged);
            this.m_ComboDetector.Validating -= 
                new System.ComponentModel.CancelEventHandler(this.m_ComboDetector_Validating);

            this.m_ListSignals.SelectedIndexChanged -= 
                new EventHandler(this.m_ListSignals_SelectedIndexChanged);

            this.m_TextBW.Validating -= 
                new System.ComponentModel.CancelEventHandler(this.m_TextBW_Validating);
            this.m_TextCenter.Validating -= 
                new System.ComponentModel.CancelEventHandler(this.m_TextCenter_Validating);
            this.m_TextRefBW.Validating -= 
                new System.ComponentModel.CancelEventHandler(this.m_TextRefBW_Validating);
            this.m_TextRefCenter.Validating -= 
                new System.ComponentModel.CancelEventHandler(this.m_TextRefCenter_Validating);

            this.m_CheckBoxReference.Click -=
                new EventHandler(this.m_CheckBoxReference_Click);

            this.m_ComboDetector.KeyPress -= 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextRefCenter.KeyPress -= 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextRefBW.KeyPress -=
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextCenter.KeyPress -=
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextBW.KeyPress -=
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_CheckBoxReference.KeyPress -= 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.panel1.MouseDown -= 
                new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
        }

        private void EnableEventHandlers()
        {
            // change the DisableEventHandlers() member if you add a new event handler here
            this.m_ComboDetector.SelectedIndexChanged += 
                new EventHandler(this.m_ComboDetector_SelectedIndexChanged);
            this.m_ComboDetector.Validating += 
                new System.ComponentModel.CancelEventHandler(this.m_ComboDetector_Validating);

            this.m_ListSignals.SelectedIndexChanged += 
                new EventHandler(this.m_ListSignals_SelectedIndexChanged);

            this.m_TextBW.Validating += 
                new System.ComponentModel.CancelEventHandler(this.m_TextBW_Validating);
            this.m_TextCenter.Validating += 
                new System.ComponentModel.CancelEventHandler(this.m_TextCenter_Validating);
            this.m_TextRefBW.Validating += 
                new System.ComponentModel.CancelEventHandler(this.m_TextRefBW_Validating);
            this.m_TextRefCenter.Validating += 
                new System.ComponentModel.CancelEventHandler(this.m_TextRefCenter_Validating);

            this.m_CheckBoxReference.Click += 
                new EventHandler(this.m_CheckBoxReference_Click);

            this.m_ComboDetector.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextRefCenter.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextRefBW.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextCenter.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TextBW.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_CheckBoxReference.KeyPress += 
                new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.panel1.MouseDown += 
                new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
        }
         
        private void OnMouseDown(
            object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            // Forwards the panel's mouse-down to this control's own OnMouseDown, so a click on the
            // panel is handled as a click on the control; the coordinates stay relative to the
            // panel.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Stops the timer only while icons are shown; with icons off it keeps ticking.
        /// </summary>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            if (m_ShowErrorProviderIcons == true)
            {
                m_Timer.Stop();
                m_Timer.Enabled = false;
            }
        }

        private void m_CheckBoxReference_Click(object sender, EventArgs e)
        {
            // The set is updated first, then the reference boxes are shown only when reference use
            // is on.
            this.m_CurrentParamSet.UseReference = this.m_CheckBoxReference.Checked;

            if (this.m_CheckBoxReference.Checked == true)
            {
                m_TextRefBW.Visible = true;
                m_TextRefCenter.Visible = true;
            }
            else
            {
                m_TextRefBW.Visible = false;
                m_TextRefCenter.Visible = false;
            }
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Builds a new range with the unit, value type and precision copied from the stored range.
        /// The edited part is parsed from the text and the other part is kept from the stored
        /// range, then the range is stored back. For example, a stored signal of centre 254 and
        /// width 4 with "8" typed as bandwidth becomes 254/8. A non-numeric text throws
        /// FormatException before anything is stored.
        /// </summary>
        private ICenterWidthRange 
            CreateAndSetRange(string paramKey, bool isWidth, Control textControl)
        {
            ICenterWidthRange cwRange = new CenterWidthRange();

            if (paramKey == PSetExtractChrom.KeySignalWavelength)
            {
                cwRange.DataUnit = this.m_CurrentParamSet.SignalWavelength.DataUnit;
                cwRange.DataValueType = this.m_CurrentParamSet.SignalWavelength.DataValueType;
                cwRange.PrecisionType = this.m_CurrentParamSet.SignalWavelength.PrecisionType;
                cwRange.PrecisionDigits = this.m_CurrentParamSet.SignalWavelength.PrecisionDigits;
            }
            else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
            {
                cwRange.DataUnit = this.m_CurrentParamSet.ReferenceWavelength.DataUnit;
                cwRange.DataValueType = this.m_CurrentParamSet.ReferenceWavelength.DataValueType;
                cwRange.PrecisionType = this.m_CurrentParamSet.ReferenceWavelength.PrecisionType;
                cwRange.PrecisionDigits = this.m_CurrentParamSet.ReferenceWavelength.PrecisionDigits;
            }

            if (!isWidth)
            {
                cwRange.Center = Convert.ToDouble(textControl.Text);
                if (paramKey == PSetExtractChrom.KeySignalWavelength)
                {
                    cwRange.Width = (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Width;
                }
                else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
                {
                    cwRange.Width = (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Width;
                }
            }
            else
            {
                cwRange.Width = Convert.ToDouble(textControl.Text);
                if (paramKey == PSetExtractChrom.KeySignalWavelength)
                {
                    cwRange.Center = (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Center;
                }
                else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
                {
                    cwRange.Center = (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Center;
                }
            }

            // For a key other than the two wavelengths, the range is built but never stored.
            if (paramKey == PSetExtractChrom.KeySignalWavelength)
            {
                this.m_CurrentParamSet.SignalWavelength = cwRange;
            }
            else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
            {
                this.m_CurrentParamSet.ReferenceWavelength = cwRange;
            }
            return cwRange;
        }

        private string 
            ResetAndReturnLimitStr(bool isWidth, double lastGoodValue, string paramKey)
        {
            // Restores one component of the stored range to lastGoodValue (isWidth false: centre,
            // true: width). It returns the limit text for the signal (true) or the reference
            // (false), or null for any other key.
            string limit = null;

            if (!isWidth)
            {
                if (paramKey == PSetExtractChrom.KeySignalWavelength)
                {
                    // The limit text is fetched before the stored component is set back.
                    limit = this.m_CurrentParamSet.GetActualLimitString(true);
                    (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Center
                        = lastGoodValue;
                }
                else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
                {
                    limit = this.m_CurrentParamSet.GetActualLimitString(false);
                    (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Center
                        = lastGoodValue;
                }
            }
            else
            {
                if (paramKey == PSetExtractChrom.KeySignalWavelength)
                {
                    limit = this.m_CurrentParamSet.GetActualLimitString(true);
                    (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Width
                        = lastGoodValue;
                }
                else if (paramKey == PSetExtractChrom.KeyReferenceWavelength)
                {
                    limit = this.m_CurrentParamSet.GetActualLimitString(false);
                    (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Width
                        = lastGoodValue;
                }
            }
            return limit;
        }

        /// <summary>
        /// Validates one wavelength box. lastGoodValue is the stored component read before parsing,
        /// and its formatted text is what the box reverts to on failure.
        /// </summary>
        private void ProcessRangeValueValidation(TextBox textControl, double lastGoodValue, 
            string paramKey, bool isWidth, CancelEventArgs e)
        {
            string userValue = textControl.Text;

            // The precision comes from the parameter itself, so the reverted text matches the
            // format that PopulateUIControl used.
            DisplayPrecisionType precType = (this.m_CurrentParamSet[paramKey] as RangeParameter).Value.PrecisionType;
            long precDigits = (this.m_CurrentParamSet[paramKey] as RangeParameter).Value.PrecisionDigits;

            string lastGoodStr = BaseUtilities.FormatDouble(lastGoodValue, precType, precDigits);

            try
            {
                this.CreateAndSetRange(paramKey, isWidth, textControl);

                // the user may have re-entered the old value with a different precision
                bool oldValueWithDifferentPrecision = (userValue == lastGoodStr);

                if (m_ShowErrorProviderIcons == true)
                {
                    // For that case HandleWarnings decides the outcome; if it returns false, the
                    // focus change is cancelled and the change and validation refresh are skipped.
                    if (oldValueWithDifferentPrecision == true
                        && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, textControl))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (System.FormatException)
            {
                if (m_ShowErrorProviderIcons == true)
                {
                    string limit = ResetAndReturnLimitStr(isWidth, lastGoodValue, paramKey);
                    UIControlUtilities.UpdateControlStateOnException(textControl, 
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, 
                        limit, m_ToolTip);
                    e.Cancel = true;
                }
                textControl.Text = lastGoodStr;
            }
            catch (System.SystemException excep)
            {
                if (m_ShowErrorProviderIcons == true)
                {
                    ResetAndReturnLimitStr(isWidth, lastGoodValue, paramKey);
                    UIControlUtilities.UpdateControlStateOnException(textControl,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, 
                        excep.Message, m_ToolTip);
                    e.Cancel = true;
                }
                textControl.Text = lastGoodStr;
            }
        }

        //Event Handlers For Validating	Events
        private void m_TextRefCenter_Validating(object sender, CancelEventArgs e)
        {
            // Each of the four Validating handlers passes its box, the stored component it edits,
            // the range key, and whether it edits the width.
            ProcessRangeValueValidation(m_TextRefCenter, (m_CurrentParamSet.ReferenceWavelength
                as CenterWidthRange).Center, 
                PSetExtractChrom.KeyReferenceWavelength, false, e);
        }

        private void m_TextRefBW_Validating(object sender, CancelEventArgs e)
        {
            ProcessRangeValueValidation(m_TextRefBW, (m_CurrentParamSet.ReferenceWavelength
                as CenterWidthRange).Width,
                PSetExtractChrom.KeyReferenceWavelength, true, e);
        }

        private void m_TextCenter_Validating(object sender, CancelEventArgs e)
        {
            ProcessRangeValueValidation(m_TextCenter, (m_CurrentParamSet.SignalWavelength
                as CenterWidthRange).Center,
                PSetExtractChrom.KeySignalWavelength, false, e);
        }

        private void m_TextBW_Validating(object sender, CancelEventArgs e)
        {
            ProcessRangeValueValidation(m_TextBW, (m_CurrentParamSet.SignalWavelength
                as CenterWidthRange).Width,
                PSetExtractChrom.KeySignalWavelength, true, e);
        }

        private void m_ListSignals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected the set keeps its signal, but icons and validation are
            // still refreshed.
            ListMember lMember = this.m_ListSignals.SelectedItem as ListMember;
            if (lMember != null)
            {
                this.m_CurrentParamSet.SignalName = lMember.SignalName;
                this.m_CurrentParamSet.SignalDescription = lMember.SignalDescription;
            }
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        private void m_ComboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo position is translated through m_MapValueChoiceIndex because the combo
            // omits some of ValueChoices.
            int itemNo = m_ComboType.SelectedIndex;

            EnumParameter<ChromType> enumParam =
                    m_CurrentParamSet[PSetExtractChrom.KeyChromatogramType] as EnumParameter<ChromType>;
            this.m_CurrentParamSet.ChromatogramType = enumParam.ValueChoices[m_MapValueChoiceIndex[itemNo]];
            if (this.m_CurrentParamSet.ChromatogramType == ChromType.UvSignal)
            {
                this.SetSignalNames(this.m_CurrentParamSet);
            }
            // Refills and reselects the type combo with its handler detached, then shows or hides
            // the panel and signal list for the new type.
            this.SetUVChromType(this.m_CurrentParamSet);
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Splits a detector text into name and single-digit ordinal, e.g. "DAD1" gives "DAD" and
        /// 1. A non-digit last character throws FormatException and an empty string throws
        /// IndexOutOfRangeException, both SystemExceptions.
        /// </summary>
        private void SepAndAssignNameNum(string displayString, bool bPresentInCombo)
        {
            string deviceName = null;
            long ordinalNumber = 
                Convert.ToInt64(displayString[displayString.Length - 1].ToString());
            deviceName = displayString.Remove(displayString.Length - 1);

            // A text taken from the combo list is trusted as it stands; typed text is checked
            // against the listed devices first.
            if (bPresentInCombo == true)
            {
                this.m_CurrentParamSet.DeviceName = deviceName;
                this.m_CurrentParamSet.OrdinalNumber = ordinalNumber;
            }
            else
            {
                bool devicePresent = false;
                int index;
                string[] _displayString =
                    this.m_CurrentParamSet.GetDeviceDisplayStrings
                        (StoredDataType.UvDiodeArray);
                if (_displayString != null)
                {
                    string tempDeviceName;
                    for (index = 0; index < _displayString.Length; index++)
                    {
                        tempDeviceName = _displayString[index].ToString().Remove
                            (_displayString[index].ToString().Length - 1);
                        // The match is a substring test on listed names without their ordinal,
                        // e.g. typed "DAD3" against listed "DAD1" compares "DAD" with "DAD" and is
                        // accepted.
                        if (tempDeviceName.Contains(deviceName))
                        {
                            devicePresent = true;
                            break;
                        }
                    }
                }

                // A single digit gives 0 to 9, so this rejects only ordinal 0 or an unknown device
                // name.
                if (devicePresent == true && (ordinalNumber >= 1 && ordinalNumber <= 9))
                {
                    this.m_CurrentParamSet.DeviceName = deviceName;
                    // If the name has no multiple instances, the typed ordinal is replaced by 1,
                    // e.g. "DAD3" is stored as "DAD1".
                    if (this.m_CurrentParamSet.GetMultipleDevicesPresent(deviceName + "1"))
                    {
                        this.m_CurrentParamSet.OrdinalNumber = ordinalNumber;
                    }
                    else
                    {
                        this.m_CurrentParamSet.OrdinalNumber = 1;
                    }
                }
                else
                {
                    throw new SystemException(
                        "Either device name or ordinal number is incorrect");
                }
            }
        }

        private void m_ComboDetector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes reuse the Validating logic; the Cancel flag set on this temporary
            // argument is discarded, so a bad selection cannot hold focus.
            CancelEventArgs c = new CancelEventArgs();
            this.m_ComboDetector_Validating(this.m_ComboDetector, c);
        }

        private void m_ComboDetector_Validating(object sender, CancelEventArgs e)
        {
            string userString = m_ComboDetector.Text;
            // Captured before any assignment so that a failure can restore both the set and the
            // combo text.
            string lastGoodValue = 
                this.m_CurrentParamSet.DeviceName + this.m_CurrentParamSet.OrdinalNumber;

            try
            {
                string[] _displayString =
                        this.m_CurrentParamSet.GetDeviceDisplayStrings
                            (StoredDataType.UvDiodeArray);
                if (_displayString != null)
                {
                    bool present = false;
                    for (int index = 0; index < _displayString.Length; index++)
                    {
                        // Exact match against the device list; a partial or differently cased text
                        // counts as not present.
                        if (_displayString[index] == userString)
                        {
                            present = true;
                            break;
                        }
                    }
                    // Unlisted text is accepted only when several devices are present, i.e. when
                    // the combo allows free typing.
                    if (present || this.m_CurrentParamSet.MultipleDevicesPresent)
                    {
                        SepAndAssignNameNum(userString, present);
                        if (m_ShowErrorProviderIcons == true)
                        {
                            // Compared after assignment, so a text whose ordinal was forced to 1
                            // no longer matches and skips the warning check.
                            if (userString == this.m_CurrentParamSet.DeviceName 
                                + this.m_CurrentParamSet.OrdinalNumber)
                            {
                                if (!UIControlUtilities.HandleWarnings(m_Timer,
                                    m_WarningProvider, m_ComboDetector))
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new SystemException("The specified device is not present");
                    }
                }
                else
                {
                    throw new SystemException("The specified device is not present");
                }
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (System.SystemException excep)
            {
                // Every rejection also writes the last good name and ordinal back into the set and
                // the combo, whether or not icons are shown.
                if (m_ShowErrorProviderIcons == true)
                {
                    UIControlUtilities.UpdateControlStateOnException(m_ComboDetector,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer,
                        excep.Message, m_ToolTip);
                    e.Cancel = true;
                }
            
                SepAndAssignNameNum(lastGoodValue, true);
                m_ComboDetector.Text = lastGoodValue;
            }
        }

        private void FillDeviceNames(string[] deviceNames)
        {
            // Items are replaced in list order, and the set's stored text is applied afterwards by
            // PopulateUIControl.
            m_ComboDetector.Items.Clear();
            for (int index = 0; index < deviceNames.Length; index++)
            {
                m_ComboDetector.Items.Add(deviceNames[index]);
            }
        }

        /// <summary>
        /// Fills the type combo with the choices this control offers, leaving out the excluded
        /// types and any text already listed. comboIndex counts only the added items, so the map
        /// stays dense; e.g. choices [None, UvSignal, UvSpectra] give combo 0 to choice 1 and combo
        /// 1 to choice 2.
        /// </summary>
        private void FillUVChromTypes(EnumParameter<ChromType> enumParam)
        {
            m_ComboType.Items.Clear();
            m_MapValueChoiceIndex.Clear();
            int comboIndex = 0;
            for (int index = 0; index < enumParam.ValueChoices.Length; index++)
            {
                ChromType tempChromType = enumParam.ValueChoices[index];
                if (tempChromType != ChromType.UvRatio && tempChromType != ChromType.UvNavigateChrom
                    && tempChromType != ChromType.UvMultiWavelength &&
                    tempChromType != ChromType.UvTICFAll
                    && tempChromType != ChromType.UvTICFCombined && tempChromType != ChromType.UvWvlMaxAbs
                    && tempChromType != ChromType.None)
                {
                    string comboText = 
                        BaseUtilities.GetEnumString(enumParam.ValueChoices[index],
                        DataValueType.Double, StringType.ToString, StringCasing.Title, true);
                    int j;
                    bool present = false;
                    for (j = 0; j < m_ComboType.Items.Count; j++)
                    {
                        if (comboText == m_ComboType.Items[j].ToString())
                        {
                            present = true;
                            break;
                        }
                    }
                    if (present == false)
                    {
                        m_ComboType.Items.Add(comboText);
                        m_MapValueChoiceIndex.Add(comboIndex, index);
                        comboIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Expects signalDesc to have at least as many entries as signalName, since both are read
        /// at the same index.
        /// </summary>
        private void FillSignalDescription(string[] signalName, string[] signalDesc)
        {
            m_ListSignals.Items.Clear();
            for (int index = 0; index < signalName.Length; index++)
            {
                ListMember lMember = new ListMember(signalName[index],
                    signalDesc[index]);
                m_ListSignals.Items.Add(lMember);
            }
        }

        /// <summary>
        /// Shows the type combo and picks its item by text with the selection handler detached, so
        /// nothing is written back. It then sets panel and list visibility: UvMulSignal shows the
        /// panel and its reference boxes, UvSpectra hides both, and UvSignal shows the list. When
        /// the parameter has no choices, the type controls and the panel are hidden.
        /// </summary>
        private void SetUVChromType(PSetExtractChrom paramSet)
        {
            EnumParameter<ChromType> enumParam =
                    paramSet[PSetExtractChrom.KeyChromatogramType] as EnumParameter<ChromType>;
            if (enumParam.ValueChoices != null)
            {
                this.m_ComboType.Visible = true;
                this.m_LabelType.Visible = true;
                this.m_ComboType.SelectedIndexChanged -= 
                    new EventHandler(this.m_ComboType_SelectedIndexChanged);
                FillUVChromTypes(enumParam);
                this.m_ComboType.SelectedItem = 
                    BaseUtilities.GetEnumString(paramSet.ChromatogramType, DataValueType.Double,
                    StringType.ToString, StringCasing.Title, true);
                this.m_ComboType.SelectedIndexChanged +=
                    new EventHandler(this.m_ComboType_SelectedIndexChanged);
                if (paramSet.ChromatogramType == ChromType.UvMulSignal)
                {
                    this.panel1.Visible = true;
                    this.m_ListSignals.Visible = false;
                    if (paramSet.UseReference == true)
                    {
                        this.m_CheckBoxReference.Checked = true;
                        this.m_TextRefBW.Visible = true;
                        this.m_TextRefCenter.Visible = true;
                    }
                    else
                    {
                        this.m_CheckBoxReference.Checked = false;
                        this.m_TextRefBW.Visible = false;
                        this.m_TextRefCenter.Visible = false;
                    }
                }
                else if (paramSet.ChromatogramType == ChromType.UvSpectra)
                {
                    this.panel1.Visible = false;
                    this.m_ListSignals.Visible = false;
                }
                else if (paramSet.ChromatogramType == ChromType.UvSignal)
                {
                    // For a capillary pump the type combo, its label and the signal list are all
                    // hidden.
                    if (paramSet.DeviceType 
                        == Convert.ToInt16(DeviceType.CapillaryPump))
                    {
                        this.m_LabelType.Visible = false;
                        this.m_ComboType.Visible = false;
                        this.m_ListSignals.Visible = false;
                    }
                    else
                    {
                        this.m_LabelType.Visible = true;
                        this.m_ComboType.Visible = true;
                        this.m_ListSignals.Visible = true;
                    }
                    this.panel1.Visible = false;
                }
            }
            else
            {
                this.m_ComboType.Visible = false;
                this.m_LabelType.Visible = false;
                this.panel1.Visible = false;
            }
        }

        private void SetSignalNames(PSetExtractChrom paramSet)
        {
            // The list is filled only when both names and descriptions exist. The combined strings
            // are used to locate the stored signal, and their index is assumed to match the list
            // order.
            string[] signalName = paramSet.GetSignalName(StoredDataType.UvSignalChrom);
            string[] signalDesc = paramSet.GetSignalDescription(StoredDataType.UvSignalChrom);
            string[] sigNameDesc = paramSet.GetSignalNameDescription(StoredDataType.UvSignalChrom);
            if (signalName != null && signalDesc != null)
            {
                FillSignalDescription(signalName, signalDesc);
                bool present = false;
                int index;
                for (index = 0; index < sigNameDesc.Length; index++)
                {
                    if (paramSet.SignalName + ":" + paramSet.SignalDescription ==
                    sigNameDesc[index])
                    {
                        present = true;
                        break;
                    }
                }
                if (present == true)
                {
                    // The handler is detached so that selecting the stored signal does not write
                    // it back into the set.
                    this.m_ListSignals.SelectedIndexChanged -= 
                        new EventHandler(this.m_ListSignals_SelectedIndexChanged);
                    this.m_ListSignals.SelectedIndex = index;
                    this.m_ListSignals.SelectedIndexChanged += 
                        new EventHandler(this.m_ListSignals_SelectedIndexChanged);
                }
                else
                {
                    // If the stored signal is not listed, the first entry is selected with the
                    // handler attached, so outside PopulateUIControl the set takes that first
                    // signal; an empty list leaves no selection.
                    if (m_ListSignals.Items.Count > 0)
                    {
                        this.m_ListSignals.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Every caller passes m_CurrentParamSet, so the type tested below is the same as
        /// paramSet's. All writes happen between Disable and EnableEventHandlers, so none of them
        /// triggers validation.
        /// </summary>
        private void PopulateUIControl(PSetExtractChrom paramSet)
        {
            this.DisableEventHandlers();

            if (!paramSet.MultipleDevicesPresent)
            {
                this.m_ComboDetector.DropDownStyle = ComboBoxStyle.DropDownList;
    	    }
            else { this.m_ComboDetector.DropDownStyle = ComboBoxStyle.DropDown; }

            string[] displayString = null;
            displayString = 
                paramSet.GetDeviceDisplayStrings(StoredDataType.UvDiodeArray);
            if (displayString != null)
            {
                FillDeviceNames(displayString);
            }
            // The stored device text is applied even when the device list was null and the combo
            // therefore stayed as it was.
            this.m_ComboDetector.Text = paramSet.DeviceName + paramSet.OrdinalNumber;

            if (this.m_CurrentParamSet.ChromatogramType == ChromType.UvSignal)
            {
                SetSignalNames(paramSet);
            }
            SetUVChromType(paramSet);

            // Both wavelength parameters must hold CenterWidthRange values; these casts
            // dereference the result directly.
            double center = (paramSet.SignalWavelength as CenterWidthRange).Center;
            double widthVal = (paramSet.SignalWavelength as CenterWidthRange).Width;

            this.m_TextCenter.Text = BaseUtilities.FormatDouble(center,
                paramSet.SignalWavelength.PrecisionType, paramSet.SignalWavelength.PrecisionDigits);

            this.m_TextBW.Text = BaseUtilities.FormatDouble(widthVal, 
                paramSet.SignalWavelength.PrecisionType, paramSet.SignalWavelength.PrecisionDigits);

            center = (paramSet.ReferenceWavelength as CenterWidthRange).Center;
            widthVal = (paramSet.ReferenceWavelength as CenterWidthRange).Width;

            this.m_TextRefCenter.Text = BaseUtilities.FormatDouble(center,
                paramSet.ReferenceWavelength.PrecisionType, 
                paramSet.ReferenceWavelength.PrecisionDigits);

            this.m_TextRefBW.Text = BaseUtilities.FormatDouble(widthVal, 
                paramSet.ReferenceWavelength.PrecisionType,
                paramSet.ReferenceWavelength.PrecisionDigits);

            this.EnableEventHandlers();
        }

        private void CheckChangedValue(double oriValue, double currValue,
            Control control, DisplayPrecisionType precType, long precDigits)
        {
            // Exact double comparison. On a difference, every icon is cleared and a change icon
            // and tooltip show the original value. Otherwise only the change icon and tooltip are
            // cleared, and error and warning icons stay.
            if (oriValue != currValue)
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, m_ToolTip);
                this.m_ChangeProvider.SetError(control,
                    "This value has changed. The original value was " + 
                    BaseUtilities.FormatDouble(oriValue, precType, precDigits));
                UIControlUtilities.SetToolTip(m_ToolTip, control, "This value has changed. The original value was " + 
                    BaseUtilities.FormatDouble(oriValue, precType, precDigits));
            }
            else
            {
                this.m_ChangeProvider.SetError(control, "");
                UIControlUtilities.SetToolTip(m_ToolTip, control, "");
            }
        }

        private void CheckForChangesAndSetIcon()
        {
            if (m_ShowErrorProviderIcons == true)
            {
                // The original detector text is shown in the change tooltip only if it is still
                // one of the combo items; otherwise "not applicable" is shown.
                string changedValue = 
                    m_OriginalParamSet.DeviceName + m_OriginalParamSet.OrdinalNumber;
                int index;
                bool original = false;
                for (index = 0; index < this.m_ComboDetector.Items.Count; index++)
                {
                    if (changedValue == this.m_ComboDetector.Items[index].ToString())
                    {
                        original = true;
                        break;
                    }
                }
                if (!original)
                {
                    changedValue = "not applicable";
                }

                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet, m_OriginalParamSet,
                    this.m_ComboDetector, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, changedValue, m_ToolTip);

                // The flag is reset so that a detector match cannot count as a type match.
                original = false;
                // A hidden type combo always reports "not applicable" as its original value.
                if (m_ComboType.Visible == true)
                {
                    changedValue = BaseUtilities.GetEnumString(
                        m_OriginalParamSet.ChromatogramType, DataValueType.Double,
                        StringType.ToString, StringCasing.Title, true);
                    for (index = 0; index < this.m_ComboType.Items.Count; index++)
                    {
                        if (changedValue == this.m_ComboType.Items[index].ToString())
                        {
                            original = true;
                            break;
                        }
                    }
                }
                if (!original)
                {
                    changedValue = "not applicable";
                }

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                    m_OriginalParamSet, this.m_ComboType, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, changedValue, m_ToolTip);

                // The wavelength and reference fields are compared only while the panel is
                // visible.
                if (this.panel1.Visible == true)
                {
                    DisplayPrecisionType oriSigPrecType = this.m_OriginalParamSet.SignalWavelength.PrecisionType;
                    // Three extra digits make the tooltip show the original more precisely than
                    // the box does, so the user can see small differences that the box's rounding
                    // hides.
                    long oriSigPrecDigits = this.m_OriginalParamSet.SignalWavelength.PrecisionDigits + 3;

                    DisplayPrecisionType oriRefPrecType = this.m_OriginalParamSet.ReferenceWavelength.PrecisionType;
                    long oriRefPrecDigits = this.m_OriginalParamSet.ReferenceWavelength.PrecisionDigits + 3;

                    CheckChangedValue((this.m_OriginalParamSet.SignalWavelength as ICenterWidthRange).Center,
                        (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Center,
                        this.m_TextCenter, oriSigPrecType, oriSigPrecDigits);
                    CheckChangedValue((this.m_OriginalParamSet.SignalWavelength as ICenterWidthRange).Width,
                        (this.m_CurrentParamSet.SignalWavelength as ICenterWidthRange).Width,
                        this.m_TextBW, oriSigPrecType, oriSigPrecDigits);
                    CheckChangedValue((this.m_OriginalParamSet.ReferenceWavelength as ICenterWidthRange).Center,
                        (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Center, this.m_TextRefCenter,
                        oriRefPrecType, oriRefPrecDigits);
                    CheckChangedValue((this.m_OriginalParamSet.ReferenceWavelength as ICenterWidthRange).Width,
                        (this.m_CurrentParamSet.ReferenceWavelength as ICenterWidthRange).Width,
                        this.m_TextRefBW, oriRefPrecType, oriRefPrecDigits);

                    if (m_OriginalParamSet.UseReference)
                    {
                        changedValue = "Checked";
                    }
                    else
                    {
                        changedValue = "Unchecked";
                    }
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                        m_OriginalParamSet, this.m_CheckBoxReference, m_ErrorProvider, m_ChangeProvider,
                        m_WarningProvider, changedValue, m_ToolTip);
                }
            }
        }

        private void ResetErrorState()
        {
            // Clears only the error icons; change and warning icons stay in place.
            if (m_ShowErrorProviderIcons == true)
            {
                this.m_ErrorProvider.SetError(this.m_TextCenter, "");
                this.m_ErrorProvider.SetError(this.m_TextBW, "");
                this.m_ErrorProvider.SetError(this.m_TextRefBW, "");
                this.m_ErrorProvider.SetError(this.m_TextRefCenter, "");
                this.m_ErrorProvider.SetError(this.m_ListSignals, "");
                this.m_ErrorProvider.SetError(this.m_CheckBoxReference, "");
                this.m_ErrorProvider.SetError(this.m_ComboDetector, "");
                this.m_ErrorProvider.SetError(this.m_ComboType, "");
            }
        }

        private void CheckValidation(string key, Control control)
        {
            // m_ErrorInfo is updated even with icons off, so ErrorMessage still reports the
            // problem. When several keys fail, the last one checked wins.
            if (!this.m_CurrentParamSet[key].IsValid)
            {
                m_ErrorInfo = m_CurrentParamSet[key].ValidationMessage;
                ClearIcons(control);
                if (this.m_ShowErrorProviderIcons == true)
                {
                    m_ErrorProvider.SetError(control, m_ErrorInfo);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_ErrorInfo);
                }
            }
        }

        private void ValidateCurrentParameterSet()
        {
            // A fully valid set clears all error icons. Otherwise the device key is always
            // checked, and the other keys only when their controls are visible, in this order.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
                return;
            }
            CheckValidation(PSetExtractChrom.KeyDeviceName, m_ComboDetector);

            if (this.m_ComboType.Visible == true)
            {
                CheckValidation(PSetExtractChrom.KeyChromatogramType, m_ComboType);
            }
            if (this.m_ListSignals.Visible == true)
            {
                CheckValidation(PSetExtractChrom.KeySignalName, m_ListSignals);
            }
            if (this.panel1.Visible == true)
            {
                CheckValidation(PSetExtractChrom.KeyUseReference, m_CheckBoxReference);
                CheckValidation(PSetExtractChrom.KeySignalWavelength, m_TextCenter);
                CheckValidation(PSetExtractChrom.KeySignalWavelength, m_TextBW);
                CheckValidation(PSetExtractChrom.KeyReferenceWavelength, m_TextRefCenter);
                CheckValidation(PSetExtractChrom.KeyReferenceWavelength, m_TextRefBW);
            }
        }

        private void ClearIcons(Control control)
        {
            if (m_ShowErrorProviderIcons == true)
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, m_ToolTip);
            }
        }

        // This handler is called when a key is pressed in the control
        private void ThrowPartialDataChangeEvent(
            object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A control showing an error or warning gets its icons cleared and raises the event on
            // every keystroke. Otherwise the event fires only once, until ParameterSets resets the
            // latch. ErrorProvider.GetError returns an empty string when no error is set.
            Control control = sender as Control;
            //if error provider icon is displayed, the control is already raising the event
            if (m_ErrorProvider.GetError(control) != "" || 
                m_WarningProvider.GetError(control) != "")
            {
                this.ClearIcons(control);
                EventHelper.FireEventAsynchronously(this.m_PartialDataChangeHandler, this, EventArgs.Empty);
            }
            else
            {
                if (m_EventRaised == false)
                {
                    EventHelper.FireEventAsynchronously(this.m_PartialDataChangeHandler, this, EventArgs.Empty);
                    m_EventRaised = true;
                }
            }
        }
        #endregion MyMethods
    }
/*EOF*/
}
