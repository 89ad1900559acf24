using System;
using System.Drawing;
using System.Linq;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Schema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IcpPanes.Tests
{
    [CollectionDefinition("IcpHost")]
    public sealed class IcpHostCollection : ICollectionFixture<IcpCommands.Tests.IcpHost>
    {
    }

    /// <summary>
    /// Jobs: view the calibration curve of a compound of the batch, change its fit, weighting and
    /// origin, and reject or restore a calibration point on the plot (the curve pane, IcpCalCurve/IcpCalibrationGrid).
    /// The batch: Fe (compound 0, the first of the twelve-curve view) calibrated on 0, 1 and 2 ppb.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class CalCurvePaneTests : IDisposable
    {
        private readonly PaneHost m_host = new PaneHost();

        public void Dispose()
        {
            m_host.Dispose();
        }

        [Fact]
        public void TheCurveShowsTheCalibrationPointsOfTheBatch()
        {
            m_host.Navigate(2, 0);
            PointF[] points = m_host.CurvePoints();
            Assert.Equal(new[] { 0f, 1f, 2f }, points.Select(p => p.X).OrderBy(x => x).ToArray());
            // The 1 ppb standard: 1050 counts of Fe in 0.1 s.
            Assert.Equal(10500, points.First(p => p.X == 1f).Y, 4);
        }

        [Fact]
        public void ABatchWithAnIstdShowsTheCurveAndTheIstdsPoints()
        {
            // Sc, the ISTD of Cu, is given the IS fit when the method is applied.
            using (PaneHost host = new PaneHost(false, true))
            {
                host.Navigate(2, 0);
                // Cu, its responses over Sc's, at 0, 1 and 2 ppb.
                Assert.Equal(new[] { 0f, 1f, 2f }, host.CurvePoints().Select(p => p.X).OrderBy(x => x).ToArray());
                // Sc beside it: each level at 1 ppb and 1000 counts in 0.1 s.
                Assert.Equal(new[] { new PointF(1f, 10000f), new PointF(1f, 10000f), new PointF(1f, 10000f) }, host.CurvePoints(1));
            }
        }

        [Fact]
        public void AnUnknownIsMarkedOnTheCurveAtItsConcentrationAndResponse()
        {
            // Unk1: 1550 counts of Fe in 0.1 s, over the blank's 500 CPS at 10000 CPS per ppb.
            m_host.Navigate(4, 0);
            PointF[] points = m_host.CurvePoints();
            Assert.Equal(4, points.Length);
            Assert.Equal(new PointF(1.5f, 15500f), points[3]);
        }

        /// <summary>
        /// The Fit, Weight and Origin tools' commands for the current calibration (CalibrationSystemToolHandler):
        /// the old value kept as master, the new one set, the samples recalibrated.
        /// </summary>
        private void SetFitAttribute(string column, string value)
        {
            DataNavigator navigator = m_host.Navigator;
            short[] samples = navigator.GetSampleIDsWithSameCal(navigator.CalibrationID);
            string old = navigator.CurrentCompoundRow[column].ToString();
            m_host.State.ExecuteCommand(new CmdIcpSetMasterAttribute(m_host.Context, navigator.BatchId, samples, navigator.CompoundId, -1,
                new[] { new NameValue(column, old) }));
            m_host.State.ExecuteCommand(new CmdIcpSetTargetCompoundAttributes(m_host.Context, navigator.BatchId, samples,
                new[] { navigator.CompoundId }, true, new[] { new NameValue(column, value) }));
            m_host.State.ExecuteCommand(new CmdIcpCalibrate(m_host.Context, navigator.BatchId, samples, navigator.CompoundId, false));
        }

        /// <summary>The fit the pane draws for the current calibration, as it prints it.</summary>
        private IcpCurveFit DrawnFit()
        {
            IcpCurveFit fit;
            double averageSD;
            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (CalCurve print = new CalCurve())
            {
                print.DrawCalibrationTo(g, new Rectangle(0, 0, 400, 300), m_host.Navigator, out fit, out averageSD);
            }
            return fit;
        }

        [Fact]
        public void AChangedFitWeightingAndOriginIsWhatThePaneFits()
        {
            m_host.Navigate(2, 0);
            // The method's blank offset is fitted unweighted: the origin ignored first.
            SetFitAttribute(Schema.TargetCompound.CurveFitOrigin, IcpCurveFitOrigin.originIgnore.ToString());
            SetFitAttribute(Schema.TargetCompound.CurveFitWeight, IcpCurveFitWeighting.weightOneOverY.ToString());
            IcpCurveFit fit = DrawnFit();
            Assert.Equal(IcpCurveFitType.fitLinear, fit.CurveFitTypeProp);
            Assert.Equal(IcpCurveFitWeighting.weightOneOverY, fit.CurveFitWeightingProp);

            SetFitAttribute(Schema.TargetCompound.CurveFit, IcpCurveFitType.fitQuadratic.ToString());
            SetFitAttribute(Schema.TargetCompound.CurveFitOrigin, IcpCurveFitOrigin.originForce.ToString());
            fit = DrawnFit();
            Assert.Equal(IcpCurveFitType.fitQuadratic, fit.CurveFitTypeProp);
            Assert.Equal(IcpCurveFitOrigin.originForce, fit.CurveFitOriginProp);
            // A weighted quadratic through the origin cannot be fitted: the pane fits it unweighted.
            Assert.Equal(IcpCurveFitWeighting.weightEqual, fit.CurveFitWeightingProp);
            Assert.True(fit.IsSolved);
        }

        [Fact]
        public void AClickOnACalibrationPointRejectsItAndASecondRestoresIt()
        {
            m_host.Navigate(2, 0);
            Pane pane = m_host.CalCurve.PlotControl.Panes[0, 0];
            PointF level2 = m_host.CurvePoints().First(p => p.X == 1f);
            Point at = Ui.At(pane, level2.X, level2.Y);

            Ui.Click(m_host.CalCurve.PlotControl, at);
            QuantitationDataSet.CalibrationRow[] rows = (QuantitationDataSet.CalibrationRow[])
                m_host.Context.BatchDataSet.Calibration.Select("CompoundID=0 AND LevelID=1");
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.False(r.LevelEnable));

            Ui.Click(m_host.CalCurve.PlotControl, Ui.At(m_host.CalCurve.PlotControl.Panes[0, 0], level2.X, level2.Y));
            Assert.All(rows, r => Assert.True(r.LevelEnable));
        }

        [Fact]
        public void TheTableShownOnTheCurveTabIsShownAgainAfterTheIsotopeRatioTab()
        {
            m_host.Navigate(2, 0);
            Assert.True(m_host.CalCurve.ShowCalibrationTable);
            m_host.Navigator.NavigateWorktableTabChange(WorktableTabKey.IsotopeRatio);
            m_host.Navigator.NavigateWorktableTabChange(WorktableTabKey.FullQuant);
            Assert.True(m_host.CalCurve.ShowCalibrationTable);
        }

        [Fact]
        public void AClickOffThePlotAfterHoveringAPointLeavesItAsItWas()
        {
            m_host.Navigate(2, 0);
            PointF level2 = m_host.CurvePoints().First(p => p.X == 1f);
            Point at = Ui.At(m_host.CalCurve.PlotControl.Panes[0, 0], level2.X, level2.Y);
            // The pointer rests on the point, then the title above the plot is clicked.
            Ui.Move(m_host.CalCurve.PlotControl, at);
            Ui.Move(m_host.CalCurve.PlotControl, at);
            Ui.Click(m_host.CalCurve.PlotControl, new Point(1, 1));
            Assert.All(m_host.Context.BatchDataSet.Calibration.Select("CompoundID=0 AND LevelID=1"),
                r => Assert.True(((QuantitationDataSet.CalibrationRow)r).LevelEnable));
        }
    }
}
