/*
 * Edits a compound-report settings parameter set through check boxes, two sort combo boxes and two
 * zoom-padding text boxes, keeping an original set as the baseline and writing every edit into a
 * current set. The host hands both sets in through ParameterSets, which relabels the check boxes,
 * copies values into the controls, marks changed values against the original and validates the
 * current set. After that, each user edit goes through a handler that writes the new value into
 * the current set and repeats the change-marking and validation steps. Each control's Tag holds
 * its parameter key, and the handlers dispatch on it. Key presses in the padding boxes also raise
 * PartialDataChangeEvent asynchronously.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  public partial class CompoundReportSettingsUIControl : BaseUIParamControl, IParamControl
  {
    /// <summary>
    /// Baseline set: supplies the check box captions and the original value that each control's
    /// change marker is compared against; the handlers here never write to it.
    /// </summary>
    private PSetCompoundReportSettings m_OriginalParamSet;
    /// <summary>
    /// Set that the handlers write user edits into; PopulateUIControl reads it back into the
    /// controls and ValidateCurrentParameterSet checks it.
    /// </summary>
    private PSetCompoundReportSettings m_CurrentParamSet;
    /// <summary>
    /// Set after the first asynchronous partial-data event from a quiet text box, so later key
    /// presses fire no more events; only the ParameterSets setter clears it again.
    /// </summary>
    private bool m_EventRaised;
    /// <summary>
    /// Delegate behind PartialDataChangeEvent; the add and remove accessors combine into it under a
    /// lock, and ThrowPartialDataChangeEvent fires it.
    /// </summary>
    private ParamControlPartialDataEventHandler cc;
    private bool m_ShowErrorProviderIcons = true;

    /// <summary>
    /// Parameter keys of the fourteen edited values, filled once in AssociateControlsWithParameters
    /// and passed with m_ListOfControls when the current set validates.
    /// </summary>
    private List<string> m_ListOfKeys = new List<string>();
    /// <summary>
    /// The fourteen editing controls, filled in the same call as m_ListOfKeys and passed together
    /// with it.
    /// </summary>
    private List<Control> m_ListOfControls = new List<Control>();

    /// <summary>
    /// Order matters: InitializeComponent must create the controls before their Tags and event
    /// handlers can be set. m_PSets gets exactly one slot, which the ParameterSets setter fills.
    /// </summary>
    public CompoundReportSettingsUIControl()
    {
      InitializeComponent();
      AssociateControlsWithParameters();
      EnableEventHandlers();
      m_PSets = new PSetReferences[1];
    }

    #region IParamControl Members

    /// <summary>
    /// Explicit interface member; it only forwards to DoForcedValidation.
    /// </summary>
    void IParamControl.ForceValidation()
    {
      DoForcedValidation();
    }

    PSetReferences[] IParamControl.ParameterSets
    {
      get
      {
        return m_PSets;
      }
      // A null array is ignored. Otherwise the first entry whose original and current sets are
      // both PSetCompoundReportSettings is adopted and the loop stops. If no entry matches, the
      // control keeps its previous sets. The order of the refresh steps matters: labels read the
      // new original set, PopulateUIControl sets the enabled states that CheckForChangesAndSetIcon
      // consults, and validation runs last.
      set
      {
        if(value != null)
        {
          PSetCompoundReportSettings originalParamSet = null;
          PSetCompoundReportSettings currentParamSet = null;

          foreach (PSetReferences pset in value)
          {
            originalParamSet = pset.OriginalPSet as PSetCompoundReportSettings;
            if (originalParamSet != null)
            {
              currentParamSet = pset.CurrentPSet as PSetCompoundReportSettings;
              if (currentParamSet != null)
              {
                m_OriginalParamSet = originalParamSet;
                m_CurrentParamSet = currentParamSet;
                // Stores the adopted pair in the single slot allocated by the constructor, so the
                // getter returns the sets that are actually in use.
                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                SetDisplayLabels();
                PopulateUIControl();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                // A new pair of sets re-arms the one-time partial-data event in
                // ThrowPartialDataChangeEvent.
                m_EventRaised = false;
                break;
              }
            }
          }
        }
      }
    }
    
    bool IParamControl.AreParameterSetsEqual()
    {
      // Writes a trace line only when the static switch is at Info level or higher.
      Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      return AreAllParameterSetsEqual();
    }

    void IParamControl.Default()
    {
      Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      // The controls are refreshed only when the defaults were applied; on false, the controls,
      // icons and error text stay as they were.
      if (SetParameterSetsToDefault())
      {
        PopulateUIControl();
        // Error icons are cleared before the change check and validation run, so a stale error on
        // a control whose value is now valid doesn't remain.
        ResetErrorState();
        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
      }
    }

    string IParamControl.ErrorMessage
    {
      get
      {
        return m_ErrorInfo;
      }
    }

    bool IParamControl.IsCurrentSetValid()
    {
      Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      return AreCurrentSetsValid();
    }

    void IParamControl.Reset()
    {
      Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

      // Same refresh sequence as Default, here used after ResetUIControl succeeds; nothing is
      // refreshed when it returns false.
      if (ResetUIControl())
      {
        PopulateUIControl();
        ResetErrorState();
        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
      }
    }

    #region IParamControl Members obsolete members which will be removed

    /// <summary>
    /// Both legacy single-set properties throw on any access, so callers must use ParameterSets
    /// instead.
    /// </summary>
    IParameterSet IParamControl.CurrentParameterSet
    {
      get
      {
        throw new System.NotImplementedException();
      }
      set
      {
        throw new System.NotImplementedException();
      }
    }

    IParameterSet IParamControl.OriginalParameterSet
    {
      get
      {
        throw new System.NotImplementedException();
      }
      set
      {
        throw new System.NotImplementedException();
      }
    }

    #endregion

    /// <summary>
    /// Only stores the flag; the validation and icon code in this class doesn't consult it.
    /// </summary>
    bool IParamControl.ShowErrorProviderIcons
    {
      get
      {
        return this.m_ShowErrorProviderIcons;
      }
      set
      {
        this.m_ShowErrorProviderIcons = value;
      }
    }

    /// <summary>
    /// Custom accessors that serialize subscribing and unsubscribing on this instance, so
    /// concurrent additions and removals don't lose a handler from cc.
    /// </summary>
    public event ParamControlPartialDataEventHandler PartialDataChangeEvent
    {
      add
      {
        lock (this)
        {
          cc += value;
        }
      }
      remove
      {
       lock (this)
        {
          cc -= value;
        }
      }
    }

    #endregion

    /// <summary>
    /// Ties each control to its parameter key. The Tag is what OnChkBoxClicked and
    /// OnComboBoxValueChanged read to decide which property to set. The two lists built here are
    /// handed over together when the current set validates.
    /// </summary>
    private void AssociateControlsWithParameters()
    {
      m_ChkBoxShowCpdTable.Tag            = PSetCompoundReportSettings.KeyShowCompoundTable;
      m_ComboSortBy.Tag                   = PSetCompoundReportSettings.KeySortCpdTableBy;
      m_ComboSortOrder.Tag                = PSetCompoundReportSettings.KeySortIncreasing;
      m_ChkBoxShowCpdChroms.Tag           = PSetCompoundReportSettings.KeyShowCpdChroms;
      m_ChkBoxShowFullMSSpec.Tag          = PSetCompoundReportSettings.KeyShowFullMSSpectrum;      
      m_ChkBoxShowMSPkTable.Tag           = PSetCompoundReportSettings.KeyShowMSPeakTable;
      m_ChkBoxShowPredIsotopeTable.Tag    = PSetCompoundReportSettings.KeyShowPredictedIsotopeTable;
      m_ChkBoxShowZoomedSpec.Tag          = PSetCompoundReportSettings.KeyShowZoomedInMSSpectrum;
      m_TxtBoxZoomLmtLeft.Tag             = PSetCompoundReportSettings.KeyLeftZoomPadding;
      m_TxtBoxZoomLmtRight.Tag            = PSetCompoundReportSettings.KeyRightZoomPadding;
      m_ChkBoxOverlay.Tag                 = PSetCompoundReportSettings.KeyOverlayIsotopePredictions;
      m_ChkBoxShowFullMSMSSpec.Tag        = PSetCompoundReportSettings.KeyShowFullMSMSSpectrum;
      m_ChkBoxShowMSMSPkTable.Tag         = PSetCompoundReportSettings.KeyShowMSMSPeakTable;
      m_ChkBoxShowUserChroms.Tag          = PSetCompoundReportSettings.KeyShowUserChromatograms;
       
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowCompoundTable);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeySortCpdTableBy);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeySortIncreasing);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowCpdChroms);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowFullMSSpectrum);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowMSPeakTable);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowZoomedInMSSpectrum);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowPredictedIsotopeTable);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyLeftZoomPadding);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyRightZoomPadding);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyOverlayIsotopePredictions);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowFullMSMSSpectrum);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowMSMSPeakTable);
      m_ListOfKeys.Add(PSetCompoundReportSettings.KeyShowUserChromatograms);

      m_ListOfControls.Add(m_ChkBoxShowCpdTable);
      m_ListOfControls.Add(m_ComboSortBy);
      m_ListOfControls.Add(m_ComboSortOrder);
      m_ListOfControls.Add(m_ChkBoxShowCpdChroms);
      m_ListOfControls.Add(m_ChkBoxShowFullMSSpec);
      m_ListOfControls.Add(m_ChkBoxShowMSPkTable);
      m_ListOfControls.Add(m_ChkBoxShowPredIsotopeTable);
      m_ListOfControls.Add(m_ChkBoxShowZoomedSpec);
      m_ListOfControls.Add(m_TxtBoxZoomLmtLeft);
      m_ListOfControls.Add(m_TxtBoxZoomLmtRight);
      m_ListOfControls.Add(m_ChkBoxOverlay);
      m_ListOfControls.Add(m_ChkBoxShowFullMSMSSpec);
      m_ListOfControls.Add(m_ChkBoxShowMSMSPkTable);
      m_ListOfControls.Add(m_ChkBoxShowUserChroms);
    }

    /// <summary>
    /// Replaces the placeholder captions set by the designer with the DisplayName of each Boolean
    /// parameter from the original set. The combo boxes and text boxes keep their fixed designer
    /// labels. This must run after m_OriginalParamSet is assigned.
    /// </summary>
    private void SetDisplayLabels()
    {
      m_ChkBoxShowCpdTable.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowCompoundTable].DisplayName;
      m_ChkBoxShowCpdChroms.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowCpdChroms].DisplayName;
      m_ChkBoxShowFullMSSpec.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowFullMSSpectrum].DisplayName;
      m_ChkBoxShowMSPkTable.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowMSPeakTable].DisplayName;
      m_ChkBoxShowPredIsotopeTable.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowPredictedIsotopeTable].DisplayName;
      m_ChkBoxShowZoomedSpec.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowZoomedInMSSpectrum].DisplayName;
      m_ChkBoxOverlay.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyOverlayIsotopePredictions].DisplayName;
      m_ChkBoxShowFullMSMSSpec.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowFullMSMSSpectrum].DisplayName;
      m_ChkBoxShowMSMSPkTable.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowMSMSPeakTable].DisplayName;
      m_ChkBoxShowUserChroms.Text = m_OriginalParamSet[PSetCompoundReportSettings.KeyShowUserChromatograms].DisplayName;
    }

    /// <summary>
    /// Handlers for check boxes use Click, which a CheckBox raises after it has toggled Checked, so
    /// OnChkBoxClicked reads the new state. Setting Checked in code doesn't raise Click. Text boxes
    /// commit on Validating and report typing through KeyPress.
    /// </summary>
    private void EnableEventHandlers()
    {
      m_ChkBoxShowCpdTable.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowCpdChroms.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowFullMSSpec.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowMSPkTable.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowPredIsotopeTable.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowZoomedSpec.Click +=new EventHandler(OnChkBoxClicked);
      m_TxtBoxZoomLmtLeft.KeyPress +=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
      m_TxtBoxZoomLmtRight.KeyPress +=new KeyPressEventHandler(ThrowPartialDataChangeEvent);
      m_TxtBoxZoomLmtLeft.Validating +=new CancelEventHandler(OnTxtBoxValidating);
      m_TxtBoxZoomLmtRight.Validating +=new CancelEventHandler(OnTxtBoxValidating);
      m_ChkBoxOverlay.Click +=new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowFullMSMSSpec.Click += new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowUserChroms.Click += new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowMSMSPkTable.Click +=new EventHandler(OnChkBoxClicked);
      m_ComboSortBy.SelectedIndexChanged +=new EventHandler(OnComboBoxValueChanged);
      m_ComboSortOrder.SelectedIndexChanged +=new EventHandler(OnComboBoxValueChanged);
      m_ComboSortOrder.EnabledChanged +=new EventHandler(OnControlEnableChanged);
      m_ComboSortBy.EnabledChanged +=new EventHandler(OnControlEnableChanged);
      m_TxtBoxZoomLmtLeft.EnabledChanged +=new EventHandler(OnControlEnableChanged);
      m_TxtBoxZoomLmtRight.EnabledChanged +=new EventHandler(OnControlEnableChanged);
      // Group-box mouse-downs are routed to OnMouseDownOnControl so that a press inside a group
      // box is re-raised on this control.
      m_Timer.Tick +=new EventHandler(OnTimerTick);
      m_GrpBoxChromatograms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxCpdTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxMSMSSpectrum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxMSSpectrum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
    }

    /// <summary>
    /// Removing with a freshly created delegate works because delegates compare equal when they
    /// have the same target and method. Each handler added in EnableEventHandlers is removed here.
    /// </summary>
    private void DisableEventHandlers()
    {
      m_ChkBoxShowCpdTable.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowCpdChroms.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowFullMSSpec.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowMSPkTable.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowUserChroms.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowPredIsotopeTable.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowZoomedSpec.Click -= new EventHandler(OnChkBoxClicked);
      m_TxtBoxZoomLmtLeft.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
      m_TxtBoxZoomLmtRight.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
      m_TxtBoxZoomLmtLeft.Validating -= new CancelEventHandler(OnTxtBoxValidating);
      m_TxtBoxZoomLmtRight.Validating -= new CancelEventHandler(OnTxtBoxValidating);
      m_ChkBoxOverlay.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowFullMSMSSpec.Click -= new EventHandler(OnChkBoxClicked);
      m_ChkBoxShowMSMSPkTable.Click -= new EventHandler(OnChkBoxClicked); 
      m_ComboSortBy.SelectedIndexChanged -= new EventHandler(OnComboBoxValueChanged);
      m_ComboSortOrder.SelectedIndexChanged -= new EventHandler(OnComboBoxValueChanged);
      m_ComboSortOrder.EnabledChanged -= new EventHandler(OnControlEnableChanged);
      m_ComboSortBy.EnabledChanged -= new EventHandler(OnControlEnableChanged);
      m_TxtBoxZoomLmtLeft.EnabledChanged -= new EventHandler(OnControlEnableChanged);
      m_TxtBoxZoomLmtRight.EnabledChanged -= new EventHandler(OnControlEnableChanged);
      m_Timer.Tick -= new EventHandler(OnTimerTick);
      m_GrpBoxChromatograms.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxCpdTable.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxMSMSSpectrum.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
      m_GrpBoxMSSpectrum.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnMouseDownOnControl);
    }

    /// <summary>
    /// Populate the UI Controls with the value of the parameter set properties
    /// </summary>
    private void PopulateUIControl()
    {
      // With no current set, the method does nothing, so calling it before ParameterSets is
      // assigned leaves the controls untouched.
      if (m_CurrentParamSet != null)
      {
        // Handlers are detached so that filling the combo boxes, whose SelectedIndexChanged would
        // write back into the current set and refresh the icons, isn't treated as a user edit.
        DisableEventHandlers();

        m_ChkBoxShowCpdTable.Checked      = m_CurrentParamSet.ShowCompoundTable;
        EnumParameter<ResultAttribute> sortCpdAttr= m_CurrentParamSet[PSetCompoundReportSettings.KeySortCpdTableBy] as EnumParameter<ResultAttribute>;
        // The sort-by list is rebuilt only when the parameter restricts values to a choice list.
        // Otherwise the existing items are kept. The cast assumes the parameter is an
        // EnumParameter of ResultAttribute; if it isn't, the as-cast yields null and this line
        // throws.
        if(sortCpdAttr.RestrictValueToChoices)
        {
          ResultAttribute[] attrVals = sortCpdAttr.ValueChoices;
          m_ComboSortBy.Items.Clear();
          for(int i=0; i<attrVals.Length; i++)
          {
            // The item strings must match the ones built in OnComboBoxValueChanged, which uses the
            // same formatting arguments to map a selection back to an enum value.
            string enumVal = BaseUtilities.GetEnumString(attrVals[i], DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
            m_ComboSortBy.Items.Add(enumVal);
          }
        }
        m_ComboSortBy.SelectedItem        = BaseUtilities.GetEnumString(m_CurrentParamSet.SortCpdTableBy, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
        
        // Index 0 is always "Increasing" and index 1 is always "Decreasing". For example,
        // SortIncreasing false selects index 1, and OnComboBoxValueChanged maps that text back to
        // false.
        m_ComboSortOrder.Items.Clear();
        m_ComboSortOrder.Items.Add("Increasing");
        m_ComboSortOrder.Items.Add("Decreasing");
        if (m_CurrentParamSet.SortIncreasing)
        {
          m_ComboSortOrder.SelectedIndex = 0;
        }
        else
        {
          m_ComboSortOrder.SelectedIndex = 1;
        }
        m_ChkBoxShowCpdChroms.Checked     = m_CurrentParamSet.ShowCpdChroms;
        m_ChkBoxShowFullMSSpec.Checked    = m_CurrentParamSet.ShowFullMSSpectrum;
        m_ChkBoxShowMSPkTable.Checked     = m_CurrentParamSet.ShowMSPeakTable;
        m_ChkBoxShowPredIsotopeTable.Checked = m_CurrentParamSet.ShowPredictedIsotopeTable;
        m_ChkBoxShowZoomedSpec.Checked    = m_CurrentParamSet.ShowZoomedInMSSpectrum;
        // The padding boxes show the parameter's ValueString rather than a number formatted here,
        // so the text uses the same form that CheckForChangesAndSetIcon compares against.
        m_TxtBoxZoomLmtLeft.Text          = m_CurrentParamSet[PSetCompoundReportSettings.KeyLeftZoomPadding].ValueString;
        m_TxtBoxZoomLmtRight.Text         = m_CurrentParamSet[PSetCompoundReportSettings.KeyRightZoomPadding].ValueString;
        m_ChkBoxOverlay.Checked           = m_CurrentParamSet.OverlayIsotopePredictions;
        m_ChkBoxShowMSMSPkTable.Checked   = m_CurrentParamSet.ShowMSMSPeakTable;
        m_ChkBoxShowFullMSMSSpec.Checked  = m_CurrentParamSet.ShowFullMSMSSpectrum;
        m_ChkBoxShowUserChroms.Checked    = m_CurrentParamSet.ShowUserChromatograms;

        // Enabled states are set after the handlers are reattached. This lets
        // OnControlEnableChanged clear the icons of any control that becomes disabled.
        EnableEventHandlers();

        // The sort combos follow the compound-table flag. The padding boxes and the overlay box
        // follow the zoomed-spectrum flag.
        m_ComboSortOrder.Enabled = m_CurrentParamSet.ShowCompoundTable;
        m_ComboSortBy.Enabled = m_CurrentParamSet.ShowCompoundTable;
        m_TxtBoxZoomLmtLeft.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
        m_TxtBoxZoomLmtRight.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
        m_ChkBoxOverlay.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
      }
    }

    /// <summary>
    /// Check for changes between the original and current parameter set.
    /// </summary>
    private void CheckForChangesAndSetIcon()
    {
      
      string newValue = String.Empty;
      // For each control, newValue is the original parameter value rendered the way the control
      // shows it ("Checked" or "Unchecked", the enum display string, "Increasing" or "Decreasing",
      // or ValueString). It is passed with both sets to the shared helper. Each as-cast assumes
      // the keyed parameter has the stated type; otherwise the cast yields null and .Value throws.
      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowCompoundTable] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowCpdTable, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowUserChromatograms] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet,
        m_OriginalParamSet,
        m_ChkBoxShowUserChroms,
        m_ErrorProvider,
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      newValue = BaseUtilities.GetEnumString(m_OriginalParamSet.SortCpdTableBy, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
      // The sort and padding controls are compared only while enabled. When they are disabled,
      // OnControlEnableChanged has already cleared their icons, and this keeps the icons from
      // coming back. The overlay check box, in contrast, is compared even while it is disabled.
      if (m_ComboSortBy.Enabled)
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(
          m_CurrentParamSet,
          m_OriginalParamSet,
          m_ComboSortBy,
          m_ErrorProvider,
          m_ChangeProvider,
          m_WarningProvider,
          newValue,
          m_ToolTip);
      }

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeySortIncreasing] as BoolParameter).Value)
        newValue = "Increasing";
      else
        newValue = "Decreasing";

      if (m_ComboSortOrder.Enabled)
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(
          m_CurrentParamSet, 
          m_OriginalParamSet, 
          m_ComboSortOrder, 
          m_ErrorProvider, 
          m_ChangeProvider,
          m_WarningProvider,
          newValue,
          m_ToolTip);
      }

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowCpdChroms] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowCpdChroms, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowFullMSSpectrum] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowFullMSSpec, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowMSPeakTable] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowMSPkTable, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowPredictedIsotopeTable] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowPredIsotopeTable, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowZoomedInMSSpectrum] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowZoomedSpec, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      // ValueString of the original DoubleParameter, so the comparison text matches what
      // PopulateUIControl put into the box.
      newValue = (m_OriginalParamSet[PSetCompoundReportSettings.KeyLeftZoomPadding] as DoubleParameter).ValueString;
      if (m_TxtBoxZoomLmtLeft.Enabled)
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(
          m_CurrentParamSet, 
          m_OriginalParamSet, 
          m_TxtBoxZoomLmtLeft, 
          m_ErrorProvider, 
          m_ChangeProvider,
          m_WarningProvider,
          newValue,
          m_ToolTip);
      }

      newValue = (m_OriginalParamSet[PSetCompoundReportSettings.KeyRightZoomPadding] as DoubleParameter).ValueString;
      if (m_TxtBoxZoomLmtRight.Enabled)
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(
          m_CurrentParamSet, 
          m_OriginalParamSet, 
          m_TxtBoxZoomLmtRight, 
          m_ErrorProvider, 
          m_ChangeProvider,
          m_WarningProvider,
          newValue,
          m_ToolTip);
      }

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyOverlayIsotopePredictions] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxOverlay, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowFullMSMSSpectrum] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowFullMSMSSpec, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);

      if ((m_OriginalParamSet[PSetCompoundReportSettings.KeyShowMSMSPeakTable] as BoolParameter).Value)
        newValue = "Checked";
      else
        newValue = "Unchecked";
      UIControlUtilities.CheckForChangedParamAndSetIcon(
        m_CurrentParamSet, 
        m_OriginalParamSet, 
        m_ChkBoxShowMSMSPkTable, 
        m_ErrorProvider, 
        m_ChangeProvider,
        m_WarningProvider,
        newValue,
        m_ToolTip);
    }

    /// <summary>
    /// Reset the error state for all the controls
    /// </summary>
    private void ResetErrorState()
    {
      // Covers the same fourteen editing controls as m_ListOfControls, in a different order, and
      // clears only the error provider's marks.
      Control[] controls = new Control[]
                {
                  m_ChkBoxShowCpdTable,
                  m_ChkBoxShowCpdChroms,
                  m_ChkBoxShowFullMSSpec,
                  m_ChkBoxShowMSPkTable,
                  m_ChkBoxShowPredIsotopeTable,
                  m_ChkBoxShowZoomedSpec,
                  m_TxtBoxZoomLmtRight,
                  m_TxtBoxZoomLmtLeft,
                  m_ChkBoxOverlay,
                  m_ChkBoxShowFullMSMSSpec,
                  m_ChkBoxShowMSMSPkTable,
                  m_ComboSortBy,
                  m_ComboSortOrder,
                  m_ChkBoxShowUserChroms
                };
      UIControlUtilities.ResetErrorState( controls, m_ErrorProvider);
    }

    /// <summary>
    /// Clears the error, change and warning markers and the tooltip for a single control.
    /// </summary>
    private void ClearIcons(System.Windows.Forms.Control control)
    {
      UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider
        , m_ToolTip
        );
    }

    private void ValidateCurrentParameterSet()
    {
      // If the whole set validates, the shared helper updates error and warning marks from the two
      // lists. Otherwise each control is processed in turn, and the message text accumulates in
      // m_ErrorInfo through the ref argument, which IParamControl.ErrorMessage returns.
      if (m_CurrentParamSet.Validate())
      {
        UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
      }
      else
      {
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdTable, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboSortBy, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboSortOrder, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowCpdChroms, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowFullMSSpec, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowMSPkTable, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowPredIsotopeTable, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowZoomedSpec, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TxtBoxZoomLmtLeft, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TxtBoxZoomLmtRight, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxOverlay, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowFullMSMSSpec, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowMSMSPkTable, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
        UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxShowUserChroms, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo
          , m_ToolTip
          );
      }
    }

    #region Event Handlers

    /// <summary>
    /// Only the transition to disabled clears icons. Re-enabling restores nothing by itself; the
    /// next CheckForChangesAndSetIcon call marks the control again.
    /// </summary>
    private void OnControlEnableChanged(Object sender, EventArgs e)
    {
      Control control = sender as Control;
      if (control != null && !control.Enabled)
      {
        ClearIcons(control);
      }
    }

    /// <summary>
    /// The helper parses the text box into the current set and receives the CancelEventArgs, so it
    /// can decide whether focus may leave. Icons and validation are refreshed only when it reports
    /// success.
    /// </summary>
    private void OnTxtBoxValidating(object sender, CancelEventArgs e)
    {
      if (UIControlUtilities.AssignValueToParameter(
          sender, m_CurrentParamSet, m_WarningProvider, m_Timer, m_ChangeProvider, m_ErrorProvider, m_ErrorInfo, e
          , m_ToolTip
          ))
      {
        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
      }
    }

    /// <summary>
    /// Dispatches on the parameter key in the Tag. A sender that isn't a CheckBox, or a key that
    /// matches no branch, writes nothing, but the icons and validation are still refreshed.
    /// </summary>
    private void OnChkBoxClicked(object sender, EventArgs e)
    {
      CheckBox checkBox = sender as CheckBox;
      if (checkBox != null)
      {
        string key = Convert.ToString(checkBox.Tag);
        // For example, unchecking the compound table sets ShowCompoundTable to false and disables
        // both sort combos. Their EnabledChanged then clears their icons, and
        // CheckForChangesAndSetIcon below skips them.
        if (key.Equals(PSetCompoundReportSettings.KeyShowCompoundTable))
        {
          m_CurrentParamSet.ShowCompoundTable = checkBox.Checked;
          m_ComboSortBy.Enabled = m_CurrentParamSet.ShowCompoundTable;
          m_ComboSortOrder.Enabled = m_CurrentParamSet.ShowCompoundTable;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowCpdChroms))
        {
          m_CurrentParamSet.ShowCpdChroms = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowFullMSSpectrum))
        {
          m_CurrentParamSet.ShowFullMSSpectrum = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowMSPeakTable))
        {
          m_CurrentParamSet.ShowMSPeakTable = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowPredictedIsotopeTable))
        {
          m_CurrentParamSet.ShowPredictedIsotopeTable = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowZoomedInMSSpectrum))
        {
          // The padding boxes and the overlay box depend on the zoomed spectrum, so they are
          // switched together with it, just as in PopulateUIControl.
          m_CurrentParamSet.ShowZoomedInMSSpectrum = checkBox.Checked;
          m_TxtBoxZoomLmtLeft.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
          m_TxtBoxZoomLmtRight.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
          m_ChkBoxOverlay.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyOverlayIsotopePredictions))
        {
          m_CurrentParamSet.OverlayIsotopePredictions = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowFullMSMSSpectrum))
        {
          m_CurrentParamSet.ShowFullMSMSSpectrum = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowMSMSPeakTable))
        {
          m_CurrentParamSet.ShowMSMSPeakTable = checkBox.Checked;
        }
        else if (key.Equals(PSetCompoundReportSettings.KeyShowUserChromatograms))
        {
          m_CurrentParamSet.ShowUserChromatograms = checkBox.Checked;
        }
      }

      CheckForChangesAndSetIcon();
      ValidateCurrentParameterSet();
    }

    /// <summary>
    /// Re-raises a group-box mouse-down as this control's MouseDown. The coordinates in e remain
    /// relative to the group box that was clicked, not to this control.
    /// </summary>
    private void OnMouseDownOnControl(Object sender, MouseEventArgs e)
    {
      base.OnMouseDown(e);
    }

    /// <summary>
    /// The button Tag chooses one of the three presets. Any other Tag applies no preset, but the
    /// controls are still resynced from the current set. Unlike PopulateUIControl, handlers stay
    /// attached here, so the combo selections raise OnComboBoxValueChanged, which writes the same
    /// values back and refreshes. The sort-by item list isn't rebuilt here.
    /// </summary>
    private void OnBtnClicked(Object sender, EventArgs e)
    {
      Button button = sender as Button;
      string selectedReportType = Convert.ToString(button.Tag);
      if (selectedReportType.Equals("Simple"))
        m_CurrentParamSet.PresetSimpleSelections();
      else if (selectedReportType.Equals("Standard"))
        m_CurrentParamSet.PresetStandardSelections();
      else if (selectedReportType.Equals("Detailed"))
        m_CurrentParamSet.PresetDetailedSelections();

      m_ChkBoxShowCpdTable.Checked = m_CurrentParamSet.ShowCompoundTable;
      m_ComboSortBy.SelectedItem = BaseUtilities.GetEnumString(m_CurrentParamSet.SortCpdTableBy, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
      if (m_CurrentParamSet.SortIncreasing)
      {
        m_ComboSortOrder.SelectedIndex = 0;
      }
      else
      {
        m_ComboSortOrder.SelectedIndex = 1;
      }
      m_ChkBoxShowCpdChroms.Checked = m_CurrentParamSet.ShowCpdChroms;
      m_ChkBoxShowFullMSSpec.Checked = m_CurrentParamSet.ShowFullMSSpectrum;
      m_ChkBoxShowMSPkTable.Checked = m_CurrentParamSet.ShowMSPeakTable;
      m_ChkBoxShowPredIsotopeTable.Checked = m_CurrentParamSet.ShowPredictedIsotopeTable;
      m_ChkBoxShowZoomedSpec.Checked = m_CurrentParamSet.ShowZoomedInMSSpectrum;
      m_TxtBoxZoomLmtLeft.Text = m_CurrentParamSet[PSetCompoundReportSettings.KeyLeftZoomPadding].ValueString;
      m_TxtBoxZoomLmtRight.Text = m_CurrentParamSet[PSetCompoundReportSettings.KeyRightZoomPadding].ValueString;
      m_ChkBoxOverlay.Checked = m_CurrentParamSet.OverlayIsotopePredictions;
      m_ChkBoxShowMSMSPkTable.Checked = m_CurrentParamSet.ShowMSMSPeakTable;
      m_ChkBoxShowFullMSMSSpec.Checked = m_CurrentParamSet.ShowFullMSMSSpectrum;
      m_ChkBoxShowUserChroms.Checked = m_CurrentParamSet.ShowUserChromatograms;

      // The enabled states are reapplied after the preset, because a preset can change either
      // controlling flag.
      m_ComboSortOrder.Enabled = m_CurrentParamSet.ShowCompoundTable;
      m_ComboSortBy.Enabled = m_CurrentParamSet.ShowCompoundTable;
      m_TxtBoxZoomLmtLeft.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
      m_TxtBoxZoomLmtRight.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;
      m_ChkBoxOverlay.Enabled = m_CurrentParamSet.ShowZoomedInMSSpectrum;

      CheckForChangesAndSetIcon();
      ValidateCurrentParameterSet();
    }

    /// <summary>
    /// All timer handling is delegated to the shared helper with this control's timer.
    /// </summary>
    private void OnTimerTick(object sender, EventArgs e)
    {
      UIControlUtilities.HandleTimerEvent(m_Timer);
    }

    /// <summary>
    /// While the text box shows an error or a warning, each key press clears the markers and fires
    /// the event. On a quiet box, the event fires only for the first key press after the sets were
    /// assigned; m_EventRaised then suppresses it. The event is raised asynchronously on cc with
    /// empty arguments.
    /// </summary>
    private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
    {
      Control control = sender as Control;
      if (m_ErrorProvider.GetError(control) != string.Empty || m_WarningProvider.GetError(control) != string.Empty)
      {
        ClearIcons(control);
        EventHelper.FireEventAsynchronously(cc, this, EventArgs.Empty);
         
      }
      else
      {
        if (!m_EventRaised)
        {
          EventHelper.FireEventAsynchronously(cc, this, EventArgs.Empty);
          m_EventRaised = true;
        }
      }
    }

    /// <summary>
    /// The selected text is converted before the null check, so an empty selection becomes an empty
    /// string and matches no branch. Either way, the icons and validation are refreshed at the end.
    /// </summary>
    private void OnComboBoxValueChanged(object sender, EventArgs e)
    {
      ComboBox comboBox = sender as ComboBox;
      string selectedItem = Convert.ToString(comboBox.SelectedItem);
      if (comboBox != null)
      {
        string key = Convert.ToString(comboBox.Tag);
        if (key.Equals(PSetCompoundReportSettings.KeySortCpdTableBy))
        {
          string sortAttrVal;
          // Maps the display text back to an enum by comparing it with the formatted strings of
          // four specific values, in a fixed order. Text matching none of them leaves
          // SortCpdTableBy unchanged.
          sortAttrVal = BaseUtilities.GetEnumString(ResultAttribute.CompoundName, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
          if (selectedItem == sortAttrVal)
            m_CurrentParamSet.SortCpdTableBy = ResultAttribute.CompoundName;
          else
          {
            sortAttrVal = BaseUtilities.GetEnumString(ResultAttribute.RetentionTime, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
            if (selectedItem == sortAttrVal)
              m_CurrentParamSet.SortCpdTableBy = ResultAttribute.RetentionTime;
            else
            {
              sortAttrVal = BaseUtilities.GetEnumString(ResultAttribute.Volume, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
              if (selectedItem == sortAttrVal)
                m_CurrentParamSet.SortCpdTableBy = ResultAttribute.Volume;
              else
              {
                sortAttrVal = BaseUtilities.GetEnumString(ResultAttribute.CompoundCategory, DataValueType.ValueName, StringType.Logical, StringCasing.FirstUpper, true);
                if (selectedItem == sortAttrVal)
                  m_CurrentParamSet.SortCpdTableBy = ResultAttribute.CompoundCategory;
              }
            }
          }
        }
        else if (key.Equals(PSetCompoundReportSettings.KeySortIncreasing))
        {
          // Compares against the same two literals that PopulateUIControl adds; any other text
          // leaves SortIncreasing unchanged.
          if (selectedItem.Equals("Increasing"))
          {
            m_CurrentParamSet.SortIncreasing = true;
          }
          else if (selectedItem.Equals("Decreasing"))
          {
            m_CurrentParamSet.SortIncreasing = false;
          }
        }

        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
      }
    }
    #endregion
  }
}
