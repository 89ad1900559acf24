using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using PresentationTests;
using Xunit;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The calibration pane's tools of the main window on a batch of an acquired calibration blank,
    /// two standards and an unknown, analyzed as a user analyzes it (MainWindow.Analyze: Cu
    /// calibrated on 0, 1 and 2 ppb) and its Cu curve shown in the active calibration pane.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class CalCurveToolTests : IDisposable
    {
        private readonly MainWindow m_window;

        public CalCurveToolTests(IcpHost host)
        {
            m_window = MainWindow.AnalyzedStandardsAndUnknown(host);
            m_window.Form.DockManager.ControlPanes["CalCurvePane"].Activate();
            // One curve, not the twelve-curve display: the unknown's Cu.
            if (m_window.Ui.CalCurvePane.TwelveDisplayMode)
                m_window.Click("CalCurve.TwelveDisplayMode");
            m_window.Navigator.NavigateCompound(4, 1);
            // Ending the method editing made the plot's panes anew: the user clicks the curve to
            // make its pane the active one.
            PlotControl plot = m_window.Form.CalCurvePane.PlotControl;
            Rectangle curve = plot.Panes[0, 0].Bounds;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(plot, new object[] { new MouseEventArgs(MouseButtons.Left, 1, curve.X + curve.Width / 2, curve.Y + curve.Height / 2, 0) });
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        /// <summary>
        /// The tool's button on the calibration pane's toolbar, clicked as the user clicks it; whether
        /// it shows pressed once the window has refreshed its tools.
        /// </summary>
        private bool ClickButton(string id)
        {
            m_window.Answering(m_window.Tool(id).PerformClick, null);
            return ((ToolStripButton)m_window.Tool(id)).Checked;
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
            m_window.Click("File.PrintPreview", dialog => shown = ((UltraPrintPreviewDialog)dialog).Document.GetType().Name);
            Assert.Equal("PlotPrintDocument", shown);
        }

        /// <summary>
        /// The fit chosen in the Fit tool's list, as the user picks it; the curve then drawn for the
        /// unknown's Cu, as the pane prints it.
        /// </summary>
        private IcpCurveFit Fit(IcpCurveFitType fitType)
        {
            IComboBoxToolState fit = (IComboBoxToolState)m_window.Form.ToolbarsManager.GetTool("SystemTool.Fit");
            fit.SelectedItem = fitType;
            m_window.Click("SystemTool.Fit");
            IcpCurveFit drawn;
            double averageSD;
            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (CalCurve print = new CalCurve())
            {
                print.DrawCalibrationTo(g, new Rectangle(0, 0, 400, 300), m_window.Navigator, out drawn, out averageSD);
            }
            return drawn;
        }

        [Fact]
        public void TheFitToolRefitsTheCalibrationQuadratic()
        {
            IComboBoxToolState fit = (IComboBoxToolState)m_window.Form.ToolbarsManager.GetTool("SystemTool.Fit");
            Assert.Equal(IcpCurveFitType.fitLinear, fit.SelectedItem);
            IcpCurveFit drawn = Fit(IcpCurveFitType.fitQuadratic);

            // The unknown's Cu stays shown, every sample of the calibration is refitted, and so is
            // the curve drawn for it as the pane prints it.
            Assert.Equal(new[] { 4, 1 }, new[] { (int)m_window.Ui.CurrentSampleId, (int)m_window.Ui.CurrentCompoundId });
            Assert.All(m_window.Context.BatchDataSet.TargetCompound.Select("CompoundID=1"),
                r => Assert.Equal("fitQuadratic", ((QuantitationDataSet.TargetCompoundRow)r).CurveFit));
            Assert.Equal(IcpCurveFitType.fitQuadratic, drawn.CurveFitTypeProp);
            Assert.True(drawn.IsSolved);
        }

        /// <summary>
        /// Quadratic (DS) is fitted as the quadratic, Linear (without zero) and Non-zero as the line; Linear (with
        /// zero) is the line through the origin: the standards' Cu (1, 1010) and (2, 3010) give
        /// y = 1406 x, and the unknown's 100 counts 100 / 1406 ppb.
        /// </summary>
        [Fact]
        public void TheFitToolFitsQuadraticDSAsTheQuadraticAndLinearWithZeroThroughTheOrigin()
        {
            string quadratic = Fit(IcpCurveFitType.fitQuadratic).Equation;
            IcpCurveFit drawn = Fit(IcpCurveFitType.QuadraticDS);
            Assert.Equal(IcpCurveFitType.fitQuadratic, drawn.CurveFitTypeProp);
            Assert.Equal(quadratic, drawn.Equation);

            string linear = Fit(IcpCurveFitType.fitLinear).Equation;
            Assert.Equal(linear, Fit(IcpCurveFitType.Linear_Without_Zero).Equation);
            Assert.Equal(linear, Fit(IcpCurveFitType.NonZero).Equation);
            drawn = Fit(IcpCurveFitType.Linear_With_Zero);
            Assert.Equal("y = 1406.0000 * x", drawn.Equation);
            Assert.Equal(IcpCurveFitOrigin.originForce, drawn.CurveFitOriginProp);
            QuantitationDataSet.TargetCompoundRow unknown = m_window.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_window.Ui.CurrentBatchId, 4, 1);
            Assert.Equal("Linear_With_Zero", unknown.CurveFit);
            Assert.Equal(100 / 1406.0, unknown.AverageConcentration, 9);
            Assert.DoesNotContain(m_window.Messages, m => m.Contains("failed"));
        }
    }
}
