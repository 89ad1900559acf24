using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class SampleInfoDrawFilter : GridControlDrawFilterBase
    {
        private SampleInfoGridControl m_grid;

        /// <summary>
        /// Static, so each new filter overwrites the colours for all instances with the current
        /// GridConfiguration values.
        /// </summary>
        private static Color activeCellBackColor;
        private static Color activeCellHighlightBackColor;
        private static Color activeCellForeColor;
        private static Color activeCellHighlightForeColor;


        internal SampleInfoDrawFilter(SampleInfoGridControl grid)
        {
            m_grid = grid;

            activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeCellForeColor = GridConfiguration.ActiveCellForeColor;
            activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
        }

        /// <summary>
        /// Performs custom drawing on grid elements.
        /// </summary>
        /// <returns>Returns true if the drawing is no longer needed, and immediately exits out. 
        /// (i.e. The element has already been drawn for this phase, so there's no need to go through any more drawfilters). 
        /// Otherwise returns false if there is more drawing to do, or allow the next logical drawfilter to perform some drawing</returns>
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Call base implementation first.
            if (base.DrawElement(drawPhase, ref drawParams))
            {
                // The base filter has fully drawn this element, so no further colouring is
                // applied.
                return true;
            }

            // Get the cell UI element.
            CellUIElement cellUIElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;

            // Do nothing if this is not a cell UI element.
            if (cellUIElement == null) { return false; }

            UltraGridCell cell = cellUIElement.Cell;

            // A cell counts as selected when either the cell itself or its whole row is selected.
            bool selected = (cell.Selected || cell.Row.Selected);
            Color backColor = Color.Empty, foreColor = Color.Empty;
            if (selected)
            {
                backColor = activeCellBackColor; foreColor = activeCellForeColor;
            }

            // Only selected cells get an override; others keep their normal appearance.
            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor; drawParams.AppearanceData.ForeColor = foreColor;
            }

            // Returns false so the default drawing still runs with the modified appearance.
            return false;
        }

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase dp = base.GetPhasesToFilter(ref drawParams);
            // If this element is a CellUIElement (i.e. if the cell requires drawing) then hook into an
            // additional drawing phase so that we can do our own custom coloring.
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                // Adds the image-background phase only for elements inside a cell, which is where
                // DrawElement changes the colours.
                dp |= DrawPhase.BeforeDrawImageBackground;
            }
            return dp;
        }
   }
}
