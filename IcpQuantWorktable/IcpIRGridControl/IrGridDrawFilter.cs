/*
 * Draw filter for the IR grid that recolors cells and headers according to the DataNavigator's
 * current batch, sample and compound, then lets the grid draw normally. GetPhasesToFilter asks for
 * the back color phase, plus the image phase for images, on elements inside a cell when the base
 * filter wants none. DrawElement runs the base filter first, then colors a cell or a header, and
 * any exception only produces an optional trace line. Cells get one of three color sets for the
 * selected sample and compound, the compound only or the sample only, with a highlight variant
 * when the cell or its row is selected. DuplicatedValue cells get pink or red, and headers of the
 * selected compound are highlighted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl {
  internal class IrGridDrawFilter : Agilent.MassMelvavelmetry.Icpms.GridControlDrawFilterBase {
    private IrGridControl m_grid;
    /// <summary>
    /// These colors are read from GridConfiguration once, when the class is first used, so later
    /// configuration changes do not reach this filter.
    /// </summary>
    static Color activeSampleBackColor = GridConfiguration.ActiveCellBackColor;
    static Color activeSampleForeColor = GridConfiguration.ActiveCellForeColor;
    static Color activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
    static Color activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
    static Color activeCompoundBackColor = GridConfiguration.ActiveCellBackColor;
    static Color activeCompoundForeColor = GridConfiguration.ActiveCellForeColor;
    static Color activeCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
    static Color activeCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
    /// <summary>
    /// Cells that match both the selected sample and the selected compound use the second palette.
    /// </summary>
    static Color activeSampleCompoundBackColor = GridConfiguration.ActiveCellBackColor2;
    static Color activeSampleCompoundForeColor = GridConfiguration.ActiveCellForeColor2;
    static Color activeSampleCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor2;
    static Color activeSampleCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor2;

    static Color duplicatedCompoundBackColor = Color.Pink;
    static Color duplicatedCompoundForeColor = Color.Black;
    static Color duplicatedCompoundHighlightBackColor = Color.Red;
    static Color duplicatedCompoundHighlightForeColor = Color.White;

    static Color highlightHeaderBackColor = GridConfiguration.HeaderHighLightBackColor;
    static Color highlightHeaderForeColor = GridConfiguration.HeaderHighLightForeColor;

    private UIElementBorderStyle m_cellFocusedBorderStyle;

    /// <summary>
    /// Ir Grid Draw Filter
    /// </summary>
    /// <param name="grid"></param>
    internal IrGridDrawFilter(IrGridControl grid) {
      m_grid = grid;
      try {
        // If the configured border style name is unknown or missing, Enum.Parse throws and the
        // style falls back to Dashed.
        m_cellFocusedBorderStyle = (UIElementBorderStyle)Enum.Parse(typeof(UIElementBorderStyle), GridConfiguration.CellFocusedBorder);
      } catch (Exception) {
        m_cellFocusedBorderStyle = UIElementBorderStyle.Dashed;
      }
    }

    private bool OnBeforeDrawImage(UIElementDrawParams drawParams) {
      // Returning false lets cell images draw unchanged.
      return false;
    }

    public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
      // The base filter draws first and its result is ignored; this filter's coloring follows.
      base.DrawElement(drawPhase, ref drawParams);
      try {
        return _DrawElement(drawPhase, ref drawParams);
      } catch (Exception ex) {
        // Errors are written only when verbose tracing is on for this control.
        if (ts.TraceVerbose) System.Diagnostics.Trace.WriteLine(ex, "[ERROR] WorktableGridDrawFilter - DrawElement");
      }
      // False tells the grid to go on with its default drawing.
      return false;
    }

    private bool _DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
      // handle cell image
      if (DrawPhase.BeforeDrawImage == drawPhase) return OnBeforeDrawImage(drawParams);

      // get selected data info
      DataNavigator navigator = m_grid.DataNavigator;
      if (null == navigator) return false;

      // determine if cell/header
      CellUIElement cellUiElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
      // Elements that are not inside a cell are handled as possible header parts.
      if (null == cellUiElement) return DrawHeaders(ref drawParams);

      // get cell
      UltraGridCell cell = cellUiElement.Cell;
      if (null == cell || null == cell.Row) return false;

      // get cell's data
      DataRowView rowView = cell.Row.ListObject as DataRowView;
      if (null == rowView) return false;

      // is active cell?
      bool active = cell.Selected || cell.Row.Selected;

      // get cell colors
      Color backColor = Color.Empty;
      // A back color left as Color.Empty means no override, and the appearance is not touched
      // below.
      Color foreColor = Color.Empty;

      // apply cell formats
      try {
        // get data access info
        if (cell.Column.PropertyDescriptor is FlatTablePropertyDescriptor) {
          FlatTablePropertyDescriptor pd = (FlatTablePropertyDescriptor)cell.Column.PropertyDescriptor;

          // from selected data?
          QuantitationDataSet.BatchRow batchRow = rowView != null ? rowView.Row as QuantitationDataSet.BatchRow : null;
          // The row counts as selected data only when both its BatchID and its SampleID equal the
          // navigator's.
          bool fromSelectedData = null != batchRow && navigator.BatchId == batchRow.BatchID
            && navigator.SampleId == batchRow.SampleID;

          // selected compound
          if (pd.IsCompoundRelated(navigator.CompoundKey)) {
            // A compound match takes priority over a sample-only match.
            if (fromSelectedData) {
              backColor = (active ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor);
              foreColor = (active ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor);
            } else {
              backColor = (active ? activeCompoundHighlightBackColor : activeCompoundBackColor);
              foreColor = (active ? activeCompoundHighlightForeColor : activeCompoundForeColor);
            }
          } else if (fromSelectedData) {
            backColor = (active ? activeSampleHighlightBackColor : activeSampleBackColor);
            foreColor = (active ? activeSampleHighlightForeColor : activeSampleForeColor);
          } else {
            //  handle mismatch wormtable indicator
            object cellValue = cell.Value;
            // Duplicate values are colored only when neither the compound rule nor the sample rule
            // applied.
            if (cellValue is DuplicatedValue) {
              backColor = (active ? duplicatedCompoundHighlightBackColor : duplicatedCompoundBackColor);
              foreColor = (active ? duplicatedCompoundHighlightForeColor : duplicatedCompoundForeColor);
            }
          }
        }
      } finally {
        // show focused cell - binding to cell.Focused does not seem to work, so
        // compare to active cell from grid
        if (cell.Activated && cell.Selected) {
          // The border is drawn inside finally, so the focused cell gets its outline even if
          // coloring throws. It needs the cell to be both activated and selected.
          drawParams.DrawBorders(m_cellFocusedBorderStyle, System.Windows.Forms.Border3DSide.All, Color.Black, Color.Black, Color.Black,
            cellUiElement.Rect, cellUiElement.Rect);
        }
      }

      // set colors in appearance
      if (Color.Empty != backColor) {
        // Both colors are set together, so a fore color is applied only along with a back color.
        drawParams.AppearanceData.BackColor = backColor;
        drawParams.AppearanceData.ForeColor = foreColor;
      }

      // draw normally
      return false;
    }

    /// <summary>
    /// Override of IDrawFilter.  Return what phases we want to handle.
    /// </summary>
    /// <param name="drawParams"></param>
    public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) {
      DrawPhase phases = base.GetPhasesToFilter(ref drawParams);
      // When the base filter requests no phases, elements inside a cell request the back color
      // phase, and image elements also request the image phase. Elements outside a cell get none.
      if (phases == 0) {
        UIElement element = drawParams.Element;
        if (null != element.GetContext(typeof(UltraGridCell))) {
          if (element is ImageUIElement) phases = DrawPhase.BeforeDrawImage | DrawPhase.BeforeDrawBackColor;
          else phases = DrawPhase.BeforeDrawBackColor;
        } else phases = 0;
      }
      // A nonzero set of base phases is returned unchanged.
      return phases;
    }

    /// <summary>
    /// Draw headers
    /// </summary>
    /// <param name="drawParams"></param>
    private bool DrawHeaders(ref UIElementDrawParams drawParams) {
      // The header color stays empty unless one of the rules below matches.
      Color theBack = Color.Empty;
      HeaderUIElement element = drawParams.Element.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
      if (null != element) {
        // determine property descriptor
        FlatTablePropertyDescriptor pd = null;
        if (element.Header is ColumnHeader) {
          ColumnHeader columnHeader = (ColumnHeader)element.Header;
          pd = columnHeader.Column.PropertyDescriptor as FlatTablePropertyDescriptor;
        } else if (element.Header is GroupHeader) {
          GroupHeader groupHeader = (GroupHeader)element.Header;
          // A group header takes its first column's descriptor; an empty group gets none and is
          // not highlighted.
          if (0 < groupHeader.Group.Columns.Count) {
            pd = groupHeader.Group.Columns[0].PropertyDescriptor as FlatTablePropertyDescriptor;
          }
        }

        // set highlight
        if (null != pd && pd.IsCompoundRelated(m_grid.DataNavigator.CompoundKey)) {
          // Numerator headers of the selected compound are always highlighted.
          if (pd.RowPathType == RowPathType.Numerator) {
            theBack = highlightHeaderBackColor;
          } else if (pd.RowPathType == RowPathType.Denominator && null != m_grid.ActiveCell
            && m_grid.ActiveCell.Column.PropertyDescriptor is FlatTablePropertyDescriptor) {
            FlatTablePropertyDescriptor numPd = (FlatTablePropertyDescriptor)m_grid.ActiveCell.Column.PropertyDescriptor;

            // IR rows
            if (numPd.RowPath is FlatTableIRDenominatorRowPath) {
              // The denominator header is highlighted when its parent's group is the active IR
              // denominator cell's group, or when both share a group.
              if (pd.RowPath.Parent.GroupName == ((FlatTableIRDenominatorRowPath)numPd.RowPath).GroupName
                || numPd.GroupName == pd.GroupName) {
                theBack = highlightHeaderBackColor;
              }
              // replicate rows
            } else if (numPd.RowPath is FlatTableIRDenomReplicateRowPath) {
                // For an active replicate cell, the replicate path's parent group is compared with
                // this header's group.
                if (((FlatTableIRDenomReplicateRowPath)numPd.RowPath).Parent.GroupName == pd.RowPath.GroupName
                  || numPd.GroupName == pd.GroupName) {
                  theBack = highlightHeaderBackColor;
                }
            } 
          }
        }
      }
      if (Color.Empty != theBack) {
        drawParams.AppearanceData.BackColor = theBack;
      }
      // The header then draws normally with any highlight applied.
      return false;
    }
  }
}
