/*
 * Edits a smoothing parameter set through a combo box for the function and two text boxes for
 * function width and Gaussian width, marking each field with change, error and warning icons. Each
 * control's Tag holds its parameter key, and that key links the control to the parameter set for
 * lookups, validation and change detection. The ParameterSets setter takes the first entry whose
 * original and current sets are both PSetSmoothing, subscribes to the current set's change event,
 * fills the UI and validates. User edits flow through Validating and SelectedIndexChanged handlers
 * into the current set. CheckForChangesAndThenValidate then compares it with the original and
 * refreshes the icons, while keystrokes raise PartialDataChangeEvent asynchronously.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
   using System;
   using System.Diagnostics;
   using System.Windows.Forms;
   using System.Collections.Generic;
   using System.ComponentModel;


   /// <summary>
   /// ParamControl that manages all of the parameters involved with smoothing data.
   /// </summary>
   public class SmoothParamControl : BaseUIParamControl, IParamControl
   {

      #region Fields

      /// <summary>
      /// Gates the Tm.Start and Tm.Finish trace lines; they are written only when the switch level
      /// is Info or higher.
      /// </summary>
      private static TraceSwitch ts = new TraceSwitch("SmoothParamControl", "SmoothParamControl debugging");
      /// <summary>
      /// The set the user edits; every handler writes into it and reads from it.
      /// </summary>
      private PSetSmoothing m_CurrentParamSet;
      /// <summary>
      /// Baseline the current set is compared against, to decide which fields get a "This value has
      /// changed" marker.
      /// </summary>
      private PSetSmoothing m_OriginalParamSet;
      private bool m_ShowErrorProviderIcons = true;
      /// <summary>
      /// Parallel to m_ListOfControls: the key at index i belongs to the control at index i, so
      /// both lists must be extended in the same order.
      /// </summary>
      private List<string> m_ListOfKeys = new List<string>();
      private List<Control> m_ListOfControls = new List<Control>();

      /// <summary>
      /// Used to see if event has been raised already.  Event should be called just once.
      /// </summary>
      private bool m_EventRaised;

      #endregion Fields

      #region Events

      /// <summary>
      /// Backing delegate for PartialDataChangeEvent; the accessors below lock on the instance
      /// (MethodImplOptions.Synchronized) while combining or removing handlers.
      /// </summary>
      private ParamControlPartialDataEventHandler m_PartialDataChangeHandler;

      /// <summary>
      /// Provides a way of letting the listener know that the user has changed
      /// a value in the UI.  If the user changes a value outside the UI (i.e. - in the
      /// Bitmapped method display for example), then this event will not be fired.
      /// To ensure that synching of values always takes place, the .Validated
      /// event is consumed and calls are made to methods that fire the 
      /// PartialDataChangeEvent.
      /// </summary>
      public event ParamControlPartialDataEventHandler PartialDataChangeEvent
      {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_PartialDataChangeHandler += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_PartialDataChangeHandler -= value; }
      }

      #endregion Events

      #region Constructors

      public SmoothParamControl()
      {
         // Must run first, because AssociateControlsWithParamters sets Tags and hooks events on
         // the controls created here.
         InitializeComponent();

         AssociateControlsWithParamters();

         // Adds Sgolay, Mean, Gaussian in that order; PopulateUIControl and UpdateFunctionType map
         // indices 0, 1 and 2 to exactly this order.
         PopulateFunctionList();

         // Must initialize PSets to a length of one.  This object supports
         // multi-injects, but set to a single injet
         m_PSets = new PSetReferences[1];
      }

      #endregion Constructors

      #region Methods

      void IParamControl.ForceValidation()
      {
         this.DoForcedValidation();
      }

      public bool AreParameterSetsEqual()
      {
         // Delegates to the base class, which works over m_PSets rather than over the two typed
         // fields.
         return base.AreAllParameterSetsEqual();
      }

      public void Default()
      {
         try
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);
            // The UI is refreshed only when the base reports that the sets were defaulted; on
            // false the displayed values are left as they are.
            if (base.SetParameterSetsToDefault())
            {
               this.PopulateUIControl();
               CheckForChangesAndThenValidate();
            }
         }
         finally
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Finish);
         }
      }

      public string ErrorMessage
      {
         // Holds the last message written by validation or the exception helpers; ResetErrorState
         // clears it to an empty string.
         get { return m_ErrorInfo; }
      }

      public bool IsCurrentSetValid()
      {
         return base.AreCurrentSetsValid();
      }

      public void Reset()
      {
         try
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);
            // On false nothing is repopulated, and no handler is rewired.
            if (this.ResetUIControl())
            {
               // Ensure that we don't add multiple delegates
               this.m_CurrentParamSet.ParameterChangedEvent -= new ParameterChangedEventHandler(OnParameterChanged);
               // Removing first is harmless when no handler is attached, so after this pair
               // exactly one OnParameterChanged is subscribed.
               this.m_CurrentParamSet.ParameterChangedEvent += new ParameterChangedEventHandler(OnParameterChanged);
               this.PopulateUIControl();
               CheckForChangesAndThenValidate();
            }
         }
         finally
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Finish);
         }
      }

      PSetReferences[] IParamControl.ParameterSets
      {
         // Returns the one-slot array itself, which holds the sets taken by the setter below.
         get { return m_PSets; }
         set
         {
            // A null array, or one with no entry whose original and current sets are both
            // PSetSmoothing, leaves the previously assigned sets in place.
            if (value != null)
            {
               PSetSmoothing tempPSetOriginal = null;
               PSetSmoothing tempPSetCurrent = null;

               foreach (PSetReferences paramSet in value)
               {
                  tempPSetOriginal = paramSet.OriginalPSet as PSetSmoothing;

                  if (tempPSetOriginal != null)
                  {
                     tempPSetCurrent = paramSet.CurrentPSet as PSetSmoothing;

                     if (tempPSetCurrent != null)
                     {
                        m_OriginalParamSet = tempPSetOriginal;
                        m_CurrentParamSet = tempPSetCurrent;

                        // Only slot 0 is written, matching the single-element array created in the
                        // constructor.
                        m_PSets[0].OriginalPSet = m_OriginalParamSet;
                        m_PSets[0].CurrentPSet = m_CurrentParamSet;

                        // Ensure that we don't add multiple delegates
                        this.m_CurrentParamSet.ParameterChangedEvent -= new ParameterChangedEventHandler(OnParameterChanged);
                        this.m_CurrentParamSet.ParameterChangedEvent += new ParameterChangedEventHandler(OnParameterChanged);
                        this.PopulateUIControl();

                        // Validation runs after PopulateUIControl so the icons reflect the newly
                        // shown values.
                        CheckForChangesAndThenValidate();
                        // Re-arms the once-only PartialDataChangeEvent, so the first keystroke on
                        // the new sets raises it again.
                        m_EventRaised = false;

                        // Only the first one is used
                        return;
                     }
                  }
               }
            }
         }
      }

      bool IParamControl.ShowErrorProviderIcons
      {
         get { return m_ShowErrorProviderIcons; }
         // Only stored and returned here.
         set { m_ShowErrorProviderIcons = value; }
      }

      /// <summary>
      /// Keeps the Gaussian width box enabled only while its parameter reports Applicable; changes
      /// to other keys in the batch do not touch the enabled state.
      /// </summary>
      private void OnParameterChanged(object sender, ParameterChangedEventArgs args)
      {
         for (int i = 0; i < args.ChangedParameterUsageKeys.Length; i++)
         {
            string changedParamUsageKey = args.ChangedParameterUsageKeys[i];
            IParameter changedParam = m_CurrentParamSet[changedParamUsageKey];
            if (changedParam.Applicable)
            {
               if(changedParamUsageKey == PSetSmoothing.KeyGaussianWidth)
                  m_TextGaussianWidth.Enabled = true;
            }
            else
            {
               if(changedParamUsageKey == PSetSmoothing.KeyGaussianWidth)
                  m_TextGaussianWidth.Enabled = false;
            }
         }

         // A disabled box would otherwise keep showing stale change or error icons and tooltip
         // text from before it was disabled.
         if (!m_TextGaussianWidth.Enabled)
         {
            m_ChangeProvider.SetError(m_TextGaussianWidth, "");
            m_ErrorProvider.SetError(m_TextGaussianWidth, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextGaussianWidth,
               "");
         }


      }

      /// <summary>
      /// Used to associate UI widgets with their corresponding parameters
      /// in the parameter set.
      /// </summary>
      private void AssociateControlsWithParamters()
      {
         // The labels and inputs share a key, and IsValidParameter and CheckForChanges read that
         // key back through Tag.ToString().
         m_LabelSmoothFunc.Tag = PSetSmoothing.KeySmoothFunction;
         m_LabelFunctionWidth.Tag = PSetSmoothing.KeyFunctionWidth;
         m_LabelGaussianWidth.Tag = PSetSmoothing.KeyGaussianWidth;

         m_ComboSmoothingFunction.Tag = PSetSmoothing.KeySmoothFunction;
         m_TextFunctionWidth.Tag = PSetSmoothing.KeyFunctionWidth;
         m_TextGaussianWidth.Tag = PSetSmoothing.KeyGaussianWidth;

         m_ListOfKeys.Add(PSetSmoothing.KeySmoothFunction);
         m_ListOfKeys.Add(PSetSmoothing.KeyFunctionWidth);
         m_ListOfKeys.Add(PSetSmoothing.KeyGaussianWidth);

         m_ListOfControls.Add(m_ComboSmoothingFunction);
         m_ListOfControls.Add(m_TextFunctionWidth);
         m_ListOfControls.Add(m_TextGaussianWidth);

         // The combo updates the parameter both on selection change and on Validating, so the set
         // is current even if focus never leaves the combo.
         m_ComboSmoothingFunction.SelectedIndexChanged += new EventHandler(m_ComboSmoothingFunction_SelectedIndexChanged);

         m_ComboSmoothingFunction.Validating += new CancelEventHandler(OnComboSmoothingFunctionValidating);
         m_TextFunctionWidth.Validating += new CancelEventHandler(OnWidthValidating);
         m_TextGaussianWidth.Validating += new CancelEventHandler(OnWidthValidating);

         // Only the two text boxes raise the partial-data event on keystrokes; a combo selection
         // goes through UpdateFunctionType instead.
         m_TextFunctionWidth.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
         m_TextGaussianWidth.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
         m_Timer.Tick += new EventHandler(m_Timer_Tick);
      }

      /// <summary>
      /// ErrorProvider.GetError returns an empty string when no message is set, so the first branch
      /// runs only when an error or warning is showing.
      /// </summary>
      private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
      {
         Control inputControl = sender as Control;

         //If previous error/warning on this control, clear the icons and raise the event 
         if (m_ErrorProvider.GetError(inputControl) != "" ||
            m_WarningProvider.GetError(inputControl) != "")
         {
            UIControlUtilities.ClearIcons(inputControl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
               m_ToolTip);
            // Fires on every keystroke while icons are showing, because the user is editing a
            // value that was flagged.
            EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, this, EventArgs.Empty);
         }
         else
         {
            //Otherwise if partial event is not fire yet, then only do so!
            if (!m_EventRaised)
            {
               EventHelper.FireEventAsynchronously(m_PartialDataChangeHandler, this, EventArgs.Empty);
               m_EventRaised = true;
            }
         }
      }

      private void ClearAndResetUI()
      {
         try
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);

            // Clears only error icons, tooltips and m_ErrorInfo; change and warning icons are left
            // untouched.
            ResetErrorState();
         }
         finally
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Finish);
         }
      }

      private void PopulateFunctionList()
      {
         m_ComboSmoothingFunction.Items.Add(BaseUtilities.GetEnumString(SmoothingFunctionType.Sgolay,true).ToString());
         m_ComboSmoothingFunction.Items.Add(BaseUtilities.GetEnumString(SmoothingFunctionType.Mean,true).ToString());
         m_ComboSmoothingFunction.Items.Add(BaseUtilities.GetEnumString(SmoothingFunctionType.Gaussian,true).ToString());
      }

      private void PopulateUIControl()
      {
         try
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);

            // Error state is cleared before new values are shown, so messages that belonged to the
            // old values do not remain.
            this.ClearAndResetUI();
            // With no current set, only the error state is cleared and the controls keep their old
            // text.
            if (m_CurrentParamSet != null)
            {
               FillUILabels();
               SmoothingFunctionType type =  m_CurrentParamSet.SmoothingFunction;
                  
               m_TextFunctionWidth.Text =  ((ILongParameter)m_CurrentParamSet[PSetSmoothing.KeyFunctionWidth]).ValueString;
               m_TextGaussianWidth.Text =  ((IDoubleParameter)m_CurrentParamSet[PSetSmoothing.KeyGaussianWidth]).ValueString;

               // Setting SelectedIndex can raise SelectedIndexChanged, which runs
               // UpdateFunctionType and writes the same function back before validating. For
               // example, Mean selects index 1, and index 1 maps back to Mean.
               switch(type)
               {
                  case SmoothingFunctionType.Sgolay:
                     m_ComboSmoothingFunction.SelectedIndex = 0;
                     break;
                  case SmoothingFunctionType.Mean:
                     m_ComboSmoothingFunction.SelectedIndex = 1;
                     break;
                  case SmoothingFunctionType.Gaussian:
                     m_ComboSmoothingFunction.SelectedIndex = 2;
                     break;
                     default:
                     // A function type outside the three listed in the combo cannot be displayed,
                     // so it is rejected here.
                     throw new ArgumentException("Not a valid Smoothing function type");
               }
            }
         }
         finally
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Finish);
         }
      }

      private void FillUILabels()
      {
         try
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);

            // Label text comes from each parameter's DisplayName, replacing the designer text once
            // sets are assigned.
            m_LabelFunctionWidth.Text = m_CurrentParamSet[PSetSmoothing.KeyFunctionWidth].DisplayName;
            m_LabelGaussianWidth.Text = m_CurrentParamSet[PSetSmoothing.KeyGaussianWidth].DisplayName;
            m_LabelSmoothFunc.Text = m_CurrentParamSet[PSetSmoothing.KeySmoothFunction].DisplayName;
         }
         finally
         {
            Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Finish);
         }
      }

      /// <summary>
      /// Puts the width parameter's current value back into the box and shows the message as a
      /// warning, with change and error icons cleared, so the icons do not overlap.
      /// </summary>
      private void UpdateFunctionWidthOnException(string errorMessage)
      {
         m_TextFunctionWidth.Text = ((ILongParameter)m_CurrentParamSet[PSetSmoothing.KeyFunctionWidth]).ValueString;
         m_ChangeProvider.SetError(m_TextFunctionWidth, "");
         m_ErrorProvider.SetError(m_TextFunctionWidth, "");
         m_WarningProvider.SetError(m_TextFunctionWidth, errorMessage);
         m_ErrorInfo = errorMessage;
         UIControlUtilities.SetToolTip(m_ToolTip, m_TextFunctionWidth, errorMessage);
      }

      /// <summary>
      /// Copies the values in the source into the destination.  We do this to
      /// make sure that the data relations in the UI control are working properly
      /// </summary>
      /// <param name="destParameterSet">Parameter set which the values get copied into</param>
      /// <param name="sourceParameterSet">Parameter set which the values get copied from</param>
      private void CopyParameterSet(IParameterSet destParameterSet, IParameterSet sourceParameterSet)
      {
         // Copies only when the source is a PSetSmoothing and the destination is non-null; any
         // other input does nothing.
         if (sourceParameterSet as PSetSmoothing != null &&
            destParameterSet != null)
         {
            destParameterSet.CopyFrom(sourceParameterSet);
         }
      }

      private void UpdateFunctionType()
      {
         if (m_CurrentParamSet != null)
         {
            // SelectedIndex is -1 when nothing is selected; that falls to default and returns
            // without touching the set or validating.
            int index = m_ComboSmoothingFunction.SelectedIndex;
            switch (index)
            {
               case 0:
                  m_CurrentParamSet.SmoothingFunction = SmoothingFunctionType.Sgolay;
                  break;
               case 1:
                  m_CurrentParamSet.SmoothingFunction = SmoothingFunctionType.Mean;
                  break;
               case 2:
                  m_CurrentParamSet.SmoothingFunction = SmoothingFunctionType.Gaussian;
                  break;
               default:
                  return;
            }

            this.CheckForChangesAndThenValidate();
         }
      }

      /// <summary>
      /// Requires both sets to be assigned. For each field, equality with the original clears the
      /// marker, and any difference shows the original value in both the change icon and the
      /// tooltip.
      /// </summary>
      private void CheckForChanges()
      {
         Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);
         //
         // check the function for changes
         if (m_CurrentParamSet.SmoothingFunction.Equals(m_OriginalParamSet.SmoothingFunction))
         {
            m_ChangeProvider.SetError(m_ComboSmoothingFunction, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSmoothingFunction, "");
         }
         else
         {
            // The original value is looked up by the combo's Tag key; if the parameter is not an
            // EnumParameter<SmoothingFunctionType>, no marker is set and the previous one remains.
            EnumParameter<SmoothingFunctionType> func = m_OriginalParamSet[m_ComboSmoothingFunction.Tag.ToString()] as EnumParameter<SmoothingFunctionType>;
            if (func != null)
            {
               m_ChangeProvider.SetError(m_ComboSmoothingFunction, @"This value has changed. Original value was " +
                  BaseUtilities.GetEnumString(func.Value, true));
               UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSmoothingFunction, 
                  @"This value has changed. Original value was " + BaseUtilities.GetEnumString(func.Value, true));
            }
         }

         //
         // Check the function width for changes
         if (m_CurrentParamSet.FunctionWidth.Equals(m_OriginalParamSet.FunctionWidth))
         {
            m_ChangeProvider.SetError(m_TextFunctionWidth, "");
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextFunctionWidth, "");
         }
         else
         {
            // ExtendedValueString of the original parameter supplies the text after "Original
            // value was".
            m_ChangeProvider.SetError(m_TextFunctionWidth, "This value has changed. Original value was " +
               m_OriginalParamSet[m_TextFunctionWidth.Tag.ToString()].ExtendedValueString);
            UIControlUtilities.SetToolTip(m_ToolTip, m_TextFunctionWidth,
               @"This value has changed. Original value was " + 
               m_OriginalParamSet[m_TextFunctionWidth.Tag.ToString()].ExtendedValueString);
         }

         //
         // Check for changes in 'GaussianWidth'
         if (m_TextGaussianWidth.Enabled)
         {
            if (m_CurrentParamSet.GaussianWidth.Equals(m_OriginalParamSet.GaussianWidth))
            {
               m_ChangeProvider.SetError(m_TextGaussianWidth, "");
               UIControlUtilities.SetToolTip(m_ToolTip, m_TextGaussianWidth, "");
            }
            else
            {
               m_ChangeProvider.SetError(m_TextGaussianWidth, "This value has changed. Original value was " +
                  m_OriginalParamSet[m_TextGaussianWidth.Tag.ToString()].ExtendedValueString);
               UIControlUtilities.SetToolTip(m_ToolTip, m_TextGaussianWidth,
                  @"This value has changed. Original value was " +
                  m_OriginalParamSet[m_TextGaussianWidth.Tag.ToString()].ExtendedValueString);
            }
         }
      }

      /// <summary>
      /// On a valid set CheckForChanges runs twice, the second time after the error and warning
      /// reset in ValidateParamSetOnExit.
      /// </summary>
      private void CheckForChangesAndThenValidate()
      {
         CheckForChanges();
         ValidateParamSetOnExit();
      }

      private void UpdateGaussianWidthOnException(string errorMessage)
      {
         m_TextGaussianWidth.Text = ((IDoubleParameter)m_CurrentParamSet[PSetSmoothing.KeyGaussianWidth]).ValueString;
         m_ChangeProvider.SetError(m_TextGaussianWidth, "");
         m_ErrorProvider.SetError(m_TextGaussianWidth, "");
         m_WarningProvider.SetError(m_TextGaussianWidth, errorMessage);
         m_ErrorInfo = errorMessage;
         UIControlUtilities.SetToolTip(m_ToolTip, m_TextGaussianWidth, errorMessage);
      }

      private void ValidateParamSetOnExit()
      {
         Trace.WriteLineIf(SmoothParamControl.ts.TraceInfo, Tm.Start);

         // Controls are checked one by one only when the whole set fails, so each invalid field
         // gets its own message.
         if (!m_CurrentParamSet.Validate())
         {
            string tempErrorMessage;

            if (!IsValidParameter(m_TextFunctionWidth, m_CurrentParamSet,
               m_ErrorProvider, out tempErrorMessage))
            {
               // The change icon is cleared on an invalid field so that only the error icon is
               // shown there.
               m_ChangeProvider.SetError(m_TextFunctionWidth, "");
               m_ErrorInfo = tempErrorMessage;
            }

            // A disabled Gaussian box is not checked, matching CheckForChanges, which also skips
            // it.
            if (m_TextGaussianWidth.Enabled && !IsValidParameter(m_TextGaussianWidth, m_CurrentParamSet,
               m_ErrorProvider, out tempErrorMessage))
            {
               m_ChangeProvider.SetError(m_TextGaussianWidth, "");
               m_ErrorInfo = tempErrorMessage;
            }

            // Checks run in the order function width, Gaussian width, function; m_ErrorInfo keeps
            // the last failure. For example, if both width and function fail, it holds the
            // function's message.
            if (!IsValidParameter(m_ComboSmoothingFunction, m_CurrentParamSet,
               m_ErrorProvider, out tempErrorMessage))
            {
               m_ChangeProvider.SetError(m_ComboSmoothingFunction, "");
               m_ErrorInfo = tempErrorMessage;
            }

         }
         else
         {
            UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys,
               m_ListOfControls,m_ErrorProvider,m_WarningProvider);
            // Now see if we need to set change state.
            CheckForChanges();
         }
      }

      private bool IsValidParameter(Control paramControl, IParameterSet paramSet,
         ErrorProvider errProvider, out string errorMessage)
      {
         errorMessage = "";
         // The parameter is found by the control's Tag key, so a control without a Tag cannot be
         // checked here.
         if (!paramSet[paramControl.Tag.ToString()].IsValid)
         {
            errorMessage = paramSet[paramControl.Tag.ToString()].ValidationMessage;
            errProvider.SetError(paramControl, errorMessage);
            UIControlUtilities.SetToolTip(m_ToolTip, paramControl, errorMessage);
            return false;
         }
         // A valid field has its error icon and tooltip cleared, so a fixed value loses its old
         // message.
         errProvider.SetError(paramControl, "");
         UIControlUtilities.SetToolTip(m_ToolTip, paramControl, "");
         return true;
      }

      /// <summary>
      /// Call to clear all trace of error state from the control 
      /// </summary>
      private void ResetErrorState()
      {
         // Only the error provider is cleared; change and warning icons survive a repopulate.
         m_ErrorProvider.SetError(m_ComboSmoothingFunction, "");
         m_ErrorProvider.SetError(m_TextGaussianWidth, "");
         m_ErrorProvider.SetError(m_TextFunctionWidth, "");
         m_ErrorInfo = "";
         UIControlUtilities.SetToolTip(m_ToolTip, m_ComboSmoothingFunction, "");
         UIControlUtilities.SetToolTip(m_ToolTip, m_TextGaussianWidth, "");
         UIControlUtilities.SetToolTip(m_ToolTip, m_TextFunctionWidth, "");
      }

      private void OnComboSmoothingFunctionValidating(object sender,
      CancelEventArgs e)
      {
         if (m_CurrentParamSet != null)
         {
            // Same path as SelectedIndexChanged; running again on an unchanged selection writes
            // the same function and only refreshes the icons.
            this.UpdateFunctionType();
         }
      }

      private void OnWidthValidating(object sender, CancelEventArgs e)
      {

         // The helper receives the sender text box, the current set and all providers; the icons
         // are refreshed only when it returns true.
         if (UIControlUtilities.AssignValueToParameter(sender,
            this.m_CurrentParamSet, this.m_WarningProvider, this.m_Timer,
            this.m_ChangeProvider, this.m_ErrorProvider,
            this.m_ErrorInfo, e, this.m_ToolTip))
         {
            this.CheckForChangesAndThenValidate();
         }

      }

      /// <summary>
      /// Makes the timer one-shot: the first tick stops and disables it.
      /// </summary>
      private void m_Timer_Tick(object sender, EventArgs e)
      {
         m_Timer.Stop();
         m_Timer.Enabled = false;
      }

      private void m_ComboSmoothingFunction_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Selection changes made before any set is assigned, such as during construction, are
         // ignored.
         if (m_CurrentParamSet != null)
         {
            UpdateFunctionType();
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only managed disposal releases the container; the base class then disposes the rest.
         if (disposing && (components != null))
         {
            components.Dispose();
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
         this.m_ComboSmoothingFunction = new System.Windows.Forms.ComboBox();
         this.m_TextFunctionWidth = new System.Windows.Forms.TextBox();
         this.m_TextGaussianWidth = new System.Windows.Forms.TextBox();
         this.m_LabelSmoothFunc = new System.Windows.Forms.Label();
         this.m_LabelFunctionWidth = new System.Windows.Forms.Label();
         this.m_LabelGaussianWidth = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_ComboSmoothingFunction
         // 
         this.m_ComboSmoothingFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_ComboSmoothingFunction.FormattingEnabled = true;
         this.m_ComboSmoothingFunction.Location = new System.Drawing.Point(140, 14);
         this.m_ComboSmoothingFunction.Name = "m_ComboSmoothingFunction";
         this.m_ComboSmoothingFunction.Size = new System.Drawing.Size(220, 24);
         this.m_ComboSmoothingFunction.TabIndex = 0;
         // 
         // m_TextFunctionWidth
         // 
         this.m_TextFunctionWidth.Location = new System.Drawing.Point(137, 39);
         this.m_TextFunctionWidth.Name = "m_TextFunctionWidth";
         this.m_TextFunctionWidth.Size = new System.Drawing.Size(80, 22);
         this.m_TextFunctionWidth.TabIndex = 1;
         this.m_TextFunctionWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // m_TextGaussianWidth
         // 
         this.m_TextGaussianWidth.Location = new System.Drawing.Point(137, 65);
         this.m_TextGaussianWidth.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
         this.m_TextGaussianWidth.Name = "m_TextGaussianWidth";
         this.m_TextGaussianWidth.Size = new System.Drawing.Size(80, 22);
         this.m_TextGaussianWidth.TabIndex = 2;
         this.m_TextGaussianWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // m_LabelSmoothFunc
         // 
         this.m_LabelSmoothFunc.AutoSize = true;
         this.m_LabelSmoothFunc.Location = new System.Drawing.Point(7, 13);
         this.m_LabelSmoothFunc.Name = "m_LabelSmoothFunc";
         this.m_LabelSmoothFunc.Size = new System.Drawing.Size(137, 17);
         this.m_LabelSmoothFunc.TabIndex = 3;
         this.m_LabelSmoothFunc.Text = "Smoothing function :";
         // 
         // m_LabelFunctionWidth
         // 
         this.m_LabelFunctionWidth.AutoSize = true;
         this.m_LabelFunctionWidth.Location = new System.Drawing.Point(7, 42);
         this.m_LabelFunctionWidth.Name = "m_LabelFunctionWidth";
         this.m_LabelFunctionWidth.Size = new System.Drawing.Size(106, 17);
         this.m_LabelFunctionWidth.TabIndex = 4;
         this.m_LabelFunctionWidth.Text = "Function width :";
         // 
         // m_LabelGaussianWidth
         // 
         this.m_LabelGaussianWidth.AutoSize = true;
         this.m_LabelGaussianWidth.Location = new System.Drawing.Point(7, 68);
         this.m_LabelGaussianWidth.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
         this.m_LabelGaussianWidth.Name = "m_LabelGaussianWidth";
         this.m_LabelGaussianWidth.Size = new System.Drawing.Size(112, 17);
         this.m_LabelGaussianWidth.TabIndex = 5;
         this.m_LabelGaussianWidth.Text = "Gaussian width :";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(235, 42);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(46, 17);
         this.label1.TabIndex = 6;
         this.label1.Text = "points";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(235, 68);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(46, 17);
         this.label2.TabIndex = 7;
         this.label2.Text = "points";
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.m_LabelGaussianWidth);
         this.groupBox1.Controls.Add(this.m_LabelFunctionWidth);
         this.groupBox1.Controls.Add(this.m_LabelSmoothFunc);
         this.groupBox1.Controls.Add(this.m_TextGaussianWidth);
         this.groupBox1.Controls.Add(this.m_TextFunctionWidth);
         this.groupBox1.Location = new System.Drawing.Point(3, -1);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(375, 95);
         this.groupBox1.TabIndex = 8;
         this.groupBox1.TabStop = false;
         // 
         // SmoothParamControl
         // 
         this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Controls.Add(this.m_ComboSmoothingFunction);
         this.Controls.Add(this.groupBox1);
         this.Location = new System.Drawing.Point(4, 4);
         this.Name = "SmoothParamControl";
         this.Size = new System.Drawing.Size(383, 100);
         this.Controls.SetChildIndex(this.groupBox1, 0);
         this.Controls.SetChildIndex(this.m_ComboSmoothingFunction, 0);
         ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      #endregion Methods

      #region ControlDesignerFields

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components;
      /// <summary>
      /// The item order in this combo matters: PopulateUIControl and UpdateFunctionType tie indices
      /// 0, 1 and 2 to Sgolay, Mean and Gaussian.
      /// </summary>
      private ComboBox m_ComboSmoothingFunction;
      private TextBox m_TextFunctionWidth;
      private TextBox m_TextGaussianWidth;
      private Label m_LabelSmoothFunc;
      private Label m_LabelFunctionWidth;
      private Label m_LabelGaussianWidth;
      /// <summary>
      /// label1 and label2 only show the "points" unit beside the two width boxes and take no part
      /// in validation.
      /// </summary>
      private Label label2;
      private Label label1;
      private GroupBox groupBox1;

      #endregion ControlDesignerFields

   }

}
