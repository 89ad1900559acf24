/*
 * Hosts a retention-time range editor that lets the user choose between the entire run and typed
 * comma-separated min-max ranges, and keeps a current parameter set in step with the UI. The
 * ParameterSets setter must be called first: it captures the original and current
 * PSetTimeRangeCollection, fills the controls and validates. From then on, radio clicks and
 * text-box Validating write back into the current set. Each edit then refreshes the change icons
 * against the original set and revalidates the current set. Default and Reset go through the same
 * populate, refresh and validate sequence. Text changes raise PartialDataChangeEvent
 * asynchronously so the container learns of edits before validation.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Agilent.MassMelvavelmetry.DataAnalysis;

  using Agilent.MassMelvavelmetry;

  #region RetentionTimeUIControl
  /// <summary>
  /// This is the User interface control for Retention Time Ranges 
  /// </summary>  
  public class RetentionTimeUIControl : BaseUIParamControl, IParamControl
  {
    /// <summary>
    /// Static switch shared by all instances; TraceInfo gates the Start/Finish lines around methods
    /// and TraceError gates the lines written when an exception is caught.
    /// </summary>
    private static System.Diagnostics.TraceSwitch ts =
      new System.Diagnostics.TraceSwitch("RetentionTimeUIControl", "RetentionTimeUIControl debugging");

    /// <summary>
    /// Tooltip restored on the text box whenever it is enabled and shows no change or error
    /// message.
    /// </summary>
    private const string m_RangeFormatTooltip = "Enter range(s) in comma separated format: 200-256, 340";

    private PSetTimeRangeCollection m_CurrentParamSet;
    private PSetTimeRangeCollection m_OriginalParamSet;

    /// <summary>
    /// Only stored and returned through IParamControl.ShowErrorProviderIcons; nothing in this class
    /// reads it otherwise.
    /// </summary>
    private bool m_ShowErrorProviderIcons = true;
    /// <summary>
    /// One-shot flag for PartialDataChangeEvent: once set, plain text changes stop firing the event
    /// until the ParameterSets setter clears it again.
    /// </summary>
    private bool m_EventRaised;

    private GroupBox m_GrpBox;
    private RadioButton m_RadioBtnSelectedRanges;
    private RadioButton m_RadioBtnEntireRun;
    private TextBox m_TextBoxRetentionTimeRanges;


    /// <summary>
    /// Initializes the User interface of RetentionTimeUIControl
    /// </summary>
    public RetentionTimeUIControl()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        // Must run first, because the child controls are created here and the following lines tag
        // them and attach handlers.
        InitializeComponent();

        AssociateControlsWithParamters();

        m_TextBoxRetentionTimeRanges.Validating += new CancelEventHandler(this.OnRetentionTimeRangesValidating);
        m_Timer.Tick += new EventHandler(m_Timer_Tick);

        // Single slot that the ParameterSets setter fills with the chosen original/current pair.
        m_PSets = new PSetReferences[1];
        m_TextBoxRetentionTimeRanges.TextChanged += new EventHandler(ThrowPartialDataChangeEvent);
        m_RadioBtnEntireRun.Click += new EventHandler(OnEntireRunRadioBtnClick);
        m_RadioBtnSelectedRanges.Click += new EventHandler(OnSelectedRangesBtnClick);

        m_GrpBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// Forces validation of the control
    /// </summary>    
    void IParamControl.ForceValidation()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        DoForcedValidation();
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// This Determines whether the original and current parameter sets are equal.
    /// </summary>
    /// <returns>
    /// True if the two paramter sets are the same; otherwise false.
    /// </returns>
    public bool AreParameterSetsEqual()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        // The comparison itself is done by the base class helper, not by this control.
        return this.AreAllParameterSetsEqual();
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// This method sets the default values back for the currentparamSet passsed to it.
    /// </summary>    
    public void Default()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        // The UI is only refreshed when the base helper reports that defaults were applied;
        // otherwise the controls are left untouched.
        if (this.SetParameterSetsToDefault())
        {
          this.PopulateUIControl(m_CurrentParamSet);
          this.CheckForChangesAndSetIcon();
          // Errors are cleared before revalidating so icons from the previous values don't survive
          // when the defaults are valid.
          this.ResetErrorState();
          this.ValidateCurrentParameterSet();
        }
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// This method return the ErrorMessage depending on different state.
    /// </summary>    
    public string ErrorMessage
    {
      get
      {
        // Holds whatever ProcessInvalidParameter last wrote through its ref argument during
        // ValidateCurrentParameterSet.
        return m_ErrorInfo;

      }
    }

    /// <summary>
    /// This method determines whether the current parameter set is Valid
    /// </summary>
    /// <returns>
    /// True if the current parameter is valid; otherwise false.
    /// </returns>  
    public bool IsCurrentSetValid()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        return this.AreCurrentSetsValid();
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// This method sets the current paramters to original paramters passed to it.
    /// </summary>    
    public void Reset()
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        // Same refresh sequence as Default, run only when the base helper reports that the reset
        // took place.
        if (this.ResetUIControl())
        {
          this.PopulateUIControl(m_CurrentParamSet);
          this.CheckForChangesAndSetIcon();
          this.ResetErrorState();
          this.ValidateCurrentParameterSet();
        }
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// This is the ParameterSet associated with the container
    /// </summary>    
    PSetReferences[] IParamControl.ParameterSets
    {
      get
      {
        return m_PSets;
      }
      set
      {
        // A null array is ignored and leaves the previous sets in place.
        if (value != null)
        {
          foreach (PSetReferences pset in value)
          {
            PSetTimeRangeCollection originalParamSet = pset.OriginalPSet as PSetTimeRangeCollection;
            if (originalParamSet != null)
            {
              // Only the first entry whose original and current sets are both
              // PSetTimeRangeCollection is used; the loop breaks after it, and entries of other
              // types are skipped.
              PSetTimeRangeCollection currentParamSet = pset.CurrentPSet as PSetTimeRangeCollection;
              if (currentParamSet != null)
              {
                m_OriginalParamSet = originalParamSet;
                m_CurrentParamSet = currentParamSet;
                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                this.DisplayLabels();
                this.PopulateUIControl(m_CurrentParamSet);
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
                // Cleared after PopulateUIControl because setting the text there raises
                // TextChanged, which may already have fired the event and set the flag; resetting
                // here keeps the next user edit able to notify the container.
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
      get
      {
        return m_ShowErrorProviderIcons;
      }
      set
      {
        m_ShowErrorProviderIcons = value;
      }
    }
   
   
  
    /// <summary>
    /// This event is used to inform the caller of this control regarding the
    /// control value changes
    /// </summary>

    public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
    
    #region private Methods

    private void AssociateControlsWithParamters()
    {
      // Each control's Tag holds the parameter key it edits; both radio buttons share the
      // use-ranges key because together they show one boolean.
      m_TextBoxRetentionTimeRanges.Tag = PSetTimeRangeCollection.KeyRanges;
      m_RadioBtnEntireRun.Tag = PSetTimeRangeCollection.KeyUseRanges;
      m_RadioBtnSelectedRanges.Tag = PSetTimeRangeCollection.KeyUseRanges;
    }

    private void DisplayLabels()
    {
    }

    /// <summary>
    /// This method populates the UIControl with the paramSet passed to it.
    /// </summary>    
    private void PopulateUIControl(PSetTimeRangeCollection paramSet)
    {
      // Assumes both keys exist in the set with these interfaces; the as-casts are not
      // null-checked.
      IRangeCollectionParameter timeParam = paramSet[PSetTimeRangeCollection.KeyRanges] as IRangeCollectionParameter;
      // The text is filled even when the entire-run option is selected, so switching back to
      // ranges shows the stored ranges.
      m_TextBoxRetentionTimeRanges.Text = timeParam.Value.ValueString(0, false);

      IBoolParameter bparam = paramSet[PSetTimeRangeCollection.KeyUseRanges] as IBoolParameter;
      if (bparam.Value == true)
      {
        m_RadioBtnSelectedRanges.Checked = true;
        m_TextBoxRetentionTimeRanges.Enabled = true;
        UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, m_RangeFormatTooltip);
      }
      else
      {
        m_RadioBtnEntireRun.Checked = true;
        m_TextBoxRetentionTimeRanges.Enabled = false;
        // A disabled text box is stripped of error, change and warning icons so none stays visible
        // while it cannot be edited.
        ClearIcons(m_TextBoxRetentionTimeRanges);
      }
    }

    /// <summary>
    /// This method validates the current params
    /// </summary>    
    private void ValidateCurrentParameterSet()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      try
      {
        // We have to validate because Validating
        // event is not guaranteed to occur at this point.
        if (m_CurrentParamSet.Validate())
        {
          ResetErrorState();
        }
        else
        {
          // The same invalid set is reported against each of the three controls in turn, and each
          // call can update m_ErrorInfo.
          UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextBoxRetentionTimeRanges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
          UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnEntireRun, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
          UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnSelectedRanges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
        }
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    // Clears all error state.
    private void ResetErrorState()
    { 
      // Covers every editable control, including both radio buttons, because validation may have
      // flagged any of them.
      Control[] ctrls = new Control[3] { m_TextBoxRetentionTimeRanges, m_RadioBtnEntireRun, m_RadioBtnSelectedRanges };
      UIControlUtilities.ResetErrorState(ctrls, m_ErrorProvider);
    }

    // Compares the radio button selection with the original value and sets the change icon.
    private void CheckRadioBtnChanges()
    {
      string originalValueText;
      // The original boolean picks which option label appears in the change message: true means
      // ranges were used, false means the entire run.
      IBoolParameter originalUseRanges = m_OriginalParamSet[PSetTimeRangeCollection.KeyUseRanges] as IBoolParameter;
      if (originalUseRanges.Value)
      {
        originalValueText = "Operate on retention times";
      }
      else
      {
        originalValueText = "Operate on entire run";
      }

      // Both buttons are cleared first, then only the checked one is compared, so at most one
      // radio button carries a change icon.
      ClearIcons(m_RadioBtnEntireRun);
      ClearIcons(m_RadioBtnSelectedRanges);
      if (m_RadioBtnEntireRun.Checked)
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RadioBtnEntireRun, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValueText, m_ToolTip);
      }
      else
      {
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RadioBtnSelectedRanges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalValueText, m_ToolTip);
      }
    }

    // Looks for changes in the UI. If the UI has changed, clears the current error
    // and shows the change icon.
    private void CheckForChangesAndSetIcon()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      try
      {
        //Check if any changes have been made in Radio Buttons
        CheckRadioBtnChanges();

        // Get a reference to the current and original ranges
        IRangeCollectionParameter currentRanges = m_CurrentParamSet[PSetTimeRangeCollection.KeyRanges] as IRangeCollectionParameter;
        IRangeCollectionParameter originalRanges = m_OriginalParamSet[PSetTimeRangeCollection.KeyRanges] as IRangeCollectionParameter;
        // The text box is compared only while it is enabled; with the entire-run option selected,
        // its icons are handled elsewhere.
        if (m_TextBoxRetentionTimeRanges.Enabled == true)
        {
          // Case one: the current and original ranges are both empty, which counts as no change,
          // so the change icon is cleared and the format tooltip restored.
          if (UIControlUtilities.CheckForEmptyRanges(currentRanges.Value) == UIControlUtilities.CheckForEmptyRanges(originalRanges.Value) &&
            (UIControlUtilities.CheckForEmptyRanges(currentRanges.Value) == true))
          {
            m_ChangeProvider.SetError(m_TextBoxRetentionTimeRanges, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, m_RangeFormatTooltip);
          }
          else if (!UIControlUtilities.AreMassRangesEqual(currentRanges.Value, originalRanges.Value))
          {
            // The original ranges are shown in the message, with a blank string replaced by
            // "Empty" so the text never ends in nothing.
            string valueString = originalRanges.Value.ExtendedValueString(0, false);
            if (valueString == "")
            {
              valueString = "Empty";
            }
            ClearIcons(m_TextBoxRetentionTimeRanges);
            m_ChangeProvider.SetError(m_TextBoxRetentionTimeRanges, "This value has changed. The original value was " + valueString);
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, "This value has changed. The original value was " + valueString);
          }
          else
          {
            m_ChangeProvider.SetError(m_TextBoxRetentionTimeRanges, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, m_RangeFormatTooltip);
          }
        }
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
    }

    /// <summary>
    /// Timer started by the FormatException path of the validating handler; each tick is handed to
    /// the shared helper.
    /// </summary>
    private void m_Timer_Tick(object sender, EventArgs e)
    {
      UIControlUtilities.HandleTimerEvent(m_Timer);
    }

    // Local error clearing method.
    private void ClearIcons(Control control)
    {
      UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
    }

    private void OnSelectedRangesBtnClick(object sender, EventArgs e)
    {
      // Clicks before ParameterSets has been assigned do nothing.
      if (m_CurrentParamSet != null)
      {
        IBoolParameter bparam = m_CurrentParamSet[PSetTimeRangeCollection.KeyUseRanges] as IBoolParameter;
        bparam.Value = true;
        m_TextBoxRetentionTimeRanges.Enabled = true;
        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
      }
    }

    private void OnEntireRunRadioBtnClick(object sender, EventArgs e)
    {
      EntireRunRadioBtnClickHelper();
    }

    /// <summary>
    /// Validation event handler for ranges.
    /// Recovers from errors.
    /// </summary>
    /// <param name="sender">TextBox on which validation is triggered.</param>
    /// <param name="e">Used to cancel the validation on errors.</param>
    private void OnRetentionTimeRangesValidating(object sender, CancelEventArgs e)
    {
      // While the entire-run option is selected the text is not parsed and validation always
      // succeeds.
      if (m_TextBoxRetentionTimeRanges.Enabled == true)
      {
        IRangeCollectionParameter currentRanges = m_CurrentParamSet[PSetTimeRangeCollection.KeyRanges] as IRangeCollectionParameter;
        // Trimmed, so input made only of spaces compares equal to "" and is treated as an empty
        // entry.
        string entryString = m_TextBoxRetentionTimeRanges.Text.Trim();

        // Save existing state in order to recover from any error including warnings.
        RangeCollection existingRanges = currentRanges.Value;
        // The previous collection and its text are captured before parsing so both catch blocks
        // can put them back.
        string existingString = existingRanges.ValueString(0, false);

        try
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

          // Set the range.
          RangeCollection range = CreateRangeCollection(entryString);
          // The new collection takes the unit, value type and precision of the current value, so
          // only the ranges themselves change.
          range.InitializeUnitsAndPrecision(currentRanges.Value.DataUnit, currentRanges.Value.DataValueType, currentRanges.Value.PrecisionType, currentRanges.Value.PrecisionDigits);

          currentRanges.Value = range;

          if (UIControlUtilities.CheckForEmptyRanges(currentRanges.Value))
          {
            // Clears leftover text such as " , " that parses to no ranges, keeping the box
            // consistent with the empty value.
            m_TextBoxRetentionTimeRanges.Text = "";
          }

          // If range is empty, "Operate on entire run" should be set.
          if (entryString == "")
          {
            // An empty entry parses to an empty collection without throwing and then switches the
            // control to the entire-run option.
            EntireRunRadioBtnClickHelper();
          }

          // Unchanged text only goes through warning handling; if that returns false, validation
          // is cancelled and the change and validation refresh below is skipped.
          if (entryString == existingString)
          {
            // If there's no change, only process warnings.
            if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextBoxRetentionTimeRanges))
            {
              e.Cancel = true;
              return;
            }
          }

          CheckForChangesAndSetIcon();
          ValidateCurrentParameterSet();
        }
        catch (System.FormatException)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");

          // Recover to the original valid range.
          currentRanges.Value = existingRanges;
          m_TextBoxRetentionTimeRanges.Text = existingString;
          // The allowed-limit text comes from the original set's ranges parameter and is appended
          // to the message.
          string limitString = "Value must be " + m_OriginalParamSet[PSetTimeRangeCollection.KeyRanges].LimitString(true);

          // Set error icon.
          UIControlUtilities.ClearIcons(m_TextBoxRetentionTimeRanges, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

          // Set error state.
          string offendingValue = entryString;
          if (offendingValue == "")
          {
            offendingValue = "Empty";
          }

          // A bad number is shown as a warning, not an error; the timer started below hands later
          // ticks to HandleTimerEvent.
          m_WarningProvider.SetError(m_TextBoxRetentionTimeRanges, offendingValue + " is not a valid value. " + limitString);
          UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, offendingValue + " is not a valid value. " + limitString);

          // Do not change error state on exception message. Change
          // state to warning.
          m_Timer.Enabled = true;
          m_Timer.Start();

          // Cancelling Validating keeps focus in the text box until the entry is corrected.
          e.Cancel = true;
        }
        catch (System.SystemException exc)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, exc.Message);
          // The raw text is read before it is overwritten below, so the message quotes what the
          // user typed.
          string offendingText = m_TextBoxRetentionTimeRanges.Text;
          currentRanges.Value = existingRanges;
          m_TextBoxRetentionTimeRanges.Text = existingString;

          string errorMessage;
          // Blank text gets its own message; any other text is quoted in front of the exception
          // message.
          if (offendingText.Trim().Length == 0)
          {
            errorMessage = "The field cannot be left blank. " + exc.Message;
          }
          else
          {
            errorMessage = offendingText + " is not a valid value. " + exc.Message;
          }

          // update the error provider values and tooltip.
          UIControlUtilities.UpdateControlStateOnException(m_TextBoxRetentionTimeRanges, errorMessage, m_ChangeProvider, m_ErrorProvider,
                                                            m_WarningProvider, m_ErrorInfo);
          UIControlUtilities.SetToolTip(m_ToolTip, m_TextBoxRetentionTimeRanges, errorMessage);
          e.Cancel = true;
        }
      }
    }

    /// <summary>
    /// Shared by the entire-run click and by an empty entry in the validating handler, which is why
    /// it sets Checked itself rather than relying on a click.
    /// </summary>
    private void EntireRunRadioBtnClickHelper()
    {
      if (m_CurrentParamSet != null)
      {
        IBoolParameter bparam = m_CurrentParamSet[PSetTimeRangeCollection.KeyUseRanges] as IBoolParameter;
        bparam.Value = false;
        m_RadioBtnEntireRun.Checked = true;
        m_TextBoxRetentionTimeRanges.Enabled = false;

        CheckForChangesAndSetIcon();
        ValidateCurrentParameterSet();
        // Runs after validation so that no icon set on the text box during the refresh stays on
        // the now disabled box.
        ClearIcons(m_TextBoxRetentionTimeRanges);
      }
    }

    private RangeCollection CreateRangeCollection(string strTime)
    {
      RangeCollection temp = new RangeCollection();
      // Entries are separated by commas or NUL characters; empty pieces are dropped, so "" or ","
      // gives an empty collection.
      char[] rangeSeparators = { '\0', ',' };
      string[] strTimeRanges = strTime.Split(rangeSeparators, StringSplitOptions.RemoveEmptyEntries);

      for (int index = 0; index < strTimeRanges.Length; index++)
      {
        char[] minMaxSeparator = { '-' };
        // At most two parts: "1.5-3" gives 1.5 and 3, " 4-6" gives " 4" and "6", and a single
        // value such as "340" gives one part and is rejected below.
        string[] minMaxValues = strTimeRanges[index].Split(minMaxSeparator, 2, StringSplitOptions.None);
        if (minMaxValues.Length == 2)
        {
          // Parsed with the current culture; a non-numeric part throws FormatException, which the
          // caller reports as a warning.
          double temp1 = Convert.ToDouble(minMaxValues[0]);
          double temp2 = Convert.ToDouble(minMaxValues[1]);
          IMinMaxRange minMaxRange = new MinMaxRange(temp1, temp2);
          temp.Add(minMaxRange);
        }
        else
        {
          // A SystemException, so OnRetentionTimeRangesValidating reports it through its general
          // catch block as an error with this message.
          throw new SystemException("Invalid format: only min-max ranges are allowed");
        }
      }

      return temp;
    }

    /// <summary>
    /// This method throws change event to the parent
    /// </summary>
    private void ThrowPartialDataChangeEvent(object sender, EventArgs e)
    {
      Control senderControl = sender as Control;
      // If the sender shows an error or warning, its icons are cleared and the event fires every
      // time; otherwise it fires only once until m_EventRaised is cleared.
      if (m_ErrorProvider.GetError(senderControl) != "" || m_WarningProvider.GetError(senderControl) != "")
      {
        // If there is an error or warning, errors should be explicitly cleared
        // before firing the event.
        ClearIcons(senderControl);
        // Fired asynchronously, so subscribers run after this TextChanged handler returns.
        EventHelper.FireEventAsynchronously(
          this.PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
      }
      else
      {
        if (m_EventRaised == false)
        {
          EventHelper.FireEventAsynchronously(
            this.PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
          m_EventRaised = true;
        }
      }
    }

    private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
    {
      // Raises this control's own MouseDown for clicks on the group box, with coordinates relative
      // to the group box.
      base.OnMouseDown(e);
    }
     #endregion


    #region Windows Forms designer code
    /// <summary>
    /// Creates the group box, both radio buttons and the text box; the providers being initialized
    /// here are inherited members.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_GrpBox = new System.Windows.Forms.GroupBox();
      this.m_RadioBtnSelectedRanges = new System.Windows.Forms.RadioButton();
      this.m_RadioBtnEntireRun = new System.Windows.Forms.RadioButton();
      this.m_TextBoxRetentionTimeRanges = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit(); 
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
      this.m_GrpBox.SuspendLayout();
      this.SuspendLayout();

      // m_GrpBox
      // 
      this.m_GrpBox.Controls.Add(this.m_RadioBtnSelectedRanges);
      this.m_GrpBox.Controls.Add(this.m_RadioBtnEntireRun);
      this.m_GrpBox.Controls.Add(this.m_TextBoxRetentionTimeRanges);
      this.m_GrpBox.Location = new System.Drawing.Point(3, 3);
      this.m_GrpBox.Name = "m_GrpBox";
      this.m_GrpBox.Size = new System.Drawing.Size(408, 79);
      this.m_GrpBox.TabIndex = 0;
      this.m_GrpBox.TabStop = false;
      this.m_GrpBox.Text = "Select range";

      // 
      // m_RadioBtnSelectedRanges
      // 
      this.m_RadioBtnSelectedRanges.AutoSize = true;
      this.m_RadioBtnSelectedRanges.Location = new System.Drawing.Point(9, 45);
      this.m_RadioBtnSelectedRanges.Name = "m_RadioBtnSelectedRanges";
      this.m_RadioBtnSelectedRanges.Size = new System.Drawing.Size(273, 21);
      this.m_RadioBtnSelectedRanges.TabIndex = 16;
      this.m_RadioBtnSelectedRanges.Text = "Operate on retention times (in minutes)";
      // 
      // m_RadioBtnEntireRun
      // 
      this.m_RadioBtnEntireRun.AutoSize = true;
      this.m_RadioBtnEntireRun.Location = new System.Drawing.Point(10, 19);
      this.m_RadioBtnEntireRun.Name = "m_RadioBtnEntireRun";
      this.m_RadioBtnEntireRun.Size = new System.Drawing.Size(163, 21);
      this.m_RadioBtnEntireRun.TabIndex = 15;
      this.m_RadioBtnEntireRun.Text = "Operate on entire run";
      // 
      // m_TextBoxRetentionTimeRanges
      // 
      this.m_TextBoxRetentionTimeRanges.Location = new System.Drawing.Point(282, 44);
      this.m_TextBoxRetentionTimeRanges.Name = "m_TextBoxRetentionTimeRanges";
      this.m_TextBoxRetentionTimeRanges.Size = new System.Drawing.Size(110, 22);
      this.m_TextBoxRetentionTimeRanges.TabIndex = 14;

      // 
      // RetentionTimeUIControl
      // 
      this.BorderStyle = BorderStyle.FixedSingle;
      this.Controls.Add(this.m_GrpBox);
      this.Location = new System.Drawing.Point(4, 4);
      this.Name = "RetentionTimeUIControl";
      this.Size = new System.Drawing.Size(414, 85);
      this.Controls.SetChildIndex(this.m_GrpBox, 0);
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
      this.m_GrpBox.ResumeLayout(false);
      this.m_GrpBox.PerformLayout();
      this.ResumeLayout(false); 
    }

    #endregion

    /// <summary>
    /// Cleans up any resources
    /// </summary>
    /// <param name="disposing">
    /// True if the managed resources should be disposed.
    /// </param>
    protected override void Dispose( bool disposing )
    {
      // Managed components are disposed only on an explicit Dispose call, not from finalization.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Never assigned in this class, so it stays null unless set elsewhere, and Dispose then skips
    /// it.
    /// </summary>
    private IContainer components;
  }


  #endregion RetentionTimeUIControl
}
