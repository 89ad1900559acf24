using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class SpecDisplayControl
    {
        private void m_UpDownPrecValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string strMctrlVal = m_UpDownPrecValue.Text;
            long varPsTVal = m_CurrentPrecision.XMsMzPrecisionDigits;
            string originalValue = (m_CurrentPrecision[PSetPrecision.KeyXMsMzDigits] as LongParameter).ValueString;
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
					Int64 varMctrl = System.Convert.ToInt64(m_UpDownPrecValue.Text);

                if ((varMctrl < m_UpDownPrecValue.Minimum) || (varMctrl > m_UpDownPrecValue.Maximum))
                    throw new ArgumentException();

						m_CurrentPrecision.XMsMzPrecisionDigits = varMctrl;
                if ((strMctrlVal == originalValue) && (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecValue)))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentPrecision.XMsMzPrecisionDigits = varPsTVal;
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
                m_UpDownPrecValue.Text = originalValue;
                e.Cancel = true;
            }
			catch (ArgumentException ae)
			{
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, ae.Message);
				m_CurrentPrecision.XMsMzPrecisionDigits = varPsTVal;
				UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
				m_UpDownPrecValue.Text = originalValue;
                e.Cancel = true;
			}
			catch (SystemException e2)
			{
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, e2.Message);
				m_CurrentPrecision.XMsMzPrecisionDigits = varPsTVal;
				UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecValue);
				m_UpDownPrecValue.Text = originalValue;
				e.Cancel = true;
			}
        }


        private void m_UpDownPrecMassValue_ValueChanged(object sender, System.EventArgs e)
        {
            string toolTipMessage;
            long varPsTVal;
            long varTest;

            decimal d = m_UpDownPrecMassValue.Value;
            toolTipMessage = d.ToString();

            varPsTVal = m_CurrentPrecision.XMsMassPrecisionDigits;

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                varTest = System.Convert.ToInt64(m_UpDownPrecMassValue.Value.ToString());
                m_CurrentPrecision.XMsMassPrecisionDigits = varTest;

                if (toolTipMessage == m_CurrentPrecision.XMsMassPrecisionDigits.ToString() && (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecMassValue)))
                {
                    m_UpDownPrecMassValue.Increment = 0;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException fe)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, fe.Message);
                m_CurrentPrecision.XMsMassPrecisionDigits = varPsTVal;
                m_UpDownPrecMassValue.Value = varPsTVal;
                ClearIcons(m_UpDownPrecMassValue, m_ToolTipPrecMassValue);
                m_WarningProvider.SetError(m_UpDownPrecMassValue, (toolTipMessage + " is not a valid value. " + m_PrecDigitLimitStr));
                UIControlUtilities.SetToolTip(m_ToolTipPrecMassValue, m_UpDownPrecMassValue, (toolTipMessage + " is not a valid value. " + m_PrecDigitLimitStr));
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_UpDownPrecMassValue.Increment = 0;
            }
            catch (SystemException se)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, se.Message);
                m_CurrentPrecision.XMsMassPrecisionDigits = varPsTVal;
                m_UpDownPrecMassValue.Value = varPsTVal;
                ClearIcons(m_UpDownPrecMassValue, m_ToolTipPrecMassValue);
                m_WarningProvider.SetError(m_UpDownPrecMassValue, (toolTipMessage + " is not a valid value. " + m_PrecDigitLimitStr));
                m_Timer.Enabled = true;
                UIControlUtilities.SetToolTip(m_ToolTipPrecMassValue, m_UpDownPrecMassValue, (toolTipMessage + " is not a valid value. " + m_PrecDigitLimitStr));
                m_Timer.Start();
                m_UpDownPrecMassValue.Increment = 0;
            }
        }


        private void m_UpDownPrecMassValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string strMctrlVal = m_UpDownPrecMassValue.Text;
            long varPsTVal = m_CurrentPrecision.XMsMassPrecisionDigits;


            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
					Int64 varMctrl = System.Convert.ToInt64(m_UpDownPrecMassValue.Text);

                if ((varMctrl < m_UpDownPrecMassValue.Minimum) || (varMctrl > m_UpDownPrecMassValue.Maximum))
                    throw new ArgumentException();

						m_CurrentPrecision.XMsMassPrecisionDigits = varMctrl;
                if ((strMctrlVal == varPsTVal.ToString()) && (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_UpDownPrecMassValue)))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentPrecision.XMsMassPrecisionDigits = varPsTVal;
                UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecMassValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecMassValue);
                m_UpDownPrecMassValue.Text = varPsTVal.ToString();
                e.Cancel = true;
            }
			catch (ArgumentException)
			{
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
				m_CurrentPrecision.XMsMassPrecisionDigits = varPsTVal;
				UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecMassValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecMassValue);
				m_UpDownPrecMassValue.Text = varPsTVal.ToString();
                e.Cancel = true;
			}
			catch (SystemException e2)
			{
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, e2.Message);
				m_CurrentPrecision.XMsMassPrecisionDigits = varPsTVal;
				UIControlUtilities.UpdateControlStateOnException(m_UpDownPrecMassValue, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_Timer, m_PrecDigitLimitStr, m_ToolTipPrecMassValue);
				m_UpDownPrecMassValue.Text = varPsTVal.ToString();
				e.Cancel = true;
			}

        }

        private void m_ComboPlotLines_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                int iOdex = m_ComboPlotLines.SelectedIndex;
                EnumParameter<LinePreference> theLinePreference = m_CurrentLineDefinition[PSetLineDefinitions.KeyMsLinePreference] as EnumParameter<LinePreference>;
                if (theLinePreference.RestrictValueToChoices)
                {
                    LinePreference[] enumArray = theLinePreference.ValueChoices;
                    m_CurrentLineDefinition.MsLinePreference = enumArray[iOdex];
                }
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_chkBoxMSMSPrecursorIon_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                BoolParameter thePar = m_CurrentMSAnnotation[PSetMSAnnotation.KeyMsMsSelectedIonSymbolFill] as BoolParameter;
                thePar.Value = m_chkBoxMSMSPrecursorIon.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ChkBoxAllowOvrlpwthOthLbl_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_CurrentPeakLabel.AllowLabelCollisions = m_ChkBoxAllowOvrlpwthOthLbl.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ChkBoxVerticalLbls_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_CurrentPeakLabel.VerticalLabels = m_ChkBoxVerticalLbls.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ChkBoxLblTopPlot_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_CurrentPeakLabel.LabelTopPlotOnly = m_ChkBoxLblTopPlot.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_chkBoxMSSelectedIon_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                BoolParameter thePar = m_CurrentMSAnnotation[PSetMSAnnotation.KeyMsSelectedIonSymbolFill] as BoolParameter;
                thePar.Value = m_chkBoxMSSelectedIon.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ColorCmbMSSelectedIon_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                ColorParameter thePar = m_CurrentMSAnnotation[PSetMSAnnotation.KeyMsSelectedIonSymbolColor] as ColorParameter;
                thePar.Value = m_ColorCmbMSSelectedIon.Color;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ColorCmbMSMSPrecursorIon_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                ColorParameter thePar = m_CurrentMSAnnotation[PSetMSAnnotation.KeyMsMsSelectedIonSymbolColor] as ColorParameter;
                thePar.Value = m_ColorCmbMSMSPrecursorIon.Color;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void ThrowPartialDataChangeEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
			if ((m_ErrorProvider.GetError(control) != "") || (m_WarningProvider.GetError(control) != ""))
			{
				if (sender.Equals(m_UpDownPanesPreview))
				{
					ClearIcons(m_UpDownPanesPreview, m_ToolTipPanesPrev);
				}
				if (sender.Equals(m_UpDownPrecValue))
				{
					ClearIcons(m_UpDownPrecValue, m_ToolTipPrecValue);
				}
				if (sender.Equals(m_UpDownPanesResults))
				{
					ClearIcons(m_UpDownPanesResults, m_ToolTipPanesRes);
				}
				if (sender.Equals(m_UpDownPrecMassValue))
				{
					ClearIcons(m_UpDownPrecMassValue, m_ToolTipPrecMassValue);
				}
				ParamControlPartialDataEventHandler handler = this.PartialDataChangeEvent;
					object[] args = new object[] { this, System.EventArgs.Empty };
					EventHelper.FireEventAsynchronously(handler, args);
			}
            else if (!m_EventRaised) 
            {
				ParamControlPartialDataEventHandler handler = this.PartialDataChangeEvent;
					object[] args = new object[] { this, System.EventArgs.Empty };
					EventHelper.FireEventAsynchronously(handler, args);
               m_EventRaised = true;
            }

            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
