/*
 * Edits one deconvolution parameter set in a Windows Forms panel. It keeps an original set for
 * comparison and a current set that receives every edit. The host passes both sets in through
 * ParameterSets; the control then fills its text boxes and combo boxes from the current set, marks
 * fields whose value differs from the original, and shows error or warning icons from validation.
 * Each edit flows back the same way: a Validating, Click or SelectedIndexChanged handler writes
 * the new value into the current set, and then CheckForChangesAndSetIcon and
 * ValidateCurrentParameterSet refresh the icons. While the fields are filled in code the handlers
 * are unhooked, and key presses raise PartialDataChangeEvent asynchronously so listeners learn
 * that unvalidated edits are pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.DataAnalysis
    {
    /// <summary>
    /// This is the UI Control which is used to display the "Deconvolution" parameter group.
    /// </summary>
    public class DeconvolutionControl : BaseUIParamControl, IParamControl
        {
        #region Private Fields

        /// <summary>
        /// Trace switch checked by every Trace.WriteLineIf call in this class. Info-level messages
        /// mark entry into the interface members, and error-level messages mark the input
        /// exceptions caught in OnRangeValidating.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("DeconvolutionControl",
                                                               "DeconvolutionControl debugging");

        /// <summary>
        /// Backing field for IParamControl.ShowErrorProviderIcons, starting out true.
        /// </summary>
        Boolean m_ShowErrorProviderIcons = true;

        // Parameter Sets
        private PSetDeconvolution m_OriginalParamSet = null;
        /// <summary>
        /// The original set is the baseline for change icons and for the limit text in range
        /// warnings; the current set is the one every handler writes to. Both stay null until
        /// ParameterSets is assigned, so nothing that touches them may run before that.
        /// </summary>
        private PSetDeconvolution m_CurrentParamSet = null;

        // Boolean for handling Event firing only once when there are partial datachanges
        private bool m_EventRaised;

        /// <summary>
        /// Prefix of the warning shown when a range box is emptied; OnRangeValidating appends the
        /// parameter's limit text to it.
        /// </summary>
        private string m_BlankStringErr = "The field cannot be left blank. ";

        // This field data member is to collect the names of name-strings of each 
        // control
        private List<string> m_ListOfKeys = new List<string>();

        // This field data member is to handle the errors of each text box
        private List<Control> m_ListOfControls = new List<Control>();

        // Handlers of the partial data change event
        private ParamControlPartialDataEventHandler m_PartialDataChangeHandler;

        #endregion Private Fields

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeconvolutionControl()
            {
            // Order matters here: the controls must exist before they can be tagged and hooked up,
            // and the tags must be in place before any handler that reads them can fire.
            InitializeComponent();
            AssociateControlsWithParameters();
            // Attaches the field handlers once. PopulateUIControl later removes and re-adds the
            // same set, so each handler stays attached exactly once.
            EnableEventHandlers();

            // OnRangeValidating starts this timer after it shows a warning, and each tick is
            // handed on to UIControlUtilities.HandleTimerEvent.
            m_Timer.Tick += new System.EventHandler(m_Timer_Tick);

            // Mouse presses on either group box are routed to this control's own OnMouseDown; see
            // the handler below.
            groupBox1.MouseDown += new MouseEventHandler(OnMouseDown);
            groupBox2.MouseDown += new MouseEventHandler(OnMouseDown);

            // One slot is enough, because the ParameterSets setter stores exactly one original and
            // current pair into element 0.
            m_PSets = new PSetReferences[1];
            }

        #region IParamControl Members

        /// <summary>
        /// Validates for false, warning and error conditions for the current 
        /// parameter set. 
        /// </summary>
        void IParamControl.ForceValidation()
            {
            // Delegates straight to the base class; nothing specific to the deconvolution fields
            // is done here.
            DoForcedValidation();
            }

        /// <summary>
        /// Determines if the original parameter set is got equal to the current 
        /// parameter set. 
        /// </summary>
        /// <returns>
        /// true     -----> If original parameter Set is equal to the current parameter Set
        /// false    -----> not equal
        /// </returns>
        bool IParamControl.AreParameterSetsEqual()
            {
            // Written only when the trace switch is at info level or higher.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
            }

        /// <summary>
        /// Method resets the parameter sets to the default values. 
        /// </summary>
        void IParamControl.Default()
            {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The UI is refreshed only when the base class reports true. The refresh runs in a
            // fixed order: fill the fields, which also sets the enabled state of the two optional
            // boxes; mark changes against the original; clear stale error icons; then re-validate
            // so that only current errors remain.
            if (SetParameterSetsToDefault())
                {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// Display's the current error state. 
        /// </summary>
        string IParamControl.ErrorMessage { get { return m_ErrorInfo; } }

        /// <summary>
        /// Method determines if the current set of parameters is sets are valid. 
        /// </summary>
        /// <returns>
        /// true     --> If the current set of parameters is true.
        /// false    --> not valid
        /// </returns>
        bool IParamControl.IsCurrentSetValid()
            {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
            }

        /// <summary>
        /// Method resets the parameter set a user gave and gets back the original 
        /// parameter set.
        /// </summary>
        void IParamControl.Reset()
            {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same four-step refresh as Default, taken only when ResetUIControl returns true.
            // Clearing errors before validating stops icons left over from the discarded edits
            // from lingering.
            if (ResetUIControl())
                {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// This property is not supported by the Deconvolution Control; it is only supported 
        /// by the Sliding Scale Control.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
            {
            // This control exposes its sets only through ParameterSets, so any access to this
            // property throws.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
            }

        /// <summary>
        /// This property is not supported by the Deconvolution Control; it is only supported 
        /// by the Sliding Scale Control.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
            {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
            }

        /// <summary>
        /// Gets and sets the parameter sets for the UI control.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
            {
            // After a successful assignment, element 0 holds the pair of sets this control edits.
            get { return m_PSets; }
            set
                {
                // A null array is ignored, and the sets and fields assigned earlier stay as they
                // were.
                if (value != null)
                    {
                    PSetDeconvolution origPSet = null;
                    PSetDeconvolution curPSet = null;

                    // Scans for the first entry whose original and current sets are both
                    // PSetDeconvolution. Entries of other types are skipped, and later matches are
                    // never reached because of the break. If nothing matches, the control keeps
                    // its old state.
                    foreach (PSetReferences psetref in value)
                        {
                        origPSet = psetref.OriginalPSet as PSetDeconvolution;
                        if (origPSet != null)
                            {
                            curPSet = psetref.CurrentPSet as PSetDeconvolution;
                            if (curPSet != null)
                                {
                                m_OriginalParamSet = origPSet;
                                m_CurrentParamSet = curPSet;

                                // Mirrors the chosen pair into the single slot so the getter
                                // returns the sets this control is actually editing.
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Labels come from the current set's display names and are set
                                // before the values. The change check that follows depends on the
                                // Enabled states that PopulateUIControl has just set, and
                                // validation runs last so its icons reflect the new values.
                                DisplayLables(m_CurrentParamSet);
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();

                                // A new set starts a new edit sequence, so the next key press in a
                                // field raises PartialDataChangeEvent again.
                                m_EventRaised = false;
                                break;
                                }
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// To handle error provider icons display.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
            {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
            }

        /// <summary>
        /// Event that when fired tells the listener that the currently selected information on this 
        /// control has changed, but not necessarily valid.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
            {
            // Both accessors lock on this instance, so adding and removing handlers from different
            // threads cannot interleave. ThrowPartialDataChangeEvent raises the combined delegate
            // stored in m_PartialDataChangeHandler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PartialDataChangeHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PartialDataChangeHandler -= value; }
            }

        #endregion IParamControl Members

        /// <summary>
        /// Associate the data keys with their respective arrays.
        /// </summary>
        private void AssociateControlsWithParameters()
            {
            // Each input control carries its parameter key in Tag. OnRangeValidating reads the key
            // back from the sender's Tag, which is how one handler serves both the mass range box
            // and the m/z range box.
            m_TextMassRange.Tag = PSetDeconvolution.KeyMassRange;
            m_TextMassStep.Tag = PSetDeconvolution.KeyMassStep;
            m_TextSnrThreshold.Tag = PSetDeconvolution.KeySnrThreshold;
            m_ChkBoxLimitMz.Tag = PSetDeconvolution.KeyLimitMzRange;
            m_TextMzRange.Tag = PSetDeconvolution.KeyMzRange;
            m_ComboIonSpecies.Tag = PSetDeconvolution.KeyIonSpecies;
            m_ComboAvgMass.Tag = PSetDeconvolution.KeyAverageMass;
            m_ComboIsotopeWidthType.Tag = PSetDeconvolution.KeyIsotopeWidthType;
            m_TextIsotopeWidth.Tag = PSetDeconvolution.KeySpecifiedIsotopeWidth;
            m_TextMinIonSets.Tag = PSetDeconvolution.KeyMinConsecutiveIonSet;
            m_TextMinFitScore.Tag = PSetDeconvolution.KeyMinProteinFitScore;

            // Map the keys to list of Data Members
            m_ListOfKeys.Add(PSetDeconvolution.KeyAverageMass);
            m_ListOfKeys.Add(PSetDeconvolution.KeyIonSpecies);
            m_ListOfKeys.Add(PSetDeconvolution.KeyIsotopeWidthType);
            m_ListOfKeys.Add(PSetDeconvolution.KeyLimitMzRange);
            m_ListOfKeys.Add(PSetDeconvolution.KeyMassRange);
            m_ListOfKeys.Add(PSetDeconvolution.KeyMassStep);
            m_ListOfKeys.Add(PSetDeconvolution.KeyMinConsecutiveIonSet);
            m_ListOfKeys.Add(PSetDeconvolution.KeyMinProteinFitScore);
            m_ListOfKeys.Add(PSetDeconvolution.KeyMzRange);
            m_ListOfKeys.Add(PSetDeconvolution.KeySnrThreshold);
            m_ListOfKeys.Add(PSetDeconvolution.KeySpecifiedIsotopeWidth);

            // The two lists are parallel: control i here must match key i above (average mass, ion
            // species, isotope width type, and so on in the same order), because
            // ValidateCurrentParameterSet hands both lists to the utility together. A new field
            // must be added to both lists at the same position.
            m_ListOfControls.Add(m_ComboAvgMass);
            m_ListOfControls.Add(m_ComboIonSpecies);
            m_ListOfControls.Add(m_ComboIsotopeWidthType);
            m_ListOfControls.Add(m_ChkBoxLimitMz);
            m_ListOfControls.Add(m_TextMassRange);
            m_ListOfControls.Add(m_TextMassStep);
            m_ListOfControls.Add(m_TextMinIonSets);
            m_ListOfControls.Add(m_TextMinFitScore);
            m_ListOfControls.Add(m_TextMzRange);
            m_ListOfControls.Add(m_TextSnrThreshold);
            m_ListOfControls.Add(m_TextIsotopeWidth);

            }

        /// <summary>
        /// Display the Label Text from the display names of the parameters of the 
        /// Deconvolution Parameter Set.
        /// </summary>
        /// <param name="pset">Deconvolution Pset</param>
        private void DisplayLables(PSetDeconvolution pset)
            {
            // Overwrites the designer's placeholder label texts with the display names held by the
            // parameter set. The check box's own Text serves as its label.
            m_LabelMassRange.Text = pset[PSetDeconvolution.KeyMassRange].DisplayName;
            m_LabelMassStep.Text = pset[PSetDeconvolution.KeyMassStep].DisplayName;
            m_LabelSnR.Text = pset[PSetDeconvolution.KeySnrThreshold].DisplayName;
            m_ChkBoxLimitMz.Text = pset[PSetDeconvolution.KeyLimitMzRange].DisplayName;
            m_LabelMZ.Text = pset[PSetDeconvolution.KeyMzRange].DisplayName;
            m_LabelAdduct.Text = pset[PSetDeconvolution.KeyIonSpecies].DisplayName;
            m_LableAvgMass.Text = pset[PSetDeconvolution.KeyAverageMass].DisplayName;
            m_LabelIsotopeWidthType.Text = pset[PSetDeconvolution.KeyIsotopeWidthType].DisplayName;
            m_labelMinIonSets.Text = pset[PSetDeconvolution.KeyMinConsecutiveIonSet].DisplayName;
            m_LabelFitScore.Text = pset[PSetDeconvolution.KeyMinProteinFitScore].DisplayName;
            }

        /// <summary>
        /// Method to get a string out of a species definition.
        /// </summary>
        /// <param name="value">Species Definition.</param>
        /// <returns>string.</returns>
        private string GetSpeciesString(ISpeciesDefinition value)
            {
            // Builds the five known definitions on each call and compares them with Equals, so a
            // match depends on SpeciesDefinition equality rather than on reference identity. The
            // returned strings must match the items added in FillSepciesCombo and the strings
            // GetDefinitionFromString accepts, or the combo selection and the parameter drift
            // apart.
            ISpeciesDefinition sd1 = new SpeciesDefinition(1, -1, 1, "H", true);
            ISpeciesDefinition sd2 = new SpeciesDefinition(1, -1, 1, "NH4", true);
            ISpeciesDefinition sd3 = new SpeciesDefinition(1, -1, 1, "K", true);
            ISpeciesDefinition sd4 = new SpeciesDefinition(1, -1, 1, "Na", true);
            ISpeciesDefinition sd5 = new SpeciesDefinition(1, 1, -1, "H", true);

            if (value.Equals(sd1)) { return "Proton"; }
            if (value.Equals(sd2)) { return "Ammonium"; }
            if (value.Equals(sd3)) { return "Potassium"; }
            if (value.Equals(sd4)) { return "Sodium"; }
            if (value.Equals(sd5)) { return "Proton Loss"; }

            // An unrecognised definition yields an empty string, which matches none of the combo
            // items and none of the strings the change check compares against.
            return ("");
            }

        /// <summary>
        /// Fill IonSpecies combobox.
        /// </summary>
        private void FillSepciesCombo()
            {
            // Clearing first keeps the list at five items however often PopulateUIControl runs.
            // Selection is matched by string, not by index, so this order only affects display.
            m_ComboIonSpecies.Items.Clear();
            m_ComboIonSpecies.Items.Add("Proton");
            m_ComboIonSpecies.Items.Add("Ammonium");
            m_ComboIonSpecies.Items.Add("Potassium");
            m_ComboIonSpecies.Items.Add("Sodium");
            m_ComboIonSpecies.Items.Add("Proton Loss");
            }

        /// <summary>
        /// Fill Average Mass combobox.
        /// </summary>
        private void FillAvgMassCombo()
            {
            // Items are boxed ints in this order. GetAvgMassComboIndex and GetAvgMassValueAtIndex
            // hard-code the same index-to-value mapping, so all three must change together.
            m_ComboAvgMass.Items.Clear();
            m_ComboAvgMass.Items.Add(25);
            m_ComboAvgMass.Items.Add(50);
            m_ComboAvgMass.Items.Add(75);
            m_ComboAvgMass.Items.Add(90);
            }

        /// <summary>
        /// Fill Isotope width type combobox.
        /// </summary>
        /// <param name="paramSet">Deconvolution Pset</param>
        private void FillIsotopeWidthTypeCombo(PSetDeconvolution paramSet)
            {
            // Items are added in ValueChoices order, so combo index i always stands for
            // ValueChoices[i]. The selection handler relies on this to map an index back to an
            // enum value.
            m_ComboIsotopeWidthType.Items.Clear();
            EnumParameter<DeconvolutionIsotopeWidthType>
                                   param = paramSet[PSetDeconvolution.KeyIsotopeWidthType]
                                       as EnumParameter<DeconvolutionIsotopeWidthType>;

            for (int choiceIndex = 0; choiceIndex < param.ValueChoices.Length; choiceIndex++)
                {
                m_ComboIsotopeWidthType.Items.Add(
                    BaseUtilities.GetEnumString(param.ValueChoices[choiceIndex], true));
                }
            }

        /// <summary>
        /// Get AvgMass comboBox Index.
        /// </summary>
        /// <param name="value">Average mass value.</param>
        /// <returns>index.</returns>
        private int GetAvgMassComboIndex(double value)
            {
            // These are exact double comparisons. 25, 50 and 75 map to indices 0 to 2, and every
            // other value, for example 60 or 25.5, falls through to index 3, which displays 90.
            if (value == 25)
                {
                return 0;
                }
            else if (value == 50)
                {
                return 1;
                }
            else if (value == 75)
                {
                return 2;
                }
            else
                {
                return 3;
                }
            }

        /// <summary>
        /// Method used for showing the values of the parameter set in the controls.
        /// </summary>
        /// <param name="paramSet">Deconvolution Pset</param>
        private void PopulateUIControl(PSetDeconvolution paramSet)
            {
            // Handlers are detached while the fields are filled, so the selection changes made
            // here do not trigger the combo handlers, which would write back into the set and
            // refresh icons midway. They are reattached at the end.
            DisableEventhandlers();
            int precision;

            // Show value in text boxes.
            m_TextMassRange.Text = paramSet.MassRange.ValueString(false, out precision);
            // Mass step, S/N threshold and isotope width are read by key as DoubleParameter, and
            // the two minimums further down as LongParameter; the display text comes from each
            // parameter's ValueString.
            m_TextMassStep.Text = (paramSet[PSetDeconvolution.KeyMassStep]
                                 as DoubleParameter).ValueString;
            m_TextSnrThreshold.Text = (paramSet[PSetDeconvolution.KeySnrThreshold]
                                                  as DoubleParameter).ValueString;

            // The m/z box is enabled only while the limit is on. When it is disabled its icons are
            // removed, and CheckForChangesAndSetIcon skips it.
            if (paramSet.LimitMzRange)
                {
                m_ChkBoxLimitMz.Checked = true;
                m_TextMzRange.Enabled = true;
                }
            else
                {
                m_ChkBoxLimitMz.Checked = false;
                m_TextMzRange.Enabled = false;
                ClearIcons(m_TextMzRange);
                }

            // The m/z text is filled even while the box is disabled, so turning the limit back on
            // shows the stored range.
            m_TextMzRange.Text = paramSet.MzRange.ValueString(false, out precision);
            FillSepciesCombo();
            // Only the first ion species in the list is shown and edited by this control.
            m_ComboIonSpecies.SelectedItem = GetSpeciesString(paramSet.IonSpecies[0]);
            FillAvgMassCombo();
            // Each combo is refilled before its selection is set, since clearing the items would
            // drop any selection made earlier.
            m_ComboAvgMass.SelectedIndex = GetAvgMassComboIndex(paramSet.AverageMass);
            FillIsotopeWidthTypeCombo(paramSet);
            m_ComboIsotopeWidthType.SelectedItem = BaseUtilities.GetEnumString
                                                   (paramSet.IsotopeWidthType, true);

            // Same pattern as the m/z range: the width box is editable only for the Specified
            // type, and its text is still filled otherwise.
            if (paramSet.IsotopeWidthType == DeconvolutionIsotopeWidthType.Specified)
                {
                m_TextIsotopeWidth.Enabled = true;
                }
            else
                {
                m_TextIsotopeWidth.Enabled = false;
                ClearIcons(m_TextIsotopeWidth);
                }

            m_TextIsotopeWidth.Text = (paramSet[PSetDeconvolution.KeySpecifiedIsotopeWidth] as
                                                  DoubleParameter).ValueString;

            m_TextMinIonSets.Text = (paramSet[PSetDeconvolution.KeyMinConsecutiveIonSet] as
                                                  LongParameter).ValueString;

            m_TextMinFitScore.Text = (paramSet[PSetDeconvolution.KeyMinProteinFitScore] as
                                                  LongParameter).ValueString;       
            // Balances the DisableEventhandlers call at the top, keeping one subscription per
            // handler.
            EnableEventHandlers();
            }

        /// <summary>
        /// Enabling the event handlers to the controls of Deconvolution Control.
        /// </summary>
        private void EnableEventHandlers()
            {
            // Key Press Events
            m_TextIsotopeWidth.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // Every text box sends a partial-change notification on key presses. The combo boxes
            // and the check box apply their value at once in their own handlers instead.
            m_TextMassRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMassStep.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMzRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextSnrThreshold.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMinFitScore.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMinIonSets.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            // Validation Events
            m_TextMassRange.Validating += new CancelEventHandler(OnRangeValidating);
            // The two range boxes share OnRangeValidating, which parses the text itself. Each
            // single-value box has its own handler that passes parsing to
            // UIControlUtilities.AssignValueToParameter.
            m_TextMassStep.Validating += new CancelEventHandler(m_TextMassStep_Validating);
            m_TextSnrThreshold.Validating += new CancelEventHandler(m_TextSnrThreshold_Validating);
            m_TextMzRange.Validating += new CancelEventHandler(OnRangeValidating);
            m_TextIsotopeWidth.Validating += new CancelEventHandler(m_TextIsotopeWidth_Validating);
            m_TextMinFitScore.Validating += new CancelEventHandler(m_TextMinFitScore_Validating);
            m_TextMinIonSets.Validating += new CancelEventHandler(m_TextMinIonSets_Validating);

            // Other Events
            m_ChkBoxLimitMz.Click += new EventHandler(m_ChkBoxLimitMz_Click);
            // Selection changes are applied immediately rather than on validation.
            m_ComboAvgMass.SelectedIndexChanged += new EventHandler(m_ComboAvgMass_SelectedIndexChanged);
            m_ComboIonSpecies.SelectedIndexChanged += new EventHandler(m_ComboIonSpecies_SelectedIndexChanged);
            m_ComboIsotopeWidthType.SelectedIndexChanged += new EventHandler(m_ComboIsotopeWidthType_SelectedIndexChanged);
            }

        /// <summary>
        /// Disabling the event handlers to the controls of Deconvolution Control.
        /// </summary>
        private void DisableEventhandlers()
            {
            // Key Press Events
            m_TextIsotopeWidth.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // Each line removes the subscription made by the matching line in EnableEventHandlers.
            // Delegates compare equal by target and method, so a new delegate instance removes the
            // old one. A field added to one method must also be added to the other.
            m_TextMassRange.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMassStep.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMzRange.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextSnrThreshold.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMinFitScore.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_TextMinIonSets.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            // Validation Events
            m_TextMassRange.Validating -= new CancelEventHandler(OnRangeValidating);
            m_TextMassStep.Validating -= new CancelEventHandler(m_TextMassStep_Validating);
            m_TextSnrThreshold.Validating -= new CancelEventHandler(m_TextSnrThreshold_Validating);
            m_TextMzRange.Validating -= new CancelEventHandler(OnRangeValidating);
            m_TextIsotopeWidth.Validating -= new CancelEventHandler(m_TextIsotopeWidth_Validating);
            m_TextMinFitScore.Validating -= new CancelEventHandler(m_TextMinFitScore_Validating);
            m_TextMinIonSets.Validating -= new CancelEventHandler(m_TextMinIonSets_Validating);

            // Other Events
            m_ChkBoxLimitMz.Click -= new EventHandler(m_ChkBoxLimitMz_Click);
            m_ComboAvgMass.SelectedIndexChanged -= new EventHandler(m_ComboAvgMass_SelectedIndexChanged);
            m_ComboIonSpecies.SelectedIndexChanged -= new EventHandler(m_ComboIonSpecies_SelectedIndexChanged);
            m_ComboIsotopeWidthType.SelectedIndexChanged -= new EventHandler(m_ComboIsotopeWidthType_SelectedIndexChanged);
            }

        /// <summary>
        /// Event handler for Group box to stop when the focus is on the 
        /// group box.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void OnMouseDown(object sender, MouseEventArgs e)
            {
            // Passes group box presses to the base class handler with the same arguments, so a
            // click on a group box is handled as if it landed on this control. The coordinates are
            // still relative to the group box.
            base.OnMouseDown(e);
            }

        /// <summary>
        /// Validate the current Parameter Set and Handles the error provider icons for each control.
        /// </summary>
        private void ValidateCurrentParameterSet()
            {
            // When the whole set validates, the parallel key and control lists let the utility
            // update icons for all eleven fields in one call. Otherwise each field is processed
            // one by one, and m_ErrorInfo, which ErrorMessage returns, is passed by reference so
            // the utility can update it.
            if (m_CurrentParamSet.Validate())
                {
                UIControlUtilities.
                SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls,
                                                      m_ErrorProvider, m_WarningProvider);
                }
            else
                {
                // Validate each control
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextMassStep, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextSnrThreshold, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_ChkBoxLimitMz, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_ComboIonSpecies, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_ComboAvgMass, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_ComboIsotopeWidthType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextIsotopeWidth, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                   m_TextMassRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextMzRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextMinIonSets, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet,
                  m_TextMinFitScore, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }
            }

        /// <summary>
        /// Reset the Error State.
        /// </summary>
        private void ResetErrorState()
            {
            // Resetting each control
            Control[] controls = new Control[11] { m_TextMassRange, m_TextMzRange,  
                                                 m_ChkBoxLimitMz, m_TextMassStep, 
                                                 m_TextSnrThreshold, m_ComboIonSpecies,
                                                 m_ComboAvgMass, m_ComboIsotopeWidthType,
                                                 m_TextIsotopeWidth , m_TextMinIonSets, m_TextMinFitScore};

            // All eleven input controls are listed, including any that are disabled; only the
            // error provider is passed in.
            UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
            }

        /// <summary>
        /// Check for Changes and Set Warning Provider Icon.
        /// </summary>
        private void CheckForChangesAndSetIcon()
            {
            // Setting the error, warning and change providers accordingly.
            string str;
            int precision;

            // Each field is compared against the original set's value rendered as extended text.
            // The helper receives that string together with both sets and the control, and decides
            // which icon and tool tip to show.
            str = m_OriginalParamSet.MassRange.ExtendedValueString(false, out precision);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextMassRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            str = (m_OriginalParamSet[PSetDeconvolution.KeyMassStep]
                             as DoubleParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextMassStep, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip); ;

            str = (m_OriginalParamSet[PSetDeconvolution.KeySnrThreshold]
                           as DoubleParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextSnrThreshold, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            // The check box has no text value, so the original state is described as Checked or
            // Unchecked to form the comparison string.
            if (m_OriginalParamSet.LimitMzRange)
                {
                str = "Checked";
                }
            else
                {
                str = "Unchecked";
                }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_ChkBoxLimitMz, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            // Disabled boxes are skipped, so this method must run after their Enabled state has
            // been updated. Every caller in this class sets Enabled first.
            if (m_TextMzRange.Enabled)
                {
                str = m_OriginalParamSet.MzRange.ExtendedValueString(false, out precision);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                             m_OriginalParamSet, m_TextMzRange, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);
                }

            str = BaseUtilities.GetEnumString(m_OriginalParamSet.IsotopeWidthType, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                        m_OriginalParamSet, m_ComboIsotopeWidthType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            // The comparison string is the display name of the original first species, so it is in
            // the same form the combo shows.
            str = GetSpeciesString(m_OriginalParamSet.IonSpecies[0]);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                        m_OriginalParamSet, m_ComboIonSpecies, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            str = (m_OriginalParamSet[PSetDeconvolution.KeyAverageMass]
                          as DoubleParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_ComboAvgMass, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            if (m_TextIsotopeWidth.Enabled)
                {
                str = (m_OriginalParamSet[PSetDeconvolution.KeySpecifiedIsotopeWidth]
                                        as DoubleParameter).ExtendedValueString;
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextIsotopeWidth, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);
                }

            str = (m_OriginalParamSet[PSetDeconvolution.KeyMinConsecutiveIonSet]
                   as LongParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextMinIonSets, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);

            str = (m_OriginalParamSet[PSetDeconvolution.KeyMinProteinFitScore]
                   as LongParameter).ExtendedValueString;
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet,
                         m_OriginalParamSet, m_TextMinFitScore, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, str, m_ToolTip);
            }

        /// <summary>
        /// Handle the timer event.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param> 
        private void m_Timer_Tick(object sender, System.EventArgs e)
            {
            // All timer handling is in the shared utility; this control only supplies the timer.
            UIControlUtilities.HandleTimerEvent(m_Timer);
            }

        /// <summary>
        /// Method to clear all the icons.
        /// </summary>
        /// <param name="control">passed sender or callback parameter.</param>
        private void ClearIcons(Control control)
            {
            // Clears the error, change and warning indicators and the tool tip for one control in
            // a single call.
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }

        /// <summary>
        /// Method to throw the partial data change Event.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">e argument contains the KeyDown event.</param>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
            {
            // The providers return an empty string for a control without a message, so a non-empty
            // result means an icon is showing. Typing into such a field clears that field's icons
            // and raises the event on every key press.
            Control ctrl = sender as Control;
            if ((m_ErrorProvider.GetError(ctrl) != "") ||
                (m_WarningProvider.GetError(ctrl) != ""))
                {
                // Clears the previous icon.
                ClearIcons(ctrl);
                // Fire the event
                EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
                }
            else
                {
                // If it is the first change of the sequence, then show the changed parameter and 
                // fire the event.
                if (!m_EventRaised)
                    {
                    // For a field without icons, only the first key press after ParameterSets was
                    // assigned raises the event. Later presses in any field stay silent, because
                    // the flag is reset only in that setter. The event is raised asynchronously
                    // with this control as sender and EventArgs.Empty.
                    EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, new object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                    }
                }
            }

        /// <summary>
        /// Assign the parameters to new range from range.
        /// </summary>
        /// <param name="rangeToAssign">range to assign.</param>
        /// <param name="rangeFromAssign">range from assign.</param>
        private void AssignUnitsAndPrecision(IRange rangeToAssign, IRange rangeFromAssign)
            {
            // Copies unit, value type and precision from an existing range, so a newly parsed
            // range displays and compares like the stored one.
            rangeToAssign.DataUnit = rangeFromAssign.DataUnit;
            rangeToAssign.DataValueType = rangeFromAssign.DataValueType;
            rangeToAssign.PrecisionType = rangeFromAssign.PrecisionType;
            rangeToAssign.PrecisionDigits = rangeFromAssign.PrecisionDigits;
            }

        /// <summary>
        /// Method to create the range.
        /// </summary>
        /// <param name="userstring">UI string.</param>
        /// <param name="paramKey">key of the UIString.</param>
        /// <returns>range created.</returns>
        private IRange CreateRange(string userstring, string paramKey)
            {
            // Empty input gives a default MinMaxRange carrying only the units and precision.
            // OnRangeValidating rejects empty text before it gets here.
            if (userstring == string.Empty)
                {
                IRange range = new MinMaxRange();
                AssignUnitsAndPrecision(range, (m_CurrentParamSet[paramKey] as IRangeParameter).Value);
                return range;
                }

            IRange assignRange;

            string[] splitString = userstring.Split(new char[] { '-' }, 2, StringSplitOptions.None);

            if (splitString.Length == 1)
                {
                double value = Convert.ToDouble(splitString[0]);
                assignRange = new MinMaxRange(value, value);
                }
            else
                {
                double minimum = Convert.ToDouble(splitString[0]);
                double maximum = Convert.ToDouble(splitString[1]);
                assignRange = new MinMaxRange(minimum, maximum);
                }
            // Units and precision are taken from the current parameter's range, not from the
            // original's.
            AssignUnitsAndPrecision(assignRange, (m_CurrentParamSet[paramKey] as IRangeParameter).Value);
            return assignRange;
            }

        /// <summary>
        /// Is used to capture Isotope Width Type combo selected index changes.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">e argument.</param>
        private void m_ComboIsotopeWidthType_SelectedIndexChanged(object sender, EventArgs e)
            {
            //To Check if the value is user specified or not .
            int index = m_ComboIsotopeWidthType.SelectedIndex;
            EnumParameter<DeconvolutionIsotopeWidthType>
                                   param = m_CurrentParamSet[PSetDeconvolution.KeyIsotopeWidthType]
                                       as EnumParameter<DeconvolutionIsotopeWidthType>;
            // The parameter is updated only when its value is restricted to the listed choices.
            // Otherwise the selection is not written back, but icons and validation are still
            // refreshed below.
            if (param.RestrictValueToChoices == true)
                {
                DeconvolutionIsotopeWidthType[] selectedWidth = param.ValueChoices;
                m_CurrentParamSet.IsotopeWidthType = selectedWidth[index];

                // The width box must be enabled or disabled before CheckForChangesAndSetIcon runs,
                // because that method skips it while disabled.
                if (m_CurrentParamSet.IsotopeWidthType == DeconvolutionIsotopeWidthType.Specified)
                    {
                    m_TextIsotopeWidth.Enabled = true;
                    }
                else
                    {
                    m_TextIsotopeWidth.Enabled = false;
                    ClearIcons(m_TextIsotopeWidth);
                    }
                }
            //Setting the error, warning and change provider accordingly.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
            }

        /// <summary>
        /// Returns the species definition based on the string passed.
        /// </summary>
        /// <param name="str"> String to get the correct species definition.</param>
        /// <returns>species definition.</returns>
        private ISpeciesDefinition GetDefinitionFromString(string str)
            {
            ISpeciesDefinition isd;

            // Inverse of GetSpeciesString: the same five strings map to the same constructor
            // arguments. Anything else gives null, including a null string when no item is
            // selected.
            if (str == "Proton")
                {
                isd = new SpeciesDefinition(1, -1, 1, "H", true);
                }
            else if (str == "Ammonium")
                {
                isd = new SpeciesDefinition(1, -1, 1, "NH4", true);
                }
            else if (str == "Potassium")
                {
                isd = new SpeciesDefinition(1, -1, 1, "K", true);
                }
            else if (str == "Sodium")
                {
                isd = new SpeciesDefinition(1, -1, 1, "Na", true);
                }
            else if (str == "Proton Loss")
                {
                isd = new SpeciesDefinition(1, 1, -1, "H", true);
                }
            else { isd = null; }

            return isd;
            }

        /// <summary>
        /// Event handler for Ion Species Combo selected Index Changes.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">e argument.</param>
        private void m_ComboIonSpecies_SelectedIndexChanged(object sender, EventArgs e)
            {
            // SelectedItem is null when nothing is selected, and that null comes back unchanged
            // from GetDefinitionFromString, so the species is left alone.
            string selectedStr = m_ComboIonSpecies.SelectedItem as string;
            ISpeciesDefinition selectedValue = GetDefinitionFromString(selectedStr);

            if (selectedValue != null)
                {
                // Replaces only the first entry, then assigns the list back through the IonSpecies
                // setter. Any further entries are kept.
                ICoreList<ISpeciesDefinition> currentValue = m_CurrentParamSet.IonSpecies;
                currentValue[0] = selectedValue;
                m_CurrentParamSet.IonSpecies = currentValue;
                }

            //Setting the error, warning and change provider accordingly.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
            }

        /// <summary>
        /// Method to get the double value at an index given.
        /// </summary>
        /// <param name="index">index given.</param>
        /// <returns>value.</returns>
        private double GetAvgMassValueAtIndex(int index)
            {
            // Inverse of GetAvgMassComboIndex. Any index outside 0 to 2, including -1 for no
            // selection, returns 90.
            if (index == 0) { return 25; }
            if (index == 1) { return 50; }
            if (index == 2) { return 75; }
            else
                {
                return 90;
                }
            }

        /// <summary>
        /// Event handler for Average Mass Combo Selected Index Changes.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">e argument.</param>
        private void m_ComboAvgMass_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Writes the mapped value immediately; there is no text to parse for this field.
            double value = GetAvgMassValueAtIndex(m_ComboAvgMass.SelectedIndex);
            m_CurrentParamSet.AverageMass = value;

            //Setting the error, warning and change provider accordingly.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
            }

        /// <summary>
        /// Event handler for Limit MZ ranges click and set the properties accordingly.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_ChkBoxLimitMz_Click(object sender, EventArgs e)
            {
            // For a CheckBox, Checked already holds the new state when Click is raised, so the
            // parameter gets the state the user just chose. The m/z box is then enabled to match
            // before the change check runs.
            m_CurrentParamSet.LimitMzRange = m_ChkBoxLimitMz.Checked;
            if (m_ChkBoxLimitMz.Checked)
                {
                m_TextMzRange.Enabled = true;
                }
            else
                {
                m_TextMzRange.Enabled = false;
                ClearIcons(m_TextMzRange);
                }
            //Setting the error, warning and change provider accordingly.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
            }

        /// <summary>
        /// Event handler for validating the Isotope Width Text.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_TextIsotopeWidth_Validating(object sender, CancelEventArgs e)
            {
            // Icons and validation are refreshed only when AssignValueToParameter returns true. On
            // false this handler does nothing further, and m_ErrorInfo is passed by value here.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                      m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
                {
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// Event handler for Validating the range in the text box.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void OnRangeValidating(object sender, CancelEventArgs e)
            {
            // Both range boxes end up here, and the key in Tag tells which parameter to update.
            TextBox txtBox = sender as TextBox;

            string UserString = txtBox.Text;
            string paramKey = (sender as TextBox).Tag as string;

            // The old range is kept so it can be restored and shown again if parsing fails.
            IRange oldRange = (m_CurrentParamSet[paramKey] as IRangeParameter).Value;
            int precision;

            try
                {
                // An empty box is treated as bad input, so it takes the same restore-and-warn path
                // but gets the blank-field message.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //If user didn't type anything 
                if (UserString == string.Empty)
                    { throw new FormatException(); }

                // To Create the Range 
                IRange newRange = CreateRange(UserString, paramKey);

                (m_CurrentParamSet[paramKey] as IRangeParameter).Value = newRange;

                // The new range has already been stored at this point. If the text equals the old
                // display string and HandleWarnings returns false, validation is cancelled so
                // focus stays in the box, and the icon refresh is skipped.
                if ((UserString == oldRange.ValueString(false, out precision)) &&
                       (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, txtBox)))
                    {
                    e.Cancel = true;
                    return;
                    }
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            catch (FormatException)
                {
                // Bad input: the parameter and the text are rolled back and the box's icons are
                // cleared. A warning naming the limits from the original set is shown and added as
                // a tool tip, the timer is started, and the event is cancelled so focus stays in
                // the box.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught);
                // Bad Input
                (m_CurrentParamSet[paramKey] as IRangeParameter).Value = oldRange;
                txtBox.Text = oldRange.ValueString(false, out precision);

                ClearIcons(txtBox);
                string stmp = "Value must be " + m_OriginalParamSet[paramKey].LimitString(true);
                // Example: clearing the box gives the blank-field prefix followed by the limit
                // text, while typing abc gives "abc is not a valid value." followed by the same
                // limit text.
                if (UserString == string.Empty)
                    {
                    m_WarningProvider.SetError(txtBox, m_BlankStringErr + stmp);
                    UIControlUtilities.SetToolTip(m_ToolTip, txtBox, m_BlankStringErr + stmp);
                    }
                else
                    {
                    m_WarningProvider.SetError(txtBox, UserString + " is not a valid value. " + stmp);
                    UIControlUtilities.SetToolTip(m_ToolTip, txtBox, UserString + " is not a valid value. " + stmp);
                    }
                m_Timer.Enabled = true;
                m_Timer.Start();

                e.Cancel = true;
                }
            catch (SystemException exp)
                {
                // Any other system exception gets the same rollback but shows the exception's own
                // message. This catch must stay after the FormatException one, since C# rejects a
                // catch for a derived type placed after a catch for its base type.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, exp.Message);
                // For catching exception occurring from range compare                           
                (m_CurrentParamSet[paramKey] as IRangeParameter).Value = oldRange;
                txtBox.Text = oldRange.ValueString(false, out precision);

                ClearIcons(txtBox);
                m_WarningProvider.SetError(txtBox, UserString + " is not a valid value. " + exp.Message);
                UIControlUtilities.SetToolTip(m_ToolTip, txtBox, UserString + " is not a valid value. " + exp.Message);
                m_Timer.Enabled = true;
                m_Timer.Start();

                e.Cancel = true;
                }
            }

        /// <summary>
        /// Event handler for handling the Validation of the Snr Threshold.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_TextSnrThreshold_Validating(object sender, CancelEventArgs e)
            {
            // Same pattern as the isotope width handler, applied to the S/N threshold.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                         m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
                {
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// Event handler for handling the Validation of the Mass Step.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_TextMassStep_Validating(object sender, CancelEventArgs e)
            {
            // Same pattern, for the mass step; the box's Tag gives the key of the parameter.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                         m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
                {
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// Event handler for handling the Validation of the Minimum Ion Sets.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_TextMinIonSets_Validating(object sender, CancelEventArgs e)
            {
            // Same pattern, for the minimum consecutive ion sets, which PopulateUIControl reads as
            // a LongParameter.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                         m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
                {
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            }

        /// <summary>
        /// Event handler for handling the Validation of the Minimum Protein Fit Score.
        /// </summary>
        /// <param name="sender">passed sender or callback parameter.</param>
        /// <param name="e">passed e or callback parameter.</param>
        private void m_TextMinFitScore_Validating(object sender, CancelEventArgs e)
            {
            // Same pattern, for the minimum protein fit score, also read as a LongParameter.
            if (UIControlUtilities.AssignValueToParameter(sender, m_CurrentParamSet,
                         m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e, m_ToolTip))
                {
                //Setting the error, warning and change provider accordingly.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                }
            }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// groupBox2, holding the two compound filter fields, is placed inside groupBox1 together
        /// with every other input.
        /// </summary>
        private GroupBox groupBox1;

        private TextBox m_TextIsotopeWidth;
        private ComboBox m_ComboIsotopeWidthType;
        private Label m_LabelIsotopeWidthType;
        /// <summary>
        /// label2, label4, label9 and label10 show fixed unit text beside their fields and are not
        /// changed at run time.
        /// </summary>
        private Label label10;

        private Label m_LableAvgMass;
        private ComboBox m_ComboAvgMass;
        private Label label9;

        private Label m_LabelAdduct;
        private ComboBox m_ComboIonSpecies;

        private TextBox m_TextMzRange;
        private Label m_LabelMZ;
        private CheckBox m_ChkBoxLimitMz;

        private Label m_LabelSnR;
        private TextBox m_TextSnrThreshold;
        private Label label4;

        private TextBox m_TextMassStep;
        private Label m_LabelMassStep;
        private Label label2;
        private TextBox m_TextMassRange;
        private Label m_LabelMassRange;
        private GroupBox groupBox2;
        private TextBox m_TextMinFitScore;
        private Label m_LabelFitScore;
        private TextBox m_TextMinIonSets;
        private Label m_labelMinIonSets;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Designer-created components are disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
                {
                components.Dispose();
                }

            // Runs whether or not disposing is true, so the base class always releases its own
            // resources.
            base.Dispose(disposing);

            }

        /// <summary>
        /// Method to Initialize the controls.
        /// </summary>
        private void InitializeComponent()
            {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_TextMinFitScore = new System.Windows.Forms.TextBox();
            this.m_LabelFitScore = new System.Windows.Forms.Label();
            this.m_TextMinIonSets = new System.Windows.Forms.TextBox();
            this.m_labelMinIonSets = new System.Windows.Forms.Label();
            this.m_TextIsotopeWidth = new System.Windows.Forms.TextBox();
            this.m_ComboIsotopeWidthType = new System.Windows.Forms.ComboBox();
            this.m_LabelIsotopeWidthType = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_LableAvgMass = new System.Windows.Forms.Label();
            this.m_ComboAvgMass = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_LabelAdduct = new System.Windows.Forms.Label();
            this.m_ComboIonSpecies = new System.Windows.Forms.ComboBox();
            this.m_TextMzRange = new System.Windows.Forms.TextBox();
            this.m_LabelMZ = new System.Windows.Forms.Label();
            this.m_ChkBoxLimitMz = new System.Windows.Forms.CheckBox();
            this.m_LabelSnR = new System.Windows.Forms.Label();
            this.m_TextSnrThreshold = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_TextMassStep = new System.Windows.Forms.TextBox();
            this.m_LabelMassStep = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_TextMassRange = new System.Windows.Forms.TextBox();
            this.m_LabelMassRange = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.m_TextIsotopeWidth);
            this.groupBox1.Controls.Add(this.m_ComboIsotopeWidthType);
            this.groupBox1.Controls.Add(this.m_LabelIsotopeWidthType);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.m_LableAvgMass);
            this.groupBox1.Controls.Add(this.m_ComboAvgMass);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.m_LabelAdduct);
            this.groupBox1.Controls.Add(this.m_ComboIonSpecies);
            this.groupBox1.Controls.Add(this.m_TextMzRange);
            this.groupBox1.Controls.Add(this.m_LabelMZ);
            this.groupBox1.Controls.Add(this.m_ChkBoxLimitMz);
            this.groupBox1.Controls.Add(this.m_LabelSnR);
            this.groupBox1.Controls.Add(this.m_TextSnrThreshold);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.m_TextMassStep);
            this.groupBox1.Controls.Add(this.m_LabelMassStep);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_TextMassRange);
            this.groupBox1.Controls.Add(this.m_LabelMassRange);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 346);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_TextMinFitScore);
            this.groupBox2.Controls.Add(this.m_LabelFitScore);
            this.groupBox2.Controls.Add(this.m_TextMinIonSets);
            this.groupBox2.Controls.Add(this.m_labelMinIonSets);
            this.groupBox2.Location = new System.Drawing.Point(10, 258);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(366, 82);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Compound Filters";
            // 
            // m_TextMinFitScore
            // 
            this.m_TextMinFitScore.Location = new System.Drawing.Point(239, 52);
            this.m_TextMinFitScore.Name = "m_TextMinFitScore";
            this.m_TextMinFitScore.Size = new System.Drawing.Size(102, 20);
            this.m_TextMinFitScore.TabIndex = 51;
            this.m_TextMinFitScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelFitScore
            // 
            this.m_LabelFitScore.AutoSize = true;
            this.m_LabelFitScore.Location = new System.Drawing.Point(8, 55);
            this.m_LabelFitScore.Name = "m_LabelFitScore";
            this.m_LabelFitScore.Size = new System.Drawing.Size(126, 13);
            this.m_LabelFitScore.TabIndex = 50;
            this.m_LabelFitScore.Text = "Minimum protein fit score:";
            // 
            // m_TextMinIonSets
            // 
            this.m_TextMinIonSets.Location = new System.Drawing.Point(239, 24);
            this.m_TextMinIonSets.Name = "m_TextMinIonSets";
            this.m_TextMinIonSets.Size = new System.Drawing.Size(102, 20);
            this.m_TextMinIonSets.TabIndex = 49;
            this.m_TextMinIonSets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_labelMinIonSets
            // 
            this.m_labelMinIonSets.AutoSize = true;
            this.m_labelMinIonSets.Location = new System.Drawing.Point(8, 27);
            this.m_labelMinIonSets.Name = "m_labelMinIonSets";
            this.m_labelMinIonSets.Size = new System.Drawing.Size(151, 13);
            this.m_labelMinIonSets.TabIndex = 48;
            this.m_labelMinIonSets.Text = "Minimum consecutive ion sets:";
            // 
            // m_TextIsotopeWidth
            // 
            this.m_TextIsotopeWidth.Location = new System.Drawing.Point(211, 222);
            this.m_TextIsotopeWidth.Name = "m_TextIsotopeWidth";
            this.m_TextIsotopeWidth.Size = new System.Drawing.Size(58, 20);
            this.m_TextIsotopeWidth.TabIndex = 43;
            this.m_TextIsotopeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ComboIsotopeWidthType
            // 
            this.m_ComboIsotopeWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboIsotopeWidthType.FormattingEnabled = true;
            this.m_ComboIsotopeWidthType.Location = new System.Drawing.Point(103, 221);
            this.m_ComboIsotopeWidthType.Name = "m_ComboIsotopeWidthType";
            this.m_ComboIsotopeWidthType.Size = new System.Drawing.Size(92, 21);
            this.m_ComboIsotopeWidthType.TabIndex = 41;
            // 
            // m_LabelIsotopeWidthType
            // 
            this.m_LabelIsotopeWidthType.AutoSize = true;
            this.m_LabelIsotopeWidthType.Location = new System.Drawing.Point(7, 225);
            this.m_LabelIsotopeWidthType.Name = "m_LabelIsotopeWidthType";
            this.m_LabelIsotopeWidthType.Size = new System.Drawing.Size(73, 13);
            this.m_LabelIsotopeWidthType.TabIndex = 40;
            this.m_LabelIsotopeWidthType.Text = "Isotope width:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(283, 225);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 42;
            this.label10.Text = "Daltons";
            // 
            // m_LableAvgMass
            // 
            this.m_LableAvgMass.AutoSize = true;
            this.m_LableAvgMass.Location = new System.Drawing.Point(7, 194);
            this.m_LableAvgMass.Name = "m_LableAvgMass";
            this.m_LableAvgMass.Size = new System.Drawing.Size(77, 13);
            this.m_LableAvgMass.TabIndex = 37;
            this.m_LableAvgMass.Text = "Average mass:";
            // 
            // m_ComboAvgMass
            // 
            this.m_ComboAvgMass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboAvgMass.FormattingEnabled = true;
            this.m_ComboAvgMass.Location = new System.Drawing.Point(103, 191);
            this.m_ComboAvgMass.Name = "m_ComboAvgMass";
            this.m_ComboAvgMass.Size = new System.Drawing.Size(166, 21);
            this.m_ComboAvgMass.TabIndex = 38;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(283, 194);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "% peak height";
            // 
            // m_LabelAdduct
            // 
            this.m_LabelAdduct.AutoSize = true;
            this.m_LabelAdduct.Location = new System.Drawing.Point(7, 163);
            this.m_LabelAdduct.Name = "m_LabelAdduct";
            this.m_LabelAdduct.Size = new System.Drawing.Size(44, 13);
            this.m_LabelAdduct.TabIndex = 34;
            this.m_LabelAdduct.Text = "Adduct:";
            // 
            // m_ComboIonSpecies
            // 
            this.m_ComboIonSpecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboIonSpecies.FormattingEnabled = true;
            this.m_ComboIonSpecies.Location = new System.Drawing.Point(104, 160);
            this.m_ComboIonSpecies.Name = "m_ComboIonSpecies";
            this.m_ComboIonSpecies.Size = new System.Drawing.Size(166, 21);
            this.m_ComboIonSpecies.TabIndex = 35;
            // 
            // m_TextMzRange
            // 
            this.m_TextMzRange.Location = new System.Drawing.Point(103, 123);
            this.m_TextMzRange.Name = "m_TextMzRange";
            this.m_TextMzRange.Size = new System.Drawing.Size(166, 20);
            this.m_TextMzRange.TabIndex = 33;
            this.m_TextMzRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelMZ
            // 
            this.m_LabelMZ.AutoSize = true;
            this.m_LabelMZ.Location = new System.Drawing.Point(283, 126);
            this.m_LabelMZ.Name = "m_LabelMZ";
            this.m_LabelMZ.Size = new System.Drawing.Size(25, 13);
            this.m_LabelMZ.TabIndex = 36;
            this.m_LabelMZ.Text = "m/z";
            // 
            // m_ChkBoxLimitMz
            // 
            this.m_ChkBoxLimitMz.AutoSize = true;
            this.m_ChkBoxLimitMz.Location = new System.Drawing.Point(10, 100);
            this.m_ChkBoxLimitMz.Name = "m_ChkBoxLimitMz";
            this.m_ChkBoxLimitMz.Size = new System.Drawing.Size(131, 17);
            this.m_ChkBoxLimitMz.TabIndex = 32;
            this.m_ChkBoxLimitMz.Text = "Use limited m/z range:";
            this.m_ChkBoxLimitMz.UseVisualStyleBackColor = true;
            // 
            // m_LabelSnR
            // 
            this.m_LabelSnR.AutoSize = true;
            this.m_LabelSnR.Location = new System.Drawing.Point(7, 74);
            this.m_LabelSnR.Name = "m_LabelSnR";
            this.m_LabelSnR.Size = new System.Drawing.Size(76, 13);
            this.m_LabelSnR.TabIndex = 30;
            this.m_LabelSnR.Text = "S/N threshold:";
            // 
            // m_TextSnrThreshold
            // 
            this.m_TextSnrThreshold.Location = new System.Drawing.Point(103, 71);
            this.m_TextSnrThreshold.Name = "m_TextSnrThreshold";
            this.m_TextSnrThreshold.Size = new System.Drawing.Size(166, 20);
            this.m_TextSnrThreshold.TabIndex = 31;
            this.m_TextSnrThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(283, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Daltons";
            // 
            // m_TextMassStep
            // 
            this.m_TextMassStep.Location = new System.Drawing.Point(103, 42);
            this.m_TextMassStep.Name = "m_TextMassStep";
            this.m_TextMassStep.Size = new System.Drawing.Size(166, 20);
            this.m_TextMassStep.TabIndex = 28;
            this.m_TextMassStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelMassStep
            // 
            this.m_LabelMassStep.AutoSize = true;
            this.m_LabelMassStep.Location = new System.Drawing.Point(7, 45);
            this.m_LabelMassStep.Name = "m_LabelMassStep";
            this.m_LabelMassStep.Size = new System.Drawing.Size(58, 13);
            this.m_LabelMassStep.TabIndex = 27;
            this.m_LabelMassStep.Text = "Mass step:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(283, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Daltons";
            // 
            // m_TextMassRange
            // 
            this.m_TextMassRange.Location = new System.Drawing.Point(103, 14);
            this.m_TextMassRange.Name = "m_TextMassRange";
            this.m_TextMassRange.Size = new System.Drawing.Size(166, 20);
            this.m_TextMassRange.TabIndex = 25;
            this.m_TextMassRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelMassRange
            // 
            this.m_LabelMassRange.AutoSize = true;
            this.m_LabelMassRange.Location = new System.Drawing.Point(7, 17);
            this.m_LabelMassRange.Name = "m_LabelMassRange";
            this.m_LabelMassRange.Size = new System.Drawing.Size(65, 13);
            this.m_LabelMassRange.TabIndex = 24;
            this.m_LabelMassRange.Text = "Mass range:";
            // 
            // DeconvolutionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "DeconvolutionControl";
            this.Size = new System.Drawing.Size(396, 357);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            }
        #endregion
        }
    }
