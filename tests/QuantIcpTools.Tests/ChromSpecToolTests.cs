using System;
using System.Windows.Forms;
using PresentationTests;
using Xunit;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The tools of the main window's spectrum and chromatogram pane on a new batch of the host's
    /// samples (a batch is made in the spectrum mode), clicked on the pane's toolbar as the user
    /// clicks them once the window has refreshed its tools; the dialogs they show filled in as a
    /// user fills them.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class ChromSpecToolTests : IDisposable
    {
        private readonly IcpHost m_host;
        private MainWindow m_window;

        public ChromSpecToolTests(IcpHost host)
        {
            m_host = host;
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        /// <summary>The window on a new batch that newBatch makes.</summary>
        private void Open(Func<IcpHost, string> newBatch)
        {
            m_window = new MainWindow(newBatch(m_host));
        }

        /// <summary>
        /// The tool of the menu clicked; in the dialog it shows, another sample is added beside
        /// the current one, its folder named in the sample folders dialog. Whether the pane then
        /// shows several charts.
        /// </summary>
        private bool AddSample(string tool, string menu)
        {
            ToolStripItem item = m_window.Tool(tool, menu);
            Assert.True(item.Enabled);
            m_window.Answering(item.PerformClick, f =>
            {
                ((RadioButton)f.Controls.Find("m_rbMultiSample", true)[0]).Checked = true;
                MainWindow.Click(f, "Add...");
                MainWindow.Click(f, "OK");
            }, m_host.Sample("Unk.d"));
            return m_window.Ui.ChromSpecPane.IsMultipleCharts;
        }

        [Fact]
        public void ChangeSpectrumShowsTheSpectrumOfAnotherSampleBesideTheCurrentOne()
        {
            Open(MainWindow.NewBatch);
            Assert.True(AddSample("ChromSpec.ChangeSpectrum", "ChromSpec.SpectrumMode"));
        }

        [Fact]
        public void ChangeChartShowsTheTimeChartOfAnotherSampleBesideTheCurrentOne()
        {
            Open(MainWindow.TimeResolved);
            Assert.True(AddSample("ChromSpec.ChangeChart", "ChromSpec.ChromatoMode"));
        }

        [Fact]
        public void SubtractDataSubtractsTheSpectrumOfTheSampleChosen()
        {
            Open(MainWindow.NewBatch);
            ToolStripItem tool = m_window.Tool("ChromSpec.SubtractData", "ChromSpec.SpectrumMode");
            Assert.True(tool.Enabled);
            m_window.Answering(tool.PerformClick, null, m_host.Sample("Blank.d"));
            Assert.True(m_window.Ui.ChromSpecPane.SubtractData);
            Assert.Equal(new[] { m_host.Sample("Blank.d") }, m_window.Ui.ChromSpecPane.SubtractedDataFiles);
        }

        [Fact]
        public void TheTuneStepOfTheSpectrumAndOfTheWorktableCanBeChosen()
        {
            Open(MainWindow.NewBatch);
            foreach (string id in new[] { "ChromSpec.Label.TuneStep", "SystemTool.ChromTuneStep", "Worktable.Label.TuneStep", "SystemTool.TuneStep" })
                Assert.True(m_window.Tool(id).Enabled, id);
        }
    }
}
