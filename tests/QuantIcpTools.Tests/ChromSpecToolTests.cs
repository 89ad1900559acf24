using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinToolbars;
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

        /// <summary>The window on a new batch that change sets up.</summary>
        private void Open(Action<QuantitationDataSet> change)
        {
            m_window = new MainWindow(MainWindow.NewBatch(m_host, Path.Combine(Path.Combine(m_host.Root, Guid.NewGuid().ToString("N")), "Batch.b"), change));
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>
        /// The tool's item on the window's toolbars, its state refreshed; an item of a drop-down
        /// menu once the menu is opened.
        /// </summary>
        private ToolStripItem Tool(string id, string menu = null)
        {
            m_window.Form.ToolbarsManager.UpdateToolbarsStates();
            if (menu != null)
                ((ToolStripDropDownItem)Tool(menu)).ShowDropDown();
            return All(m_window.Form).OfType<ToolStrip>().SelectMany(s => Items(s.Items))
                .First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == id);
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static void Click(Form form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>The first shown form of the type is handed to act, once.</summary>
        private static void WhenShown(string type, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>The sample folders dialog: the folder named and confirmed.</summary>
        private void PickFolder(string sample)
        {
            WhenShown("DirectoriesForm", f =>
            {
                f.Controls.Find("folderName", true)[0].Text = m_host.Sample(sample);
                Click(f, "OK");
            });
        }

        /// <summary>
        /// The tool of the menu clicked; in the dialog it shows, another sample is added beside
        /// the current one. Whether the pane then shows several charts.
        /// </summary>
        private bool AddSample(string tool, string menu, string dialog)
        {
            ToolStripItem item = Tool(tool, menu);
            Assert.True(item.Enabled);
            WhenShown(dialog, f =>
            {
                ((RadioButton)f.Controls.Find("m_rbMultiSample", true)[0]).Checked = true;
                PickFolder("Unk.d");
                Click(f, "Add...");
                Click(f, "OK");
            });
            item.PerformClick();
            return m_window.Ui.ChromSpecPane.IsMultipleCharts;
        }

        [Fact]
        public void ChangeSpectrumShowsTheSpectrumOfAnotherSampleBesideTheCurrentOne()
        {
            Open(batch => { });
            Assert.True(AddSample("ChromSpec.ChangeSpectrum", "ChromSpec.SpectrumMode", "ChangeSpectrumForm"));
        }

        [Fact]
        public void ChangeChartShowsTheTimeChartOfAnotherSampleBesideTheCurrentOne()
        {
            Open(batch =>
            {
                foreach (QuantitationDataSet.BatchRow row in batch.Batch)
                {
                    row.AnalysisMode = "Timechart";
                    row.DataModeOfSample = "TimeResolved";
                }
            });
            Assert.True(AddSample("ChromSpec.ChangeChart", "ChromSpec.ChromatoMode", "ChangeChartForm"));
        }

        [Fact]
        public void SubtractDataSubtractsTheSpectrumOfTheSampleChosen()
        {
            Open(batch => { });
            ToolStripItem tool = Tool("ChromSpec.SubtractData", "ChromSpec.SpectrumMode");
            Assert.True(tool.Enabled);
            PickFolder("Blank.d");
            tool.PerformClick();
            Assert.True(m_window.Ui.ChromSpecPane.SubtractData);
            Assert.Equal(new[] { m_host.Sample("Blank.d") }, m_window.Ui.ChromSpecPane.SubtractedDataFiles);
        }

        [Fact]
        public void TheTuneStepOfTheSpectrumAndOfTheWorktableCanBeChosen()
        {
            Open(batch => { });
            foreach (string id in new[] { "ChromSpec.Label.TuneStep", "SystemTool.ChromTuneStep", "Worktable.Label.TuneStep", "SystemTool.TuneStep" })
                Assert.True(Tool(id).Enabled, id);
        }
    }
}
