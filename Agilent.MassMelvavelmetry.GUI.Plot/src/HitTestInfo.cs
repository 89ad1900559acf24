namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// What PlotControl.HitTest found under a point: the kind of element, and the pane with its
	/// row and column. For a linked axis Pane is null and the index the axis does not span is -1.
	/// </summary>
	public class HitTestInfo
	{
		private HitTestType m_type;
		private Pane m_pane;
		private int m_row = -1;
		private int m_column = -1;

		public HitTestType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		public Pane Pane
		{
			get { return m_pane; }
			set { m_pane = value; }
		}

		public int Row
		{
			get { return m_row; }
			set { m_row = value; }
		}

		public int Column
		{
			get { return m_column; }
			set { m_column = value; }
		}
	}
}
