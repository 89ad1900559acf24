using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.GUI.Plot.Events
{
	/// <summary>
	/// Names the pane whose state changed (for example its selection).
	/// </summary>
	public class PaneEventArgs : EventArgs
	{
		private Pane m_pane;

		public PaneEventArgs(Pane pane)
		{
			m_pane = pane;
		}

		public Pane Pane
		{
			get { return m_pane; }
		}
	}

	/// <summary>
	/// Raised after a pane has been drawn, so handlers can paint over it. PaneRectangle is the
	/// pane's rectangle in the coordinates of Graphics.
	/// </summary>
	public class DrawPaneEventArgs : PaneEventArgs
	{
		private Rectangle m_paneRectangle;
		private Graphics m_graphics;

		public DrawPaneEventArgs(Pane pane, Rectangle paneRectangle, Graphics graphics)
			: base(pane)
		{
			m_paneRectangle = paneRectangle;
			m_graphics = graphics;
		}

		public Rectangle PaneRectangle
		{
			get { return m_paneRectangle; }
		}

		public Graphics Graphics
		{
			get { return m_graphics; }
		}
	}

	/// <summary>
	/// Raised when the zoom history changes: the ranges before and after the change. Both are
	/// null when the history was cleared.
	/// </summary>
	public class ZoomHistoryEventArgs : EventArgs
	{
		private ZoomInfo m_oldZoomInfo;
		private ZoomInfo m_newZoomInfo;

		public ZoomHistoryEventArgs(ZoomInfo oldZoomInfo, ZoomInfo newZoomInfo)
		{
			m_oldZoomInfo = oldZoomInfo;
			m_newZoomInfo = newZoomInfo;
		}

		public ZoomInfo OldZoomInfo
		{
			get { return m_oldZoomInfo; }
		}

		public ZoomInfo NewZoomInfo
		{
			get { return m_newZoomInfo; }
		}
	}
}
