/*
 * A Windows Forms panel edits four pairs of original and current parameter sets for the
 * deconvoluted spectrum display: mass display digits, the maximum pane count, the primary and
 * secondary peak labels with three label flags, and the plot line preference. The container passes
 * these pairs in through ParameterSets, and the setter stores them, fills the controls, marks
 * values that differ from the originals and validates. Each user edit handler writes the new value
 * into the current set and then calls CheckForChangesAndSetIcon and ValidateCurrentParameterSet,
 * so the icons and ErrorMessage follow every change. The two numeric boxes undo input they cannot
 * accept, show a warning and set their arrow Increment to zero until m_Timer ticks. Typing in
 * either box raises PartialDataChangeEvent asynchronously, and PopulateUIControl detaches every
 * handler while it writes the controls so that loading values does not write back into the sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Implements user control and associated parameter sets for Inline Paramters Dialog, Deconvoluted Spectra tab
    /// </summary>
    public class DeconvolutedSpecDisplayControl : BaseUIParamControl, IParamControl
    {
        //for tracing
        static private System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("DeconvolutedSpecDisplayControl", "DeconvolutedSpecDisplayControl debugging");

        //for validation
        const string m_PrecDigitLimitStr = "Value must be an integer >=0 and <=20";

        //store Original and Current Parameter sets
        PSetPrecision m_OriginalPrecision;
        /// <summary>
        /// The current sets are the ones the handlers change in place, and the original sets are
        /// only read, as the baseline that CheckForChangesAndSetIcon compares against. Each pair is
        /// assigned together in the ParameterSets setter, and only when both objects have the same
        /// set type.
        /// </summary>
        PSetPrecision m_CurrentPrecision;
        PSetPaneCount m_OriginalPaneCount;
        PSetPaneCount m_CurrentPaneCount;
        PSetMsPeakLabel m_OriginalPeakLabel;
        PSetMsPeakLabel m_CurrentPeakLabel;
        /// <summary>
        /// The line definition pair goes in slot 3 of m_PSets. Slot 0 holds precision, slot 1 pane
        /// count and slot 2 peak label. The pair drives only m_ComboPlotLines.
        /// </summary>
        PSetLineDefinitions m_OriginalLineDefinition;
        PSetLineDefinitions m_CurrentLineDefinition;

        //tooltip
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTipPrecValue;
        
        /// <summary>
        /// Constructor for DeconvolutedSpecDisplayControl class
        /// </summary>
        public DeconvolutedSpecDisplayControl()
        {
            // The order matters here. InitializeComponent creates the controls before they are
            // tagged and given wide ranges, and the handlers are attached only after those ranges
            // are set, so the range change does not reach the parameter sets.
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //Required for Windows Form Designer
                InitializeComponent();
                
                //associate controls with their corresponding Paramaters
                AssociateControlsWithParameters();

                // NumericUpDown throws when Value is set outside Minimum..Maximum. Both boxes
                // therefore start with the widest long range, so any stored number can be loaded
                // later. This also replaces the designer's 0..10000 default range for the pane
                // box.
                m_UpDownPrecValue.Minimum = new decimal(Int64.MinValue);
                m_UpDownPrecValue.Maximum = new decimal(Int64.MaxValue);
                
                m_UpDownPanesResults.Minimum = new decimal(Int64.MinValue);
                m_UpDownPanesResults.Maximum = new decimal(Int64.MaxValue);

                //event handlers
                AssignEventHandlers();

                //tool tip for m_UpDownPrecValue
                m_ToolTipPrecValue = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();
                // The precision and pane boxes each get their own tooltip manager. The combos and
                // checkboxes share the base-class m_ToolTip instead.
                m_ToolTipPrecValue.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
                m_ToolTipPanesRes = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();
                m_ToolTipPanesRes.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;

                // This allocates four slots, filled by index in the ParameterSets setter: 0
                // precision, 1 pane count, 2 peak label, 3 line definitions. The getter returns
                // this same array.
                m_PSets = new PSetReferences[4];
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }

        }

        #region Public methods

        /// <summary>
        /// Forces validation using Windows Forms focus event processing
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // DoForcedValidation is a base-class member. This explicit interface method only
                // adds the start and finish trace lines around it.
                DoForcedValidation();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Called by container to test whether Original and Current Parameter sets are equal. This is used to determine whether the container's Apply and Defaults buttons should be enabled or disabled.
        /// </summary>
        /// <returns>true if the parameter set values (as determined by a call to the ParameterSet.ValueEquals() method) of the UI control's Original and Current parameter sets are the same.  Returns false otherwise.</returns>
        bool IParamControl.AreParameterSetsEqual()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The equality test over all original and current pairs is done by the base-class
                // AreAllParameterSetsEqual. The container uses the result to decide whether Apply
                // and Defaults are enabled.
                return AreAllParameterSetsEqual();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Called by container to set the current UI settings to defaults
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Nothing is redrawn unless the base-class reset to defaults reports true. When it
                // does, the controls are refilled from the current sets, which now hold the
                // defaults.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentPrecision, m_CurrentPaneCount, m_CurrentPeakLabel, m_CurrentLineDefinition);
                    CheckForChangesAndSetIcon();
                    // All error marks are cleared before ValidateCurrentParameterSet runs. After
                    // it, only controls whose sets still fail validation show an error; marks from
                    // an earlier invalid entry are gone.
                    ResetPrecErrorState();
                    ResetPaneCountErrorState();
                    ResetPeakLabelErrorState();
                    ResetLineDefintionErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Called by container to retrieve the error string to display 
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                // m_ErrorInfo is passed by ref to UIControlUtilities.ProcessInvalidParameter in
                // ValidateCurrentParameterSet, so this returns whatever message the last failed
                // validation left there.
                return m_ErrorInfo;
            }
        }

        /// <summary>
        /// Called by container to determine validity of UI state.
        /// </summary>
        /// <returns>true if the Current Parameter Set represents valid data, false otherwise</returns>
        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // AreCurrentSetsValid comes from the base class. This method only wraps it with
                // tracing.
                return AreCurrentSetsValid();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Called by container to reset the current UI settings to initial
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // This follows the same sequence as Default, except that the base-class
                // ResetUIControl decides whether the current sets were restored from the
                // originals.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentPrecision, m_CurrentPaneCount, m_CurrentPeakLabel, m_CurrentLineDefinition);
                    CheckForChangesAndSetIcon();
                    ResetPrecErrorState();
                    ResetPaneCountErrorState();
                    ResetPeakLabelErrorState();
                    ResetLineDefintionErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Gets or sets the collection of PSetReferences containing Original and Current parameter sets to they UI control is bound to
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                // The getter returns the four-slot array built in the constructor and filled by
                // the setter.
                return m_PSets;
            }
            set
            {
                System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Start);
                // A null array leaves every stored set and control as it was.
                if (value == null)
                {
                    System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
                    return;
                }

                PSetPrecision psetOriginalPrecision = null;
                PSetPrecision psetCurrentPrecision = null;
                PSetPaneCount psetOriginalPaneCount = null;
                PSetPaneCount psetCurrentPaneCount = null;
                PSetMsPeakLabel psetOriginalPeakLabel = null;
                PSetMsPeakLabel psetCurrentPeakLabel = null;
                PSetLineDefinitions psetOriginalLineDefinition = null;
                PSetLineDefinitions psetCurrentLineDefinition = null;
                
                // Each incoming reference is tried against all four set types. A type is taken
                // only when both OriginalPSet and CurrentPSet cast to it. If two references carry
                // the same type, the later one in the array replaces the earlier one in both the
                // fields and m_PSets.
                foreach (PSetReferences psetRef in value)
                {
                    // The as-cast gives null for other set types, so a reference of one type falls
                    // through the other three checks without effect.
                    psetOriginalPrecision = psetRef.OriginalPSet as PSetPrecision;
                    if (psetOriginalPrecision != null)
                    {
                        psetCurrentPrecision = psetRef.CurrentPSet as PSetPrecision;
                        if (psetCurrentPrecision != null)
                        {
                            m_OriginalPrecision = psetOriginalPrecision;
                            m_CurrentPrecision = psetCurrentPrecision;
                            m_PSets[0].OriginalPSet = m_OriginalPrecision;
                            m_PSets[0].CurrentPSet = m_CurrentPrecision;
                        }
                    }

                    psetOriginalPaneCount = psetRef.OriginalPSet as PSetPaneCount;
                    if (psetOriginalPaneCount != null)
                    {
                        psetCurrentPaneCount = psetRef.CurrentPSet as PSetPaneCount;
                        if (psetCurrentPaneCount != null)
                        {
                            m_OriginalPaneCount = psetOriginalPaneCount;
                            m_CurrentPaneCount = psetCurrentPaneCount;
                            m_PSets[1].OriginalPSet = m_OriginalPaneCount;
                            m_PSets[1].CurrentPSet = m_CurrentPaneCount;
                        }
                    }
                    
                    psetOriginalPeakLabel = psetRef.OriginalPSet as PSetMsPeakLabel;
                    if (psetOriginalPeakLabel != null)
                    {
                        psetCurrentPeakLabel = psetRef.CurrentPSet as PSetMsPeakLabel;
                        if (psetCurrentPeakLabel != null)
                        {
                            m_OriginalPeakLabel = psetOriginalPeakLabel;
                            m_CurrentPeakLabel = psetCurrentPeakLabel;
                            m_PSets[2].OriginalPSet = m_OriginalPeakLabel;
                            m_PSets[2].CurrentPSet = m_CurrentPeakLabel;
                        }
                    }
                    
                    psetOriginalLineDefinition = psetRef.OriginalPSet as PSetLineDefinitions;
                    if (psetOriginalLineDefinition  != null)
                    {
                        psetCurrentLineDefinition = psetRef.CurrentPSet as PSetLineDefinitions ;
                        if (psetCurrentLineDefinition != null)
                        {
                            m_OriginalLineDefinition = psetOriginalLineDefinition;
                            m_CurrentLineDefinition = psetCurrentLineDefinition;
                            m_PSets[3].OriginalPSet = m_OriginalLineDefinition;
                            m_PSets[3].CurrentPSet = m_CurrentLineDefinition;
                        }
                    }

                }

                // The controls are filled only once all four originals are known. A partial array
                // only records what it matched; the UI waits until a later assignment completes
                // the set.
                if (m_OriginalPrecision != null && m_OriginalPaneCount != null && m_OriginalPeakLabel != null && m_OriginalLineDefinition != null)
                {
                    PopulateUIControl(m_CurrentPrecision, m_CurrentPaneCount, m_CurrentPeakLabel,m_CurrentLineDefinition );
                    CheckForChangesAndSetIcon();
                    // Validation runs after the change icons are set, so a failing control can
                    // show its error mark over the change mark.
                    ValidateCurrentParameterSet();	// for error provider
                    
                    // Clearing the flag lets ThrowPartialDataChangeEvent raise
                    // PartialDataChangeEvent again on the next key press in a numeric box after a
                    // new load.
                    m_EventRaised = false;
                }

                System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
                	
            }
        }

        /// <summary>
        /// Gets or sets a flag determining whether to show the error provider icons
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return m_ShowErrorProviderIcons;
            }
            set
            {
                // The flag is stored here. This class never reads m_ShowErrorProviderIcons itself.
                m_ShowErrorProviderIcons = value;
            }
        }

        /// <summary>
        /// This event is fired in this way
        ///		when user toggles from valid to invalid, event is fired as soon as focus is lost
        ///		subsequent invalid entries will cause the event to be fired with each key press
        ///		when user toggles from invalid to valid, event is immediately fired, 
        ///		subsequent valid entries will cause the event to be fired with each key press
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion


        #region Methods for this class
        
        /// <summary>
        /// Associate controls with parameters
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Each editing control's Tag is set to the key of the parameter it edits. These are
            // the same keys used elsewhere in this class to index the sets, such as the precision
            // key built from Mass and InCurrentMassUnits.
            m_UpDownPrecValue.Tag = PSetPrecision.Key(DataValueType.Mass, DataUnit.InCurrentMassUnits);
            m_UpDownPanesResults.Tag = PSetPaneCount.KeyDeconvolutedMsResultPlots;
            m_ComboPlotLines.Tag = PSetLineDefinitions.KeyDeconvolutedMsLinePreference;
            m_ComboPriPeakLbl.Tag = PSetMsPeakLabel.KeyPrimaryPeakLabel;
            m_ComboSecPeakLbl.Tag = PSetMsPeakLabel.KeySecondaryPeakLabel;
            m_ChkBoxLblTopPlot.Tag = PSetMsPeakLabel.KeyLabelTopPlotOnly;
            m_ChkBoxVerticalLbls.Tag = PSetMsPeakLabel.KeyVerticalLabels;
            m_ChkBoxAllowOvrlpwthOthLbl.Tag = PSetMsPeakLabel.KeyAllowLabelCollisions;

        }

        /// <summary>
        /// AssignEventHandlers
        /// </summary>
        private void AssignEventHandlers( )
        {
            // For both numeric boxes, Validating checks the typed text when focus leaves, and
            // ValueChanged handles arrow steps and committed values. Both can write into the
            // current sets.
            m_UpDownPrecValue.Validating += new System.ComponentModel.CancelEventHandler(this.m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged += new EventHandler(this.m_UpDownPrecValue_ValueChanged);
            
            m_UpDownPanesResults.Validating += new System.ComponentModel.CancelEventHandler(this.m_UpDownPanesResults_Validating);
            m_UpDownPanesResults.ValueChanged += new EventHandler(this.m_UpDownPanesResults_ValueChanged);
            
            m_ComboPriPeakLbl.SelectedIndexChanged += new EventHandler(this.m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged += new EventHandler(this.m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPlotLines.SelectedIndexChanged += new EventHandler(this.m_ComboPlotLines_SelectedIndexChanged);

            // Key presses in either numeric box go to one handler, which uses sender to tell the
            // boxes apart.
            m_UpDownPanesResults.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            
            // The checkboxes use Click rather than CheckedChanged. Setting Checked in code does
            // not raise Click, so only user clicks write the flags back.
            m_ChkBoxLblTopPlot.Click += new EventHandler(this.m_ChkBoxLblTopPlot_Click);
            m_ChkBoxVerticalLbls.Click += new EventHandler(this.m_ChkBoxVerticalLbls_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click += new EventHandler(this.m_ChkBoxAllowOvrlpwthOthLbl_Click);

            // The timer tick restores the arrow Increment that the error paths set to zero.
            m_Timer.Tick += new EventHandler(this.m_Timer_Tick);
        
        }

        /// <summary>
        /// DisableEventHandlers
        /// </summary>
        private void DisableEventHandlers()
        {
            // Each removal builds a new delegate for the same method and instance. Delegate
            // equality matches it to the attached one, so this undoes exactly what
            // AssignEventHandlers added.
            m_UpDownPrecValue.Validating -= new System.ComponentModel.CancelEventHandler(this.m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged -= new EventHandler(this.m_UpDownPrecValue_ValueChanged);
            
            m_UpDownPanesResults.Validating -= new System.ComponentModel.CancelEventHandler(this.m_UpDownPanesResults_Validating);
            m_UpDownPanesResults.ValueChanged -= new EventHandler(this.m_UpDownPanesResults_ValueChanged);

            m_ComboPriPeakLbl.SelectedIndexChanged -= new EventHandler(this.m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged -= new EventHandler(this.m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPlotLines.SelectedIndexChanged -= new EventHandler(this.m_ComboPlotLines_SelectedIndexChanged);
            
            m_UpDownPanesResults.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);

            m_ChkBoxLblTopPlot.Click -= new EventHandler(this.m_ChkBoxLblTopPlot_Click);
            m_ChkBoxVerticalLbls.Click -= new EventHandler(this.m_ChkBoxVerticalLbls_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click -= new EventHandler(this.m_ChkBoxAllowOvrlpwthOthLbl_Click);
            
            // Detaching Tick too means a pending warning tick cannot restore the Increments while
            // PopulateUIControl is writing controls.
            m_Timer.Tick -= new EventHandler(this.m_Timer_Tick);
        }

        /// <summary>
        /// FillPlotLinesComboBox
        /// </summary>
        /// <param name="psetLineDefinition"></param>
        private void FillPlotLinesComboBox(PSetLineDefinitions psetLineDefinition)
        {
            System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Start);

            // The combo is rebuilt only when the line preference parameter limits its values to a
            // fixed choice list. Otherwise its items are left as they are.
            EnumParameter<LinePreference> enumLineParam = psetLineDefinition[PSetLineDefinitions.KeyDeconvolutedMsLinePreference] as EnumParameter<LinePreference>;
            if (enumLineParam.RestrictValueToChoices)
            {
                m_ComboPlotLines.Items.Clear();
                foreach (LinePreference choice in enumLineParam.ValueChoices)
                {
                    // Items are added in ValueChoices order, so item index i maps back to
                    // ValueChoices[i] in m_ComboPlotLines_SelectedIndexChanged. The same
                    // GetEnumString call in PopulateUIControl builds the string used to select the
                    // stored value.
                    m_ComboPlotLines.Items.Add(BaseUtilities.GetEnumString(choice, DataValueType.Unknown, StringType.ToString, StringCasing.FirstUpper, true));
                }
            }

            System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
           
        }

        /// <summary>
        /// FillPeakLabelCombo
        /// </summary>
        /// <param name="psetPeakLabel"></param>
        private void FillPeakLabelCombo(PSetMsPeakLabel psetPeakLabel)
        {
            // fill in combo for m_ComboPriPeakLbl
            EnumParameter<ResultAttribute> pricbo = psetPeakLabel[PSetMsPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>;
            // IRADef.DisplayName turns each result attribute into the text shown in the combo.
            // PopulateUIControl and CheckForChangesAndSetIcon call it with the same casing, so
            // their strings match these items.
            IResultAttributeDefinitions IRADef = MsPeak.PeakAttributeDefs;

            if (pricbo.RestrictValueToChoices)
            {
                m_ComboPriPeakLbl.Items.Clear();
                // The primary list is built in ValueChoices order, which the selection handler
                // relies on to turn a combo index back into an attribute.
                foreach (ResultAttribute choice in pricbo.ValueChoices)
                {
                    m_ComboPriPeakLbl.Items.Add(IRADef.DisplayName(choice, StringCasing.FirstUpper));
                }
            }

            // fill in combo for m_ComboSecPeakLbl
            EnumParameter<ResultAttribute> seccbo = psetPeakLabel[PSetMsPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>;
            // The secondary combo is filled from its own parameter's choice list, which need not
            // be the same as the primary one.
            if (seccbo.RestrictValueToChoices)
            {
                m_ComboSecPeakLbl.Items.Clear();
                foreach (ResultAttribute choice in seccbo.ValueChoices)
                {
                    m_ComboSecPeakLbl.Items.Add(IRADef.DisplayName(choice, StringCasing.FirstUpper));
                }
            }

        }

        /// <summary>
        /// PopulateUIControl
        /// </summary>
        /// <param name="psetPrecision"></param>
        /// <param name="psetPaneCount"></param>
        private void PopulateUIControl(PSetPrecision psetPrecision, PSetPaneCount psetPaneCount, PSetMsPeakLabel psetPkLabel,PSetLineDefinitions psetLineDefinition)
        {
            try
            {
                // Handlers are detached first. Setting Checked, Value and SelectedItem below would
                // otherwise run the edit handlers, which write the loaded values back into the
                // sets and refresh icons part-way through the load.
                DisableEventHandlers();
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The three checkbox states are copied straight from the peak label set.
                m_ChkBoxLblTopPlot.Checked = psetPkLabel.LabelTopPlotOnly;
                m_ChkBoxVerticalLbls.Checked = psetPkLabel.VerticalLabels;
                m_ChkBoxAllowOvrlpwthOthLbl.Checked = psetPkLabel.AllowLabelCollisions;

                // Only the precision set is checked for null. The other three sets are used
                // directly.
                IPSetPrecision ipsetPrec = psetPrecision;
                // Restore the wide range first, since an earlier load may have narrowed it.
                m_UpDownPrecValue.Minimum = new Decimal(Int64.MinValue);
                m_UpDownPrecValue.Maximum = new Decimal(Int64.MaxValue);
                if (ipsetPrec != null)
                {
                    // The digit count, a long, goes through its string form into a decimal for the
                    // up-down Value. For example, 4 digits becomes "4" and then 4m.
                    m_UpDownPrecValue.Value = Decimal.Parse(ipsetPrec.GetPrecisionInfo(DataValueType.Mass,DataUnit.InCurrentMassUnits).Digits.ToString());
                }
                // The long pane count converts implicitly to decimal. The range was widened in the
                // constructor, so a large stored count still fits.
                m_UpDownPanesResults.Value = psetPaneCount.DeconvolutedMsResultPlots;
                // The 0..20 range is set only after Value has been assigned, while the range is
                // still wide, and only when that value lies within it, so an out-of-range value
                // stays shown. m_UpDownPrecValue_Validating checks typed text against these
                // limits, and m_PrecDigitLimitStr states the same bounds.
                if (m_UpDownPrecValue.Value >= 0 && m_UpDownPrecValue.Value <= 20)
                {
                    m_UpDownPrecValue.Minimum = new Decimal(0);
                    m_UpDownPrecValue.Maximum = new Decimal(20);
                }

                // The combos are filled before their SelectedItem is set, because a display string
                // can only select an item that already exists in the list.
                FillPeakLabelCombo(psetPkLabel);
                IResultAttributeDefinitions IRADef = MsPeak.PeakAttributeDefs;
                m_ComboPriPeakLbl.SelectedItem = IRADef.DisplayName(psetPkLabel.PrimaryPeakLabel, StringCasing.FirstUpper);
                m_ComboSecPeakLbl.SelectedItem = IRADef.DisplayName(psetPkLabel.SecondaryPeakLabel, StringCasing.FirstUpper);

                // The plot line list is rebuilt before its stored preference is selected, the same
                // way as the peak label combos.
                FillPlotLinesComboBox(psetLineDefinition);   
                m_ComboPlotLines.SelectedItem = BaseUtilities.GetEnumString(psetLineDefinition.DeconvolutedMsLinePreference, DataValueType.Unknown, StringType.ToString, StringCasing.FirstUpper, true);
         
                // Handlers are attached again only once every control holds the loaded values.
                AssignEventHandlers();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, exc.Message);
                // The exception is traced and rethrown to the caller.
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// ValidateCurrentParameterSet
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //validate precision parameters
                if (m_CurrentPrecision.Validate())
                    ResetPrecErrorState();
                else
                {
                    // The precision error is reported against the single mass parameter found by
                    // this key, whereas the other sets pass the whole set to the helper.
                    string paramName = PSetPrecision.Key(DataValueType.Mass, DataUnit.InCurrentMassUnits);
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPrecision[paramName]
                        , m_UpDownPrecValue
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTipPrecValue);
                }

                // The pane count set is validated by itself and reported against
                // m_UpDownPanesResults with that box's own tooltip.
                if (m_CurrentPaneCount.Validate())
                    ResetPaneCountErrorState();
                else
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPaneCount
                                , m_UpDownPanesResults
                                , m_ErrorProvider
                                , m_ChangeProvider
                                , m_WarningProvider
                                , ref m_ErrorInfo
                                , m_ToolTipPanesRes
                                );
                }

                //validate peak label parameters
                if (m_CurrentPeakLabel.Validate())
                    ResetPeakLabelErrorState();
                else
                {
                    // An invalid peak label set is reported on all five of its controls at once,
                    // because the set is validated as a whole rather than per field.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel
                        , m_ComboPriPeakLbl
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTip);
                    
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel
                        , m_ComboSecPeakLbl
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTip);
                    
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel
                        , m_ChkBoxLblTopPlot
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTip);
                    
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel
                        , m_ChkBoxAllowOvrlpwthOthLbl
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTip);
                    
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel
                        , m_ChkBoxVerticalLbls
                        , m_ErrorProvider
                        , m_ChangeProvider
                        , m_WarningProvider
                        , ref m_ErrorInfo
                        , m_ToolTip);

                }

                //line definition s
                if (m_CurrentLineDefinition.Validate())
                    ResetLineDefintionErrorState();
                else
                {
                    // The plot line combo is the only control reported for the line definition
                    // set.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentLineDefinition,
                        m_ComboPlotLines,
                        m_ErrorProvider,
                        m_ChangeProvider,
                        m_WarningProvider,
                        ref m_ErrorInfo,
                        m_ToolTip);
                }
                }
            catch (Exception exc)
            {
                // Exceptions are traced and not rethrown. A failed validation pass leaves whatever
                // marks were already set and never reaches the calling event handler.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, exc.Message);
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// ResetPrecErrorState
        /// </summary>
        private void ResetPrecErrorState()
        {
            m_ErrorProvider.SetError(m_UpDownPrecValue, "");
        }

        /// <summary>
        /// ResetPaneCountErrorState
        /// </summary>
        private void ResetPaneCountErrorState()
        {
            m_ErrorProvider.SetError(this.m_UpDownPanesResults, "");
        }

        /// <summary>
        /// ResetPeakLabelErrorState
        /// </summary>
        private void ResetPeakLabelErrorState()
        {
            m_ErrorProvider.SetError(m_ComboPriPeakLbl, "");
            m_ErrorProvider.SetError(m_ComboSecPeakLbl, "");
            m_ErrorProvider.SetError(m_ChkBoxLblTopPlot, "");
            m_ErrorProvider.SetError(m_ChkBoxVerticalLbls, "");
            m_ErrorProvider.SetError(m_ChkBoxAllowOvrlpwthOthLbl, "");
        }

        /// <summary>
        /// ResetLineDefintionErrorState
        /// </summary>
        private void ResetLineDefintionErrorState()
        {
            m_ErrorProvider.SetError(m_ComboPlotLines, "");

        }

        /// <summary>
        /// CheckForChangesAndSetIcon
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // oldVsCurrent holds each original value as display text for the helper, and is
                // reused for each control in turn.
                string oldVsCurrent;

                // Only the precision box has its icons cleared here before the check. The other
                // controls go straight to the helper.
                ClearIcons(m_UpDownPrecValue, m_ToolTip);
                // The original digit count is shown as plain digits. For example, 4 gives "4".
                oldVsCurrent = m_OriginalPrecision.GetPrecisionInfo(DataValueType.Mass,DataUnit.InCurrentMassUnits).Digits.ToString();
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPrecision, m_OriginalPrecision, m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTipPrecValue);

                // The original pane count is taken as its ExtendedValueString from the original
                // set's LongParameter.
                oldVsCurrent = ((m_OriginalPaneCount[PSetPaneCount.KeyDeconvolutedMsResultPlots] as LongParameter).ExtendedValueString); 
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPaneCount, m_OriginalPaneCount, m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTipPanesRes);

                // The original line preference is formatted with the same GetEnumString arguments
                // as the combo items, so it reads like a choice in the list.
                oldVsCurrent = BaseUtilities.GetEnumString(m_OriginalLineDefinition.DeconvolutedMsLinePreference, DataValueType.Unknown, StringType.ToString, StringCasing.FirstUpper, true);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentLineDefinition, m_OriginalLineDefinition, m_ComboPlotLines, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

                IResultAttributeDefinitions IRADef = MsPeak.PeakAttributeDefs; 
                // The peak label names are formatted the same way as the combo items from
                // FillPeakLabelCombo.
                oldVsCurrent = IRADef.DisplayName(m_OriginalPeakLabel.PrimaryPeakLabel , StringCasing.FirstUpper);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ComboPriPeakLbl, m_ErrorProvider , m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

                oldVsCurrent = IRADef.DisplayName(m_OriginalPeakLabel.SecondaryPeakLabel, StringCasing.FirstUpper);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ComboSecPeakLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

                // The checkbox baselines are shown as the words Checked or UnChecked rather than
                // true or false.
                oldVsCurrent = (m_OriginalPeakLabel.LabelTopPlotOnly == true) ? "Checked" : "UnChecked";
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxLblTopPlot, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

                oldVsCurrent = (m_OriginalPeakLabel.AllowLabelCollisions == true) ? "Checked" : "UnChecked";
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxAllowOvrlpwthOthLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

                oldVsCurrent = (m_OriginalPeakLabel.VerticalLabels == true) ? "Checked" : "UnChecked";
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxVerticalLbls, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldVsCurrent, m_ToolTip);

            }

            catch (Exception exc)
            {
                // Exceptions are traced and swallowed. An exception part-way through leaves later
                // controls with their previous icons.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, exc.Message);
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// Clear ErrorProvider, WarningProvider and ChangeProvider icons
        /// </summary>
        /// <param name="control">The Control for which the icons are to be cleared</param>
        /// <param name="tooltip"></param>
        private void ClearIcons(Control control, object tooltip)
        {
            // The three base-class providers are passed along, so callers only name the control
            // and its tooltip.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, tooltip);
        }

        /// <summary>
        /// Handle timer event fired by m_Timer
        /// </summary>
        /// <param name="sender">object that fired this event</param>
        /// <param name="e">EventArgs</param>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            // After the helper handles the timer, both numeric boxes get an arrow step of 1 again.
            // This ends the zero-step freeze set by the error and warning paths.
            UIControlUtilities.HandleTimerEvent(m_Timer);

            m_UpDownPanesResults.Increment = new Decimal(1);
            m_UpDownPrecValue.Increment = new Decimal(1);

        }

        /// <summary>
        /// m_ComboSecPeakLbl_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboSecPeakLbl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The selected index is used as a position in ValueChoices. This works because
                // FillPeakLabelCombo added the items in that order.
                int selInd = m_ComboSecPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> enumParam = m_CurrentPeakLabel[PSetMsPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>;

                // The selection is written to the set only for a restricted choice list. The icons
                // and validation still refresh either way.
                if (enumParam.RestrictValueToChoices)
                {
                    ResultAttribute[] values = enumParam.ValueChoices;
                    m_CurrentPeakLabel.SecondaryPeakLabel = values[selInd];
                }

                // Change marks are set before validation, the same order as every other edit
                // handler.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// m_ComboPriPeakLbl_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboPriPeakLbl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // This handler matches the secondary one but writes PrimaryPeakLabel.
                int selInd = m_ComboPriPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> enumParam = m_CurrentPeakLabel[PSetMsPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>;
                if (enumParam.RestrictValueToChoices)
                {
                    ResultAttribute[] values = enumParam.ValueChoices;
                    m_CurrentPeakLabel.PrimaryPeakLabel = values[selInd];
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// m_UpDownPanesResults_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_UpDownPanesResults_ValueChanged(object sender, System.EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Start);

            // Value is captured as text before anything is written. For example, 3m gives "3".
            string enteredValue = m_UpDownPanesResults.Value.ToString();
            long oldValue = m_CurrentPaneCount.DeconvolutedMsResultPlots ;

            // The helper receives the set, the key, the previous count, the long 1 and the box.
            // When it returns true, the usual refresh runs and nothing further is done here.
            if (UIControlUtilities.HandleMinMaxLongValForUpDownControl(m_CurrentPaneCount, PSetPaneCount.KeyDeconvolutedMsResultPlots, oldValue, 1L, m_UpDownPanesResults))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
                return;
            }

            try
            {
                // The decimal goes through its string form into a long. A whole value such as "7"
                // becomes 7, while a value with a fraction such as "2.5" raises FormatException.
                long newValue = Convert.ToInt64(m_UpDownPanesResults.Value.ToString());

                //assign control value to current pane count parameter
                m_CurrentPaneCount.DeconvolutedMsResultPlots = newValue;

                // Warnings are consulted only when the set now shows exactly the entered value. If
                // HandleWarnings returns false, the arrow step is set to zero and the icon refresh
                // is skipped until the timer tick.
                if (enteredValue == m_CurrentPaneCount.DeconvolutedMsResultPlots.ToString())
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesResults))
                    {
                        m_UpDownPanesResults.Increment = new Decimal(0);
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException formExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, formExc.Message);

                //validation failed, revert back to original value
                m_CurrentPaneCount.DeconvolutedMsResultPlots = oldValue;
                m_UpDownPanesResults.Value = oldValue;

                //clear error provider
                ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);

                // The message limits come from the original set's parameter. LimitString(true)
                // gives the text added after "Value must be ".
                string lmtStr = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeyDeconvolutedMsResultPlots].LimitString(true);

                m_WarningProvider.SetError(m_UpDownPanesResults, enteredValue + " is not a valid value. " + lmtStr);
                UIControlUtilities.SetToolTip(m_ToolTipPanesRes, m_UpDownPanesResults, enteredValue + " is not a valid value. " + lmtStr);

                // Starting the timer schedules m_Timer_Tick, which sets the zero Increment back to
                // 1.
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPanesResults.Increment = new Decimal(0);

            }
            catch (SystemException sysExc)
            {
                // Any other system exception, including an overflow from the long conversion or a
                // setter rejecting the count, is handled the same way. The warning text uses the
                // exception's own message instead of the limit text.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysExc.Message);

                //validation failed, revert back to original value
                m_CurrentPaneCount.DeconvolutedMsResultPlots = oldValue;
                m_UpDownPanesResults.Value = oldValue;

                //clear error provider
                ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);
                m_WarningProvider.SetError(m_UpDownPanesResults, enteredValue + " is not a valid value. " + sysExc.Message);
                UIControlUtilities.SetToolTip(m_ToolTipPanesRes, m_UpDownPanesResults, enteredValue + " is not a valid value. " + sysExc.Message);

                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPanesResults.Increment = new Decimal(0);
            }
            finally
            {
                System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
            }


        }
        

        /// <summary>
        /// m_UpDownPanesResults_Validating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_UpDownPanesResults_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Validating reads Text rather than Value, because typed text may not yet be committed
            // to Value when focus leaves.
            string enteredValue = m_UpDownPanesResults.Text;
            long oldValue = m_CurrentPaneCount.DeconvolutedMsResultPlots;
            // displayedValue is the set's current value string, taken before the typed number is
            // written, so the error paths can put it back in the box.
            string displayedValue = (m_CurrentPaneCount[PSetPaneCount.KeyDeconvolutedMsResultPlots] as LongParameter).ValueString; // Numerical string

            try
            {
                long test = Convert.ToInt64(m_UpDownPanesResults.Text);
                m_CurrentPaneCount.DeconvolutedMsResultPlots = test;

                // Warnings are checked only when the typed text equals the value already held. For
                // example, typing "3" over a stored 3 goes through HandleWarnings, and if that
                // returns false focus stays in the box.
                if (enteredValue == displayedValue)
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesResults))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException formExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, formExc.Message);

                //validation failed, revert back to origianl value
                m_CurrentPaneCount.DeconvolutedMsResultPlots = oldValue;
                string lmtStr = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeyDeconvolutedMsResultPlots].LimitString(true);
                // The helper sets the control's icons and tooltip and uses m_Timer, with the
                // "Value must be" limit text as the message.
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, lmtStr, m_ToolTipPanesRes);


                //change text to value from parameter as it has been reverted to original value
                m_UpDownPanesResults.Text = displayedValue;

                // Cancelling keeps focus in the pane box once the text has been restored.
                e.Cancel = true;


            }
            catch (SystemException sysExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysExc.Message);

                //validation failed, revert back to origianl value
                m_CurrentPaneCount.DeconvolutedMsResultPlots = oldValue;
                // Overflow or other system errors use the exception message instead of the limit
                // text.
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, sysExc.Message, m_ToolTipPanesRes);


                //change text to value from parameter as it has been reverted to original value
                m_UpDownPanesResults.Text = displayedValue;
                e.Cancel = true;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// This is the precision counterpart of m_UpDownPanesResults_ValueChanged. It edits the
        /// Mass digits entry of the current precision set through IPSetPrecision.
        /// </summary>
        private void m_UpDownPrecValue_ValueChanged(object sender, System.EventArgs e)
        {
            string enteredValue = m_UpDownPrecValue.Value.ToString();
            IPSetPrecision ipsetPrec = m_CurrentPrecision;
            IPrecisionInfo ipv = ipsetPrec.GetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits);
            // The digit count is captured before ipv.Digits is overwritten, so the revert paths
            // still have the earlier number.
            long oldDigits = ipv.Digits;
            
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                long test = Convert.ToInt64(m_UpDownPrecValue.Value.ToString());
                // The new count is written into the precision info and then stored back for Mass
                // in current mass units.
                ipv.Digits = test;
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits, ipv);

                // This compares the box text with the digits the set now reports. When
                // HandleWarnings returns false, the arrows freeze at step zero and the icon
                // refresh is skipped.
                if (enteredValue == ipv.Digits.ToString())
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue))
                    {
                        m_UpDownPrecValue.Increment = new Decimal(0);
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException formExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, formExc.Message);

                //validation failed, revert back to original value
                IPrecisionInfo ipvIn = new PrecisionInfo(DisplayPrecisionType.Absolute, oldDigits);
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits, ipvIn);
                m_UpDownPrecValue.Value = oldDigits;

                ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
                // The warning uses the fixed 0..20 message in m_PrecDigitLimitStr rather than a
                // limit read from the set.
                m_WarningProvider.SetError(m_UpDownPrecValue, enteredValue + " is not a valid value. " + m_PrecDigitLimitStr);
                UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, enteredValue + " is not a valid value. " + m_PrecDigitLimitStr);

                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPrecValue.Increment = new Decimal(0);
            }
            catch (SystemException sysExc)
            {
                // System exceptions, such as an overflow in the long conversion, take the same
                // revert path as a format error.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysExc.Message);

                //validation failed, revert back to original value
                IPrecisionInfo ipvIn = new PrecisionInfo(DisplayPrecisionType.Absolute, oldDigits);
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits, ipvIn);
                m_UpDownPrecValue.Value = oldDigits;

                ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
                m_WarningProvider.SetError(m_UpDownPrecValue, enteredValue + " is not a valid value. " + m_PrecDigitLimitStr);
                UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, enteredValue + " is not a valid value. " + m_PrecDigitLimitStr);

                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPrecValue.Increment = new Decimal(0);
            }
        }

        /// <summary>
        /// This checks the typed precision text when the box loses focus. Errors revert both the
        /// set and the text to the earlier digit count, and cancelling keeps focus in the box.
        /// </summary>
        private void m_UpDownPrecValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
            string enteredValue = m_UpDownPrecValue.Text;

            IPSetPrecision ipsetPrec = m_CurrentPrecision;
            IPrecisionInfo ipv = ipsetPrec.GetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits);
            // revertToValue is the digit count before this edit, captured before ipv.Digits is
            // changed.
            long revertToValue = ipv.Digits;

            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                long test = Convert.ToInt64(m_UpDownPrecValue.Text);

                //check the limits
                if (test < m_UpDownPrecValue.Minimum || test > m_UpDownPrecValue.Maximum)
                    throw new System.ArgumentException();

                //reset value  
                ipv.Digits = test;
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits, ipv);

                // Warnings are consulted only when the typed text equals the digits now stored. If
                // HandleWarnings returns false, validation is cancelled.
                if (enteredValue == ipv.Digits.ToString())
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException formExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, formExc.Message);

                //validation failed, revert back to original value
                IPrecisionInfo ipvIn = new PrecisionInfo(DisplayPrecisionType.Absolute, revertToValue);		
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass,DataUnit.InCurrentMassUnits, ipvIn);
                // The helper shows the 0..20 message on the box, using this box's own tooltip and
                // the timer.
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);

                //change text to value from parameter as it has been reverted to original value
                m_UpDownPrecValue.Text = revertToValue.ToString();

                // Cancelling keeps focus in the box, and the zero step stops the arrows until
                // m_Timer_Tick restores it.
                e.Cancel = true;
                m_UpDownPrecValue.Increment = new Decimal(0);

            }
            catch (ArgumentException argExc)
            {
                // This catch comes before the SystemException one, so an out-of-range number is
                // handled here even though ArgumentException is itself a SystemException.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, argExc.Message);

                //validation failed, revert back to original value
                IPrecisionInfo ipvIn = new PrecisionInfo(DisplayPrecisionType.Absolute, revertToValue);		
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass,DataUnit.InCurrentMassUnits, ipvIn);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);

                //change text to value from parameter as it has been reverted to original value
                m_UpDownPrecValue.Text = revertToValue.ToString();

                e.Cancel = true;
                m_UpDownPrecValue.Increment = new Decimal(0);

            }
            catch (SystemException sysExc)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysExc.Message);

                //validation failed, revert back to original value
                IPrecisionInfo ipvIn = new PrecisionInfo(DisplayPrecisionType.Absolute, revertToValue);
                ipsetPrec.SetPrecisionInfo(DataValueType.Mass, DataUnit.InCurrentMassUnits, ipvIn);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);

                //change text to value from parameter as it has been reverted to original value
                m_UpDownPrecValue.Text = revertToValue.ToString();

                e.Cancel = true;
                m_UpDownPrecValue.Increment = new Decimal(0);
            }

        }

        /// <summary>
        /// m_ComboPlotLines_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboPlotLines_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The combo index is used as a position in ValueChoices, relying on the order that
                // FillPlotLinesComboBox used to build the list.
                int selInd = m_ComboPlotLines.SelectedIndex;
                EnumParameter<LinePreference> enumParam = m_CurrentLineDefinition[PSetLineDefinitions.KeyDeconvolutedMsLinePreference] as EnumParameter<LinePreference>;
                if (enumParam.RestrictValueToChoices)
                {
                    LinePreference[] values = enumParam.ValueChoices;
                    // The preference changes only for a restricted choice list. The icons and
                    // validation refresh either way.
                    m_CurrentLineDefinition.DeconvolutedMsLinePreference = values[selInd];
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// m_ChkBoxAllowOvrlpwthOthLbl_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ChkBoxAllowOvrlpwthOthLbl_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Click fires after the checkbox has toggled, so Checked already holds the new
                // state to copy.
                m_CurrentPeakLabel.AllowLabelCollisions = m_ChkBoxAllowOvrlpwthOthLbl.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }
        }

        /// <summary>
        /// m_ChkBoxVerticalLbls_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ChkBoxVerticalLbls_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // This follows the same click pattern, for the vertical labels flag.
                m_CurrentPeakLabel.VerticalLabels = m_ChkBoxVerticalLbls.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }

        }

        /// <summary>
        /// m_ChkBoxLblTopPlot_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ChkBoxLblTopPlot_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // This follows the same click pattern, for the top-plot-only flag.
                m_CurrentPeakLabel.LabelTopPlotOnly = m_ChkBoxLblTopPlot.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);

            }

        }

        /// <summary>
        /// This handles key presses from both numeric boxes and decides whether to raise
        /// PartialDataChangeEvent.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Start);
            
            // The sender is cast to Control so its error and warning text can be read from the
            // providers.
            Control c = sender as Control;
            //if either error provider or warning provider icons displayed, then it goes valid, fire the event
            if (m_ErrorProvider.GetError(c) != "" || m_WarningProvider.GetError(c) != "")
            {
                // Only the box that was typed in has its icons and tooltip cleared.
                if (sender.Equals(m_UpDownPrecValue))
                    ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
                    
                if (sender.Equals(m_UpDownPanesResults))
                    ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);

                // While a box shows an error or warning, every key press clears it and raises the
                // event again.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
                //immediately fire event when going from invalid to valid
            else if (!m_EventRaised)
            {
                // With no mark showing, the event is raised once and the flag blocks repeats. The
                // flag is cleared again only in the ParameterSets setter after a full load.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
                m_EventRaised = true;
            }


            System.Diagnostics.Trace.WriteLine(ts.TraceInfo, Tm.Finish);

        }


        #endregion
        #region IDisposable implementation

        /// <summary>
        /// Helper method to perform certain types of cleanup, such as releasing unmanaged resources
        /// </summary>
        /// <param name="disposing">Value of true indicates that Dispose() was called explicitly
        /// by the user, therefore both managed and unmanaged resources will be cleaned up.  Value
        /// of false indicates that Close() was called, therefore only unmanaged resources will
        /// be explicitly cleaned up</param>
        protected override void Dispose( bool disposing )
        {
            // Only the components container is disposed here, and only on an explicit Dispose. The
            // base class then does its own cleanup.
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


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ComboSecPeakLbl = new System.Windows.Forms.ComboBox();
            this.m_ComboPriPeakLbl = new System.Windows.Forms.ComboBox();
            this.m_LabelPkLbl = new System.Windows.Forms.Label();
            this.M_LabelPanes = new System.Windows.Forms.Label();
            this.m_UpDownPrecValue = new System.Windows.Forms.NumericUpDown();
            this.m_LabelPrec = new System.Windows.Forms.Label();
            this.m_UpDownPanesResults = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_LabelPlotLines = new System.Windows.Forms.Label();
            this.m_ComboPlotLines = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxLblTopPlot = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxAllowOvrlpwthOthLbl = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxVerticalLbls = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesResults)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ComboSecPeakLbl
            // 
            this.m_ComboSecPeakLbl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSecPeakLbl.FormattingEnabled = true;
            this.m_ComboSecPeakLbl.Location = new System.Drawing.Point(422, 120);
            this.m_ComboSecPeakLbl.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboSecPeakLbl.Name = "m_ComboSecPeakLbl";
            this.m_ComboSecPeakLbl.Size = new System.Drawing.Size(174, 21);
            this.m_ComboSecPeakLbl.TabIndex = 8;
            // 
            // m_ComboPriPeakLbl
            // 
            this.m_ComboPriPeakLbl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPriPeakLbl.FormattingEnabled = true;
            this.m_ComboPriPeakLbl.Location = new System.Drawing.Point(191, 120);
            this.m_ComboPriPeakLbl.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboPriPeakLbl.Name = "m_ComboPriPeakLbl";
            this.m_ComboPriPeakLbl.Size = new System.Drawing.Size(174, 21);
            this.m_ComboPriPeakLbl.TabIndex = 7;
            // 
            // m_LabelPkLbl
            // 
            this.m_LabelPkLbl.AutoSize = true;
            this.m_LabelPkLbl.Location = new System.Drawing.Point(4, 123);
            this.m_LabelPkLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPkLbl.Name = "m_LabelPkLbl";
            this.m_LabelPkLbl.Size = new System.Drawing.Size(65, 13);
            this.m_LabelPkLbl.TabIndex = 23;
            this.m_LabelPkLbl.Text = "Peak labels:";
            // 
            // M_LabelPanes
            // 
            this.M_LabelPanes.AutoSize = true;
            this.M_LabelPanes.Location = new System.Drawing.Point(4, 50);
            this.M_LabelPanes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.M_LabelPanes.Name = "M_LabelPanes";
            this.M_LabelPanes.Size = new System.Drawing.Size(136, 13);
            this.M_LabelPanes.TabIndex = 21;
            this.M_LabelPanes.Text = "Maximum number of panes:";
            // 
            // m_UpDownPrecValue
            // 
            this.m_UpDownPrecValue.Location = new System.Drawing.Point(191, 14);
            this.m_UpDownPrecValue.Margin = new System.Windows.Forms.Padding(4);
            this.m_UpDownPrecValue.Name = "m_UpDownPrecValue";
            this.m_UpDownPrecValue.Size = new System.Drawing.Size(80, 20);
            this.m_UpDownPrecValue.TabIndex = 3;
            this.m_UpDownPrecValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelPrec
            // 
            this.m_LabelPrec.AutoSize = true;
            this.m_LabelPrec.Location = new System.Drawing.Point(4, 16);
            this.m_LabelPrec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPrec.Name = "m_LabelPrec";
            this.m_LabelPrec.Size = new System.Drawing.Size(117, 13);
            this.m_LabelPrec.TabIndex = 18;
            this.m_LabelPrec.Text = "Digits after the decimal:";
            // 
            // m_UpDownPanesResults
            // 
            this.m_UpDownPanesResults.Location = new System.Drawing.Point(191, 48);
            this.m_UpDownPanesResults.Margin = new System.Windows.Forms.Padding(4);
            this.m_UpDownPanesResults.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_UpDownPanesResults.Name = "m_UpDownPanesResults";
            this.m_UpDownPanesResults.Size = new System.Drawing.Size(80, 20);
            this.m_UpDownPanesResults.TabIndex = 5;
            this.m_UpDownPanesResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UpDownPanesResults.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(191, 41);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(418, 3);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(191, 75);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(418, 3);
            this.groupBox3.TabIndex = 39;
            this.groupBox3.TabStop = false;
            // 
            // m_LabelPlotLines
            // 
            this.m_LabelPlotLines.AutoSize = true;
            this.m_LabelPlotLines.Location = new System.Drawing.Point(4, 87);
            this.m_LabelPlotLines.Name = "m_LabelPlotLines";
            this.m_LabelPlotLines.Size = new System.Drawing.Size(52, 13);
            this.m_LabelPlotLines.TabIndex = 40;
            this.m_LabelPlotLines.Text = "Plot lines:";
            // 
            // m_ComboPlotLines
            // 
            this.m_ComboPlotLines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPlotLines.FormattingEnabled = true;
            this.m_ComboPlotLines.Location = new System.Drawing.Point(191, 84);
            this.m_ComboPlotLines.Name = "m_ComboPlotLines";
            this.m_ComboPlotLines.Size = new System.Drawing.Size(174, 21);
            this.m_ComboPlotLines.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(191, 113);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(418, 3);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            // 
            // m_ChkBoxLblTopPlot
            // 
            this.m_ChkBoxLblTopPlot.AutoSize = true;
            this.m_ChkBoxLblTopPlot.Location = new System.Drawing.Point(191, 152);
            this.m_ChkBoxLblTopPlot.Name = "m_ChkBoxLblTopPlot";
            this.m_ChkBoxLblTopPlot.Size = new System.Drawing.Size(112, 17);
            this.m_ChkBoxLblTopPlot.TabIndex = 52;
            this.m_ChkBoxLblTopPlot.Text = "Label top plot only";
            this.m_ChkBoxLblTopPlot.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxAllowOvrlpwthOthLbl
            // 
            this.m_ChkBoxAllowOvrlpwthOthLbl.AutoSize = true;
            this.m_ChkBoxAllowOvrlpwthOthLbl.Location = new System.Drawing.Point(191, 179);
            this.m_ChkBoxAllowOvrlpwthOthLbl.Name = "m_ChkBoxAllowOvrlpwthOthLbl";
            this.m_ChkBoxAllowOvrlpwthOthLbl.Size = new System.Drawing.Size(168, 17);
            this.m_ChkBoxAllowOvrlpwthOthLbl.TabIndex = 57;
            this.m_ChkBoxAllowOvrlpwthOthLbl.Text = "Allow overlap with other labels";
            this.m_ChkBoxAllowOvrlpwthOthLbl.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxVerticalLbls
            // 
            this.m_ChkBoxVerticalLbls.AutoSize = true;
            this.m_ChkBoxVerticalLbls.Location = new System.Drawing.Point(422, 152);
            this.m_ChkBoxVerticalLbls.Name = "m_ChkBoxVerticalLbls";
            this.m_ChkBoxVerticalLbls.Size = new System.Drawing.Size(91, 17);
            this.m_ChkBoxVerticalLbls.TabIndex = 58;
            this.m_ChkBoxVerticalLbls.Text = "Vertical labels";
            this.m_ChkBoxVerticalLbls.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(293, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 59;
            this.label5.Text = "(Mass values)";
            // 
            // DeconvolutedSpecDisplayControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_ChkBoxVerticalLbls);
            this.Controls.Add(this.m_ChkBoxAllowOvrlpwthOthLbl);
            this.Controls.Add(this.m_ChkBoxLblTopPlot);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.m_ComboPlotLines);
            this.Controls.Add(this.m_LabelPlotLines);
            this.Controls.Add(this.m_ComboSecPeakLbl);
            this.Controls.Add(this.m_ComboPriPeakLbl);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.m_UpDownPanesResults);
            this.Controls.Add(this.m_UpDownPrecValue);
            this.Controls.Add(this.m_LabelPkLbl);
            this.Controls.Add(this.M_LabelPanes);
            this.Controls.Add(this.m_LabelPrec);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DeconvolutedSpecDisplayControl";
            this.Size = new System.Drawing.Size(616, 208);
            this.Controls.SetChildIndex(this.m_LabelPrec, 0);
            this.Controls.SetChildIndex(this.M_LabelPanes, 0);
            this.Controls.SetChildIndex(this.m_LabelPkLbl, 0);
            this.Controls.SetChildIndex(this.m_UpDownPrecValue, 0);
            this.Controls.SetChildIndex(this.m_UpDownPanesResults, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.m_ComboPriPeakLbl, 0);
            this.Controls.SetChildIndex(this.m_ComboSecPeakLbl, 0);
            this.Controls.SetChildIndex(this.m_LabelPlotLines, 0);
            this.Controls.SetChildIndex(this.m_ComboPlotLines, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxLblTopPlot, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxAllowOvrlpwthOthLbl, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxVerticalLbls, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Only the null check in Dispose uses components. InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //declaring controls
        private System.Windows.Forms.ComboBox m_ComboSecPeakLbl;
        private System.Windows.Forms.ComboBox m_ComboPriPeakLbl;
        private System.Windows.Forms.Label m_LabelPkLbl;
        private System.Windows.Forms.Label M_LabelPanes;
        /// <summary>
        /// The digits box starts with the designer's range, is widened in the constructor, and is
        /// narrowed to 0..20 by PopulateUIControl only when the loaded value lies within it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_UpDownPrecValue;
        private System.Windows.Forms.Label m_LabelPrec;
        /// <summary>
        /// The designer gives the pane box a maximum of 10000 and a value of 1. The constructor
        /// then replaces the range with the full long range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_UpDownPanesResults;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label m_LabelPlotLines;
        private System.Windows.Forms.ComboBox m_ComboPlotLines;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox m_ChkBoxLblTopPlot;
        private System.Windows.Forms.CheckBox m_ChkBoxAllowOvrlpwthOthLbl;
        private System.Windows.Forms.CheckBox m_ChkBoxVerticalLbls;
        private System.Windows.Forms.Label label5;

        //declare for parameter sets
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// m_EventRaised is false after construction and after each full load, and set to true once
        /// ThrowPartialDataChangeEvent has raised the event while no error or warning mark is
        /// showing.
        /// </summary>
        private bool m_EventRaised;
        /// <summary>
        /// The pane box's tooltip manager is used in place of the shared m_ToolTip for change,
        /// error and warning text. The constructor creates it with the standard display style.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTipPanesRes;


    }
}
