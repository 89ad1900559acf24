using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
 {
	/// <summary>
	/// Draw filter that highlights selected rows and the clicked header column of the analyte list grid.
	/// </summary>
	internal class AnalyteListDrawFilter : GridControlDrawFilterBase
	{

		#region Data members
		private AnalyteListTableGridControl m_grid;
		/// <summary>
		/// Colors are static, so every new filter overwrites them for all instances; they are read
		/// again from GridConfiguration on each construction.
		/// </summary>
		private static Color activeCellBackColor;
		private static Color activeCellHighlightBackColor;
		private static Color activeCellForeColor;
		private static Color activeCellHighlightForeColor;

		private static Color headerClickBackColor;
		private static Color headerClickForeColor;
		private static Color headerClickHighlightBackColor;
		private static Color headerClickHighlightForeColor;
		#endregion
		
		#region Constructors

		internal AnalyteListDrawFilter(AnalyteListTableGridControl grid)
		{
			this.m_grid = grid;

			activeCellBackColor = GridConfiguration.ActiveCellBackColor;
			activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
			activeCellForeColor = GridConfiguration.ActiveCellForeColor;
			activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

			headerClickBackColor = GridConfiguration.HeaderClickEditableBackColor;
			headerClickForeColor = GridConfiguration.HeaderClickEditableForeColor;
			headerClickHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
			headerClickHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;
		}

		#endregion
        
		#region IUIElementDrawFilter Members
		/// <summary>
		/// Applies the highlight colors to the cells of selected rows and of the clicked header column.
		/// </summary>
		public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			// Let the base class do the custom drawing if necessary for the non-flicker editing.
			if (base.DrawElement(drawPhase, ref drawParams))
				return true;

			// Only elements inside a grid cell get custom colors; headers, row selectors and other
			// elements keep their normal appearance.
			CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;

			if (cellElement == null)
				return false;

			UltraGridCell cell = cellElement.Cell;

			// Check if the row or cell is selected. We'll highlight both.
			//
			bool isRowSelected = cell.Selected || cell.Row.Selected;

			// Retrieve the cell info.
			//
			string bandKey = cell.Row.Band.Key;
			string columnKey = cell.Column.Key;
			
			Color headerBackColor = Color.Empty;
			Color headerForeColor = Color.Empty;

			// If the cell belongs to the column whose header was clicked, apply the special appearance.
            if (false == string.IsNullOrEmpty(m_grid.SelectedHeaderColumn) && m_grid.SelectedHeaderColumn == cell.Column.PropertyDescriptor.Name)
            {
                // The activated cell in the clicked column gets the highlight pair so it stays
                // distinct from the rest of the column.
                headerBackColor = cell.Activated ? headerClickHighlightBackColor : headerClickBackColor;
                headerForeColor = cell.Activated ? headerClickHighlightForeColor : headerClickForeColor;
            }

			// Clicked-column colors win over row selection; Color.Empty here means no header
			// match.
			if (headerBackColor == Color.Empty)
			{
				if (isRowSelected)
				{
					headerBackColor = activeCellBackColor;
					headerForeColor = activeCellForeColor;
				}
			}

			// Update the Cell's UIElement data to use our custom background and fore colors.
			// Note: other attributes of the UIElements appearance will be unchanged.
			if (headerBackColor != Color.Empty)
			{
				// Only back and fore colors are replaced, and only when a highlight applies;
				// otherwise the cell keeps its own appearance.
				drawParams.AppearanceData.BackColor = headerBackColor;
				drawParams.AppearanceData.ForeColor = headerForeColor;
			}
            
			// Returning false lets the grid go on drawing with the changed appearance data.
			return false;
		}

		public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			DrawPhase drawPhase = base.GetPhasesToFilter (ref drawParams);

			// BeforeDrawBackColor is needed for DrawElement to run before the background is
			// painted, so the changed BackColor is used.
			if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
			{
				// Add the back color DrawPhase to those returned by the base implementation.
				drawPhase |= DrawPhase.BeforeDrawBackColor;
			}
			return drawPhase;
		}


		#endregion
	}
}
