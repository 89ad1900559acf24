/*
 * A custom Infragistics draw filter for the SQ grid that recolours cells while they are painted
 * and swaps the image in outlier summary cells for the configured outliers bitmap.
 * GetPhasesToFilter picks which draw phases each element inside a cell is sent through.
 * DrawElement then hands them to _DrawElement, which passes the image phase on to
 * OnBeforeDrawImage. For the other phases, _DrawElement chooses colours from flag/filter matches,
 * the navigator's active batch, sample and compound, or duplicated values. It also frames the
 * active selected cell and greys out dilution text that cannot be edited. The colours are static
 * and read once from GridConfiguration; each instance keeps its grid and border style.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl {
  /// <summary>
  /// Filter used to repaint grid's cell.
  /// </summary>
  internal class SQGridDrawFilter : GridControlDrawFilterBase {
    /// <summary>
    /// Grid that owns this filter; it supplies the DataNavigator, FlagFilterManager, Config and the
    /// dilution editability check.
    /// </summary>
    private SQGridControl m_grid;

    /// <summary>
    /// These colours are loaded once by the static constructor, so configuration changes made after
    /// the type is first used are not picked up.
    /// </summary>
    private static System.Drawing.Color activeSampleBackColor;
    private static System.Drawing.Color activeSampleForeColor;
    private static System.Drawing.Color activeSampleHighlightBackColor;
    private static System.Drawing.Color activeSampleHighlightForeColor;

    /// <summary>
    /// The compound colours take the same configuration values as the active sample ones, so only a
    /// cell that is both active sample and active compound gets the separate "2" colours.
    /// </summary>
    private static System.Drawing.Color activeCompoundBackColor;
    private static System.Drawing.Color activeCompoundForeColor;
    private static System.Drawing.Color activeCompoundHighlightBackColor;
    private static System.Drawing.Color activeCompoundHighlightForeColor;

    private static System.Drawing.Color activeSampleCompoundBackColor;
    private static System.Drawing.Color activeSampleCompoundForeColor;
    private static System.Drawing.Color activeSampleCompoundHighlightBackColor;
    private static System.Drawing.Color activeSampleCompoundHighlightForeColor;

    /// <summary>
    /// Unlike the other colours, the duplicated-value colours are fixed in code rather than read
    /// from GridConfiguration.
    /// </summary>
    private static System.Drawing.Color duplicatedCompoundBackColor = System.Drawing.Color.Pink;
    private static System.Drawing.Color duplicatedCompoundForeColor = System.Drawing.Color.Black;
    private static System.Drawing.Color duplicatedCompoundHighlightBackColor = System.Drawing.Color.Red;
    private static System.Drawing.Color duplicatedCompoundHighlightForeColor = System.Drawing.Color.White;

    /// <summary>
    /// Used only to grey the dilution column's text when IsDilutionEditable returns false for the
    /// cell.
    /// </summary>
    private static System.Drawing.Color grayedOutStringColor;
    private static System.Drawing.Color grayedOutStringHiglightColor;
    /// <summary>
    /// Border style drawn around a cell that is both activated and selected.
    /// </summary>
    private Infragistics.Win.UIElementBorderStyle m_cellFocusedBorderStyle;

    static SQGridDrawFilter() {
      activeSampleBackColor = GridConfiguration.ActiveCellBackColor;
      activeSampleForeColor = GridConfiguration.ActiveCellForeColor;
      activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
      activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

      activeCompoundBackColor = GridConfiguration.ActiveCellBackColor;
      activeCompoundForeColor = GridConfiguration.ActiveCellForeColor; ;
      activeCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
      activeCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

      activeSampleCompoundBackColor = GridConfiguration.ActiveCellBackColor2;
      activeSampleCompoundForeColor = GridConfiguration.ActiveCellForeColor2;
      activeSampleCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor2;
      activeSampleCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor2;

      grayedOutStringColor = GridConfiguration.GrayedOutStringColor;
      grayedOutStringHiglightColor = GridConfiguration.GrayedOutStringHighLightColor;
    }

    internal SQGridDrawFilter(SQGridControl grid) {
      m_grid = grid;
      try {
        // Enum.Parse throws if the configured string is null or names no UIElementBorderStyle
        // member, and in that case the border falls back to TwoColor.
        m_cellFocusedBorderStyle = (UIElementBorderStyle)Enum.Parse(typeof(UIElementBorderStyle), GridConfiguration.CellFocusedBorder);
      } catch (Exception) {
        m_cellFocusedBorderStyle = UIElementBorderStyle.TwoColor;
      }
    }

    /// <summary>
    /// Returns true only when it has drawn the outliers bitmap itself, which makes Infragistics
    /// skip its own image; false lets the default image be drawn.
    /// </summary>
    private bool OnBeforeDrawImage(UIElementDrawParams drawParams) {
      UIElement uiElement = drawParams.Element;
      CellUIElement cellUIElement = uiElement.GetAncestor(typeof(CellUIElement)) as CellUIElement;

      if (null == cellUIElement)
        return false;

      UltraGridCell cell = cellUIElement.Cell;

      // Get the column associated with this image
      System.ComponentModel.PropertyDescriptor descr = cell.Column.PropertyDescriptor;

      // Assume this is a normal draw
      System.Drawing.Image newImage = null;

      if (descr is SQOutlierSummaryPropertyDescriptor) {
        object value = cell.Value;

        // Any string value, the empty string included, is enough to show the outliers bitmap.
        if (value is string) {
          newImage = m_grid.Config.OutliersBitmap;
        }
      }
      
      // At this point if newImage is null then the draw proceeds normally
      // If newImage is not null then the draw is handled here and the image
      // is drawn as appropriate

      if (null != newImage) {
        System.Drawing.Rectangle imageBounds = new System.Drawing.Rectangle(
        0, 0, newImage.Width, newImage.Height);

        // Determine where we need to position this image so that it's centered in the cell
        System.Drawing.Rectangle cellRect = uiElement.RectInsideBorders;

        // The image is centred with integer division: for a 40-pixel-wide cell and a 16-pixel
        // image, X moves by 20 - 8 = 12.
        cellRect.X += cellRect.Width / 2 - imageBounds.Width / 2;
        cellRect.Y += cellRect.Height / 2 - imageBounds.Height / 2;
        cellRect.Width = imageBounds.Width;
        cellRect.Height = imageBounds.Height;

        // Shrinks the rectangle by one pixel on each side, so a 16x16 image is drawn into 14x14 at
        // an offset of one pixel.
        cellRect.Inflate(-1, -1);

        drawParams.DrawImage(newImage, cellRect, true, null);

        return true;
      }

      return false;
    }

    public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
      // The base result is ignored; this filter's own answer is what gets returned.
      base.DrawElement(drawPhase, ref drawParams);

      try {
        // Any exception from the colouring logic is swallowed here and traced only when
        // ts.TraceVerbose is set. Returning false then lets the grid draw the element normally.
        return _DrawElement(drawPhase, ref drawParams);
      } catch (Exception e) {
        if (ts.TraceVerbose) {
          System.Diagnostics.Trace.WriteLine(e, "[ERROR] WorktableGridDrawFilter - DrawElement");
        }
      }

      return false;
    }

    /// <summary>
    /// Apart from the image phase it always returns false: it only adjusts
    /// drawParams.AppearanceData, and Infragistics still paints the element with the changed
    /// colours.
    /// </summary>
    private bool _DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
      if (DrawPhase.BeforeDrawImage == drawPhase)
        return OnBeforeDrawImage(drawParams);

      DataNavigator navigator = m_grid.DataNavigator;

      // With no navigator nothing is coloured, and the early return skips the focused-cell border
      // as well.
      if (null == navigator) {
        return false;
      }
      CellUIElement cellUIElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;

      if (null == cellUIElement)
        return false;

      UltraGridCell cell = cellUIElement.Cell;

      if (null == cell || null == cell.Row)
        return false;

      // Only rows bound to a DataRowView are handled; other list objects are drawn unchanged.
      System.Data.DataRowView rowView = cell.Row.ListObject as System.Data.DataRowView;
      if (null == rowView) {
        return false;
      }

      // A selected cell or a selected row switches every rule below to its highlight colour
      // variant.
      bool selected = cell.Selected || cell.Row.Selected;

      // Color.Empty marks that no rule has chosen a colour yet, which is tested after the
      // branches.
      System.Drawing.Color backColor = System.Drawing.Color.Empty, fontColor = System.Drawing.Color.Empty;

      // The finally block draws the focused border even when a flag match returns early or an
      // exception escapes.
      try {
        FlagFilterManager flagFilterMgr;

        // Figure out the coloring based on the command context:
        if (cell.Column.PropertyDescriptor is FlatTablePropertyDescriptor) {
          FlatTablePropertyDescriptor propertyDescriptor = (FlatTablePropertyDescriptor)cell.Column.PropertyDescriptor;

          flagFilterMgr = m_grid.FlagFilterManager;
          if (flagFilterMgr.Flag || flagFilterMgr.Filter) {
            string bandName = propertyDescriptor.BandName;
            // ISTD compound relation columns are checked against the flags of the target compound
            // band.
            if (bandName == SchemaConsts.RelationTargetCompoundISTDCompoundID)
              bandName = SchemaConsts.RelationFkBatchTargetCompound;
            // A flag/filter match takes precedence over all active and duplicated highlighting and
            // ends colouring at once.
            if (flagFilterMgr.FlagMatch(bandName, propertyDescriptor.ColumnName, propertyDescriptor.GetRow(rowView), ref backColor, ref fontColor, null)) {
              drawParams.AppearanceData.BackColor = backColor;
              drawParams.AppearanceData.ForeColor = fontColor;
              return false;
            }
          }
          // batchRow is null when the row is not a BatchRow, and activeSample is then false.
          Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow batchRow = (null != rowView ? rowView.Row : null) as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow;
          bool activeSample = null != batchRow && navigator.BatchId == batchRow.BatchID && navigator.SampleId == batchRow.SampleID;

          // Precedence: compound-related on the active sample uses the combined colours,
          // compound-related alone uses compound colours, active sample alone uses sample colours,
          // and otherwise the duplicated-value check runs.
          if (propertyDescriptor.IsCompoundRelated(navigator.CompoundKey)) {
            if (activeSample) {
              backColor = selected ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor;
              fontColor = selected ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor;
            } else {
              backColor = selected ? activeCompoundHighlightBackColor : activeCompoundBackColor;
              fontColor = selected ? activeCompoundHighlightForeColor : activeCompoundForeColor;
            }
          } else if (activeSample) {
            backColor = selected ? activeSampleHighlightBackColor : activeSampleBackColor;
            fontColor = selected ? activeSampleHighlightForeColor : activeSampleForeColor;
          } else {
            // Duplicated values are highlighted only in cells that are neither compound-related
            // nor in the active sample.
            object value = cell.Value;
            if (value is Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.DuplicatedValue) {
              backColor = selected ? duplicatedCompoundHighlightBackColor : duplicatedCompoundBackColor;
              fontColor = selected ? duplicatedCompoundHighlightForeColor : duplicatedCompoundForeColor;
            }
          }
        } else {
          // Non-flat grid.
          System.Data.DataRow row = rowView.Row;

          flagFilterMgr = m_grid.FlagFilterManager;
          if (flagFilterMgr.Flag || flagFilterMgr.Filter) {
            // In the non-flat grid, flags are matched by the cell's own band key and column key.
            if (flagFilterMgr.FlagMatch(cell.Band.Key, cell.Column.Key, row, ref backColor, ref fontColor, null)) {
              drawParams.AppearanceData.BackColor = backColor;
              drawParams.AppearanceData.ForeColor = fontColor;
              return false;
            }
          }

          // A target compound row is highlighted only when batch, sample and compound IDs all
          // match the navigator.
          if (SchemaConsts.RelationFkBatchTargetCompound == cell.Row.Band.Key) {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow targetCompoundRow =
              row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
            if (navigator.BatchId == targetCompoundRow.BatchID &&
                navigator.SampleId == targetCompoundRow.SampleID &&
                navigator.CompoundId == targetCompoundRow.CompoundID) {
              backColor = selected ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor;
              fontColor = selected ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor;
            }
          } else if (navigator.BatchId == (short)row[SchemaConsts.BatchBatchID] &&
            navigator.SampleId == (short)row[SchemaConsts.BatchSampleID]) {
            // Any other band is treated like a batch row: its BatchID and SampleID columns are
            // unboxed as short and compared with the navigator.
            backColor = selected ? activeSampleHighlightBackColor : activeSampleBackColor;
            fontColor = selected ? activeSampleHighlightForeColor : activeSampleForeColor;
          }

        }
        // Appearance is written only if some rule chose a back colour; the fore colour is always
        // set along with it.
        if (System.Drawing.Color.Empty != backColor) {
          drawParams.AppearanceData.BackColor = backColor;
          drawParams.AppearanceData.ForeColor = fontColor;
        }
      } finally {
        // Draw focused cell.
        if (cell.Activated && cell.Selected) {
          // A black border is drawn on all four sides at the cell element's rectangle, in every
          // phase this filter receives for the cell.
          drawParams.DrawBorders(
            m_cellFocusedBorderStyle,
            System.Windows.Forms.Border3DSide.All,
            System.Drawing.Color.Black,
            System.Drawing.Color.Black,
            System.Drawing.Color.Black,
            cellUIElement.Rect,
            cellUIElement.Rect);
        }
      }

      // This greying runs after the colour rules and replaces only the fore colour. It is not
      // reached when a flag match has already returned.
      if (SQGridControl.GetColumnName(cell.Column) == DilutionPropertyDescriptor.ColName && false == m_grid.IsDilutionEditable(cell)) {
        drawParams.AppearanceData.ForeColor = (selected ? grayedOutStringHiglightColor : grayedOutStringColor);
      }
      return false;
    }

    /// <summary>
    /// Only takes over when the base filter claims no phase; cell images get the image phase as
    /// well so the outlier icon can replace them, while every other element inside a cell only gets
    /// the before-back-colour and after-draw phases.
    /// </summary>
    public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) {
      DrawPhase drawPhase = base.GetPhasesToFilter(ref drawParams);
      if (DrawPhase.None == drawPhase) {
        UIElement element = drawParams.Element;

        // ImageUIElement or TextUIElement
        if (null != element.GetContext(typeof(UltraGridCell))) {
          // GetContext finds elements that belong to a cell, such as its image or text; only image
          // elements also get the image phase.
          if (element is ImageUIElement)
            drawPhase = DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawElement | DrawPhase.BeforeDrawImage;
          else
            drawPhase = DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawElement;
        } else
          drawPhase = DrawPhase.None;
      }
      return drawPhase;
    }
  }
}
