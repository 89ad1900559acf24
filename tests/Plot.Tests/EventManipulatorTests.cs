using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Xunit;

namespace Plot.Tests
{
    public class EventManipulatorTests
    {
        private static EventContext Attach(TestPlot plot)
        {
            plot.Render().Dispose();
            EventContext context = new EventContext();
            context.RegisterControl(plot);
            new DefaultEventManipulatorBase(context).Push();
            return context;
        }

        [Fact]
        public void RightDragOnThePlotAreaZoomsToTheBoxAndUnzoomRestores()
        {
            using (TestPlot plot = new TestPlot())
            using (EventContext context = Attach(plot))
            {
                plot.Drag(MouseButtons.Right, plot.At(2, 80), plot.At(6, 20));

                Axis x = plot.Pane.AxisX, y = plot.Pane.AxisY;
                Assert.Equal(2, x.MinValue, 1);
                Assert.Equal(6, x.MaxValue, 1);
                Assert.Equal(20, y.MinValue, 0);
                Assert.Equal(80, y.MaxValue, 0);
                // The box zoom mode ended itself and left the default mode on top.
                Assert.Equal(1, context.StackCount);
                Assert.IsType<DefaultEventManipulatorBase>(context.Top);

                Assert.True(plot.ZoomHistory.CanUnzoom);
                plot.ZoomHistory.Unzoom();
                Assert.Equal(0, x.MinValue);
                Assert.Equal(10, x.MaxValue);
                Assert.Equal(0, y.MinValue);
                Assert.Equal(100, y.MaxValue);
            }
        }

        [Fact]
        public void LeftDragOnAnAxisShiftsItsRange()
        {
            using (TestPlot plot = new TestPlot())
            using (EventContext context = Attach(plot))
            {
                Rectangle axis = plot.Pane.AxisX.Bounds;
                Point from = plot.Pane.PanePointToControlPoint(new Point(axis.Left + axis.Width / 2, axis.Top + 3));
                Point to = new Point(from.X - axis.Width / 5, from.Y);

                plot.Drag(MouseButtons.Left, from, to);

                // Dragging left by a fifth of the axis moves the range up by a fifth of its span.
                Assert.Equal(2, plot.Pane.AxisX.MinValue, 1);
                Assert.Equal(12, plot.Pane.AxisX.MaxValue, 1);
                Assert.Equal(0, plot.Pane.AxisY.MinValue);
                Assert.IsType<DefaultEventManipulatorBase>(context.Top);
                Assert.True(plot.ZoomHistory.CanUnzoom);
            }
        }

        [Fact]
        public void RevokedControlNoLongerReachesTheManipulator()
        {
            using (TestPlot plot = new TestPlot())
            using (EventContext context = Attach(plot))
            {
                context.RevokeControl(plot);
                plot.Drag(MouseButtons.Right, plot.At(2, 80), plot.At(6, 20));

                Assert.Equal(0, plot.Pane.AxisX.MinValue);
                Assert.Equal(10, plot.Pane.AxisX.MaxValue);
                Assert.False(plot.ZoomHistory.CanUnzoom);
            }
        }
    }
}
