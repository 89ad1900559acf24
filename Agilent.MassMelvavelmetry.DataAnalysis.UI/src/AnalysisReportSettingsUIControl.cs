/*
 * Presents nine check boxes, in three group boxes, that edit the boolean flags of a
 * PSetAnalysisReportSettings parameter set, with an original copy of the set kept for comparison.
 * A caller hands in sets through IParamControl.ParameterSets. The control then labels the boxes
 * from the original set, copies the current values into them, marks boxes whose values differ from
 * the original, and validates the current set. Each click writes the box's value into the current
 * set, using the key stored in the box's Tag, and then repeats the marking and validation. Four
 * top-level flags gate dependent table flags: clearing a top-level flag clears and disables its
 * dependents in both the set and the UI.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
/// <summary>
/// User interface to choose the analysis report settings
/// </summary>
public class AnalysisReportSettingsUIControl : BaseUIParamControl, IParamControl
{
    // The trace switch variable (declared private static and initialized in the outermost-level class)
    private static TraceSwitch ts = new TraceSwitch("AnalysisReportSettingsUIControl", "AnalysisReportSettingsUIControl debugging");

    /// <summary>
    /// The unmodified set. It supplies the check box captions and is the reference that change
    /// icons compare against. Both set fields stay null until the ParameterSets setter finds a
    /// matching pair.
    /// </summary>
    private PSetAnalysisReportSettings m_OriginalParamSet;
    /// <summary>
    /// The set the check boxes edit. Each handled click writes into this set directly.
    /// </summary>
    private PSetAnalysisReportSettings m_CurrentParamSet;

    /// <summary>
    /// Only stored and returned through IParamControl.ShowErrorProviderIcons; it starts as true.
    /// </summary>
    private bool m_ShowErrorProviderIcons = true;
    /// <summary>
    /// Cleared each time a new pair of sets is loaded through ParameterSets.
    /// </summary>
    private bool m_EventRaised = false;

    /// <summary>
    /// Component container, disposed in Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    // The check boxes for various control items
    private System.Windows.Forms.CheckBox m_ChkBoxShowSpectra;
    private System.Windows.Forms.CheckBox m_ChkBoxShowCpdChroms;
    private System.Windows.Forms.CheckBox m_ChkBoxShowSpecPkTable;
    private System.Windows.Forms.CheckBox m_ChkBoxShowChromPkTable;
    private System.Windows.Forms.CheckBox m_ChkBoxShowChrom;

    // group boxes
    private System.Windows.Forms.GroupBox m_GrpBoxCompounds;
    private System.Windows.Forms.GroupBox m_GrpBoxChrom;
    private System.Windows.Forms.GroupBox m_GrpBoxSpectra;

    /// <summary>
    /// The signal-to-noise box and the four peak table boxes are dependents. Each is enabled only
    /// while its parent flag is set; PopulateUIControl and OnChkBoxValueChanged keep that rule.
    /// </summary>
    private System.Windows.Forms.CheckBox m_ChkBoxShowSigToNoiseTables;
    private System.Windows.Forms.CheckBox m_ChkBoxShowCpdSpectraPkTables;
    private System.Windows.Forms.CheckBox m_ChkBoxShowCpdSpectra;
    private System.Windows.Forms.CheckBox m_ChkBoxShowCpdChromPkTables;

    #region Constructor
		
    /// <summary>
    /// Constructor
    /// </summary>
    public AnalysisReportSettingsUIControl()
    {
        // The designer setup must run first, because the tagging, list building and handler code
        // below all dereference the check boxes it creates.
        InitializeComponent();
        // Tags and the key and control lists are fixed once here. Later code finds parameters only
        // through them.
        AssociateControlsWithParameters();
        // Handlers are attached before any parameter set exists. PopulateUIControl later detaches
        // and reattaches them around its writes.
        EnableEventHandlers();
        // A single slot, filled in place by the ParameterSets setter with the adopted original and
        // current sets.
        m_PSets = new PSetReferences[1];
    }

    #endregion

    #region IParamControl Interface Implementation

    void IParamControl.ForceValidation()
    {
        // Forced validation is carried out by the base class.
        this.DoForcedValidation();
    }

    PSetReferences[] IParamControl.ParameterSets
    {
        get
        {
            // Returns the single-slot array built in the constructor, not the array last passed to
            // the setter.
            return m_PSets;
        }
        set
        {
            // A null array is ignored and leaves the previously loaded sets in place.
            if (null != value)
            {
                // this test can be removed when a single PSet is expected from the base UI but
                //  for safety, the first set of PSets that contains the correct type of PSet
                //  will be used
                foreach (PSetReferences pset in value)
                {
                    // Only the first entry whose original and current sets are both
                    // PSetAnalysisReportSettings is adopted. Entries of other types are skipped,
                    // and if no entry matches, nothing changes.
                    PSetAnalysisReportSettings OriginalParamSet = pset.OriginalPSet as PSetAnalysisReportSettings;
                    if (null != OriginalParamSet)
                    {
                        PSetAnalysisReportSettings CurrentParamSet = pset.CurrentPSet as PSetAnalysisReportSettings;
                        if (null != CurrentParamSet)
                        {
                            // The typed fields and the shared slot receive the same pair, so
                            // ParameterSets, CurrentParameterSet and OriginalParameterSet all
                            // report the adopted sets.
                            m_OriginalParamSet = OriginalParamSet;
                            m_CurrentParamSet = CurrentParamSet;

                            this.m_PSets[0].OriginalPSet = m_OriginalParamSet;
                            this.m_PSets[0].CurrentPSet = m_CurrentParamSet;

                            // The order of these calls matters. Captions need the original set.
                            // PopulateUIControl sets the Enabled states that
                            // CheckForChangesAndSetIcon reads to decide whether a dependent box is
                            // compared or cleared. Validation runs last, on the values just shown.
                            SetDisplayLabels();
                            PopulateUIControl();
                            CheckForChangesAndSetIcon();

                            ValidateCurrentParameterSet();
                            this.m_EventRaised = false;

                            // Stop after the first matching pair.
                            break;
                        }
                    }
                }
            }
        }
    }

    bool IParamControl.AreParameterSetsEqual()
    {
        // The trace line is written only when the switch level is Info or higher. The comparison
        // itself is done by the base class.
        if (ts.TraceInfo) Trace.WriteLine(Tm.Start);
        return AreAllParameterSetsEqual();
    }

    void IParamControl.Default()
    {
        if (ts.TraceInfo) Trace.WriteLine(Tm.Start);

        // The UI is refreshed only when the base class reports that the sets were reset to
        // defaults. A false return leaves controls and icons as they were.
        if(this.SetParameterSetsToDefault())
        {
            this.PopulateUIControl();
            // Error icons left from the previous values are cleared before changes are re-marked
            // and validation runs again on the new values.
            this.ResetErrorState();
            this.CheckForChangesAndSetIcon();
            this.ValidateCurrentParameterSet();
        }
    }

    string IParamControl.ErrorMessage
    {
        get
        {
            // Text that ValidateCurrentParameterSet updates by passing m_ErrorInfo by reference to
            // ProcessInvalidParameter.
            return m_ErrorInfo;
        }
    }

    bool IParamControl.IsCurrentSetValid()
    {
        if (ts.TraceInfo) Trace.WriteLine(Tm.Start);
        // Validity here is decided by the base class, not by ValidateCurrentParameterSet.
        return this.AreCurrentSetsValid();
    }

    void IParamControl.Reset()
    {
        if (ts.TraceInfo) Trace.WriteLine(Tm.Start);
        // The same refresh sequence as Default, run only when ResetUIControl returns true.
        if(ResetUIControl())
        {
            PopulateUIControl();
            ResetErrorState();
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }
    }

    IParameterSet IParamControl.CurrentParameterSet
    {
        get
        {
            // The setter below discards its value, so the current set can be replaced only through
            // ParameterSets.
            return m_CurrentParamSet;
        }
        set
        {
        }
    }

    IParameterSet IParamControl.OriginalParameterSet
    {
        get
        {
            // As with the current set, assigning this property has no effect.
            return m_OriginalParamSet;
        }
        set
        {
        }
    }

    bool IParamControl.ShowErrorProviderIcons
    {
        get
        {
            // This value is only stored and returned; nothing else in this class reads it.
            return m_ShowErrorProviderIcons;
        }
        set
        {
            m_ShowErrorProviderIcons = value;
        }
    }

    /// <summary>
    /// ParamControlPartialDataEventHandler
    /// </summary>
    public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

    #endregion

    #region Private methods

    /// <summary>
    /// To display error/warning/modify icons and tooltips
    /// </summary>
    private List<string> m_ListOfKeys = new List<string>();

    /// <summary>
    /// List of controls
    /// </summary>
    private List<Control> m_ListOfControls = new List<Control>();

    /// <summary>
    /// Associate control items with parameter tags
    /// </summary>
    private void AssociateControlsWithParameters()
    {
        // Each Tag holds the parameter key that OnChkBoxValueChanged compares to decide which
        // property a click writes.
        m_ChkBoxShowCpdChroms.Tag = PSetAnalysisReportSettings.KeyShowCpdChromatograms;
        m_ChkBoxShowCpdSpectra.Tag = PSetAnalysisReportSettings.KeyShowCpdSpectra;
        m_ChkBoxShowCpdChromPkTables.Tag = PSetAnalysisReportSettings.KeyShowCpdChromPeakTables;
        m_ChkBoxShowCpdSpectraPkTables.Tag = PSetAnalysisReportSettings.KeyShowCpdSpectraPeakTables;
        m_ChkBoxShowChrom.Tag = PSetAnalysisReportSettings.KeyShowUserChromatograms;
        m_ChkBoxShowSpectra.Tag = PSetAnalysisReportSettings.KeyShowUserSpectra;
        m_ChkBoxShowChromPkTable.Tag = PSetAnalysisReportSettings.KeyShowChromPeakTables;
        m_ChkBoxShowSpecPkTable.Tag = PSetAnalysisReportSettings.KeyShowSpecPeakTables;
        m_ChkBoxShowSigToNoiseTables.Tag = PSetAnalysisReportSettings.KeyShowSignalToNoiseResultTables;

        // m_ListOfKeys and m_ListOfControls are filled in the same order, so position i in one
        // list names the parameter of the check box at position i in the other.
        // ValidateCurrentParameterSet passes both lists together, and any new box must be added to
        // both at the same position.
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowUserChromatograms);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowUserSpectra);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowChromPeakTables);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowSpecPeakTables);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowSignalToNoiseResultTables);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowCpdChromatograms);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowCpdSpectra);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowCpdChromPeakTables);
        m_ListOfKeys.Add(PSetAnalysisReportSettings.KeyShowCpdSpectraPeakTables);


        m_ListOfControls.Add(m_ChkBoxShowChrom);
        m_ListOfControls.Add(m_ChkBoxShowSpectra);
        m_ListOfControls.Add(m_ChkBoxShowChromPkTable);
        m_ListOfControls.Add(m_ChkBoxShowSpecPkTable);
        m_ListOfControls.Add(m_ChkBoxShowSigToNoiseTables);
        m_ListOfControls.Add(m_ChkBoxShowCpdChroms);
        m_ListOfControls.Add(m_ChkBoxShowCpdSpectra);
        m_ListOfControls.Add(m_ChkBoxShowCpdChromPkTables);
        m_ListOfControls.Add(m_ChkBoxShowCpdSpectraPkTables);
    }

    /// <summary>
    /// Set the display labels for control items
    /// </summary>
    private void SetDisplayLabels()
    {
        // Captions come from the DisplayName of each key in the original set and replace the
        // designer placeholder texts. This needs m_OriginalParamSet, so it runs only from the
        // ParameterSets setter.
        m_ChkBoxShowChrom.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowUserChromatograms].DisplayName;
        m_ChkBoxShowSpectra.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowUserSpectra].DisplayName;
        m_ChkBoxShowSpecPkTable.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowSpecPeakTables].DisplayName;
        m_ChkBoxShowChromPkTable.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowChromPeakTables].DisplayName;
        m_ChkBoxShowSigToNoiseTables.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowSignalToNoiseResultTables].DisplayName;
        m_ChkBoxShowCpdChroms.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdChromatograms].DisplayName;
        m_ChkBoxShowCpdSpectra.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdSpectra].DisplayName;
        m_ChkBoxShowCpdSpectraPkTables.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdSpectraPeakTables].DisplayName;
        m_ChkBoxShowCpdChromPkTables.Text = m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdChromPeakTables].DisplayName;
    }

    /// <summary>
    /// To enable event handlers
    /// </summary>
    private void EnableEventHandlers()
    {
		// Subscribes to Click on every check box. Each subscription here has a matching removal in
		// DisableEventHandlers, so calling the pair leaves the subscriptions as they were.
		m_ChkBoxShowCpdChroms.Click += new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdSpectra.Click += new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdChromPkTables.Click += new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdSpectraPkTables.Click += new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdChroms.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowChromPkTable.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowChrom.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSpecPkTable.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSpectra.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSigToNoiseTables.Click += new System.EventHandler(this.OnChkBoxValueChanged);
        // The timer comes from the base class, and its ticks are passed on to
        // UIControlUtilities.HandleTimerEvent.
        m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
        // Groupboxes
        this.m_GrpBoxCompounds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
        // Mouse downs on the group boxes are forwarded to this control through
        // OnMouseDownOnControl.
        this.m_GrpBoxSpectra.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
        this.m_GrpBoxChrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
    }

    /// <summary>
    /// To disable event handlers
    /// </summary>
    private void DisableEventHandlers()
    {
		// Mirrors EnableEventHandlers entry for entry, including the timer and group box handlers.
		m_ChkBoxShowCpdChroms.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdSpectra.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdChromPkTables.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdSpectraPkTables.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
		m_ChkBoxShowCpdChroms.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowChromPkTable.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowChrom.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSigToNoiseTables.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSpecPkTable.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        m_ChkBoxShowSpectra.Click -= new System.EventHandler(this.OnChkBoxValueChanged);
        this.m_GrpBoxCompounds.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
        this.m_GrpBoxSpectra.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
        this.m_GrpBoxChrom.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
        m_Timer.Tick -= new System.EventHandler(this.OnTimerTick);
    }

    /// <summary>
    /// Set the UI controls
    /// </summary>
    private void PopulateUIControl()
    {
        // With no current set loaded, the boxes keep their present state.
        if (null != m_CurrentParamSet)
        {
            // Handlers are detached while the set's values are written into the boxes, then
            // reattached at the end.
            DisableEventHandlers();

            // Each box mirrors its flag. Dependent boxes are enabled only when their parent flag
            // is set: the chromatogram peak table and signal-to-noise boxes follow
            // ShowUserChromatograms, the spectrum peak table box follows ShowUserSpectra, and the
            // two compound peak table boxes follow ShowCpdChromatograms and ShowCpdSpectra. A
            // dependent box can show checked while disabled if the set holds that combination.
            m_ChkBoxShowChromPkTable.Checked = m_CurrentParamSet.ShowChromPeakTables;
            m_ChkBoxShowChromPkTable.Enabled = m_CurrentParamSet.ShowUserChromatograms;
            m_ChkBoxShowChrom.Checked = m_CurrentParamSet.ShowUserChromatograms;
            m_ChkBoxShowSpectra.Checked = m_CurrentParamSet.ShowUserSpectra;
            m_ChkBoxShowSpecPkTable.Checked = m_CurrentParamSet.ShowSpecPeakTables;
            m_ChkBoxShowSigToNoiseTables.Checked = m_CurrentParamSet.ShowSignalToNoiseResultTables;
            m_ChkBoxShowSigToNoiseTables.Enabled = m_CurrentParamSet.ShowUserChromatograms;
            m_ChkBoxShowSpecPkTable.Enabled = m_CurrentParamSet.ShowUserSpectra;
            m_ChkBoxShowCpdSpectra.Checked = m_CurrentParamSet.ShowCpdSpectra;
            m_ChkBoxShowCpdChroms.Checked = m_CurrentParamSet.ShowCpdChromatograms;
            m_ChkBoxShowCpdSpectraPkTables.Checked = m_CurrentParamSet.ShowCpdSpectraPeakTables;
            m_ChkBoxShowCpdChromPkTables.Checked = m_CurrentParamSet.ShowCpdChromPeakTables;
            m_ChkBoxShowCpdChromPkTables.Enabled = m_CurrentParamSet.ShowCpdChromatograms;
            m_ChkBoxShowCpdSpectraPkTables.Enabled = m_CurrentParamSet.ShowCpdSpectra;
            EnableEventHandlers();
        }
    }

    /// <summary>
    /// To set error provider and icons to false
    /// </summary>
    private void CheckForChangesAndSetIcon()
    {
        // For each parameter, the original value is turned into the text "Checked" or "Unchecked"
        // and passed, with the box, to the utility that compares the current and original sets for
        // that box. Each key must map to a BoolParameter in the original set; otherwise the cast
        // yields null and reading Value throws.
        string trueString = string.Empty;
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowUserChromatograms] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                              m_ChkBoxShowChrom, m_ErrorProvider,
                                                              m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);

        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdSpectra] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                              m_ChkBoxShowCpdSpectra, m_ErrorProvider,
                                                              m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip); 
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdChromatograms] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                              m_ChkBoxShowCpdChroms, m_ErrorProvider,
                                                              m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowUserSpectra] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                              m_ChkBoxShowSpectra, m_ErrorProvider,
                                                              m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowSpecPeakTables] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        // Dependent boxes are compared only while enabled, and a disabled one has its icons
        // cleared instead. For example, after the spectra box is unchecked, the spectrum peak
        // table box is disabled and forced unchecked, so it gets no change icon even if the
        // original set had it checked.
        if (m_ChkBoxShowSpecPkTable.Enabled)
        {
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_ChkBoxShowSpecPkTable, m_ErrorProvider,
                                                                  m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        }
        else
        {
            ClearIcons(m_ChkBoxShowSpecPkTable);
        }
        
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowChromPeakTables] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        if (m_ChkBoxShowChromPkTable.Enabled)
        {
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_ChkBoxShowChromPkTable, m_ErrorProvider,
                                                                  m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        }
        else
        {
            ClearIcons(m_ChkBoxShowChromPkTable);
        }
        
        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowSignalToNoiseResultTables] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        if (m_ChkBoxShowSigToNoiseTables.Enabled)
        {
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_ChkBoxShowSigToNoiseTables, m_ErrorProvider,
                                                                  m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        }
        else
        {
            ClearIcons(m_ChkBoxShowSigToNoiseTables);
        }

        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdChromPeakTables] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        if (m_ChkBoxShowCpdChromPkTables.Enabled)
        {
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_ChkBoxShowCpdChromPkTables, m_ErrorProvider,
                                                                  m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        }
        else
        {
            ClearIcons(m_ChkBoxShowCpdChromPkTables);
        }

        if ((m_OriginalParamSet[PSetAnalysisReportSettings.KeyShowCpdSpectraPeakTables] as BoolParameter).Value)
        {
            trueString = "Checked";
        }
        else
        {
            trueString = "Unchecked";
        }
        if (m_ChkBoxShowCpdSpectraPkTables.Enabled)
        {
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                  m_ChkBoxShowCpdSpectraPkTables, m_ErrorProvider,
                                                                  m_ChangeProvider, m_WarningProvider, trueString, m_ToolTip);
        }
        else
        {
            ClearIcons(m_ChkBoxShowCpdSpectraPkTables);
        }

    }

    /// <summary>
    /// To reset the error state
    /// </summary>
    private void ResetErrorState()
    {
        // All nine boxes are passed, but only the error provider is given, so change and warning
        // icons are left to CheckForChangesAndSetIcon.
        Control[] controls = new Control[] {  m_ChkBoxShowCpdChroms,
                                              m_ChkBoxShowChromPkTable, m_ChkBoxShowChrom,
                                              m_ChkBoxShowSpecPkTable, m_ChkBoxShowSpectra, m_ChkBoxShowSigToNoiseTables,
                                              m_ChkBoxShowCpdSpectra, m_ChkBoxShowCpdSpectraPkTables,
                                              m_ChkBoxShowCpdChromPkTables };
        UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
    }

    /// <summary>
    /// Clear icons
    /// </summary>
    /// <param name="control">Control to which the icon is attached</param>
    private void ClearIcons(Control control)
    {
        // Passes all three providers and the tooltip, so one call clears every kind of icon on the
        // box.
        UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
    }

    /// <summary>
    /// To validate the parameters
    /// </summary>
    private void ValidateCurrentParameterSet()
    {
        // Requires m_CurrentParamSet to be loaded, since it is dereferenced without a check. When
        // validation of the whole set fails, each of the nine boxes goes to
        // ProcessInvalidParameter with m_ErrorInfo by reference. Unlike CheckForChangesAndSetIcon,
        // this pass includes disabled boxes.
        if (!(m_CurrentParamSet.Validate()))
        {
            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdChroms,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowChromPkTable,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowChrom,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowSpecPkTable,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowSpectra,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowSigToNoiseTables,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);


            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdChromPkTables,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdSpectraPkTables,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdSpectra,
                                                        m_ErrorProvider, m_ChangeProvider,
                                                        m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
        }
        else
        {
            // On success, the providers are updated in one call through the index-aligned key and
            // control lists instead of one call per box.
            UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider,
                                                                         m_WarningProvider);
        }
    }

    /// <summary>
    /// To pass a mouse down on a child control on to this control
    /// </summary>
    /// <param name="sender">Control that generated the event</param>
    /// <param name="e">Event arguments</param>
    private void OnMouseDownOnControl(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Raises this control's own MouseDown with the group box's event arguments, so the
        // location in e is relative to the group box, not to this control.
        base.OnMouseDown(e);
    }

    /// <summary>
    /// To handle timer tick event
    /// </summary>
    /// <param name="sender">Control that generated the event</param>
    /// <param name="e">Event arguments</param>
    private void OnTimerTick(object sender, System.EventArgs e)
    {
        // All timer handling is delegated to the shared utility.
        UIControlUtilities.HandleTimerEvent(m_Timer);            
    }

    /// <summary>
    /// To handle check box state change
    /// </summary>
    /// <param name="sender">Control that generated the event</param>
    /// <param name="e">Event arguments</param>
    private void OnChkBoxValueChanged(object sender, System.EventArgs e)
    {
        // Senders that are not check boxes are ignored entirely, including the icon refresh and
        // validation.
        System.Windows.Forms.CheckBox control = sender as System.Windows.Forms.CheckBox;
        if (null != control)
        {
            // The Tag set in AssociateControlsWithParameters selects the property to write. String
            // == compares contents, not references.
            string tag = control.Tag as string;
            if (PSetAnalysisReportSettings.KeyShowUserChromatograms == tag)
            {
                // Parent flags cascade. Clearing user chromatograms also clears the chromatogram
                // peak table and signal-to-noise flags and disables their boxes. Checking the
                // parent again only re-enables the dependents, which stay unchecked. Example: with
                // both tables checked, unchecking and then rechecking the parent leaves the parent
                // true and both tables false.
                m_CurrentParamSet.ShowUserChromatograms = control.Checked;
                if (!(m_CurrentParamSet.ShowUserChromatograms))
                {
                    m_CurrentParamSet.ShowChromPeakTables = false;
                    m_CurrentParamSet.ShowSignalToNoiseResultTables = false;
                    m_ChkBoxShowSigToNoiseTables.Enabled = false;
                    m_ChkBoxShowSigToNoiseTables.Checked = false;
                    m_ChkBoxShowChromPkTable.Enabled = false;
                    m_ChkBoxShowChromPkTable.Checked = false;
                }
                else
                {
                    m_ChkBoxShowChromPkTable.Enabled = true;
                    m_ChkBoxShowSigToNoiseTables.Enabled = true;
                }
            }
            else if (PSetAnalysisReportSettings.KeyShowUserSpectra == tag)
            {
                // The same cascade for user spectra and its spectrum peak table.
                m_CurrentParamSet.ShowUserSpectra = control.Checked;
                if (!(m_CurrentParamSet.ShowUserSpectra))
                {
                    m_CurrentParamSet.ShowSpecPeakTables = false;
                    m_ChkBoxShowSpecPkTable.Checked = false;
                    m_ChkBoxShowSpecPkTable.Enabled = false;
                }
                else
                {
                    m_ChkBoxShowSpecPkTable.Enabled = true;
                }
            }
            else if (PSetAnalysisReportSettings.KeyShowCpdChromatograms == tag)
            {
                // The same cascade for compound chromatograms and their peak tables.
                m_CurrentParamSet.ShowCpdChromatograms = control.Checked;
                if (!(m_CurrentParamSet.ShowCpdChromatograms))
                {
                    m_CurrentParamSet.ShowCpdChromPeakTables = false;
                    m_ChkBoxShowCpdChromPkTables.Checked = false;
                    m_ChkBoxShowCpdChromPkTables.Enabled = false;
                }
                else
                {
                    m_ChkBoxShowCpdChromPkTables.Enabled = true;
                }
            }
            else if (PSetAnalysisReportSettings.KeyShowCpdSpectra == tag)
            {
                // The same cascade for compound spectra and their peak tables.
                m_CurrentParamSet.ShowCpdSpectra = control.Checked;
                if (!(m_CurrentParamSet.ShowCpdSpectra))
                {
                    m_CurrentParamSet.ShowCpdSpectraPeakTables = false;
                    m_ChkBoxShowCpdSpectraPkTables.Checked = false;
                    m_ChkBoxShowCpdSpectraPkTables.Enabled = false;
                }
                else
                {
                    m_ChkBoxShowCpdSpectraPkTables.Enabled = true;
                }
            }
            else if (PSetAnalysisReportSettings.KeyShowChromPeakTables == tag)
            {
                // Dependent flags are written directly with no cascade; their boxes are disabled
                // whenever the parent flag is cleared.
                m_CurrentParamSet.ShowChromPeakTables = control.Checked;
            }
            else if (PSetAnalysisReportSettings.KeyShowSpecPeakTables == tag)
            {
                m_CurrentParamSet.ShowSpecPeakTables = control.Checked;
            }
            else if (PSetAnalysisReportSettings.KeyShowSignalToNoiseResultTables == tag)
            {
                m_CurrentParamSet.ShowSignalToNoiseResultTables = control.Checked;
            }
            else if (PSetAnalysisReportSettings.KeyShowCpdChromPeakTables == tag)
            {
                m_CurrentParamSet.ShowCpdChromPeakTables = control.Checked;
            }
            else if (PSetAnalysisReportSettings.KeyShowCpdSpectraPeakTables == tag)
            {
                m_CurrentParamSet.ShowCpdSpectraPeakTables = control.Checked;
            }

            // Icons are refreshed after the Enabled changes above, because that pass reads Enabled
            // to decide which dependent boxes to compare. Validation follows. Both steps run even
            // when the Tag matched no key.
            CheckForChangesAndSetIcon();

            ValidateCurrentParameterSet();
        }
    }

    #endregion

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="T:Agilent.MassMelvavelmetry.DataAnalysis.AnalysisReportSettingsUIControl"></see> and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // Only the designer components are released here; the base class handles the rest of
        // disposal.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Designer Generated Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_GrpBoxCompounds = new System.Windows.Forms.GroupBox();
        this.m_ChkBoxShowCpdSpectraPkTables = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowCpdSpectra = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowCpdChromPkTables = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowCpdChroms = new System.Windows.Forms.CheckBox();
        this.m_GrpBoxChrom = new System.Windows.Forms.GroupBox();
        this.m_ChkBoxShowChrom = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowSigToNoiseTables = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowChromPkTable = new System.Windows.Forms.CheckBox();
        this.m_GrpBoxSpectra = new System.Windows.Forms.GroupBox();
        this.m_ChkBoxShowSpecPkTable = new System.Windows.Forms.CheckBox();
        this.m_ChkBoxShowSpectra = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
        this.m_GrpBoxCompounds.SuspendLayout();
        this.m_GrpBoxChrom.SuspendLayout();
        this.m_GrpBoxSpectra.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_GrpBoxCompounds
        // 
        this.m_GrpBoxCompounds.Controls.Add(this.m_ChkBoxShowCpdSpectraPkTables);
        this.m_GrpBoxCompounds.Controls.Add(this.m_ChkBoxShowCpdSpectra);
        this.m_GrpBoxCompounds.Controls.Add(this.m_ChkBoxShowCpdChromPkTables);
        this.m_GrpBoxCompounds.Controls.Add(this.m_ChkBoxShowCpdChroms);
        this.m_GrpBoxCompounds.Location = new System.Drawing.Point(3, 176);
        this.m_GrpBoxCompounds.Name = "m_GrpBoxCompounds";
        this.m_GrpBoxCompounds.Size = new System.Drawing.Size(298, 112);
        this.m_GrpBoxCompounds.TabIndex = 5;
        this.m_GrpBoxCompounds.TabStop = false;
        this.m_GrpBoxCompounds.Text = "Compounds";
        // 
        // m_ChkBoxShowCpdSpectraPkTables
        // 
        this.m_ChkBoxShowCpdSpectraPkTables.AutoSize = true;
        this.m_ChkBoxShowCpdSpectraPkTables.Location = new System.Drawing.Point(30, 86);
        this.m_ChkBoxShowCpdSpectraPkTables.Name = "m_ChkBoxShowCpdSpectraPkTables";
        this.m_ChkBoxShowCpdSpectraPkTables.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowCpdSpectraPkTables.TabIndex = 8;
        this.m_ChkBoxShowCpdSpectraPkTables.Text = "checkBox2";
        this.m_ChkBoxShowCpdSpectraPkTables.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowCpdSpectra
        // 
        this.m_ChkBoxShowCpdSpectra.AutoSize = true;
        this.m_ChkBoxShowCpdSpectra.Location = new System.Drawing.Point(10, 64);
        this.m_ChkBoxShowCpdSpectra.Name = "m_ChkBoxShowCpdSpectra";
        this.m_ChkBoxShowCpdSpectra.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowCpdSpectra.TabIndex = 7;
        this.m_ChkBoxShowCpdSpectra.Text = "checkBox4";
        this.m_ChkBoxShowCpdSpectra.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowCpdChromPkTables
        // 
        this.m_ChkBoxShowCpdChromPkTables.AutoSize = true;
        this.m_ChkBoxShowCpdChromPkTables.Location = new System.Drawing.Point(30, 42);
        this.m_ChkBoxShowCpdChromPkTables.Name = "m_ChkBoxShowCpdChromPkTables";
        this.m_ChkBoxShowCpdChromPkTables.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowCpdChromPkTables.TabIndex = 6;
        this.m_ChkBoxShowCpdChromPkTables.Text = "checkBox1";
        this.m_ChkBoxShowCpdChromPkTables.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowCpdChroms
        // 
        this.m_ChkBoxShowCpdChroms.AutoSize = true;
        this.m_ChkBoxShowCpdChroms.Location = new System.Drawing.Point(10, 20);
        this.m_ChkBoxShowCpdChroms.Name = "m_ChkBoxShowCpdChroms";
        this.m_ChkBoxShowCpdChroms.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowCpdChroms.TabIndex = 5;
        this.m_ChkBoxShowCpdChroms.Text = "checkBox4";
        this.m_ChkBoxShowCpdChroms.UseVisualStyleBackColor = true;
        // 
        // m_GrpBoxChrom
        // 
        this.m_GrpBoxChrom.Controls.Add(this.m_ChkBoxShowChrom);
        this.m_GrpBoxChrom.Controls.Add(this.m_ChkBoxShowSigToNoiseTables);
        this.m_GrpBoxChrom.Controls.Add(this.m_ChkBoxShowChromPkTable);
        this.m_GrpBoxChrom.Location = new System.Drawing.Point(3, 3);
        this.m_GrpBoxChrom.Name = "m_GrpBoxChrom";
        this.m_GrpBoxChrom.Size = new System.Drawing.Size(298, 92);
        this.m_GrpBoxChrom.TabIndex = 0;
        this.m_GrpBoxChrom.TabStop = false;
        this.m_GrpBoxChrom.Text = "User chromatograms";
        // 
        // m_ChkBoxShowChrom
        // 
        this.m_ChkBoxShowChrom.AutoSize = true;
        this.m_ChkBoxShowChrom.Location = new System.Drawing.Point(10, 19);
        this.m_ChkBoxShowChrom.Name = "m_ChkBoxShowChrom";
        this.m_ChkBoxShowChrom.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowChrom.TabIndex = 0;
        this.m_ChkBoxShowChrom.Text = "checkBox1";
        this.m_ChkBoxShowChrom.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowSigToNoiseTables
        // 
        this.m_ChkBoxShowSigToNoiseTables.AutoSize = true;
        this.m_ChkBoxShowSigToNoiseTables.Location = new System.Drawing.Point(30, 65);
        this.m_ChkBoxShowSigToNoiseTables.Name = "m_ChkBoxShowSigToNoiseTables";
        this.m_ChkBoxShowSigToNoiseTables.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowSigToNoiseTables.TabIndex = 2;
        this.m_ChkBoxShowSigToNoiseTables.Text = "checkBox1";
        this.m_ChkBoxShowSigToNoiseTables.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowChromPkTable
        // 
        this.m_ChkBoxShowChromPkTable.AutoSize = true;
        this.m_ChkBoxShowChromPkTable.Location = new System.Drawing.Point(30, 42);
        this.m_ChkBoxShowChromPkTable.Name = "m_ChkBoxShowChromPkTable";
        this.m_ChkBoxShowChromPkTable.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowChromPkTable.TabIndex = 1;
        this.m_ChkBoxShowChromPkTable.Text = "checkBox2";
        this.m_ChkBoxShowChromPkTable.UseVisualStyleBackColor = true;
        // 
        // m_GrpBoxSpectra
        // 
        this.m_GrpBoxSpectra.Controls.Add(this.m_ChkBoxShowSpecPkTable);
        this.m_GrpBoxSpectra.Controls.Add(this.m_ChkBoxShowSpectra);
        this.m_GrpBoxSpectra.Location = new System.Drawing.Point(3, 101);
        this.m_GrpBoxSpectra.Name = "m_GrpBoxSpectra";
        this.m_GrpBoxSpectra.Size = new System.Drawing.Size(298, 69);
        this.m_GrpBoxSpectra.TabIndex = 3;
        this.m_GrpBoxSpectra.TabStop = false;
        this.m_GrpBoxSpectra.Text = "User spectra";
        // 
        // m_ChkBoxShowSpecPkTable
        // 
        this.m_ChkBoxShowSpecPkTable.AutoSize = true;
        this.m_ChkBoxShowSpecPkTable.Location = new System.Drawing.Point(30, 41);
        this.m_ChkBoxShowSpecPkTable.Name = "m_ChkBoxShowSpecPkTable";
        this.m_ChkBoxShowSpecPkTable.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowSpecPkTable.TabIndex = 4;
        this.m_ChkBoxShowSpecPkTable.Text = "checkBox3";
        this.m_ChkBoxShowSpecPkTable.UseVisualStyleBackColor = true;
        // 
        // m_ChkBoxShowSpectra
        // 
        this.m_ChkBoxShowSpectra.AutoSize = true;
        this.m_ChkBoxShowSpectra.Location = new System.Drawing.Point(10, 19);
        this.m_ChkBoxShowSpectra.Name = "m_ChkBoxShowSpectra";
        this.m_ChkBoxShowSpectra.Size = new System.Drawing.Size(80, 17);
        this.m_ChkBoxShowSpectra.TabIndex = 3;
        this.m_ChkBoxShowSpectra.Text = "checkBox5";
        this.m_ChkBoxShowSpectra.UseVisualStyleBackColor = true;
        // 
        // AnalysisReportSettingsUIControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.m_GrpBoxCompounds);
        this.Controls.Add(this.m_GrpBoxChrom);
        this.Controls.Add(this.m_GrpBoxSpectra);
        this.Name = "AnalysisReportSettingsUIControl";
        this.Size = new System.Drawing.Size(307, 295);
        this.Controls.SetChildIndex(this.m_GrpBoxSpectra, 0);
        this.Controls.SetChildIndex(this.m_GrpBoxChrom, 0);
        this.Controls.SetChildIndex(this.m_GrpBoxCompounds, 0);
        ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
        this.m_GrpBoxCompounds.ResumeLayout(false);
        this.m_GrpBoxCompounds.PerformLayout();
        this.m_GrpBoxChrom.ResumeLayout(false);
        this.m_GrpBoxChrom.PerformLayout();
        this.m_GrpBoxSpectra.ResumeLayout(false);
        this.m_GrpBoxSpectra.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
}
}
