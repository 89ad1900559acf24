/*
 * Lets the user edit a mass calculator parameter set in a Windows Forms panel: a base formula
 * combo box, positive and negative polarity buttons with a species list, a charge range text box
 * and an optional comparison m/z. The host passes an original set and a current set through
 * ParameterSets. PopulateUIControl copies the current set into the controls with handlers
 * detached. Each handler writes an edit back into the current set, then CheckForChangesAndSetIcon
 * compares it with the original and ValidateCurrentParameterSet flags invalid fields. Bad input is
 * rolled back, warned about with a timer started and its validation cancelled. Keystrokes can
 * raise PartialDataChangeEvent, and formula edits can raise FormulaChangeEvent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.GUI;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// User Interface Control for Mass Calculator.
    /// </summary>
    public class MassCalculatorParametersUIControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Local PSet
        /// </summary>
        private PSetMassCalculator m_OriginalParamSet;
        /// <summary>
        /// Set the handlers write user edits into. m_OriginalParamSet stays the baseline that
        /// change icons and the species list compare against. Both are replaced together, only in
        /// the ParameterSets setter.
        /// </summary>
        private PSetMassCalculator m_CurrentParamSet;

        /// <summary>
        /// Event Raised
        /// </summary>
        private bool m_EventRaised = false;

        #region controls

        /// <summary>
        /// Each editable control below carries its parameter key in Tag (see
        /// AssociateControlsWithParameters). The shared helpers and OnNoOfChargesValidating use
        /// that tag to find which parameter a control edits.
        /// </summary>
        private System.Windows.Forms.GroupBox m_GrpFormula;
        private System.Windows.Forms.ComboBox m_ComboBaseFormulae;
        private System.Windows.Forms.GroupBox m_GrpSpecies;
        private System.Windows.Forms.GroupBox m_GrpMassComparison;
        private System.Windows.Forms.CheckBox m_CheckComparisonMz;
        private System.Windows.Forms.TextBox m_TxtComparisionMzValue;
        private System.Windows.Forms.RadioButton m_OptionNegativePolariy;
        private System.Windows.Forms.RadioButton m_OptionPositivePolariy;
        private System.Windows.Forms.Label m_LabelChargeNos;
        /// <summary>
        /// Accepts either a single number or two numbers joined by a dash, which CreateRange turns
        /// into a range.
        /// </summary>
        private System.Windows.Forms.TextBox m_TxtNoOfCharges;

        /// <summary>
        /// Child control showing the species list for the active polarity. It gets a two-element
        /// array of original and current list parameters.
        /// </summary>
        private SpeciesDefinitionsControl m_ControlSpeciesDefinitions;

        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Raised synchronously when the base formula changes, either by committing a combo
        /// selection or by validating typed text that matches an existing item and differs from the
        /// original.
        /// </summary>
        public event FormulaChangeEventHandler FormulaChangeEvent;
        public delegate void FormulaChangeEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Only stored and returned through IParamControl.ShowErrorProviderIcons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Constructor
        /// </summary> 
        public MassCalculatorParametersUIControl()
        {
            // Controls must exist before Tags are set and handlers attached, so this call comes
            // first.
            InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();
            // Single slot, because this control handles exactly one original/current pair.
            this.m_PSets = new PSetReferences[1];

            // Registers the species control with the base class as a child parameter control.
            base.AddChildUIParamControl(m_ControlSpeciesDefinitions);
            m_ControlSpeciesDefinitions.AllowAllItemsUncheck = false;
            // Set after InitializeComponent so it replaces the empty array the designer assigns.
            // These three species stay in the list.
            m_ControlSpeciesDefinitions.NonRemovableItems = new string[3]{"-H","Neutral","Radical"};
        }

        #region IParamControl Members      
        /// <summary>
        /// Not supported: callers must use ParameterSets, which carries both sets together.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string IParamControl.ErrorMessage
        {
            // Text built up by ValidateCurrentParameterSet through
            // UIControlUtilities.ProcessInvalidParameter.
            get { return m_ErrorInfo; }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The only way to load data into this control.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            set
            {
                // A null array is ignored and leaves the current sets and controls unchanged.
                if (value != null)
                {
                    PSetMassCalculator tempOriginal = null;
                    PSetMassCalculator tempCurrent = null;

                    // there should be exactly 1 member in value.
                    foreach (PSetReferences rp in value)
                    {
                        // Picks the first entry whose original and current sets are both
                        // PSetMassCalculator, then stops. Entries of other types are skipped. If
                        // none match, nothing changes.
                        tempOriginal = rp.OriginalPSet as PSetMassCalculator;

                        if (tempOriginal != null)
                        {
                            tempCurrent = rp.CurrentPSet as PSetMassCalculator;
                            if (tempCurrent != null)
                            {
                                m_OriginalParamSet = tempOriginal;
                                m_CurrentParamSet = tempCurrent;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Order matters. The controls must show the new current set before
                                // change icons are compared and invalid fields are flagged.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // A newly loaded pair gets a fresh single PartialDataChangeEvent
                                // allowance.
                                m_EventRaised = false;

                                break;
                            }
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

        bool IParamControl.AreParameterSetsEqual()
        {
            // Equality is decided entirely by the base class.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            return base.AreAllParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // The base class reports through its return value whether the sets were changed to
            // defaults. The UI is refreshed only in that case.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }


        void IParamControl.ForceValidation()
        {
            // Delegates to the base class's forced validation.
            DoForcedValidation();
        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            return base.AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
 
            // Same refresh sequence as Default, run only when the base reset reports success.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }
    
        /// <summary>
        /// Raised asynchronously from ThrowPartialDataChangeEvent with this control and
        /// EventArgs.Empty.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Public Methods

        /// <summary>
        /// Add formula to the combobox in the form of string array.
        /// </summary>
        public string[] Formulae
        {
            // Replaces all combo items with the given strings in order. The text shown and the
            // current formula are not changed here.
            set
            {
                string[] formula = value;
                this.m_ComboBaseFormulae.Items.Clear();
                for (int i = 0; i < formula.Length; i++)
                {
                    this.m_ComboBaseFormulae.Items.Add(formula[i]);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// To Enable Events raised by combobox.
        /// </summary>
        private void EnableComboBoxEvent()
        {
            // Must be paired with DisableComboBoxEvent. Removing handlers works with new delegate
            // instances because delegates with the same target and method compare equal.
            this.m_ComboBaseFormulae.SelectionChangeCommitted += new EventHandler(this.OnFormulaSelectionChangeCommitted);
            this.m_ComboBaseFormulae.Validating += new CancelEventHandler(this.OnBaseFormulaeValidating);
            this.m_ComboBaseFormulae.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
        }

        /// <summary>
        /// To Disable Events raised by combobox.
        /// </summary>
        private void DisableComboBoxEvent()
        {
            // Lets code change the combo text without re-entering the validating and selection
            // handlers.
            this.m_ComboBaseFormulae.SelectionChangeCommitted -= new EventHandler(this.OnFormulaSelectionChangeCommitted);
            this.m_ComboBaseFormulae.Validating -= new CancelEventHandler(this.OnBaseFormulaeValidating);
            this.m_ComboBaseFormulae.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
        }

        /// <summary>
        /// To Enable Events handler.
        /// </summary>
        private void EnableEventHandlers()
        {
            // Attaches every handler for user edits. It runs once in the constructor and again at
            // the end of each PopulateUIControl.
            this.m_CheckComparisonMz.CheckedChanged += new EventHandler(this.OnComparisonMzCheckedChanged);
            this.m_OptionNegativePolariy.CheckedChanged += new EventHandler(this.OnNegativePolariyCheckedChanged);
            this.m_Timer.Tick += new EventHandler(this.OnTimerTick );
            this.m_TxtComparisionMzValue.Validating += new CancelEventHandler(this.OnComparisionMzValueValidating);
            this.m_TxtComparisionMzValue.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TxtNoOfCharges.Validating += new CancelEventHandler(this.OnNoOfChargesValidating);
            this.m_TxtNoOfCharges.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            EnableComboBoxEvent();
        }

        /// <summary>
        /// To Disable Events handler.
        /// </summary>
        private void DisableEventHandlers()
        {
            // Detached while PopulateUIControl sets Checked and Text, so loading values does not
            // write them back into the current set or refresh icons on every field.
            this.m_CheckComparisonMz.CheckedChanged -= new EventHandler(this.OnComparisonMzCheckedChanged);
            this.m_OptionNegativePolariy.CheckedChanged -= new EventHandler(this.OnNegativePolariyCheckedChanged);
            this.m_Timer.Tick -= new EventHandler(this.OnTimerTick);
            this.m_TxtComparisionMzValue.Validating -= new CancelEventHandler(this.OnComparisionMzValueValidating);
            this.m_TxtComparisionMzValue.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TxtNoOfCharges.Validating -= new CancelEventHandler(this.OnNoOfChargesValidating);
            this.m_TxtNoOfCharges.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            DisableComboBoxEvent();
        }

        /// <summary>
        /// Exact, case-sensitive string comparison against each combo item. It returns false for an
        /// empty list.
        /// </summary>
        private bool IsFormulaAlreadyExists(string newFormula)
        {
            for (int i = 0; i < m_ComboBaseFormulae.Items.Count; i++)
                if (m_ComboBaseFormulae.Items[i].ToString() == newFormula)
                    return true;
            return false;
        }
           
        /// <summary>
        /// Assigns units and precision from one range to another.
        /// </summary>
        /// <param name="rangeToAssign">Range to assign to.</param>
        /// <param name="rangeFromAssign">Range to assign from.</param>
        private void AssignUnitsAndPrecision(IRange rangeToAssign, IRange rangeFromAssign)
        {
            ((IUnitsAndPrecision)rangeToAssign).DataUnit = ((IUnitsAndPrecision)rangeFromAssign).DataUnit;
            ((IUnitsAndPrecision)rangeToAssign).DataValueType = ((IUnitsAndPrecision)rangeFromAssign).DataValueType;
            ((IUnitsAndPrecision)rangeToAssign).PrecisionType = ((IUnitsAndPrecision)rangeFromAssign).PrecisionType;
            ((IUnitsAndPrecision)rangeToAssign).PrecisionDigits = ((IUnitsAndPrecision)rangeFromAssign).PrecisionDigits;
        }

        /// <summary>
        /// Creates range to check for Charge State.
        /// </summary>
        /// <param name="userstring">String to which range has to be created.</param>
        /// <param name="paramKey">ParamKey from the range parameter.</param>
        /// <returns>Range of Charge State.</returns>
        private IRange CreateRange(string userstring, string paramKey)
        {
            IRange newrange;
            string[] limits = userstring.Split(new char[] { '-' }, 2);
            if (limits.Length == 1)
            {
                double val = Convert.ToDouble(limits[0]);
                newrange = new MinMaxRange(val, val);
            }
            else
            {
                double minVal = Convert.ToDouble(limits[0]);
                double maxVal = Convert.ToDouble(limits[1]);
                newrange = new MinMaxRange(minVal, maxVal);
            }
            // Formatting is taken from the parameter's current range under paramKey, which must be
            // an IRangeParameter.
            AssignUnitsAndPrecision(newrange, ((this.m_CurrentParamSet[paramKey] as IRangeParameter).Value));
            return newrange;
        }

        /// <summary>
        /// KeyPress handler shared by the combo box and both text boxes.
        /// </summary>
        private void ThrowPartialDataChangeEvent(Object sender, KeyPressEventArgs e)
        {
            Control senderControl = sender as Control;
            // If the control already shows an error or a warning, typing clears those icons and
            // the event is raised every time, so the host learns the flagged field is being
            // edited.
            if (m_ErrorProvider.GetError(senderControl) != "" || m_WarningProvider.GetError(senderControl) != "")
            {
                ClearIcons(senderControl);
                ParamControlPartialDataEventHandler e1 = this.PartialDataChangeEvent;
                object[] args = { this, EventArgs.Empty };
                EventHelper.FireEventAsynchronously(e1, args);
            }
            else if (m_EventRaised == false)
            {
                ParamControlPartialDataEventHandler e2 = this.PartialDataChangeEvent;
                object[] args = { this, EventArgs.Empty };
                EventHelper.FireEventAsynchronously(e2, args);
                m_EventRaised = true;
            }
        }

        /// <summary>
        /// Assign Parameters to Controls.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Both polarity buttons share one key because together they edit the single
            // ActivePolarity parameter.
            this.m_ComboBaseFormulae.Tag = PSetMassCalculator.KeyBaseFormula;
            this.m_OptionPositivePolariy.Tag = PSetMassCalculator.KeyActivePolarity;
            this.m_OptionNegativePolariy.Tag = PSetMassCalculator.KeyActivePolarity;
            this.m_TxtNoOfCharges.Tag = PSetMassCalculator.KeyChargeRange;
            this.m_CheckComparisonMz.Tag = PSetMassCalculator.KeyCompareMasses;
            this.m_TxtComparisionMzValue.Tag = PSetMassCalculator.KeyComparisonMz;
        }

        /// <summary>
        /// All callers pass m_CurrentParamSet.
        /// </summary>
        private void PopulateUIControl(PSetMassCalculator paramSet)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            DisableEventHandlers();

            // Index 0 holds the original list and index 1 the current list for the same polarity.
            // The species control expects this pair.
            SpeciesDefinitionListParameter[] finalSpecies = new SpeciesDefinitionListParameter[2];


            // If ActivePolarity is neither Negative nor Positive, the radio buttons and species
            // control keep their previous state.
            if (paramSet.ActivePolarity == IonPolarity.Negative)
            {
                m_OptionNegativePolariy.Checked = true;
                finalSpecies[0] = m_OriginalParamSet[PSetMassCalculator.KeyNegSpeciesDef] as SpeciesDefinitionListParameter;
                finalSpecies[1] = paramSet[PSetMassCalculator.KeyNegSpeciesDef] as SpeciesDefinitionListParameter;
                m_ControlSpeciesDefinitions.SpeciesDefListParameter = finalSpecies;
                m_ControlSpeciesDefinitions.PositiveIonControl = false;
            }
            else if (paramSet.ActivePolarity == IonPolarity.Positive)
            {
                m_OptionPositivePolariy.Checked = true;
                finalSpecies[0] = ((this.m_OriginalParamSet[PSetMassCalculator.KeyPosSpeciesDef]) as SpeciesDefinitionListParameter);
                finalSpecies[1] = (paramSet[PSetMassCalculator.KeyPosSpeciesDef] as SpeciesDefinitionListParameter);
                m_ControlSpeciesDefinitions.SpeciesDefListParameter = finalSpecies;
                m_ControlSpeciesDefinitions.PositiveIonControl = true;
            }
            // The comparison m/z text is filled in both branches. Only the enabled state follows
            // CompareMasses, so the stored value stays visible when comparison is off.
            if (paramSet.CompareMasses == true)
            {
                this.m_CheckComparisonMz.Checked = true;
                this.m_TxtComparisionMzValue.Enabled = true;
                this.m_TxtComparisionMzValue.Text = (paramSet[PSetMassCalculator.KeyComparisonMz] as DoubleParameter).ValueString;
            }
            else
            {
                this.m_CheckComparisonMz.Checked = false;
                this.m_TxtComparisionMzValue.Enabled = false;
                this.m_TxtComparisionMzValue.Text = (paramSet[PSetMassCalculator.KeyComparisonMz] as DoubleParameter).ValueString;
            }

            int junk = -1;
            // The out value from ValueString is not used here.
            this.m_TxtNoOfCharges.Text = paramSet.ChargeRange.ValueString(false, out junk);
            m_ComboBaseFormulae.Text = m_CurrentParamSet.BaseFormula;
                
            // Handlers are reattached only after every control holds the loaded value.
            EnableEventHandlers();

            Trace.WriteLineIf(ts.TraceInfo, Tm.End);
        }

        private void ValidateCurrentParameterSet()
        {
            // If the whole set validates, error state is reset. Otherwise each of the six editable
            // controls is passed to the helper, which looks up its parameter by Tag and appends to
            // m_ErrorInfo through ref.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboBaseFormulae, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_OptionPositivePolariy, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_OptionNegativePolariy, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TxtNoOfCharges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckComparisonMz, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TxtComparisionMzValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        /// <summary>
        /// Resets values of Error State.
        /// </summary>
        private void ResetErrorState()
        {
            // Lists the six controls whose icons belong to this control's own parameters.
            Control[] resetIcons = new Control[]
				{
                    this.m_ComboBaseFormulae,
                    this.m_OptionPositivePolariy,
                    this.m_OptionNegativePolariy,
                    this.m_TxtNoOfCharges,
                    this.m_CheckComparisonMz,
                    this.m_TxtComparisionMzValue           

				};
        }

        /// <summary>
        /// For each editable field, the helper compares current and original values and sets the
        /// change icon. It receives the original value's display text, such as "Checked", "Negative
        /// ions" or the original formula.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            int junk = -1;
            string paramName;
            if (m_OriginalParamSet.CompareMasses == true)
            {
                paramName = "Checked";
            }
            else
            {
                paramName = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_CheckComparisonMz, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, paramName, m_ToolTip);
            
            if (m_OriginalParamSet.ActivePolarity.Equals(IonPolarity.Positive))
                paramName = "Positive ions";
            else
                paramName = "Negative ions";

            // Polarity changes are checked through the negative radio button only, since both
            // buttons share one key.
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_OptionNegativePolariy, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, paramName, m_ToolTip);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TxtComparisionMzValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, (m_OriginalParamSet[PSetMassCalculator.KeyComparisonMz] as DoubleParameter).ValueString, m_ToolTip);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TxtNoOfCharges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_OriginalParamSet.ChargeRange.ValueString(false, out junk), m_ToolTip);
            
            // An empty original formula is given a readable label instead of a blank string.
            if (m_OriginalParamSet.BaseFormula.Equals(String.Empty))
                paramName = "Empty Formula";
            else
                paramName = m_OriginalParamSet.BaseFormula;

            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboBaseFormulae, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, paramName, m_ToolTip);

            Trace.WriteLineIf(ts.TraceInfo, Tm.End);
        }

        private void ClearIcons(Control control)
        {
            // Clears error, change and warning icons and the tooltip for one control.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Function to get Formula form the Combo Box while Validating it.
        /// </summary>
        /// <param name="sender">User Interface Control.</param>
        /// <param name="e">Event arguments</param>
        private void OnBaseFormulaeValidating(object sender, CancelEventArgs e)
        {
            // Runs when the combo box loses focus after typed text.
            ComboBox senderObj = sender as ComboBox;
            string formulaToSet = senderObj.Text;
            string oldformulaToSet = m_CurrentParamSet.BaseFormula;
            // Empty text is refused. The previous formula is restored, a warning is shown with its
            // timer started, and e.Cancel keeps focus in the combo box.
            if (senderObj.Text.Equals(""))
            {
                senderObj.Text = oldformulaToSet;
                ClearIcons(senderObj);
                this.m_WarningProvider.SetError(senderObj, "Empty is not a valid value");
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
                return;
            }
            try
            {
                // The setter may throw a SystemException for text it cannot accept, which leads to
                // the rollback in the catch block.
                m_CurrentParamSet.BaseFormula = formulaToSet;
                // When the text is unchanged, HandleWarnings decides whether an existing warning
                // still blocks leaving the field. If it returns false, validation is cancelled and
                // no icons are refreshed.
                if (formulaToSet == oldformulaToSet)
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboBaseFormulae))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

                // FormulaChangeEvent is raised only for a formula that differs from the original
                // and already appears in the combo list. New typed formulas do not raise it here.
                if (m_CurrentParamSet.BaseFormula != m_OriginalParamSet.BaseFormula && IsFormulaAlreadyExists(m_CurrentParamSet.BaseFormula))
                {
                    FormulaChangeEventHandler eh = FormulaChangeEvent;
                    object[] args = { this, e };
                    EventHelper.FireEventSynchronously(eh, args);
                }
            }
            catch (System.SystemException)
            {
                // Rolls back both the parameter and the combo text. Combo events are detached
                // around the text change so the restore does not trigger these handlers again.
                m_CurrentParamSet.BaseFormula = oldformulaToSet;
                DisableComboBoxEvent();
                senderObj.Text = oldformulaToSet;
                EnableComboBoxEvent();
                ClearIcons(senderObj);
                // The warning and tooltip name the rejected text. The timer handles the warning
                // afterwards through OnTimerTick.
                this.m_WarningProvider.SetError(senderObj, formulaToSet + " is not a valid Formula. ");
                UIControlUtilities.SetToolTip(this.m_ToolTip, senderObj, formulaToSet + " is not a valid Formula.");
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
                return;
            }
        }


        /// <summary>
        /// Only the negative button is hooked. Checking either button of the pair changes this
        /// one's Checked state, so this handler covers both directions.
        /// </summary>
        private void OnNegativePolariyCheckedChanged(Object sender, EventArgs e)
        {

            SpeciesDefinitionListParameter[] finalSpecies = new SpeciesDefinitionListParameter[2];
            if (m_OptionNegativePolariy.Checked)
            {
                this.m_CurrentParamSet.ActivePolarity = IonPolarity.Negative;
                
                finalSpecies[0] = m_OriginalParamSet[PSetMassCalculator.KeyNegSpeciesDef] as SpeciesDefinitionListParameter;
                finalSpecies[1] = m_CurrentParamSet[PSetMassCalculator.KeyNegSpeciesDef] as SpeciesDefinitionListParameter;

                this.m_ControlSpeciesDefinitions.PositiveIonControl = false;
            }
            else
            {
                this.m_CurrentParamSet.ActivePolarity = IonPolarity.Positive;
                finalSpecies[0] = (m_OriginalParamSet[PSetMassCalculator.KeyPosSpeciesDef] as SpeciesDefinitionListParameter);
                finalSpecies[1] = (m_CurrentParamSet[PSetMassCalculator.KeyPosSpeciesDef] as SpeciesDefinitionListParameter);

                this.m_ControlSpeciesDefinitions.PositiveIonControl = true;
            }
            // The species control gets the original/current pair for the newly active polarity,
            // then icons and validity are refreshed.
            m_ControlSpeciesDefinitions.SpeciesDefListParameter = finalSpecies;
            CheckForChangesAndSetIcon();            
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Handles toggling of the comparison m/z check box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComparisonMzCheckedChanged(Object sender, EventArgs e)
        {
            // Enabling the text box and setting CompareMasses always move together.
            if (this.m_CheckComparisonMz.Checked == true)
            {
                m_TxtComparisionMzValue.Enabled = true;
                m_CurrentParamSet.CompareMasses = true;
            }
            else
            {
                m_TxtComparisionMzValue.Enabled = false;
                m_CurrentParamSet.CompareMasses = false;
            }
            CheckForChangesAndSetIcon();
            // When comparison is turned off, icons on the m/z text box are cleared after the
            // change check, so no stale warning or change icon stays on a disabled field.
            if (!m_CurrentParamSet.CompareMasses)
                UIControlUtilities.ClearIcons(m_TxtComparisionMzValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

            ValidateCurrentParameterSet();

        }

        /// <summary>
        /// The helper parses the text into the parameter found by the sender's Tag and handles
        /// warnings and cancelling. Icons and validity are refreshed only when it returns true.
        /// </summary>
        void OnComparisionMzValueValidating(object sender, CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Handler for the warning timer tick.
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            // Warning timers started by the validating handlers end up here.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void OnNoOfChargesValidating(Object sender, CancelEventArgs e)
        {
            TextBox senderTextBox = sender as TextBox;
            string newValue = senderTextBox.Text;
            // The key comes from the Tag set in AssociateControlsWithParameters, which is the
            // charge range key.
            string Key = ((sender as TextBox).Tag) as string;
            
            // Kept so the previous range can be restored on any failure below.
            IRange oldProductIon = (this.m_CurrentParamSet[Key] as IRangeParameter).Value;

			int junk = -1;
			// A blank field is refused: the old range text is restored and the warning adds the
			// allowed limits from the original parameter.
			if (newValue.Equals(""))
			{
				senderTextBox.Text = oldProductIon.ValueString(false, out junk);
				string limitString = "Value must be " + m_OriginalParamSet[Key].LimitString(true);
				ClearIcons(senderTextBox);
				this.m_WarningProvider.SetError(senderTextBox, "Field can not be left blank. " + limitString);
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
                return;
			}
            try
            {
                IRange newProductIon = CreateRange(newValue, Key);

                m_CurrentParamSet.ChargeRange = newProductIon;
                // Unchanged text defers to HandleWarnings, as in the formula handler.
                if (newValue == oldProductIon.ValueString(false, out junk))
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, senderTextBox))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            
			}
			catch (System.FormatException )
			{
                (this.m_CurrentParamSet[Key] as IRangeParameter).Value = oldProductIon;
                senderTextBox.Text = oldProductIon.ValueString(false, out junk);
                ClearIcons(senderTextBox);
				string limitString = "Value must be " + m_OriginalParamSet[Key].LimitString(true);
                this.m_WarningProvider.SetError(senderTextBox, newValue + " is not a valid value. " + limitString);
                UIControlUtilities.SetToolTip(this.m_ToolTip, senderTextBox, newValue + " is not a valid value. " + limitString);
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
                return;
            }
			catch (System.SystemException sysEx)
			{
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysEx.Message);
                (this.m_CurrentParamSet[Key] as IRangeParameter).Value = oldProductIon;
                senderTextBox.Text = oldProductIon.ValueString(false, out junk);
                ClearIcons(senderTextBox);
                this.m_WarningProvider.SetError(senderTextBox, newValue + " is not a valid value. " + sysEx.Message);
                UIControlUtilities.SetToolTip(this.m_ToolTip, senderTextBox, newValue + " is not a valid value. " + sysEx.Message);
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
                return;
			}


        }

        /// <summary>
        /// Function to get Formula from the Combo Box when a selection is committed.
        /// </summary>
        /// <param name="sender">User Interface Control.</param>
        /// <param name="e">Event arguments</param>
        private void OnFormulaSelectionChangeCommitted(Object sender, EventArgs e)
        {
            ComboBox senderObj = sender as ComboBox;
            // Unlike typed text, a committed list selection is applied without validation or icon
            // refresh. The event is raised only if the formula actually changes.
            string formulaToSet = senderObj.SelectedItem.ToString();
            if (! m_CurrentParamSet.BaseFormula.Equals(formulaToSet))
            {
                m_CurrentParamSet.BaseFormula = formulaToSet;
                FormulaChangeEventHandler eh = FormulaChangeEvent;
                object[] args = { this, e };
                EventHelper.FireEventSynchronously(eh, args);
            }

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			// Standard WinForms dispose pattern: the designer container is disposed only for
			// explicit disposal, then the base class cleans up.
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            this.m_GrpFormula = new System.Windows.Forms.GroupBox();
            this.m_ComboBaseFormulae = new System.Windows.Forms.ComboBox();
            this.m_GrpSpecies = new System.Windows.Forms.GroupBox();
            this.m_ControlSpeciesDefinitions = new Agilent.MassMelvavelmetry.DataAnalysis.SpeciesDefinitionsControl();
            this.m_TxtNoOfCharges = new System.Windows.Forms.TextBox();
            this.m_LabelChargeNos = new System.Windows.Forms.Label();
            this.m_OptionNegativePolariy = new System.Windows.Forms.RadioButton();
            this.m_OptionPositivePolariy = new System.Windows.Forms.RadioButton();
            this.m_GrpMassComparison = new System.Windows.Forms.GroupBox();
            this.m_TxtComparisionMzValue = new System.Windows.Forms.TextBox();
            this.m_CheckComparisonMz = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpFormula.SuspendLayout();
            this.m_GrpSpecies.SuspendLayout();
            this.m_GrpMassComparison.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpFormula
            // 
            this.m_GrpFormula.Controls.Add(this.m_ComboBaseFormulae);
            this.m_GrpFormula.Location = new System.Drawing.Point(3, 3);
            this.m_GrpFormula.Name = "m_GrpFormula";
            this.m_GrpFormula.Size = new System.Drawing.Size(278, 55);
            this.m_GrpFormula.TabIndex = 1;
            this.m_GrpFormula.TabStop = false;
            this.m_GrpFormula.Text = "Base formula (M)";
            // 
            // m_ComboBaseFormulae
            // 
            this.m_ComboBaseFormulae.FormattingEnabled = true;
            this.m_ComboBaseFormulae.Location = new System.Drawing.Point(10, 25);
            this.m_ComboBaseFormulae.Name = "m_ComboBaseFormulae";
            this.m_ComboBaseFormulae.Size = new System.Drawing.Size(240, 24);
            this.m_ComboBaseFormulae.TabIndex = 1;
            // 
            // m_GrpSpecies
            // 
            this.m_GrpSpecies.Controls.Add(this.m_ControlSpeciesDefinitions);
            this.m_GrpSpecies.Controls.Add(this.m_TxtNoOfCharges);
            this.m_GrpSpecies.Controls.Add(this.m_LabelChargeNos);
            this.m_GrpSpecies.Controls.Add(this.m_OptionNegativePolariy);
            this.m_GrpSpecies.Controls.Add(this.m_OptionPositivePolariy);
            this.m_GrpSpecies.Location = new System.Drawing.Point(4, 64);
            this.m_GrpSpecies.Name = "m_GrpSpecies";
            this.m_GrpSpecies.Size = new System.Drawing.Size(277, 257);
            this.m_GrpSpecies.TabIndex = 2;
            this.m_GrpSpecies.TabStop = false;
            this.m_GrpSpecies.Text = "Species to calculate";
            // 
            // m_ControlSpeciesDefinitions
            // 
            this.m_ControlSpeciesDefinitions.Location = new System.Drawing.Point(4, 48);
            this.m_ControlSpeciesDefinitions.Name = "m_ControlSpeciesDefinitions";
            this.m_ControlSpeciesDefinitions.NonDeselectableItems = new string[0];
            this.m_ControlSpeciesDefinitions.NonRemovableItems = new string[0];
            this.m_ControlSpeciesDefinitions.PositiveIonControl = false;
            this.m_ControlSpeciesDefinitions.ShowIndicatorIcons = true;
            this.m_ControlSpeciesDefinitions.Size = new System.Drawing.Size(176, 174);
            this.m_ControlSpeciesDefinitions.TabIndex = 4;
            // 
            // m_TxtNoOfCharges
            // 
            this.m_TxtNoOfCharges.Location = new System.Drawing.Point(174, 225);
            this.m_TxtNoOfCharges.Name = "m_TxtNoOfCharges";
            this.m_TxtNoOfCharges.Size = new System.Drawing.Size(76, 22);
            this.m_TxtNoOfCharges.TabIndex = 5;
            this.m_TxtNoOfCharges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelChargeNos
            // 
            this.m_LabelChargeNos.AutoSize = true;
            this.m_LabelChargeNos.Location = new System.Drawing.Point(6, 225);
            this.m_LabelChargeNos.Name = "m_LabelChargeNos";
            this.m_LabelChargeNos.Size = new System.Drawing.Size(133, 17);
            this.m_LabelChargeNos.TabIndex = 3;
            this.m_LabelChargeNos.Text = "Number of charges:";
            // 
            // m_OptionNegativePolariy
            // 
            this.m_OptionNegativePolariy.AutoSize = true;
            this.m_OptionNegativePolariy.Location = new System.Drawing.Point(134, 21);
            this.m_OptionNegativePolariy.Name = "m_OptionNegativePolariy";
            this.m_OptionNegativePolariy.Size = new System.Drawing.Size(112, 21);
            this.m_OptionNegativePolariy.TabIndex = 3;
            this.m_OptionNegativePolariy.TabStop = true;
            this.m_OptionNegativePolariy.Text = "Negative ions";
            this.m_OptionNegativePolariy.UseVisualStyleBackColor = true;
            // 
            // m_OptionPositivePolariy
            // 
            this.m_OptionPositivePolariy.AutoSize = true;
            this.m_OptionPositivePolariy.Location = new System.Drawing.Point(9, 21);
            this.m_OptionPositivePolariy.Name = "m_OptionPositivePolariy";
            this.m_OptionPositivePolariy.Size = new System.Drawing.Size(105, 21);
            this.m_OptionPositivePolariy.TabIndex = 2;
            this.m_OptionPositivePolariy.TabStop = true;
            this.m_OptionPositivePolariy.Text = "Positive ions";
            this.m_OptionPositivePolariy.UseVisualStyleBackColor = true;
            // 
            // m_GrpMassComparison
            // 
            this.m_GrpMassComparison.Controls.Add(this.m_TxtComparisionMzValue);
            this.m_GrpMassComparison.Controls.Add(this.m_CheckComparisonMz);
            this.m_GrpMassComparison.Location = new System.Drawing.Point(4, 327);
            this.m_GrpMassComparison.Name = "m_GrpMassComparison";
            this.m_GrpMassComparison.Size = new System.Drawing.Size(276, 52);
            this.m_GrpMassComparison.TabIndex = 3;
            this.m_GrpMassComparison.TabStop = false;
            this.m_GrpMassComparison.Text = "Mass comparison";
            // 
            // m_TxtComparisionMzValue
            // 
            this.m_TxtComparisionMzValue.Location = new System.Drawing.Point(174, 19);
            this.m_TxtComparisionMzValue.Name = "m_TxtComparisionMzValue";
            this.m_TxtComparisionMzValue.Size = new System.Drawing.Size(76, 22);
            this.m_TxtComparisionMzValue.TabIndex = 7;
            this.m_TxtComparisionMzValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_CheckComparisonMz
            // 
            this.m_CheckComparisonMz.AutoSize = true;
            this.m_CheckComparisonMz.Location = new System.Drawing.Point(10, 20);
            this.m_CheckComparisonMz.Name = "m_CheckComparisonMz";
            this.m_CheckComparisonMz.Size = new System.Drawing.Size(132, 21);
            this.m_CheckComparisonMz.TabIndex = 6;
            this.m_CheckComparisonMz.Text = "Comparison m/z:";
            this.m_CheckComparisonMz.UseVisualStyleBackColor = true;
            // 
            // MassCalculatorParametersUIControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_GrpMassComparison);
            this.Controls.Add(this.m_GrpSpecies);
            this.Controls.Add(this.m_GrpFormula);
            this.Name = "MassCalculatorParametersUIControl";
            this.Size = new System.Drawing.Size(282, 382);
            this.Controls.SetChildIndex(this.m_GrpFormula, 0);
            this.Controls.SetChildIndex(this.m_GrpSpecies, 0);
            this.Controls.SetChildIndex(this.m_GrpMassComparison, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpFormula.ResumeLayout(false);
            this.m_GrpSpecies.ResumeLayout(false);
            this.m_GrpSpecies.PerformLayout();
            this.m_GrpMassComparison.ResumeLayout(false);
            this.m_GrpMassComparison.PerformLayout();
            this.ResumeLayout(false);

		}
		
		#endregion
    }
}
