/*
 * Edits six chromatogram display parameter sets on one panel: retention-time units, digits after
 * the decimal, pane count, chromatogram annotation, peak labels and plot line preference. The
 * caller passes original/current pairs through IParamControl.ParameterSets. The setter files each
 * pair into a fixed slot by its type. Once all six originals are present, it sets label texts,
 * copies the current values into the controls with every handler detached, and then refreshes
 * change icons and validation. From then on, each control handler writes its new value into the
 * matching current set and calls CheckForChangesAndSetIcon, then ValidateCurrentParameterSet;
 * these compare against the originals and mark invalid values. Default and Reset repopulate the
 * same way after the sets are rewritten, and the two numeric boxes roll back bad input, show a
 * timed warning and raise PartialDataChangeEvent on key presses.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Summary description for ChromDisplayControl.
    /// </summary>
    public class ChromDisplayControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Trace switch for ChromDisplayControl
        /// </summary>
        static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("ChromDisplayControl", "ChromDisplayControl debugging");

        /// <summary>
        /// Message to show for invalid digits
        /// </summary>
        private const string m_PrecDigitLimitStr = "Value must be an integer >=0 and <=20";

        /// <summary>
        /// pset containing the units the user has indicated
        /// </summary>
        private IPSetUnits m_OriginalUnits;

        /// <summary>
        /// PSet containing the units currently being edited
        /// </summary>
        private IPSetUnits m_CurrentUnits;

        /// <summary>
        /// pset containing the precision indicated by the user
        /// </summary>
        private PSetPrecision m_OriginalPrecision;

        /// <summary>
        /// PSet containing the precision value currently being edited
        /// </summary>
        private PSetPrecision m_CurrentPrecision;

        /// <summary>
        /// PSet containing the pane count value indicated by the user
        /// </summary>
        private PSetPaneCount m_OriginalPaneCount;

        /// <summary>
        /// PSet containing the pane count value currently being edited
        /// </summary>
        private PSetPaneCount m_CurrentPaneCount;

        /// <summary>
        /// PSet containing the chromatogram annotation value indicated by the user
        /// </summary>
        private PSetChromAnnotation m_OriginalChromAnnotation;

        /// <summary>
        /// PSet containing the chromatogram annotation value currently editing
        /// </summary>
        private PSetChromAnnotation m_CurrentChromAnnotation;

        /// <summary>
        /// PSet containing the peak label value indicated by the user
        /// </summary>
        private PSetChromPeakLabel m_OriginalPeakLabel;

        /// <summary>
        /// PSet containing the peak label value currently being edited
        /// </summary>
        private PSetChromPeakLabel m_CurrentPeakLabel;
        
        /// <summary>
        /// PSet containing the Line definition value
        /// </summary>
        private PSetLineDefinitions m_OriginalLineDefinition;

        /// <summary>
        /// PSet containing the Line definition value
        /// </summary>
        private PSetLineDefinitions m_CurrentLineDefinition;

        /// <summary>
        /// An instance of a Tooltip object used to set tooltip on UpDownPrecValue control
        /// </summary>
        private UltraToolTipManager m_ToolTipPrecValue;

        /// <summary>
        /// An instance of a Tooltip object used to set tooltip on UpDownPanes control
        /// </summary>
        private UltraToolTipManager m_ToolTipPanes;

      

        /// <summary>
        /// Refer to comments in file ParamControlPartialDataEventHandlers.cs
        /// </summary>
        private bool m_EventRaised = false;

        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructor, destructor, and component designer

        /// <summary>
        /// Constructor
        /// </summary>
        public ChromDisplayControl()
        {
            // Entry and exit traces appear only when the ChromDisplayControl switch is at Info
            // level or higher. The finally block writes the exit trace even if InitializeComponent
            // or a later step throws. The same start/finish pairing wraps most methods below, so a
            // trace log shows nesting when one handler calls CheckForChangesAndSetIcon and
            // ValidateCurrentParameterSet.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                // Must run first, because every following step reads or writes the controls it
                // creates: the tags, the numeric ranges and the event subscriptions all need the
                // designer fields to be non-null.
                InitializeComponent();

                // Only the tags are set at this point. No parameter values are loaded until the
                // ParameterSets setter has received all six sets, so until then the controls show
                // their designer texts and values.
                AssociateControlsWithParameters();

                // Opening the pane box to the whole long range replaces the designer maximum of
                // 10000. PopulateUIControl can then assign any stored ChromResultsPlots value to
                // Value without the out-of-range exception NumericUpDown raises. Judging whether a
                // count is acceptable is left to the pane handlers and to
                // ValidateCurrentParameterSet.
                m_UpDownPanes.Minimum = long.MinValue;
                m_UpDownPanes.Maximum = long.MaxValue;
                // The precision control keeps this open range only until a PopulateUIControl
                // call with an in-range value narrows it to 0..20. The pane control keeps the open
                // range for its whole life.
                m_UpDownPrecValue.Minimum = long.MinValue;
                m_UpDownPrecValue.Maximum = long.MaxValue;
                // Handlers are attached only after the ranges are widened and the tags set, so
                // none of them can run while every current set is still null. They stay attached
                // except while PopulateUIControl is loading values.
                AssignEventHandlers();

                // Setup the Tooltip objects
                m_ToolTipPrecValue = new UltraToolTipManager();
                // Each numeric box gets its own tooltip manager, while the other controls share
                // m_ToolTip. Change, warning and invalid-value texts for the precision box and the
                // pane box are routed through these two managers everywhere below.
                m_ToolTipPrecValue.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;

                m_ToolTipPanes = new UltraToolTipManager();
                m_ToolTipPanes.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;

                // Six slots with a fixed meaning: 0 units, 1 precision, 2 pane count, 3
                // chromatogram annotation, 4 peak label, 5 line definition. The ParameterSets
                // setter fills them by type, whatever order the caller's array uses, and the
                // getter hands back this same array.
                m_PSets = new PSetReferences[6];
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }


        }

        #endregion

        #region IParamControl Members

        /// <summary>
        /// Forces validation of the currently selected parameter set
        /// </summary>
        void IParamControl.ForceValidation()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                // Delegates entirely to DoForcedValidation; only the tracing around the call
                // happens here.
                DoForcedValidation();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns true if the values in the original and current parameter sets are equal
        /// </summary>
        /// <returns>true if the values in the original and current parameter sets are equal; 
        /// otherwise false.</returns>
        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                return this.AreAllParameterSetsEqual();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Sets the current parameter set to its default values, updates the UIControl 
        /// to reflect the current parameter set, displays relevant RD boxes, and 
        /// performs error checking.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                // Controls and icons are touched only when SetParameterSetsToDefault reports
                // success. On false, every control, icon and tooltip is left exactly as it was.
                if (this.SetParameterSetsToDefault())
                {
                    // Copies the defaulted current sets into the controls with handlers detached.
                    // Loading them therefore neither writes back into the sets nor recomputes
                    // icons once per control.
                    this.PopulateUIControl(m_CurrentUnits, 
                                           m_CurrentPrecision, 
                                           m_CurrentPaneCount,
                                           m_CurrentChromAnnotation,
                                           m_CurrentPeakLabel,
                                           m_CurrentLineDefinition);

                    // Change icons are refreshed first, comparing the defaulted currents with the
                    // originals. The five resets then clear the error icons of those groups, so
                    // that the validation below can set fresh ones only where a defaulted set is
                    // invalid.
                    this.CheckForChangesAndSetIcon();
                    this.ResetUnitsErrorState();
                    this.ResetPrecErrorState();
                    this.ResetPaneCountErrorState();
                    this.ResetChromAnnotationErrorState();
                    this.ResetPeakLabelErrorState();
                    // Runs last, so its error icons and m_ErrorInfo describe the defaulted values
                    // and are not wiped by the resets just above.
                    this.ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Not supported by this control; use ParameterSets instead.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }

        }

        /// <summary>
        /// Gets the error message from the most recent parameter validation test.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            // m_ErrorInfo is passed by reference to every
            // UIControlUtilities.ProcessInvalidParameter call in ValidateCurrentParameterSet. This
            // getter reports whatever those calls left there after the latest validation.
            get { return this.m_ErrorInfo; }

        }

        /// <summary>
        /// Performs error checking on the current parameter set and returns true if it is valid.
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                return AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Sets the current parameter set to its original values, updates the UIControl 
        /// and to reflect the current parameter set, and displays relevant RD boxes.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                // Same sequence as IParamControl.Default, but gated on ResetUIControl. Only when
                // that returns true are the current sets reloaded into the controls, change icons
                // redrawn, error icons cleared and validation rerun.
                if (this.ResetUIControl())
                {
                    this.PopulateUIControl(m_CurrentUnits, 
                                           m_CurrentPrecision, 
                                           m_CurrentPaneCount,
                                           m_CurrentChromAnnotation,
                                           m_CurrentPeakLabel,
                                           m_CurrentLineDefinition);
                    // Change icons are recomputed after repopulating, because the reset currents
                    // may now equal the originals, and each call rewrites or clears every
                    // control's change marker.
                    this.CheckForChangesAndSetIcon();
                    this.ResetUnitsErrorState();
                    this.ResetPrecErrorState();
                    this.ResetPaneCountErrorState();
                    this.ResetChromAnnotationErrorState();
                    this.ResetPeakLabelErrorState();
                    // Validation follows the resets, so only sets that are still invalid after the
                    // reset get error icons again.
                    this.ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Not supported by this control; use ParameterSets instead.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets or sets the parameter sets 
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                // Returns the internal array itself, not a copy. Its entries are the pairs the
                // setter last accepted, in the fixed slot order created by the constructor.
                return m_PSets;
            }
            set
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // A null array is ignored: no slot, field or control changes, and only the trace
                // lines are written.
                if (value != null)
                {
                    // These locals only hold the result of each type test for the entry being
                    // examined. Each is reassigned on every pass of the loop, so nothing carries
                    // over from one entry to the next.
                    PSetUnits prevOriginalPSetUnits = null;  //Previous OriginalPSet's value for Units
                    PSetUnits prevCurrentPSetUnits = null;

                    PSetPrecision prevOriginalPSetPrecision = null;
                    PSetPrecision prevCurrentPSetPrecision = null;

                    PSetPaneCount prevOriginalPSetPaneCount = null;
                    PSetPaneCount prevCurrentPSetPaneCount = null;

                    PSetChromAnnotation prevOriginalPSetChromAnnotation = null;
                    PSetChromAnnotation prevCurrentPSetChromAnnotation = null;

                    PSetChromPeakLabel prevOriginalPSetPeakLabel = null;
                    PSetChromPeakLabel prevCurrentPSetPeakLabel = null;

                    PSetLineDefinitions prevOriginalPSetLineDefinition = null;
                    PSetLineDefinitions prevCurrentPSetLineDefinition = null;

                    // loop through structs contained in paramsetreferences array
                    foreach(PSetReferences paramRef in value)
                    {
                        // if detecting a change in the parameter set in the passed in struct,
                        // then update the data stored as the original values. Retrieve the new
                        // current pset from the (possibly updated) struct.
                        prevOriginalPSetUnits = paramRef.OriginalPSet as PSetUnits;
                        // An entry is taken only when its original and its current are both of the
                        // same set type; otherwise that slot keeps whatever pair it held before.
                        // Each entry is tested against all six types, so an entry matching none is
                        // ignored. A later entry of a type overwrites an earlier one from the same
                        // array.
                        if (prevOriginalPSetUnits != null)
                        {
                            prevCurrentPSetUnits = paramRef.CurrentPSet as PSetUnits;
                            if (prevCurrentPSetUnits != null)
                            {
                                // The type test uses PSetUnits, while the fields and slot 0 keep
                                // the same objects through the IPSetUnits interface that the rest
                                // of the control works with.
                                m_OriginalUnits = paramRef.OriginalPSet as IPSetUnits;
                                m_CurrentUnits = paramRef.CurrentPSet as IPSetUnits;
                                m_PSets[0].OriginalPSet = m_OriginalUnits;
                                m_PSets[0].CurrentPSet = m_CurrentUnits;
                            }
                        }
                        prevOriginalPSetPrecision = paramRef.OriginalPSet as PSetPrecision;
                        if (prevOriginalPSetPrecision != null)
                        {
                            prevCurrentPSetPrecision = paramRef.CurrentPSet as PSetPrecision;
                            if (prevCurrentPSetPrecision != null)
                            {
                                // Original and current are always stored together in each branch.
                                // Whenever an original field is non-null, its current partner is
                                // non-null too, and the completeness check after the loop relies
                                // on that.
                                m_OriginalPrecision = prevOriginalPSetPrecision;
                                m_CurrentPrecision = prevCurrentPSetPrecision;
                                m_PSets[1].OriginalPSet = m_OriginalPrecision;
                                m_PSets[1].CurrentPSet = m_CurrentPrecision;
                            }
                        }
                        prevOriginalPSetPaneCount = paramRef.OriginalPSet as PSetPaneCount;
                        if (prevOriginalPSetPaneCount != null)
                        {
                            prevCurrentPSetPaneCount = paramRef.CurrentPSet as PSetPaneCount;
                            if (prevCurrentPSetPaneCount != null)
                            {
                                m_OriginalPaneCount = prevOriginalPSetPaneCount;
                                m_CurrentPaneCount = prevCurrentPSetPaneCount;
                                m_PSets[2].OriginalPSet = m_OriginalPaneCount;
                                m_PSets[2].CurrentPSet = m_CurrentPaneCount;
                            }
                        }
                        // The annotation pair in slot 3 feeds the baseline, end marker and
                        // calculation point checkboxes, the three highlight boxes, the time
                        // segment radios, the fill style combo and both SNR checkboxes.
                        prevOriginalPSetChromAnnotation = paramRef.OriginalPSet as PSetChromAnnotation;
                        if (prevOriginalPSetChromAnnotation != null)
                        {
                            prevCurrentPSetChromAnnotation = paramRef.CurrentPSet as PSetChromAnnotation;
                            if (prevCurrentPSetChromAnnotation != null)
                            {
                                m_OriginalChromAnnotation = prevOriginalPSetChromAnnotation;
                                m_CurrentChromAnnotation = prevCurrentPSetChromAnnotation;
                                m_PSets[3].OriginalPSet = m_OriginalChromAnnotation;
                                m_PSets[3].CurrentPSet = m_CurrentChromAnnotation;
                            }
                        }
                        // The peak label pair in slot 4 feeds both label combos and the three
                        // label checkboxes.
                        prevOriginalPSetPeakLabel = paramRef.OriginalPSet as PSetChromPeakLabel;
                        if (prevOriginalPSetPeakLabel != null)
                        {
                            prevCurrentPSetPeakLabel = paramRef.CurrentPSet as PSetChromPeakLabel;
                            if (prevCurrentPSetPeakLabel != null)
                            {
                                m_OriginalPeakLabel = prevOriginalPSetPeakLabel;
                                m_CurrentPeakLabel = prevCurrentPSetPeakLabel;
                                m_PSets[4].OriginalPSet = m_OriginalPeakLabel;
                                m_PSets[4].CurrentPSet = m_CurrentPeakLabel;
                            }
                        }
                        // The line definition pair in slot 5 feeds only the plot lines combo.
                        prevOriginalPSetLineDefinition = paramRef.OriginalPSet as PSetLineDefinitions;
                        if (prevOriginalPSetLineDefinition != null)
                        {
                            prevCurrentPSetLineDefinition = paramRef.CurrentPSet as PSetLineDefinitions;
                            if (prevCurrentPSetLineDefinition != null)
                            {
                                m_OriginalLineDefinition = prevOriginalPSetLineDefinition;
                                m_CurrentLineDefinition = prevCurrentPSetLineDefinition;
                                m_PSets[5].OriginalPSet = m_OriginalLineDefinition;
                                m_PSets[5].CurrentPSet = m_CurrentLineDefinition;
                            }
                        }
                    }
                    // if all data available
                    if ((m_OriginalUnits != null)
                        && (m_OriginalPrecision != null)
                        && (m_OriginalPaneCount != null)
                        && (m_OriginalChromAnnotation != null)
                        && (m_OriginalPeakLabel != null)
                        && (m_OriginalLineDefinition != null))
                    {
                        // The fields persist across calls, so the six sets may arrive over several
                        // assignments, and nothing is shown until the one that completes them.
                        // DisplayLabels reads display names from m_OriginalChromAnnotation, which
                        // is why it has to wait for this check.
                        DisplayLabels();

                        // Loads the current values, not the original ones, so a set that was
                        // edited but not yet committed appears in its edited state.
                        this.PopulateUIControl(m_CurrentUnits,
                                                m_CurrentPrecision,
                                                m_CurrentPaneCount,
                                                m_CurrentChromAnnotation,
                                                m_CurrentPeakLabel,
                                                m_CurrentLineDefinition);
                        
                        // Icons are compared and validation is rerun against the newly received
                        // pairs, so markers left over from earlier sets are replaced.
                        this.CheckForChangesAndSetIcon();
                        this.ValidateCurrentParameterSet();
                        // Re-arms ThrowPartialDataChangeEvent, which raises PartialDataChangeEvent
                        // only once per load while a numeric box shows no error or warning.
                        m_EventRaised = false;
                    }
                }
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether error providers can be displayed or not.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            // Stores the flag only; the getter returns what was last set, starting from the
            // field's initial true.
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Refer to comments in file ParamControlPartialDataEventHandlers.cs
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Private methods and event handlers


        /// <summary>
        /// Associates each radioButton, comboBox, checkBox, etc. with their default parameter set values
        /// </summary>     
        private void AssociateControlsWithParameters()
        {
            // Each tag holds the key of the parameter its control edits. Controls that edit one
            // parameter together share a key, as the three unit radios do here. The precision box
            // gets no tag here; PopulateUIControl and the unit radio handlers point it at the
            // digits key of the selected unit.
            m_RadioBtnMin.Tag = PSetUnits.KeyChromXUnits;
            m_RadioBtnSec.Tag = PSetUnits.KeyChromXUnits;
            m_RadioBtnScans.Tag = PSetUnits.KeyChromXUnits;

            m_UpDownPanes.Tag = PSetPaneCount.KeyChromResultsPlots;

            m_ComboPriPeakLbl.Tag = PSetChromPeakLabel.KeyPrimaryPeakLabel;
            m_ComboSecPeakLbl.Tag = PSetChromPeakLabel.KeySecondaryPeakLabel;
            m_ComboPeakFillStyle.Tag = PSetChromAnnotation.KeyPeakFillStyle;

            m_CheckBoxPkBaselines.Tag = PSetChromAnnotation.KeyDrawBaseline;
            m_CheckBoxPkEndMarkers.Tag = PSetChromAnnotation.KeyIdentifyPeakStartEnd;
            m_CheckBoxBaselineCalPts.Tag = PSetChromAnnotation.KeyIdentifyBaselineCalc;
            // The three highlight checkboxes share one key because their states are bits of a
            // single flag-set parameter.
            m_ChkBoxArrow.Tag = PSetChromAnnotation.KeyPeakHighlightAnnotation;
            m_ChkBoxLines.Tag = PSetChromAnnotation.KeyPeakHighlightAnnotation;
            m_ChkBoxBold.Tag = PSetChromAnnotation.KeyPeakHighlightAnnotation;
            m_ChkBoxLblTopPlot.Tag = PSetChromPeakLabel.KeyLabelTopPlotOnly;
            m_ChkBoxAllowOvrlpwthOthLbl.Tag = PSetChromPeakLabel.KeyAllowLabelCollisions;
            m_ChkBoxVerticalLbls.Tag = PSetChromPeakLabel.KeyVerticalLabels;
            // The three time segment radios share one key because together they choose a single
            // enum value.
            m_RadioBtnNone.Tag = PSetChromAnnotation.KeyTimeSegmentAnnotation;
            m_RadioBtnLine.Tag = PSetChromAnnotation.KeyTimeSegmentAnnotation;
            m_RadioBtnLblLine.Tag = PSetChromAnnotation.KeyTimeSegmentAnnotation;
            // Line preference is the only parameter of the line definition set that any control
            // here edits.
            m_ComboPlotLines.Tag = PSetLineDefinitions.KeyChromatogramLinePreference;
            m_CheckBoxShowInTitle.Tag = PSetChromAnnotation.KeyShowSecondTitle;
            m_CheckBoxBoldNoiseReg.Tag = PSetChromAnnotation.KeyShowNoiseRegionsInBold;
        }

        /// <summary>
        /// Assigns the EventHandler methods for the controls
        /// </summary>
        private void AssignEventHandlers()
        {
            // Every subscription here has a matching removal in DisableEventHandlers, and the two
            // lists must stay in step. Otherwise a repopulate would either fire handlers midway or
            // leave a handler attached twice, so that one user action runs it twice.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Radio buttons and checkboxes react to Click rather than CheckedChanged, so setting
            // Checked in code, as PopulateUIControl does, does not raise these handlers. A user
            // click does, and it arrives after the control has taken its new state.
            m_RadioBtnMin.Click += new System.EventHandler(this.m_RadioBtnMin_Click);
            m_RadioBtnSec.Click += new System.EventHandler(this.m_RadioBtnSec_Click);
            m_RadioBtnScans.Click += new System.EventHandler(this.m_RadioBtnScans_Click);

            // Each numeric box gets ValueChanged, which follows spins and committed values, and
            // Validating, which runs when focus leaves after typing. Both handlers roll back input
            // that fails conversion or assignment.
            m_UpDownPrecValue.Validating += new System.ComponentModel.CancelEventHandler(m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged += new System.EventHandler(m_UpDownPrecValue_ValueChanged);

            m_UpDownPanes.Validating += new System.ComponentModel.CancelEventHandler(m_UpDownPanes_Validating);
            m_UpDownPanes.ValueChanged += new System.EventHandler(m_UpDownPanes_ValueChanged);

            // Combo selection events are raised for changes made in code too, including the
            // SelectedItem assignments in PopulateUIControl. That is why that method detaches
            // handlers before it touches the lists.
            m_ComboPriPeakLbl.SelectedIndexChanged += new System.EventHandler(m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged += new System.EventHandler(m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPeakFillStyle.SelectedIndexChanged += new EventHandler(OnPeakFillStyleChanged);
            m_CheckBoxPkBaselines.Click += new System.EventHandler(m_CheckBoxPkBaselines_Click);
            m_CheckBoxPkEndMarkers.Click += new System.EventHandler(m_CheckBoxPkEndMarkers_Click);
            m_CheckBoxBaselineCalPts.Click += new System.EventHandler(m_CheckBoxBaselineCalPts_Click);
            m_ChkBoxLblTopPlot.Click += new System.EventHandler(m_ChkBoxLblTopPlot_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click += new System.EventHandler(m_ChkBoxAllowOvrlpwthOthLbl_Click);
            m_ChkBoxVerticalLbls.Click += new System.EventHandler(m_ChkBoxVerticalLbls_Click);

            m_ComboPlotLines.SelectedIndexChanged += new System.EventHandler(this.m_ComboPlotLines_SelectedIndexChanged);
            m_ChkBoxArrow.Click += new System.EventHandler(this.m_ChkBoxArrow_Click);
            m_ChkBoxLines.Click += new System.EventHandler(this.m_ChkBoxLines_Click);
            m_ChkBoxBold.Click += new System.EventHandler(this.m_ChkBoxBold_Click);
            m_RadioBtnNone.Click += new System.EventHandler(this.m_RadioBtnNone_Click);
            m_RadioBtnLine.Click += new System.EventHandler(this.m_RadioBtnLine_Click);
            m_RadioBtnLblLine.Click += new System.EventHandler(this.m_RadioBtnLblLine_Click);

            // Both numeric boxes share one key press handler, which raises PartialDataChangeEvent
            // while text is still being typed, before Validating commits it.
            m_UpDownPanes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_CheckBoxBoldNoiseReg.Click += new EventHandler(m_CheckBoxBoldNoiseReg_Click);
            m_CheckBoxShowInTitle.Click += new EventHandler(m_CheckBoxShowInTitle_Click);

            // The timer tick restores both numeric boxes' Increment to 1 after a warning has set
            // it to 0.
            m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }

        /// <summary>
        /// Disables the EventHandler methods for the controls
        /// </summary>
        private void DisableEventHandlers()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Removing a newly created delegate works because delegates compare equal when they
            // wrap the same method on the same instance. Removing a handler that is not attached
            // leaves the event unchanged, so calling this twice in a row changes nothing further.
            m_RadioBtnMin.Click -= new EventHandler(m_RadioBtnMin_Click);
            m_RadioBtnSec.Click -= new EventHandler(m_RadioBtnSec_Click);
            m_RadioBtnScans.Click -= new EventHandler(m_RadioBtnScans_Click);

            m_UpDownPrecValue.Validating -= new CancelEventHandler(m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged -= new EventHandler(m_UpDownPrecValue_ValueChanged);

            m_UpDownPanes.Validating -= new CancelEventHandler(m_UpDownPanes_Validating);
            m_UpDownPanes.ValueChanged -= new EventHandler(m_UpDownPanes_ValueChanged);

            m_ComboPriPeakLbl.SelectedIndexChanged -= new EventHandler(m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged -= new EventHandler(m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPeakFillStyle.SelectedIndexChanged -= new EventHandler(OnPeakFillStyleChanged);
            m_CheckBoxPkBaselines.Click -= new EventHandler(m_CheckBoxPkBaselines_Click);
            m_CheckBoxPkEndMarkers.Click -= new EventHandler(m_CheckBoxPkEndMarkers_Click);
            m_CheckBoxBaselineCalPts.Click -= new EventHandler(m_CheckBoxBaselineCalPts_Click);
            m_ChkBoxLblTopPlot.Click -= new EventHandler(m_ChkBoxLblTopPlot_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click -= new EventHandler(m_ChkBoxAllowOvrlpwthOthLbl_Click);
            m_ChkBoxVerticalLbls.Click -= new EventHandler(m_ChkBoxVerticalLbls_Click);

            m_ComboPlotLines.SelectedIndexChanged -= new EventHandler(m_ComboPlotLines_SelectedIndexChanged);
            m_ChkBoxArrow.Click -= new EventHandler(m_ChkBoxArrow_Click);
            m_ChkBoxLines.Click -= new EventHandler(m_ChkBoxLines_Click);
            m_ChkBoxBold.Click -= new EventHandler(m_ChkBoxBold_Click);
            m_RadioBtnNone.Click -= new EventHandler(m_RadioBtnNone_Click);
            m_RadioBtnLine.Click -= new EventHandler(m_RadioBtnLine_Click);
            m_RadioBtnLblLine.Click -= new EventHandler(m_RadioBtnLblLine_Click);

            m_UpDownPanes.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_CheckBoxBoldNoiseReg.Click -= new EventHandler(m_CheckBoxBoldNoiseReg_Click);
            m_CheckBoxShowInTitle.Click -= new EventHandler(m_CheckBoxShowInTitle_Click);

            m_Timer.Tick -= new EventHandler(m_Timer_Tick);
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }

        /// <summary>
        /// This function preloads the Peak Fill Style Combo box
        /// </summary>
        /// <param name="psetChromAnnotation">ParameterSet containing the values for the combo box</param>        
        private void FillPeakFillStyleCombo(PSetChromAnnotation psetChromAnnotation)
        {
            // The list is rebuilt from the three enum strings on every call, in the order None,
            // Translucent, Solid. OnPeakFillStyleChanged maps a selection back by comparing with
            // these same GetEnumString results, so a new fill style has to be added in both
            // places.
            m_ComboPeakFillStyle.Items.Clear();
            m_ComboPeakFillStyle.Items.Add(BaseUtilities.GetEnumString(PeakFillStyle.None, true));
            m_ComboPeakFillStyle.Items.Add(BaseUtilities.GetEnumString(PeakFillStyle.Translucent, true));
            m_ComboPeakFillStyle.Items.Add(BaseUtilities.GetEnumString(PeakFillStyle.Solid, true));
        }


        /// <summary>
        /// This function displays tabs/controls rd boxes using the
        /// currently active language
        /// </summary>
        private void DisplayLabels()
        {
            // Overrides the designer texts. The unit radios take their DataUnit enum strings, and
            // five annotation checkboxes take the DisplayName of their parameter in the original
            // annotation set, so m_OriginalChromAnnotation must already be set. All other controls
            // keep their designer text.
            m_RadioBtnMin.Text = BaseUtilities.GetEnumString(DataUnit.Minutes, DataValueType.None, StringType.None, StringCasing.Normal, true);
            m_RadioBtnSec.Text = BaseUtilities.GetEnumString(DataUnit.Seconds, DataValueType.None, StringType.None, StringCasing.Normal, true);
            m_RadioBtnScans.Text = BaseUtilities.GetEnumString(DataUnit.ScanNo, DataValueType.None, StringType.None, StringCasing.Normal, true);
            m_CheckBoxPkBaselines.Text = m_OriginalChromAnnotation[PSetChromAnnotation.KeyDrawBaseline].DisplayName;
            m_CheckBoxPkEndMarkers.Text = m_OriginalChromAnnotation[PSetChromAnnotation.KeyIdentifyPeakStartEnd].DisplayName;
            m_CheckBoxBaselineCalPts.Text = m_OriginalChromAnnotation[PSetChromAnnotation.KeyIdentifyBaselineCalc].DisplayName;
            m_CheckBoxShowInTitle.Text = m_OriginalChromAnnotation[PSetChromAnnotation.KeyShowSecondTitle].DisplayName;
            m_CheckBoxBoldNoiseReg.Text = m_OriginalChromAnnotation[PSetChromAnnotation.KeyShowNoiseRegionsInBold].DisplayName;
        }


        /// <summary>
        /// This function preloads the PeakHighlight check boxes
        /// </summary>
        /// <param name="psetChromAnnotation">ParameterSet containing the values for the Peak Highlight checkboxes</param>
        private void FillPeakHighlightCheckBoxes(PSetChromAnnotation psetChromAnnotation)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Each box is checked when every bit of its flag is set in the combined value. For
            // Arrow | Bold, Arrow and Bold are checked and Lines is cleared. All three boxes are
            // written on every call, so no state from an earlier load survives.
            if ((psetChromAnnotation.PeakHighlightAnnotation & PeakHighlightAnnotations.Arrow) == PeakHighlightAnnotations.Arrow)
            {
                m_ChkBoxArrow.Checked = true;
            }
            else
            {
                m_ChkBoxArrow.Checked = false;
            }

            if ((psetChromAnnotation.PeakHighlightAnnotation & PeakHighlightAnnotations.Lines) == PeakHighlightAnnotations.Lines)
            {
                m_ChkBoxLines.Checked = true;
            }
            else
            {
                m_ChkBoxLines.Checked = false;
            }

            if ((psetChromAnnotation.PeakHighlightAnnotation & PeakHighlightAnnotations.Bold) == PeakHighlightAnnotations.Bold)
            {
                m_ChkBoxBold.Checked = true;
            }
            else
            {
                m_ChkBoxBold.Checked = false;
            }
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }

        /// <summary>
        /// This function preloads the Plot Lines Combo box
        /// </summary>
        /// <param name="psetLineDefinition">ParameterSet containing the values for the combo box</param>
        private void FillPlotLinesComboBox(PSetLineDefinitions psetLineDefinition)
        {
            // The combo is rebuilt only for a parameter restricted to choices. When the parameter
            // is not restricted, the combo keeps the items it already had.
            EnumParameter<LinePreference> pkLineDefinition = psetLineDefinition[PSetLineDefinitions.KeyChromatogramLinePreference] as EnumParameter<LinePreference>;

            if (pkLineDefinition.RestrictValueToChoices)
            {
                m_ComboPlotLines.Items.Clear();
                // Item order equals ValueChoices order. m_ComboPlotLines_SelectedIndexChanged
                // depends on that to turn a selected index back into a LinePreference.
                LinePreference[] linePref = pkLineDefinition.ValueChoices;
                for (int ch = 0; ch < linePref.Length; ch++)
                {
                    m_ComboPlotLines.Items.Add(BaseUtilities.GetEnumString(linePref[ch],
                                                                            DataValueType.None,
                                                                            StringType.None,
                                                                            StringCasing.Normal,
                                                                            true));
                }
            }
        }
        /// <summary>
        /// This function preloads the Primary and Secondary Peak Label Combo boxes
        /// </summary>
        /// <param name="psetPeakLabel">ParameterSet containing the values for the combo boxes</param>
        private void FillPeakLabelCombo(PSetChromPeakLabel psetPeakLabel)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Items are the attribute display names from ChromPeak.PeakAttributeDefs in
            // ValueChoices order. The two SelectedIndexChanged handlers rely on that order to map
            // an index back to a ResultAttribute.
            EnumParameter<ResultAttribute> pkLabelPrimary = psetPeakLabel[PSetChromPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>;
            IResultAttributeDefinitions peakAttrDef = ChromPeak.PeakAttributeDefs;

            if (pkLabelPrimary.RestrictValueToChoices)
            {

                m_ComboPriPeakLbl.Items.Clear();
                ResultAttribute[] resAtrbPri = pkLabelPrimary.ValueChoices;
                for (int ch = 0; ch < resAtrbPri.Length; ch++)
                {
                    m_ComboPriPeakLbl.Items.Add(peakAttrDef.DisplayName(resAtrbPri[ch], StringCasing.Normal));
                }

            }
            // The secondary combo is handled independently. If one parameter is restricted and the
            // other is not, only the restricted one's combo is rebuilt.
            EnumParameter<ResultAttribute> resultsAttribParam = psetPeakLabel[PSetChromPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>;

            if (resultsAttribParam.RestrictValueToChoices)
            {
                m_ComboSecPeakLbl.Items.Clear();
                ResultAttribute[] resAtrbSec = resultsAttribParam.ValueChoices;
                for (int ch = 0; ch < resAtrbSec.Length; ch++)
                {
                    m_ComboSecPeakLbl.Items.Add(peakAttrDef.DisplayName(resAtrbSec[ch], StringCasing.Normal));
                }
            }
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }

        /// <summary>
        /// This function preloads the checkBox "Show in title" and "boldNoiseRegion" checkboxes, 
        /// </summary>
        /// <param name="psetChromAnnotation">ParameterSet containing the values for the check boxes</param>
        private void FillSNRRelatedCheckBoxes(PSetChromAnnotation psetChromAnnotation)
        {
            // Show in title check box
            if (psetChromAnnotation.ShowSecondTitle == true)
            {
                // Both SNR checkboxes are written on every call, so state from an earlier load is
                // always overwritten.
                m_CheckBoxShowInTitle.Checked = true;
            }
            else
            {
                m_CheckBoxShowInTitle.Checked = false;
            }

            //bold noise regions checkbox
            if (psetChromAnnotation.ShowNoiseRegionsInBold == true)
            {
                m_CheckBoxBoldNoiseReg.Checked = true;
            }
            else
            {
                m_CheckBoxBoldNoiseReg.Checked = false;
            }
        }

        /// <summary>
        /// This function applies the parametersSets to the UI controls
        /// </summary>
        /// <param name="psetUnits">IPSetUnits containing the values to be applied to the UI controls</param>
        /// <param name="psetPrecision">ParameterSet containing the values to be applied to the UI controls</param>
        /// <param name="psetPaneCount">ParameterSet containing the vales to be applied to the UI controls</param>
        /// <param name="psetChromAnnotation">ParameterSet containing the values to be applied to the UI controls</param>
        /// <param name="psetChromPkLabel">ParameterSet containing the values to be applied to the UI controls</param>
        /// <param name="psetLineDefinition">PSetLineDefinitions containing the values to be applied to the UI controls</param>
        private void PopulateUIControl(IPSetUnits psetUnits,
                                        PSetPrecision psetPrecision,
                                        PSetPaneCount psetPaneCount,
                                        PSetChromAnnotation psetChromAnnotation,
                                        PSetChromPeakLabel psetChromPkLabel,
                                        PSetLineDefinitions psetLineDefinition)
        {

            try
            {
                // Handlers are detached before any control is written. The Checked, Value, Text
                // and SelectedItem assignments below therefore neither write back into the sets
                // nor run icon and validation logic per control. They are attached again as the
                // last step of this try block.
                DisableEventHandlers();
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The three label checkboxes mirror the peak label set's booleans directly; each
                // is written whether true or false.
                if (psetChromPkLabel.LabelTopPlotOnly == true)
                {
                    m_ChkBoxLblTopPlot.Checked = true;
                }
                else
                {
                    m_ChkBoxLblTopPlot.Checked = false;
                }
                if (psetChromPkLabel.VerticalLabels == true)
                {
                    m_ChkBoxVerticalLbls.Checked = true;
                }
                else
                {
                    m_ChkBoxVerticalLbls.Checked = false;
                }
                if (psetChromPkLabel.AllowLabelCollisions == true)
                {
                    m_ChkBoxAllowOvrlpwthOthLbl.Checked = true;
                }
                else
                {
                    m_ChkBoxAllowOvrlpwthOthLbl.Checked = false;
                }
                // A unit other than these three leaves the unit radios and the precision box as
                // they were.
                // Restore the wide range first, since an earlier load may have narrowed it.
                m_UpDownPrecValue.Minimum = long.MinValue;
                m_UpDownPrecValue.Maximum = long.MaxValue;
                // The box shows the digits of whichever unit is current, and its tag switches to
                // that unit's digits key. Example: units Seconds with seconds digits 3 checks the
                // Seconds radio, sets the tag to KeyXChromSecondsDigits and shows 3. Value is
                // assigned first and Text second, so the displayed text is the set's own string
                // form.
                if (psetUnits.ChromXValueUnitType == DataUnit.Minutes)
                {
                    m_RadioBtnMin.Checked = true;
                    m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromMinutesDigits;
                    m_UpDownPrecValue.Value = psetPrecision.XChromMinutesPrecisionDigits;
                    m_UpDownPrecValue.Text = psetPrecision[PSetPrecision.KeyXChromMinutesDigits].ValueString;
                }
                else if (psetUnits.ChromXValueUnitType == DataUnit.Seconds)
                {
                    m_RadioBtnSec.Checked = true;
                    m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromSecondsDigits;
                    m_UpDownPrecValue.Value = psetPrecision.XChromSecondsPrecisionDigits;
                    m_UpDownPrecValue.Text = psetPrecision[PSetPrecision.KeyXChromSecondsDigits].ValueString;
                }
                else if (psetUnits.ChromXValueUnitType == DataUnit.ScanNo)
                {
                    m_RadioBtnScans.Checked = true;
                    m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromScanNumberDigits;
                    m_UpDownPrecValue.Value = psetPrecision.XChromScanNumbersPrecisionDigits;
                    m_UpDownPrecValue.Text = psetPrecision[PSetPrecision.KeyXChromScanNumberDigits].ValueString;
                }
                // The pane box keeps the full long range, so any stored count can be assigned here
                // without an out-of-range exception. Its text then comes from the parameter's
                // ValueString.
                m_UpDownPanes.Value = psetPaneCount.ChromResultsPlots;
                m_UpDownPanes.Text = psetPaneCount[PSetPaneCount.KeyChromResultsPlots].ValueString;

                // The label lists are refilled before a selection is made. Each selection uses the
                // same display-name form that was used to build the items.
                FillPeakLabelCombo(psetChromPkLabel);
                IResultAttributeDefinitions peakAttrDef = ChromPeak.PeakAttributeDefs;
                m_ComboPriPeakLbl.SelectedItem = peakAttrDef.DisplayName(psetChromPkLabel.PrimaryPeakLabel, StringCasing.Normal);
                m_ComboSecPeakLbl.SelectedItem = peakAttrDef.DisplayName(psetChromPkLabel.SecondaryPeakLabel, StringCasing.Normal);


                // 0..20 matches m_PrecDigitLimitStr and is the range m_UpDownPrecValue_Validating
                // checks against. It is set after this call's digits are assigned, and only when
                // the stored value lies within it, so an out-of-range value stays shown.
                if (m_UpDownPrecValue.Value >= 0 && m_UpDownPrecValue.Value <= 20)
                {
                    m_UpDownPrecValue.Minimum = 0;
                    m_UpDownPrecValue.Maximum = 20;
                }

                // Baseline and end marker checkboxes mirror the annotation booleans; both branches
                // are written so no earlier state remains.
                if (psetChromAnnotation.DrawBaseline == true)
                {
                    m_CheckBoxPkBaselines.Checked = true;
                }
                else
                {
                    m_CheckBoxPkBaselines.Checked = false;
                }
                if (psetChromAnnotation.IdentifyPeakStartEnd == true)
                {
                    m_CheckBoxPkEndMarkers.Checked = true;
                }
                else
                {
                    m_CheckBoxPkEndMarkers.Checked = false;
                }
                // Checking one radio unchecks the other two, since all three sit in panel2. A
                // value other than these three leaves the radios as they were.
                if (psetChromAnnotation.TimeSegmentAnnotation == TimeSegmentAnnotations.None)
                {
                    m_RadioBtnNone.Checked = true;
                }
                else if (psetChromAnnotation.TimeSegmentAnnotation == TimeSegmentAnnotations.Line)
                {
                    m_RadioBtnLine.Checked = true;
                }
                else if (psetChromAnnotation.TimeSegmentAnnotation == TimeSegmentAnnotations.LineAndLabel)
                {
                    m_RadioBtnLblLine.Checked = true;
                }


                // Highlight checkboxes are set bit by bit from the combined flag value before the
                // calculation point checkbox is written.
                FillPeakHighlightCheckBoxes(psetChromAnnotation);
                if (psetChromAnnotation.IdentifyBaselineCalcPoints == true)
                {
                    m_CheckBoxBaselineCalPts.Checked = true;
                }
                else
                {
                    m_CheckBoxBaselineCalPts.Checked = false;
                }

                // The line combo is refilled and then selected by the enum string of the current
                // preference, the same text FillPlotLinesComboBox uses for its items.
                FillPlotLinesComboBox(psetLineDefinition);
                m_ComboPlotLines.SelectedItem = BaseUtilities.GetEnumString(psetLineDefinition.ChromatogramLinePreference, DataValueType.None, StringType.None, StringCasing.Normal, true);

                // Fill Peak Fill Style Combo
                FillPeakFillStyleCombo(psetChromAnnotation);
                // Selected by the same short GetEnumString form that FillPeakFillStyleCombo used
                // to build the list.
                m_ComboPeakFillStyle.SelectedItem = BaseUtilities.GetEnumString(psetChromAnnotation.PeakFillStyle, true);

                FillSNRRelatedCheckBoxes(psetChromAnnotation);

                // Reattaching here restores the single subscription per event that
                // DisableEventHandlers removed at the top of this try block.
                AssignEventHandlers();
            }
            catch (Exception e)
            {
                // The error is traced and then rethrown with a bare throw, so the caller sees the
                // original exception with its stack trace.
                Trace.WriteIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }


        /// <summary>
        /// This function determines if the parameter set(s) currently edited is (are) valid.
        /// If not, the control will display error icons as necessary.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            try
            {
                //Check if the units psets are Valid
                if (m_CurrentUnits.Validate() == true)
                {
                    // Each of the six sets is checked independently. A valid set has its controls'
                    // error icons cleared; an invalid one is handed, control by control, to
                    // UIControlUtilities.ProcessInvalidParameter, with m_ErrorInfo passed by
                    // reference into every call.
                    ResetUnitsErrorState();
                }
                else
                {
                    // The error icon goes on whichever unit radio is checked. Scans receives it
                    // when neither Minutes nor Seconds is checked.
                    Control ctrlToShowErrIcon;
                    if (m_RadioBtnMin.Checked == true)
                    {
                        ctrlToShowErrIcon = m_RadioBtnMin;
                    }
                    else if (m_RadioBtnSec.Checked == true)
                    {
                        ctrlToShowErrIcon = m_RadioBtnSec;
                    }
                    else
                    {
                        ctrlToShowErrIcon = m_RadioBtnScans;
                    }
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentUnits,
                                                               ctrlToShowErrIcon,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);
                }

                //Check if the precision psets are Valid
                if (m_CurrentPrecision.Validate() == true)
                {
                    ResetPrecErrorState();
                }
                else
                {
                    // Only the digits parameter of the selected unit is passed on, together with
                    // the precision box and its own tooltip manager. For a unit other than ScanNo,
                    // Minutes or Seconds, the key stays empty and no precision icon is set, even
                    // though the set failed validation.
                    string psetKey = string.Empty;

                    //Get the 'proper' key for the Precision data

                    switch (m_CurrentUnits.ChromXValueUnitType)
                    {
                        case DataUnit.ScanNo:
                        case DataUnit.Minutes:
                        case DataUnit.Seconds:
                            // The key is built from DataValueType.Digits and the selected unit, so
                            // a unit switch changes which digits parameter is reported.
                            psetKey = PSetPrecision.Key(DataValueType.Digits, m_CurrentUnits.ChromXValueUnitType);
                            break;
                    }

                    if (psetKey != string.Empty)
                    {
                        UIControlUtilities.ProcessInvalidParameter(m_CurrentPrecision[psetKey],
                                                                   m_UpDownPrecValue,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   ref m_ErrorInfo,
                                                                   m_ToolTipPrecValue);
                    }
                }


                //Check if the PaneCount psets are Valid
                if (m_CurrentPaneCount.Validate() == true)
                {
                    ResetPaneCountErrorState();
                }
                else
                {
                    // The whole pane count set is processed against the pane box, using that box's
                    // own tooltip manager.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPaneCount,
                                                               m_UpDownPanes,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTipPanes);
                }

                //Check if the ChromAnnotation psets are Valid
                if (m_CurrentChromAnnotation.Validate() == true)
                {
                    ResetChromAnnotationErrorState();
                }
                else
                {
                    // The whole annotation set is passed once for each control it drives: the
                    // three integration checkboxes, the three highlight checkboxes, the two SNR
                    // checkboxes, the checked time segment radio and the fill style combo.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_CheckBoxPkBaselines,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_CheckBoxPkEndMarkers,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_CheckBoxBaselineCalPts,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_ChkBoxArrow,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_ChkBoxLines,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                               m_ChkBoxBold,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                                m_CheckBoxBoldNoiseReg,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                ref m_ErrorInfo,
                                                                m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                                m_CheckBoxShowInTitle,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                ref m_ErrorInfo,
                                                                m_ToolTip);
                    // As with the units, the checked time segment radio is chosen, with Labeled
                    // line as the fallback when neither None nor Line is checked.
                    Control ctrlToShowErrIcon;
                    if (m_RadioBtnNone.Checked == true)
                    {
                        ctrlToShowErrIcon = m_RadioBtnNone;
                    }
                    else if (m_RadioBtnLine.Checked == true)
                    {
                        ctrlToShowErrIcon = m_RadioBtnLine;
                    }
                    else
                    {
                        ctrlToShowErrIcon = m_RadioBtnLblLine;
                    }
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                                ctrlToShowErrIcon,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                ref m_ErrorInfo,
                                                                m_ToolTip);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentChromAnnotation,
                                                                m_ComboPeakFillStyle,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                ref m_ErrorInfo,
                                                                m_ToolTip);
                }


                // Check if the Peaklabels are valid                                                                                                        
                if (m_CurrentPeakLabel.Validate() == true)
                {
                    ResetPeakLabelErrorState();
                }
                else
                {
                    // The peak label set is processed against both label combos and all three
                    // label checkboxes.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel,
                                                               m_ComboPriPeakLbl,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel,
                                                               m_ComboSecPeakLbl,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel,
                                                               m_ChkBoxLblTopPlot,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel,
                                                               m_ChkBoxAllowOvrlpwthOthLbl,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel,
                                                               m_ChkBoxVerticalLbls,
                                                               m_ErrorProvider,
                                                               m_ChangeProvider,
                                                               m_WarningProvider,
                                                               ref m_ErrorInfo,
                                                               m_ToolTip);

                }

                //Check if the Line Definition psets are valid
                if (m_CurrentLineDefinition.Validate() == true)
                {
                    // The line definition set drives only the plot lines combo, so a valid set
                    // clears just that one error.
                    ResetLineDefinitionErrorState();
                }
                else
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentLineDefinition,
                                                                m_ComboPlotLines,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                ref m_ErrorInfo,
                                                                m_ToolTip);
                }
            }
            catch (Exception e)
            {
                Trace.WriteIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Clears the error provider state for the Units controls
        /// </summary>
        private void ResetUnitsErrorState()
        {
            // An empty message removes each unit radio's error. The change and warning providers
            // are not touched here.
            m_ErrorProvider.SetError(m_RadioBtnMin, "");
            m_ErrorProvider.SetError(m_RadioBtnSec, "");
            m_ErrorProvider.SetError(m_RadioBtnScans, "");
        }

        /// <summary>
        /// Clears the Error Provider state for Precision Controls
        /// </summary>
        private void ResetPrecErrorState()
        {
            // Clears only the error provider's entry for the precision box; change and warning
            // markers remain.
            m_ErrorProvider.SetError(m_UpDownPrecValue, "");
        }

        /// <summary>
        /// Clears the Error Provider state for Pane Count Controls
        /// </summary>
        private void ResetPaneCountErrorState()
        {
            // Clears only the error provider's entry for the pane box; change and warning markers
            // remain.
            m_ErrorProvider.SetError(m_UpDownPanes, "");
        }

        /// <summary>
        /// Clears the Error Provider state for PeakLabel Controls
        /// </summary>
        private void ResetPeakLabelErrorState()
        {
            // Clears the same five peak label controls that ValidateCurrentParameterSet marks when
            // this set is invalid.
            m_ErrorProvider.SetError(m_ComboPriPeakLbl, "");
            m_ErrorProvider.SetError(m_ComboSecPeakLbl, "");
            m_ErrorProvider.SetError(m_ChkBoxLblTopPlot, "");
            m_ErrorProvider.SetError(m_ChkBoxVerticalLbls, "");
            m_ErrorProvider.SetError(m_ChkBoxAllowOvrlpwthOthLbl, "");
        }

        /// <summary>
        /// Clears the Error Provider state for ChromAnnotation Controls
        /// </summary>
        private void ResetChromAnnotationErrorState()
        {
            // Clears all twelve controls driven by the annotation set, including all three time
            // segment radios, whichever one carried the icon.
            m_ErrorProvider.SetError(m_CheckBoxPkBaselines, "");
            m_ErrorProvider.SetError(m_CheckBoxPkEndMarkers, "");
            m_ErrorProvider.SetError(m_CheckBoxBaselineCalPts, "");
            m_ErrorProvider.SetError(m_CheckBoxShowInTitle, "");
            m_ErrorProvider.SetError(m_CheckBoxBoldNoiseReg, "");
            m_ErrorProvider.SetError(m_ChkBoxArrow, "");
            m_ErrorProvider.SetError(m_ChkBoxLines, "");
            m_ErrorProvider.SetError(m_ChkBoxBold, "");
            m_ErrorProvider.SetError(m_RadioBtnNone, "");
            m_ErrorProvider.SetError(m_RadioBtnLine, "");
            m_ErrorProvider.SetError(m_RadioBtnLblLine, "");
            m_ErrorProvider.SetError(m_ComboPeakFillStyle, "");
        }

        /// <summary>
        /// Clears the Error Provider state for Line Definition Controls
        /// </summary>
        private void ResetLineDefinitionErrorState()
        {
            m_ErrorProvider.SetError(m_ComboPlotLines, "");
        }

        /// <summary>
        /// Gets and return the Precision Type for the input "units" from the "psetPrecision" instance
        /// </summary>
        /// <param name="units">unit for which we have to get the precision type</param>
        /// <param name="psetPrecision">Pset instance for Precsion from which the Precision Type should be fetched</param>
        private DisplayPrecisionType GetPrecTypeofUnits(DataUnit units, PSetPrecision psetPrecision)
        {
            // Minutes and Seconds map to their own precision types. Every other unit, not only
            // ScanNo, falls through to the scan number type.
            if (units == DataUnit.Minutes)
            {
                return psetPrecision.XChromMinutesPrecisionType;
            }
            else if (units == DataUnit.Seconds)
            {
                return psetPrecision.XChromSecondsPrecisionType;
            }
            else // ScanNo
            {
                return psetPrecision.XChromScanNumbersPrecisionType;
            }
        }

        /// <summary>
        /// Returns "Checked" if value is true, otherwise return "Unchecked"
        /// </summary>
        /// <param name="value">true / false</param>
        /// <returns>"Checked" / "Unchecked"</returns>
        private string GetCheckedUncheckedString(bool value)
        {
            // The returned text is the original value reported in change tooltips for the
            // annotation checkboxes.
            if (value == true)
            {
                return "Checked";
            }
            else
            {
                return "Unchecked";
            }
        }
        /// <summary>
        /// This function compares the Current and Original PSets; if they differ,
        /// a change icon and error description is shown.  Otherwise no icon is
        /// presented.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            try
            {
                /*
                 * If value changes, perform the following:
                 *      - Retrieve the name of the original item that was changed
                 *      - Clear all icons on all changed item, so no icon conflicts occur
                 *      - Create a RadioButton[] that contains all items that react to 
                 *         this value change, then call SetChangeIconForCheckedRadioBtns()
                 * Otherwise:
                 *      - Clear all icons since the values are the same
                 */
                String origParamName;
                // Units compare the unit enum only. The text passed on is the original unit's enum
                // string, the same form DisplayLabels uses for the radio texts.
                if (m_CurrentUnits.ChromXValueUnitType.Equals(m_OriginalUnits.ChromXValueUnitType) == false)
                {
                    // Retrieve the name of the item we're changing from
                    origParamName = BaseUtilities.GetEnumString(m_OriginalUnits.ChromXValueUnitType, DataValueType.None, StringType.None, StringCasing.Normal, true);

                    // Remove icons
                    ClearIcons(m_RadioBtnMin, m_ToolTip);
                    ClearIcons(m_RadioBtnSec, m_ToolTip);
                    ClearIcons(m_RadioBtnScans, m_ToolTip);

                    // Set icons
                    RadioButton[] radioList =
                        {
                            m_RadioBtnMin,    
                            m_RadioBtnSec,
                            m_RadioBtnScans
                        };
                    UIControlUtilities.SetChangeIconForCheckedRadioBtns(radioList,
                                                                        m_ErrorProvider,
                                                                        m_ChangeProvider,
                                                                        m_WarningProvider,
                                                                        origParamName,
                                                                        m_ToolTip);
                }
                else
                {
                    // Remove icons only
                    ClearIcons(m_RadioBtnMin, m_ToolTip);
                    ClearIcons(m_RadioBtnSec, m_ToolTip);
                    ClearIcons(m_RadioBtnScans, m_ToolTip);
                }




                // Reset icons/error descriptions for non-radio button items
                ClearIcons(m_UpDownPrecValue, m_ToolTip);
                // The original precision type name is computed first and then replaced by the
                // original digits text for Minutes, Seconds or ScanNo; only another unit keeps the
                // type name. The text comes from the original set because the tooltip describes
                // what the value was.
                origParamName = BaseUtilities.GetEnumString(GetPrecTypeofUnits(m_CurrentUnits.ChromXValueUnitType, m_OriginalPrecision), DataValueType.None, StringType.None, StringCasing.Normal, true);

                if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Minutes)
                {
                    origParamName = m_OriginalPrecision[PSetPrecision.KeyXChromMinutesDigits].ExtendedValueString;
                }
                else if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Seconds)
                {
                    origParamName = m_OriginalPrecision[PSetPrecision.KeyXChromSecondsDigits].ExtendedValueString;
                }

                else if (m_CurrentUnits.ChromXValueUnitType == DataUnit.ScanNo)
                {
                    origParamName = m_OriginalPrecision[PSetPrecision.KeyXChromScanNumberDigits].ExtendedValueString;
                }

                // The box is compared using the entire current and original precision sets and its
                // own tooltip manager, after its old icons were cleared above.
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPrecision,
                                                                    m_OriginalPrecision,
                                                                    m_UpDownPrecValue,
                                                                    m_ErrorProvider,
                                                                    m_ChangeProvider,
                                                                    m_WarningProvider,
                                                                    origParamName,
                                                                    m_ToolTipPrecValue);

         // Tracks changes to units that are not selected, which the precision box itself cannot
         // show. Example: with Minutes selected and seconds digits changed from 2 to 4 in the
         // current set, valuesChanged becomes true and m_LabelPrec gets a change icon. Changing
         // the minutes digits instead does not set valuesChanged.
         bool valuesChanged = false;
            if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Minutes)
                {
                    if (m_CurrentPrecision.XChromScanNumbersPrecisionType.Equals(m_OriginalPrecision.XChromScanNumbersPrecisionType) == false)
                    {
                        valuesChanged = true;
                    }
                    if (m_CurrentPrecision.XChromScanNumbersPrecisionDigits.Equals(m_OriginalPrecision.XChromScanNumbersPrecisionDigits) == false)
                    {
                        valuesChanged = true;
                    }

                    if (m_CurrentPrecision.XChromSecondsPrecisionType.Equals(m_OriginalPrecision.XChromSecondsPrecisionType) == false)
                    {
                        valuesChanged = true;
                    }
                    if (m_CurrentPrecision.XChromSecondsPrecisionDigits.Equals(m_OriginalPrecision.XChromSecondsPrecisionDigits) == false)
                    {
                        valuesChanged = true;
                    }

                }
                else if(m_CurrentUnits.ChromXValueUnitType == DataUnit.Seconds)
                {
                    if (m_CurrentPrecision.XChromScanNumbersPrecisionType.Equals(m_OriginalPrecision.XChromScanNumbersPrecisionType) == false)
                    {
                        valuesChanged = true;
                    }
                    if (m_CurrentPrecision.XChromScanNumbersPrecisionDigits.Equals(m_OriginalPrecision.XChromScanNumbersPrecisionDigits) == false)
                    {
                        valuesChanged = true;
                    }

                    if (m_CurrentPrecision.XChromMinutesPrecisionType.Equals(m_OriginalPrecision.XChromMinutesPrecisionType) == false)
                    {
                        valuesChanged = true;
                    }
                    if (m_CurrentPrecision.XChromMinutesPrecisionDigits.Equals(m_OriginalPrecision.XChromMinutesPrecisionDigits) == false)
                    {
                        valuesChanged = true;
                    }
                }
                else
                {
                    // Any unit other than Minutes and Seconds arrives here, so the seconds and
                    // minutes types and digits are the ones checked.
                    if (m_CurrentPrecision.XChromSecondsPrecisionType.Equals(m_OriginalPrecision.XChromSecondsPrecisionType) == false)
                    {
                        valuesChanged = true;
                    }
                    if (m_CurrentPrecision.XChromSecondsPrecisionDigits.Equals(m_OriginalPrecision.XChromSecondsPrecisionDigits) == false)
                    {
                        valuesChanged = true;
                    }
                     if (m_CurrentPrecision.XChromMinutesPrecisionType.Equals(m_OriginalPrecision.XChromMinutesPrecisionType) == false)
                {
                    valuesChanged = true;
                }
                if (m_CurrentPrecision.XChromMinutesPrecisionDigits.Equals(m_OriginalPrecision.XChromMinutesPrecisionDigits) == false)
                {
                    valuesChanged = true;
                }
                }
               

                // The label marker goes through m_ChangeProvider only. An unchanged result clears
                // both the icon and the tooltip, so the label is rewritten on every call.
                if (valuesChanged == true)
                {
                    m_ChangeProvider.SetError(m_LabelPrec, "Values of this for other Units have been changed");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_LabelPrec, "Values of this for other Units have been changed");
                }
                else
                {
                    m_ChangeProvider.SetError(m_LabelPrec, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_LabelPrec, string.Empty);
                }

                // The change tooltip reports the original pane count in its extended text form.
                origParamName = m_OriginalPaneCount[PSetPaneCount.KeyChromResultsPlots].ExtendedValueString;

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPaneCount,
                                                                    m_OriginalPaneCount,
                                                                    m_UpDownPanes,
                                                                    m_ErrorProvider,
                                                                    m_ChangeProvider,
                                                                    m_WarningProvider,
                                                                    origParamName,
                                                                    m_ToolTipPanes);

                // The label combos report the original attribute display names, the same text
                // their items use.
                IResultAttributeDefinitions peakAttrDef = ChromPeak.PeakAttributeDefs;
                origParamName = peakAttrDef.DisplayName(m_OriginalPeakLabel.PrimaryPeakLabel, StringCasing.Normal);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel,
                                                                   m_OriginalPeakLabel,
                                                                   m_ComboPriPeakLbl,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);

                origParamName = peakAttrDef.DisplayName(m_OriginalPeakLabel.SecondaryPeakLabel, StringCasing.Normal);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel,
                                                                   m_OriginalPeakLabel,
                                                                   m_ComboSecPeakLbl,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);

                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.FillPeaks);

                // Each annotation checkbox is compared through the whole annotation sets and
                // reports its original state as Checked or Unchecked.
                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.DrawBaseline);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                   m_OriginalChromAnnotation,
                                                                   m_CheckBoxPkBaselines,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);

                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.IdentifyPeakStartEnd);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                   m_OriginalChromAnnotation,
                                                                   m_CheckBoxPkEndMarkers,
                                                                    m_ErrorProvider,
                                                                    m_ChangeProvider,
                                                                    m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);

                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.IdentifyBaselineCalcPoints);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                    m_OriginalChromAnnotation,
                                                                    m_CheckBoxBaselineCalPts,
                                                                    m_ErrorProvider,
                                                                    m_ChangeProvider,
                                                                    m_WarningProvider,
                                                                    origParamName,
                                                                    m_ToolTip);

                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.ShowSecondTitle);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                   m_OriginalChromAnnotation,
                                                                   m_CheckBoxShowInTitle,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);
               //Label Top Plot only
                if (m_OriginalPeakLabel.LabelTopPlotOnly == true)
                {
                    // The three label checkboxes build their original-state text inline as Checked
                    // or UnChecked before the whole peak label sets are compared.
                    origParamName = "Checked";
                }
                else
                {
                    origParamName = "UnChecked";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel,
                                                                   m_OriginalPeakLabel,
                                                                   m_ChkBoxLblTopPlot,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);
                // VerticalLabels
                if (m_OriginalPeakLabel.VerticalLabels == true)
                {
                    origParamName = "Checked";
                }
                else
                {
                    origParamName = "UnChecked";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel,
                                                                   m_OriginalPeakLabel,
                                                                   m_ChkBoxVerticalLbls,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName,
                                                                   m_ToolTip);
                // Allow Peak Labels to Overlap
                if (m_OriginalPeakLabel.AllowLabelCollisions == true)
                {
                    origParamName = "Checked";
                }
                else
                {
                    origParamName = "UnChecked";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel,
                                                                   m_OriginalPeakLabel,
                                                                   m_ChkBoxAllowOvrlpwthOthLbl,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                    origParamName,
                                                                   m_ToolTip);

                origParamName = GetCheckedUncheckedString(m_OriginalChromAnnotation.ShowNoiseRegionsInBold);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                   m_OriginalChromAnnotation,
                                                                   m_CheckBoxBoldNoiseReg,
                                                                   m_ErrorProvider,
                                                                   m_ChangeProvider,
                                                                   m_WarningProvider,
                                                                   origParamName ,
                                                                   m_ToolTip);

                //Time Segment Radio Buttons
                if (m_CurrentChromAnnotation.TimeSegmentAnnotation.Equals(m_OriginalChromAnnotation.TimeSegmentAnnotation) == false)
                {
                    // Retrieve the name of the item we're changing from
                    origParamName = BaseUtilities.GetEnumString(m_OriginalChromAnnotation.TimeSegmentAnnotation, DataValueType.None, StringType.None, StringCasing.Normal, true);

                    // Remove icons
                    ClearIcons(m_RadioBtnNone, m_ToolTip);
                    ClearIcons(m_RadioBtnLine, m_ToolTip);
                    ClearIcons(m_RadioBtnLblLine, m_ToolTip);

                    // Set icons
                    RadioButton[] radioList =
                        {
                            m_RadioBtnNone,    
                            m_RadioBtnLine,
                            m_RadioBtnLblLine
                        };
                    // Same pattern as the unit radios: the icons of all three radios are cleared,
                    // then the helper receives the original time segment value's enum string.
                    UIControlUtilities.SetChangeIconForCheckedRadioBtns(radioList,
                                                                        m_ErrorProvider,
                                                                        m_ChangeProvider,
                                                                        m_WarningProvider,
                                                                        origParamName,
                                                                        m_ToolTip);
                }
                else
                {
                    // Remove icons only
                    ClearIcons(m_RadioBtnNone, m_ToolTip);
                    ClearIcons(m_RadioBtnLine, m_ToolTip);
                    ClearIcons(m_RadioBtnLblLine, m_ToolTip);
                }


                //Peak Highlighting Checkboxes
                CheckForChangedPeakHighlightAnnotation(m_ChkBoxArrow, PeakHighlightAnnotations.Arrow);
                CheckForChangedPeakHighlightAnnotation(m_ChkBoxLines, PeakHighlightAnnotations.Lines);
                CheckForChangedPeakHighlightAnnotation(m_ChkBoxBold, PeakHighlightAnnotations.Bold);

                //Line Definition
                origParamName = BaseUtilities.GetEnumString(m_OriginalLineDefinition.ChromatogramLinePreference, DataValueType.None, StringType.None, StringCasing.Normal, true);
                // Compared through the whole line definition sets; the tooltip reports the
                // original preference's enum string.
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentLineDefinition, m_OriginalLineDefinition, m_ComboPlotLines, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origParamName, m_ToolTip);

                // Peak Fill Style
                origParamName = BaseUtilities.GetEnumString(m_OriginalChromAnnotation.PeakFillStyle, true);
                // Fill style reports the original style in the same short GetEnumString form used
                // for the combo items.
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentChromAnnotation,
                                                                m_OriginalChromAnnotation,
                                                                m_ComboPeakFillStyle,
                                                                m_ErrorProvider,
                                                                m_ChangeProvider,
                                                                m_WarningProvider,
                                                                origParamName,
                                                                m_ToolTip);
            }
            catch (Exception e)
            {
                Trace.WriteIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// If the current form has differences from original parameterset, initiate a change icon
        /// Otherwise, clear the change icons on the form.
        /// </summary>
        /// <param name="chkBox">Check box</param>
        /// <param name="pkHtAnnotation">Enum containing values for and, or functions</param>
        private void CheckForChangedPeakHighlightAnnotation(CheckBox chkBox, PeakHighlightAnnotations pkHtAnnotation)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Compares the checkbox's own state, not the current set, with the original bit.
            // Example: the original is Arrow | Lines and the user unchecks Lines. The box is then
            // unchecked while the original bit is set, so the else-if branch clears its icons and
            // sets a change icon saying the original was Checked.
            if (chkBox.Checked == true)
            {
                if ((m_OriginalChromAnnotation.PeakHighlightAnnotation & pkHtAnnotation) != pkHtAnnotation)
                {
                    UIControlUtilities.ClearIcons(chkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(chkBox, "This value has changed. The original value was Unchecked");
                    UIControlUtilities.SetToolTip(m_ToolTip, chkBox, "This value has changed. The original value was Unchecked");
                }
                else
                {
                    // When the state matches, only the change icon and tooltip are cleared, so any
                    // error or warning icon on the box stays.
                    m_ChangeProvider.SetError(chkBox, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, chkBox, "");
                }

            }
            else if ((m_OriginalChromAnnotation.PeakHighlightAnnotation & pkHtAnnotation) == pkHtAnnotation)
            {
                UIControlUtilities.ClearIcons(chkBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                m_ChangeProvider.SetError(chkBox, "This value has changed. The original value was Checked");
                UIControlUtilities.SetToolTip(m_ToolTip, chkBox, "This value has changed. The original value was Checked");
            }
            else
            {
                // Clear Change icon and tooltip
                m_ChangeProvider.SetError(chkBox, "");
                UIControlUtilities.SetToolTip(m_ToolTip, chkBox, "");

            }
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }
        /// <summary>
        /// Clears all three providers for one control, using the tooltip manager given; the numeric
        /// boxes pass their own managers here.
        /// </summary>
        private void ClearIcons(Control control, object tooltip)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, tooltip);
        }



        /// <summary>
        /// Warning Icon Timer for m_UpDownPanes
        /// </summary>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            // Setting Increment back to 1 re-enables stepping for both boxes. A warning sets it to
            // 0, so spinning changes nothing while the warning is shown.
            UIControlUtilities.HandleTimerEvent(m_Timer);
            m_UpDownPanes.Increment = 1;
            m_UpDownPrecValue.Increment = 1;
        }

        /// <summary>
        /// Event handler for m_CheckBoxBaselineCalPts
        /// </summary>
        private void m_CheckBoxBaselineCalPts_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // A checkbox raises Click after toggling, so Checked already holds the new state.
                // The flag is copied into the current set, then change icons are computed before
                // validation, the order every handler below follows.
                if (m_CheckBoxBaselineCalPts.Checked == true)
                {
                    m_CurrentChromAnnotation.IdentifyBaselineCalcPoints = true;
                }
                else
                {
                    m_CurrentChromAnnotation.IdentifyBaselineCalcPoints = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event handler for m_CheckBoxPkEndMarkers
        /// </summary>
        private void m_CheckBoxPkEndMarkers_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Copies the new state into IdentifyPeakStartEnd of the current annotation set;
                // the original set is left untouched so the change icon has something to compare
                // against.
                if (m_CheckBoxPkEndMarkers.Checked == true)
                {
                    m_CurrentChromAnnotation.IdentifyPeakStartEnd = true;
                }
                else
                {
                    m_CurrentChromAnnotation.IdentifyPeakStartEnd = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event Handler for CheckBox m_CheckBoxPkBaselines.
        /// </summary>
        private void m_CheckBoxPkBaselines_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Copies the new state into DrawBaseline; icons and validation then run over every
                // set, not only the annotation set.
                if (m_CheckBoxPkBaselines.Checked == true)
                {
                    m_CurrentChromAnnotation.DrawBaseline = true;
                }
                else
                {
                    m_CurrentChromAnnotation.DrawBaseline = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxVerticalLbls.
        /// </summary>
        private void m_ChkBoxVerticalLbls_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Writes VerticalLabels in the current peak label set; the change tooltip for this
                // box uses the inline Checked or UnChecked text.
                if (m_ChkBoxVerticalLbls.Checked == true)
                {
                    m_CurrentPeakLabel.VerticalLabels = true;
                }
                else
                {
                    m_CurrentPeakLabel.VerticalLabels = false;
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxAllowOvrlpwthOthLbl.
        /// </summary>
        private void m_ChkBoxAllowOvrlpwthOthLbl_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Writes AllowLabelCollisions in the current peak label set before change and
                // validation icons are recomputed.
                if (m_ChkBoxAllowOvrlpwthOthLbl.Checked == true)
                {
                    m_CurrentPeakLabel.AllowLabelCollisions = true;
                }
                else
                {
                    m_CurrentPeakLabel.AllowLabelCollisions = false;
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxLblTopPlot.
        /// </summary>
        private void m_ChkBoxLblTopPlot_Click(object sender, EventArgs e)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Writes LabelTopPlotOnly in the current peak label set before change and
                // validation icons are recomputed.
                if (m_ChkBoxLblTopPlot.Checked == true)
                {
                    m_CurrentPeakLabel.LabelTopPlotOnly = true;
                }
                else
                {
                    m_CurrentPeakLabel.LabelTopPlotOnly = false;
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }
        /// <summary>
        /// Event Handler for radio button m_RadioBtnLblLine.
        /// </summary>
        private void m_RadioBtnLblLine_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The click sets the enum value directly. panel2 keeps the three radios mutually
                // exclusive, so no other state needs clearing.
                m_CurrentChromAnnotation.TimeSegmentAnnotation = TimeSegmentAnnotations.LineAndLabel;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }


        /// <summary>
        /// Event Handler for radio button m_RadioBtnLine.
        /// </summary>
        private void m_RadioBtnLine_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Sets the time segment marker to a plain line; the change check compares this
                // enum with the original value.
                m_CurrentChromAnnotation.TimeSegmentAnnotation = TimeSegmentAnnotations.Line;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }


        /// <summary>
        /// Event Handler for radio button m_RadioBtnNone.
        /// </summary>
        private void m_RadioBtnNone_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Sets the time segment marker to None; the change check compares this enum with
                // the original value.
                m_CurrentChromAnnotation.TimeSegmentAnnotation = TimeSegmentAnnotations.None;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }


        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxBold.
        /// </summary>
        private void m_ChkBoxBold_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ChkBoxBold.Checked == true)
                {
                    // Adds Bold with a bitwise OR, keeping Arrow and Lines as they were. Arrow |
                    // Lines becomes Arrow | Lines | Bold, and a value that already had Bold is
                    // unchanged.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation | PeakHighlightAnnotations.Bold;
                }
                else
                {

                    // Clearing masks with Arrow | Lines, so Arrow | Lines | Bold becomes Arrow |
                    // Lines. The mask also drops any bit outside the three flags.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation & (PeakHighlightAnnotations.Arrow | PeakHighlightAnnotations.Lines);
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }


        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxLines.
        /// </summary>
        private void m_ChkBoxLines_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ChkBoxLines.Checked == true)
                {
                    // Adds Lines with a bitwise OR. For example, Arrow becomes Arrow | Lines, and
                    // the other two flags keep their state.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation | PeakHighlightAnnotations.Lines;
                }
                else
                {
                    // Clearing masks with Arrow | Bold, so Lines | Bold becomes Bold.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation & (PeakHighlightAnnotations.Arrow | PeakHighlightAnnotations.Bold);
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }


        /// <summary>
        /// Event Handler for CheckBox m_ChkBoxArrow.
        /// </summary>
        private void m_ChkBoxArrow_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ChkBoxArrow.Checked == true)
                {
                    // Adds Arrow with a bitwise OR. For example, Bold becomes Arrow | Bold.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation | PeakHighlightAnnotations.Arrow;
                }
                else
                {
                    // Clearing masks with Lines | Bold, so Arrow | Lines becomes Lines.
                    m_CurrentChromAnnotation.PeakHighlightAnnotation = m_CurrentChromAnnotation.PeakHighlightAnnotation & (PeakHighlightAnnotations.Lines | PeakHighlightAnnotations.Bold);
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }



        /// <summary>
        /// Event handler for CheckBox m_CheckBoxShowInTitle.
        /// </summary>
        private void m_CheckBoxShowInTitle_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CheckBoxShowInTitle.Checked == true)
                {
                    // Writes ShowSecondTitle in the current annotation set; the change tooltip
                    // reports the original as Checked or Unchecked.
                    m_CurrentChromAnnotation.ShowSecondTitle = true;
                }
                else
                {
                    m_CurrentChromAnnotation.ShowSecondTitle = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event handler for CheckBox m_CheckBoxBoldNoiseReg.
        /// </summary>
        private void m_CheckBoxBoldNoiseReg_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CheckBoxBoldNoiseReg.Checked == true)
                {
                    // Writes ShowNoiseRegionsInBold in the current annotation set before change
                    // and validation icons are recomputed.
                    m_CurrentChromAnnotation.ShowNoiseRegionsInBold = true;
                }
                else
                {
                    m_CurrentChromAnnotation.ShowNoiseRegionsInBold = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }


        /// <summary>
        /// Event handler for ComboBox m_ComboSecPeakLbl.
        /// </summary>
        private void m_ComboSecPeakLbl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // SelectedIndex is used as an index into ValueChoices. That works because
                // FillPeakLabelCombo added the items in the same order. When the parameter is not
                // restricted to choices, the set is unchanged, but icons and validation still
                // rerun.
                int index = m_ComboSecPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> resultsAttribParam = m_CurrentPeakLabel[PSetChromPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>;

                if (resultsAttribParam.RestrictValueToChoices)
                {

                    ResultAttribute[] resAtrbSec = resultsAttribParam.ValueChoices;
                    m_CurrentPeakLabel.SecondaryPeakLabel = resAtrbSec[index];

                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }



        /// <summary>
        /// Event handler for ComboBox m_ComboPriPeakLbl.
        /// </summary>
        private void m_ComboPriPeakLbl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Same index mapping as the secondary combo, applied to the primary label
                // parameter and ValueChoices.
                int index = m_ComboPriPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> resAttrbParam = m_CurrentPeakLabel[PSetChromPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>;

                if (resAttrbParam.RestrictValueToChoices)
                {

                    ResultAttribute[] resAtrbPri = resAttrbParam.ValueChoices;
                    m_CurrentPeakLabel.PrimaryPeakLabel = resAtrbPri[index];

                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// Handler to watch Peak Fill Style change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void OnPeakFillStyleChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item is matched by text against the three strings
                // FillPeakFillStyleCombo put in the list. A selection matching none of them leaves
                // PeakFillStyle unchanged.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Assign Peak Fill Style
                if (BaseUtilities.GetEnumString(PeakFillStyle.None, true).Equals(m_ComboPeakFillStyle.SelectedItem))
                    m_CurrentChromAnnotation.PeakFillStyle = PeakFillStyle.None;
                else if (BaseUtilities.GetEnumString(PeakFillStyle.Translucent, true).Equals(m_ComboPeakFillStyle.SelectedItem))
                    m_CurrentChromAnnotation.PeakFillStyle = PeakFillStyle.Translucent;
                else if (BaseUtilities.GetEnumString(PeakFillStyle.Solid, true).Equals(m_ComboPeakFillStyle.SelectedItem))
                    m_CurrentChromAnnotation.PeakFillStyle = PeakFillStyle.Solid;

                //if current PSet is different from Original PSet => Show change icon
                CheckForChangesAndSetIcon();
                //Do Validation of current Pset
                ValidateCurrentParameterSet();

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// Event handler for UpDownControl m_UpDownPanes.
        /// </summary>
        private void m_UpDownPanes_ValueChanged(System.Object sender, System.EventArgs e)
        {


            // The box text and the stored count are captured before anything changes, so every
            // failure path below can restore the count and report the rejected text.
            string origValue;
            long prevValue;
            decimal myValue = m_UpDownPanes.Value;
            origValue = myValue.ToString();
            prevValue = m_CurrentPaneCount.ChromResultsPlots;

            // UIControlUtilities.HandleMinMaxLongValForUpDownControl is given the stored count and
            // 1. When it returns true, this handler only refreshes icons and validation and skips
            // its own conversion and assignment.
            if (UIControlUtilities.HandleMinMaxLongValForUpDownControl(
                 m_CurrentPaneCount,
                 PSetPaneCount.KeyChromResultsPlots,
                 prevValue,
                 1L,
                 m_UpDownPanes))
            {
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
                return;
            }
            try
            {

                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Value is converted through its string form, so a value with a fractional part,
                // such as 2.5, throws FormatException and takes the first catch.
                long value = Convert.ToInt64(m_UpDownPanes.Value.ToString());
                m_CurrentPaneCount.ChromResultsPlots = value;

                // When the set holds exactly the number the box shows and HandleWarnings returns
                // false, Increment is set to 0 so spinning changes nothing, and the icon refresh
                // is skipped. m_Timer_Tick later restores Increment to 1.
                if ((origValue == m_CurrentPaneCount.ChromResultsPlots.ToString()) && 
                    (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanes)))
                {
                    m_UpDownPanes.Increment = 0;
                    return;
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                // Count and box are rolled back together. Assigning a different Value here raises
                // ValueChanged again, so this handler re-enters with the previous count before the
                // warning below is set.
                m_CurrentPaneCount.ChromResultsPlots = prevValue;
                m_UpDownPanes.Value = (decimal)prevValue;

                UIControlUtilities.ClearIcons(m_UpDownPanes, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTipPanes);
                // The limit text comes from the original pane count parameter's LimitString, not
                // from the current set.
                string limitDescription = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeyChromResultsPlots].LimitString(true);
                m_WarningProvider.SetError(m_UpDownPanes, origValue + " is not a valid value. " + limitDescription);
                UIControlUtilities.SetToolTip(m_ToolTipPanes, m_UpDownPanes, origValue + " is not a valid value. " + limitDescription);
                // Starting the timer schedules m_Timer_Tick, which restores Increment to 1 for
                // both boxes.
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPanes.Increment = 0;
            }
            catch (SystemException ex)
            {

                // FormatException derives from SystemException, so it has to be caught first. This
                // clause takes the rest and shows the exception message in place of the limit
                // text.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                m_CurrentPaneCount.ChromResultsPlots = prevValue;
                m_UpDownPanes.Value = (decimal)prevValue;

                UIControlUtilities.ClearIcons(m_UpDownPanes, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTipPanes);
                m_WarningProvider.SetError(m_UpDownPanes, origValue + " is not a valid value. " + ex.Message);
                UIControlUtilities.SetToolTip(m_ToolTipPanes, m_UpDownPanes, origValue + " is not a valid value. " + ex.Message);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPanes.Increment = 0;
            }
        }

        /// <summary>
        /// Event handler for UpDownControl m_UpDownPanes.
        /// </summary>
        private void m_UpDownPanes_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validating reads the typed Text, since Value may not yet reflect it. delDefaultVal
            // is the set's current string, which is put back into the box on failure.
            string origValue = m_UpDownPanes.Text;
            long prevValue = m_CurrentPaneCount.ChromResultsPlots;
            string delDefaultVal = m_CurrentPaneCount[PSetPaneCount.KeyChromResultsPlots].ValueString;
           
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // No range test happens here: a parsed count goes straight into the set, and a
                // SystemException from either step is handled below.
                long value = Convert.ToInt64(m_UpDownPanes.Text);
                m_CurrentPaneCount.ChromResultsPlots = value;

                // When the typed text equals what the set already held and HandleWarnings returns
                // false, Cancel keeps focus in the box and the icon refresh is skipped.
                if ((origValue == delDefaultVal) && 
                    (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanes)))
                {
                    e.Cancel = true;
                    return;
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentPaneCount.ChromResultsPlots = prevValue;
                string limitDescription = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeyChromResultsPlots].LimitString(true);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanes, m_ErrorProvider,
                    m_ChangeProvider, m_WarningProvider, m_Timer, limitDescription, m_ToolTipPanes);

                // The box text is put back to the stored count, and Cancel keeps focus in the box.
                m_UpDownPanes.Text = delDefaultVal;
                e.Cancel = true;
            }
            catch (SystemException ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                m_CurrentPaneCount.ChromResultsPlots = prevValue;
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanes, m_ErrorProvider,
                    m_ChangeProvider, m_WarningProvider, m_Timer, ex.Message, m_ToolTipPanes);

                // Same recovery as the format case, except that the exception message replaces the
                // limit text.
                m_UpDownPanes.Text = delDefaultVal;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Assigns the precision to the correct value depending on the selected units
        /// </summary>
        /// <param name="value">new value to be assigned</param>
        private void AssignPrecValue(long value)
        {
            // Writes only the digits of the selected unit; any unit other than Minutes or Seconds
            // writes the scan number digits. GetPrecValue and GetPrecValueString use the same
            // mapping, so a value that is read, rolled back and rewritten lands in one parameter.
            if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Minutes)
            {
                m_CurrentPrecision.XChromMinutesPrecisionDigits = value;
            }
            else if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Seconds)
            {
                m_CurrentPrecision.XChromSecondsPrecisionDigits = value;
            }
            else    // DataUnit.ScanNo
            {
                m_CurrentPrecision.XChromScanNumbersPrecisionDigits = value;
            }
        }

        /// <summary>
        /// Gets the current precision value depending on the selected units
        /// </summary>
        /// <returns>Type: long</returns>
        private long GetPrecValue()
        {
            long val;
            // Reads the digits of the selected unit with the same mapping as AssignPrecValue, so
            // the handlers can capture a value for rollback.
            if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Minutes)
            {
                val = m_CurrentPrecision.XChromMinutesPrecisionDigits;
            }
            else if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Seconds)
            {
                val = m_CurrentPrecision.XChromSecondsPrecisionDigits;
            }
            else
            {
                val = m_CurrentPrecision.XChromScanNumbersPrecisionDigits;
            }

            return val;
        }

        /// <summary>
        /// Gets the current precision value string depending on the selected units
        /// </summary>
        /// <returns>Type: string</returns>
        private string GetPrecValueString()
        {
            string val;
            // Returns the stored string form for the selected unit; Validating puts this text back
            // into the box on failure.
            if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Minutes)
            {
                val = m_CurrentPrecision[PSetPrecision.KeyXChromMinutesDigits].ValueString;
            }
            else if (m_CurrentUnits.ChromXValueUnitType == DataUnit.Seconds)
            {
                val = m_CurrentPrecision[PSetPrecision.KeyXChromSecondsDigits].ValueString;
            }
            else
            {
                val = m_CurrentPrecision[PSetPrecision.KeyXChromScanNumberDigits].ValueString;
            }

            return val;
        }
        /// <summary>
        /// Event handler for UpDownControl m_UpDownPrecValue.
        /// </summary>
        private void m_UpDownPrecValue_ValueChanged(System.Object sender, System.EventArgs e)
        {

            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same flow as the pane handler, without the min/max helper: capture, convert, store
            // by unit, and on failure roll back both the set and the box, then warn with the fixed
            // 0 to 20 message.
            decimal myValue = m_UpDownPrecValue.Value;
            string origValue = myValue.ToString();
            long prevValue = GetPrecValue();

            try
            {
                long value = Convert.ToInt64(m_UpDownPrecValue.Value.ToString());
                AssignPrecValue(value);

                // Unlike the pane handler, the box text is compared with the parsed number, not
                // with what the set stores after the assignment.
                if ((origValue == value.ToString()) && (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue)))
                {
                    m_UpDownPrecValue.Increment = 0;
                    return;
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                AssignPrecValue(prevValue);
                // Assigning the previous Value raises ValueChanged again when it differs,
                // re-entering this handler with that value.
                m_UpDownPrecValue.Value = (decimal)prevValue;

                UIControlUtilities.ClearIcons(m_UpDownPrecValue, m_ErrorProvider, 
                    m_ChangeProvider, m_WarningProvider, m_ToolTipPrecValue);
                m_WarningProvider.SetError(m_UpDownPrecValue, origValue + " is not a valid value. " + m_PrecDigitLimitStr);
                UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, origValue + " is not a valid value. " + m_PrecDigitLimitStr);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPrecValue.Increment = 0;
            }
            catch (SystemException ex)
            {
                // Both failure clauses show the fixed m_PrecDigitLimitStr text, not the exception
                // message.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                AssignPrecValue(prevValue);
                m_UpDownPrecValue.Value = (decimal)prevValue;

                UIControlUtilities.ClearIcons(m_UpDownPrecValue, m_ErrorProvider, 
                    m_ChangeProvider, m_WarningProvider, m_ToolTipPrecValue);
                m_WarningProvider.SetError(m_UpDownPrecValue, origValue + " is not a valid value. " + m_PrecDigitLimitStr);
                UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, origValue + " is not a valid value. " + m_PrecDigitLimitStr);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPrecValue.Increment = 0;
            }
        }


        /// <summary>
        /// Event handler for UpDownControl m_UpDownPrecValue.
        /// </summary>
        private void m_UpDownPrecValue_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            string origValue = m_UpDownPrecValue.Text;
            long prevValue = GetPrecValue();
            // Typed text, stored digits and their string form for the selected unit are all
            // captured before parsing, so each failure path can restore them.
            string delDefaultVal = GetPrecValueString();

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                long value = Convert.ToInt64(m_UpDownPrecValue.Text);

                // An explicit range test against the box's own limits. With 0 to 20 in force,
                // typing 25 throws ArgumentException, so the digits are restored, the text is
                // reset and focus is kept. While the range is still open, as after loading an
                // out-of-range value, any long passes.
                if ((value < m_UpDownPrecValue.Minimum) || (value > m_UpDownPrecValue.Maximum))
                    throw new ArgumentException();

                AssignPrecValue(value);

                if ((origValue == delDefaultVal) && (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue)))
                {
                    e.Cancel = true;
                    return;
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                AssignPrecValue(prevValue);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider,
                    m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
                m_UpDownPrecValue.Text = delDefaultVal;
                e.Cancel = true;
            }
            catch (ArgumentException)
            {
                // ArgumentException derives from SystemException, so it must come before the
                // general clause. All three failure paths end the same way.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                AssignPrecValue(prevValue);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider,
                    m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
                m_UpDownPrecValue.Text = delDefaultVal;
                e.Cancel = true;
            }
            catch (SystemException ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                AssignPrecValue(prevValue);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, 
                    m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
                m_UpDownPrecValue.Text = delDefaultVal;
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Event handler for radio button m_RadioBtnScans.
        /// </summary>
        private void m_RadioBtnScans_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Switches the current unit and points the precision box at the scan number
                // digits, showing their stored text. The box's Minimum and Maximum stay as the
                // last load left them.
                m_CurrentUnits.ChromXValueUnitType = DataUnit.ScanNo;
                m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromScanNumberDigits;
                m_UpDownPrecValue.Text = m_CurrentPrecision[PSetPrecision.KeyXChromScanNumberDigits].ValueString;

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// Event handler for radio button m_RadioBtnSec.
        /// </summary>
        private void m_RadioBtnSec_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Switches the current unit to Seconds and shows the seconds digits in the
                // precision box; the change check then compares units and all precision values.
                m_CurrentUnits.ChromXValueUnitType = DataUnit.Seconds;
                m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromSecondsDigits;
                m_UpDownPrecValue.Text = m_CurrentPrecision[PSetPrecision.KeyXChromSecondsDigits].ValueString;

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// Event handler for radio button m_RadioBtnMin.
        /// </summary>
        private void m_RadioBtnMin_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Does nothing until a units set has been loaded.
                if (m_CurrentUnits != null)
                {
                    m_CurrentUnits.ChromXValueUnitType = DataUnit.Minutes;
                    m_UpDownPrecValue.Tag = PSetPrecision.KeyXChromMinutesDigits;
                    m_UpDownPrecValue.Text = m_CurrentPrecision[PSetPrecision.KeyXChromMinutesDigits].ValueString;

                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        /// <summary>
        /// Event handler for Plot lines ComboBox
        /// </summary>
        void m_ComboPlotLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The index maps into ValueChoices because FillPlotLinesComboBox built the items
                // in that order.
                int index = m_ComboPlotLines.SelectedIndex;
                EnumParameter<LinePreference> linedefParam = m_CurrentLineDefinition[PSetLineDefinitions.KeyChromatogramLinePreference] as EnumParameter<LinePreference>;

                if (linedefParam.RestrictValueToChoices)
                {
                    LinePreference[] lineDefs = linedefParam.ValueChoices;
                    m_CurrentLineDefinition.ChromatogramLinePreference = lineDefs[index];

                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }

            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void ThrowPartialDataChangeEvent(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // sender is one of the two numeric boxes, the only controls wired to this handler.
            Control control = sender as Control;
            // While a box shows an error or warning, each key press clears that box's icons and
            // raises the event, so every key press during a rejected value is reported.
            if ((m_ErrorProvider.GetError(control) != "") ||
                (m_WarningProvider.GetError(control) != ""))
            {
                if (sender.Equals(m_UpDownPanes))
                {
                    ClearIcons(m_UpDownPanes, m_ToolTipPanes);
                }
                if (sender.Equals(m_UpDownPrecValue))
                {
                    ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
                }
                // Raised through EventHelper.FireEventAsynchronously, with this control and
                // EventArgs.Empty as the arguments.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
            else
            {
                // Fire the event once if the control isn't in error or warning state.
                if (!m_EventRaised)
                {
                    // m_EventRaised stays true until the ParameterSets setter finishes a full
                    // load, so further key presses in a box without errors or warnings raise
                    // nothing.
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                }

            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; base.Dispose runs in
            // either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelUnits = new System.Windows.Forms.Label();
            this.m_RadioBtnMin = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnSec = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnScans = new System.Windows.Forms.RadioButton();
            this.m_LabelPrec = new System.Windows.Forms.Label();
            this.m_UpDownPrecValue = new System.Windows.Forms.NumericUpDown();
            this.M_LabelPanes = new System.Windows.Forms.Label();
            this.m_UpDownPanes = new System.Windows.Forms.NumericUpDown();
            this.m_LabelPkLbl = new System.Windows.Forms.Label();
            this.m_ComboPriPeakLbl = new System.Windows.Forms.ComboBox();
            this.m_ComboSecPeakLbl = new System.Windows.Forms.ComboBox();
            this.m_LabelAnnotations = new System.Windows.Forms.Label();
            this.m_CheckBoxPkBaselines = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxPkEndMarkers = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxBaselineCalPts = new System.Windows.Forms.CheckBox();
            this.m_LabelPeakHt = new System.Windows.Forms.Label();
            this.m_ChkBoxArrow = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxLines = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxBold = new System.Windows.Forms.CheckBox();
            this.m_LabelTimeSeg = new System.Windows.Forms.Label();
            this.m_RadioBtnNone = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnLine = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnLblLine = new System.Windows.Forms.RadioButton();
            this.m_LabelPlotLines = new System.Windows.Forms.Label();
            this.m_ComboPlotLines = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_LabelSNR = new System.Windows.Forms.Label();
            this.m_CheckBoxShowInTitle = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxBoldNoiseReg = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.m_ComboPeakFillStyle = new System.Windows.Forms.ComboBox();
            this.lblPeakFillStyle = new System.Windows.Forms.Label();
            this.m_ChkBoxLblTopPlot = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxAllowOvrlpwthOthLbl = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxVerticalLbls = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanes)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelUnits
            // 
            this.m_LabelUnits.AutoSize = true;
            this.m_LabelUnits.Location = new System.Drawing.Point(6, 9);
            this.m_LabelUnits.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelUnits.Name = "m_LabelUnits";
            this.m_LabelUnits.Size = new System.Drawing.Size(137, 17);
            this.m_LabelUnits.TabIndex = 0;
            this.m_LabelUnits.Text = "Retention time units:";
            // 
            // m_RadioBtnMin
            // 
            this.m_RadioBtnMin.AutoSize = true;
            this.m_RadioBtnMin.Location = new System.Drawing.Point(19, 3);
            this.m_RadioBtnMin.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnMin.Name = "m_RadioBtnMin";
            this.m_RadioBtnMin.Size = new System.Drawing.Size(75, 21);
            this.m_RadioBtnMin.TabIndex = 1;
            this.m_RadioBtnMin.Text = "Minutes";
            // 
            // m_RadioBtnSec
            // 
            this.m_RadioBtnSec.AutoSize = true;
            this.m_RadioBtnSec.Location = new System.Drawing.Point(156, 3);
            this.m_RadioBtnSec.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnSec.Name = "m_RadioBtnSec";
            this.m_RadioBtnSec.Size = new System.Drawing.Size(81, 21);
            this.m_RadioBtnSec.TabIndex = 2;
            this.m_RadioBtnSec.Text = "Seconds";
            // 
            // m_RadioBtnScans
            // 
            this.m_RadioBtnScans.AutoSize = true;
            this.m_RadioBtnScans.Location = new System.Drawing.Point(284, 3);
            this.m_RadioBtnScans.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnScans.Name = "m_RadioBtnScans";
            this.m_RadioBtnScans.Size = new System.Drawing.Size(65, 21);
            this.m_RadioBtnScans.TabIndex = 3;
            this.m_RadioBtnScans.Text = "Scans";
            // 
            // m_LabelPrec
            // 
            this.m_LabelPrec.AutoSize = true;
            this.m_LabelPrec.Location = new System.Drawing.Point(6, 40);
            this.m_LabelPrec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPrec.Name = "m_LabelPrec";
            this.m_LabelPrec.Size = new System.Drawing.Size(148, 17);
            this.m_LabelPrec.TabIndex = 4;
            this.m_LabelPrec.Text = "Digits after the decimal:";
            // 
            // m_UpDownPrecValue
            // 
            this.m_UpDownPrecValue.Location = new System.Drawing.Point(173, 36);
            this.m_UpDownPrecValue.Margin = new System.Windows.Forms.Padding(4);
            this.m_UpDownPrecValue.Name = "m_UpDownPrecValue";
            this.m_UpDownPrecValue.Size = new System.Drawing.Size(80, 22);
            this.m_UpDownPrecValue.TabIndex = 6;
            this.m_UpDownPrecValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // M_LabelPanes
            // 
            this.M_LabelPanes.AutoSize = true;
            this.M_LabelPanes.Location = new System.Drawing.Point(4, 73);
            this.M_LabelPanes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.M_LabelPanes.Name = "M_LabelPanes";
            this.M_LabelPanes.Size = new System.Drawing.Size(181, 17);
            this.M_LabelPanes.TabIndex = 7;
            this.M_LabelPanes.Text = "Maximum number of panes:";
            // 
            // m_UpDownPanes
            // 
            this.m_UpDownPanes.Location = new System.Drawing.Point(173, 73);
            this.m_UpDownPanes.Margin = new System.Windows.Forms.Padding(4);
            this.m_UpDownPanes.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_UpDownPanes.Name = "m_UpDownPanes";
            this.m_UpDownPanes.Size = new System.Drawing.Size(80, 22);
            this.m_UpDownPanes.TabIndex = 7;
            this.m_UpDownPanes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UpDownPanes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_LabelPkLbl
            // 
            this.m_LabelPkLbl.AutoSize = true;
            this.m_LabelPkLbl.Location = new System.Drawing.Point(4, 147);
            this.m_LabelPkLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPkLbl.Name = "m_LabelPkLbl";
            this.m_LabelPkLbl.Size = new System.Drawing.Size(85, 17);
            this.m_LabelPkLbl.TabIndex = 9;
            this.m_LabelPkLbl.Text = "Peak labels:";
            // 
            // m_ComboPriPeakLbl
            // 
            this.m_ComboPriPeakLbl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPriPeakLbl.FormattingEnabled = true;
            this.m_ComboPriPeakLbl.Location = new System.Drawing.Point(173, 144);
            this.m_ComboPriPeakLbl.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboPriPeakLbl.Name = "m_ComboPriPeakLbl";
            this.m_ComboPriPeakLbl.Size = new System.Drawing.Size(190, 24);
            this.m_ComboPriPeakLbl.TabIndex = 11;
            // 
            // m_ComboSecPeakLbl
            // 
            this.m_ComboSecPeakLbl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSecPeakLbl.FormattingEnabled = true;
            this.m_ComboSecPeakLbl.Location = new System.Drawing.Point(399, 144);
            this.m_ComboSecPeakLbl.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboSecPeakLbl.Name = "m_ComboSecPeakLbl";
            this.m_ComboSecPeakLbl.Size = new System.Drawing.Size(174, 24);
            this.m_ComboSecPeakLbl.TabIndex = 13;
            // 
            // m_LabelAnnotations
            // 
            this.m_LabelAnnotations.AutoSize = true;
            this.m_LabelAnnotations.Location = new System.Drawing.Point(6, 235);
            this.m_LabelAnnotations.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelAnnotations.Name = "m_LabelAnnotations";
            this.m_LabelAnnotations.Size = new System.Drawing.Size(125, 17);
            this.m_LabelAnnotations.TabIndex = 14;
            this.m_LabelAnnotations.Text = "Integration results:";
            // 
            // m_CheckBoxPkBaselines
            // 
            this.m_CheckBoxPkBaselines.AutoSize = true;
            this.m_CheckBoxPkBaselines.Location = new System.Drawing.Point(399, 262);
            this.m_CheckBoxPkBaselines.Margin = new System.Windows.Forms.Padding(4);
            this.m_CheckBoxPkBaselines.Name = "m_CheckBoxPkBaselines";
            this.m_CheckBoxPkBaselines.Size = new System.Drawing.Size(123, 21);
            this.m_CheckBoxPkBaselines.TabIndex = 20;
            this.m_CheckBoxPkBaselines.Text = "Peak baselines";
            // 
            // m_CheckBoxPkEndMarkers
            // 
            this.m_CheckBoxPkEndMarkers.AutoSize = true;
            this.m_CheckBoxPkEndMarkers.Location = new System.Drawing.Point(173, 262);
            this.m_CheckBoxPkEndMarkers.Margin = new System.Windows.Forms.Padding(4);
            this.m_CheckBoxPkEndMarkers.Name = "m_CheckBoxPkEndMarkers";
            this.m_CheckBoxPkEndMarkers.Size = new System.Drawing.Size(142, 21);
            this.m_CheckBoxPkEndMarkers.TabIndex = 19;
            this.m_CheckBoxPkEndMarkers.Text = "Peak end markers";
            // 
            // m_CheckBoxBaselineCalPts
            // 
            this.m_CheckBoxBaselineCalPts.AutoSize = true;
            this.m_CheckBoxBaselineCalPts.Location = new System.Drawing.Point(399, 232);
            this.m_CheckBoxBaselineCalPts.Margin = new System.Windows.Forms.Padding(4);
            this.m_CheckBoxBaselineCalPts.Name = "m_CheckBoxBaselineCalPts";
            this.m_CheckBoxBaselineCalPts.Size = new System.Drawing.Size(194, 21);
            this.m_CheckBoxBaselineCalPts.TabIndex = 18;
            this.m_CheckBoxBaselineCalPts.Text = "Baseline calculation points";
            // 
            // m_LabelPeakHt
            // 
            this.m_LabelPeakHt.AutoSize = true;
            this.m_LabelPeakHt.Location = new System.Drawing.Point(4, 297);
            this.m_LabelPeakHt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPeakHt.Name = "m_LabelPeakHt";
            this.m_LabelPeakHt.Size = new System.Drawing.Size(120, 17);
            this.m_LabelPeakHt.TabIndex = 19;
            this.m_LabelPeakHt.Text = "Peak highlighting:";
            // 
            // m_ChkBoxArrow
            // 
            this.m_ChkBoxArrow.AutoSize = true;
            this.m_ChkBoxArrow.Location = new System.Drawing.Point(173, 296);
            this.m_ChkBoxArrow.Margin = new System.Windows.Forms.Padding(4);
            this.m_ChkBoxArrow.Name = "m_ChkBoxArrow";
            this.m_ChkBoxArrow.Size = new System.Drawing.Size(63, 21);
            this.m_ChkBoxArrow.TabIndex = 21;
            this.m_ChkBoxArrow.Text = "Arrow";
            // 
            // m_ChkBoxLines
            // 
            this.m_ChkBoxLines.AutoSize = true;
            this.m_ChkBoxLines.Location = new System.Drawing.Point(309, 296);
            this.m_ChkBoxLines.Margin = new System.Windows.Forms.Padding(4);
            this.m_ChkBoxLines.Name = "m_ChkBoxLines";
            this.m_ChkBoxLines.Size = new System.Drawing.Size(61, 21);
            this.m_ChkBoxLines.TabIndex = 22;
            this.m_ChkBoxLines.Text = "Lines";
            // 
            // m_ChkBoxBold
            // 
            this.m_ChkBoxBold.AutoSize = true;
            this.m_ChkBoxBold.Location = new System.Drawing.Point(438, 296);
            this.m_ChkBoxBold.Margin = new System.Windows.Forms.Padding(4);
            this.m_ChkBoxBold.Name = "m_ChkBoxBold";
            this.m_ChkBoxBold.Size = new System.Drawing.Size(55, 21);
            this.m_ChkBoxBold.TabIndex = 23;
            this.m_ChkBoxBold.Text = "Bold";
            // 
            // m_LabelTimeSeg
            // 
            this.m_LabelTimeSeg.AutoSize = true;
            this.m_LabelTimeSeg.Location = new System.Drawing.Point(4, 331);
            this.m_LabelTimeSeg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelTimeSeg.Name = "m_LabelTimeSeg";
            this.m_LabelTimeSeg.Size = new System.Drawing.Size(156, 17);
            this.m_LabelTimeSeg.TabIndex = 23;
            this.m_LabelTimeSeg.Text = "Time segment markers:";
            // 
            // m_RadioBtnNone
            // 
            this.m_RadioBtnNone.AutoSize = true;
            this.m_RadioBtnNone.Location = new System.Drawing.Point(7, 4);
            this.m_RadioBtnNone.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnNone.Name = "m_RadioBtnNone";
            this.m_RadioBtnNone.Size = new System.Drawing.Size(60, 21);
            this.m_RadioBtnNone.TabIndex = 24;
            this.m_RadioBtnNone.Text = "None";
            // 
            // m_RadioBtnLine
            // 
            this.m_RadioBtnLine.AutoSize = true;
            this.m_RadioBtnLine.Location = new System.Drawing.Point(144, 3);
            this.m_RadioBtnLine.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnLine.Name = "m_RadioBtnLine";
            this.m_RadioBtnLine.Size = new System.Drawing.Size(53, 21);
            this.m_RadioBtnLine.TabIndex = 25;
            this.m_RadioBtnLine.Text = "Line";
            // 
            // m_RadioBtnLblLine
            // 
            this.m_RadioBtnLblLine.AutoSize = true;
            this.m_RadioBtnLblLine.Location = new System.Drawing.Point(273, 3);
            this.m_RadioBtnLblLine.Margin = new System.Windows.Forms.Padding(4);
            this.m_RadioBtnLblLine.Name = "m_RadioBtnLblLine";
            this.m_RadioBtnLblLine.Size = new System.Drawing.Size(103, 21);
            this.m_RadioBtnLblLine.TabIndex = 26;
            this.m_RadioBtnLblLine.Text = "Labeled line";
            // 
            // m_LabelPlotLines
            // 
            this.m_LabelPlotLines.AutoSize = true;
            this.m_LabelPlotLines.Location = new System.Drawing.Point(6, 110);
            this.m_LabelPlotLines.Name = "m_LabelPlotLines";
            this.m_LabelPlotLines.Size = new System.Drawing.Size(69, 17);
            this.m_LabelPlotLines.TabIndex = 34;
            this.m_LabelPlotLines.Text = "Plot lines:";
            // 
            // m_ComboPlotLines
            // 
            this.m_ComboPlotLines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPlotLines.FormattingEnabled = true;
            this.m_ComboPlotLines.Location = new System.Drawing.Point(173, 107);
            this.m_ComboPlotLines.Name = "m_ComboPlotLines";
            this.m_ComboPlotLines.Size = new System.Drawing.Size(190, 24);
            this.m_ComboPlotLines.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(175, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 3);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(173, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 3);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(175, 99);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 3);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(174, 135);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(410, 3);
            this.groupBox4.TabIndex = 39;
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(174, 222);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(410, 3);
            this.groupBox5.TabIndex = 40;
            this.groupBox5.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(173, 286);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(410, 3);
            this.groupBox6.TabIndex = 41;
            this.groupBox6.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(173, 318);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(410, 3);
            this.groupBox7.TabIndex = 42;
            this.groupBox7.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_RadioBtnMin);
            this.panel1.Controls.Add(this.m_RadioBtnSec);
            this.panel1.Controls.Add(this.m_RadioBtnScans);
            this.panel1.Location = new System.Drawing.Point(154, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 24);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_RadioBtnNone);
            this.panel2.Controls.Add(this.m_RadioBtnLine);
            this.panel2.Controls.Add(this.m_RadioBtnLblLine);
            this.panel2.Location = new System.Drawing.Point(166, 324);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(407, 32);
            this.panel2.TabIndex = 43;
            // 
            // m_LabelSNR
            // 
            this.m_LabelSNR.AutoSize = true;
            this.m_LabelSNR.Location = new System.Drawing.Point(6, 363);
            this.m_LabelSNR.Name = "m_LabelSNR";
            this.m_LabelSNR.Size = new System.Drawing.Size(87, 17);
            this.m_LabelSNR.TabIndex = 45;
            this.m_LabelSNR.Text = "SNR results:";
            // 
            // m_CheckBoxShowInTitle
            // 
            this.m_CheckBoxShowInTitle.AutoSize = true;
            this.m_CheckBoxShowInTitle.Location = new System.Drawing.Point(173, 362);
            this.m_CheckBoxShowInTitle.Name = "m_CheckBoxShowInTitle";
            this.m_CheckBoxShowInTitle.Size = new System.Drawing.Size(102, 21);
            this.m_CheckBoxShowInTitle.TabIndex = 47;
            this.m_CheckBoxShowInTitle.Text = "Show in title";
            // 
            // m_CheckBoxBoldNoiseReg
            // 
            this.m_CheckBoxBoldNoiseReg.AutoSize = true;
            this.m_CheckBoxBoldNoiseReg.Location = new System.Drawing.Point(309, 364);
            this.m_CheckBoxBoldNoiseReg.Name = "m_CheckBoxBoldNoiseReg";
            this.m_CheckBoxBoldNoiseReg.Size = new System.Drawing.Size(144, 21);
            this.m_CheckBoxBoldNoiseReg.TabIndex = 48;
            this.m_CheckBoxBoldNoiseReg.Text = "Bold noise regions";
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(173, 356);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(410, 3);
            this.groupBox8.TabIndex = 48;
            this.groupBox8.TabStop = false;
            // 
            // m_ComboPeakFillStyle
            // 
            this.m_ComboPeakFillStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPeakFillStyle.FormattingEnabled = true;
            this.m_ComboPeakFillStyle.Location = new System.Drawing.Point(226, 231);
            this.m_ComboPeakFillStyle.Name = "m_ComboPeakFillStyle";
            this.m_ComboPeakFillStyle.Size = new System.Drawing.Size(137, 24);
            this.m_ComboPeakFillStyle.TabIndex = 17;
            // 
            // lblPeakFillStyle
            // 
            this.lblPeakFillStyle.AutoSize = true;
            this.lblPeakFillStyle.Location = new System.Drawing.Point(170, 235);
            this.lblPeakFillStyle.Name = "lblPeakFillStyle";
            this.lblPeakFillStyle.Size = new System.Drawing.Size(57, 17);
            this.lblPeakFillStyle.TabIndex = 50;
            this.lblPeakFillStyle.Text = "Peak fill";
            // 
            // m_ChkBoxLblTopPlot
            // 
            this.m_ChkBoxLblTopPlot.AutoSize = true;
            this.m_ChkBoxLblTopPlot.Location = new System.Drawing.Point(173, 175);
            this.m_ChkBoxLblTopPlot.Name = "m_ChkBoxLblTopPlot";
            this.m_ChkBoxLblTopPlot.Size = new System.Drawing.Size(143, 21);
            this.m_ChkBoxLblTopPlot.TabIndex = 14;
            this.m_ChkBoxLblTopPlot.Text = "Label top plot only";
            this.m_ChkBoxLblTopPlot.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxAllowOvrlpwthOthLbl
            // 
            this.m_ChkBoxAllowOvrlpwthOthLbl.AutoSize = true;
            this.m_ChkBoxAllowOvrlpwthOthLbl.Location = new System.Drawing.Point(173, 200);
            this.m_ChkBoxAllowOvrlpwthOthLbl.Name = "m_ChkBoxAllowOvrlpwthOthLbl";
            this.m_ChkBoxAllowOvrlpwthOthLbl.Size = new System.Drawing.Size(216, 21);
            this.m_ChkBoxAllowOvrlpwthOthLbl.TabIndex = 16;
            this.m_ChkBoxAllowOvrlpwthOthLbl.Text = "Allow overlap with other labels";
            this.m_ChkBoxAllowOvrlpwthOthLbl.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxVerticalLbls
            // 
            this.m_ChkBoxVerticalLbls.AutoSize = true;
            this.m_ChkBoxVerticalLbls.Location = new System.Drawing.Point(399, 175);
            this.m_ChkBoxVerticalLbls.Name = "m_ChkBoxVerticalLbls";
            this.m_ChkBoxVerticalLbls.Size = new System.Drawing.Size(115, 21);
            this.m_ChkBoxVerticalLbls.TabIndex = 15;
            this.m_ChkBoxVerticalLbls.Text = "Vertical labels";
            this.m_ChkBoxVerticalLbls.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(273, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "(Retention time values)";
            // 
            // ChromDisplayControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_ChkBoxLblTopPlot);
            this.Controls.Add(this.m_ChkBoxVerticalLbls);
            this.Controls.Add(this.m_ComboPeakFillStyle);
            this.Controls.Add(this.m_ChkBoxAllowOvrlpwthOthLbl);
            this.Controls.Add(this.lblPeakFillStyle);
            this.Controls.Add(this.m_LabelSNR);
            this.Controls.Add(this.m_CheckBoxShowInTitle);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.m_CheckBoxBoldNoiseReg);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.m_ChkBoxBold);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.m_ChkBoxArrow);
            this.Controls.Add(this.m_CheckBoxBaselineCalPts);
            this.Controls.Add(this.m_CheckBoxPkBaselines);
            this.Controls.Add(this.m_ChkBoxLines);
            this.Controls.Add(this.m_ComboPlotLines);
            this.Controls.Add(this.m_CheckBoxPkEndMarkers);
            this.Controls.Add(this.m_LabelPlotLines);
            this.Controls.Add(this.m_ComboSecPeakLbl);
            this.Controls.Add(this.m_UpDownPanes);
            this.Controls.Add(this.m_ComboPriPeakLbl);
            this.Controls.Add(this.m_UpDownPrecValue);
            this.Controls.Add(this.m_LabelAnnotations);
            this.Controls.Add(this.m_LabelTimeSeg);
            this.Controls.Add(this.m_LabelPkLbl);
            this.Controls.Add(this.M_LabelPanes);
            this.Controls.Add(this.m_LabelPeakHt);
            this.Controls.Add(this.m_LabelPrec);
            this.Controls.Add(this.m_LabelUnits);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChromDisplayControl";
            this.Size = new System.Drawing.Size(594, 387);
            this.Controls.SetChildIndex(this.m_LabelUnits, 0);
            this.Controls.SetChildIndex(this.m_LabelPrec, 0);
            this.Controls.SetChildIndex(this.m_LabelPeakHt, 0);
            this.Controls.SetChildIndex(this.M_LabelPanes, 0);
            this.Controls.SetChildIndex(this.m_LabelPkLbl, 0);
            this.Controls.SetChildIndex(this.m_LabelTimeSeg, 0);
            this.Controls.SetChildIndex(this.m_LabelAnnotations, 0);
            this.Controls.SetChildIndex(this.m_UpDownPrecValue, 0);
            this.Controls.SetChildIndex(this.m_ComboPriPeakLbl, 0);
            this.Controls.SetChildIndex(this.m_UpDownPanes, 0);
            this.Controls.SetChildIndex(this.m_ComboSecPeakLbl, 0);
            this.Controls.SetChildIndex(this.m_LabelPlotLines, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxPkEndMarkers, 0);
            this.Controls.SetChildIndex(this.m_ComboPlotLines, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxLines, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxPkBaselines, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxBaselineCalPts, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxArrow, 0);
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxBold, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.groupBox7, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxBoldNoiseReg, 0);
            this.Controls.SetChildIndex(this.groupBox8, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxShowInTitle, 0);
            this.Controls.SetChildIndex(this.m_LabelSNR, 0);
            this.Controls.SetChildIndex(this.lblPeakFillStyle, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxAllowOvrlpwthOthLbl, 0);
            this.Controls.SetChildIndex(this.m_ComboPeakFillStyle, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxVerticalLbls, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxLblTopPlot, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanes)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Caption for the unit radios; its text is fixed in the designer.
        /// </summary>
        private Label m_LabelUnits;
        private RadioButton m_RadioBtnMin;
        private RadioButton m_RadioBtnSec;
        private RadioButton m_RadioBtnScans;
        /// <summary>
        /// Besides its caption, this label carries the change icon raised when precision for an
        /// unselected unit differs from the original.
        /// </summary>
        private System.Windows.Forms.Label m_LabelPrec;
        /// <summary>
        /// Shows the digits for the selected unit. Its Tag moves between the three digit keys, and
        /// its range moves between the open long range and 0 to 20.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_UpDownPrecValue;
        private System.Windows.Forms.Label M_LabelPanes;
        /// <summary>
        /// The designer maximum of 10000 and value of 1 are replaced by the constructor's open
        /// range and by loaded counts.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_UpDownPanes;
        private System.Windows.Forms.Label m_LabelPkLbl;
        /// <summary>
        /// Items come from the primary label parameter's ValueChoices, so the selected index maps
        /// straight back to a ResultAttribute.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboPriPeakLbl;
        private System.Windows.Forms.ComboBox m_ComboSecPeakLbl;
        private System.Windows.Forms.Label m_LabelAnnotations;
        private CheckBox m_CheckBoxPkBaselines;
        private CheckBox m_CheckBoxPkEndMarkers;
        private CheckBox m_CheckBoxBaselineCalPts;
        private Label m_LabelPeakHt;
        private CheckBox m_ChkBoxArrow;
        private CheckBox m_ChkBoxLines;
        private CheckBox m_ChkBoxBold;
        private Label m_LabelTimeSeg;
        private RadioButton m_RadioBtnNone;
        private RadioButton m_RadioBtnLine;
        private RadioButton m_RadioBtnLblLine;
        private Label m_LabelPlotLines;
        /// <summary>
        /// Items come from the line preference's ValueChoices, so the selected index maps straight
        /// back to a LinePreference.
        /// </summary>
        private ComboBox m_ComboPlotLines;

        /// <summary>
        /// Each of these boxes is 410 by 3 pixels and holds no child controls.
        /// </summary>
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox groupBox7;

        /// <summary>
        /// panel1 holds the unit radios and panel2 the time segment radios. Each panel makes its
        /// three radios a mutually exclusive group, independent of the other panel.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Label m_LabelSNR;

        /// <summary>
        /// Read and written only through IParamControl.ShowErrorProviderIcons; starts true.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        private CheckBox m_CheckBoxShowInTitle;
        private CheckBox m_CheckBoxBoldNoiseReg;
        private GroupBox groupBox8;
        /// <summary>
        /// Its items are the three fill style strings, rebuilt on every load.
        /// </summary>
        private ComboBox m_ComboPeakFillStyle;
        private Label lblPeakFillStyle;
        private CheckBox m_ChkBoxLblTopPlot;
        private CheckBox m_ChkBoxAllowOvrlpwthOthLbl;
        private CheckBox m_ChkBoxVerticalLbls;
        /// <summary>
        /// Shows "(Retention time values)" next to the precision box.
        /// </summary>
        private Label label1;
    }
}
