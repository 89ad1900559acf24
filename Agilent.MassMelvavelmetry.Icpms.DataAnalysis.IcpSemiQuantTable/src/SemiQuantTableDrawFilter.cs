/*
 * Colors the cells of a semi-quant grid while they are drawn. GetPhasesToFilter adds the
 * BeforeDrawBackColor phase for any element that has a cell context, so DrawElement is called for
 * cells. In DrawElement, cells in the column whose header was clicked get the header-click colors,
 * with a highlight variant for the active cell. Otherwise, a selected cell or a cell in a selected
 * row gets the active-cell colors. DrawElement changes only the appearance data and returns false,
 * so the grid still draws the element itself. The colors are read from GridConfiguration into
 * static fields, so every filter instance shares them.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Draw filter for the semi-quant table grid.
    /// </summary>
    class SemiQuantTableDrawFilter : GridControlDrawFilterBase
    {
        // the grid that sets this filter to
        private SemiQuantTableGridControl m_grid;
        /// <summary>
        /// Static fields: each constructor call reloads all of them from GridConfiguration, so all
        /// instances use the values read by the most recent construction.
        /// </summary>
        private static System.Drawing.Color activeCellBackColor;
        private static System.Drawing.Color activeCellHighlightBackColor;
        private static System.Drawing.Color activeCellForeColor;
        private static System.Drawing.Color activeCellHighlightForeColor;

        /// <summary>
        /// These colors come from the editable header-click settings of GridConfiguration.
        /// </summary>
        private static System.Drawing.Color headerClickBackColor;
        private static System.Drawing.Color headerClickForeColor;
        private static System.Drawing.Color headerClickHighlightBackColor;
        private static System.Drawing.Color headerClickHighlightForeColor;

        internal SemiQuantTableDrawFilter(SemiQuantTableGridControl grid)
        {
            // The grid is kept so DrawElement can read its SelectedHeaderColumn each time a cell
            // is painted.
            m_grid = grid;
            activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeCellForeColor = GridConfiguration.ActiveCellForeColor;
            activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
            headerClickBackColor = GridConfiguration.HeaderClickEditableBackColor;
            headerClickForeColor = GridConfiguration.HeaderClickEditableForeColor;
            headerClickHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            headerClickHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;
        }

        public override bool DrawElement(DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // If the base filter already handled this element, stop here and skip the semi-quant
            // coloring.
            if (base.DrawElement(drawPhase, ref drawParams))
            {
                return true;
            }

            // The element being drawn may be a child of a cell, such as its text. GetAncestor
            // walks up to the enclosing cell element. Elements outside any cell get null and keep
            // the default drawing.
            CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellElement == null)
            {
                return false;
            }

            UltraGridCell cell = cellElement.Cell;

            // determine whether the cell is in a selected row or it is the current active cell.
            bool isSelected = cell.Selected || cell.Row.Selected;

            // set cell appearance
            Color newBackColor = Color.Empty;
            Color newForeColor = Color.Empty;
            // The match uses the column's property descriptor name, so SelectedHeaderColumn must
            // hold descriptor names. A null or empty value means no header is chosen.
            if (!string.IsNullOrEmpty(m_grid.SelectedHeaderColumn) && m_grid.SelectedHeaderColumn == cell.Column.PropertyDescriptor.Name)
            {
                newBackColor = cell.Activated ? headerClickHighlightBackColor : headerClickBackColor;
                newForeColor = cell.Activated ? headerClickHighlightForeColor : headerClickForeColor;
            }

            // if not special cells
            if (newBackColor == Color.Empty)
            {
                // set selected rows' color
                if (isSelected)
                {
                    newBackColor = activeCellBackColor;
                    newForeColor = activeCellForeColor;
                }
            }

            // Cells that are neither in the clicked column nor selected keep their appearance
            // unchanged. Returning false lets the grid paint with the adjusted appearance data.
            if (newBackColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = newBackColor;
                drawParams.AppearanceData.ForeColor = newForeColor;
            }
            return false;
        }

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase ret = base.GetPhasesToFilter(ref drawParams);
            // Only elements with an UltraGridCell context get the extra phase. Back color is
            // applied in that phase, which is why DrawElement can recolor cells there.
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                ret |= DrawPhase.BeforeDrawBackColor;
            }
            return ret;
        }
    }
}
