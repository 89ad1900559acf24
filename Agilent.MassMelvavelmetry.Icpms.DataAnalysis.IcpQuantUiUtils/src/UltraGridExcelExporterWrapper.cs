/*
 * Exports an UltraGrid to an Excel worksheet. For single-band layouts with visible group headers,
 * it also adds a row of merged, formatted group captions above the column headers. The row-start
 * hook turns group mode on and shifts the header row down by one. The cell hook writes each
 * group's caption and merges the previous run of same-group columns when the group key changes,
 * and the row-end hook merges the final run. The four fields carry that run state across the cell
 * callbacks, so the hooks depend on firing in row-start, cells, row-end order.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// A subclass of UltraGridExcelExporter that adds support for exporting
    /// the column group headers of a band as a hierarchical grouping.
    /// </summary>
    /// <remarks>
    /// This is to work arround the bug in Infragistic's UltraGridExcelExporter 
    /// that ignores the grouping.
    /// </remarks>
    public class UltraGridExcelExporterWrapper : Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter
    {
        /// <summary>
        /// Category string passed with every trace message written by the export hooks.
        /// </summary>
        const string CatEnter = "[ENTER] UltraGridExcelExporterWrapper";

        /// <internal/>
        private bool m_exportGroups;
        /// <internal/>
        private int m_numColumns;
        /// <internal/>
        private string m_lastGroup;
        /// <internal/>
        private int m_lastColumn;

        /// <summary>
        /// See the UltraGridExcelExporter.OnHeaderRowExporting() for details.
        /// </summary>
        protected override void OnHeaderRowExporting(HeaderRowExportingEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderRowExporting", CatEnter);

            // The base handler runs first, so the group logic works on the row index it leaves
            // behind.
            base.OnHeaderRowExporting(e);

            // Group captions are produced only when both conditions hold; any other header row
            // clears the flag, so the cell hook does nothing for it.
            if (e.Band.GroupHeadersVisible &&
                e.Band.Layout.ViewStyle == ViewStyle.SingleBand)
            {
                // set up for group exporting
                m_exportGroups = true;
                // Run state starts empty: no group seen, no columns counted, and -1 as the last
                // column index.
                m_numColumns = 0;
                m_lastGroup = null;
                m_lastColumn = -1;
                // Moving the row index down one leaves the row above the column headers free for
                // the group captions written by OnHeaderCellExporting.
                e.CurrentRowIndex++;
            }
            else
                m_exportGroups = false;
        }

        /// <summary>
        /// See the UltraGridExcelExporter.OnHeaderRowExported() for details.
        /// </summary>
        protected override void OnHeaderRowExported(HeaderRowExportedEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderRowExported", CatEnter);

            base.OnHeaderRowExported(e);

            // Only a header row that OnHeaderRowExporting put into group mode has a pending run to
            // close.
            if (m_exportGroups)
            {
                // The cell hook never closes the run still open after the last cell, so it is
                // merged here; the caption row is taken as CurrentRowIndex - 2 here, one further
                // up than in the cell hook.
                if (1 <= m_numColumns)
                {
                    // set the outer header group over the last set of columns
                    WorksheetMergedCellsRegion region = e.CurrentWorksheet.MergedCellsRegions.Add(
                        e.CurrentRowIndex - 2,
                        m_lastColumn - m_numColumns + 1,
                        e.CurrentRowIndex - 2,
                        m_lastColumn);

                    // set group header formatting
                    SetFormat(e.Workbook, region, e.Band.Groups[m_lastGroup]);
                }

                // reset settings
                m_exportGroups = false;
                // Clearing the state keeps the next header row from inheriting a run from this
                // one.
                m_lastGroup = null;
                m_numColumns = 0;
                m_lastColumn = -1;
            }
        }

        /// <summary>
        /// See the UltraGridExcelExporter.OnHeaderCellExporting() for details.
        /// </summary>
        protected override void OnHeaderCellExporting(HeaderCellExportingEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderCellExporting", CatEnter);

            base.OnHeaderCellExporting(e);

            if (m_exportGroups)
            {
                // Headers that are not column headers, and columns with no group, give a null
                // group header and leave the run state untouched.
                ColumnHeader header = e.GridHeader as ColumnHeader;
                GroupHeader groupHeader = header != null && header.Column.Group != null ? header.Column.Group.Header : null;
                if (groupHeader != null)
                {
                    // The first grouped column always starts a run, because m_lastGroup is null
                    // after setup.
                    if (groupHeader.Group.Key != m_lastGroup)
                    {
                        // When the group changes, the previous run ends at its last grouped
                        // column. For example, ending at column 3 with 2 columns counted, the
                        // merge covers columns 2 to 3.
                        if (0 < m_numColumns)
                        {
                            // set the outer header group over the last set
                            WorksheetMergedCellsRegion region = e.CurrentWorksheet.MergedCellsRegions.Add(
                                e.CurrentRowIndex - 1,
                                m_lastColumn - m_numColumns + 1,
                                e.CurrentRowIndex - 1,
                                m_lastColumn);
                            // set group header formatting
                            SetFormat(
                                e.Workbook,
                                region,
                                header.Band.Groups[m_lastGroup]);
                        }

                        // A new run counts the current column and writes the group caption once,
                        // into the reserved row directly above this header cell; the later merge
                        // stretches it over the run.
                        m_lastGroup = groupHeader.Group.Key;
                        m_numColumns = 1;
                        e.CurrentWorksheet.Rows[e.CurrentRowIndex - 1].Cells[e.CurrentColumnIndex].Value = groupHeader.Caption;
                    }
                    else
                        m_numColumns++;
                    // Recording the column after every grouped cell lets the merge end at the
                    // run's last column, e.g. columns 4, 5, 6 of one group leave m_lastColumn 6
                    // and a count of 3, so the merge covers 4 to 6.
                    m_lastColumn = e.CurrentColumnIndex;
                }
            }
        }

        /// <summary>
        /// See the UltraGridExcelExporter.OnHeaderCellExported() for details.
        /// </summary>
        protected override void OnHeaderCellExported(HeaderCellExportedEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnHeaderCellExported", CatEnter);

            // Only delegates to the base handler; no group state changes after a cell is written.
            base.OnHeaderCellExported(e);
        }

        /// <internal/>
        private void SetFormat(
            Workbook workbook,
            WorksheetMergedCellsRegion region,
            UltraGridGroup group
        )
        {
            // The group header's appearance is resolved into a fresh AppearanceData so inherited
            // settings are included, then mapped onto a new cell format.
            AppearanceData appData = new AppearanceData();
            group.Header.ResolveAppearance(ref appData);

            IWorksheetCellFormat format = workbook.CreateNewWorksheetCellFormat();

            // A fill is set only for a back color that is set and not white; comparing ARGB values
            // makes a named White and an equal ARGB color match.
            if (Color.Empty != appData.BackColor)
            {
                Color white = Color.White;
                if (white.ToArgb() != appData.BackColor.ToArgb())
                {
                    format.FillPatternForegroundColor = appData.BackColor;
                    format.FillPattern = FillPatternStyle.Solid;
                }
            }

            // Any set border color gives thin borders on all four sides in that color.
            if (Color.Empty != appData.BorderColor)
            {
                format.LeftBorderColor = format.RightBorderColor = format.TopBorderColor = format.BottomBorderColor = appData.BorderColor;
                format.LeftBorderStyle = format.RightBorderStyle = format.TopBorderStyle = format.BottomBorderStyle = CellBorderLineStyle.Thin;
            }

            IWorkbookFont font = workbook.CreateNewWorkbookFont();
            // Unset font properties keep the new font's defaults.
            if (null != appData.FontData.Name)
                font.Name = appData.FontData.Name;
            // Font height is in twentieths of a point, so 8.25 pt gives 165; a size that truncates
            // to 0 falls back to the Windows Forms default font size.
            if ((int)(appData.FontData.SizeInPoints * 20) != 0)
            {
                font.Height = (int)(appData.FontData.SizeInPoints * 20);
            }
            else
            {
                font.Height = (int)(System.Windows.Forms.Control.DefaultFont.SizeInPoints * 20);
            }
            font.Color = appData.ForeColor;
            // Style flags are set only when explicitly True; Default and False leave the font
            // unchanged.
            if (DefaultableBoolean.True == appData.FontData.Bold)
                font.Bold = ExcelDefaultableBoolean.True;
            if (DefaultableBoolean.True == appData.FontData.Italic)
                font.Italic = ExcelDefaultableBoolean.True;
            if (DefaultableBoolean.True == appData.FontData.Strikeout)
                font.Strikeout = ExcelDefaultableBoolean.True;
            if (DefaultableBoolean.True == appData.FontData.Underline)
                font.UnderlineStyle = FontUnderlineStyle.Single;

            // The font is copied into the format before the format is applied to the region.
            format.Font.SetFontFormatting(font);

            // Any horizontal value other than Left, Center or Right maps to Excel's General
            // alignment.
            switch (appData.TextHAlign)
            {
                case HAlign.Left:
                    format.Alignment = HorizontalCellAlignment.Left;
                    break;
                case HAlign.Center:
                    format.Alignment = HorizontalCellAlignment.Center;
                    break;
                case HAlign.Right:
                    format.Alignment = HorizontalCellAlignment.Right;
                    break;

                default:
                    format.Alignment = HorizontalCellAlignment.General;
                    break;
            }

            // Middle becomes Excel's Center; Default, Bottom and any other value map to bottom
            // alignment.
            switch (appData.TextVAlign)
            {
                case VAlign.Top:
                    format.VerticalAlignment = VerticalCellAlignment.Top;
                    break;
                case VAlign.Middle:
                    format.VerticalAlignment = VerticalCellAlignment.Center;
                    break;
                case VAlign.Default:
                case VAlign.Bottom:
                default:
                    format.VerticalAlignment = VerticalCellAlignment.Bottom;
                    break;
            }

            // The finished format applies to the whole merged region.
            region.CellFormat.SetFormatting(format);
        }
    }
}
