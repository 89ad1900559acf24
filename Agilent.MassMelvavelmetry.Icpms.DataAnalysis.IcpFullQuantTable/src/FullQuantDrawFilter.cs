using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Cell colours of the full quant grids: selected cells in the active-cell colours, cells the
    /// grid does not let the user edit greyed.
    /// </summary>
    internal class FullQuantDrawFilter : GridControlDrawFilterBase
    {
        private FullQuantTableGridControl m_grid;

        internal FullQuantDrawFilter(FullQuantTableGridControl grid)
        {
            m_grid = grid;
        }

        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (base.DrawElement(drawPhase, ref drawParams))
            {
                return true;
            }
            CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellElement == null)
            {
                return false;
            }
            UltraGridCell cell = cellElement.Cell;
            if (cell.Selected || cell.Row.Selected)
            {
                drawParams.AppearanceData.BackColor = GridConfiguration.ActiveCellBackColor;
                drawParams.AppearanceData.ForeColor = GridConfiguration.ActiveCellForeColor;
            }
            else if (cell.Column.PropertyDescriptor != null && cell.Column.PropertyDescriptor.IsReadOnly)
            {
                drawParams.AppearanceData.BackColor = SystemColors.Control;
            }
            return false;
        }

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase phases = base.GetPhasesToFilter(ref drawParams);
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                phases |= DrawPhase.BeforeDrawBorders;
            }
            return phases;
        }
    }
}
