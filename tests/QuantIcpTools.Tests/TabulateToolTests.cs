using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinToolbars;
using PresentationTests;
using Xunit;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// ChromSpec > Tabulate of the main window on the current sample of a batch of the host's
    /// samples, clicked through the window's toolbars manager (Tabulate TRA also on the chart pane's
    /// toolbar and the chart's context menu as the user clicks them): the table goes beside the sample's
    /// data, then the helper opens it in Excel, which cannot be started here (Mono has no ProgID
    /// activation), and ends with that error.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class TabulateToolTests
    {
        private readonly IcpHost m_host;

        public TabulateToolTests(IcpHost host)
        {
            m_host = host;
        }

        /// <summary>
        /// Clicks the tool on a new batch that newBatch makes; the lines of the one file of the
        /// extension written in the current sample's data folder.
        /// </summary>
        private string[] Tabulate(string tool, Func<IcpHost, string> newBatch, string extension)
        {
            using (MainWindow window = new MainWindow(newBatch(m_host)))
            {
                UIException e = Assert.Throws<UIException>(() => window.Click(tool));
                Assert.IsType<NotImplementedException>(e.InnerException);
                return File.ReadAllLines(Directory.GetFiles(window.Ui.CurrentDataPath, "*" + extension).Single());
            }
        }

        [Fact]
        public void TheAverageSpectrumByMassOfASpectrumSampleIsTabulatedAsTabSeparatedText()
        {
            string[] lines = Tabulate("ChromSpec.TabAvgSpecMass", MainWindow.NewBatch, ".tsv");

            // Mass, element, CPS: the first scan's 100 Fe and 10 Cu counts over 0.1 and 0.2 s.
            Func<string, double> cps = mass => double.Parse(lines.Single(l => l.StartsWith(mass + "\t")).Split('\t')[2], CultureInfo.InvariantCulture);
            Assert.Equal(1000.0, cps("56\tFe"), 3);
            Assert.Equal(50.0, cps("63\tCu"), 3);
        }

        [Fact]
        public void TheCountsPerSecondOfATimeResolvedSampleAreTabulatedAsCommaSeparatedText()
        {
            string[] lines = Tabulate("ChromSpec.TabCpsDataToCsv", MainWindow.TimeResolved, ".csv");

            // Time (s), Fe and Cu CPS of each cycle.
            int head = Array.FindIndex(lines, l => l.EndsWith(",Fe56,Cu63"));
            Assert.Equal(new[] { "6.000,1000.00,50.00", "12.000,2000.00,100.00", "18.000,3000.00,150.00" }, lines.Skip(head + 1).Take(3));
        }

        /// <summary>
        /// Clicks Tabulate TRA > Raw Counts to CSV as the user reaches it; the table goes to
        /// &lt;sample&gt;.csv beside the current sample's data: time (s), Fe and Cu counts of each cycle.
        /// </summary>
        private static void TabulateRawCounts(MainWindow window, ToolStripItem rawCounts)
        {
            Assert.True(rawCounts.Enabled);
            UIException e = Assert.Throws<UIException>(() => window.Answering(rawCounts.PerformClick, null));
            Assert.IsType<NotImplementedException>(e.InnerException);
            string data = window.Ui.CurrentDataPath;
            string[] lines = File.ReadAllLines(Path.Combine(data, Path.GetFileNameWithoutExtension(data) + ".csv"));
            int head = Array.FindIndex(lines, l => l.EndsWith(",Fe56,Cu63"));
            Assert.Equal(new[] { "6.000,100.00,10.00", "12.000,200.00,20.00", "18.000,300.00,30.00" }, lines.Skip(head + 1).Take(3));
        }

        [Fact]
        public void TheRawCountsOfATimeResolvedSampleAreTabulatedFromTheChartsToolbar()
        {
            using (MainWindow window = new MainWindow(MainWindow.TimeResolved(m_host)))
                TabulateRawCounts(window, window.Tool("ChromSpec.TabRawDataToCsv", "ChromSpec.TabTra"));
        }

        [Fact]
        public void TheRawCountsOfATimeResolvedSampleAreTabulatedFromTheChartsContextMenu()
        {
            using (MainWindow window = new MainWindow(MainWindow.TimeResolved(m_host)))
            {
                window.Form.ToolbarsManager.UpdateToolbarsStates();
                PlotControl plot = MainWindow.All(window.Form).OfType<ChromSpec>().First().PlotControl;
                IcpPanes.Tests.Ui.Click(plot, new Point(plot.Width / 2, plot.Height / 2), MouseButtons.Right);
                ToolStripDropDownItem tabTra = MainWindow.ContextMenu().Items.OfType<ToolStripDropDownItem>().Single(i => ((ToolBase)i.Tag).Key == "ChromSpec.TabTra");
                tabTra.ShowDropDown();
                TabulateRawCounts(window, tabTra.DropDownItems.Cast<ToolStripItem>().Single(i => ((ToolBase)i.Tag).Key == "ChromSpec.TabRawDataToCsv"));
            }
        }
    }
}
