/*
 * Keeps the spectrum display settings in this control in step with the user's edits and marks each
 * control as changed, invalid or warned. Spin box and combo handlers write the entered value into
 * the m_Current* parameter sets. They then call CheckForChangesAndSetIcon, which compares each
 * control's value with the m_Original* sets, and then ValidateCurrentParameterSet, which asks each
 * current set to validate itself. Every handler runs these two in that order, and they share three
 * icon providers (error, change, warning), m_ErrorInfo and m_Timer. When input is rejected, a
 * handler rolls the value back, shows a warning, starts m_Timer and sets the spin box Increment to
 * 0; m_Timer_Tick sets it back to 1.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class SpecDisplayControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Checks the five current parameter sets in a fixed order: precision, pane count, MS
        /// annotation, peak label and line definition. A set that validates has its controls' error
        /// icons cleared. For a set that fails, the set is passed once for each control to
        /// ProcessInvalidParameter, with m_ErrorInfo shared across those calls by reference. Any
        /// exception is caught and traced, so a failure partway through leaves the later sets
        /// unchecked.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
        try
        {
            if (m_CurrentPrecision.Validate())
            {
              ResetPrecErrorState();
            }
            else
            {
              // need to dermine specific param errors and handle specific controls
              string key = "";
              // The precision key depends on the MS X unit. Mz selects the X_MS entry and
              // MassToCharge selects X_MS_Mass; with any other unit the key stays empty and no
              // precision control is marked.
              switch (m_CurrentUnits.MsXValueUnitType)
              {
                case DataUnit.Mz: key = PSetPrecision.Key(DataValueType.X_MS, m_CurrentUnits.MsXValueUnitType); break;
                case DataUnit.MassToCharge: key = PSetPrecision.Key(DataValueType.X_MS_Mass, m_CurrentUnits.MsXValueUnitType); break;
              }
              if (key != string.Empty)
              {
                // The one parameter chosen by the current unit is applied to both the m/z and the
                // mass precision spin boxes, so both controls show the same state.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPrecision[key], m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTipPrecValue);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentPrecision[key], m_UpDownPrecMassValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTipPrecMassValue);
              }
            }
            // One pane count set covers both the preview and the results spin boxes, so a failure
            // marks both.
            if (m_CurrentPaneCount.Validate())
            {
              ResetPaneCountErrorState();
            }
            else
            {
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPaneCount, m_UpDownPanesPreview, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTipPanesPrev);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPaneCount, m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTipPanesRes);
            }
            // The whole annotation set is reported against all four annotation controls (two check
            // boxes and two colour combos); no single parameter is picked out.
            if (m_CurrentMSAnnotation.Validate())
            {
              ResetMSAnnotationErrorState();
            }
            else
            {
							UIControlUtilities.ProcessInvalidParameter(m_CurrentMSAnnotation, m_chkBoxMSSelectedIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
							UIControlUtilities.ProcessInvalidParameter(m_CurrentMSAnnotation, m_chkBoxMSMSPrecursorIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentMSAnnotation, m_ColorCmbMSSelectedIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentMSAnnotation, m_ColorCmbMSMSPrecursorIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
            // All five peak label controls are marked from the one peak label set.
            if (m_CurrentPeakLabel.Validate())
            {
              ResetPeakLabelErrorState();
            }
            else
            {
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel, m_ComboPriPeakLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel, m_ComboSecPeakLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel, m_ChkBoxLblTopPlot, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel, m_ChkBoxAllowOvrlpwthOthLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
              UIControlUtilities.ProcessInvalidParameter(m_CurrentPeakLabel, m_ChkBoxVerticalLbls, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }

            if (m_CurrentLineDefinition.Validate())
            {
              ResetLineDefintionErrorState();
            }
            else
            {
              UIControlUtilities.ProcessInvalidParameter(m_CurrentLineDefinition, m_ComboPlotLines, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }
        catch(Exception ex)
        {
            Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
        }
        finally
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }
        }

        /// <summary>
        /// Only m_ErrorProvider is cleared here; change and warning icons stay as they are. Passing
        /// an empty string to SetError removes that provider's icon from the control.
        /// </summary>
        private void ResetPrecErrorState()
        {
          m_ErrorProvider.SetError(m_UpDownPrecValue, "");
          m_ErrorProvider.SetError(m_UpDownPrecMassValue, "");
        }
        private void ResetPaneCountErrorState()
        {
          m_ErrorProvider.SetError(m_UpDownPanesPreview, "");
          m_ErrorProvider.SetError(m_UpDownPanesResults, "");
        }

        private void ResetPeakLabelErrorState()
        {
          m_ErrorProvider.SetError(m_ComboPriPeakLbl, "");
          m_ErrorProvider.SetError(m_ComboSecPeakLbl, "");
          m_ErrorProvider.SetError(m_ChkBoxLblTopPlot, "");
          m_ErrorProvider.SetError(m_ChkBoxVerticalLbls, "");
          m_ErrorProvider.SetError(m_ChkBoxAllowOvrlpwthOthLbl, "");
        }

        private void ResetMSAnnotationErrorState()
        {
					m_ErrorProvider.SetError(m_chkBoxMSMSPrecursorIon, "");
					m_ErrorProvider.SetError(m_chkBoxMSSelectedIon, "");
					m_ErrorProvider.SetError(m_ColorCmbMSSelectedIon, "");
          m_ErrorProvider.SetError(m_ColorCmbMSMSPrecursorIon, "");
        }

        private void ResetLineDefintionErrorState()
        {
          m_ErrorProvider.SetError(m_ComboPlotLines, "");
        }

        /// <summary>
        /// For each control, builds the original value as the text the control shows and passes it,
        /// with the current and original sets, to CheckForChangedParamAndSetIcon. Handlers call
        /// this before ValidateCurrentParameterSet. Any exception is caught and traced, so a
        /// failure on one control leaves every later control without a fresh icon.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
      Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
      try
      {
        // clear ICONS
        ClearIcons(m_UpDownPrecValue, m_ToolTip);
        // If the key does not hold a LongParameter, the cast gives null, the property read throws,
        // and the catch below traces the error and skips the rest of the checks.
        string origPrecValueString = (m_OriginalPrecision[PSetPrecision.KeyXMsMzDigits] as LongParameter).ExtendedValueString;
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPrecision, m_OriginalPrecision, m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTipPrecValue);
        ClearIcons(m_UpDownPrecMassValue, m_ToolTip);
        // The mass precision original is formatted with plain ToString of the digit count, not
        // with ExtendedValueString as the m/z precision above.
        origPrecValueString = m_OriginalPrecision.XMsMassPrecisionDigits.ToString();
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPrecision, m_OriginalPrecision, m_UpDownPrecMassValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTipPrecMassValue);

        // The same string variable is reused for each control; every check sets it just before its
        // own call.
        origPrecValueString = (m_OriginalPaneCount[PSetPaneCount.KeySpecPreviewPlots] as LongParameter).ExtendedValueString;
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPaneCount, m_OriginalPaneCount, m_UpDownPanesPreview, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTipPanesPrev);
        origPrecValueString = (m_OriginalPaneCount[PSetPaneCount.KeySpecResultsPlots] as LongParameter).ExtendedValueString;
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPaneCount, m_OriginalPaneCount, m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTipPanesRes);

        // Check box originals are turned into the literal state text "Checked" or "UnChecked"
        // before comparison.
        if (m_OriginalPeakLabel.LabelTopPlotOnly) 
        { 
          origPrecValueString = "Checked";
        }
        else { 
          origPrecValueString = "UnChecked"; 
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxLblTopPlot, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        if (m_OriginalPeakLabel.AllowLabelCollisions) 
        { 
          origPrecValueString = "Checked";
        }
        else 
        { 
          origPrecValueString = "UnChecked"; 
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxAllowOvrlpwthOthLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        if (m_OriginalPeakLabel.VerticalLabels) 
        { 
          origPrecValueString = "Checked";
        }
        else 
        { 
          origPrecValueString = "UnChecked"; 
        }
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ChkBoxVerticalLbls, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        // Peak label combos are compared by the attribute's display name in upper case, so the
        // original is turned into that same display name form.
        IResultAttributeDefinitions peakDefinitions = MsPeak.PeakAttributeDefs;
        origPrecValueString = peakDefinitions.DisplayName(m_OriginalPeakLabel.PrimaryPeakLabel, StringCasing.Upper);
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ComboPriPeakLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        origPrecValueString = peakDefinitions.DisplayName(m_OriginalPeakLabel.SecondaryPeakLabel, StringCasing.Upper);
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentPeakLabel, m_OriginalPeakLabel, m_ComboSecPeakLbl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        // The plot line preference is compared through its simple upper case enum string.
        origPrecValueString = BaseUtilities.GetEnumString(m_OriginalLineDefinition.MsLinePreference, DataValueType.None, StringType.Simple, StringCasing.Upper, true);
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentLineDefinition, m_OriginalLineDefinition, m_ComboPlotLines, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);

        // The MS/MS selected ion fill flag is the original used for the precursor ion check box.
        if ((m_OriginalMSAnnotation[PSetMSAnnotation.KeyMsMsSelectedIonSymbolFill] as BoolParameter).Value)
        {
          origPrecValueString = "Checked";
        }
        else
        {
          origPrecValueString = "UnChecked";
        }
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentMSAnnotation, m_OriginalMSAnnotation, m_chkBoxMSMSPrecursorIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        // The MS selected ion fill flag is the original used for the selected ion check box.
        if ((m_OriginalMSAnnotation[PSetMSAnnotation.KeyMsSelectedIonSymbolFill] as BoolParameter).Value)
        {
          origPrecValueString = "Checked";
        }
        else
        {
          origPrecValueString = "UnChecked";
        }
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentMSAnnotation, m_OriginalMSAnnotation, m_chkBoxMSSelectedIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        // Colour combos are compared through the stored colour's ValueString.
        origPrecValueString = m_OriginalMSAnnotation[PSetMSAnnotation.KeyMsSelectedIonSymbolColor].ValueString;
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentMSAnnotation, m_OriginalMSAnnotation, m_ColorCmbMSSelectedIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
        origPrecValueString = m_OriginalMSAnnotation[PSetMSAnnotation.KeyMsMsSelectedIonSymbolColor].ValueString;
        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentMSAnnotation, m_OriginalMSAnnotation, m_ColorCmbMSMSPrecursorIon, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, origPrecValueString, m_ToolTip);
      }
      catch(Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
      }
		}

        /// <summary>
        /// Clears all three providers' icons on the control and passes the given tooltip to the
        /// helper.
        /// </summary>
        private void ClearIcons(Control control, object tooltip)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, tooltip);
        }

        /// <summary>
        /// Runs when m_Timer fires after a rejected value. Increment is set back to 1 only on the
        /// three spin boxes whose ValueChanged handlers below set it to 0, so the arrows step the
        /// value again.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
            m_UpDownPanesPreview.Increment = 1;
            m_UpDownPanesResults.Increment = 1;
            m_UpDownPrecValue.Increment = 1;

        }

        /// <summary>
        /// Turns the selected row into a ResultAttribute by its position in ValueChoices. This
        /// works only if the combo rows are in ValueChoices order; for example, index 2 takes
        /// values[2]. There is no catch, so an index outside ValueChoices, such as -1 when nothing
        /// is selected, throws to the caller. The finally block still traces Finish.
        /// </summary>
        private void m_ComboSecPeakLbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                int index = m_ComboSecPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> lp = (m_CurrentPeakLabel[PSetMsPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>);
                // When the parameter is not restricted to its choices, the set is left unchanged,
                // but icons and validation are still refreshed.
                if (lp.RestrictValueToChoices)
                {
                    ResultAttribute[] values = lp.ValueChoices;
                    m_CurrentPeakLabel.SecondaryPeakLabel = values[index];
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Same mapping as the secondary combo: the row position indexes ValueChoices, and an index
        /// outside it throws to the caller.
        /// </summary>
        private void m_ComboPriPeakLbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                int index = m_ComboPriPeakLbl.SelectedIndex;
                EnumParameter<ResultAttribute> lp = (m_CurrentPeakLabel[PSetMsPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>);
                if (lp.RestrictValueToChoices)
                {
                    ResultAttribute[] values = lp.ValueChoices;
                    m_CurrentPeakLabel.PrimaryPeakLabel = values[index];
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Handles a new results pane count from the spin box. If
        /// HandleMinMaxLongValForUpDownControl returns true, only icons and validation are
        /// refreshed. Otherwise the decimal Value is converted through its string form to Int64 and
        /// stored in the current set. A rejected conversion or assignment rolls both the set and
        /// the spin box back to the previous count.
        /// </summary>
        private void m_UpDownPanesResults_ValueChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(ts.TraceInfo, Tm.Start);
            string origTxt = m_UpDownPanesResults.Value.ToString();
            // The count held before this edit is kept so that both catch blocks can restore it.
            long origConvertableToLong = m_CurrentPaneCount.SpecResultsPlots;

            if (UIControlUtilities.HandleMinMaxLongValForUpDownControl(m_CurrentPaneCount, PSetPaneCount.KeySpecResultsPlots, origConvertableToLong, 1, m_UpDownPanesResults))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                Trace.WriteLine(ts.TraceInfo, Tm.Finish);
                return;
            }
            try
            {

                // The round trip through a string means a fractional value such as 2.5 gives the
                // text "2.5", which Convert.ToInt64 rejects with a FormatException.
                Int64 newVal = Convert.ToInt64(m_UpDownPanesResults.Value.ToString());

                m_CurrentPaneCount.SpecResultsPlots = newVal;
                // If the stored count reads back as the same text as the spin box and
                // HandleWarnings returns false, Increment is set to 0 and the handler returns
                // without refreshing icons or validation.
                if ((origTxt == m_CurrentPaneCount.SpecResultsPlots.ToString()) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesResults))
                {
                    m_UpDownPanesResults.Increment = 0;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
								m_CurrentPaneCount.SpecResultsPlots = origConvertableToLong;
								// Assigning Value raises ValueChanged again when the value
								// differs, so the handler runs once more with the restored count.
								m_UpDownPanesResults.Value = origConvertableToLong;
								ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);
								// The limit text comes from the original set's parameter and is
								// shown both as the warning icon text and as the tooltip.
								string valueLimits = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeySpecResultsPlots].LimitString(true);
								m_WarningProvider.SetError(m_UpDownPanesResults, origTxt + " is not a valid value. " + valueLimits);
								UIControlUtilities.SetToolTip(m_ToolTipPanesRes, m_UpDownPanesResults, origTxt + " is not a valid value. " + valueLimits);
								m_Timer.Enabled = true;
								m_Timer.Start();
								// Increment 0 stops the arrows from changing the value until
								// m_Timer_Tick sets it back to 1.
								m_UpDownPanesResults.Increment = 0;

            }
            catch (SystemException se)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
							m_CurrentPaneCount.SpecResultsPlots = origConvertableToLong;
							m_UpDownPanesResults.Value = origConvertableToLong;
							ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);
							m_WarningProvider.SetError(m_UpDownPanesResults, origTxt + " is not a valid value. " + se.Message);
							UIControlUtilities.SetToolTip(m_ToolTipPanesRes, m_UpDownPanesResults, origTxt + " is not a valid value. " + se.Message);
							m_Timer.Enabled = true;
							m_Timer.Start();
							m_UpDownPanesResults.Increment = 0;
            }
            finally
            {
                Trace.WriteLine(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Runs when the control validates. It reads the typed Text, which may not match Value yet.
        /// Setting e.Cancel to true keeps focus in the spin box. On failure, the text is reset to
        /// the stored value string from before the edit.
        /// </summary>
        private void m_UpDownPanesResults_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            string origTxt = m_UpDownPanesResults.Text;
            Int64 origConvertableToLong = m_CurrentPaneCount.SpecResultsPlots;
            // The stored value string from before the edit is used both for the comparison below
            // and as the text restored on failure.
            string origValueString = (m_CurrentPaneCount[PSetPaneCount.KeySpecResultsPlots] as LongParameter).ValueString;
            try
            {

                Int64 newVal = Convert.ToInt64(m_UpDownPanesResults.Text);

                m_CurrentPaneCount.SpecResultsPlots = newVal;
                // For example, with typed text "4" and stored "4" the texts match, and if
                // HandleWarnings returns false the validation is cancelled without refreshing
                // icons.
                if ((origTxt == origValueString) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesResults))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
                m_CurrentPaneCount.SpecResultsPlots = origConvertableToLong;
                string valueLimits = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeySpecResultsPlots].LimitString(true);
                // Unlike the ValueChanged path, icon handling and starting m_Timer are left to
                // UpdateControlStateOnException, and Increment is not changed.
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, valueLimits, m_ToolTipPanesRes);
                m_UpDownPanesResults.Text = origValueString;
                e.Cancel = true;
            }
            catch (SystemException se)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
              m_CurrentPaneCount.SpecResultsPlots = origConvertableToLong;
							UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, se.Message, m_ToolTipPanesRes);
				m_UpDownPanesResults.Text = origValueString;
                e.Cancel = true;
            }
            finally
            {
                Trace.WriteLine(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Works like the results pane handler, but for the preview pane count and its own tooltip.
        /// A rejected value rolls back both SpecPreviewPlots and the spin box.
        /// </summary>
        private void m_UpDownPanesPreview_ValueChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            string origTxt = m_UpDownPanesPreview.Value.ToString();
            long origConvertableToLong = m_CurrentPaneCount.SpecPreviewPlots;
            if (UIControlUtilities.HandleMinMaxLongValForUpDownControl(m_CurrentPaneCount, PSetPaneCount.KeySpecPreviewPlots, origConvertableToLong, 1, m_UpDownPanesPreview))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                Trace.WriteLine(ts.TraceInfo, Tm.Finish);
                return;
            }
            try
            {

                // A fractional value fails this conversion with a FormatException, as in the
                // results handler.
                Int64 newVal = Convert.ToInt64(m_UpDownPanesPreview.Value.ToString());

                m_CurrentPaneCount.SpecPreviewPlots = newVal;
                if ((origTxt == m_CurrentPaneCount.SpecPreviewPlots.ToString()) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesPreview))
                {
                    m_UpDownPanesPreview.Increment = 0;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
				m_CurrentPaneCount.SpecPreviewPlots = origConvertableToLong;
				// Assigning Value raises ValueChanged again if it differs from the current value.
				m_UpDownPanesPreview.Value = origConvertableToLong;
				ClearIcons(m_UpDownPanesPreview, m_ToolTipPanesPrev);
				string valueLimits = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeySpecPreviewPlots].LimitString(true);
				m_WarningProvider.SetError(m_UpDownPanesPreview, origTxt + " is not a valid value. " + valueLimits);
				UIControlUtilities.SetToolTip(m_ToolTipPanesPrev, m_UpDownPanesPreview, origTxt + " is not a valid value. " + valueLimits);
				m_Timer.Enabled = true;
				m_Timer.Start();
				// Set back to 1 by m_Timer_Tick.
				m_UpDownPanesPreview.Increment = 0;
            }
            catch (SystemException se)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
				m_CurrentPaneCount.SpecPreviewPlots = origConvertableToLong;
				m_UpDownPanesPreview.Value = origConvertableToLong;
				ClearIcons(m_UpDownPanesPreview, m_ToolTipPanesPrev);
				m_WarningProvider.SetError(m_UpDownPanesPreview, origTxt + " is not a valid value. " + se.Message);
				UIControlUtilities.SetToolTip(m_ToolTipPanesPrev, m_UpDownPanesPreview, origTxt + " is not a valid value. " + se.Message);
				m_Timer.Enabled = true;
				m_Timer.Start();
				m_UpDownPanesPreview.Increment = 0;
            }
            finally
            {
                Trace.WriteLine(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Validating handler for the preview spin box. It follows the results version: it parses
        /// the typed Text, cancels to keep focus on failure and writes the stored value string
        /// back.
        /// </summary>
        private void m_UpDownPanesPreview_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string origTxt = m_UpDownPanesPreview.Text;
            long origConvertableToLong = m_CurrentPaneCount.SpecPreviewPlots;
            string origValue = (m_CurrentPaneCount[PSetPaneCount.KeySpecPreviewPlots] as LongParameter).ValueString;
            try
            {
                // The Start trace is written inside the try block here, and this method writes no
                // Finish trace.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                Int64 newVal = Convert.ToInt64(m_UpDownPanesPreview.Text);

                m_CurrentPaneCount.SpecPreviewPlots = newVal;
                if ((origTxt == origValue) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPanesPreview))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
              // The exception is not captured, so an empty message is traced.
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentPaneCount.SpecPreviewPlots = origConvertableToLong;
                string valueLimits = "Value must be " + m_OriginalPaneCount[PSetPaneCount.KeySpecPreviewPlots].LimitString(true);
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesPreview, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, valueLimits, m_ToolTipPanesPrev);
                m_UpDownPanesPreview.Text = origValue;
                e.Cancel = true;
            }
            catch (SystemException se)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
              m_CurrentPaneCount.SpecPreviewPlots = origConvertableToLong;
							UIControlUtilities.UpdateControlStateOnException(m_UpDownPanesPreview, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, se.Message, m_ToolTipPanesPrev);
				m_UpDownPanesPreview.Text = origValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the m/z precision digit count. Unlike the pane handlers, it makes no min/max
        /// helper call first, so every change goes through the conversion and the setter. On
        /// failure it shows a fixed message giving the range 0 to 20 rather than text built from
        /// the parameter's limits.
        /// </summary>
        private void m_UpDownPrecValue_ValueChanged(object sender, EventArgs e)
        {
            string origTxt = m_UpDownPrecValue.Value.ToString();
            long origConvertableToLong = m_CurrentPrecision.XMsMzPrecisionDigits;
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                Int64 newVal = Convert.ToInt64(m_UpDownPrecValue.Value.ToString());

                m_CurrentPrecision.XMsMzPrecisionDigits = newVal;
                // Same rule as the pane handlers: if the stored digits read back unchanged and
                // HandleWarnings returns false, Increment is set to 0 and no refresh follows.
                if ((origTxt == m_CurrentPrecision.XMsMzPrecisionDigits.ToString()) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue))
                {
                    m_UpDownPrecValue.Increment = 0;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
				m_CurrentPrecision.XMsMzPrecisionDigits = origConvertableToLong;
				// Rolls back both the parameter and the spin box; the assignment raises
				// ValueChanged again if the value differs.
				m_UpDownPrecValue.Value = origConvertableToLong;
				ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
				m_WarningProvider.SetError(m_UpDownPrecValue, origTxt + " is not a valid value. Value must be an integer >=0 and <=20");
				UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, origTxt + " is not a valid value. Value must be an integer >=0 and <=20");
				m_Timer.Enabled = true;
				m_Timer.Start();
				m_UpDownPrecValue.Increment = 0;
            }
            catch (SystemException se)
            {
              Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
				m_CurrentPrecision.XMsMzPrecisionDigits = origConvertableToLong;
				m_UpDownPrecValue.Value = origConvertableToLong;
				ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
				m_WarningProvider.SetError(m_UpDownPrecValue, origTxt + " is not a valid value. Value must be an integer >=0 and <=20");
				UIControlUtilities.SetToolTip(m_ToolTipPrecValue, m_UpDownPrecValue, origTxt + " is not a valid value. Value must be an integer >=0 and <=20");
				m_Timer.Enabled = true;
				m_Timer.Start();
				// Set back to 1 by m_Timer_Tick.
				m_UpDownPrecValue.Increment = 0;
            }
        }
    }
}
