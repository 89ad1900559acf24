/*
 * Recolours cells of an Infragistics grid while they are painted. When the base filter does not
 * handle an element, DrawElement finds the enclosing cell and picks colours from three things:
 * whether a base-mass or reported-mass cell is editable according to the owning grid, whether the
 * cell or its row is selected, and whether the cell's column is the grid's selected header column.
 * GetPhasesToFilter adds the before-image-background phase for elements with a cell context, so
 * those elements reach DrawElement in that phase.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  class SQBasicParamDrawFilter : Agilent.MassMelvavelmetry.Icpms.GridControlDrawFilterBase {
    private SQBasicParamGridControl m_grid = null;

    // define drawfilter color
    private static Color activeSampleBackColor;
    private static Color activeSampleHighlightBackColor;
    private static Color activeSampleForeColor;
    private static Color activeSampleHighlightForeColor;

    private static Color duplicatedCompoundBackColor = Color.Pink;
    private static Color duplicatedCompoundForeColor = Color.Black;
    private static Color duplicatedCompoundHighlightBackColor = Color.Red;
    private static Color duplicatedCompoundHighlightForeColor = Color.White;

    private static Color editableBackColor;
    private static Color editableHighlightBackColor;
    private static Color editableForeColor;
    private static Color editableHighlightForeColor;

    private static Color nonEditableBackColor;
    private static Color nonEditableForeColor;

    /// <summary>
    /// The colour fields are static, so every new instance reassigns them from GridConfiguration
    /// for all instances.
    /// </summary>
    internal SQBasicParamDrawFilter( SQBasicParamGridControl grid )
      : base() {
      m_grid = grid;

      // define color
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

    public override bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams ) {
      // When the base filter reports the element as handled, the cell colouring is skipped
      // entirely.
      if (base.DrawElement( drawPhase, ref drawParams )) {
        return true;
      }

      // The element being drawn may sit anywhere inside a cell; elements outside any cell keep
      // default drawing.
      CellUIElement cellUIElement = drawParams.Element.GetAncestor( typeof( CellUIElement ) ) as CellUIElement;
      if (null == cellUIElement) {
        return false;
      }

      UltraGridCell cell = cellUIElement.Cell;

      bool isRowSelected = cell.Selected || cell.Row.Selected;

      string bandValue = cell.Row.Band.Key;
      string columnName = cell.Column.Key;

      bool isNonEditableCell = false;

      Color backColor = Color.Empty;
      Color foreColor = Color.Empty;

      // The editability checks come before selection, so a locked mass cell stays dark grey even
      // in a selected row.
      if (columnName == SQSchema.SQGlobDataSet.ElemParam.BaseMass && !m_grid.IsBaseMassEditable( cell )) {
        backColor = nonEditableBackColor;
        foreColor = nonEditableForeColor;

        isNonEditableCell = true;
      } else if (columnName == SQSchema.SQGlobDataSet.ElemParam.ReportedMass && !m_grid.IsReportedMassEditable( cell )) {
        backColor = nonEditableBackColor;
        foreColor = nonEditableForeColor;

        isNonEditableCell = true;
      } else if (isRowSelected) {
        backColor = activeSampleBackColor;
        foreColor = activeSampleForeColor;
      }

      // The header highlight overrides the selection colours but never the non-editable ones. For
      // example, a selected row's cell in the selected header column gets the editable highlight
      // pair.
      if (!string.IsNullOrEmpty( m_grid.SelectedHeaderColumn ) && m_grid.SelectedHeaderColumn == columnName && !isNonEditableCell) {
        backColor = isRowSelected ? editableHighlightBackColor : editableBackColor;
        foreColor = isRowSelected ? editableHighlightForeColor : editableForeColor;
      }

      // Empty here means no case matched, so the appearance is left untouched.
      if (backColor != Color.Empty) {
        drawParams.AppearanceData.BackColor = backColor;
        drawParams.AppearanceData.ForeColor = foreColor;
      }

      // Returning false lets default drawing continue with the adjusted appearance.
      return false;
    }

    public override DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams ) {
      DrawPhase drawPhase = base.GetPhasesToFilter( ref drawParams );
      // The phase is added only when the element has a cell context.
      if (drawParams.Element.GetContext( typeof( Infragistics.Win.UltraWinGrid.UltraGridCell ) ) != null) {
        drawPhase |= DrawPhase.BeforeDrawImageBackground;
      }

      return drawPhase;
    }
  }
}
