/*
 * Holds the visibility, color, thickness and dash style used for a pane's gridlines, and calls the
 * pane's Invalidate after visibility, color or dash style change so the pane can redraw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	internal class AxisGridlines : Gridlines
	{
		#region private data members
		private Pane m_pane;
		private bool m_visible;
		private System.Drawing.Drawing2D.DashStyle m_dashStyle;
        private System.Drawing.Color m_color = Color.Gainsboro;
        private int m_thickness = 1;
		#endregion

		/// <summary>
		/// The pane is kept for the object's lifetime, and the setters call Invalidate on it, so it
		/// must not be null.
		/// </summary>
		internal AxisGridlines(Pane pane)
		{
			m_pane = pane;
		}
	
		public override bool Visible
		{
			get {return m_visible;}
			set {m_visible = value; m_pane.Invalidate();}
		}

		public override Color Color
		{
			get {return m_color;}
			set {m_color = value;  m_pane.Invalidate();}
		}
   
		public override System.Int32 Thickness
		{
			get {return m_thickness;}
			set {m_thickness = value;}
		}

		public override DashStyle DashStyle
		{
			get {return m_dashStyle;}
			set {m_dashStyle = value; m_pane.Invalidate();}
		}
	}
}
