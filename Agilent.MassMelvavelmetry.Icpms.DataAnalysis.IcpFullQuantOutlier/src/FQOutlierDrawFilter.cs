/*
 * Picks the background and text colors for each cell of the outlier grid just before its
 * background is drawn, and switches some Reference cells to formatted-text display.
 * GetPhasesToFilter asks for the BeforeDrawBackColor phase only on elements inside a grid cell,
 * and DrawElement then handles that phase. DrawElement decides per cell: non-editable styling
 * comes first, then selection, then the header column the grid marks as selected. Editability
 * comes from the column's OutlierPropertyDescriptorBase, widened for the OutlierType column and
 * for Reference cells whose row holds certain outlier types. The colors are static, so every
 * instance shares the values the constructor copies from GridConfiguration.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Draw filter for FQOutlierTableGridControl cells; it changes the appearance data and then
    /// lets the grid draw as usual.
    /// </summary>
    internal class FQOutlierDrawFilter : GridControlDrawFilterBase
    {
        /// <summary>
        /// Grid whose SelectedHeaderColumn decides which column gets the header-click highlight.
        /// </summary>
        private FQOutlierTableGridControl m_grid;        

        internal FQOutlierDrawFilter(FQOutlierTableGridControl grid)
        {
            m_grid = grid;
            // Assigns the static color fields from GridConfiguration, so each new instance
            // overwrites the values all instances share.
            activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeCellForeColor = GridConfiguration.ActiveCellForeColor;
            activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

            editableBackColor = GridConfiguration.HeaderClickEditableBackColor;
            editableHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            editableForeColor = GridConfiguration.HeaderClickEditableForeColor;
            editableHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;

            nonEditableBackColor = GridConfiguration.NonEditableCellBackColor;
            nonEditableForeColor = GridConfiguration.NonEditableCellForeColor;
        }
        /// <summary>
        /// Not read in the shown drawing code.
        /// </summary>
        private static Color duplicatedCompoundBackColor = Color.Pink;
        private static Color duplicatedCompoundForeColor = Color.Black;
        private static Color duplicatedCompoundHighlightBackColor = Color.Red;
        private static Color duplicatedCompoundHighlightForeColor = Color.White;

        private static Color activeCellBackColor;
        private static Color activeCellHighlightBackColor;
        private static Color activeCellForeColor;
        private static Color activeCellHighlightForeColor;

        private static Color editableBackColor;
        private static Color editableHighlightBackColor;
        private static Color editableForeColor;
        private static Color editableHighlightForeColor;

        private static Color nonEditableBackColor;
        private static Color nonEditableForeColor;

        public override bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // A true result from the base class means it has already drawn this phase, so nothing
            // more is done here.
            if (base.DrawElement(drawPhase, ref drawParams))
            {
                return true;
            }

            // The drawn element may be a child of a cell, such as its text, so the nearest
            // CellUIElement ancestor is used; elements outside a cell are left alone.
            CellUIElement element = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (element == null)
            {
                return false;
            }

            UltraGridCell cell = element.Cell;
            // A cell counts as selected when the cell itself or its whole row is selected.
            bool cellSelected = cell.Selected || cell.Row.Selected;
            string bandKey = cell.Row.Band.Key;
            string columnKey = cell.Column.Key;

            bool isNonEditableColumn = false;
            // Color.Empty means no color was chosen, and the appearance is then left unchanged.
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;

            // Every column drawn here must be bound through an OutlierPropertyDescriptorBase, or
            // this cast throws.
            OutlierPropertyDescriptorBase desc = (OutlierPropertyDescriptorBase)cell.Column.PropertyDescriptor;
            // The OutlierType column and editable Reference cells never get non-editable styling,
            // whatever the descriptor says. For example, a Reference cell in a row whose type maps
            // to AnalyteIStd_Analyte falls through to the selection branch.
            if (!desc.IsEditableCell(cell) && columnKey != FQSchema.FQOutlier.OutlierType && !IsReferenceEditable(cell))
            {
                backColor = nonEditableBackColor;
                foreColor = nonEditableForeColor;
                isNonEditableColumn = true;
            }
            else if (cellSelected)
            {
                backColor = activeCellBackColor;
                foreColor = activeCellForeColor;
            }

            // The header-click colors replace any selection colors, but they never replace
            // non-editable styling.
            if (!string.IsNullOrEmpty(m_grid.SelectedHeaderColumn) &&
            m_grid.SelectedHeaderColumn == columnKey &&
                !isNonEditableColumn)
            {
                backColor = cellSelected ? editableHighlightBackColor : editableBackColor;
                foreColor = cellSelected ? editableHighlightForeColor : editableForeColor;
            }
            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor;
                drawParams.AppearanceData.ForeColor = foreColor;
            }
           
            if (IsRefFormated(cell))
            {
                cell.CellDisplayStyle = CellDisplayStyle.FormattedText;
            }

            // Returning false lets the grid finish the default drawing with the changed
            // appearance.
            return false;
        }
       

        /// <summary>
        /// True only for a Reference cell in a row whose OutlierType is set and maps to one of the
        /// four Analyte/IStd column groups; false for any other column, a row that is not a
        /// DataRowView over an FQOutlierRow, or a null OutlierType.
        /// </summary>
        private static bool IsReferenceEditable(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if(!FQSchema.FQOutlier.Reference.Equals(cell.Column.PropertyDescriptor.Name))
            {
                return false;
            }
            System.Data.DataRowView dataView = cell.Row.ListObject as System.Data.DataRowView;
            FQOutlierDataSet.FQOutlierRow row = dataView == null ? null : dataView.Row as FQOutlierDataSet.FQOutlierRow;
            if (row==null || row.IsOutlierTypeNull())
            {
                return false;
            }
            OutlierColumns col =OutlierConverter.GetInstance().GetOutlierColumnsFrom(row.OutlierType);
            switch(col)
            {
                case OutlierColumns.AnalyteIStd_Analyte:
                case OutlierColumns.AnalyteIStd_IStd:
                case OutlierColumns.ISTDComparison_Analyte:
                case OutlierColumns.ISTDComparison_IStd:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Uses the same row lookup as IsReferenceEditable but a different set of outlier columns.
        /// It decides whether a Reference cell is shown as formatted text rather than being made
        /// editable.
        /// </summary>
        private static bool IsRefFormated(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if( !FQSchema.FQOutlier.Reference.Equals(cell.Column.PropertyDescriptor.Name))
            {
                return false;
            }
            System.Data.DataRowView dataView = cell.Row.ListObject as System.Data.DataRowView;
            FQOutlierDataSet.FQOutlierRow row = dataView == null ? null : dataView.Row as FQOutlierDataSet.FQOutlierRow;
            if (row == null || row.IsOutlierTypeNull())
            {
                return false;
            }
            OutlierColumns col = OutlierConverter.GetInstance().GetOutlierColumnsFrom(row.OutlierType);
            switch (col)
            {
                case OutlierColumns.OutlierIdentification_SpikedConc:
                case OutlierColumns.Precision_AnalyteConc:
                case OutlierColumns.Precision_SpikedConc:
                    return true;
                default:
                    break;
            }
            return false;
        }
        

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase notifiedPhases = base.GetPhasesToFilter(ref drawParams);
            // Requests the BeforeDrawBackColor phase only for elements inside a grid cell, so other
            // elements are not filtered by this class.
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                // Elements that have a UltraGridCell context
                notifiedPhases |= DrawPhase.BeforeDrawBackColor;
            }
            // Returns the base phases plus, inside a cell, BeforeDrawBackColor, which makes
            // DrawElement run for those elements.
            return notifiedPhases;
        }
        
    }
}
