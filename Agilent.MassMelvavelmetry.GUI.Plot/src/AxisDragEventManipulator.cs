using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Base of the manipulators that drag an axis: pushed by a drag that starts on an axis, it
	/// changes the axis range while the mouse moves and pops itself when the button is released.
	/// The ranges before the drag go into the zoom history, while this manipulator is on top.
	/// </summary>
	public abstract class AxisDragEventManipulator : PlotEventManipulatorBase
	{
		private Axis m_axis;
		private Point m_startPoint;
		private double m_startMin;
		private double m_startMax;
		private ZoomInfo m_zoomInfo;

		protected AxisDragEventManipulator(IEventContext context, Axis axis, Point startPoint)
			: base(context)
		{
			m_axis = axis;
			m_startPoint = startPoint;
			m_startMin = axis.MinValue;
			m_startMax = axis.MaxValue;
			Dragging = true;
		}

		public Axis Axis
		{
			get { return m_axis; }
		}

		public Point StartPoint
		{
			get { return m_startPoint; }
		}

		public override void OnStart()
		{
			base.OnStart();
			m_zoomInfo = new ZoomInfo(m_axis.PlotControl);
		}

		public override void OnEnd()
		{
			base.OnEnd();
			if (m_zoomInfo == null) return;

			if (m_axis.MinValue != m_startMin || m_axis.MaxValue != m_startMax)
				m_axis.PlotControl.ZoomHistory.Push(m_zoomInfo);
			else
				m_zoomInfo.Dispose();
			m_zoomInfo = null;
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);
			if (!IsOnStack || e == null) return;

			// Along the axis, in the direction its values grow: right for X, up for Y.
			int pixels = m_axis.IsHorizontal ? e.X - m_startPoint.X : m_startPoint.Y - e.Y;
			Rectangle inner = m_axis.CalcInnerBounds(m_axis.Bounds);
			int length = m_axis.IsHorizontal ? inner.Width : inner.Height;
			if (0 >= length) return;

			bool log = m_axis.IsLogScale && 0 < m_startMin && 0 < m_startMax;
			double min = log ? Math.Log10(m_startMin) : m_startMin;
			double max = log ? Math.Log10(m_startMax) : m_startMax;
			if (!Calculate(ref min, ref max, pixels, length)) return;
			if (log)
			{
				min = Math.Pow(10, min);
				max = Math.Pow(10, max);
			}

			double smallest = m_axis.IsHorizontal ? PlotControl.MinXZoomRange : PlotControl.MinYZoomRange;
			if (!(min < max) || max - min < smallest) return;

			m_axis.MinValue = min;
			m_axis.MaxValue = max;
		}

		/// <summary>
		/// Ends the drag: pops this manipulator, which records the zoom history.
		/// </summary>
		public override void OnDragEnd(PlotControl control, MouseEventArgs e)
		{
			base.OnDragEnd(control, e);
			if (IsOnStack) Pop();
		}

		/// <summary>
		/// Turns the range at the start of the drag (log10 of it on a log axis) into the range
		/// for a drag of the given pixels along an axis of the given length.
		/// </summary>
		protected abstract bool Calculate(ref double min, ref double max, int pixels, int length);

		protected abstract Cursor DragCursor { get; }

		/// <summary>
		/// The drag cursor stays while the pointer leaves the axis.
		/// </summary>
		protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
		{
			control.Cursor = DragCursor;
		}
	}

	/// <summary>
	/// Left-drag on an axis: the range moves with the pointer, so the value under the pointer
	/// stays under it.
	/// </summary>
	public class ShiftEventManipulator : AxisDragEventManipulator
	{
		public ShiftEventManipulator(IEventContext context, Axis axis, Point startPoint)
			: base(context, axis, startPoint)
		{
		}

		protected override bool Calculate(ref double min, ref double max, int pixels, int length)
		{
			double delta = (max - min) * pixels / length;
			min -= delta;
			max -= delta;
			return true;
		}

		protected override Cursor DragCursor
		{
			get { return Axis.IsHorizontal ? HorizontalShiftCursor : VerticalShiftCursor; }
		}
	}

	/// <summary>
	/// Right-drag on an axis: dragging toward larger values narrows the range around the value
	/// where the drag started (zooms in), dragging back widens it; every axis length dragged
	/// halves or doubles it.
	/// </summary>
	public class StretchEventManipulator : AxisDragEventManipulator
	{
		public StretchEventManipulator(IEventContext context, Axis axis, Point startPoint)
			: base(context, axis, startPoint)
		{
		}

		protected override bool Calculate(ref double min, ref double max, int pixels, int length)
		{
			int along = Axis.IsHorizontal ?
				Axis.ControlCoordinateToPaneCoordinate(StartPoint.X) :
				length - Axis.ControlCoordinateToPaneCoordinate(StartPoint.Y);
			double anchor = min + (max - min) * Math.Max(0, Math.Min(length, along)) / length;
			double factor = Math.Pow(2, -(double)pixels / length);
			min = anchor - (anchor - min) * factor;
			max = anchor + (max - anchor) * factor;
			return true;
		}

		protected override Cursor DragCursor
		{
			get { return Axis.IsHorizontal ? HorizontalStretchCursor : VerticalStretchCursor; }
		}
	}
}
