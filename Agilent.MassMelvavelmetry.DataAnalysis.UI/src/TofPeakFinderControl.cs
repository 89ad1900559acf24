/*
 * Binds a peak-finder parameter set to seven text boxes and keeps the pair in step. The
 * ParameterSets setter binds an original and a current set, fills the boxes from the current set,
 * marks fields that differ from the original, and validates. Each box carries its parameter key in
 * Tag. On Validating, a box's text is written into the current set through UIControlUtilities, and
 * then the change icons and the whole-set validation are refreshed. Keystrokes raise
 * PartialDataChangeEvent asynchronously: once per binding, or again on any keystroke in a box that
 * shows an error or warning.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class TofPeakFinderControl : BaseUIParamControl, IParamControl
    {
        // Private Members
        static TraceSwitch ts = new TraceSwitch("TOFPeakFinderAdvancedControl", "TOFPeakFinderAdvancedControl debugging");
        /// <summary>
        /// The reference set that CheckForChangesAndSetIcon compares against to decide which fields
        /// get a change icon; it is assigned only by the ParameterSets setter.
        /// </summary>
        private PSetTofPeakFinder m_OriginalParamSet;
        /// <summary>
        /// The set that edits are written into and that ValidateCurrentParameterSet checks; it is
        /// null until the ParameterSets setter binds a pair.
        /// </summary>
        private PSetTofPeakFinder m_CurrentParamSet;
        /// <summary>
        /// Only stored and returned through IParamControl.ShowErrorProviderIcons; nothing in this
        /// class reads it to hide icons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        // This flag prevents the control from throwing part changed event after each key stroke
        // the first key stroke raises the event and subsequfent keystrokes will not raise the event
        private bool m_EventRaised = false;

        //Constructor
        public TofPeakFinderControl()
        {
            // This must run first, because the text boxes that AssociateControlsWithParamters tags
            // and EnableEventHandlers subscribe to are created here.
            InitializeComponent();

            //Do the necessary initializations
            AssociateControlsWithParamters();
            // This is the only subscription outside PopulateUIControl, which detaches and
            // reattaches the handlers, so each handler stays attached exactly once.
            EnableEventHandlers();
            // Each timer tick is handed to UIControlUtilities.HandleTimerEvent; the same timer is
            // passed to AssignValueToParameter from every Validating handler.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            // There is a single slot, because this control binds one original/current pair; the
            // ParameterSets setter fills slot 0 and the getter returns this array as is.
            m_PSets = new PSetReferences[1];
        }

        #region Implementation of IParamControl
        /// <summary>
        /// Delegates to AreAllParameterSetsEqual, logging entry when the trace switch is at Info
        /// level or higher.
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Both accessors throw, so callers must exchange sets through ParameterSets instead.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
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
        /// Restores defaults, but refreshes the UI only when SetParameterSetsToDefault reports
        /// success.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            if (SetParameterSetsToDefault() == true)
            {
                // The order matters: fill the boxes first, then set change icons against the
                // original, clear old errors, and finally validate, which may set new errors.
                // Clearing after validation would wipe the new errors.
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Returns m_ErrorInfo, which ProcessInvalidParameter can replace because it receives the
        /// field by ref.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Delegates to DoForcedValidation, with no extra work in this class.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        /// <summary>
        /// Delegates to AreCurrentSetsValid, logging entry at Info trace level.
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreCurrentSetsValid();
        }

        /// <summary>
        /// Like CurrentParameterSet, this only throws; the original set is supplied through
        /// ParameterSets.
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
        /// The getter returns the one-slot array; the setter rebinds from the first matching entry.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array, or one with no entry whose original and current sets are both
                // PSetTofPeakFinder, leaves the current binding and UI untouched.
                if (value != null)
                {
                    PSetTofPeakFinder originalPSet = null;
                    PSetTofPeakFinder currentPSet = null;

                    // Entries are scanned in order, and only the first full match is bound. For
                    // example, given an entry with an unrelated set type followed by a peak-finder
                    // pair, the second entry is bound and the loop returns.
                    foreach (PSetReferences x in value)
                    {
                        originalPSet = x.OriginalPSet as PSetTofPeakFinder;
                        if (originalPSet != null)
                        {
                            currentPSet = x.CurrentPSet as PSetTofPeakFinder;
                            if (currentPSet != null)
                            {
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = currentPSet;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Populating before CheckForChangesAndSetIcon means the icons
                                // reflect the freshly bound sets, not stale text.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // Clearing the flag lets the first keystroke after a rebind raise
                                // PartialDataChangeEvent again.
                                m_EventRaised = false;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised asynchronously through EventHelper from ThrowPartialDataChangeEvent with this
        /// control and EventArgs.Empty.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// Same refresh sequence as Default, run only when ResetUIControl returns true.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            if (this.ResetUIControl() == true)
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Stores the flag; no code here uses it to suppress icons.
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

        #region Private Functions
        //-----------------------------------------------------------------------
        // Do the necessary initializations in this function
        private void AssociateControlsWithParamters()
        {
            // CheckForChangesAndSetIcon reads these tags through Tag.ToString() to look up each
            // box's original value, so every box shown on screen needs a key here.
            this.textboxMaxSpikeWidth.Tag = PSetTofPeakFinder.KeyDetectMaximumSpikeWidth;
            this.textboxRequiredValley.Tag = PSetTofPeakFinder.KeyDetectRequiredValley;
            this.textBoxChunkSize.Tag = PSetTofPeakFinder.KeyBaselineChunkSize;
            this.textBoxFractiontoSkip.Tag = PSetTofPeakFinder.KeyBaselineFractionSkip;
            this.textBoxFractiontoUse.Tag = PSetTofPeakFinder.KeyBaselineFractionUse;
            this.textBoxMinChunks.Tag = PSetTofPeakFinder.KeyBaselineMinimumChunks;
            this.textBoxTolerance.Tag = PSetTofPeakFinder.KeyTolerance;
        }

        //-----------------------------------------------------------------------
        private void EnableEventHandlers()
        {
            // Every subscription here must have a matching removal in DisableEventHandlers. A new
            // delegate with the same target and method compares equal, so the -= there removes it.
            // An extra Enable call without a Disable would make each handler run twice.
            textboxMaxSpikeWidth.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textboxRequiredValley.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textboxMaxSpikeWidth.Validating += new CancelEventHandler(textboxMaxSpikeWidth_Validating);
            textboxRequiredValley.Validating += new CancelEventHandler(textboxRequiredValley_Validating);
            textBoxChunkSize.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxFractiontoSkip.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxFractiontoUse.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxMinChunks.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxTolerance.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxChunkSize.Validating += new CancelEventHandler(textBoxChunkSize_Validating);
            textBoxFractiontoSkip.Validating += new CancelEventHandler(textBoxFractiontoSkip_Validating);
            textBoxFractiontoUse.Validating += new CancelEventHandler(textBoxFractiontoUse_Validating);
            textBoxMinChunks.Validating += new CancelEventHandler(textBoxMinChunks_Validating);
            textBoxTolerance.Validating += new CancelEventHandler(textBoxTolerance_Validating);

            // Lets mouse presses on the group box surface reach this control's own mouse handling.
            groupBox_PeakLocation.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }


        //-----------------------------------------------------------------------
        private void DisableEventHandlers()
        {
            // Mirrors EnableEventHandlers one for one; any subscription added there without a
            // removal here would be doubled by each PopulateUIControl call.
            textboxMaxSpikeWidth.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textboxRequiredValley.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textboxMaxSpikeWidth.Validating -= new CancelEventHandler(textboxMaxSpikeWidth_Validating);
            textboxRequiredValley.Validating -= new CancelEventHandler(textboxRequiredValley_Validating);
            textBoxChunkSize.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxFractiontoSkip.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxFractiontoUse.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxMinChunks.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxTolerance.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            textBoxChunkSize.Validating -= new CancelEventHandler(textBoxChunkSize_Validating);
            textBoxFractiontoSkip.Validating -= new CancelEventHandler(textBoxFractiontoSkip_Validating);
            textBoxFractiontoUse.Validating -= new CancelEventHandler(textBoxFractiontoUse_Validating);
            textBoxMinChunks.Validating -= new CancelEventHandler(textBoxMinChunks_Validating);
            textBoxTolerance.Validating -= new CancelEventHandler(textBoxTolerance_Validating);

            groupBox_PeakLocation.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        //------------------------------------------------------------------------
        // Populate the UI Control
        // This should not throw a form changed event
        // every time you have to populate you would want to disable event handlers first
        private void PopulateUIControl(PSetTofPeakFinder paramSet)
        {
            // Disable Event Handlers
            DisableEventHandlers();

            // Populate the UI Control
            textboxMaxSpikeWidth.Text = paramSet[PSetTofPeakFinder.KeyDetectMaximumSpikeWidth].ValueString;
            // Each box shows the ValueString of the parameter under its key. This runs while the
            // handlers are detached, so loading text does not trigger validation or the
            // partial-change event. The set must be non-null and contain every key.
            textboxRequiredValley.Text = paramSet[PSetTofPeakFinder.KeyDetectRequiredValley].ValueString;
            textBoxChunkSize.Text = paramSet[PSetTofPeakFinder.KeyBaselineChunkSize].ValueString;
            textBoxFractiontoSkip.Text = paramSet[PSetTofPeakFinder.KeyBaselineFractionSkip].ValueString;
            textBoxFractiontoUse.Text = paramSet[PSetTofPeakFinder.KeyBaselineFractionUse].ValueString;
            textBoxMinChunks.Text = paramSet[PSetTofPeakFinder.KeyBaselineMinimumChunks].ValueString;
            textBoxTolerance.Text = paramSet[PSetTofPeakFinder.KeyTolerance].ValueString;

            // Enable Event Handlers
            EnableEventHandlers();
        }

        //-----------------------------------------------------------------------------
        // Throw "Partial Data Changed" event as a result of KeyPress event
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // The sender may be any of the seven text boxes; all of them share this handler.
            Control s = sender as Control;
            // A box that shows an error or warning has its icons cleared and fires the event on
            // every keystroke, without touching m_EventRaised. For example, after a bad value is
            // flagged, the next keypress clears the icon and notifies, even if an event was
            // already raised.
            if ((m_ErrorProvider.GetError(s) != "") || (m_WarningProvider.GetError(s) != ""))
            {
                ClearIcons(s);
                EventHelper.FireEventAsynchronously(
                    PartialDataChangeEvent,
                    new object[] { this, EventArgs.Empty }
                    );
            }
            else
            {
                // Without an icon, only the first keystroke since the last bind notifies. Later
                // keystrokes are suppressed until the ParameterSets setter resets the flag.
                if (!m_EventRaised)
                {
                    EventHelper.FireEventAsynchronously(
                        PartialDataChangeEvent,
                        new object[] { this, EventArgs.Empty }
                        );
                    m_EventRaised = true;
                }
            }
        }


        //-----------------------------------------------------------------------
        // Event Hanlders specific to each control on the UI Form
        private void textboxMaxSpikeWidth_Validating(object sender, CancelEventArgs e)
        {
            // The change icons and validation are refreshed only when AssignValueToParameter
            // returns true. On false, the current set and icons are left as that helper set them.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow as the maximum-spike-width handler, applied to the box tagged with
        /// KeyTolerance.
        /// </summary>
        private void textBoxTolerance_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow, applied to the minimum-chunks box.
        /// </summary>
        private void textBoxMinChunks_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow, applied to the fraction-to-use box.
        /// </summary>
        private void textBoxFractiontoUse_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow, applied to the fraction-to-skip box.
        /// </summary>
        private void textBoxFractiontoSkip_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow, applied to the chunk-size box.
        /// </summary>
        private void textBoxChunkSize_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Same flow, applied to the required-valley box.
        /// </summary>
        private void textboxRequiredValley_Validating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                        m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider,
                        m_ErrorInfo, e, m_ToolTip))
            {
                // Check if values have changed and set the changed Icon accordingly
                CheckForChangesAndSetIcon();

                // Validate the parameter object
                ValidateCurrentParameterSet();
            }
        }

        // Validate the current parameter set
        private void ValidateCurrentParameterSet()
        {
            // A set that passes validation clears every error text and stops here, so the per-box
            // processing below runs only for an invalid set.
            if (m_CurrentParamSet.Validate() == true)
            {
                ResetErrorState();
                return;
            }

            // Process the parameter set for validation
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textboxMaxSpikeWidth, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            // Every box is passed in turn, so any box whose parameter is rejected can be flagged,
            // not only the one just edited. Each call may overwrite m_ErrorInfo, so the last box
            // processed can decide the message.
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textboxRequiredValley, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textBoxChunkSize, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textBoxFractiontoSkip, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textBoxFractiontoUse, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textBoxMinChunks, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, textBoxTolerance, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
        }

        //------------------------------------------------------------------
        // Reset the error state of the UI Control
        private void ResetErrorState()
        {
            // Only error texts are cleared, and for all seven boxes; the warning and change
            // providers keep their icons.
            m_ErrorProvider.SetError(textboxMaxSpikeWidth, "");
            m_ErrorProvider.SetError(textboxRequiredValley, "");
            m_ErrorProvider.SetError(textBoxChunkSize, "");
            m_ErrorProvider.SetError(textBoxFractiontoSkip, "");
            m_ErrorProvider.SetError(textBoxFractiontoUse, "");
            m_ErrorProvider.SetError(textBoxMinChunks, "");
            m_ErrorProvider.SetError(textBoxTolerance, "");
        }

        // Check if values have changed from their original state
        private void CheckForChangesAndSetIcon()
        {
            // Max Spike Width
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textboxMaxSpikeWidth, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textboxMaxSpikeWidth.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Required Valley
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textboxRequiredValley, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textboxRequiredValley.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Baseline Chunk Size
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textBoxChunkSize, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textBoxChunkSize.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Baseline Fraction Skip
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textBoxFractiontoSkip, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textBoxFractiontoSkip.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Baseline Fraction Use
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textBoxFractiontoUse, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textBoxFractiontoUse.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Baseline Minimum Chunks
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textBoxMinChunks, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textBoxMinChunks.Tag.ToString()].ExtendedValueString, m_ToolTip);

            // Tolerance
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                m_OriginalParamSet, textBoxTolerance, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, m_OriginalParamSet[textBoxTolerance.Tag.ToString()].ExtendedValueString, m_ToolTip);
        }

        /// <summary>
        /// The MouseEventArgs coordinates stay relative to the group box, not to this control, when
        /// passed to base.OnMouseDown.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// All tick handling is left to UIControlUtilities.HandleTimerEvent.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Clears every icon kind for one control, through the same providers and tooltip used
        /// elsewhere in this class.
        /// </summary>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }
        #endregion
    }
}
