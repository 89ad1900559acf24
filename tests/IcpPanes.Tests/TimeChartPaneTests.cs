using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Xunit;

namespace IcpPanes.Tests
{
    /// <summary>
    /// Job: integrate the peak of a time-resolved sample by hand on the chromatogram pane (IcpChromSpec), in
    /// its peak-detect pane (the second row; its x axis in seconds), beside the curve pane (IcpCalCurve)
    /// that follows the same time-resolved batch.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class TimeChartPaneTests : IDisposable
    {
        private readonly PaneHost m_host = new PaneHost(true);

        public void Dispose()
        {
            m_host.Dispose();
        }

        [Fact]
        public void ABaselineDraggedAcrossThePeakIntegratesItByHand()
        {
            QuantitationDataSet.PeakRow cu = m_host.Context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(m_host.BatchId, 4, 1, 0);
            // Analyzed over the window dragged in the method editor: the cycles from 7.2 s to 52.8 s.
            Assert.Equal(0.12, cu.IntegrationStartTime, 6);
            Assert.Equal(0.88, cu.IntegrationEndTime, 6);
            m_host.Navigate(4, 1);
            m_host.ChromSpec.EnterManualIntegrationMode();
            Pane pane = m_host.ChromSpec.PlotControl.Panes[1, 0];
            double flank = 10 + 1000 * Math.Exp(-4);

            Ui.Drag(m_host.ChromSpec.PlotControl, Ui.At(pane, 24.0, flank), Ui.At(pane, 36.0, flank));

            // The counts of the six cycles from 24 s to 36 s (0.4 to 0.6 min).
            Assert.True(cu.ManuallyIntegrated);
            Assert.Equal(0.4, cu.IntegrationStartTime, 6);
            Assert.Equal(0.6, cu.IntegrationEndTime, 6);
            Assert.Equal(2274.77, cu.Area, 2);
        }
    }
}
