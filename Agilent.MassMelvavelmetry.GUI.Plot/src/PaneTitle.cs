using System.Drawing;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// The title band at the top of a pane. Its bounds are in pane coordinates; its height is
	/// Extent, which follows the font until it is set.
	/// </summary>
	public class PaneTitle : TitleBase
	{
		private Pane m_pane;
		private bool m_visible = true;
		private Font m_font;
		private Color m_color = SystemColors.WindowText;
		private string m_text;
		private StringAlignment m_alignment = StringAlignment.Near;
		private StringAlignment m_lineAlignment = StringAlignment.Center;
		private StringTrimming m_trimming = StringTrimming.EllipsisCharacter;
		private TextOrientation m_orientation;
		private int m_extent = -1;
		private Rectangle m_bounds;

		internal PaneTitle(Pane pane)
		{
			m_pane = pane;
		}

		public override bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; Relayout(); }
		}

		/// <summary>
		/// A null font means the plot control's font.
		/// </summary>
		public override Font Font
		{
			get { return m_font != null ? m_font : m_pane.PlotControl.Font; }
			set { m_font = value; Relayout(); }
		}

		public override Color Color
		{
			get { return m_color; }
			set { m_color = value; m_pane.Invalidate(); }
		}

		public override string Text
		{
			get { return m_text; }
			set { m_text = value; m_pane.Invalidate(); }
		}

		public override StringAlignment Alignment
		{
			get { return m_alignment; }
			set { m_alignment = value; m_pane.Invalidate(); }
		}

		public override StringAlignment LineAlignment
		{
			get { return m_lineAlignment; }
			set { m_lineAlignment = value; m_pane.Invalidate(); }
		}

		public override StringTrimming Trimming
		{
			get { return m_trimming; }
			set { m_trimming = value; m_pane.Invalidate(); }
		}

		public override TextOrientation Orientation
		{
			get { return m_orientation; }
			set { m_orientation = value; m_pane.Invalidate(); }
		}

		public override Rectangle Bounds
		{
			get { return m_bounds; }
		}

		/// <summary>
		/// Height of the title band in pixels; until set it is the font height plus 2.
		/// </summary>
		public int Extent
		{
			get { return 0 <= m_extent ? m_extent : Font.Height + 2; }
			set { m_extent = value; Relayout(); }
		}

		internal int OuterExtent
		{
			get { return Extent; }
		}

		internal void UpdateBounds(int left, int top, int width, int height)
		{
			m_bounds = new Rectangle(left, top, width, height);
		}

		internal override void Draw(Graphics g, Rectangle bounds, Rectangle clipRect)
		{
			if (string.IsNullOrEmpty(m_text)) return;
			base.Draw(g, bounds, clipRect);
		}

		private void Relayout()
		{
			PlotControl control = m_pane.PlotControl;
			if (control == null) return;
			control.UpdatePaneSize();
			control.Invalidate();
		}
	}
}
