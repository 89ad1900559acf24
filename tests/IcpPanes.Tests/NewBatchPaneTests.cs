using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace IcpPanes.Tests
{
    /// <summary>
    /// Job: a new batch (NewBatchHelper) gets samples from the acquired data folders
    /// (AddSamplesHelper) while the main window's spectrum and calibration panes follow it.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class NewBatchPaneTests
    {
        private readonly IcpHost m_host;

        public NewBatchPaneTests(IcpHost host)
        {
            m_host = host;
        }

        [Fact]
        public void ANewBatchAndItsAddedSamplesAreShownInTheSpectrumPane()
        {
            string folder = Path.Combine(m_host.Root, "NewBatchPane.b");
            using (AppCommandContext context = new AppCommandContext())
            using (PresentationState state = new PresentationState(context))
            using (DataNavigator navigator = new DataNavigator(state))
            using (Form form = new Form())
            {
                form.ClientSize = new System.Drawing.Size(1000, 640);
                CalCurve calCurve = new CalCurve();
                ChromSpec chromSpec = new ChromSpec();
                chromSpec.Dock = DockStyle.Fill;
                calCurve.Dock = DockStyle.Left;
                calCurve.Width = 500;
                form.Controls.Add(chromSpec);
                form.Controls.Add(calCurve);
                calCurve.SetDataNavigator(navigator);
                chromSpec.SetDataNavigator(navigator);
                form.Show();
                try
                {
                    state.ExecuteCommand(new CmdNewBatchFolder(context, folder, "new.batch.xml"));
                    short batchId = (short)state.ExecuteCommand(new CmdIcpOpenBatchTable(context, folder, "new.batch.xml", false));
                    state.ExecuteCommand(new CmdNotifyBatchOpened(context));
                    Application.DoEvents();

                    state.ExecuteCommand(new CmdImportSamplesFromBatch(context, new[] { m_host.Sample(0), m_host.Sample(3) }, batchId));
                    state.ExecuteCommand(new CmdNotifyImportAccomplish(context));
                    // The added unknown's Cu (the samples take the elements of their data: Fe 0, Cu 1).
                    navigator.NavigateCompound(2, 1);
                    Application.DoEvents();
                    Assert.Contains("Unk_acquired.D", chromSpec.PlotControl.Panes[0, 0].Title.Text);
                }
                finally
                {
                    BatchAnalysisContext.CloseBatch();
                }
            }
        }
    }
}
