/*
 * Edits an ordered list of chromatogram extraction definitions alongside a shared exclude-mass
 * set, using a list box of definition descriptions and an embedded extraction editor that shows
 * the selected definition. The host passes original and current sets through ParameterSets: slot 0
 * keeps the chromatogram definitions pair and slot 1 the exclude-mass pair, and the list is then
 * rebuilt from the current definitions. Selecting a list entry loads clones of that entry into the
 * editor, and the Add, Change, Delete and move buttons copy the editor's set back into the current
 * definitions or reorder them. After each edit, the current definitions are compared with the
 * originals to show a change icon and validated to show an error icon on the list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class is the responsible for the parameters related to the 
    /// definition of the chromatograms.  It contains both a list control 
    /// for a list of chromatogram definitions, as well as an extracted 
    /// chromatogram control for the definition of a single extraction 
    /// chromatogram.  Together they comprise a complete interface for 
    /// creating chromatogram definitions.
    /// </summary>
    public class ChromDefinitionsUIControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Baseline definitions from the host; apart from getting file information in the
        /// ParameterSets setter, they serve only as the comparison target for the change icon.
        /// </summary>
        PSetChromDefinitions m_OriginalChromDef;
        /// <summary>
        /// Working definitions that every button handler edits in place; the list box is kept in
        /// the same order, with entry i showing the description of definition i.
        /// </summary>
        PSetChromDefinitions m_CurrentChromDef;

        /// <summary>
        /// The embedded editor, created in the constructor; m_ExtractParamControl is the same
        /// object, used through its IParamControl interface to hand over and read back parameter
        /// sets.
        /// </summary>
        ExtractChromControl m_ExtractChromControl;
        /// <summary>
        /// The exclude-mass pair from slot 1 of the host's sets; it is passed by reference, never
        /// cloned, each time the editor is loaded, so the editor always works on these same
        /// objects.
        /// </summary>
        PSetExcludeMass m_ExcludeMassOriginalPset;
        PSetExcludeMass m_ExcludeMassCurrentPset;
        IParamControl m_ExtractParamControl;
        /// <summary>
        /// Fetched once in the constructor and assigned to each extraction set handed in and to the
        /// default set built for an empty list, so every set carries the file information.
        /// </summary>
        IBDAFileInformation m_FileInfo;
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Last selected list index, or -1 for none; PopulateUIControl uses it to restore the
        /// selection after rebuilding the list and falls back to 0 when it is out of range.
        /// </summary>
        private int m_PrevSelectedIndex = -1;

        /// <summary>
        /// The Start and Finish trace lines that bracket most methods are written only when this
        /// switch's level includes Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ChromDefinitionsUIControl",
           "ChromDefinitionsUIControl debugging");

        /// <summary>
        /// Constructor.  Initializes the class data, creates the 
        /// extract chromatogram control, initializes the image 
        /// buttons, and adds click handlers.
        /// </summary>
        public ChromDefinitionsUIControl()
        {
            // The finally block writes the Finish trace even when initialization throws; the same
            // pattern is used throughout the class.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                InitializeComponent();

                // The editor is created in code rather than by the designer and is placed inside
                // the lower group box, offset by (2, 15) within it.
                m_ExtractChromControl = new ExtractChromControl();
                m_ExtractChromControl.Parent = m_GroupBoxChromDefinition;
                m_ExtractChromControl.BorderStyle = BorderStyle.None;
                Point pt = new Point(2, 15);
                m_ExtractChromControl.Location = pt;

                m_ExtractParamControl = m_ExtractChromControl;
                // Both providers place their icon at the top right of the list box, which is the
                // single spot where the change and error state of the whole definition list is
                // shown.
                m_ChangeProvider.SetIconAlignment(m_ListChroms,
                    ErrorIconAlignment.TopRight);
                m_ErrorProvider.SetIconAlignment(m_ListChroms,
                    ErrorIconAlignment.TopRight);

                m_BtnMoveDown.Image = Properties.Resources.downarrow;
                m_BtnMoveUp.Image = Properties.Resources.uparrow;

                // This handler is attached here rather than in InitializeComponent; the move
                // handlers detach and reattach this same handler while they swap list entries.
                m_ListChroms.SelectedIndexChanged +=
                    new EventHandler(m_ListChroms_SelectedIndexChanged);

                // Presses on either group box or on the editor are forwarded, so they reach this
                // control's own mouse-down handling.
                m_GroupBoxChromDefinition.MouseDown +=
                    new MouseEventHandler(OnMouseDownOnGroupBox);
                m_GroupBoxDefChroms.MouseDown +=
                    new MouseEventHandler(OnMouseDownOnGroupBox);
                m_ExtractChromControl.MouseDown +=
                    new MouseEventHandler(OnMouseDownOnGroupBox);

                // There are two slots: 0 holds the chromatogram definitions pair and 1 the
                // exclude-mass pair, and the ParameterSets setter fills them.
                m_PSets = new PSetReferences[2];

                //
                // Get the file information from the device config object
                //
                m_FileInfo = DeviceConfigInfo.GetDeviceConfigInformation();

                AddChildUIParamControl(m_ExtractChromControl);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #region IParam Members

        /// <summary>
        /// Causes the control to check the validity of the current 
        /// set and update the appearance as necessary.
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
        /// Checks whether the current and original sets are equal.
        /// </summary>
        /// <returns>whether original and current sets are equal</returns>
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
        /// Sets the state of the sets to their default values and updates 
        /// the UI controls accordingly. If settings are changed, the UI 
        /// is updated, the error state is cleared, and the validity of 
        /// the sets are checked.
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The list is rebuilt only when the base call reports a change. ResetErrorState
                // clears the change icon that was just set as well as any error icon, so the
                // change icon comes back only if ValidateCurrentParameterSet finds the set valid
                // and checks for changes again.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentChromDef);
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
        /// Accesses the error message associated with the current set.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }


        /// <summary>
        /// Retrieves the valid state of the current parameter sets. 
        /// </summary>
        /// <returns>whether the current sets are valid</returns>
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
        /// Sets the state of the current set to the original values and 
        /// updates the UI controls accordingly.  If settings are changed, 
        /// the UI is updated, the error state is cleared, and the validity 
        /// of the sets are checked.
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // This runs the same sequence as Default, but only after ResetUIControl has
                // returned true.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentChromDef);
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
        /// Single parameter set access is not supported by this control; 
        /// use <code>ParameterSets</code> instead.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Single parameter set access is not supported by this control; 
        /// use <code>ParameterSets</code> instead.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Property used to access or set the original and current 
        /// parameter sets.  The parameter set type is 
        /// <code>PSetReferences</code>.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            set
            {
                // A null array is ignored, and the previously assigned sets stay in place.
                if (value != null)
                {
                    PSetChromDefinitions chromIterOriginal = null;
                    PSetChromDefinitions chromIterCurrent = null;
                    PSetExcludeMass massIterOriginal = null;
                    PSetExcludeMass massIterCurrent = null;

                    // Entries are matched by type, not by position. An entry counts for a type
                    // only if both its original and its current set are of that type, and a later
                    // match for a type replaces an earlier one.
                    foreach (PSetReferences pPsetsIter in value)
                    {
                        // check for PSetChromDefinitions on cast of original
                        chromIterOriginal = pPsetsIter.OriginalPSet as
                            PSetChromDefinitions;
                        if (chromIterOriginal != null)
                        {
                            // we have chromatogram definitions, check for 
                            // PSetChromDefinitions on cast of the current
                            chromIterCurrent = pPsetsIter.CurrentPSet as 
                                PSetChromDefinitions;
                            if (chromIterCurrent != null)
                            {
                                m_OriginalChromDef = chromIterOriginal;
                                m_CurrentChromDef = chromIterCurrent;

                                m_PSets[0].OriginalPSet = m_OriginalChromDef;
                                m_PSets[0].CurrentPSet = m_CurrentChromDef;
                            }
                        }

                        // now check for PSetExcludeMass on cast of original
                        massIterOriginal = pPsetsIter.OriginalPSet as
                            PSetExcludeMass;
                        if (massIterOriginal != null)
                        {
                            // we have an exclude mass set, check for 
                            // PSetExcludeMass on cast of the current
                            massIterCurrent = pPsetsIter.CurrentPSet as
                                PSetExcludeMass;
                            if (massIterCurrent != null)
                            {
                                m_ExcludeMassOriginalPset = massIterOriginal;
                                m_ExcludeMassCurrentPset = massIterCurrent;

                                m_PSets[1].OriginalPSet = 
                                    m_ExcludeMassOriginalPset;
                                m_PSets[1].CurrentPSet = 
                                    m_ExcludeMassCurrentPset;

                            }
                        }

                    }


                    // The list is populated only when both an original chromatogram set and an
                    // original exclude-mass set are known; these fields persist between
                    // assignments, so either one may come from an earlier call.
                    if (m_OriginalChromDef != null &&
                        m_ExcludeMassOriginalPset != null)
                    {
                        // Set the file information for each of the sets
                        // being used
                        int setCount = m_CurrentChromDef.Count;
                        for (int i = 0; i < setCount; i++)
                        {
                            PSetExtractChrom extractedChrom =
                                m_CurrentChromDef.GetPSetExtractChrom(i)
                                as PSetExtractChrom;
                            extractedChrom.FileInformation = m_FileInfo;
                        }
                        setCount = m_OriginalChromDef.Count;
                        for (int i = 0; i < setCount; i++)
                        {
                            PSetExtractChrom extractedChrom =
                                m_OriginalChromDef.GetPSetExtractChrom(i)
                                as PSetExtractChrom;
                            extractedChrom.FileInformation = m_FileInfo;
                        }

                        // Rebuilding the list sets SelectedIndex, which fires the selection
                        // handler, so the editor is already loaded before the icons are updated.
                        PopulateUIControl(m_CurrentChromDef);
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet();
                    }
                }
            }
        }

        /// <summary>
        /// This property is used to access or set the flag indicating whether 
        /// this parameter control is to show error provider icons.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        #endregion

        #region Public Events and Event Handlers

        /// <summary>
        /// Event for partial data handling.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        /// <summary>
        /// Up is disabled only on the first entry and Down only on the last; with three entries and
        /// index 2 selected, Up is enabled and Down disabled. With nothing selected (index -1), Up
        /// stays enabled, and Down stays enabled unless the list is empty, where Count - 1 is also
        /// -1.
        /// </summary>
        private void EnableMoveBtns()
        {
            if (m_ListChroms.SelectedIndex != 0)
            {
                m_BtnMoveUp.Enabled = true;
            }
            else
            {
                m_BtnMoveUp.Enabled = false;
            }

            if (m_ListChroms.SelectedIndex != (m_ListChroms.Items.Count - 1))
            {
                m_BtnMoveDown.Enabled = true;
            }
            else
            {
                m_BtnMoveDown.Enabled = false;
            }
        }


        #region Event Handler Methods

        private void m_ListChroms_SelectedIndexChanged(object sender, 
            EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                int selectedIndex = m_ListChroms.SelectedIndex;
                // The index is stored before the -1 check, so clearing the selection also clears
                // the index to restore.
                m_PrevSelectedIndex = selectedIndex;

                if (selectedIndex != -1)
                {
                    // Both slots of the editor get separate clones of the current entry, not of
                    // the original, so the editor works on a copy and judges its own changes
                    // against the list entry. Edits reach m_CurrentChromDef only through Add or
                    // Change.
                    PSetReferences[] pSets = new PSetReferences[2];
                    // add the extracted chrom definition
                    pSets[0].OriginalPSet =
                        m_CurrentChromDef.GetPSetExtractChrom(
                        selectedIndex).Clone();
                    pSets[0].CurrentPSet =
                        m_CurrentChromDef.GetPSetExtractChrom(
                        selectedIndex).Clone();

                    // add pset exclude mass
                    pSets[1].OriginalPSet
                        = m_ExcludeMassOriginalPset;
                    pSets[1].CurrentPSet
                        = m_ExcludeMassCurrentPset;

                    m_ExtractParamControl.ParameterSets = pSets;

                    EnableMoveBtns();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_BtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // put the description into the list box
                string descString = (m_ExtractParamControl.ParameterSets[0].
                    CurrentPSet as PSetExtractChrom).Description;
                // The description is added to the list first, but SelectedIndex is set only after
                // Append, because setting it fires m_ListChroms_SelectedIndexChanged, which reads
                // definition lastIndex from m_CurrentChromDef. With two entries, lastIndex is 2
                // and the new entry becomes the third.
                int lastIndex = m_ListChroms.Items.Count;
                m_ListChroms.Items.Add(descString);

                // copy the pset into our parameter set
                PSetExtractChrom psetNew =
                    new PSetExtractChrom(m_ExtractParamControl.
                    ParameterSets[0].CurrentPSet as PSetExtractChrom);
                m_CurrentChromDef.Append(psetNew);

                // Setting the index fires the selection handler, which reloads the editor with
                // clones of the definition just appended.
                m_ListChroms.SelectedIndex = lastIndex;
                m_PrevSelectedIndex = lastIndex;

                if (m_ListChroms.Items.Count == 0)
                {
                    m_BtnDelete.Enabled = false;
                    m_BtnMoveUp.Enabled = false;
                    m_BtnMoveDown.Enabled = false;
                    m_BtnChange.Enabled = false;
                }
                else
                {
                    m_BtnDelete.Enabled = true;
                    m_BtnChange.Enabled = true;

                    EnableMoveBtns();
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_BtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_ListChroms.SelectedItem != null)
                {
                    // The selection moves to a neighbour before removal, while the entry still
                    // exists in both lists, so the selection handler loads the neighbour into the
                    // editor. For A, B, C with B deleted, C at index 2 is selected, then B is
                    // removed and C moves to index 1; deleting C instead selects B at index 1. A
                    // lone entry gets no new selection.
                    int index = m_ListChroms.SelectedIndex;
                    //
                    // in order to prevent the control from selecting a
                    // weird region, we need to set the selected index
                    // first to the one we need to be selected
                    //
                    if (index < (m_ListChroms.Items.Count - 1))
                    {
                        m_ListChroms.SelectedIndex = index + 1;
                        m_PrevSelectedIndex = index + 1;
                    }
                    else if ((index == (m_ListChroms.Items.Count - 1)) &&
                        (index > 0))
                    {
                        m_ListChroms.SelectedIndex = index - 1;
                        m_PrevSelectedIndex = index - 1;
                    }
                    m_ListChroms.Items.RemoveAt(index);
                    // The index is read back after removal, so the stored index matches the list
                    // as it stands once the entry is gone.
                    m_PrevSelectedIndex = m_ListChroms.SelectedIndex;

                    // The definition is removed at the same index the list used, which keeps the
                    // definitions and the list in the same order.
                    m_CurrentChromDef.RemoveByIndex(index);

                    if (m_ListChroms.Items.Count == 0)
                    {
                        m_BtnDelete.Enabled = false;
                        m_BtnMoveDown.Enabled = false;
                        m_BtnMoveUp.Enabled = false;
                        m_BtnChange.Enabled = false;
                    }
                    else
                    {
                        m_BtnDelete.Enabled = true;
                        m_BtnChange.Enabled = true;

                        EnableMoveBtns();
                    }

                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_BtnChange_Click(object sender, EventArgs e)
        {
            // The editor's current set replaces the selected definition, and the list text is then
            // refreshed from the stored definition's description; unlike the other handlers, this
            // one writes no trace lines.
            int index = m_ListChroms.SelectedIndex;

            IPSetExtractChrom pSetChrom =
                m_ExtractParamControl.ParameterSets[0].CurrentPSet
                as IPSetExtractChrom;
            m_CurrentChromDef.SetPSetExtractChrom(index, pSetChrom);

            PSetExtractChrom psetTemp = m_CurrentChromDef.GetPSetExtractChrom(
                index) as PSetExtractChrom;
            string desc = psetTemp.Description;
            m_ListChroms.Items[index] = desc;
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_BtnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // EnableMoveBtns disables Up on the first entry, so index - 1 refers to the entry
                // above the selection.
                int index = m_ListChroms.SelectedIndex;
                m_CurrentChromDef.MoveUp(index);

                string temp = (m_ListChroms.Items[index - 1] as string);
                // The handler is detached while the two description strings are swapped, so
                // rewriting Items does not reload the editor halfway through the swap. Removing a
                // newly created delegate works because delegates compare equal by target and
                // method.
                m_ListChroms.SelectedIndexChanged -=
                    new EventHandler(m_ListChroms_SelectedIndexChanged);
                m_ListChroms.Items[index - 1] =
                    (m_ListChroms.Items[index] as string);
                m_ListChroms.Items[index] = temp;
                m_ListChroms.SelectedIndexChanged +=
                    new EventHandler(m_ListChroms_SelectedIndexChanged);
                // This fires the reattached handler, which loads the moved definition into the
                // editor at its new position; with index 2, entries 1 and 2 swap and index 1 is
                // selected.
                m_ListChroms.SelectedIndex = index - 1;
                m_PrevSelectedIndex = index - 1;

                EnableMoveBtns();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_BtnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                int index = m_ListChroms.SelectedIndex;
                // This mirrors the move-up handler, and Down is disabled on the last entry, so
                // index + 1 is in range. With index 0, entries 0 and 1 swap and index 1 is
                // selected.
                m_CurrentChromDef.MoveDown(index);

                string temp = (m_ListChroms.Items[index + 1] as string);
                m_ListChroms.SelectedIndexChanged -=
                    new EventHandler(m_ListChroms_SelectedIndexChanged);
                m_ListChroms.Items[index + 1] =
                    (m_ListChroms.Items[index] as string);
                m_ListChroms.Items[index] = temp;
                m_ListChroms.SelectedIndexChanged +=
                    new EventHandler(m_ListChroms_SelectedIndexChanged);
                m_ListChroms.SelectedIndex = index + 1;
                m_PrevSelectedIndex = index + 1;

                EnableMoveBtns();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #endregion

        #region Private Methods

        private void PopulateUIControl(PSetChromDefinitions chromDefParamSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // clear out the list box first
                m_ListChroms.Items.Clear();

                // An empty list still gives the editor a set to work on: a new default extraction
                // set as the original and a clone of it as the current set, so Add can append
                // whatever the user enters. Only Add remains enabled.
                if (chromDefParamSet.Count == 0)
                {
                    //
                    // when there is nothing in it, we need to create a 
                    // default pset extracted chrom
                    //
                    PSetExtractChrom pSetExtractChrom =
                        new PSetExtractChrom();

                    //
                    // Set the file information so that the PSet has the
                    // correct maximum range
                    //
                    pSetExtractChrom.FileInformation = m_FileInfo;

                    PSetReferences[] pSets = new PSetReferences[2];
                    pSets[0].OriginalPSet = pSetExtractChrom;
                    pSets[0].CurrentPSet = pSetExtractChrom.Clone();

                    // add the exclude mass set
                    pSets[1].OriginalPSet =
                        m_ExcludeMassOriginalPset;
                    pSets[1].CurrentPSet =
                        m_ExcludeMassCurrentPset;

                    m_ExtractParamControl.ParameterSets = pSets;

                    m_BtnMoveUp.Enabled = false;
                    m_BtnMoveDown.Enabled = false;
                    m_BtnDelete.Enabled = false;
                    m_BtnChange.Enabled = false;
                }
                else
                {
                    // Each definition's description becomes one list line, in definition order.
                    for (int i = 0; i < chromDefParamSet.Count; i++)
                    {
                        IPSetExtractChrom psetExtract =
                            chromDefParamSet.GetPSetExtractChrom(i);
                        PSetExtractChrom pset = psetExtract as
                            PSetExtractChrom;

                        string desc = pset.Description;
                        m_ListChroms.Items.Add(desc);
                    }

                    // The previous selection is restored when it is still in range; otherwise the
                    // first entry is selected, so with m_PrevSelectedIndex 4 and three entries,
                    // entry 0 is chosen. Setting SelectedIndex fires the selection handler, which
                    // loads that entry into the editor.
                    if ((m_PrevSelectedIndex >= 0) &&
                        (m_PrevSelectedIndex < m_ListChroms.Items.Count))
                    {
                        m_ListChroms.SelectedIndex = m_PrevSelectedIndex;
                    }
                    else
                    {
                        m_ListChroms.SelectedIndex = 0;
                    }

                    m_BtnDelete.Enabled = true;
                    m_BtnChange.Enabled = true;

                    EnableMoveBtns();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        }

        private void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The whole current definition list is compared with the original through
                // PSetChromDefinitions.Equals.
                if (!m_CurrentChromDef.Equals(m_OriginalChromDef))
                {
                    // Clear out all the icons.  We don't want to have
                    // multiple icons for a single control.
                    UIControlUtilities.ClearIcons(m_ListChroms,
                        m_ErrorProvider, m_ChangeProvider,
                        m_WarningProvider, m_ToolTip);

                    m_ChangeProvider.SetError(m_ListChroms,
                        "This value has changed");

                    UIControlUtilities.SetToolTip(m_ToolTip, m_ListChroms,
                        "This value has changed");
                }
                else
                {
                    // Only the change icon and tooltip are cleared in this branch; an error icon
                    // set by validation stays in place.
                    m_ChangeProvider.SetError(m_ListChroms, "");

                    UIControlUtilities.SetToolTip(m_ToolTip, m_ListChroms, "");
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void ValidateCurrentParameterSet()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // When the set is valid, both icons are cleared first and the change icon is then
                // set again if the lists differ.
                if (m_CurrentChromDef.Validate() == true)
                {
                    ResetErrorState();
                    CheckForChangesAndSetIcon();
                }
                else
                {
                    int cParams = m_CurrentChromDef.Count;

                    // Each invalid entry clears the icons and sets the error text again, so when
                    // several entries are invalid the message names the last one; with entries 0
                    // and 2 invalid, it names entry 2.
                    for (int i = 0; i < cParams; i++ )
                    {
                        if (m_CurrentChromDef.GetPSetExtractChrom(i).IsValid == false)
                        {

                            UIControlUtilities.ClearIcons(m_ListChroms,
                                m_ErrorProvider, m_ChangeProvider,
                                m_WarningProvider, m_ToolTip);
                            m_ErrorProvider.SetError(m_ListChroms,
                                "Error in Definition " +
                                m_CurrentChromDef.GetPSetExtractChrom(i).Description);

                            UIControlUtilities.SetToolTip(m_ToolTip, m_ListChroms,
                                "Error in Definition: " +
                                m_CurrentChromDef.GetPSetExtractChrom(i).Description);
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
        /// This clears the error and change icons on the list box, but leaves the tooltip and the
        /// warning provider untouched.
        /// </summary>
        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_ListChroms, "");
            m_ChangeProvider.SetError(m_ListChroms, "");
        }

        #endregion

        /// <summary>
        /// The arguments are passed on unchanged, so their coordinates are relative to the control
        /// that was pressed, not to this one.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            // just pass it up to the base class
            base.OnMouseDown(e);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Instantiates and initializes controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GroupBoxDefChroms = new System.Windows.Forms.GroupBox();
            this.m_BtnChange = new System.Windows.Forms.Button();
            this.m_BtnDelete = new System.Windows.Forms.Button();
            this.m_BtnMoveDown = new System.Windows.Forms.Button();
            this.m_BtnMoveUp = new System.Windows.Forms.Button();
            this.m_BtnAdd = new System.Windows.Forms.Button();
            this.m_ListChroms = new System.Windows.Forms.ListBox();
            this.m_GroupBoxChromDefinition = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxDefChroms.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxDefChroms
            // 
            this.m_GroupBoxDefChroms.Controls.Add(this.m_BtnChange);
            this.m_GroupBoxDefChroms.Controls.Add(this.m_BtnDelete);
            this.m_GroupBoxDefChroms.Controls.Add(this.m_BtnMoveDown);
            this.m_GroupBoxDefChroms.Controls.Add(this.m_BtnMoveUp);
            this.m_GroupBoxDefChroms.Controls.Add(this.m_BtnAdd);
            this.m_GroupBoxDefChroms.Controls.Add(this.m_ListChroms);
            this.m_GroupBoxDefChroms.Location = new System.Drawing.Point(4, 4);
            this.m_GroupBoxDefChroms.Margin = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxDefChroms.Name = "m_GroupBoxDefChroms";
            this.m_GroupBoxDefChroms.Padding = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxDefChroms.Size = new System.Drawing.Size(396, 131);
            this.m_GroupBoxDefChroms.TabIndex = 0;
            this.m_GroupBoxDefChroms.TabStop = false;
            this.m_GroupBoxDefChroms.Text = "Defined chromatograms";
            // 
            // m_BtnChange
            // 
            this.m_BtnChange.Location = new System.Drawing.Point(326, 59);
            this.m_BtnChange.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnChange.Name = "m_BtnChange";
            this.m_BtnChange.Size = new System.Drawing.Size(65, 25);
            this.m_BtnChange.TabIndex = 5;
            this.m_BtnChange.Text = "Change";
            this.m_BtnChange.Click += new System.EventHandler(this.m_BtnChange_Click);
            // 
            // m_BtnDelete
            // 
            this.m_BtnDelete.Location = new System.Drawing.Point(326, 89);
            this.m_BtnDelete.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnDelete.Name = "m_BtnDelete";
            this.m_BtnDelete.Size = new System.Drawing.Size(65, 25);
            this.m_BtnDelete.TabIndex = 4;
            this.m_BtnDelete.Text = "Delete";
            this.m_BtnDelete.Click += new System.EventHandler(this.m_BtnDelete_Click);
            // 
            // m_BtnMoveDown
            // 
            this.m_BtnMoveDown.Location = new System.Drawing.Point(285, 80);
            this.m_BtnMoveDown.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnMoveDown.Name = "m_BtnMoveDown";
            this.m_BtnMoveDown.Size = new System.Drawing.Size(31, 25);
            this.m_BtnMoveDown.TabIndex = 3;
            this.m_BtnMoveDown.Click += new System.EventHandler(this.m_BtnMoveDown_Click);
            // 
            // m_BtnMoveUp
            // 
            this.m_BtnMoveUp.Location = new System.Drawing.Point(285, 45);
            this.m_BtnMoveUp.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnMoveUp.Name = "m_BtnMoveUp";
            this.m_BtnMoveUp.Size = new System.Drawing.Size(31, 25);
            this.m_BtnMoveUp.TabIndex = 2;
            this.m_BtnMoveUp.Click += new System.EventHandler(this.m_BtnMoveUp_Click);
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.Location = new System.Drawing.Point(326, 28);
            this.m_BtnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(65, 25);
            this.m_BtnAdd.TabIndex = 1;
            this.m_BtnAdd.Text = "Add";
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_ListChroms
            // 
            this.m_ListChroms.FormattingEnabled = true;
            this.m_ListChroms.HorizontalScrollbar = true;
            this.m_ListChroms.Location = new System.Drawing.Point(6, 23);
            this.m_ListChroms.Margin = new System.Windows.Forms.Padding(4);
            this.m_ListChroms.Name = "m_ListChroms";
            this.m_ListChroms.Size = new System.Drawing.Size(273, 95);
            this.m_ListChroms.TabIndex = 0;
            // 
            // m_GroupBoxChromDefinition
            // 
            this.m_GroupBoxChromDefinition.Location = new System.Drawing.Point(4, 136);
            this.m_GroupBoxChromDefinition.Margin = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxChromDefinition.Name = "m_GroupBoxChromDefinition";
            this.m_GroupBoxChromDefinition.Padding = new System.Windows.Forms.Padding(4);
            this.m_GroupBoxChromDefinition.Size = new System.Drawing.Size(396, 260);
            this.m_GroupBoxChromDefinition.TabIndex = 1;
            this.m_GroupBoxChromDefinition.TabStop = false;
            this.m_GroupBoxChromDefinition.Text = "Chromatogram definition";
            // 
            // ChromDefinitionsUIControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GroupBoxChromDefinition);
            this.Controls.Add(this.m_GroupBoxDefChroms);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ChromDefinitionsUIControl";
            this.Size = new System.Drawing.Size(404, 400);
            this.Controls.SetChildIndex(this.m_GroupBoxDefChroms, 0);
            this.Controls.SetChildIndex(this.m_GroupBoxChromDefinition, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxDefChroms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls: the upper group box holds the list and the Add, Change,
        /// Delete, up and down buttons, and the lower one hosts the editor added in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.GroupBox m_GroupBoxDefChroms;
        /// <summary>
        /// The list holds only description strings; the move handlers cast each item back to string
        /// when swapping.
        /// </summary>
        private System.Windows.Forms.ListBox m_ListChroms;
        private System.Windows.Forms.Button m_BtnAdd;
        private System.Windows.Forms.Button m_BtnMoveUp;
        private System.Windows.Forms.Button m_BtnMoveDown;
        private System.Windows.Forms.Button m_BtnDelete;
        private System.Windows.Forms.GroupBox m_GroupBoxChromDefinition;
        private System.Windows.Forms.Button m_BtnChange;
        #endregion

    }
}
