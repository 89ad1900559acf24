/*
 * Recolours cells of the calibration grid while it paints. DrawElement handles each cell whose row
 * is a calibration row with a calibration ID. It gives the navigator's active level, and its
 * selected levels in the current batch, compound and calibration, the configured active-cell
 * colours. It also marks cells whose master calibration parameter the navigator reports as dirty:
 * level concentration text gets the applied-calibration colour and the Rjct cell gets a double
 * dashed border. GetPhasesToFilter requests the after-back-colour phase for cell elements so that
 * DrawElement is called there.
 */
using System.Data;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class CalibrationDrawFilter : GridControlDrawFilterBase
    {
        private CalibrationGridControl m_grid;
        /// <summary>
        /// These static colours are reloaded from configuration by every constructor call, so all
        /// instances share the values read by the most recent one.
        /// </summary>
        private static Color activeLevelBackColor;
        private static Color activeLevelHighlightBackColor;
        private static Color activeLevelForeColor;
        private static Color activeLevelHighlightForeColor;

        private static Color s_appliedCalColor;

        internal CalibrationDrawFilter(CalibrationGridControl grid)
        {
            m_grid = grid;
            activeLevelBackColor = GridConfiguration.ActiveCellBackColor;
            activeLevelHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeLevelForeColor = GridConfiguration.ActiveCellForeColor;
            activeLevelHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

            s_appliedCalColor = UIConfiguration.AppliedCalForeColor;
        }

        /// <summary>
        /// Returns true only when the base filter has fully handled the element. Otherwise it
        /// returns false after adjusting the appearance, so the grid still does its own drawing.
        /// Elements outside a cell, rows not backed by a DataRowView of a CalibrationRow, and rows
        /// with a null calibration ID are left untouched.
        /// </summary>
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (base.DrawElement(drawPhase, ref drawParams))
                return true;

            CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellElement == null) return false;
            UltraGridCell cell = cellElement.Cell;
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantitationDataSet.CalibrationRow rowData = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
            if (rowData == null || rowData.IsCalibrationIDNull()) return false;

            // A cell counts as selected when either the cell or its whole row is selected, which
            // picks the highlight variant of each colour.
            bool selected = cell.Selected || cell.Row.Selected;
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;
            string columnKey = cell.Column.Key;

            //active or selected
            if (m_grid.DataNavigator.BatchId == rowData.BatchID
                && m_grid.DataNavigator.CompoundId == rowData.CompoundID
                && m_grid.DataNavigator.CalibrationID == rowData.CalibrationID
                && m_grid.DataNavigator.SelectedLevelIDs != null)
            {
                // The active level is coloured directly; any other level is coloured only if its
                // ID appears in SelectedLevelIDs, stopping at the first match.
                if (m_grid.DataNavigator.ActiveLevelID == rowData.LevelID)
                {
                    backColor = selected ? activeLevelHighlightBackColor : activeLevelBackColor;
                    foreColor = selected ? activeLevelHighlightForeColor : activeLevelForeColor;
                }
                else
                {
                    foreach (short levelId in m_grid.DataNavigator.SelectedLevelIDs)
                    {
                        if (levelId == rowData.LevelID)
                        {
                            backColor = selected ? activeLevelHighlightBackColor : activeLevelBackColor;
                            foreColor = selected ? activeLevelHighlightForeColor : activeLevelForeColor;
                            break;
                        }
                    }
                }
            }

            // Color.Empty here means the row matched no active or selected level, so its
            // appearance is left as the grid set it.
            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor;
                drawParams.AppearanceData.ForeColor = foreColor;
            }
            //highlight applied calibration curve
            string masterCalParam = rowData.IsMasterCalParamNull() ? string.Empty : rowData.MasterCalParam;

            if (columnKey == "LevelConcentrationWrapper")
            {
                if (m_grid.DataNavigator.GetMasterCalParamDirty(masterCalParam, MasterCalParam.LevelConcentration))
                    drawParams.AppearanceData.ForeColor = s_appliedCalColor;
            }
            else if (columnKey == "Rjct")
            {
                if (m_grid.DataNavigator.GetMasterCalParamDirty(masterCalParam, MasterCalParam.LevelEnable))
                {
                    // Two dashed borders, inset by 1 and 2 pixels, are drawn inside the cell. For
                    // a cell at (10, 20) sized 50 by 18, they are (11, 21, 48, 16) and (12, 22,
                    // 46, 14).
                    Rectangle innerBound = cellElement.Rect;
                    Rectangle innerBorder = new Rectangle(innerBound.X + 2, innerBound.Y + 2, innerBound.Width - 4, innerBound.Height - 4);
                    Rectangle border = new Rectangle(innerBound.X + 1, innerBound.Y + 1, innerBound.Width - 2, innerBound.Height - 2);

                    drawParams.DrawBorders(UIElementBorderStyle.Dashed, System.Windows.Forms.Border3DSide.All, s_appliedCalColor, innerBorder, innerBound);
                    drawParams.DrawBorders(UIElementBorderStyle.Dashed, System.Windows.Forms.Border3DSide.All, s_appliedCalColor, border, innerBound);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the AfterDrawBackColor phase for any element that has a grid cell in its context,
        /// on top of whatever phases the base filter asks for.
        /// </summary>
        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase drawPhase = base.GetPhasesToFilter(ref drawParams);
            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                drawPhase = drawPhase | DrawPhase.AfterDrawBackColor;
            }

            return drawPhase;
        }

    }
}
