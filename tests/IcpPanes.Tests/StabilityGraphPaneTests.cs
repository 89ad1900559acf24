using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpPanes.Tests
{
    /// <summary>
    /// Job: find the sample whose ISTD strays on the ISTD stability graph of the chromatogram/spectrum
    /// pane (IcpChromSpec) and click its point to show it.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class StabilityGraphPaneTests : IDisposable
    {
        private readonly PaneHost m_host = new PaneHost(false, true);

        public void Dispose()
        {
            m_host.Dispose();
        }

        [Fact]
        public void APointClickedAfterThePointerRestsOnItShowsItsSample()
        {
            // The analyzed batch opened with the worktable's sample order, on the first sample.
            m_host.Navigator.InformRowOrderChange(new List<short> { 1, 2, 3, 4, 5 });
            m_host.Navigate(1, 1);
            m_host.State.ExecuteCommand(new CmdNotifyBatchOpened(m_host.Context));
            m_host.ChromSpec.PaneMode = PaneMode.ISTDStability;
            Application.DoEvents();
            Control plot = m_host.ChromSpec.PlotControl;
            Pane pane = m_host.ChromSpec.PlotControl.Panes[0, 0];
            // Unk1's Sc at 50 % of the first sample's, the third point after it.
            Point unk1 = Ui.At(pane, 3, 50);

            // The pointer rests on the point (a second move at the same place, as when the
            // tooltip shows), then clicks.
            Ui.Move(plot, unk1);
            Ui.Click(plot, unk1);

            Assert.Equal(4, m_host.Navigator.SampleId);
        }
    }
}
