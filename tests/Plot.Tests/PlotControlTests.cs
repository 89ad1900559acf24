using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Xunit;

// The controls and the native drawing library behind them are not safe to use from several
// threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plot.Tests
{
    /// <summary>
    /// One series, y = 10 x for x = 0, 0.5, ... 10, drawn as a connected blue line.
    /// </summary>
    internal class LineData : IPlotData
    {
        public bool DisplaySeries(int series) { return true; }
        public int GetSeriesCount() { return 1; }
        public int GetPointCount(int series) { return 21; }

        public void GetPoint(int series, int pointIndex, out double x, out double y)
        {
            x = pointIndex * 0.5;
            y = x * 10;
        }

        public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
        {
            mode = PlotModes.Connected;
            color = Color.Blue;
            style = DashStyle.Solid;
            width = 1;
        }
    }

    /// <summary>
    /// A plot control whose mouse events the test can raise, shown in a form under Xvfb.
    /// </summary>
    internal class TestPlot : PlotControl
    {
        private Form m_form;

        public TestPlot()
        {
            m_form = new Form();
            m_form.ClientSize = new Size(420, 320);
            Location = new Point(0, 0);
            Size = new Size(400, 300);
            m_form.Controls.Add(this);
            m_form.Show();
            Application.DoEvents();

            Pane pane = Panes[0, 0];
            pane.PlotData = new LineData();
            pane.AxisX.MinValue = 0;
            pane.AxisX.MaxValue = 10;
            pane.AxisY.MinValue = 0;
            pane.AxisY.MaxValue = 100;
        }

        public Pane Pane { get { return Panes[0, 0]; } }

        /// <summary>
        /// The control point where the pane shows the data value (x, y).
        /// </summary>
        public Point At(double x, double y)
        {
            return Pane.PanePointToControlPoint(Pane.DataToPoint(x, y));
        }

        public Bitmap Render()
        {
            Bitmap bitmap = new Bitmap(Width, Height);
            DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));
            return bitmap;
        }

        public void Drag(MouseButtons button, Point from, Point to)
        {
            OnMouseDown(new MouseEventArgs(button, 1, from.X, from.Y, 0));
            for (int step = 1; step <= 4; step++)
            {
                OnMouseMove(new MouseEventArgs(button, 0,
                    from.X + (to.X - from.X) * step / 4, from.Y + (to.Y - from.Y) * step / 4, 0));
            }
            OnMouseUp(new MouseEventArgs(button, 1, to.X, to.Y, 0));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && m_form != null)
            {
                Form form = m_form;
                m_form = null;
                form.Dispose();
            }
        }
    }

    public class PlotControlTests
    {
        [Fact]
        public void DrawsTheSeriesWhereTheAxesMapIt()
        {
            using (TestPlot plot = new TestPlot())
            using (Bitmap bitmap = plot.Render())
            {
                bitmap.Save(Path.Combine(Path.GetTempPath(), "plot-tests-render.png"));

                // The line y = 10 x passes through (4, 40); a blue pixel lies at or next to it.
                Point p = plot.At(4, 40);
                bool blue = false;
                for (int dx = -1; dx <= 1; dx++)
                    for (int dy = -1; dy <= 1; dy++)
                        blue |= bitmap.GetPixel(p.X + dx, p.Y + dy).ToArgb() == Color.Blue.ToArgb();
                Assert.True(blue, "no series pixel at " + p);
            }
        }

        [Fact]
        public void HitTestReportsThePaneAndDataUnderThePoint()
        {
            using (TestPlot plot = new TestPlot())
            {
                plot.Render().Dispose();
                Point p = plot.At(4, 40);

                HitTestInfo hit = plot.HitTest(p);
                Assert.Equal(HitTestType.PlotArea, hit.Type);
                Assert.Same(plot.Pane, hit.Pane);
                Assert.Equal(0, hit.Row);
                Assert.Equal(0, hit.Column);

                double x, y;
                plot.Pane.PointToData(plot.Pane.ControlPointToPanePoint(p), out x, out y);
                Assert.Equal(4, x, 1);
                Assert.Equal(40, y, 0);

                // Just below the plot area lies the X axis, left of it the Y axis.
                Rectangle area = plot.Pane.PlotArea.InnerBounds;
                Point below = plot.Pane.PanePointToControlPoint(new Point(area.Left + 20, area.Bottom + 4));
                Point left = plot.Pane.PanePointToControlPoint(new Point(area.Left - 4, area.Top + 20));
                Assert.Equal(HitTestType.XAxis, plot.HitTest(below).Type);
                Assert.Equal(HitTestType.YAxis, plot.HitTest(left).Type);
            }
        }

        [Fact]
        public void AutoScaleFitsYToTheDataInsideTheXWindow()
        {
            using (TestPlot plot = new TestPlot())
            {
                plot.Pane.AxisX.MinValue = 1;
                plot.Pane.AxisX.MaxValue = 3;
                plot.Pane.AxisY.AutoScale();

                Assert.Equal(10, plot.Pane.AxisY.MinValue);
                Assert.Equal(30, plot.Pane.AxisY.MaxValue);
            }
        }
    }
}
