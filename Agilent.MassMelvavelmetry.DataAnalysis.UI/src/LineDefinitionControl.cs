/*
 * Edits an ordered list of line definitions, each a color, pattern and weight, kept in a current
 * parameter set and compared against an original set. The list box holds the current set's
 * definitions in the same order, so add, delete, move and change each update both the set and the
 * list items. The three combo boxes show the selected definition, and their handlers limit each
 * other: a weight of 2 or more allows only a solid pattern, and a non-solid pattern allows only
 * weight 1. After each edit the control compares current with original to show a change icon, then
 * validates the set to show an error icon. The host supplies the sets through ParameterSets and
 * drives reset, default and validation through IParamControl.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class LineDefinitionControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Trace switch that the Trace.WriteLineIf calls check at method start and finish; output
        /// appears only when its level includes Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("LineDefinitionControl", "LineDefinitionControl debugging");
        /// <summary>
        /// The list index selected most recently, used to restore the selection after the list is
        /// rebuilt; -1 means nothing is remembered yet.
        /// </summary>
        private int m_lastSelectedIndex = -1;
        /// <summary>
        /// Backs ColorOnly; when true only the color can be edited.
        /// </summary>
        private bool m_ColorOnly;
        /// <summary>
        /// Starts true and is only stored and returned through IParamControl.ShowErrorProviderIcons
        /// in this class.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        private ColorComboBox m_ComboColor;
        private PatternComboBox m_ComboPattern;
        private LineWeightComboBox m_ComboWeight;
        private LineDefinitionListBox m_ListDef;
        /// <summary>
        /// Baseline set; CheckForChangesAndSetIcon compares m_CurrentPSet against it to decide
        /// whether to show the change icon.
        /// </summary>
        private PSetLineDefinitions m_OriginalPSet;
        /// <summary>
        /// The set being edited; its order indices must match m_ListDef item indices, because every
        /// handler looks up definitions by list index.
        /// </summary>
        private PSetLineDefinitions m_CurrentPSet;

        /// <summary>
        /// Holds the handlers added through PartialDataChangeEvent.
        /// </summary>
        private ParamControlPartialDataEventHandler m_PartialDataChangeEvent;
        private System.Windows.Forms.GroupBox m_GroupBoxDefinedLines;
        private System.Windows.Forms.Button m_BtnUp;
        private System.Windows.Forms.Button m_BtnDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox m_GroupBoxLineDef;
        private System.Windows.Forms.Label m_LabelCol;
        private System.Windows.Forms.Label m_LabelWt;
        private System.Windows.Forms.Label m_LabelPattern;
        private System.Windows.Forms.Button m_BtnAdd;
        private System.Windows.Forms.Button m_BtnChange;
        private System.Windows.Forms.Button m_BtnDelete;
        private System.Windows.Forms.Panel panel2;
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        #region Initialization
        #region constructor
        /// <summary>
        /// Builds the designer controls, then adds the combos and list in code, then wires their
        /// handlers, so the handlers attach to objects that already exist.
        /// </summary>
        public LineDefinitionControl()
            : base()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Must follow InitializeComponent, because Init parents new controls to
                // m_GroupBoxLineDef and panel1, which InitializeComponent creates.
                Init();

                // A single slot, because the ParameterSets setter keeps only one original/current
                // pair at index 0.
                m_PSets = new PSetReferences[1];
                m_ListDef.SelectedIndexChanged += new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ComboColor.SelectedIndexChanged += new EventHandler(m_ComboColor_SelectedIndexChanged);
                m_ComboPattern.SelectedIndexChanged += new EventHandler(m_ComboPattern_SelectedIndexChanged);
                m_ComboWeight.SelectedIndexChanged += new EventHandler(m_ComboWeight_SelectedIndexChanged);

                // Both group boxes forward mouse-downs so clicks on them reach listeners of this
                // control.
                m_GroupBoxDefinedLines.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
                m_GroupBoxLineDef.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);

                // Goes through the setter so the weight and pattern combos and their labels start
                // enabled.
                ColorOnly = false;
            }
            finally { Trace.WriteLineIf(ts.TraceInfo, Tm.Finish); }
        }
        /// <summary>
        /// Creates the three combos and the list box in code, placing the combos inside the
        /// line-definition group box and filling panel1 with the list.
        /// </summary>
        private void Init()
        {
            m_ComboColor = new ColorComboBox();
            m_ComboColor.Location = new Point(75, 25);
            m_ComboColor.Parent = m_GroupBoxLineDef;
            m_ComboColor.Size = new Size(140, 21);
            m_ComboColor.TabIndex = 2;
            
            m_ComboPattern = new PatternComboBox();
            m_ComboPattern.Location = new Point(75, 54);
            m_ComboPattern.Parent = m_GroupBoxLineDef;
            m_ComboPattern.Size = new Size(140, 21);
            m_ComboPattern.TabIndex = 3;

            m_ComboWeight = new LineWeightComboBox();
            m_ComboWeight.Location = new Point(75, 83);
            m_ComboWeight.Parent = m_GroupBoxLineDef;
            m_ComboWeight.Size = new Size(140, 21);
            m_ComboWeight.TabIndex = 4;

            // The list fills panel1, so panel1's designer size sets the list's size.
            m_ListDef = new LineDefinitionListBox();
            m_ListDef.Parent = panel1;
            m_ListDef.Dock = DockStyle.Fill;

            m_BtnDown.Image = Resources.downarrow;
            m_BtnUp.Image = Resources.uparrow;

            // Both icon providers sit at the list's top-right, where ValidateCurrentParameterSet
            // sets its error and tooltip.
            m_ChangeProvider.SetIconAlignment(m_ListDef, ErrorIconAlignment.TopRight);
            m_ErrorProvider.SetIconAlignment(m_ListDef, ErrorIconAlignment.TopRight);
        }
        #endregion constructor
        #endregion Initialization
        #region Failsafe ParamControl defaults
        /// <summary>
        /// Setting true disables the pattern and weight combos and their labels, leaving only color
        /// editable; the ParameterSets setter sets it for fragment line-definition sets.
        /// </summary>
        public bool ColorOnly
        {
            get
            {
                return m_ColorOnly;
            }
            set
            {
                m_ColorOnly = value;
                m_ComboWeight.Enabled = !m_ColorOnly;
                m_ComboPattern.Enabled = !m_ColorOnly;
                m_LabelPattern.Enabled = !m_ColorOnly;
                m_LabelWt.Enabled = !m_ColorOnly;
            }
        }
        #endregion Failsafe ParamControl defaults
        #region Interface IParamControl Members

        /// <summary>
        /// Runs DoForcedValidation, inherited from the base control, inside start and finish trace
        /// lines.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                DoForcedValidation();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns AreAllParameterSetsEqual, inherited from the base control, inside start and
        /// finish trace lines.
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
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
        /// Refreshes the UI only when SetParameterSetsToDefault returns true. The steps run in
        /// order: rebuild the list, set the change icon, clear errors, then validate so any error
        /// icon shows on a clean state.
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentPSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns m_ErrorInfo, a field the base control supplies.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Returns AreCurrentSetsValid, inherited from the base control, inside start and finish
        /// trace lines.
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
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
        /// Follows the same refresh sequence as Default, but only when ResetUIControl returns true.
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentPSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// The setter takes the first entry whose original and current sets are both
        /// line-definition sets, stores it in slot 0 and returns at once; later entries are
        /// ignored. A null array or an array with no match leaves the state unchanged.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                if (value != null)
                {
                    foreach (PSetReferences pSetRef in value)
                    {
                        PSetLineDefinitions originalPSet = pSetRef.OriginalPSet as PSetLineDefinitions;
                        if (originalPSet != null)
                        {
                            // save old ParamSet
                            PSetLineDefinitions oldPset = m_CurrentPSet;
                            // A new current set is accepted only when it is also a line-definition
                            // set; otherwise the loop goes on to the next entry.
                            PSetLineDefinitions currentPSet = pSetRef.CurrentPSet as PSetLineDefinitions;
                            if (currentPSet != null)
                            {
                                m_OriginalPSet = originalPSet;
                                m_CurrentPSet = currentPSet;
                                m_PSets[0].OriginalPSet = m_OriginalPSet;
                                m_PSets[0].CurrentPSet = m_CurrentPSet;
                                // On the first assignment the list is always rebuilt. On later
                                // assignments it is rebuilt only when the new current set equals
                                // the original, so edits in progress are not wiped from the UI.
                                if (oldPset != null)
                                {
                                    // update UI if paramSet changed
                                    if (m_CurrentPSet.Equals(m_OriginalPSet))
                                    {
                                        PopulateUIControl(m_CurrentPSet);
                                    }
                                }
                                else
                                {
                                    // update UI the first time
                                    PopulateUIControl(m_CurrentPSet);
                                }
                                
                                // Fragment line-definition sets switch the control to color-only
                                // editing. Nothing here switches it back to false for other sets.
                                PSetMsMsFragmentLineDefinitions fragPset = m_CurrentPSet as PSetMsMsFragmentLineDefinitions;
                                if (fragPset != null)
                                {
                                    ColorOnly = true;
                                }

                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // Stops after the first usable entry, so change and validation
                                // icons reflect that set alone.
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the remembered selection when it is still in range, otherwise selects item 0.
        /// For example, m_lastSelectedIndex 4 with 3 items gives 0. Setting SelectedIndex fires
        /// m_ListDef_SelectedIndexChanged, which loads the combos.
        /// </summary>
        private void ResetSelectionIndex()
        {
            int lastSelectedIndex = 0;
            if (m_lastSelectedIndex < m_ListDef.Items.Count
                && m_lastSelectedIndex >= 0)
            {
                lastSelectedIndex = m_lastSelectedIndex;
            }
            m_ListDef.SelectedIndex = lastSelectedIndex;
        }

        /// <summary>
        /// Only stores and returns the flag; nothing in this class reads it.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }
        #endregion
        #region events
        /// <summary>
        /// Explicit accessors add and remove handlers on m_PartialDataChangeEvent.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            add
            {
                m_PartialDataChangeEvent += value;
            }
            remove
            {
                m_PartialDataChangeEvent -= value;
            }
        }
        #endregion
        #region helper functions
        /// <summary>
        /// Up is disabled on the first item and Down on the last. With one item, index 0 is both
        /// first and last (Count - 1 = 0), so both are disabled.
        /// </summary>
        private void EnableMoveBtns()
        {
            if (m_ListDef.SelectedIndex != 0)
            {
                m_BtnUp.Enabled = true;
            }
            else
            {
                m_BtnUp.Enabled = false;
            }
            if (m_ListDef.SelectedIndex != m_ListDef.Items.Count - 1)
            {
                m_BtnDown.Enabled = true;
            }
            else
            {
                m_BtnDown.Enabled = false;
            }
        }
        /// <summary>
        /// Rebuilds the pattern list from the weight. A weight of 2.0 or more leaves only Solid and
        /// selects it, so a 3.0 weight forces a solid line. Below 2.0 all five patterns return and
        /// the previous pattern is reselected.
        /// </summary>
        private void UpdatePatternComboContents(LinePattern prevLinePatttern, double lineWeight)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Removes every pattern first so the Add calls below never create duplicates.
                m_ComboPattern.Remove(LinePattern.Dash);
                m_ComboPattern.Remove(LinePattern.DashDot);
                m_ComboPattern.Remove(LinePattern.DashDotDot);
                m_ComboPattern.Remove(LinePattern.Dot);
                m_ComboPattern.Remove(LinePattern.Solid);

                if (lineWeight >= 2.0)
                {
                    m_ComboPattern.Add(LinePattern.Solid);
                    m_ComboPattern.SelectedItem = LinePattern.Solid;
                }
                else
                {
                    m_ComboPattern.Add(LinePattern.Dash);
                    m_ComboPattern.Add(LinePattern.DashDot);
                    m_ComboPattern.Add(LinePattern.DashDotDot);
                    m_ComboPattern.Add(LinePattern.Dot);
                    m_ComboPattern.Add(LinePattern.Solid);
                    m_ComboPattern.SelectedItem = prevLinePatttern;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Rebuilds the weight list from the pattern. Any non-solid pattern allows only 1.0 and
        /// selects it. Solid allows weights 1.0 to 5.0 and reselects the previous weight.
        /// </summary>
        private void UpdateWeightComboContents(double prevWeight, LinePattern linePattern)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The loop runs for i = 1, 2, 3, 4 and 5, clearing every weight the solid case can
                // add.
                for (double i = 1.0; i < 6.0; i++)
                {
                    m_ComboWeight.Remove(i);
                }

                if (linePattern != LinePattern.Solid)
                {
                    m_ComboWeight.Add(1.0);
                    m_ComboWeight.SelectedItem = 1.0;
                }
                else
                {
                    for (double i = 1.0; i < 6.0; i++)
                    {
                        m_ComboWeight.Add(i);
                    }
                    m_ComboWeight.SelectedItem = prevWeight;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #endregion
        #region events
        /// <summary>
        /// Loads the selected definition into the combos. Their handlers are detached meanwhile so
        /// that filling the combos does not trigger cross-updates or recompute the Change button
        /// state. An index of -1, from a cleared list or a deleted last item, leaves the combos
        /// unchanged.
        /// </summary>
        private void m_ListDef_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                //get the selected index
                int selectedIndex = m_ListDef.SelectedIndex;
                if (selectedIndex != -1)
                {
                    // get the corresponding line definition from the current pset
                    ILineDefinition lineDef = m_CurrentPSet.GetLineDefinition(selectedIndex);

                    //unhook all events
                    m_ComboColor.SelectedIndexChanged -= new EventHandler(m_ComboColor_SelectedIndexChanged);
                    m_ComboPattern.SelectedIndexChanged -= new EventHandler(m_ComboPattern_SelectedIndexChanged);
                    m_ComboWeight.SelectedIndexChanged -= new EventHandler(m_ComboWeight_SelectedIndexChanged);

                    // Both lists are first rebuilt from the stored definition's own weight and
                    // pattern, so the values selected next are present in them.
                    UpdatePatternComboContents(m_ComboPattern.LinePattern, lineDef.Weight);
                    UpdateWeightComboContents(m_ComboWeight.LineWeight, lineDef.Pattern);

                    m_ComboColor.Color = lineDef.Color;
                    m_ComboWeight.SelectedItem = lineDef.Weight;
                    m_ComboPattern.SelectedItem = lineDef.Pattern;

                    //hook back all events
                    m_ComboColor.SelectedIndexChanged += new EventHandler(m_ComboColor_SelectedIndexChanged);
                    m_ComboPattern.SelectedIndexChanged += new EventHandler(m_ComboPattern_SelectedIndexChanged);
                    m_ComboWeight.SelectedIndexChanged += new EventHandler(m_ComboWeight_SelectedIndexChanged);
                    // Move buttons and the remembered index are updated only here and in the edit
                    // handlers, after the combos show the new item.
                    EnableMoveBtns();
                    m_lastSelectedIndex = selectedIndex;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Enables Change only when any combo differs from the selected stored definition, so
        /// Change never writes identical values.
        /// </summary>
        private void ModifyChangeBtnState(ILineDefinition lineDef)
        {
            if (lineDef.Weight == m_ComboWeight.LineWeight
                && lineDef.Color == m_ComboColor.Color
                && lineDef.Pattern == m_ComboPattern.LinePattern)
            {
                m_BtnChange.Enabled = false;
            }
            else
            {
                m_BtnChange.Enabled = true;
            }
        }
        /// <summary>
        /// A new weight may narrow or widen the pattern choices. The pattern handler is detached
        /// during the rebuild so it does not in turn rebuild the weight list.
        /// </summary>
        private void m_ComboWeight_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ListDef.SelectedIndex != -1)
                {
                    int selectedIndex = m_ListDef.SelectedIndex;

                    ILineDefinition lineDef = m_CurrentPSet.GetLineDefinition(selectedIndex);
                    //unhook events
                    m_ComboPattern.SelectedIndexChanged -= new EventHandler(m_ComboPattern_SelectedIndexChanged);
                    UpdatePatternComboContents(m_ComboPattern.LinePattern, m_ComboWeight.LineWeight);
                    //hook events
                    m_ComboPattern.SelectedIndexChanged += new EventHandler(m_ComboPattern_SelectedIndexChanged);

                    ModifyChangeBtnState(lineDef);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Mirror of the weight handler: a new pattern rebuilds the weight choices with the weight
        /// handler detached, then rechecks the Change button.
        /// </summary>
        private void m_ComboPattern_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ListDef.SelectedIndex != -1)
                {
                    int selectedIndex = m_ListDef.SelectedIndex;

                    ILineDefinition lineDef = m_CurrentPSet.GetLineDefinition(selectedIndex);
                    //unhook events
                    m_ComboWeight.SelectedIndexChanged -= new EventHandler(m_ComboWeight_SelectedIndexChanged);
                    UpdateWeightComboContents(m_ComboWeight.LineWeight, m_ComboPattern.LinePattern);
                    //hook events
                    m_ComboWeight.SelectedIndexChanged += new EventHandler(m_ComboWeight_SelectedIndexChanged);

                    ModifyChangeBtnState(lineDef);

                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// Color has no cross-constraint, so only the Change button state needs rechecking.
        /// </summary>
        private void m_ComboColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ListDef.SelectedIndex != -1)
                {
                    int selectedIndex = m_ListDef.SelectedIndex;

                    ILineDefinition lineDef = m_CurrentPSet.GetLineDefinition(selectedIndex);

                    ModifyChangeBtnState(lineDef);

                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// Appends a new definition from the current combo values to the end of both the list and
        /// the set, keeping their indices aligned, then selects it.
        /// </summary>
        private void m_BtnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                ILineDefinition lineDef = new LineDefinition();
                lineDef.Color = m_ComboColor.Color;
                lineDef.Pattern = m_ComboPattern.LinePattern;
                lineDef.Weight = m_ComboWeight.LineWeight;
                // Taken before the Add, so it is the new item's index: with 3 items the new one
                // lands at 3.
                int index = m_ListDef.Items.Count;
                m_ListDef.Items.Add(lineDef);
                m_CurrentPSet.Append(lineDef);

                // The list handler is detached while selecting the new item; the combos already
                // show its values, so reloading them is not needed.
                m_ListDef.SelectedIndexChanged -= new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ListDef.SelectedIndex = index;
                m_lastSelectedIndex = index;
                m_ListDef.SelectedIndexChanged += new EventHandler(m_ListDef_SelectedIndexChanged);

                if (m_ListDef.Items.Count == 0)
                {
                    m_BtnDelete.Enabled = false;
                    m_BtnUp.Enabled = false;
                    m_BtnDown.Enabled = false;
                    m_BtnChange.Enabled = false;
                }
                else
                {
                    m_BtnDelete.Enabled = true;
                    EnableMoveBtns();
                }
                // The new item matches the combos exactly, so there is nothing to change.
                m_BtnChange.Enabled = false;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// Removes the item from the list only when the set reports the removal succeeded, so both
        /// stay aligned. The selection then stays at the same index, or moves back one when the
        /// last item was removed.
        /// </summary>
        private void m_BtnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ListDef.SelectedItem != null)
                {
                    int index = m_ListDef.SelectedIndex;
                    if (m_CurrentPSet.RemoveByIndex(index) == true)
                    {
                        m_ListDef.Items.RemoveAt(index);
                        // Example: with 3 items, deleting index 2 leaves 2 items, so index 1 is
                        // selected; deleting the only item selects -1.
                        if (index < m_ListDef.Items.Count)
                        {
                            m_ListDef.SelectedIndex = index;
                        }
                        else if (index >= m_ListDef.Items.Count)
                        {
                            m_ListDef.SelectedIndex = index - 1;
                        }
                        // Can store -1 when the list is now empty; ResetSelectionIndex later
                        // treats that as out of range and uses 0.
                        m_lastSelectedIndex = m_ListDef.SelectedIndex;
                        if (m_ListDef.Items.Count == 0)
                        {
                            m_BtnDelete.Enabled = false;
                            m_BtnDown.Enabled = false;
                            m_BtnUp.Enabled = false;
                            m_BtnChange.Enabled = false;
                        }
                        else
                        {
                            m_BtnDelete.Enabled = true;
                            EnableMoveBtns();
                        }
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet();
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// Swaps the selected item with the one above in the set and in the list, then selects the
        /// moved item at its new index. This relies on Up being disabled at index 0, because index
        /// - 1 must exist.
        /// </summary>
        private void m_BtnUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                int index = m_ListDef.SelectedIndex;
                m_CurrentPSet.MoveUp(index);
                object selObj = m_ListDef.Items[index - 1];
                // The list handler is detached while the two items are reassigned, then reattached
                // before SelectedIndex is set, so that final selection reloads the combos and
                // updates m_lastSelectedIndex.
                m_ListDef.SelectedIndexChanged -= new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ListDef.Items[index - 1] = m_ListDef.Items[index];
                m_ListDef.Items[index] = selObj;
                m_ListDef.SelectedIndexChanged += new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ListDef.SelectedIndex = index - 1;
                EnableMoveBtns();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Mirror of Up for the item below; it relies on Down being disabled on the last item.
        /// Example: index 1 of 3 swaps with index 2, and index 2 becomes selected.
        /// </summary>
        private void m_BtnDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                int index = m_ListDef.SelectedIndex;
                m_CurrentPSet.MoveDown(index);
                object selObj = m_ListDef.Items[index + 1];
                m_ListDef.SelectedIndexChanged -= new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ListDef.Items[index + 1] = m_ListDef.Items[index];
                m_ListDef.Items[index] = selObj;
                m_ListDef.SelectedIndexChanged += new EventHandler(m_ListDef_SelectedIndexChanged);
                m_ListDef.SelectedIndex = index + 1;
                EnableMoveBtns();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Writes the combo values into the selected definition, reassigns the list item so the
        /// list redraws it, and stores the definition as the value of the set parameter found by
        /// the key for that order index.
        /// </summary>
        private void m_BtnChange_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                int index = m_ListDef.SelectedIndex;
                ILineDefinition lineDef = m_CurrentPSet.GetLineDefinition(index);
                lineDef.Color = m_ComboColor.Color;
                lineDef.Pattern = m_ComboPattern.LinePattern;
                lineDef.Weight = m_ComboWeight.LineWeight;
                m_ListDef.Items[index] = lineDef;
                // The parameter is looked up through the set's key for the order index, because
                // parameters are keyed, not indexed.
                LineDefinitionParameter param = ((ParameterSet)m_CurrentPSet)[m_CurrentPSet.GetKeyForOrderIndex(index)] as LineDefinitionParameter;
                param.Value = lineDef;
                m_BtnChange.Enabled = false;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the list from the given set. Each combo that has no selection gets index 0
        /// first, with its handler detached. An empty set disables Up, Down, Change and Delete;
        /// otherwise the items are added and the previous selection is restored.
        /// </summary>
        private void PopulateUIControl(PSetLineDefinitions paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The list is cleared even when the set is empty, so no stale items remain.
                m_ListDef.Items.Clear();
                m_ComboColor.SelectedIndexChanged -= new EventHandler(m_ComboColor_SelectedIndexChanged);
                m_ComboPattern.SelectedIndexChanged -= new EventHandler(m_ComboPattern_SelectedIndexChanged);
                m_ComboWeight.SelectedIndexChanged -= new EventHandler(m_ComboWeight_SelectedIndexChanged);
                if (m_ComboColor.SelectedIndex == -1)
                {
                    m_ComboColor.SelectedIndex = 0;
                }
                if (m_ComboPattern.SelectedIndex == -1)
                {
                    m_ComboPattern.SelectedIndex = 0;
                }
                if (m_ComboWeight.SelectedIndex == -1)
                {
                    m_ComboWeight.SelectedIndex = 0;
                }
                m_ComboColor.SelectedIndexChanged += new EventHandler(m_ComboColor_SelectedIndexChanged);
                m_ComboPattern.SelectedIndexChanged += new EventHandler(m_ComboPattern_SelectedIndexChanged);
                m_ComboWeight.SelectedIndexChanged += new EventHandler(m_ComboWeight_SelectedIndexChanged);
                if (paramSet.ListCount == 0)
                {
                    m_BtnUp.Enabled = false;
                    m_BtnDown.Enabled = false;
                    m_BtnChange.Enabled = false;
                    m_BtnDelete.Enabled = false;
                }
                else
                {
                    for (int index = 0; index < paramSet.ListCount; index++)
                    {
                        m_ListDef.Items.Add(paramSet.GetLineDefinition(index));
                    }
                    // Selecting an item fires the list handler, which fills the combos with that
                    // item's values.
                    ResetSelectionIndex();
                    m_BtnDelete.Enabled = true;
                    EnableMoveBtns();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Compares current against original. When they differ it shows the change icon on the
        /// small panel2 beside the list and a tooltip on the list; otherwise it clears both.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CurrentPSet.Equals(m_OriginalPSet) == false)
                {
                    // Clears icons on panel2 before setting the change icon, so it does not appear
                    // alongside a stale icon from another provider.
                    UIControlUtilities.ClearIcons(this.panel2, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(panel2, "This value has changed");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ListDef, "This value has changed");
                }
                else
                {
                    m_ChangeProvider.SetError(panel2, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ListDef, "");
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// A valid set clears errors and re-shows the change icon. An invalid set marks the list
        /// with an error for each invalid parameter, checked in list order; the message is the same
        /// for every invalid one.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CurrentPSet.Validate())
                {
                    ResetErrorState();
                    // Needed because ResetErrorState clears the change provider on the list, so
                    // the change state is set again afterwards.
                    CheckForChangesAndSetIcon();
                }
                else
                {
                    for (int index = 0; index < m_CurrentPSet.ListCount; index++)
                    {
                        string key = m_CurrentPSet.GetKeyForOrderIndex(index);
                        if (((ParameterSet)m_CurrentPSet).GetParameter(key).IsValid == false)
                        {
                            UIControlUtilities.ClearIcons(m_ListDef, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                            m_ErrorProvider.SetError(m_ListDef, "Error in Definition");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_ListDef, "Error in Definition");
                        }
                    }

                }
            }
            finally { Trace.WriteLineIf(ts.TraceInfo, Tm.Finish); }
        }

        /// <summary>
        /// Clears error and change icons set on the list itself; the change icon on panel2 is set
        /// separately by CheckForChangesAndSetIcon.
        /// </summary>
        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_ListDef, "");
            m_ChangeProvider.SetError(m_ListDef, "");
        }

        #region mouse
        /// <summary>
        /// Raises this control's own MouseDown with the group box's event arguments.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // then always lets the base class dispose.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GroupBoxDefinedLines = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_BtnDown = new System.Windows.Forms.Button();
            this.m_BtnUp = new System.Windows.Forms.Button();
            this.m_GroupBoxLineDef = new System.Windows.Forms.GroupBox();
            this.m_BtnDelete = new System.Windows.Forms.Button();
            this.m_BtnChange = new System.Windows.Forms.Button();
            this.m_BtnAdd = new System.Windows.Forms.Button();
            this.m_LabelWt = new System.Windows.Forms.Label();
            this.m_LabelPattern = new System.Windows.Forms.Label();
            this.m_LabelCol = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxDefinedLines.SuspendLayout();
            this.m_GroupBoxLineDef.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxDefinedLines
            // 
            this.m_GroupBoxDefinedLines.Controls.Add(this.panel2);
            this.m_GroupBoxDefinedLines.Controls.Add(this.panel1);
            this.m_GroupBoxDefinedLines.Controls.Add(this.m_BtnDown);
            this.m_GroupBoxDefinedLines.Controls.Add(this.m_BtnUp);
            this.m_GroupBoxDefinedLines.Location = new System.Drawing.Point(4, 3);
            this.m_GroupBoxDefinedLines.Margin = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxDefinedLines.Name = "m_GroupBoxDefinedLines";
            this.m_GroupBoxDefinedLines.Padding = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxDefinedLines.Size = new System.Drawing.Size(318, 185);
            this.m_GroupBoxDefinedLines.TabIndex = 0;
            this.m_GroupBoxDefinedLines.TabStop = false;
            this.m_GroupBoxDefinedLines.Text = "Defined lines";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(218, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 2);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(8, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(209, 152);
            this.panel1.TabIndex = 2;
            // 
            // m_BtnDown
            // 
            this.m_BtnDown.Location = new System.Drawing.Point(226, 105);
            this.m_BtnDown.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnDown.Name = "m_BtnDown";
            this.m_BtnDown.Size = new System.Drawing.Size(80, 25);
            this.m_BtnDown.TabIndex = 1;
            this.m_BtnDown.Click += new System.EventHandler(this.m_BtnDown_Click);
            // 
            // m_BtnUp
            // 
            this.m_BtnUp.Location = new System.Drawing.Point(226, 72);
            this.m_BtnUp.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnUp.Name = "m_BtnUp";
            this.m_BtnUp.Size = new System.Drawing.Size(80, 25);
            this.m_BtnUp.TabIndex = 0;
            this.m_BtnUp.Click += new System.EventHandler(this.m_BtnUp_Click);
            // 
            // m_GroupBoxLineDef
            // 
            this.m_GroupBoxLineDef.Controls.Add(this.m_BtnDelete);
            this.m_GroupBoxLineDef.Controls.Add(this.m_BtnChange);
            this.m_GroupBoxLineDef.Controls.Add(this.m_BtnAdd);
            this.m_GroupBoxLineDef.Controls.Add(this.m_LabelWt);
            this.m_GroupBoxLineDef.Controls.Add(this.m_LabelPattern);
            this.m_GroupBoxLineDef.Controls.Add(this.m_LabelCol);
            this.m_GroupBoxLineDef.Location = new System.Drawing.Point(4, 196);
            this.m_GroupBoxLineDef.Margin = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxLineDef.Name = "m_GroupBoxLineDef";
            this.m_GroupBoxLineDef.Padding = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxLineDef.Size = new System.Drawing.Size(318, 116);
            this.m_GroupBoxLineDef.TabIndex = 1;
            this.m_GroupBoxLineDef.TabStop = false;
            this.m_GroupBoxLineDef.Text = "Line definition";
            // 
            // m_BtnDelete
            // 
            this.m_BtnDelete.Location = new System.Drawing.Point(226, 81);
            this.m_BtnDelete.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnDelete.Name = "m_BtnDelete";
            this.m_BtnDelete.Size = new System.Drawing.Size(80, 25);
            this.m_BtnDelete.TabIndex = 8;
            this.m_BtnDelete.Text = "Delete";
            this.m_BtnDelete.Click += new System.EventHandler(this.m_BtnDelete_Click);
            // 
            // m_BtnChange
            // 
            this.m_BtnChange.Location = new System.Drawing.Point(226, 52);
            this.m_BtnChange.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnChange.Name = "m_BtnChange";
            this.m_BtnChange.Size = new System.Drawing.Size(80, 25);
            this.m_BtnChange.TabIndex = 7;
            this.m_BtnChange.Text = "Change";
            this.m_BtnChange.Click += new System.EventHandler(this.m_BtnChange_Click);
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.Location = new System.Drawing.Point(226, 23);
            this.m_BtnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(80, 25);
            this.m_BtnAdd.TabIndex = 6;
            this.m_BtnAdd.Text = "Add";
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_LabelWt
            // 
            this.m_LabelWt.AutoSize = true;
            this.m_LabelWt.Location = new System.Drawing.Point(15, 85);
            this.m_LabelWt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelWt.Name = "m_LabelWt";
            this.m_LabelWt.Size = new System.Drawing.Size(49, 16);
            this.m_LabelWt.TabIndex = 2;
            this.m_LabelWt.Text = "Weight:";
            // 
            // m_LabelPattern
            // 
            this.m_LabelPattern.AutoSize = true;
            this.m_LabelPattern.Location = new System.Drawing.Point(15, 56);
            this.m_LabelPattern.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelPattern.Name = "m_LabelPattern";
            this.m_LabelPattern.Size = new System.Drawing.Size(49, 16);
            this.m_LabelPattern.TabIndex = 1;
            this.m_LabelPattern.Text = "Pattern:";
            // 
            // m_LabelCol
            // 
            this.m_LabelCol.AutoSize = true;
            this.m_LabelCol.Location = new System.Drawing.Point(15, 27);
            this.m_LabelCol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_LabelCol.Name = "m_LabelCol";
            this.m_LabelCol.Size = new System.Drawing.Size(39, 16);
            this.m_LabelCol.TabIndex = 0;
            this.m_LabelCol.Text = "Color:";
            // 
            // LineDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GroupBoxLineDef);
            this.Controls.Add(this.m_GroupBoxDefinedLines);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LineDefinitionControl";
            this.Size = new System.Drawing.Size(327, 317);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxDefinedLines.ResumeLayout(false);
            this.m_GroupBoxLineDef.ResumeLayout(false);
            this.m_GroupBoxLineDef.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
