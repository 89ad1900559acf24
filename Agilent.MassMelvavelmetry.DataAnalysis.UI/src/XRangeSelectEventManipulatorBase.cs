using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Base of the x-range select manipulators. It is pushed while a drag is already under way and
    /// fed the drag start directly; it keeps the pane and the point where the drag began, and
    /// pops itself when the drag ends. Subclasses make the rubber band and the selection.
    /// </summary>
    public abstract class XRangeSelectEventManipulatorBase : PlotEventManipulatorBase
    {
        private Pane m_pane;
        private Point m_startPoint;

        protected XRangeSelectEventManipulatorBase(IEventContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The pane under the drag start, or null before the drag starts.
        /// </summary>
        protected Pane Pane
        {
            get { return m_pane; }
        }

        /// <summary>
        /// The drag start in control coordinates.
        /// </summary>
        protected Point StartPoint
        {
            get { return m_startPoint; }
        }

        protected abstract IRubberBand CreateRubberBand(Point startPoint, Rectangle region);

        /// <summary>
        /// A drag that does not start on a pane pops this manipulator at once.
        /// </summary>
        public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            Dragging = true;
            m_startPoint = startPoint;

            HitTestInfo info = control.HitTest(startPoint);
            if (null != info && null != info.Pane)
            {
                m_pane = info.Pane;
                control.Capture = true;
                return;
            }

            PopIfOnTop();
        }

        /// <summary>
        /// Removes the rubber band and pops this manipulator, so the one beneath takes the events
        /// again.
        /// </summary>
        public override void OnDragEnd(PlotControl control, MouseEventArgs e)
        {
            base.OnDragEnd(control, e);
            RubberBand = null;
            PopIfOnTop();
        }

        private void PopIfOnTop()
        {
            if (IsOnStack && object.ReferenceEquals(this, EventContext.Top))
            {
                Pop();
            }
        }
    }
}
