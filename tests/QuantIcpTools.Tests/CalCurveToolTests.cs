using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpAnalysis.Tests;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using PresentationTests;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The calibration pane's tools of the main window on an analyzed batch (IcpBatchFolder: Cu
    /// calibrated on 0, 1 and 3 ppb against Sc), analyzed with Analyze Batch and shown for the
    /// unknown's Cu in the active calibration pane.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class CalCurveToolTests : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        private readonly MainWindow m_window;

        public CalCurveToolTests(IcpHost host)
        {
            // As a batch made from a method holds its samples (see IcpPanes' PaneHost).
            using (AppCommandContext maker = new AppCommandContext())
            {
                short id = (short)new CmdIcpOpenBatchTable(maker, m_batch.Folder, IcpBatchFolder.BatchFile, false).Execute();
                foreach (QuantitationDataSet.BatchRow row in maker.BatchDataSet.Batch)
                {
                    row.ExecuteAnalysisFlag = true;
                    row.DataPathName = ".";
                }
                new CmdIcpSaveBatchTable(maker, id).Execute();
                new CmdIcpCloseBatchTable(maker, id).Execute();
            }
            BatchAnalysisContext.CloseBatch();
            m_window = new MainWindow(m_batch.Folder);
            Click("Analyze.AnalyzeBatch");
            m_window.Navigator.NavigateCompound(4, 2);
            m_window.Form.DockManager.ControlPanes["CalCurvePane"].Activate();
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_window.Dispose();
            m_batch.Dispose();
        }

        private void Click(string id)
        {
            m_window.Form.ToolbarsManager.Execute(m_window.Form.ToolbarsManager.GetTool(id));
            Application.DoEvents();
            m_window.Form.ToolbarsManager.UpdateToolbarsStates();
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The tool's button on the calibration pane's toolbar, clicked as the user clicks it; whether
        /// it shows pressed once the window has refreshed its tools.
        /// </summary>
        private bool ClickButton(string id)
        {
            ToolStripButton button = All(m_window.Form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>())
                .Single(b => b.Tag is ToolBase && ((ToolBase)b.Tag).Key == id);
            button.PerformClick();
            Application.DoEvents();
            m_window.Form.ToolbarsManager.UpdateToolbarsStates();
            return button.Checked;
        }

        [Fact]
        public void LogScaleXAndYAreSwitchedOnAndOffOnTheCurve()
        {
            Assert.True(ClickButton("CalCurve.LogScaleX") && m_window.Ui.CalCurvePane.IsLogScaleX);
            Assert.True(ClickButton("CalCurve.LogScaleY") && m_window.Ui.CalCurvePane.IsLogScaleY);
            Assert.False(ClickButton("CalCurve.LogScaleX") || m_window.Ui.CalCurvePane.IsLogScaleX);
        }

        [Fact]
        public void PrintPreviewShowsTheCurveOfTheActivePane()
        {
            string shown = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (UltraPrintPreviewDialog dialog in Application.OpenForms.OfType<UltraPrintPreviewDialog>().Where(f => f.Visible).ToArray())
                {
                    shown = dialog.Document.GetType().Name;
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                Click("File.PrintPreview");
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Equal("PlotPrintDocument", shown);
        }

        [Fact]
        public void TheFitToolRefitsTheCalibrationQuadratic()
        {
            // The fit is changed on one curve, not in the twelve-curve display.
            if (m_window.Ui.CalCurvePane.TwelveDisplayMode)
                Click("CalCurve.TwelveDisplayMode");
            IComboBoxToolState fit = (IComboBoxToolState)m_window.Form.ToolbarsManager.GetTool("SystemTool.Fit");
            Assert.Equal(IcpCurveFitType.fitLinear, fit.SelectedItem);
            fit.SelectedItem = IcpCurveFitType.fitQuadratic;
            Click("SystemTool.Fit");

            // Every sample of the calibration, and the curve drawn for it as the pane prints it.
            Assert.All(m_window.Context.BatchDataSet.TargetCompound.Select("CompoundID=2"),
                r => Assert.Equal("fitQuadratic", ((QuantitationDataSet.TargetCompoundRow)r).CurveFit));
            IcpCurveFit drawn;
            double averageSD;
            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (CalCurve print = new CalCurve())
            {
                print.DrawCalibrationTo(g, new Rectangle(0, 0, 400, 300), m_window.Navigator, out drawn, out averageSD);
            }
            Assert.Equal(IcpCurveFitType.fitQuadratic, drawn.CurveFitTypeProp);
            Assert.True(drawn.IsSolved);
        }
    }
}
