/*
 * Lets the user drag along the x axis of a pane to add a range selection to that pane's marker
 * data. During the drag, a rubber band is shown only while the span from the start point to the
 * mouse does not overlap an existing selection. On drag end, the two points become data x values
 * that are clamped to the axis, ordered, and raised to at least 1.0 for retention time or m/z
 * data. The range is then added unless it overlaps; without Ctrl it replaces the old selections.
 * Starting a drag clears selections in every other pane, and the factory overrides supply the data
 * analysis versions of the zoom, shift and stretch manipulators.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

using Agilent.MassMelvavelmetry.GUI;
using Agilent.MassMelvavelmetry.GUI.Plot;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    #region Public Class XRangeSelectEventManipulator
	/// <summary>
	/// This event manipulator select a range along with x axis in a rubberband rectangle. 
	/// Also support mouse move along the range.
    /// Used to define a range when composing data reprocessing method.
	/// </summary>
	public class XRangeSelectEventManipulator : XRangeSelectEventManipulatorBase
	{
        #region Private constant members
        private const String CatBase= "DAEventManipulators"+"."+"XRangeSelectEventManipulator";
        private const String CatVerbose= "[VERBOSE] "+CatBase;
        #endregion
        #region Private fields
        /// <summary>
        /// Colors passed to each RangeSelection added on drag end.
        /// </summary>
        private Color m_lineColor = Color.Gray;
		private Color m_fillColor = Color.FromArgb( 32, SystemColors.Highlight);
        #endregion

        #region Constructor
        public XRangeSelectEventManipulator(IEventContext context) : base(context)
		{
		}
		#endregion
		#region Internal Methods
		/// <summary>
		/// Converts a control x pixel to a data x on the current pane's x axis, clamped to the axis
		/// range; with an axis of 0..10, a pixel past the right end gives 10.
		/// </summary>
		private double GetXCoordinate(int controlCoordinate)
		{
			Pane pane = Pane;
            Point np = pane.ControlPointToPanePoint(new Point(controlCoordinate, 0));

            double x = pane.AxisX.CoordinateToData(np.X);
			if(x < pane.AxisX.MinValue)
				x = pane.AxisX.MinValue;
			
			if(x > pane.AxisX.MaxValue)
				x = pane.AxisX.MaxValue;
			return x;
		}

		private int GetControlPointOfZero()
		{
			Point p = Pane.DataToPoint(0.0,0.0);
			p = Pane.PanePointToControlPoint(p);
			return p.X;
		}
		#endregion
		#region Overrides of Abstract methods
		protected override IRubberBand CreateRubberBand(System.Drawing.Point startPoint, System.Drawing.Rectangle region)
		{
			return new _RubberBand(this, StartPoint, region, m_lineColor, m_fillColor);
		}
		protected override BoxZoomEventManipulator CreateBoxZoomEventManipulator()
		{
			return new DAPlotBoxZoomEventManipulator(EventContext);
		}
		protected override EventManipulator CreateShiftEventManipulator(Axis axis, Point startPoint)
		{
			return new DAPlotShiftEventManipulator(EventContext, axis, startPoint);
		}
		protected override EventManipulator CreateStretchEventManipulator(Axis axis, Point startPoint)
		{
			return new DAPlotStretchEventManipulator(EventContext, axis, startPoint);
		}
		#endregion
		#region Abstract EventManipulators Interface Implementation
        /// <summary>
        /// The overlap test uses the span between the drag start and the mouse. For example, a
        /// start at 2.0 and the mouse at 4.5 overlap an existing 3..5 selection, so any band is
        /// removed and none is created.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			// enforce that we can only manipulate the currently selected pane

            bool overlaps = false;
			if(Pane.MarkerData is DataItemPlotDataBase)
			{
				DataItemPlotDataBase itemData = Pane.MarkerData as DataItemPlotDataBase;
                itemData.GetHighlightItem();

                double x0 = GetXCoordinate(StartPoint.X);
                double x1 = GetXCoordinate(e.X);
                overlaps = itemData.Selections.Overlaps(x0, x1);
			}

			if(null!=RubberBand)
			{
				if (overlaps)
				{
					RubberBand = null;
				}
			}
			else
			{
                if (!overlaps)
				{
					// A band is created only when the start x is not negative, and it covers the
					// whole plot area converted to control coordinates.
					if (GetXCoordinate(StartPoint.X) >= 0)
					{
                        Rectangle b = Pane.PlotArea.Bounds;
                        Point l = Pane.PanePointToControlPoint(new Point(b.Left, b.Top));
                        Point r = Pane.PanePointToControlPoint(new Point(b.Right, b.Bottom));
                        RubberBand = CreateRubberBand(StartPoint, new Rectangle(l.X, l.Y, r.X - l.X, r.Y - l.Y));
					}
				}
			}
			base.OnMouseMove(sender, e);
		}
		/// <summary>
		/// Only the pane under the start point keeps its selections; every other pane that has any
		/// selection is cleared and repainted.
		/// </summary>
		public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
		{
			base.OnDragStart (control, startPoint, e);
            HitTestInfo hitTestInfo = control.HitTest(startPoint);
			Pane pane = (null!=hitTestInfo) ? hitTestInfo.Pane : null;

            // clear the selections of all other panes
			foreach(Pane otherPane in control.Panes)
			{
				if(null!=otherPane && !object.ReferenceEquals(otherPane, pane))
				{
					if(otherPane.MarkerData is DataItemPlotDataBase)
					{
						DataItemPlotDataBase data = (DataItemPlotDataBase)otherPane.MarkerData;
						if(0<data.Selections.Count)
						{
                            data.Selections.Clear();
							otherPane.Invalidate();
						}
					}
				}
			}
		}
		public override void OnDragEnd(PlotControl control, MouseEventArgs e)
		{
            Point pt0 = StartPoint;
            Point pt1 = new Point(e.X, e.Y);
			// RubberBand and Pane are read before the base call, and a selection is made only if a
			// band existed when the drag ended.
			bool validSelection = (null!=RubberBand);

			Pane pane = Pane;
			base.OnDragEnd (control, e);

			if(!validSelection)
				return;
            if (null == pane)
                return;

			// otherwise create the selection object
            pt0 = pane.ControlPointToPanePoint(pt0);
            pt1 = pane.ControlPointToPanePoint(pt1);

            double x0, x1, y;
            pane.PointToData(pt0, out x0, out y);
            pane.PointToData(pt1, out x1, out y);

            // restrict to x axis min/max
            if (x0 < pane.AxisX.MinValue)
                x0 = pane.AxisX.MinValue;
            if (x0 > pane.AxisX.MaxValue)
                x0 = pane.AxisX.MaxValue;
            if (x1 < pane.AxisX.MinValue)
                x1 = pane.AxisX.MinValue;
            if (x1 > pane.AxisX.MaxValue)
                x1 = pane.AxisX.MaxValue;
            double startValue = Math.Min(x0, x1);
            double stopValue = Math.Max(x0, x1);
            DataItemPlotDataBase itemData = pane.MarkerData as DataItemPlotDataBase;
            if (null == itemData)
                return;

            // find a highlighted item
            DAPlotDataItem item= itemData.GetHighlightItem();
            if(null==item)
                return;

            IFXData data= item.IFXData;
            IDataUnits dataUnits= (null!=data) ? data.DataUnits : null;

            if (null != dataUnits)
            {
                // For retention time and m/z, the range starts no lower than 1.0: 0.4..5 becomes
                // 1..5, and a span wholly below 1 collapses to 1..1.
                if (dataUnits.XValueType == DataValueType.RetentionTime || dataUnits.XValueType == DataValueType.MassToChargeRatio)
                {
                    if (startValue < 1.0)
                        startValue = 1.0;
                    if (stopValue < 1.0)
                        stopValue = 1.0;
                }
            }

            // An overlapping range is dropped without notice, even when Ctrl is held.
            if (itemData.Selections.Overlaps(startValue, stopValue))
                return;

            // Holding Ctrl keeps existing selections so several ranges can be collected; otherwise
            // the new range replaces them.
            if(0==((Int32)Control.ModifierKeys & (Int32)Keys.Control))
                itemData.Selections.Clear();

            RangeSelection sel = new RangeSelection(startValue, stopValue, m_lineColor, m_fillColor);
            // add the selection
            itemData.Selections.Add(sel);
            pane.Invalidate();
        }
		#endregion
		#region _RubberBand Class For Select Retention Time
		/// <summary>
		/// This event manipulator selects range in a rubberband rectangle for x axis.
		/// </summary>
		private class _RubberBand : SelectPeakEventManipulator.PeakSelectRubberBand
		{
			XRangeSelectEventManipulator m_em;
			
			internal _RubberBand(XRangeSelectEventManipulator em, Point startPoint, Rectangle rect, Color lineColor, Color fillColor)
                : base(startPoint, rect)
			{
				m_em = em;
			}
			/// <summary>
			/// Drawing is left entirely to the peak-select rubber band base.
			/// </summary>
			protected override void Draw(Control control, Point point)
			{
                base.Draw(control, point);
            }
        }
		#endregion
	}
	#endregion
}
