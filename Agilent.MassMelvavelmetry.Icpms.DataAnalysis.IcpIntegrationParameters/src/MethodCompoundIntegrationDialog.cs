using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Integration setup dialog for one compound of the integration standard data. Apply writes
    /// to that compound only, ApplyToAll to every compound of the standard data; both integrate
    /// the standard data again afterward.
    /// </summary>
    public class MethodCompoundIntegrationDialog : IntegrationSetupDialog
    {
        const string CatBase = "MethodCompoundIntegrationDialog";
        const string CatError = "[ERROR] " + CatBase;

        private PresentationState m_state;
        private short m_compoundId;
        private IntegrationTableGridControl m_grid;

        public MethodCompoundIntegrationDialog(PresentationState state, QuantitationDataSet.TargetCompoundRow row, IntegrationTableGridControl grid)
        {
            m_state = state;
            m_compoundId = row.CompoundID;
            m_grid = grid;

            IPSetPeakFilter peakFilter = Integrator.GetPeakFilterParameters(row);
            OriginalPeakFilter = peakFilter.Clone();
            PeakFilter = peakFilter.Clone();

            GeneralIntegrator integrationSetup = new GeneralIntegrator();
            IPSetRTEIntegrator integParams = null;
            if (!row.IsIntegrationParametersNull() && !string.IsNullOrEmpty(row.IntegrationParameters))
            {
                try
                {
                    integParams = integrationSetup.ParseIntegratorParameters(row.IntegrationParameters);
                }
                catch (Exception ex)
                {
                    // Parameters of another integrator (e.g. the timechart items) fall back to the defaults.
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }
            }
            if (integParams == null)
                integParams = integrationSetup.Parameters as IPSetRTEIntegrator;

            OriginalRTEIntegrator = integParams.Clone();
            RTEIntegrator = integParams.Clone();
        }

        protected override bool Apply()
        {
            if (null == m_state || !m_state.EditingMethod)
                return false;
            return Execute(new short[] { m_compoundId });
        }

        protected override void ApplyToAll()
        {
            if (null == m_state || !m_state.EditingMethod)
                return;
            List<short> ids = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow row in m_state.EditMethodState.IntegStdDataSet.TargetCompound.Rows)
                ids.Add(row.CompoundID);
            Execute(ids.ToArray());
        }

        private bool Execute(short[] compoundIds)
        {
            using (new ShowWaitCursor(this))
            {
                object result;
                if (!m_state.ExecuteCommand(this, new CmdSetIntegStdTargetCompoundAttribute(m_state.Context, compoundIds, GetAppliedAttributes()), out result))
                    return false;
                return m_state.ExecuteCommand(this, new CmdIntegrateIntegStandardData(m_state.Context, compoundIds), out result);
            }
        }
    }
}
