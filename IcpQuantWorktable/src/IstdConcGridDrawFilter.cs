/*
 * Attaches Infragistics filters to an IstdConcGridControl. IstdConcGridDrawFilter runs after the
 * shared base draw filter and, when the base does not fully draw an element, recolors the cell it
 * belongs to. The ISTD concentration column is colored according to the grid's IsIstdConcEditable
 * flag, and an activated cell gets the active colors. SizeCalcFilter measures the child elements
 * of the row/column region intersection after the grid creates them and resizes the grid to that
 * extent. Both filters keep a reference to the grid they were built for.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class IstdConcGridDrawFilter : GridControlDrawFilterBase
    {
        private IstdConcGridControl m_grid;

        /// <summary>
        /// The color fields are static, so every constructor call overwrites them for all
        /// instances. Both color sets copy the same four GridConfiguration active-cell colors.
        /// </summary>
        private static Color activeSampleBackColor;
        private static Color activeSampleHighlightBackColor;
        private static Color activeSampleForeColor;
        private static Color activeSampleHighlightForeColor;

        private static Color istdConcCellBackColor;
        private static Color istdConcCellForeColor;
        private static Color istdConcCellHighlightBackColor;
        private static Color istdConcCellHighlightForeColor;

        internal IstdConcGridDrawFilter(IstdConcGridControl grid) : base()
        {
            m_grid = grid;
            activeSampleBackColor = GridConfiguration.ActiveCellBackColor;                    
            activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeSampleForeColor = GridConfiguration.ActiveCellForeColor;                    
            activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

            istdConcCellBackColor = GridConfiguration.ActiveCellBackColor;
            istdConcCellForeColor = GridConfiguration.ActiveCellForeColor;
            istdConcCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            istdConcCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
        }

        /// <summary>
        /// Returns true only when the base filter has fully drawn the element. Otherwise it finds
        /// the enclosing cell element, changes the appearance colors, and returns false so default
        /// drawing goes on with those colors. Elements outside any cell are left unchanged.
        /// </summary>
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            bool result = base.DrawElement(drawPhase, ref drawParams);
            if (result) return true;            
           
            Infragistics.Win.UltraWinGrid.CellUIElement cellElement 
                = drawParams.Element.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.CellUIElement)) 
                    as Infragistics.Win.UltraWinGrid.CellUIElement;
            if (cellElement == null) return false;
            
            Infragistics.Win.UltraWinGrid.UltraGridCell cell = cellElement.Cell;
            // A cell counts as highlighted when either the cell itself or its whole row is
            // selected, which picks the highlight variant of each color.
            bool highlighted = cell.Selected || cell.Row.Selected;

            // key values of the cell to be drawn
            string colKey = cell.Column.Key;

            // In a non-editable ISTD concentration column, the early return keeps the
            // activated-cell colors below from replacing the non-editable colors.
            if (colKey == TargetCompound.ISTDConcentration)
            {
                if (m_grid.IsIstdConcEditable)
                {
                    drawParams.AppearanceData.BackColor = highlighted ? istdConcCellHighlightBackColor : istdConcCellBackColor;
                    drawParams.AppearanceData.ForeColor = highlighted ? istdConcCellHighlightForeColor : istdConcCellForeColor;
                }
                else
                {
                    drawParams.AppearanceData.BackColor = GridConfiguration.NonEditableCellBackColor;
                    drawParams.AppearanceData.ForeColor = GridConfiguration.NonEditableCellForeColor;
                    return false;
                }
            }
            // sample name, cell colors for the current sample name
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;

            // cell is activated
            if (cell.Activated)
            {
                backColor = highlighted ? activeSampleHighlightBackColor : activeSampleBackColor;
                foreColor = highlighted ? activeSampleHighlightForeColor : activeSampleForeColor;
            }

            // backColor stays Color.Empty unless the cell is activated, so non-active cells keep
            // whatever appearance was already set, including the ISTD concentration colors.
            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor;
                drawParams.AppearanceData.ForeColor = foreColor;
            }           
            
            return false;
        }

        /// <summary>
        /// Adds the BeforeDrawBorders phase for any element that has a cell in its context, so
        /// DrawElement is called for cell elements in that phase as well as the base filter's
        /// phases.
        /// </summary>
        public override Infragistics.Win.DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            Infragistics.Win.DrawPhase phases = base.GetPhasesToFilter(ref drawParams);

            Infragistics.Win.UltraWinGrid.UltraGridCell cellContext 
                = drawParams.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell)) as UltraGridCell;
            if (cellContext != null)
            {
                return phases | Infragistics.Win.DrawPhase.BeforeDrawBorders;
            }              
            return phases;                           
        }
    }

    /// <summary>
    /// Records the size of the region's child elements after they are created and resizes the
    /// owning grid to fit them.
    /// </summary>
    public class SizeCalcFilter : Infragistics.Win.IUIElementCreationFilter
    {
        private IstdConcGridControl m_grid;
        private int m_height;
        private int m_width;

        internal SizeCalcFilter(IstdConcGridControl grid)
            : base()
        {
            m_grid = grid;
        }

        public int Height 
        {
            get 
            { 
                return m_height; 
            }
            set 
            { 
                m_height = value; 
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }


        /// <summary>
        /// Only the row/column region intersection element is measured. Height is the lowest bottom
        /// edge (Y + Height) among the children and Width is the widest single child. For example,
        /// children at Y 0 and 20, each 20 high, with widths 100 and 120, give 120 x 40. The grid
        /// is resized only when that differs from its current size, so a repeat pass with the same
        /// measurement leaves the size alone.
        /// </summary>
        public void AfterCreateChildElements(UIElement parent)
        {
           
            if (parent is RowColRegionIntersectionUIElement)
            {
                int maxHeight = 0;
                int maxWidth = 0;
                foreach (UIElement child in parent.ChildElements)
                {                    
                    int b = child.Rect.Y + child.Rect.Height;
                    maxHeight = ( b > maxHeight) ? b : maxHeight;
                    maxWidth = (child.Rect.Width > maxWidth) ? child.Rect.Width : maxWidth;                    
                }
                Height = maxHeight;
                Width = maxWidth;

                if (Height != m_grid.Size.Height || Width != m_grid.Size.Width)
                    m_grid.Size = new Size(Width, Height);
            }
            
        }

        /// <summary>
        /// Returning false lets the grid create child elements normally before
        /// AfterCreateChildElements measures them.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }
    }       
}
