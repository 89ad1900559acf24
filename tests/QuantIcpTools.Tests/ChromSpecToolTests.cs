using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinGrid;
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

        /// <summary>
        /// A new batch of samples acquired time-resolved (MainWindow.TimeResolvedPeaks): Method >
        /// Edit, the analyte list loaded from the acquired data, Open Standard Data File (Std2),
        /// then on the pane, which shows the Analyte List's chart, each analyte's peak dragged
        /// across, its row clicked first; the levels 0, 1 and 2 ppb, Exit with save, Analyze Batch.
        /// The worktable shows each unknown's concentration from its peak's area in that window.
        /// </summary>
        [Fact]
        public void APeakDraggedAcrossOnTheAnalyteListsChartIsTheWindowOfATimeResolvedMethod()
        {
            string[] samples = null;
            Open(host =>
            {
                string root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
                samples = MainWindow.TimeResolvedPeaks(Path.Combine(root, "acquired"));
                return MainWindow.NewBatch(Path.Combine(root, "Batch.b"), samples);
            });
            string data = m_window.Ui.CurrentDataPath;
            m_window.Click("Method.Edit");
            m_window.Click("Method.AnalyteList");
            m_window.Click("Method.LoadListFromAcqData", data);
            m_window.Click("Method.OpenStandardDataFile", samples[2]);
            ChromSpec chart = MainWindow.All(m_window.Form).OfType<ChromSpec>().First();
            UltraGrid analytes = MainWindow.All(m_window.Form).OfType<AnalyteListTableGridControl>().Single(g => g.DataSource.GetType().Name == "AnalyteTargetCompoundView");
            Application.DoEvents();
            for (int i = 0; i < analytes.Rows.Count; i++)
            {
                // The rows are made again after each change of the method.
                Rectangle cell = analytes.Rows[i].Cells.Cast<UltraGridCell>().First(c => c.Column.Key == "CompoundName").GetUIElement().Rect;
                IcpPanes.Tests.Ui.Click(analytes, new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                // The analyte's EIC over the whole run, in seconds: from 15 s to 45 s.
                Pane eic = chart.PlotControl.Panes[0, 0];
                IcpPanes.Tests.Ui.Drag(chart.PlotControl, IcpPanes.Tests.Ui.At(eic, 15, 500), IcpPanes.Tests.Ui.At(eic, 45, 500));
            }
            foreach (short compound in new short[] { 0, 1 })
                for (short level = 0; level < 3; level++)
                    m_window.Ui.ExecuteCommand(typeof(CmdSetMethodCalibrationAttribute), compound, level, "LevelConcentration", (double)level);
            m_window.Click("Method.Exit", "Yes");
            m_window.Click("Analyze.AnalyzeBatch");

            UltraGrid worktable = (UltraGrid)MainWindow.All(m_window.Form).OfType<Worktable>().First().GridControl;
            Assert.Equal(new[] { "Blank 0 0", "Std1 1 1", "Std2 2 2", "Unk1 1.5 0.5", "Unk2 0.5 1.5" }, worktable.Rows.Cast<UltraGridRow>()
                .Select(r => r.Cells["SampleName"].Text + " " + Conc(r, "Fe:56") + " " + Conc(r, "Cu:63")).ToArray());
        }

        private static double Conc(UltraGridRow row, string compound)
        {
            return Math.Round(Convert.ToDouble(row.Cells["TargetCompound[1:" + compound + "]/FinalAverageConcWrapper"].Value), 3);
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
