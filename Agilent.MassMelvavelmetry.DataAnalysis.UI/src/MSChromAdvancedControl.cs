/*
 * Edits one extracted-chromatogram parameter set: fragmentor voltage, collision energy, ionization
 * mode, and the single m/z expansion mode with its symmetric or asymmetric widths. Assigning
 * ParameterSets stores an original and a current PSetExtractChrom. It then fills the combo lists,
 * copies the values into the controls with handlers detached, marks changes against the original
 * and validates, and the other members assume this has happened. User edits commit through
 * Validating or SelectedIndexChanged handlers, which parse the text, write into the current set,
 * push width changes into its mass range collections, and then repeat change marking and
 * validation. A failed entry is rolled back to the previous value, and a warning icon plus a
 * running m_Timer keep focus in the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.GUI;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Displays and edits the advanced values used for an extracted chromatogram.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This control is used to view and edit the parameters used for an extracted chromatogram.
    /// </para>
    /// </remarks>
    public partial class MSChromAdvancedControl : BaseUIParamControl, IParamControl
    {

        /// <summary>
        /// Gates the Start, Finish and Caught trace lines written by the methods below; because it
        /// is static, one switch serves every instance of the control.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch(
            "MSChromAdvancedControl",
            "MSChromAdvancedControl debugging");

        /// <summary>
        /// Created and laid out by InitializeComponent in the designer part of this class. Several
        /// of these controls get a parameter key as their Tag in AssociateControlsWithParameters,
        /// and the handlers and helpers read that key back to find the matching parameter.
        /// </summary>
        private System.Windows.Forms.Label m_LabelIonization;
        private System.Windows.Forms.ComboBox m_ComboIonization;
        private System.Windows.Forms.ComboBox m_ComboFragmentor;
        private System.Windows.Forms.Label m_LabelFragmentor;
        private System.Windows.Forms.GroupBox m_GroupSingleMz;
        private System.Windows.Forms.ComboBox m_ComboSingleMzExpMode;
        private System.Windows.Forms.Label m_LabelOp;
        /// <summary>
        /// Edits either the single m/z width or the single ppm width, depending on its Tag. The Tag
        /// is switched whenever the expansion mode is shown or changed, and the box has no Tag
        /// until that first happens.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboSingleWidth;
        /// <summary>
        /// The low and high boxes, with the minus and plus labels, are visible only in asymmetric
        /// mode; ChangeVisible swaps them with the single width combo and the ± label.
        /// </summary>
        private System.Windows.Forms.TextBox m_TextWidthLow;
        private System.Windows.Forms.TextBox m_TextWidthHigh;
        private System.Windows.Forms.Label m_LabelMinus;
        private System.Windows.Forms.Label m_LabelPlus;
        private System.Windows.Forms.Label m_LabelCollisionEnergy;
        private System.Windows.Forms.ComboBox m_ComboCollisionEnergy;

        /// <summary>
        /// Baseline for the change icons and the source of the limit text in error messages. This
        /// control only reads it, while m_CurrentParamSet is written in place by every handler.
        /// </summary>
        private PSetExtractChrom m_OriginalParamSet;
        private PSetExtractChrom m_CurrentParamSet;

        /// <summary>
        /// Tooltip put back on the fragmentor or collision energy box when a key press clears an
        /// error or warning there. The formats it names are the ones parsed by
        /// CreateFragmentorVoltageRange and CreateCollisionEnergyRange.
        /// </summary>
        private const string m_RangeFormatTooltip = @"Enter a single min-max range or a value. For example, 10-100 or 150";
        /// <summary>
        /// Display text for an empty range or for IonizationMode.Any. The range parsers compare
        /// against it case-insensitively, so typing "any" or "ANY" also gives an empty range.
        /// </summary>
        private const string m_AnyFragmentor = @"Any";
        private const string m_AnyCollisionEnergy = @"Any";
        private const string m_AnyIonSource = @"Any";

        /// <summary>
        /// When false, no error, warning or change icon or tooltip is set, and
        /// CheckForChangesAndSetIcon does nothing. The Validating handlers never cancel in that
        /// case, so focus leaves after a silent rollback. CheckValidation still updates
        /// m_ErrorInfo.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Set after the first plain key press fires PartialDataChangeEvent, so later presses stay
        /// quiet. The ParameterSets setter clears it, so each newly assigned set allows one more
        /// event.
        /// </summary>
        private bool m_EventRaised = false;

        /// <summary>
        /// Constructor - initializes a new instance of the 
        /// Agilent.MassMelvavelmetry.DataAnalysis.MSChromAdvancedControl class
        /// </summary>
        public MSChromAdvancedControl()
        {
            // Must run first, because the calls below set Tag values and subscribe handlers on the
            // controls it creates.
            InitializeComponent();
            this.AssociateControlsWithParameters();
            this.EnableEventHandlers();
            // The tick only stops the timer. While the timer runs, a Validating handler that sees
            // a rolled-back value still carrying a warning cancels the focus change.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            // Holds one slot; the ParameterSets setter writes the adopted original and current
            // sets into slot 0.
            m_PSets = new PSetReferences[1];
        }

        #region IParamControl Implementation
        void IParamControl.ForceValidation()
        {
            // As in the other interface members, the finally block writes the Finish trace line
            // even when the body throws; no exception is caught here.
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

        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Refreshes the controls only when the base reset reports true; on false, the
                // controls and icons are left untouched.
                if (base.SetParameterSetsToDefault() == true)
                {
                    // The lists are refilled before PopulateUIControl because it selects the
                    // ionization entry by its text, which must already be an item. ResetErrorState
                    // then drops stale error icons before ValidateCurrentParameterSet sets new
                    // ones.
                    this.SetFragmentorVoltages(m_CurrentParamSet);
                    this.SetCollisionEnergy(m_CurrentParamSet);
                    this.SetIonizationModes(m_CurrentParamSet);
                    this.PopulateUIControl(m_CurrentParamSet);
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

        string IParamControl.ErrorMessage
        {
            get 
            {
                // Holds the message of the last invalid parameter found by CheckValidation.
                // ResetErrorState clears icons but not this text, so the message can outlast the
                // error it describes.
                return this.m_ErrorInfo;
            }
        }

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

        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Runs the same refresh sequence as Default, and only when ResetUIControl returns
                // true.
                if (this.ResetUIControl() == true)
                {
                    this.SetFragmentorVoltages(m_CurrentParamSet);
                    this.SetCollisionEnergy(m_CurrentParamSet);
                    this.SetIonizationModes(m_CurrentParamSet);
                    this.PopulateUIControl(m_CurrentParamSet);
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

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null assignment is ignored, and the control keeps its previous sets.
                if (value != null)
                {
                    // Adopts the first entry whose original and current sets are both
                    // PSetExtractChrom, then stops. Later entries are ignored, and if no entry
                    // qualifies nothing changes.
                    foreach (PSetReferences setReferences in value)
                    {
                        PSetExtractChrom originalParamSet = setReferences.OriginalPSet as PSetExtractChrom;
                        if (originalParamSet != null)
                        {
                            PSetExtractChrom currentParamSet = setReferences.CurrentPSet as PSetExtractChrom;
                            if (currentParamSet != null)
                            {
                                m_OriginalParamSet = originalParamSet as PSetExtractChrom;
                                m_CurrentParamSet = currentParamSet as PSetExtractChrom;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // Runs labels first, then lists, values, change icons and
                                // validation, the same order Default and Reset use, except that
                                // the error state is not reset here.
                                this.DisplayLabels();
                                this.SetFragmentorVoltages(m_CurrentParamSet);
                                this.SetCollisionEnergy(m_CurrentParamSet);
                                this.SetIonizationModes(m_CurrentParamSet);
                                this.PopulateUIControl(m_CurrentParamSet);
                                this.CheckForChangesAndSetIcon();
                                this.ValidateCurrentParameterSet();
                                // Lets the next key press raise PartialDataChangeEvent again for
                                // this newly assigned set.
                                m_EventRaised = false;
                                // Removing before adding keeps a single subscription when the same
                                // set is assigned twice. The handler keeps the collision energy
                                // box's Enabled state in step with that parameter's applicability.
                                m_CurrentParamSet.ParameterChangedEvent -= m_CurrentParamSet_ParameterChangedEvent;
                                m_CurrentParamSet.ParameterChangedEvent += m_CurrentParamSet_ParameterChangedEvent;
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
            {
                // A plain flag: changing it does not add or remove icons already shown, it only
                // affects later calls.
                return m_ShowErrorProviderIcons;
            }
            set
            {
                this.m_ShowErrorProviderIcons = value;
            }
        }

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Forwards to a private delegate field so that ThrowPartialDataChangeEvent can pass
            // the delegate to EventHelper.FireEventAsynchronously.
            add { PartialDataChangeEventHandler += value; }
            remove { PartialDataChangeEventHandler -= value; }
        }

        /// <summary>
        /// Null until a handler is added.
        /// </summary>
        ParamControlPartialDataEventHandler PartialDataChangeEventHandler;

        #endregion //IParamControl Implementation

        #region Initialization

        /// <summary>
        /// This method associates ui controls with individual parameters
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // These keys are how the handlers and UIControlUtilities map a control to its
            // parameter. m_ComboSingleWidth is not tagged here because its key depends on the
            // expansion mode; PopulateUIControl and the mode handler set it.
            m_LabelIonization.Tag = PSetExtractChrom.KeyIonizationMode;
            m_LabelFragmentor.Tag = PSetExtractChrom.KeyFragmentorVoltage;
            m_ComboFragmentor.Tag = PSetExtractChrom.KeyFragmentorVoltage;
            m_ComboIonization.Tag = PSetExtractChrom.KeyIonizationMode;
            m_ComboSingleMzExpMode.Tag = PSetExtractChrom.KeySingleMzExpansionMode;
            m_TextWidthLow.Tag = PSetExtractChrom.KeyAsymmetricMzWidthLow;
            m_TextWidthHigh.Tag = PSetExtractChrom.KeyAsymmetricMzWidthHigh;
            m_LabelCollisionEnergy.Tag = PSetExtractChrom.KeyCollisionEnergy;
            m_ComboCollisionEnergy.Tag = PSetExtractChrom.KeyCollisionEnergy;
        }

        /// <summary>
        /// Displays labels for the control.
        /// </summary>
        private void DisplayLabels()
        {
            // Hands this control and the current set to ParamUIControlHelper.SetUIControlLables.
            // The ParameterSets setter calls this only after it has stored m_CurrentParamSet.
            ParamUIControlHelper.SetUIControlLables(this, m_CurrentParamSet);
        }

        /// <summary>
        /// Enables the event handlers.
        /// </summary>
        private void EnableEventHandlers()
        {
            // Typed values commit on Validating, when focus leaves the box, and list selections
            // commit on SelectedIndexChanged. Called by the constructor and at the end of
            // PopulateUIControl.
            m_ComboIonization.SelectedIndexChanged += new EventHandler(m_ComboIonization_SelectedIndexChanged);
            m_ComboFragmentor.Validating += new CancelEventHandler(m_ComboFragmentor_Validating);
            m_ComboSingleMzExpMode.SelectedIndexChanged += new EventHandler(m_ComboSingleMzExpMode_SelectedIndexChanged);
            m_ComboSingleWidth.Validating += new CancelEventHandler(m_ComboSingleWidth_Validating);
            m_ComboCollisionEnergy.Validating += new CancelEventHandler(m_ComboCollisionEnergy_Validating);

            // Key presses in every editable box feed PartialDataChangeEvent, so listeners learn of
            // an edit before it is committed.
            m_ComboFragmentor.KeyPress += ThrowPartialDataChangeEvent;
            m_ComboSingleWidth.KeyPress += ThrowPartialDataChangeEvent;
            // Mouse-downs on the group box are passed on as this control's own MouseDown.
            m_GroupSingleMz.MouseDown += OnMouseDownOnGroupBox;

            m_TextWidthLow.Validating += new CancelEventHandler(m_TextWidthLow_Validating);
            m_TextWidthHigh.Validating += new CancelEventHandler(m_TextWidthHigh_Validating);

            m_TextWidthLow.KeyPress += ThrowPartialDataChangeEvent;
            m_TextWidthHigh.KeyPress += ThrowPartialDataChangeEvent;

            m_ComboCollisionEnergy.KeyPress += ThrowPartialDataChangeEvent;
        }

        /// <summary>
        /// Disables the event handlers.
        /// </summary>
        private void DisableEventHandlers()
        {
            // Detaches the same handlers but leaves the group box MouseDown in place. A new
            // delegate removes the old one because delegates compare equal by target and method.
            // PopulateUIControl uses this so its own Text and SelectedItem writes do not run
            // handlers that would write back into the current set.
            m_ComboIonization.SelectedIndexChanged -= new EventHandler(m_ComboIonization_SelectedIndexChanged);
            m_ComboFragmentor.Validating -= new CancelEventHandler(m_ComboFragmentor_Validating);
            m_ComboSingleMzExpMode.SelectedIndexChanged -= new EventHandler(m_ComboSingleMzExpMode_SelectedIndexChanged);
            m_ComboSingleWidth.Validating -= new CancelEventHandler(m_ComboSingleWidth_Validating);
            m_ComboCollisionEnergy.Validating -= new CancelEventHandler(m_ComboCollisionEnergy_Validating);

            m_ComboFragmentor.KeyPress -= ThrowPartialDataChangeEvent;
            m_ComboSingleWidth.KeyPress -= ThrowPartialDataChangeEvent;

            m_TextWidthLow.Validating -= new CancelEventHandler(m_TextWidthLow_Validating);
            m_TextWidthHigh.Validating -= new CancelEventHandler(m_TextWidthHigh_Validating);

            m_TextWidthLow.KeyPress -= ThrowPartialDataChangeEvent;
            m_TextWidthHigh.KeyPress -= ThrowPartialDataChangeEvent;

            m_ComboCollisionEnergy.KeyPress -= ThrowPartialDataChangeEvent;
        }

        /// <summary>
        /// Fills the fragmentor voltage combo box values.
        /// </summary>
        private void SetFragmentorVoltages(PSetExtractChrom paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Rebuilds the list from scratch, and "Any" is always an item. The designer sets
                // Sorted on this box, so items appear in string order, for example 100 before 80,
                // with "Any" after the numbers.
                m_ComboFragmentor.Items.Clear();

                RangeParameter paramFragmentor = paramSet[PSetExtractChrom.KeyFragmentorVoltage] as RangeParameter;

                m_ComboFragmentor.Items.Add(m_AnyFragmentor);

                // A non-applicable fragmentor leaves only "Any" in a disabled box with its icons
                // removed, and CheckForChangesAndSetIcon then skips the box.
                if (!paramFragmentor.Applicable)
                {
                    m_ComboFragmentor.Enabled = false;

                    ClearIcons(m_ComboFragmentor);
                }
                else
                {
                    m_ComboFragmentor.Enabled = true;

                    // A null list leaves just "Any". Each voltage is added with double.ToString,
                    // so its text follows the current culture.
                    if (paramSet.GetFragmentorVolages() != null)
                    {
                        ICoreList<double> fragmentorlist = paramSet.GetFragmentorVolages();
                        for (int i = 0; i < fragmentorlist.Count; ++i)
                        {
                            string fragmentorStr = fragmentorlist[i].ToString();
                            m_ComboFragmentor.Items.Add(fragmentorStr);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Fills the collision energy combo box values.
        /// </summary>
        private void SetCollisionEnergy(PSetExtractChrom paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Unlike the fragmentor list, "Any" is added last, and only in two cases: when the
                // parameter is not applicable (alone, in a disabled box) or when an energy list
                // exists. An applicable parameter with a null list leaves the box empty.
                m_ComboCollisionEnergy.Items.Clear();

                RangeParameter paramCollisionEn = paramSet[PSetExtractChrom.KeyCollisionEnergy] as RangeParameter;

                if (!paramCollisionEn.Applicable)
                {
                    m_ComboCollisionEnergy.Items.Add(m_AnyCollisionEnergy);
                    m_ComboCollisionEnergy.Enabled = false;

                    ClearIcons(m_ComboCollisionEnergy);
                }
                else
                {
                    m_ComboCollisionEnergy.Enabled = true;

                    if (paramSet.GetCollisionEnergies() != null)
                    {
                        ICoreList<double> collisionenergylist = paramSet.GetCollisionEnergies();
                        // Sorted numerically before adding, because this box is not Sorted. Values
                        // such as 40, 10, 20 therefore show as 10, 20, 40, followed by "Any".
                        collisionenergylist.Sort();
                        for (int i = 0; i < collisionenergylist.Count; ++i)
                        {
                            string collisionEnergyStr = collisionenergylist[i].ToString();
                            m_ComboCollisionEnergy.Items.Add(collisionEnergyStr);
                        }
                        m_ComboCollisionEnergy.Items.Add(m_AnyCollisionEnergy);
                    }

                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }


        /// <summary>
        ///  Fills the ionization combo box values.
        /// </summary>
        private void SetIonizationModes(PSetExtractChrom paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Items are added only when the parameter restricts its value to choices;
                // otherwise the list stays empty and no ionization can be picked. One item is
                // added per choice, in ValueChoices order, and
                // m_ComboIonization_SelectedIndexChanged relies on that order to turn an index
                // back into a mode.
                m_ComboIonization.Items.Clear();
                EnumParameter<IonizationMode> ionizationParam = paramSet[PSetExtractChrom.KeyIonizationMode] as EnumParameter<IonizationMode>;
                if (ionizationParam.RestrictValueToChoices)
                {
                    IonizationMode[] modes = ionizationParam.ValueChoices;
                    for (int i = 0; i < modes.Length; i++)
                    {
                        if (modes[i] == IonizationMode.Any)
                        {
                            m_ComboIonization.Items.Add(m_AnyIonSource);
                        }
                        else
                        {
                            // Non-Any modes use the abbreviated upper-case enum text.
                            // PopulateUIControl and CheckForChangesAndSetIcon build the same text,
                            // so selection by text finds these items.
                            m_ComboIonization.Items.Add(BaseUtilities.GetEnumString(modes[i], DataValueType.Undefined, StringType.Abbreviated, StringCasing.Upper, true));
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Fills the single mz expansion combo box values.
        /// </summary>
        private void FillSingleMzExpansionModes()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The item order fixes the index mapping in
                // m_ComboSingleMzExpMode_SelectedIndexChanged: 0 is SymmetricMz, 1 is SymmetricPpm
                // and 2 is AsymmetricMz. PopulateUIControl selects by the same GetEnumString text.
                m_ComboSingleMzExpMode.Items.Clear();

                m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString(SingleMzExpansionMode.SymmetricMz, true));
                m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString(SingleMzExpansionMode.SymmetricPpm, true));
                m_ComboSingleMzExpMode.Items.Add(BaseUtilities.GetEnumString(SingleMzExpansionMode.AsymmetricMz, true));
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Fills the values for mz width fixed and relative.
        /// </summary>
        private void FillSingleMzWidthValues(PSetExtractChrom paramSet)
        {
            // These are only preset suggestions: the box stays editable, and
            // m_ComboSingleWidth_Validating parses whatever text is in it. AsymmetricMz leaves the
            // list empty, since the box is hidden in that mode.
            m_ComboSingleWidth.Items.Clear();

            if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
            {
                this.m_ComboSingleWidth.Items.AddRange(new object[] { 0.1, 0.2, 0.5, 1.0 });
            }
            else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
            {
                this.m_ComboSingleWidth.Items.AddRange(new object[] { 10, 20, 50, 100, 200, 500 });
            }
        }

        #endregion //Initialization

        #region Event Handlers

        /// <summary>
        /// Event Handler for the ionization combo box
        /// </summary>
        void m_ComboIonization_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Works because SetIonizationModes added one item per ValueChoices entry in the
                // same order, so index 2 selects ValueChoices[2]. With an unrestricted parameter
                // nothing is assigned, but icons and validation still refresh.
                int ionization = m_ComboIonization.SelectedIndex;
                EnumParameter<IonizationMode> ionizationParam = m_CurrentParamSet[PSetExtractChrom.KeyIonizationMode] as EnumParameter<IonizationMode>;
                if (ionizationParam.RestrictValueToChoices)
                {
                    IonizationMode[] modes = ionizationParam.ValueChoices;
                    m_CurrentParamSet.IonizationMode = modes[ionization];
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Creates fragmentor range from the combo box text.
        /// </summary>
        private IRange CreateFragmentorVoltageRange(string userstring)
        {
            // if no string is specified, or 'Any' return a range with no values
            if (userstring == string.Empty
                || userstring.ToLower() == m_AnyFragmentor.ToLower())
            {
                // The empty MinMaxRange still gets the current fragmentor parameter's unit, value
                // type and precision, just like the filled ranges built below.
                IRange range = new MinMaxRange();
                range.DataUnit = this.m_CurrentParamSet.FragmentorVoltage.DataUnit;
                range.DataValueType = this.m_CurrentParamSet.FragmentorVoltage.DataValueType;
                range.PrecisionType = this.m_CurrentParamSet.FragmentorVoltage.PrecisionType;
                range.PrecisionDigits = this.m_CurrentParamSet.FragmentorVoltage.PrecisionDigits;
                return range;
            }
            else
            {
                IRange range = new MinMaxRange();
                char[] rangeSplit = { '-' };
                // A leading minus marks a negative number, so the text is split on '-' into at
                // most four parts. "150" gives 150 to 150, "10-100" gives 10 to 100, "-5" gives -5
                // to -5, "-5-10" gives -5 to 10, "5--10" gives 5 to -10, and "-5--10" gives -5 to
                // -10. "5-6-7" throws FormatException; with the four-part limit, "1-2-3-4-5" keeps
                // "4-5" in the last part and also fails.
                string[] rangestring = userstring.Split(rangeSplit, 4);

                if (rangestring.Length == 1)
                {
                    double min = System.Convert.ToDouble(rangestring[0]);
                    range = new MinMaxRange(min, min);
                }
                else if (rangestring.Length == 2)
                {
                    if (rangestring[0] == string.Empty)
                    {
                        double max = System.Convert.ToDouble(rangestring[1]);
                        range = new MinMaxRange(-max, -max);
                    }
                    else
                    {
                        double min = System.Convert.ToDouble(rangestring[0]);
                        double max = System.Convert.ToDouble(rangestring[1]);
                        range = new MinMaxRange(min, max);
                    }
                }
                else if (rangestring.Length == 3)
                {
                    if (rangestring[0] == string.Empty)
                    {
                        double min = System.Convert.ToDouble(rangestring[1]);
                        double max = System.Convert.ToDouble(rangestring[2]);
                        range = new MinMaxRange(-min, max);
                    }
                    else
                    {
                        double min = System.Convert.ToDouble(rangestring[0]);
                        if (rangestring[1] == string.Empty)
                        {
                            double max = System.Convert.ToDouble(rangestring[2]);
                            range = new MinMaxRange(min, -max);
                        }
                        else
                        {
                            throw new FormatException();
                        }
                    }
                }
                else if (rangestring.Length == 4)
                {
                    if (rangestring[0] == string.Empty && rangestring[2] == string.Empty)
                    {
                        double min = System.Convert.ToDouble(rangestring[1]);
                        double max = System.Convert.ToDouble(rangestring[3]);
                        range = new MinMaxRange(-min, -max);
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }

                // The unit and precision are copied after construction so the new range formats
                // the same way as the parameter value it replaces.
                range.DataUnit = this.m_CurrentParamSet.FragmentorVoltage.DataUnit;
                range.DataValueType = this.m_CurrentParamSet.FragmentorVoltage.DataValueType;
                range.PrecisionType = this.m_CurrentParamSet.FragmentorVoltage.PrecisionType;
                range.PrecisionDigits = this.m_CurrentParamSet.FragmentorVoltage.PrecisionDigits;

                return range;
            }
        }

        /// <summary>
        /// Creates collision energy range from combo box text.
        /// </summary>
        private IRange CreateCollisionEnergyRange(string userstring)
        {
            // if no string is specified, or 'Any' return a range with no values
            if (userstring == string.Empty
                || userstring.ToLower() == m_AnyCollisionEnergy.ToLower())
            {
                // An empty result keeps the collision energy parameter's unit, value type and
                // precision, matching the filled ranges below.
                IRange range = new MinMaxRange();
                range.DataUnit = this.m_CurrentParamSet.CollisionEnergy.DataUnit;
                range.DataValueType = this.m_CurrentParamSet.CollisionEnergy.DataValueType;
                range.PrecisionType = this.m_CurrentParamSet.CollisionEnergy.PrecisionType;
                range.PrecisionDigits = this.m_CurrentParamSet.CollisionEnergy.PrecisionDigits;
                return range;
            }
            else
            {
                IRange range = new MinMaxRange();
                char[] rangeSplit = { '-' };
                // Uses the same splitting rules and worked cases as CreateFragmentorVoltageRange;
                // only the source of the unit and precision differs.
                string[] rangestring = userstring.Split(rangeSplit, 4);

                if (rangestring.Length == 1)
                {
                    double min = System.Convert.ToDouble(rangestring[0]);
                    range = new MinMaxRange(min, min);
                }
                else if (rangestring.Length == 2)
                {
                    if (rangestring[0] == string.Empty)
                    {
                        double max = System.Convert.ToDouble(rangestring[1]);
                        range = new MinMaxRange(-max, -max);
                    }
                    else
                    {
                        double min = System.Convert.ToDouble(rangestring[0]);
                        double max = System.Convert.ToDouble(rangestring[1]);
                        range = new MinMaxRange(min, max);
                    }
                }
                else if (rangestring.Length == 3)
                {
                    if (rangestring[0] == string.Empty)
                    {
                        double min = System.Convert.ToDouble(rangestring[1]);
                        double max = System.Convert.ToDouble(rangestring[2]);
                        range = new MinMaxRange(-min, max);
                    }
                    else
                    {
                        double min = System.Convert.ToDouble(rangestring[0]);
                        if (rangestring[1] == string.Empty)
                        {
                            double max = System.Convert.ToDouble(rangestring[2]);
                            range = new MinMaxRange(min, -max);
                        }
                        else
                        {
                            throw new FormatException();
                        }
                    }
                }
                else if (rangestring.Length == 4)
                {
                    if (rangestring[0] == string.Empty && rangestring[2] == string.Empty)
                    {
                        double min = System.Convert.ToDouble(rangestring[1]);
                        double max = System.Convert.ToDouble(rangestring[3]);
                        range = new MinMaxRange(-min, -max);
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }

                range.DataUnit = this.m_CurrentParamSet.CollisionEnergy.DataUnit;
                range.DataValueType = this.m_CurrentParamSet.CollisionEnergy.DataValueType;
                range.PrecisionType = this.m_CurrentParamSet.CollisionEnergy.PrecisionType;
                range.PrecisionDigits = this.m_CurrentParamSet.CollisionEnergy.PrecisionDigits;

                return range;
            }
        }

        /// <summary>
        /// returns the fragmentor range string from the given rage. 
        /// It will return 'Any' in case of empty range.
        /// </summary>
        private string GetFragmentorString(IRange fragmentorVoltage, bool extended)
        {
            string fragmentor;

            var unusedLength = 0;
            // Works as the display inverse of the range parsers: an empty range shows "Any".
            // Validating compares the plain ValueString with the typed text, while the extended
            // string is used only for the original-value text given to the change-icon helper. The
            // length output is discarded.
            if (fragmentorVoltage.IsEmpty())
            {
                fragmentor = m_AnyFragmentor;
            }
            else
            {
                MinMaxRange range = fragmentorVoltage as MinMaxRange;
                if (extended)
                {
                    fragmentor = range.ExtendedValueString(false, out unusedLength);
                }
                else
                {
                    fragmentor = range.ValueString(false, out unusedLength);
                }
            }
            return fragmentor;
        }

        /// <summary>
        /// returns the collision energy range string from the given rage.
        /// It will return 'Any' in case of empty range.
        /// </summary>
        private string GetCollisionEnergyString(IRange collisionEnergy, bool extended)
        {
            string collisionEn;

            var unusedLength = 0;
            // Same as GetFragmentorString, using the collision energy "Any" text.
            if (collisionEnergy.IsEmpty())
            {
                collisionEn = m_AnyCollisionEnergy;
            }
            else
            {
                MinMaxRange range = collisionEnergy as MinMaxRange;
                if (extended)
                {
                    collisionEn = range.ExtendedValueString(false, out unusedLength);
                }
                else
                {
                    collisionEn = range.ValueString(false, out unusedLength);
                }
            }
            return collisionEn;
        }

        /// <summary>
        /// Event Handler for the Validating event of the fragmentor combo box
        /// </summary>
        private void m_ComboFragmentor_Validating(object sender, CancelEventArgs e)
        {
            // The text and the current range are captured before parsing so that either catch
            // block can restore both.
            string userstring = m_ComboFragmentor.Text;
            IRange fragmentor = this.m_CurrentParamSet.FragmentorVoltage;

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IRange frag = CreateFragmentorVoltageRange(userstring);
                this.m_CurrentParamSet.FragmentorVoltage = frag;
                // Empty or "Any" input becomes an empty range, and the box is normalised to "Any",
                // so blank text is shown as "Any".
                if (this.m_CurrentParamSet.FragmentorVoltage.IsEmpty())
                {
                    m_ComboFragmentor.Text = m_AnyFragmentor;
                }

                if (m_ShowErrorProviderIcons)
                {
                    var newval = GetFragmentorString(m_CurrentParamSet.FragmentorVoltage, false);
                    // Occurs when the box holds the same text as the stored value while a warning
                    // from an earlier rollback is still set. Once the timer has stopped, the
                    // warning is cleared and processing continues. While the timer runs, focus is
                    // kept in the box and change marking and validation are skipped.
                    if (userstring == newval && m_WarningProvider.GetError(m_ComboFragmentor) != string.Empty)
                    {
                        if (!m_Timer.Enabled)
                        {
                            m_WarningProvider.SetError(m_ComboFragmentor, string.Empty);
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                // A parse failure restores the previous range and its text and replaces any icon
                // with a warning naming the limits of the original parameter. Starting the timer
                // and cancelling keeps focus in the box. With icons off, the rollback still
                // happens, but focus may leave.
                this.m_CurrentParamSet.FragmentorVoltage = fragmentor;
                this.m_ComboFragmentor.Text = GetFragmentorString(fragmentor, false);
                this.ClearIcons(m_ComboFragmentor);
                var limitStr = @"Value must be " + this.m_OriginalParamSet[PSetExtractChrom.KeyFragmentorVoltage].LimitString(true);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboFragmentor, userstring + @" is not a valid value. " + limitStr);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboFragmentor, userstring + @" is not a valid value. " + limitStr);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }

            }
            catch (SystemException se)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
                // Any other SystemException from parsing or assignment is rolled back the same
                // way, with the exception message in the warning instead of the limits.
                // FormatException is caught first because it derives from SystemException.
                this.m_CurrentParamSet.FragmentorVoltage = fragmentor;
                this.m_ComboFragmentor.Text = GetFragmentorString(fragmentor, false);
                this.ClearIcons(m_ComboFragmentor);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboFragmentor, userstring + @" is not a valid value. " + se.Message);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboFragmentor, userstring + @" is not a valid value. " + se.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }





        /// <summary>
        /// Event Handler for the Validating event of the collision energy combo box
        /// </summary>
        private void m_ComboCollisionEnergy_Validating(object sender, CancelEventArgs e)
        {
            // Same flow as m_ComboFragmentor_Validating, for the collision energy parameter:
            // capture, parse, store, normalise empty to "Any", handle a lingering warning, then
            // mark changes and validate, or roll back with a warning. The local named frag holds
            // the collision energy range.
            string userstring = m_ComboCollisionEnergy.Text;
            IRange collisionEnergy = this.m_CurrentParamSet.CollisionEnergy;

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IRange frag = CreateCollisionEnergyRange(userstring);
                this.m_CurrentParamSet.CollisionEnergy = frag;
                if (this.m_CurrentParamSet.CollisionEnergy.IsEmpty())
                {
                    m_ComboCollisionEnergy.Text = m_AnyCollisionEnergy;
                }

                if (m_ShowErrorProviderIcons)
                {
                    var newval = GetCollisionEnergyString(m_CurrentParamSet.CollisionEnergy, false);
                    if (userstring == newval && m_WarningProvider.GetError(m_ComboCollisionEnergy) != string.Empty)
                    {
                        if (!m_Timer.Enabled)
                        {
                            m_WarningProvider.SetError(m_ComboCollisionEnergy, string.Empty);
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                this.m_CurrentParamSet.CollisionEnergy = collisionEnergy;
                this.m_ComboCollisionEnergy.Text = GetCollisionEnergyString(collisionEnergy, false);
                this.ClearIcons(m_ComboCollisionEnergy);
                // The limits in the warning come from the original set's collision energy
                // parameter, not the current one.
                var limitStr = @"Value must be " + this.m_OriginalParamSet[PSetExtractChrom.KeyCollisionEnergy].LimitString(true);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboCollisionEnergy, userstring + @" is not a valid value. " + limitStr);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboCollisionEnergy, userstring + @" is not a valid value. " + limitStr);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException se)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
                this.m_CurrentParamSet.CollisionEnergy = collisionEnergy;
                this.m_ComboCollisionEnergy.Text = GetCollisionEnergyString(collisionEnergy, false);
                this.ClearIcons(m_ComboCollisionEnergy);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboCollisionEnergy, userstring + @" is not a valid value. " + se.Message);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboCollisionEnergy, userstring + @" is not a valid value. " + se.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Event Handler for the Selected Index Changed event of the single mz expansion mode combo box.
        /// </summary>
        private void m_ComboSingleMzExpMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            

            // The index follows the order set by FillSingleMzExpansionModes. For the two symmetric
            // modes, the width combo is re-tagged before its text is set, so the next Validating
            // writes into the width for the new mode, and its presets are refilled. An index of -1
            // matches no case: the mode stays as it was, but the range, icon and validation steps
            // below still run.
            int modeIndex = m_ComboSingleMzExpMode.SelectedIndex;
            switch (modeIndex)
            {
                case 0:
                    m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.SymmetricMz;
                    this.FillSingleMzWidthValues(m_CurrentParamSet);
                    m_ComboSingleWidth.Tag = PSetExtractChrom.KeySingleMzWidth;
                    // Setting Text here does not fire Validating; it only shows the stored width,
                    // so nothing is written back.
                    m_ComboSingleWidth.Text = ((m_CurrentParamSet[PSetExtractChrom.KeySingleMzWidth] as DoubleParameter)).ValueString;
                    this.ChangeVisible(false);
                    break;
                case 1:
                    m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.SymmetricPpm;
                    this.FillSingleMzWidthValues(m_CurrentParamSet);
                    m_ComboSingleWidth.Tag = PSetExtractChrom.KeySinglePpmWidth;
                    m_ComboSingleWidth.Text = ((m_CurrentParamSet[PSetExtractChrom.KeySinglePpmWidth] as DoubleParameter)).ValueString;
                    this.ChangeVisible(false);
                    break;
                case 2:
                    m_CurrentParamSet.SingleMzExpansionMode = SingleMzExpansionMode.AsymmetricMz;
                    // Asymmetric mode fills the low and high boxes from the stored widths and
                    // shows them in place of the combo.
                    m_TextWidthLow.Text = (m_CurrentParamSet[PSetExtractChrom.KeyAsymmetricMzWidthLow] as DoubleParameter).ValueString;
                    m_TextWidthHigh.Text = (m_CurrentParamSet[PSetExtractChrom.KeyAsymmetricMzWidthHigh] as DoubleParameter).ValueString;
                    this.ChangeVisible(true);
                    break;
            }

            // Runs after the mode is stored, so the helper receives the new mode along with all
            // three current widths. It is called once for the include mass ranges and once for the
            // m/z of interest filter.
            UIControlUtilities.UpdateMassesOnExpansionModeChange(
                m_CurrentParamSet.IncludeMassRanges,
                m_CurrentParamSet.SingleMzExpansionMode,
                m_CurrentParamSet.SingleMzWidth,
                m_CurrentParamSet.SinglePpmWidth,
                m_CurrentParamSet.AsymmetricMzWidthHigh,
                m_CurrentParamSet.AsymmetricMzWidthLow);

            UIControlUtilities.UpdateMassesOnExpansionModeChange(
                m_CurrentParamSet.MzOfInterestFilter,
                m_CurrentParamSet.SingleMzExpansionMode,
                m_CurrentParamSet.SingleMzWidth,
                m_CurrentParamSet.SinglePpmWidth,
                m_CurrentParamSet.AsymmetricMzWidthHigh,
                m_CurrentParamSet.AsymmetricMzWidthLow);

            // Change marking runs after ChangeVisible because it checks the width combo's
            // visibility and the current mode to decide which controls to compare.
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }



        /// <summary>
        /// Event Handler for the Validating event of the mz width high text box.
        /// </summary>
        private void m_TextWidthHigh_Validating(object sender, CancelEventArgs e)
        {
            // The old value and its string are captured before assigning, so a failure can restore
            // both the parameter and the box.
            string userUIString = m_TextWidthHigh.Text;
            double widthHigh = m_CurrentParamSet.AsymmetricMzWidthHigh;
            string widthHighString = (m_CurrentParamSet[PSetExtractChrom.KeyAsymmetricMzWidthHigh] as DoubleParameter).ValueString;

            try
            {
                // Hands the box and the current set to UIControlUtilities.AssignDoubleParameter;
                // bad text surfaces as the exceptions caught below.
                UIControlUtilities.AssignDoubleParameter(m_CurrentParamSet, m_TextWidthHigh);

                // Pushes the new high span into every AsymmetricRange of both mass range
                // collections straight away, so they match the parameter even if a later step
                // cancels.
                this.UpdateCenterWidthMassRanges();

                if (m_ShowErrorProviderIcons)
                {
                    // Unlike the fragmentor and collision energy handlers, this compares the typed
                    // text with the string of the value before assignment. The warning path
                    // therefore runs only when the entry left the value's text unchanged, and
                    // HandleWarnings returning false keeps focus in the box.
                    if (userUIString == widthHighString)
                    {
                        if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextWidthHigh))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                // Restores the previous high width and re-runs the range update, so the ranges
                // never keep a rejected value.
                this.m_CurrentParamSet.AsymmetricMzWidthHigh = widthHigh;
                this.UpdateCenterWidthMassRanges();
                this.m_TextWidthHigh.Text = widthHighString;

                if (m_ShowErrorProviderIcons)
                {
                    string limitStr = @"Value must be " + this.m_OriginalParamSet[PSetExtractChrom.KeyAsymmetricMzWidthHigh].LimitString(true);
                    this.ClearIcons(m_TextWidthHigh);
                    this.m_WarningProvider.SetError(m_TextWidthHigh, userUIString + @" is not a valid value. " + limitStr);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_TextWidthHigh, userUIString + @" is not a valid value. " + limitStr);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException se)
            {
                this.m_CurrentParamSet.AsymmetricMzWidthHigh = widthHigh;
                this.UpdateCenterWidthMassRanges();
                this.m_TextWidthHigh.Text = widthHighString;

                if (m_ShowErrorProviderIcons)
                {
                    this.ClearIcons(m_TextWidthHigh);
                    this.m_WarningProvider.SetError(m_TextWidthHigh, userUIString + @" is not a valid value. " + se.Message);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_TextWidthHigh, userUIString + @" is not a valid value. " + se.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Event Handler for the Validating event of the mz width low text box.
        /// </summary>
        private void m_TextWidthLow_Validating(object sender, CancelEventArgs e)
        {
            // Mirrors m_TextWidthHigh_Validating for the low span: capture, assign, update ranges,
            // handle lingering warnings, then mark changes and validate, or roll back both the
            // parameter and the ranges on failure.
            string userUIString = m_TextWidthLow.Text;
            double widthLow = m_CurrentParamSet.AsymmetricMzWidthLow;
            string widthLowString = (m_CurrentParamSet[PSetExtractChrom.KeyAsymmetricMzWidthLow] as DoubleParameter).ValueString;

            try
            {
                UIControlUtilities.AssignDoubleParameter(m_CurrentParamSet, m_TextWidthLow);

                this.UpdateCenterWidthMassRanges();

                if (m_ShowErrorProviderIcons)
                {
                    if (userUIString == widthLowString)
                    {
                        if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextWidthLow))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                this.m_CurrentParamSet.AsymmetricMzWidthLow = widthLow;
                this.UpdateCenterWidthMassRanges();
                this.m_TextWidthLow.Text = widthLowString;

                if (m_ShowErrorProviderIcons)
                {
                    string limitStr = @"Value must be " + this.m_OriginalParamSet[PSetExtractChrom.KeyAsymmetricMzWidthLow].LimitString(true);
                    this.ClearIcons(m_TextWidthLow);
                    this.m_WarningProvider.SetError(m_TextWidthLow, userUIString + @" is not a valid value. " + limitStr);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_TextWidthLow, userUIString + @" is not a valid value. " + limitStr);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException se)
            {
                this.m_CurrentParamSet.AsymmetricMzWidthLow = widthLow;
                this.UpdateCenterWidthMassRanges();
                this.m_TextWidthLow.Text = widthLowString;

                if (m_ShowErrorProviderIcons)
                {
                    this.ClearIcons(m_TextWidthLow);
                    this.m_WarningProvider.SetError(m_TextWidthLow, userUIString + @" is not a valid value. " + se.Message);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_TextWidthLow, userUIString + @" is not a valid value. " + se.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Updates range index.
        /// </summary>
        /// <param name="rangeColl">Range collection which contains ranges to be checked for updating.</param>
        /// <param name="rangeIndex">Index of the range for updation.</param>
        private void CheckUpdateRange(RangeCollection rangeColl, int rangeIndex)
        {
            // Matches exact runtime types, so a subclass of these range classes is left unchanged,
            // as is any other range type.
            if (rangeColl[rangeIndex].GetType() == typeof(CenterWidthRange))
            {
                CenterWidthRange centerWidthRange = rangeColl[rangeIndex] as CenterWidthRange;
                // The stored single width is doubled for the range, matching the ± shown beside
                // the box: 0.5 gives a Width of 1.0.
                centerWidthRange.Width = m_CurrentParamSet.SingleMzWidth * 2;
            }
            else if (rangeColl[rangeIndex].GetType() == typeof(CenterWidthPpmRange))
            {
                CenterWidthPpmRange centerWidthPpmRange = rangeColl[rangeIndex] as CenterWidthPpmRange;
                // Uses the same doubling in ppm: 10 gives a WidthPpm of 20.
                centerWidthPpmRange.WidthPpm = m_CurrentParamSet.SinglePpmWidth * 2;
            }
            else if (rangeColl[rangeIndex].GetType() == typeof(AsymmetricRange))
            {
                AsymmetricRange asymm = rangeColl[rangeIndex] as AsymmetricRange;
                // Asymmetric spans are copied as they are, low to LowSpan and high to HighSpan.
                asymm.LowSpan = m_CurrentParamSet.AsymmetricMzWidthLow;
                asymm.HighSpan = m_CurrentParamSet.AsymmetricMzWidthHigh;
            }
        }

        /// <summary>
        /// Updates the mz ranges in CenterWidth mz range and include mass list.
        /// </summary>
        private void UpdateCenterWidthMassRanges()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Every matching range in both collections gets all current widths, not just the
                // one that changed, each applied according to the range's own type.
                var rangesColl = m_CurrentParamSet.IncludeMassRanges;
                for (int rangeIndex = 0; rangeIndex < rangesColl.Count; rangeIndex++)
                {
                    CheckUpdateRange(rangesColl, rangeIndex);
                }
                // The edited collection is assigned back through the setter after the loop; the
                // m/z of interest filter below is handled the same way.
                m_CurrentParamSet.IncludeMassRanges = rangesColl;

                rangesColl = m_CurrentParamSet.MzOfInterestFilter;
                for (int rangeIndex = 0; rangeIndex < rangesColl.Count; rangeIndex++)
                {
                    CheckUpdateRange(rangesColl, rangeIndex);
                }
                m_CurrentParamSet.MzOfInterestFilter = rangesColl;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Event Handler for the Validating event of the single mz width combo box.
        /// </summary>
        private void m_ComboSingleWidth_Validating(object sender, CancelEventArgs e)
        {
            string userstring = m_ComboSingleWidth.Text;
            // The Tag selects the m/z or ppm width parameter, and the old value and string are
            // read first so they can be restored.
            double param = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value;
            string paramStr = (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).ValueString;
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Parsed with the current culture; empty or non-numeric text throws
                // FormatException.
                double maxima = System.Convert.ToDouble(m_ComboSingleWidth.Text);

                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = maxima;

                this.UpdateCenterWidthMassRanges();

                if (m_ShowErrorProviderIcons)
                {
                    // As in the text box handlers, the typed text is compared with the string of
                    // the value before the edit.
                    if (userstring == paramStr)
                    {
                        if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboSingleWidth))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
                // Restores the old value in whichever parameter the Tag points at and re-syncs the
                // ranges. The limit text comes from the original set's parameter with the same
                // key.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = param;

                this.UpdateCenterWidthMassRanges();

                m_ComboSingleWidth.Text = paramStr;
                ClearIcons(m_ComboSingleWidth);
                var limitStr = @"Value must be " + this.m_OriginalParamSet[m_ComboSingleWidth.Tag as string].LimitString(true);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboSingleWidth, userstring + @" is not a valid value. " + limitStr);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboSingleWidth, userstring + @" is not a valid value. " + limitStr);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException se)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
                (m_CurrentParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).Value = param;

                this.UpdateCenterWidthMassRanges();

                m_ComboSingleWidth.Text = paramStr;
                ClearIcons(m_ComboSingleWidth);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_WarningProvider.SetError(m_ComboSingleWidth, userstring + @" is not a valid value. " + se.Message);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, m_ComboSingleWidth, userstring + @" is not a valid value. " + se.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        #endregion  // Event Handlers for UI controls

        // Hides asymmetric mz window controls and shows fixed / relative combobox and vice versa

        #region Private Methods
        
        /// <summary>
        /// Change visible properties of certain controls based on flag.
        /// </summary>
        private void ChangeVisible(bool isAsymmetric)
        {
            // These flags drive later logic: CheckForChangesAndSetIcon compares the width combo
            // only while it is Visible, and ValidateCurrentParameterSet checks the low and high
            // boxes only while they are. In Windows Forms the Visible getter also returns false
            // while a parent is hidden, so before the control is shown those checks skip their
            // controls.
            m_LabelPlus.Visible = isAsymmetric;
            m_LabelMinus.Visible = isAsymmetric;
            m_TextWidthLow.Visible = isAsymmetric;
            m_TextWidthHigh.Visible = isAsymmetric;
            m_ComboSingleWidth.Visible = !isAsymmetric;
            m_LabelOp.Visible = !isAsymmetric;
        }

        /// <summary>
        /// Method to update the ui controls with values in the PSetExtractChrom param set.
        /// </summary>
        /// <param name="paramSet"></param>
        private void PopulateUIControl(PSetExtractChrom paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Handlers are detached so that setting SelectedItem and Text below does not write
                // back into the set or raise events; they are attached again at the end.
                this.DisableEventHandlers();

                string ionization = string.Empty;
                if (paramSet.IonizationMode == IonizationMode.Any)
                {
                    ionization = m_AnyIonSource;
                }
                else
                {
                    ionization = BaseUtilities.GetEnumString(paramSet.IonizationMode, DataValueType.Undefined, StringType.Abbreviated, StringCasing.Upper, true);
                }
                // Selects by text, so it relies on SetIonizationModes having added matching items
                // first.
                m_ComboIonization.SelectedItem = ionization;

                m_ComboFragmentor.Text = GetFragmentorString(paramSet.FragmentorVoltage, false);

                m_ComboCollisionEnergy.Text = GetCollisionEnergyString(paramSet.CollisionEnergy, false);

                // The mode list is rebuilt on every call, before the stored mode is selected by
                // its text.
                FillSingleMzExpansionModes();
                m_ComboSingleMzExpMode.SelectedItem = BaseUtilities.GetEnumString(paramSet.SingleMzExpansionMode, true);

                this.FillSingleMzWidthValues(paramSet);

                // Uses the same per-mode setup as the mode selection handler, without the range
                // update and change marking, since the set already holds these values.
                if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
                {
                    m_ComboSingleWidth.Tag = PSetExtractChrom.KeySingleMzWidth;
                    m_ComboSingleWidth.Text = ((paramSet[PSetExtractChrom.KeySingleMzWidth] as DoubleParameter)).ValueString;
                    this.ChangeVisible(false);
                }
                else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
                {
                    m_ComboSingleWidth.Tag = PSetExtractChrom.KeySinglePpmWidth;
                    m_ComboSingleWidth.Text = ((paramSet[PSetExtractChrom.KeySinglePpmWidth] as DoubleParameter)).ValueString;
                    this.ChangeVisible(false);
                }
                else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                {
                    m_TextWidthLow.Text = (paramSet[PSetExtractChrom.KeyAsymmetricMzWidthLow] as DoubleParameter).ValueString;
                    m_TextWidthHigh.Text = (paramSet[PSetExtractChrom.KeyAsymmetricMzWidthHigh] as DoubleParameter).ValueString;
                    this.ChangeVisible(true);
                }

                this.EnableEventHandlers();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Checks if the original and current param sets are the same and sets the icon
        /// values appropriately.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Each control goes to UIControlUtilities.CheckForChangedParamAndSetIcon with the
                // original value as display text. Disabled fragmentor or collision energy boxes
                // are skipped.
                if (m_ShowErrorProviderIcons)
                {
                    if (m_ComboFragmentor.Enabled == true)
                    {
                        var origString = GetFragmentorString(m_OriginalParamSet.FragmentorVoltage, true);
                        // An empty extended string is shown as "Empty" rather than left blank.
                        if (origString == "") origString = "Empty";
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_ComboFragmentor, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origString, m_ToolTip);
                    }
                    if (m_ComboCollisionEnergy.Enabled == true)
                    {
                        var origString = GetCollisionEnergyString(m_OriginalParamSet.CollisionEnergy, true);
                        if (origString == "") origString = "Empty";
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_ComboCollisionEnergy, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origString, m_ToolTip);
                    }

                    string origIonization = string.Empty;
                    if (m_OriginalParamSet.IonizationMode == IonizationMode.Any)
                    {
                        origIonization = m_AnyIonSource;
                    }
                    else
                    {
                        origIonization = BaseUtilities.GetEnumString(m_OriginalParamSet.IonizationMode,
                            DataValueType.Undefined, StringType.Abbreviated, StringCasing.Upper, true);
                    }
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_ComboIonization, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origIonization, m_ToolTip);

                    string origSingleMzExpMode =
                        BaseUtilities.GetEnumString(m_OriginalParamSet.SingleMzExpansionMode, true);
                    UIControlUtilities.CheckForChangedParamAndSetIcon(
                        m_CurrentParamSet, m_OriginalParamSet,
                        m_ComboSingleMzExpMode,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origSingleMzExpMode, m_ToolTip);

                    // The width combo is compared under the key in its Tag, so whichever symmetric
                    // width the current mode uses is the one checked. The asymmetric boxes are
                    // checked only in asymmetric mode.
                    if (m_ComboSingleWidth.Visible == true)
                    {
                        string origSingleMzWidth = (m_OriginalParamSet[m_ComboSingleWidth.Tag as string] as IDoubleParameter).ExtendedValueString;
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_ComboSingleWidth, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origSingleMzWidth, m_ToolTip);
                    }

                    if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                    {
                        string origSingleMzWidthLow = (m_OriginalParamSet[PSetExtractChrom.KeyAsymmetricMzWidthLow] as DoubleParameter).ExtendedValueString;
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_TextWidthLow, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origSingleMzWidthLow, m_ToolTip);

                        string origSingleMzWidthHigh = (m_OriginalParamSet[PSetExtractChrom.KeyAsymmetricMzWidthHigh] as DoubleParameter).ExtendedValueString;
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_TextWidthHigh, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origSingleMzWidthHigh, m_ToolTip);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Performs validation checking for a particular parameter key and control
        /// </summary>
        /// <param name="key"></param>
        /// <param name="control"></param>
        private void CheckValidation(string key, Control control)
        {
            // Acts only on an invalid parameter: its message replaces m_ErrorInfo, and any other
            // icon on the control is replaced by an error icon. With several invalid parameters,
            // m_ErrorInfo ends up holding the last one checked.
            if (!m_CurrentParamSet[key].IsValid)
            {
                m_ErrorInfo = m_CurrentParamSet[key].ValidationMessage;
                ClearIcons(control);
                if (m_ShowErrorProviderIcons)
                {
                    this.m_ErrorProvider.SetError(control, this.m_ErrorInfo);
                    UIControlUtilities.SetToolTip(this.m_ToolTip, control, this.m_ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Validates the UI.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // A valid set clears all error icons. Otherwise, parameters are checked in this
                // order: ionization, mode, single width, fragmentor, collision energy, low, high.
                // ErrorMessage then reports the last invalid one in that order.
                if (m_CurrentParamSet.Validate())
                {
                    this.ResetErrorState();
                }
                else
                {
                    this.CheckValidation(PSetExtractChrom.KeyIonizationMode, m_ComboIonization);
                    this.CheckValidation(PSetExtractChrom.KeySingleMzExpansionMode, m_ComboSingleMzExpMode);
                    // The width combo has no Tag until a symmetric mode has been shown, and this
                    // check keeps a null key out of the set's indexer.
                    if (m_ComboSingleWidth.Tag != null)
                    {
                        this.CheckValidation(m_ComboSingleWidth.Tag as string, m_ComboSingleWidth);
                    }
                    this.CheckValidation(PSetExtractChrom.KeyFragmentorVoltage, m_ComboFragmentor);
                    this.CheckValidation(PSetExtractChrom.KeyCollisionEnergy, m_ComboCollisionEnergy);
                    // The low and high widths are checked only while their boxes are visible,
                    // which means asymmetric mode once the control is on screen.
                    if (m_TextWidthLow.Visible)
                    {
                        this.CheckValidation(PSetExtractChrom.KeyAsymmetricMzWidthLow, m_TextWidthLow);
                    }
                    if (m_TextWidthHigh.Visible)
                    {
                        this.CheckValidation(PSetExtractChrom.KeyAsymmetricMzWidthHigh, m_TextWidthHigh);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void ResetErrorState()
        {
            // Clears only the error-provider entries of the seven editable controls; change and
            // warning icons, tooltips and m_ErrorInfo are left as they are.
            if (m_ShowErrorProviderIcons)
            {
                this.m_ErrorProvider.SetError(m_ComboFragmentor, string.Empty);
                this.m_ErrorProvider.SetError(m_ComboCollisionEnergy, string.Empty);
                this.m_ErrorProvider.SetError(m_ComboIonization, string.Empty);
                this.m_ErrorProvider.SetError(m_ComboSingleMzExpMode, string.Empty);
                this.m_ErrorProvider.SetError(m_ComboSingleWidth, string.Empty);
                this.m_ErrorProvider.SetError(m_TextWidthLow, string.Empty);
                this.m_ErrorProvider.SetError(m_TextWidthHigh, string.Empty);
            }
        }

        private void ClearIcons(Control control)
        {
            // Hands the control, all three providers and the tooltip to
            // UIControlUtilities.ClearIcons, and does nothing when icons are turned off.
            if (m_ShowErrorProviderIcons)
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }
        }

        #endregion //Private Methods

        /// <summary>
        /// Event handler for timer tick for error provider icons.
        /// </summary>
        void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick ends the period in which the Validating handlers cancel
            // focus changes for a rolled-back value. The warning icon stays until the next
            // Validating clears it.
            if (m_ShowErrorProviderIcons)
            {
                m_Timer.Stop();
                m_Timer.Enabled = false;
            }
        }


        /// <summary>
        /// Event handler for a key press event for a combo box/ 
        /// Used to fire first data change event only after the first key press in the combobox.
        /// </summary>
        void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // A key press in a box showing an error or warning clears its icons, restores the
            // range-format tooltip on the fragmentor and collision energy boxes, and always fires
            // the event. Otherwise, the event fires only for the first such press since the last
            // ParameterSets assignment. Firing is asynchronous, with this control as the sender.
            Control control = sender as Control;
            if (m_ErrorProvider.GetError(control) != string.Empty || m_WarningProvider.GetError((control)) != string.Empty)
            {
                ClearIcons(control);
                if (control.Tag as string == PSetExtractChrom.KeyFragmentorVoltage)
                {
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }
                if (control.Tag as string == PSetExtractChrom.KeyCollisionEnergy)
                {
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }
                // m_EventRaised is not set on this path, so a later plain key press can still fire
                // the event once more.
                EventHelper.FireEventAsynchronously(PartialDataChangeEventHandler, new Object[] { this, EventArgs.Empty });
            }
            else
            {
                if (!m_EventRaised)
                {
                    EventHelper.FireEventAsynchronously(PartialDataChangeEventHandler, new Object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                }
            }
        }

        // Forwards mouse down events of the group box to this control.
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // The arguments are passed on unchanged, so their coordinates are relative to the
            // group box, not to this control.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The event handler for parameter changed event.
        /// </summary>
        void m_CurrentParamSet_ParameterChangedEvent(object sender, ParameterChangedEventArgs args)
        {
            // Only the collision energy key is handled: the box is enabled or disabled to follow
            // its applicability. Its item list and icons are not rebuilt here, unlike in
            // SetCollisionEnergy.
            foreach (string changedParams in args.ChangedParameterUsageKeys)
            {
                if (changedParams == PSetExtractChrom.KeyCollisionEnergy)
                {
                    if (m_CurrentParamSet[PSetExtractChrom.KeyCollisionEnergy].Applicable)
                    {
                        m_ComboCollisionEnergy.Enabled = true;
                    }
                    else
                    {
                        m_ComboCollisionEnergy.Enabled = false;
                    }
                }
            }
        }


    }
}
