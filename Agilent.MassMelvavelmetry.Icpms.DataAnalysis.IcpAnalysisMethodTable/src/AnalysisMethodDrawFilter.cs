/*
 * Colors the analysis method grid's cells at draw time. After the base filter has had its turn,
 * the cell that owns each element is examined. Format columns, and the QC-check-on-full-quant
 * column while the grid's intelligent sequence option is off, are painted in a dark-gray
 * non-editable style. Cells that are selected, or whose row is selected, get the active cell
 * colors. The colors are static and are reloaded from the grid configuration whenever a filter is
 * built, so all instances share the latest values.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Drawing;
    using global::Infragistics.Win;
    using global::Infragistics.Win.UltraWinGrid;
    using Agilent.MassMelvavelmetry.Icpms;

    internal class AnalysisMethodDrawFilter : GridControlDrawFilterBase
    {
        private AnalysisMethodGridControl m_grid;

        /// <summary>
        /// These are static, so every constructor call overwrites them for all existing instances.
        /// </summary>
        private static Color activeSampleBackColor;
        private static Color activeSampleHighlightBackColor;
        private static Color activeSampleForeColor;
        private static Color activeSampleHighlightForeColor;
        private static Color editableBackColor;
        private static Color editableHighlightBackColor;
        private static Color editableForeColor;
        private static Color editableHighlightForeColor;
        private static Color nonEditableBackColor;
        private static Color nonEditableForeColor;

        internal AnalysisMethodDrawFilter(AnalysisMethodGridControl grid)
        {
            this.m_grid = grid;

            activeSampleBackColor = GridConfiguration.ActiveCellBackColor;
            activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeSampleForeColor = GridConfiguration.ActiveCellForeColor;
            activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

            editableBackColor = GridConfiguration.HeaderClickEditableBackColor;
            editableHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            editableForeColor = GridConfiguration.HeaderClickEditableForeColor;
            editableHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;

            nonEditableBackColor = Color.DarkGray;
            nonEditableForeColor = Color.Snow;
        }

        #region IUIElementDrawFilter Members

        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // A true result means the base filter has fully handled the element, so this filter
            // leaves it alone.
            if (base.DrawElement (drawPhase, ref drawParams))
            {
                return true;
            }

            // Elements outside any cell, such as headers, are left to default drawing.
            CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellElement == null)
            {
                return false;
            }
            UltraGridCell cell = cellElement.Cell;

            string keyColumn = cell.Column.Key;

            Color highlightBackcolor = Color.Empty;
            Color highlightForecolor = Color.Empty;

            
            // The non-editable checks come before the selection check, so a selected Format cell
            // still draws gray.
            if (keyColumn == ReportTemplateXmlItems.Format.ToString () ||
                keyColumn == BatchReportTemplateXmlItems.Format.ToString ())
            {
                highlightBackcolor = nonEditableBackColor;
                highlightForecolor = nonEditableForeColor;
                // Format cells are also switched to formatted-text display each time they are
                // drawn.
                cell.CellDisplayStyle = CellDisplayStyle.FormattedText;
            }
            else if (keyColumn == EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString ()
                && !m_grid.IntelligentSeqOptionOn)
            {
                highlightBackcolor = nonEditableBackColor;
                highlightForecolor = nonEditableForeColor;
            }

            else if ((cell.Selected || cell.Row.Selected))
            {
                highlightBackcolor = activeSampleBackColor;
                highlightForecolor = activeSampleForeColor;

            }
            

            // Color.Empty marks that no rule matched, in which case the appearance data is left
            // untouched.
            if (highlightBackcolor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = highlightBackcolor;
                drawParams.AppearanceData.ForeColor = highlightForecolor;
            }

            // Returning false lets the grid do its default drawing using the adjusted appearance.
            return false;
        }

        private static Color duplicatedCompoundBackColor = Color.Pink;
        private static Color duplicatedCompoundForeColor = Color.Black;
        private static Color duplicatedCompoundHighlightBackColor = Color.Red;
        private static Color duplicatedCompoundHighlightForeColor = Color.White;

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase phases = base.GetPhasesToFilter(ref drawParams);
            // For elements inside a cell, the BeforeDrawBorders phase is added to the base phases
            // so that DrawElement is called there.
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                phases |= DrawPhase.BeforeDrawBorders;
            }
            return phases;
        }
        #endregion IUIElementDrawFilter Members
    }
}
