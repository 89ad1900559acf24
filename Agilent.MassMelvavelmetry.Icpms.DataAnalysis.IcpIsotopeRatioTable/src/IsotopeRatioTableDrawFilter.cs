/*
 * Custom draw filter that recolors cells of the isotope ratio grid. When the grid reports a
 * selected header column, cells in that column take the header-click colors, with the highlight
 * pair for the activated cell. Otherwise, selected cells and cells in selected rows take the
 * active-cell colors. Cells in the IRAbundance column also get a dotted right border.
 * GetPhasesToFilter adds the phase after the back color is drawn for cell elements, so DrawElement
 * is also called for cells at that point.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Drawing;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
    {
    /// <summary>
    /// Custom UltraGrid DrawFilter controlling cell appearance based on
    /// on cell active/selection status and column type.
    /// </summary>
    internal class IsotopeRatioTableDrawFilter : GridControlDrawFilterBase
        {
        private IsotopeRatioTableGridControl m_grid;
        // colors cached from GridConfiguration
        private static Color activeCellBackColor;
        /// <summary>
        /// These colors are static, so each new filter overwrites them for all instances with the
        /// current GridConfiguration values.
        /// </summary>
        private static Color activeCellHighlightBackColor;
        private static Color activeCellForeColor;
        private static Color activeCellHighlightForeColor;
        private static Color headerClickBackColor;
        private static Color headerClickForeColor;
        private static Color headerClickHighlightBackColor;
        private static Color headerClickHighlightForeColor;
        /// <summary>
        /// Dotted pen built once per filter from the locked-border color and width, then reused for
        /// every IRAbundance cell.
        /// </summary>
        private Pen m_numeratorBorderPen;
        internal IsotopeRatioTableDrawFilter(IsotopeRatioTableGridControl grid)
            {
            m_grid = grid;
            activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeCellForeColor = GridConfiguration.ActiveCellForeColor;
            activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
            headerClickBackColor = GridConfiguration.HeaderClickEditableBackColor;
            headerClickForeColor = GridConfiguration.HeaderClickEditableForeColor;
            headerClickHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            headerClickHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;

            m_numeratorBorderPen = new Pen(GridConfiguration.LockedRightBorderColor, GridConfiguration.LockedRightBorderWidth);
            m_numeratorBorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
            {
            // When the base filter handles the element, this filter leaves it alone.
            if (base.DrawElement(drawPhase, ref drawParams))
                {
                return true;
                }
            // Elements that are not inside a cell are not changed.
            CellUIElement cellUiElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellUiElement == null)
                {
                return false;
                }
            UltraGridCell cell = cellUiElement.Cell;
            bool selected = cell.Selected || cell.Row.Selected;
            string bandKey = cell.Row.Band.Key;
            string columnKey = cell.Column.Key;
            Color headerColor = Color.Empty;
            Color foreColor = Color.Empty;
            // A header selection takes priority over row or cell selection, because the selection
            // colors apply only while headerColor is still empty.
            if (!string.IsNullOrEmpty(m_grid.SelectedHeaderColumn) && m_grid.SelectedHeaderColumn == cell.Column.PropertyDescriptor.Name)
                {
                headerColor = cell.Activated ? headerClickHighlightBackColor : headerClickBackColor;
                foreColor = cell.Activated ? headerClickHighlightForeColor : headerClickForeColor;
                }
            if (headerColor == Color.Empty && selected)
                {
                headerColor = activeCellBackColor;
                foreColor = activeCellForeColor;
                }
            // Color.Empty means neither case matched, so the normal appearance is kept.
            if (headerColor != Color.Empty)
                {
                drawParams.AppearanceData.BackColor = headerColor;
                drawParams.AppearanceData.ForeColor = foreColor;
                }

            if (columnKey == TargetCompound.IRAbundance)
                {
                drawParams.DrawBorders(UIElementBorderStyle.Solid,
                    Border3DSide.Right,
                    Infragistics.Win.Corners.Right,
                    null,
                    m_numeratorBorderPen,
                    null,
                    m_numeratorBorderPen,
                    cellUiElement.Rect,
                    cellUiElement.Rect
                );
                }
            // Returning false lets default drawing go on with the adjusted appearance.
            return false;
            }

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
            {
            DrawPhase result = base.GetPhasesToFilter(ref drawParams);

            // The extra phase is requested only for elements that have a grid cell context.
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
                {
                result = result | DrawPhase.AfterDrawBackColor;
                }
            return result;
            }
        }
    }
