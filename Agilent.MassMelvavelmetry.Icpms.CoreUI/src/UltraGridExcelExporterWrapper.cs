/*
 * Extends the Infragistics grid-to-Excel exporter for a single-band layout with visible group
 * headers. Each run of adjacent column headers in the same group gets one merged worksheet cell
 * above it, holding the group caption and styled from the group header's appearance.
 * OnHeaderRowExporting turns merging on and resets the run state. OnHeaderCellExporting writes a
 * caption and closes the previous run whenever the group key changes. OnHeaderRowExported merges
 * the last open run and clears the state. SetFormat converts the group header's resolved
 * appearance into an Excel cell format for a merged region.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class UltraGridExcelExporterWrapper : UltraGridExcelExporter
    {
        #region Constants

        private const string CatEnter = "[ENTER] UltraGridExcelExporterWrapper";

        #endregion

        #region Private members

        /// <summary>
        /// State carried across header events: whether groups are merged for this header row, the
        /// length of the current run, its group key and the last grouped header cell's column index.
        /// </summary>
        private bool m_exportGroups;
        private int m_numColumns;
        private string m_lastGroup;
        private int m_lastColumn;

        #endregion

        #region Event Dispatchers

        protected override void OnHeaderRowExporting(HeaderRowExportingEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderRowExporting", CatEnter);
            base.OnHeaderRowExporting(e);
            // Merging is used only when group headers are shown in a single-band view. Any other
            // layout exports the header row as the base exporter does.
            if (e.Band.GroupHeadersVisible && e.Band.Layout.ViewStyle == ViewStyle.SingleBand)
            {
                m_exportGroups = true;
                m_numColumns = 0;
                m_lastGroup = null;
                m_lastColumn = -1;
                e.CurrentRowIndex++;  // We don't need to export the first empty row.
            }
            else
            {
                m_exportGroups = false;
            }
        }

        protected override void OnHeaderRowExported(HeaderRowExportedEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderRowExported", CatEnter);
            base.OnHeaderRowExported(e);
            if (m_exportGroups)
            {
                // Closes the final run, which no later key change will close. The caption row is
                // addressed here as CurrentRowIndex - 2, against CurrentRowIndex - 1 in
                // OnHeaderCellExporting. A run of 3 columns ending at column 5 merges columns 3 to
                // 5.
                if (1 <= m_numColumns)
                {
                    WorksheetMergedCellsRegion region = e.CurrentWorksheet.MergedCellsRegions.Add(
                        e.CurrentRowIndex - 2, m_lastColumn - m_numColumns + 1,
                        e.CurrentRowIndex - 2, m_lastColumn);
                    // The group is looked up by the key recorded for the run.
                    SetFormat(e.Workbook, region, e.Band.Groups[m_lastGroup]);

                }
                // Clears the state, so later header rows that do not qualify never merge leftover
                // runs.
                m_exportGroups = false;
                m_lastGroup = null;
                m_numColumns = 0;
                m_lastColumn = -1;
            }
        }

        protected override void OnHeaderCellExporting(HeaderCellExportingEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderCellExporting", CatEnter);
            base.OnHeaderCellExporting(e);
            if (m_exportGroups)
            {
                // Headers that are not column headers, and columns with no group, give a null
                // header. They neither extend nor close a run.
                ColumnHeader columnHeader = e.GridHeader as ColumnHeader;
                GroupHeader header = (null != columnHeader && null != columnHeader.Column.Group)
                    ? columnHeader.Column.Group.Header : null;
                if (null != header)
                {
                    string key = header.Group.Key;
                    // A new key closes the previous run, which spans the m_numColumns cells ending
                    // at m_lastColumn. With the run starting at column 2 and ending at 4,
                    // columns 2 to 4 are merged.
                    if (key != m_lastGroup)
                    {
                        // Export the merged cells with the header text and formatting
                        if (0 < m_numColumns)
                        {
                            WorksheetMergedCellsRegion region = e.CurrentWorksheet.MergedCellsRegions.Add(
                                e.CurrentRowIndex - 1, m_lastColumn - m_numColumns + 1,
                                e.CurrentRowIndex - 1, m_lastColumn);
                            SetFormat(e.Workbook, region, columnHeader.Column.Band.Groups[m_lastGroup]);
                        }
                        m_lastGroup = key;
                        m_numColumns = 1;
                        // Sets the text of the merge cells
                        e.CurrentWorksheet.Rows[e.CurrentRowIndex - 1].Cells[e.CurrentColumnIndex].Value = header.Caption;
                    }
                    else
                    {
                        m_numColumns++;
                    }
                    // Records the column index of the most recent grouped header, which becomes
                    // the right edge of the run's merge.
                    m_lastColumn = e.CurrentColumnIndex;
                }
            }
        }

        protected override void OnHeaderCellExported(HeaderCellExportedEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderCellExported", CatEnter);
            base.OnHeaderCellExported(e);
        }
        #endregion

        #region Private methods

        private void SetFormat(Workbook workbook, WorksheetMergedCellsRegion region, UltraGridGroup group)
        {
            AppearanceData appearance = new AppearanceData();
            group.Header.ResolveAppearance(ref appearance);
            IWorksheetCellFormat format = workbook.CreateNewWorksheetCellFormat();

            // An empty colour means the appearance sets none. A white background is also left
            // unfilled, so the cell keeps Excel's default look.
            if (Color.Empty != appearance.BackColor)
            {
                Color white = Color.White;

                if (white.ToArgb() != appearance.BackColor.ToArgb())
                {
                    format.FillPatternForegroundColor = appearance.BackColor;
                    format.FillPattern = FillPatternStyle.Solid;
                }
            }
            if (Color.Empty != appearance.BorderColor)
            {
                format.LeftBorderColor = format.RightBorderColor = format.TopBorderColor =
                    format.BottomBorderColor = appearance.BorderColor;

                format.LeftBorderStyle = format.RightBorderStyle = format.TopBorderStyle =
                    format.BottomBorderStyle = CellBorderLineStyle.Thin;
            }
            IWorkbookFont font = workbook.CreateNewWorkbookFont();

            if (null != appearance.FontData.Name)
            {
                font.Name = appearance.FontData.Name;
            }

            // Font height is given in twentieths of a point, so 9 points becomes 180. A zero size
            // falls back to the default Windows Forms font size.
            if (0 != ((int)(appearance.FontData.SizeInPoints * 20)))
            {
                font.Height = (int)(appearance.FontData.SizeInPoints * 20);
            }
            else
            {
                font.Height = (int)(System.Windows.Forms.Control.DefaultFont.SizeInPoints * 20);
            }
            font.Color = appearance.ForeColor;

            // Only an explicit True sets a style, so Default and False leave the workbook font
            // default.
            if (DefaultableBoolean.True == appearance.FontData.Bold)
            {
                font.Bold = ExcelDefaultableBoolean.True;
            }
            if (DefaultableBoolean.True == appearance.FontData.Italic)
            {
                font.Italic = ExcelDefaultableBoolean.True;
            }
            if (DefaultableBoolean.True == appearance.FontData.Strikeout)
            {
                font.Strikeout = ExcelDefaultableBoolean.True;
            }
            if (DefaultableBoolean.True == appearance.FontData.Underline)
            {
                font.UnderlineStyle = FontUnderlineStyle.Single;
            }
            format.Font.SetFontFormatting(font);

            // Alignments other than Left, Right and Center map to General.
            switch (appearance.TextHAlign)
            {
                case HAlign.Left:
                    format.Alignment = HorizontalCellAlignment.Left;
                    break;
                case HAlign.Right:
                    format.Alignment = HorizontalCellAlignment.Right;
                    break;
                case HAlign.Center:
                    format.Alignment = HorizontalCellAlignment.Centered;
                    break;
                default:
                    format.Alignment = HorizontalCellAlignment.General;
                    break;
            }
            // Anything other than Top or Middle, including an unset value, is exported as
            // bottom-aligned.
            switch (appearance.TextVAlign)
            {
                case VAlign.Top:
                    format.VerticalAlignment = VerticalCellAlignment.Top;
                    break;
                case VAlign.Middle:
                    format.VerticalAlignment = VerticalCellAlignment.Centered;
                    break;
                default:
                    format.VerticalAlignment = VerticalCellAlignment.Bottom;
                    break;
            }
            // The format applies to the whole merged region, not only to the caption cell.
            region.CellFormat.SetFormatting(format);
        }

        #endregion
    }
}
