/*
 * Edits chromatogram-extraction parameters in a tabbed panel. A type combo box and an integrate
 * check box edit one extract-chromatogram parameter set directly, while five child parameter
 * controls on tab pages edit that set and an exclude-mass set. The ParameterSets setter stores the
 * original and current sets in two fixed slots, then PopulateUIControl fills the widgets, gives
 * each child a one-entry reference array and shows only the tabs that fit the selected
 * chromatogram type. User edits write into the current set and then refresh change icons and
 * validation. Indicator-icon events from the children roll up into tab page icons, and their
 * partial-data events are re-raised from this control; defining TRACE keeps the Trace calls
 * compiled in.
 */
#define TRACE
#region UsingDirectives

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Agilent.MassMelvavelmetry.DataAnalysis;
   

    #endregion UsingDirectives

    /// <summary>
    /// Summary description for ExtractChromControl.
    /// </summary>
    public class ExtractChromControl : BaseUIParamControl, IParamControl
    {

        #region Constructor, Destructor, Clone

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtractChromControl()
        {
             // The order matters here. InitializeComponent creates the combo box, check box and
             // tab pages. Those must exist before their Tags are set and before Init parents the
             // child controls onto the tab pages.
             InitializeComponent();

            AssociateControlsWithParameters();

            // Init also fills m_UIParamControls, so it must run before UpdateTabIconDisplay below,
            // which walks that list to set each tab page's icon.
            Init();

            // Associate the error/change/warning images to the tab pages
            if (m_imageList == null)
            {
                // The image keys are the resource strings that UpdateTabIconDisplay later assigns
                // to TabPage.ImageKey, so each key added here must match the key used there.
                m_imageList = new ImageList();
                m_imageList.Images.Add(Properties.Resources.String_erroricon, Properties.Resources.erroricon);
                m_imageList.Images.Add(Properties.Resources.String_warningicon, Properties.Resources.warningicon);
                m_imageList.Images.Add(Properties.Resources.String_changeicon, Properties.Resources.changeicon);
            }
            m_TabControl.ImageList = m_imageList;
            UpdateTabIconDisplay();

            // Handlers are attached only after the widgets and children exist. PopulateUIControl
            // later detaches the combo handler for a moment while it sets the selection in code.
            m_ComboChromType.SelectedIndexChanged += new EventHandler(ComboChromType_SelectedIndexChanged);
            m_CheckBoxIntegrate.Click += new EventHandler(m_CheckBoxIntegrate_Click);

            // MouseDown from each of these three children is forwarded as this control's own
            // MouseDown through OnMouseDownOnGroupBox.
            m_MSChromControl.MouseDown += this.OnMouseDownOnGroupBox;
            m_MSChromAdvancedControl.MouseDown += this.OnMouseDownOnGroupBox;
            m_ExcludeMassControl.MouseDown += this.OnMouseDownOnGroupBox;

            // Partial-data changes from these three children are re-raised as this control's
            // PartialDataChangeEvent. The other two children are not wired here.
            m_MSChromControl.PartialDataChangeEvent += OnPartialDataChange;
            m_MSChromAdvancedControl.PartialDataChangeEvent += OnPartialDataChange;
            m_ExcludeMassControl.PartialDataChangeEvent += OnPartialDataChange;

            // Slot 0 holds the extract-chromatogram original/current pair and slot 1 holds the
            // exclude-mass pair. The ParameterSets setter and PopulateUIControl both depend on
            // these fixed positions.
            m_PSets = new PSetReferences[2];
        }

        #endregion Constructor, Destructor

        #region IParamControl Members

        /// <summary>
        /// Force a validation when reference m_WorkingCopy is held by a referrer.
        /// This is Guaranteed to be called by the owner of the referrer (not the
        /// referrer himself, a Panel say) on finish of work, before the result
        /// is used by an agent that is seeking the completed work.
        /// Also called when parameters are initially set for this control.
        /// 
        /// Forces validation of child controls too.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                // The try/finally makes the Finish trace line get written even if validation
                // throws.
                Trace.WriteLineIf(ts.TraceInfo,Tm.Start);   // Add to all methods as first statement

                // We want to force validation only on the one control that's showing
                if (this.ActiveControl == m_TabControl)
                {
                    // Control.Focus moves focus and returns whether it succeeded. It returns false
                    // when the control cannot take focus, for example when it is not visible. Only
                    // the first child in this order that accepts focus is validated.
                    if (m_MSChromControl.Focus())
                    {
                        ((IParamControl)m_MSChromControl).ForceValidation();
                    }
                    else if (m_MSChromAdvancedControl.Focus())
                    {
                        ((IParamControl)m_MSChromAdvancedControl).ForceValidation();
                    }
                    else if (m_ExcludeMassControl.Focus())
                    {
                        ((IParamControl)m_ExcludeMassControl).ForceValidation();
                    }
                    else if (m_OtherChromControl.Focus())
                    {
                        ((IParamControl)m_OtherChromControl).ForceValidation();
                    }
                    else if (m_InstCurveControl.Focus())
                    {
                        ((IParamControl)m_InstCurveControl).ForceValidation();
                    }
                }
                else
                {
                    // When the active control is anything other than the tab control, validation
                    // goes through the base class path instead of a single child.
                    DoForcedValidation();
                }
            } // try
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Finish);   // add to all methods as first and last statements
            }
        }

        /// <summary>
        /// Implement to test if the editable parameters in the current ParameterSets are the
        /// same as those of the original ParameterSets
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Start);   // Add to all methods as first statement

                return AreAllParameterSetsEqual();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Finish);   // add to all methods as first and last statements
            }
        }
        
        /// <summary>
        /// Implement to set the current ParameterSets to their default values. The
        /// control gets populated with the current values.
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Start);   // Add to all methods as first statement

                // The widgets are refreshed only when the reset to defaults reports success. Stale
                // error icons are cleared before ValidateCurrentParameterSet so it can set fresh
                // ones for any key that is still invalid.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentExtractChrom, m_CurrentExcludeMass);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Finish);   // add to all methods as first and last statements
            }
        }

        /// <summary>
        /// Implement to give precise information about the error causing a
        /// not valid state for the parameter. Implement a string returned
        /// from all embedded control errors
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                // Messages are checked in a fixed order: this control's own validation message
                // first, then each child in tab order. Only the first non-empty one is returned,
                // so later children's errors stay hidden until earlier ones are cleared.
                if (!string.IsNullOrEmpty(m_ErrorInfo) ) return m_ErrorInfo;
                if (!string.IsNullOrEmpty(((IParamControl)m_MSChromControl).ErrorMessage)) return ((IParamControl)m_MSChromControl).ErrorMessage;
                if (!string.IsNullOrEmpty(((IParamControl)m_MSChromAdvancedControl).ErrorMessage)) return ((IParamControl)m_MSChromAdvancedControl).ErrorMessage;
                if (!string.IsNullOrEmpty(((IParamControl)m_ExcludeMassControl).ErrorMessage)) return ((IParamControl)m_ExcludeMassControl).ErrorMessage;
                if (!string.IsNullOrEmpty(((IParamControl)m_OtherChromControl).ErrorMessage)) return ((IParamControl)m_OtherChromControl).ErrorMessage;
                if (!string.IsNullOrEmpty(((IParamControl)m_InstCurveControl).ErrorMessage)) return ((IParamControl)m_InstCurveControl).ErrorMessage;

                return string.Empty;
            }
        }


        /// <summary>
        /// Implement to test if the current/working parameters are valid
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Start);   // Add to all methods as first statement

                return AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Finish);   // add to all methods as first and last statements
            }
        }

        /// <summary>
        /// Implement to reset the current ParameterSets to their starting values
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Start);   // Add to all methods as first statement

                // Uses the same refresh sequence as Default: populate, change icons, clear errors,
                // validate. It runs only when ResetUIControl reports that the reset happened.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentExtractChrom, m_CurrentExcludeMass);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo,Tm.Finish);   // add to all methods as first and last statements
            }
        }

        /// <summary>
        /// Accepts the multiple parameter sets from the control
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array is ignored, and the previously stored sets stay in use.
                if (value != null)
                {
                    PSetExtractChrom originalExtractChrom = null;
                    PSetExtractChrom currentExtractChrom = null;

                    PSetExcludeMass originalExcludeMass = null;
                    PSetExcludeMass currentExcludeMass = null;

                    // Each entry is tested against both set types. A pair is stored only when its
                    // original and current sets have the same type. If two entries carry the same
                    // type, the later one overwrites the earlier in both the fields and its
                    // m_PSets slot.
                    foreach (PSetReferences pset in value)
                    {
                        originalExtractChrom = pset.OriginalPSet as PSetExtractChrom;
                        if (originalExtractChrom != null)
                        {                          
                             currentExtractChrom = pset.CurrentPSet as PSetExtractChrom;

                             if (currentExtractChrom != null)
                             {
                                 m_OriginalExtractChrom = originalExtractChrom;
                                 m_CurrentExtractChrom = currentExtractChrom;

                                 m_PSets[0].OriginalPSet = m_OriginalExtractChrom;
                                 m_PSets[0].CurrentPSet = m_CurrentExtractChrom;
                             }
                        }

                        originalExcludeMass = pset.OriginalPSet as PSetExcludeMass;
                        if (originalExcludeMass != null)
                        {
                            currentExcludeMass = pset.CurrentPSet as PSetExcludeMass;

                            if (currentExcludeMass != null)
                            {
                                m_OriginalExcludeMass = originalExcludeMass;
                                m_CurrentExcludeMass = currentExcludeMass;

                                m_PSets[1].OriginalPSet = m_OriginalExcludeMass;
                                m_PSets[1].CurrentPSet = m_CurrentExcludeMass;
                            }
                        }
                    }

                    // Populate the widgets 
                    if (m_OriginalExtractChrom != null && m_OriginalExcludeMass != null)
                    {   
                        // The widgets are filled only once both kinds of set are present.
                        // DisplayLabels reads from the current extract set, so it cannot run
                        // before this point. For example, an array holding only an exclude-mass
                        // pair stores that pair but leaves the UI unchanged.
                        DisplayLabels();
                        PopulateUIControl(m_CurrentExtractChrom, m_CurrentExcludeMass);
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet();

                        // ForceValidation() will become operative now
                        m_EventRaised = false;
                    }
                }
            }
        } // parameter sets

        /// <summary>
        /// Implement to set and get whether error provider icons are shown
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
        } // icons

        #endregion IParamControl Members

        #region Events
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        #endregion Events

        #region Private Methods
        
        /// <summary>
        /// Creates the five child parameter controls and docks each one to fill its tab page.
        /// Parenting a child to a page means it appears or disappears with that page when
        /// UpdateTabPagesForChromType adds or removes tabs.
        /// </summary>
        private void Init()
        {
            // MS Chromatogram
            // 
            m_MSChromControl = new MSChromControl();
            m_MSChromControl.Parent = m_MSChromTab;
            m_MSChromControl.Dock = DockStyle.Fill;

            // Registering the child subscribes this control to its indicator-icon changes, which
            // drive the tab page icons.
            AddUIParamControlsToList(m_MSChromControl);

            // MS Chromatogram Advanced
            // 
            m_MSChromAdvancedControl = new MSChromAdvancedControl();
            m_MSChromAdvancedControl.Parent = m_AdvancedTab;
            m_MSChromAdvancedControl.Dock = DockStyle.Fill;

            AddUIParamControlsToList(m_MSChromAdvancedControl);

            // MS Exclude Mass
            // 
            m_ExcludeMassControl = new ExcludeMassUIControl();
            m_ExcludeMassControl.Parent = m_ExcludeMassTab;
            m_ExcludeMassControl.Dock = DockStyle.Fill;

            AddUIParamControlsToList(m_ExcludeMassControl);

            // Other
            //
            m_OtherChromControl = new OtherChromControl();
            m_OtherChromControl.Parent = m_OtherChromTab;
            m_OtherChromControl.Dock = DockStyle.Fill;

            AddUIParamControlsToList(m_OtherChromControl);

            // Instrument Curve
            //
            m_InstCurveControl = new InstrumentCurveControl();
            m_InstCurveControl.Parent = m_InstCurveTab;
            m_InstCurveControl.Dock = DockStyle.Fill;

            AddUIParamControlsToList(m_InstCurveControl);
        }

        // Associate the UI control with the object models
        private void AssociateControlsWithParameters()
        {
            // The Tags hold parameter keys, which tie each widget to its entry in the
            // extract-chromatogram set for the change-icon helper.
            m_ComboChromType.Tag = PSetExtractChrom.KeyChromatogramType;
            m_CheckBoxIntegrate.Tag = PSetExtractChrom.KeyIntegrate;
        } // Assoc Control

        private void DisplayLabels()
        {
            // Label texts come from the parameter display names, so the designer's "Type:" and
            // "Integrate when extracted" texts are overwritten once parameters arrive.
            m_LabelChromType.Text = m_CurrentExtractChrom[PSetExtractChrom.KeyChromatogramType].DisplayName;
            m_CheckBoxIntegrate.Text = m_CurrentExtractChrom[PSetExtractChrom.KeyIntegrate].DisplayName;
        } // Display Labels

        /// <summary>
        /// Rebuilds the combo items from the parameter's allowed choices. DAD, MWD and FLD collapse
        /// into one "Other Chromatograms" entry at the position of the first of them, and
        /// InstrumentCurve appears at most once. For example, choices [T, DAD, MWD,
        /// InstrumentCurve] give three items: T's display string, "Other Chromatograms" and
        /// InstrumentCurve's display string.
        /// </summary>
        private void SetChromTypes(PSetExtractChrom paramSet)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                m_ComboChromType.Items.Clear();

                bool nonMSAdded = false;
                bool itemAdded = false;

                EnumParameter<ChromType> chromType = paramSet[PSetExtractChrom.KeyChromatogramType] as EnumParameter<ChromType>;
                // When the choices are not restricted, the combo is left empty after the Clear
                // above.
                if (chromType.RestrictValueToChoices)
                {
                    ChromType[] vals = chromType.ValueChoices;
                    for (int i = 0; i < vals.Length; i++)
                    {
                        if (vals[i] == ChromType.DAD || vals[i] == ChromType.MWD || vals[i] == ChromType.FLD)
                        {
                            if (!nonMSAdded)
                            {
                                m_ComboChromType.Items.Add(m_NonMSDisplayString);
                                nonMSAdded = true;
                            }
                        }
                        else if (vals[i] == ChromType.InstrumentCurve)
                        {
                            if (!itemAdded)
                            {
                                m_ComboChromType.Items.Add(BaseUtilities.GetEnumString(vals[i], DataValueType.DisplayValue, StringType.ShortNamePreferred, StringCasing.AllCaps, true));
                                itemAdded = true;
                            }
                        } else
                        {
                            m_ComboChromType.Items.Add(BaseUtilities.GetEnumString(vals[i], DataValueType.DisplayValue, StringType.ShortNamePreferred, StringCasing.AllCaps, true));
                        }
                    }
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        } // SetChromTypes


         // Populate UI Control
        private void PopulateUIControl(PSetExtractChrom extractPSet, PSetExcludeMass excludePSet)
        {
            // The items must be rebuilt before SelectedItem is set, because selection is matched
            // against the item strings.
            this.SetChromTypes(extractPSet);

            // We have to reset the event handler to prevent the controls being change twice
            m_ComboChromType.SelectedIndexChanged -= new EventHandler(ComboChromType_SelectedIndexChanged);

            // The three non-MS types all select the shared "Other Chromatograms" entry. Every
            // other type selects its display string, built with the same GetEnumString arguments
            // that SetChromTypes uses, so the strings compare equal.
            if (extractPSet.ChromatogramType == ChromType.DAD || extractPSet.ChromatogramType == ChromType.FLD || extractPSet.ChromatogramType == ChromType.MWD)
                m_ComboChromType.SelectedItem = m_NonMSDisplayString;
            else
                m_ComboChromType.SelectedItem = BaseUtilities.GetEnumString(extractPSet.ChromatogramType, DataValueType.DisplayValue, StringType.ShortNamePreferred, StringCasing.AllCaps, true);

            extractPSet.ChromatogramType = extractPSet.ChromatogramType;

            // The handler is attached again only after the selection is set, so the code-driven
            // selection does not run ComboChromType_SelectedIndexChanged.
            m_ComboChromType.SelectedIndexChanged += new EventHandler(ComboChromType_SelectedIndexChanged);

            // Tabs are matched to the set's stored type, not to the combo text. In the folded
            // group, that type tells DAD, FLD and MWD apart.
            this.UpdateTabPagesForChromType(extractPSet.ChromatogramType);

            // Setting Checked in code does not raise Click, so this line does not write back to
            // the set through m_CheckBoxIntegrate_Click.
            m_CheckBoxIntegrate.Checked = extractPSet.Integrate;

            ((IParamControl)m_MSChromControl).ShowErrorProviderIcons = m_ShowErrorProviderIcons;
            ((IParamControl)m_MSChromAdvancedControl).ShowErrorProviderIcons = m_ShowErrorProviderIcons;
            ((IParamControl)m_ExcludeMassControl).ShowErrorProviderIcons = m_ShowErrorProviderIcons;
            ((IParamControl)m_OtherChromControl).ShowErrorProviderIcons = m_ShowErrorProviderIcons;
            ((IParamControl)m_InstCurveControl).ShowErrorProviderIcons = m_ShowErrorProviderIcons;

            // Four children share this one-entry array with the extract-chromatogram pair from
            // slot 0. The exclude-mass child gets its own array built from slot 1.
            PSetReferences[] myRef = new PSetReferences[1];

            myRef[0].OriginalPSet = m_PSets[0].OriginalPSet;
            myRef[0].CurrentPSet = m_PSets[0].CurrentPSet;

            ((IParamControl)m_MSChromControl).ParameterSets = myRef;
            ((IParamControl)m_MSChromAdvancedControl).ParameterSets = myRef;
            ((IParamControl)m_OtherChromControl).ParameterSets = myRef;
            ((IParamControl)m_InstCurveControl).ParameterSets = myRef;

            PSetReferences[] myRef2 = new PSetReferences[1];

            myRef2[0].OriginalPSet = m_PSets[1].OriginalPSet;
            myRef2[0].CurrentPSet = m_PSets[1].CurrentPSet;

            ((IParamControl)m_ExcludeMassControl).ParameterSets = myRef2;
        }

        /// <summary>
        /// Click is raised by user interaction, so this handler copies the new check state into the
        /// current set only for user edits. It then refreshes the change icon and validation.
        /// </summary>
        private void m_CheckBoxIntegrate_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                m_CurrentExtractChrom.Integrate = m_CheckBoxIntegrate.Checked;

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        } // chk integrate

        /// <summary>
        /// Shows exactly one tab group for the type. The three MS tabs (MS, Advanced, Excluded
        /// Masses) are added and removed together, keyed on whether the MS tab is present. Other
        /// types show only the other-chromatogram tab, and InstrumentCurve shows only the
        /// instrument-curve tab.
        /// </summary>
        private void UpdateTabPagesForChromType(ChromType chromType)
        {
            switch (chromType)
            {
                case ChromType.DAD:
                case ChromType.FLD:
                case ChromType.MWD:
                    // Removing the MS trio and the instrument-curve tab before adding the
                    // other-chromatogram tab leaves that tab as the only page. For example,
                    // switching from an MS type to DAD removes three pages and adds one.
                    if (m_TabControl.TabPages.Contains(m_MSChromTab))
                    {
                        m_TabControl.TabPages.Remove(m_MSChromTab);
                        m_TabControl.TabPages.Remove(m_AdvancedTab);
                        m_TabControl.TabPages.Remove(m_ExcludeMassTab);
                    }

                    if (m_TabControl.TabPages.Contains(m_InstCurveTab))
                    {
                        m_TabControl.TabPages.Remove(m_InstCurveTab);
                    }

                    if (!m_TabControl.TabPages.Contains(m_OtherChromTab))
                    {
                        m_TabControl.TabPages.Add(m_OtherChromTab);
                    }
                    break;
                case ChromType.InstrumentCurve:
                    if (m_TabControl.TabPages.Contains(m_MSChromTab))
                    {
                        m_TabControl.TabPages.Remove(m_MSChromTab);
                        m_TabControl.TabPages.Remove(m_AdvancedTab);
                        m_TabControl.TabPages.Remove(m_ExcludeMassTab);
                    }
                    
                    if (m_TabControl.TabPages.Contains(m_OtherChromTab))
                    {
                        m_TabControl.TabPages.Remove(m_OtherChromTab);
                    }

                    if (!m_TabControl.TabPages.Contains(m_InstCurveTab))
                    {
                        m_TabControl.TabPages.Add(m_InstCurveTab);
                    } 
                    break;
                default:
                    if (m_TabControl.TabPages.Contains(m_OtherChromTab))
                    {
                        m_TabControl.TabPages.Remove(m_OtherChromTab);
                    }

                    if (m_TabControl.TabPages.Contains(m_InstCurveTab))
                    {
                        m_TabControl.TabPages.Remove(m_InstCurveTab);
                    }

                    // Adding the three pages appends them in MS, Advanced, Excluded Masses order,
                    // so that order is kept each time the group returns.
                    if (!m_TabControl.TabPages.Contains(m_MSChromTab))
                    {
                        m_TabControl.TabPages.Add(m_MSChromTab);
                        m_TabControl.TabPages.Add(m_AdvancedTab);
                        m_TabControl.TabPages.Add(m_ExcludeMassTab);
                    } 
                    break;
            }
        }

        /// <summary>
        /// Maps the user's selection back into the current set, then resyncs tabs, change icons and
        /// validation.
        /// </summary>
        private void ComboChromType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                int index = m_ComboChromType.SelectedIndex;

                EnumParameter<ChromType> chromType = m_CurrentExtractChrom[PSetExtractChrom.KeyChromatogramType] as EnumParameter<ChromType>;
                if (chromType.RestrictValueToChoices)
                {
                    ChromType[] vals = chromType.ValueChoices;
                    // The combo index is mapped back to ValueChoices by repeating the folding in
                    // SetChromTypes: DAD, MWD and FLD share one entry and InstrumentCurve appears
                    // at most once, so any change to that folding must be mirrored here. If the
                    // choices are not restricted, the type is left as it was but the tabs are
                    // still refreshed.
                    int entry = -1;
                    bool nonMSSeen = false;
                    bool instCurveSeen = false;
                    // Worked example: with choices [T, DAD, MWD, InstrumentCurve] and index 2, i=0
                    // gives entry 0, i=1 gives entry 1, i=2 is skipped as a repeat of the non-MS
                    // group, and i=3 gives entry 2. The result is InstrumentCurve. Selecting index
                    // 1 stores DAD, the first non-MS choice.
                    for (int i = 0; i < vals.Length; i++)
                    {
                        if (vals[i] == ChromType.DAD || vals[i] == ChromType.MWD || vals[i] == ChromType.FLD)
                        {
                            if (nonMSSeen) continue;
                            nonMSSeen = true;
                        }
                        else if (vals[i] == ChromType.InstrumentCurve)
                        {
                            if (instCurveSeen) continue;
                            instCurveSeen = true;
                        }
                        entry++;
                        if (entry == index)
                        {
                            m_CurrentExtractChrom.ChromatogramType = vals[i];
                            break;
                        }
                    }
                }

                // Tabs are matched to the stored type even when no index matched, for example when
                // SelectedIndex is -1.
                this.UpdateTabPagesForChromType(m_CurrentExtractChrom.ChromatogramType);


                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                
            } finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }

        } // End SelectedIndexChange

        /// <summary>
        /// Does nothing while icons are hidden. Otherwise it compares the current and original sets
        /// for each widget. The original value is passed as text for the tooltip: the type as its
        /// display string and the integrate flag as "Checked" or "Unchecked".
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            if (m_ShowErrorProviderIcons)
            {
                string origDisplayValue = BaseUtilities.GetEnumString(m_OriginalExtractChrom.ChromatogramType, DataValueType.DisplayValue, StringType.ShortNamePreferred, StringCasing.AllCaps, true);

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentExtractChrom, m_OriginalExtractChrom,
                        m_ComboChromType,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origDisplayValue, m_ToolTip);

                if (m_OriginalExtractChrom.Integrate == true)
                    origDisplayValue = "Checked";
                else
                    origDisplayValue = "Unchecked";

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentExtractChrom, m_OriginalExtractChrom,
                            m_CheckBoxIntegrate,
                            m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origDisplayValue, m_ToolTip);

            }

        }

        /// <summary>
        /// Clears only this control's two error icons. The child controls keep their own error
        /// state.
        /// </summary>
        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_ComboChromType, "");
            m_ErrorProvider.SetError(m_CheckBoxIntegrate, "");
        } // reset error state

        // Check validation
        private void CheckValidation(string key, Control control)
        {
            // Acts only on an invalid parameter, so a valid key leaves its existing icons alone.
            // Change and warning icons are cleared before the error icon is set, so the error
            // shows alone on that widget.
            if (!m_CurrentExtractChrom[key].IsValid)
            {
                m_ErrorInfo = m_CurrentExtractChrom[key].ValidationMessage;
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                if (m_ShowErrorProviderIcons)
                {
                    m_ErrorProvider.SetError(control, m_ErrorInfo);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_ErrorInfo);
                }
            }
        } // Check Validation


        // Validate current parameter set
        private void ValidateCurrentParameterSet()
        {
            // m_ErrorInfo is emptied first so that a now-valid set reports no message. If both
            // keys fail, the integrate message is written last and is the one that ErrorMessage
            // returns.
            m_ErrorInfo = string.Empty;
            // A passing Validate clears both error icons and returns early, so the per-key checks
            // run only when the set as a whole fails.
            if (m_CurrentExtractChrom.Validate())
            {
                this.ResetErrorState();
                return;
            } 
            this.CheckValidation(PSetExtractChrom.KeyChromatogramType, m_ComboChromType);
            this.CheckValidation(PSetExtractChrom.KeyIntegrate, m_CheckBoxIntegrate);
        }

        /// <summary>
        /// Re-raises a child's MouseDown as this control's MouseDown. The event args are passed on
        /// unchanged, so the coordinates stay relative to the child that was clicked.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Forward the mouse down event
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Partial-data changes from the children reach listeners through
        /// EventHelper.FireEventAsynchronously, with this control as the sender and empty event
        /// args.
        /// </summary>
        private void OnPartialDataChange(object sender, EventArgs e)
        {
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, this, EventArgs.Empty);
        }

        #endregion Private Methods

            /// <summary>
            /// Only children that implement IIndicatorIcon are tracked. Each one is subscribed
            /// once, at the point where Init registers it.
            /// </summary>
            private void AddUIParamControlsToList(BaseUIParamControl paramControl)
            {
                IIndicatorIcon iic = paramControl as IIndicatorIcon;
                if (iic != null)
                {
                    iic.IndicatorIconChangeEvent += new EventHandler(OnParamControl_IndicatorIconChangeEvent); 
                    m_UIParamControls.Add(iic);
                }
            }

            /// <summary>
            /// Sets each tracked child's tab page icon and tooltip. The order of precedence is
            /// error, then warning, then change. For example, a child with both a warning and a
            /// change message shows the warning icon and text. Children whose parent is not a
            /// TabPage are skipped.
            /// </summary>
            private void UpdateTabIconDisplay()
            {
                // Sometimes the tab control can be null
                // when using the windows designer
                if (m_TabControl == null)
                {
                    return;
                }

                // The parent of the m_UIParamControls means the tab page
                foreach (Control ctrl in m_UIParamControls)
                {
                    TabPage tabPage = ctrl.Parent as TabPage;
                    if (tabPage != null)
                    {
                        IIndicatorIcon iic = ctrl as IIndicatorIcon;
                        if (iic.ErrorMessage.Length > 0)
                        {
                            tabPage.ImageKey = Properties.Resources.String_erroricon;
                            tabPage.ToolTipText = iic.ErrorMessage;
                        }
                        else if (iic.WarningMessage.Length > 0)
                        {
                            tabPage.ImageKey = Properties.Resources.String_warningicon;
                            tabPage.ToolTipText = iic.WarningMessage;
                        }
                        else if (iic.ChangeMessage.Length > 0)
                        {

                            tabPage.ImageKey = Properties.Resources.String_changeicon;
                            tabPage.ToolTipText = iic.ChangeMessage;
                        }
                        else // all messages are empty, must be ok
                        {
                            tabPage.ImageKey = string.Empty;
                            tabPage.ToolTipText = string.Empty;
                        }
                    }
                }
            }

            /// <summary>
            /// Indicator events may arrive on another thread. In that case the handler re-queues
            /// itself through BeginInvoke and the second call, made on the UI thread, updates the
            /// tab icons. Any exception is traced and then rethrown.
            /// </summary>
            private void OnParamControl_IndicatorIconChangeEvent(object sender, EventArgs e)
            {
                try
                {
                    // Sometimes the tab control can be null
                    // when using the windows designer
                    if (m_TabControl == null)
                    {
                        return;
                    }

                    if (m_TabControl.InvokeRequired)
                    {
                        EventHandler eh = new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                        try
                        {
                            this.BeginInvoke(eh, sender, e);
                        }
                        catch (Exception ex2)
                        {
                            Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex2.Message);
                            throw;
                        }

                    }
                    else
                    {
                        UpdateTabIconDisplay();
                    }
                }
                catch(Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                    throw;
                }
            }

        #region Windows controls
        /// <summary>
        /// This one string is both the folded combo entry and the title of the other-chromatogram
        /// tab. PopulateUIControl selects by it, so it must match the item that SetChromTypes adds.
        /// </summary>
        private const string m_NonMSDisplayString = "Other Chromatograms";
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not on finalization, before the
            // base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CheckBoxIntegrate = new System.Windows.Forms.CheckBox();
            this.m_LabelChromType = new System.Windows.Forms.Label();
            this.m_ComboChromType = new System.Windows.Forms.ComboBox();
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_MSChromTab = new System.Windows.Forms.TabPage();
            this.m_OtherChromTab = new System.Windows.Forms.TabPage();
            this.m_InstCurveTab = new System.Windows.Forms.TabPage();
            this.m_AdvancedTab = new System.Windows.Forms.TabPage();
            this.m_ExcludeMassTab = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_TabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CheckBoxIntegrate
            // 
            this.m_CheckBoxIntegrate.Location = new System.Drawing.Point(247, -1);
            this.m_CheckBoxIntegrate.Name = "m_CheckBoxIntegrate";
            this.m_CheckBoxIntegrate.Size = new System.Drawing.Size(124, 40);
            this.m_CheckBoxIntegrate.TabIndex = 1;
            this.m_CheckBoxIntegrate.Text = "Integrate when extracted";
            this.m_CheckBoxIntegrate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_LabelChromType
            // 
            this.m_LabelChromType.AutoSize = true;
            this.m_LabelChromType.Location = new System.Drawing.Point(0, 10);
            this.m_LabelChromType.Name = "m_LabelChromType";
            this.m_LabelChromType.Size = new System.Drawing.Size(34, 13);
            this.m_LabelChromType.TabIndex = 12;
            this.m_LabelChromType.Text = "Type:";
            // 
            // m_ComboChromType
            // 
            this.m_ComboChromType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboChromType.FormattingEnabled = true;
            this.m_ComboChromType.Location = new System.Drawing.Point(45, 7);
            this.m_ComboChromType.Name = "m_ComboChromType";
            this.m_ComboChromType.Size = new System.Drawing.Size(180, 21);
            this.m_ComboChromType.TabIndex = 0;
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_MSChromTab);
            this.m_TabControl.Controls.Add(this.m_OtherChromTab);
            this.m_TabControl.Controls.Add(this.m_InstCurveTab);
            this.m_TabControl.Controls.Add(this.m_AdvancedTab);
            this.m_TabControl.Controls.Add(this.m_ExcludeMassTab);
            this.m_TabControl.Location = new System.Drawing.Point(4, 43);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(385, 192);
            this.m_TabControl.TabIndex = 2;
            // 
            // m_MSChromTab
            // 
            this.m_MSChromTab.Location = new System.Drawing.Point(4, 22);
            this.m_MSChromTab.Name = "m_MSChromTab";
            this.m_MSChromTab.Padding = new System.Windows.Forms.Padding(3);
            this.m_MSChromTab.Size = new System.Drawing.Size(377, 166);
            this.m_MSChromTab.TabIndex = 0;
            this.m_MSChromTab.Text = "MS Chromatogram";
            // 
            // m_OtherChromTab
            // 
            this.m_OtherChromTab.Location = new System.Drawing.Point(4, 22);
            this.m_OtherChromTab.Name = "m_OtherChromTab";
            this.m_OtherChromTab.Padding = new System.Windows.Forms.Padding(3);
            this.m_OtherChromTab.Size = new System.Drawing.Size(375, 166);
            this.m_OtherChromTab.TabIndex = 3;
            this.m_OtherChromTab.Text = m_NonMSDisplayString;
            this.m_OtherChromTab.UseVisualStyleBackColor = true;
            // 
            // m_InstCurveTab
            // 
            this.m_InstCurveTab.Location = new System.Drawing.Point(4, 22);
            this.m_InstCurveTab.Name = "m_InstCurveTab";
            this.m_InstCurveTab.Padding = new System.Windows.Forms.Padding(3);
            this.m_InstCurveTab.Size = new System.Drawing.Size(375, 166);
            this.m_InstCurveTab.TabIndex = 4;
            this.m_InstCurveTab.Text = "Instrument Curve";
            this.m_InstCurveTab.UseVisualStyleBackColor = true;
            // 
            // m_AdvancedTab
            // 
            this.m_AdvancedTab.Location = new System.Drawing.Point(4, 22);
            this.m_AdvancedTab.Name = "m_AdvancedTab";
            this.m_AdvancedTab.Padding = new System.Windows.Forms.Padding(3);
            this.m_AdvancedTab.Size = new System.Drawing.Size(375, 166);
            this.m_AdvancedTab.TabIndex = 1;
            this.m_AdvancedTab.Text = "Advanced";
            // 
            // m_ExcludeMassTab
            // 
            this.m_ExcludeMassTab.Location = new System.Drawing.Point(4, 22);
            this.m_ExcludeMassTab.Name = "m_ExcludeMassTab";
            this.m_ExcludeMassTab.Padding = new System.Windows.Forms.Padding(3);
            this.m_ExcludeMassTab.Size = new System.Drawing.Size(375, 166);
            this.m_ExcludeMassTab.TabIndex = 2;
            this.m_ExcludeMassTab.Text = "Excluded Masses";
            // 
            // ExtractChromControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_TabControl);
            this.Controls.Add(this.m_CheckBoxIntegrate);
            this.Controls.Add(this.m_LabelChromType);
            this.Controls.Add(this.m_ComboChromType);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ExtractChromControl";
            this.Size = new System.Drawing.Size(392, 240);
            this.Controls.SetChildIndex(this.m_ComboChromType, 0);
            this.Controls.SetChildIndex(this.m_LabelChromType, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxIntegrate, 0);
            this.Controls.SetChildIndex(this.m_TabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_TabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        /// <summary>
        /// A single Trace Switch for the module
        /// This is unmanaged and can be set externally
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ExtractChromControl", "ExtractChromControl debugging");

        /// <summary>
        /// The original sets are the baseline for change icons. The current sets receive edits,
        /// both from this control's widgets and from the children that share them through m_PSets.
        /// </summary>
        private PSetExtractChrom m_OriginalExtractChrom;
        private PSetExtractChrom m_CurrentExtractChrom;

        private PSetExcludeMass m_OriginalExcludeMass;
        private PSetExcludeMass m_CurrentExcludeMass;

        /// <summary>
        /// These are created in Init, not in InitializeComponent, and are assigned parameters only
        /// through PopulateUIControl.
        /// </summary>
        private MSChromControl m_MSChromControl;
        private MSChromAdvancedControl m_MSChromAdvancedControl;
        private ExcludeMassUIControl m_ExcludeMassControl;
        private OtherChromControl m_OtherChromControl;
        private InstrumentCurveControl m_InstCurveControl;


        /// <summary>
        /// Set to false at the end of a complete ParameterSets assignment.
        /// </summary>
        private bool m_EventRaised = false;

        /// <summary>
        /// Starts true, so icons show until a caller turns them off. The value is copied to the
        /// children on each population.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Holds the children that raise indicator-icon events. UpdateTabIconDisplay casts each one
        /// back to Control to find its tab page.
        /// </summary>
        private List<IIndicatorIcon> m_UIParamControls = new List<IIndicatorIcon>();
        /// <summary>
        /// Built once in the constructor and assigned to the tab control, so that ImageKey values
        /// resolve to the error, warning and change icons.
        /// </summary>
        private ImageList m_imageList = null;

        private IContainer components;
        private CheckBox m_CheckBoxIntegrate;
        private Label m_LabelChromType;
        private ComboBox m_ComboChromType;
        private TabControl m_TabControl;
        private TabPage m_MSChromTab;
        private TabPage m_AdvancedTab;
        private TabPage m_ExcludeMassTab;
        private TabPage m_OtherChromTab;
        private TabPage m_InstCurveTab;
        #endregion Windows controls
    }
}
