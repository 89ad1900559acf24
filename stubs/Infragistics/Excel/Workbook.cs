// Stand-in for the Infragistics.Excel workbook model the grid's Excel export fills: workbook, worksheets, rows, cells,
// merged regions and their cell formats and fonts, written out as a real spreadsheet file with ClosedXML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Infragistics.Excel
{
    public enum ExcelDefaultableBoolean { Default = 0, True, False }

    public enum FontUnderlineStyle { Default = 0, None, Single, Double }

    public enum HorizontalCellAlignment { Default = 0, General, Left, Center, Centered, Right }

    public enum VerticalCellAlignment { Default = 0, Top, Center, Centered, Bottom }

    public enum FillPatternStyle { Default = 0, None, Solid }

    public enum CellBorderLineStyle { Default = 0, None, Thin, Medium, Thick }

    /// <summary>Font settings of a cell format; unset values leave the workbook's default.</summary>
    public interface IWorkbookFont
    {
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
        ExcelDefaultableBoolean Strikeout { get; set; }
        FontUnderlineStyle UnderlineStyle { get; set; }
        Color Color { get; set; }
        /// <summary>Height in twentieths of a point (0: default).</summary>
        int Height { get; set; }
        string Name { get; set; }
        /// <summary>Takes the values set in <paramref name="source"/>.</summary>
        void SetFontFormatting(IWorkbookFont source);
    }

    /// <summary>Format of a cell, row or merged region; unset values leave the defaults (or the row's format).</summary>
    public interface IWorksheetCellFormat
    {
        IWorkbookFont Font { get; }
        HorizontalCellAlignment Alignment { get; set; }
        VerticalCellAlignment VerticalAlignment { get; set; }
        FillPatternStyle FillPattern { get; set; }
        Color FillPatternForegroundColor { get; set; }
        CellBorderLineStyle LeftBorderStyle { get; set; }
        CellBorderLineStyle RightBorderStyle { get; set; }
        CellBorderLineStyle TopBorderStyle { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
        Color LeftBorderColor { get; set; }
        Color RightBorderColor { get; set; }
        Color TopBorderColor { get; set; }
        Color BottomBorderColor { get; set; }
        /// <summary>Takes the values set in <paramref name="source"/>.</summary>
        void SetFormatting(IWorksheetCellFormat source);
    }

    internal sealed class WorkbookFont : IWorkbookFont
    {
        public ExcelDefaultableBoolean Bold { get; set; }
        public ExcelDefaultableBoolean Italic { get; set; }
        public ExcelDefaultableBoolean Strikeout { get; set; }
        public FontUnderlineStyle UnderlineStyle { get; set; }
        public Color Color { get; set; }
        public int Height { get; set; }
        public string Name { get; set; }

        public void SetFontFormatting(IWorkbookFont source)
        {
            if (source == null) return;
            if (source.Bold != ExcelDefaultableBoolean.Default) Bold = source.Bold;
            if (source.Italic != ExcelDefaultableBoolean.Default) Italic = source.Italic;
            if (source.Strikeout != ExcelDefaultableBoolean.Default) Strikeout = source.Strikeout;
            if (source.UnderlineStyle != FontUnderlineStyle.Default) UnderlineStyle = source.UnderlineStyle;
            if (!source.Color.IsEmpty) Color = source.Color;
            if (source.Height > 0) Height = source.Height;
            if (source.Name != null) Name = source.Name;
        }
    }

    internal sealed class WorksheetCellFormat : IWorksheetCellFormat
    {
        private readonly WorkbookFont m_font = new WorkbookFont();

        public IWorkbookFont Font { get { return m_font; } }
        public HorizontalCellAlignment Alignment { get; set; }
        public VerticalCellAlignment VerticalAlignment { get; set; }
        public FillPatternStyle FillPattern { get; set; }
        public Color FillPatternForegroundColor { get; set; }
        public CellBorderLineStyle LeftBorderStyle { get; set; }
        public CellBorderLineStyle RightBorderStyle { get; set; }
        public CellBorderLineStyle TopBorderStyle { get; set; }
        public CellBorderLineStyle BottomBorderStyle { get; set; }
        public Color LeftBorderColor { get; set; }
        public Color RightBorderColor { get; set; }
        public Color TopBorderColor { get; set; }
        public Color BottomBorderColor { get; set; }

        public void SetFormatting(IWorksheetCellFormat source)
        {
            if (source == null) return;
            m_font.SetFontFormatting(source.Font);
            if (source.Alignment != HorizontalCellAlignment.Default) Alignment = source.Alignment;
            if (source.VerticalAlignment != VerticalCellAlignment.Default) VerticalAlignment = source.VerticalAlignment;
            if (source.FillPattern != FillPatternStyle.Default) FillPattern = source.FillPattern;
            if (!source.FillPatternForegroundColor.IsEmpty) FillPatternForegroundColor = source.FillPatternForegroundColor;
            if (source.LeftBorderStyle != CellBorderLineStyle.Default) LeftBorderStyle = source.LeftBorderStyle;
            if (source.RightBorderStyle != CellBorderLineStyle.Default) RightBorderStyle = source.RightBorderStyle;
            if (source.TopBorderStyle != CellBorderLineStyle.Default) TopBorderStyle = source.TopBorderStyle;
            if (source.BottomBorderStyle != CellBorderLineStyle.Default) BottomBorderStyle = source.BottomBorderStyle;
            if (!source.LeftBorderColor.IsEmpty) LeftBorderColor = source.LeftBorderColor;
            if (!source.RightBorderColor.IsEmpty) RightBorderColor = source.RightBorderColor;
            if (!source.TopBorderColor.IsEmpty) TopBorderColor = source.TopBorderColor;
            if (!source.BottomBorderColor.IsEmpty) BottomBorderColor = source.BottomBorderColor;
        }

        /// <summary>Puts the set values on a ClosedXML style.</summary>
        internal void ApplyTo(IXLStyle style)
        {
            WorkbookFont f = m_font;
            if (f.Bold != ExcelDefaultableBoolean.Default) style.Font.Bold = f.Bold == ExcelDefaultableBoolean.True;
            if (f.Italic != ExcelDefaultableBoolean.Default) style.Font.Italic = f.Italic == ExcelDefaultableBoolean.True;
            if (f.Strikeout != ExcelDefaultableBoolean.Default) style.Font.Strikethrough = f.Strikeout == ExcelDefaultableBoolean.True;
            if (f.UnderlineStyle != FontUnderlineStyle.Default)
                style.Font.Underline = f.UnderlineStyle == FontUnderlineStyle.Single ? XLFontUnderlineValues.Single
                    : f.UnderlineStyle == FontUnderlineStyle.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.None;
            if (!f.Color.IsEmpty) style.Font.FontColor = XLColor.FromArgb(f.Color.ToArgb());
            if (f.Height > 0) style.Font.FontSize = f.Height / 20.0;
            if (!string.IsNullOrEmpty(f.Name)) style.Font.FontName = f.Name;
            switch (Alignment)
            {
                case HorizontalCellAlignment.General: style.Alignment.Horizontal = XLAlignmentHorizontalValues.General; break;
                case HorizontalCellAlignment.Left: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left; break;
                case HorizontalCellAlignment.Center:
                case HorizontalCellAlignment.Centered: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center; break;
                case HorizontalCellAlignment.Right: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right; break;
            }
            switch (VerticalAlignment)
            {
                case VerticalCellAlignment.Top: style.Alignment.Vertical = XLAlignmentVerticalValues.Top; break;
                case VerticalCellAlignment.Center:
                case VerticalCellAlignment.Centered: style.Alignment.Vertical = XLAlignmentVerticalValues.Center; break;
                case VerticalCellAlignment.Bottom: style.Alignment.Vertical = XLAlignmentVerticalValues.Bottom; break;
            }
            if (FillPattern == FillPatternStyle.Solid && !FillPatternForegroundColor.IsEmpty)
                style.Fill.BackgroundColor = XLColor.FromArgb(FillPatternForegroundColor.ToArgb());
            else if (FillPattern == FillPatternStyle.None)
                style.Fill.PatternType = XLFillPatternValues.None;
            Border(LeftBorderStyle, LeftBorderColor, v => style.Border.LeftBorder = v, c => style.Border.LeftBorderColor = c);
            Border(RightBorderStyle, RightBorderColor, v => style.Border.RightBorder = v, c => style.Border.RightBorderColor = c);
            Border(TopBorderStyle, TopBorderColor, v => style.Border.TopBorder = v, c => style.Border.TopBorderColor = c);
            Border(BottomBorderStyle, BottomBorderColor, v => style.Border.BottomBorder = v, c => style.Border.BottomBorderColor = c);
        }

        private static void Border(CellBorderLineStyle style, Color color, Action<XLBorderStyleValues> setStyle, Action<XLColor> setColor)
        {
            switch (style)
            {
                case CellBorderLineStyle.None: setStyle(XLBorderStyleValues.None); break;
                case CellBorderLineStyle.Thin: setStyle(XLBorderStyleValues.Thin); break;
                case CellBorderLineStyle.Medium: setStyle(XLBorderStyleValues.Medium); break;
                case CellBorderLineStyle.Thick: setStyle(XLBorderStyleValues.Thick); break;
            }
            if (style != CellBorderLineStyle.Default && style != CellBorderLineStyle.None && !color.IsEmpty) setColor(XLColor.FromArgb(color.ToArgb()));
        }
    }

    /// <summary>A list whose items are made when first indexed (rows of a sheet, cells of a row).</summary>
    internal abstract class LazyList<T> : IReadOnlyList<T>
    {
        public abstract T this[int index] { get; }
        public abstract int Count { get; }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A cell of a worksheet.</summary>
    public class WorksheetCell
    {
        private WorksheetCellFormat m_format;

        internal WorksheetCell(int rowIndex, int columnIndex) { RowIndex = rowIndex; ColumnIndex = columnIndex; }

        internal int RowIndex { get; private set; }
        internal int ColumnIndex { get; private set; }

        public object Value { get; set; }

        public IWorksheetCellFormat CellFormat { get { return m_format ?? (m_format = new WorksheetCellFormat()); } }

        internal WorksheetCellFormat FormatOrNull { get { return m_format; } }
    }

    /// <summary>A row of a worksheet: its cells (made when first asked for) and its format.</summary>
    public class WorksheetRow
    {
        private readonly Dictionary<int, WorksheetCell> m_cells = new Dictionary<int, WorksheetCell>();
        private readonly CellsAccessor m_accessor;
        private WorksheetCellFormat m_format;

        internal WorksheetRow(int index)
        {
            Index = index;
            m_accessor = new CellsAccessor(this);
        }

        internal int Index { get; private set; }

        /// <summary>The cells of the row by column index (0-based), made when first asked for.</summary>
        public IReadOnlyList<WorksheetCell> Cells { get { return m_accessor; } }

        public IWorksheetCellFormat CellFormat { get { return m_format ?? (m_format = new WorksheetCellFormat()); } }

        internal WorksheetCellFormat FormatOrNull { get { return m_format; } }
        internal IEnumerable<WorksheetCell> ExistingCells { get { return m_cells.Values; } }

        internal WorksheetCell GetCell(int column)
        {
            if (column < 0) throw new ArgumentOutOfRangeException("column");
            WorksheetCell cell;
            if (!m_cells.TryGetValue(column, out cell))
            {
                cell = new WorksheetCell(Index, column);
                m_cells[column] = cell;
            }
            return cell;
        }

        private sealed class CellsAccessor : LazyList<WorksheetCell>
        {
            private readonly WorksheetRow m_row;
            internal CellsAccessor(WorksheetRow row) { m_row = row; }
            public override WorksheetCell this[int index] { get { return m_row.GetCell(index); } }
            public override int Count { get { return m_row.m_cells.Count == 0 ? 0 : m_row.m_cells.Keys.Max() + 1; } }
        }
    }

    /// <summary>A block of cells shown as one.</summary>
    public class WorksheetMergedCellsRegion
    {
        private readonly WorksheetCellFormat m_format = new WorksheetCellFormat();

        internal WorksheetMergedCellsRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal int FirstRow { get; private set; }
        internal int FirstColumn { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        public IWorksheetCellFormat CellFormat { get { return m_format; } }
        internal WorksheetCellFormat Format { get { return m_format; } }
    }

    /// <summary>The merged regions of a worksheet.</summary>
    public class WorksheetMergedCellsRegionCollection : IEnumerable
    {
        private readonly List<WorksheetMergedCellsRegion> m_regions = new List<WorksheetMergedCellsRegion>();

        internal WorksheetMergedCellsRegionCollection() { }

        /// <summary>Merges the cells from (firstRow, firstColumn) to (lastRow, lastColumn), 0-based.</summary>
        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            if (firstRow < 0 || firstColumn < 0 || lastRow < firstRow || lastColumn < firstColumn)
                throw new ArgumentException("The region is not a valid block of cells.");
            WorksheetMergedCellsRegion region = new WorksheetMergedCellsRegion(firstRow, firstColumn, lastRow, lastColumn);
            m_regions.Add(region);
            return region;
        }

        public int Count { get { return m_regions.Count; } }
        public IEnumerator GetEnumerator() { return m_regions.GetEnumerator(); }
    }

    /// <summary>A sheet of a workbook.</summary>
    public class Worksheet
    {
        private readonly Dictionary<int, WorksheetRow> m_rows = new Dictionary<int, WorksheetRow>();
        private readonly WorksheetMergedCellsRegionCollection m_merged = new WorksheetMergedCellsRegionCollection();
        private readonly RowsAccessor m_accessor;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
            m_accessor = new RowsAccessor(this);
        }

        public string Name { get; set; }
        public Workbook Workbook { get; private set; }

        /// <summary>The rows by index (0-based), made when first asked for.</summary>
        public IReadOnlyList<WorksheetRow> Rows { get { return m_accessor; } }

        public WorksheetMergedCellsRegionCollection MergedCellsRegions { get { return m_merged; } }

        internal IEnumerable<WorksheetRow> ExistingRows { get { return m_rows.Values; } }

        internal WorksheetRow GetRow(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");
            WorksheetRow row;
            if (!m_rows.TryGetValue(index, out row))
            {
                row = new WorksheetRow(index);
                m_rows[index] = row;
            }
            return row;
        }

        private sealed class RowsAccessor : LazyList<WorksheetRow>
        {
            private readonly Worksheet m_sheet;
            internal RowsAccessor(Worksheet sheet) { m_sheet = sheet; }
            public override WorksheetRow this[int index] { get { return m_sheet.GetRow(index); } }
            public override int Count { get { return m_sheet.m_rows.Count == 0 ? 0 : m_sheet.m_rows.Keys.Max() + 1; } }
        }

        internal void WriteTo(IXLWorksheet sheet)
        {
            foreach (WorksheetRow row in m_rows.Values)
            {
                WorksheetCellFormat rowFormat = row.FormatOrNull;
                foreach (WorksheetCell cell in row.ExistingCells)
                {
                    IXLCell target = sheet.Cell(row.Index + 1, cell.ColumnIndex + 1);
                    SetValue(target, cell.Value);
                    if (rowFormat != null) rowFormat.ApplyTo(target.Style);
                    if (cell.FormatOrNull != null) cell.FormatOrNull.ApplyTo(target.Style);
                }
                if (rowFormat != null && !row.ExistingCells.Any()) rowFormat.ApplyTo(sheet.Row(row.Index + 1).Style);
            }
            foreach (WorksheetMergedCellsRegion region in m_merged)
            {
                IXLRange range = sheet.Range(region.FirstRow + 1, region.FirstColumn + 1, region.LastRow + 1, region.LastColumn + 1);
                range.Merge();
                region.Format.ApplyTo(range.Style);
            }
            if (sheet.ColumnsUsed().Count() > 0) sheet.Columns().AdjustToContents();
        }

        private static void SetValue(IXLCell target, object value)
        {
            if (value == null || value == DBNull.Value) return;
            if (value is string) target.SetValue((string)value);
            else if (value is DateTime) target.SetValue((DateTime)value);
            else if (value is bool) target.SetValue((bool)value);
            else if (value is TimeSpan) target.SetValue((TimeSpan)value);
            else if (value is double || value is float || value is decimal || value is int || value is long || value is short ||
                value is byte || value is uint || value is ulong || value is ushort || value is sbyte)
            {
                double d = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d)) target.SetValue(Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture));
                else target.SetValue(d);
            }
            else target.SetValue(Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture));
        }
    }

    /// <summary>The worksheets of a workbook, by name or index.</summary>
    public class WorksheetCollection : IEnumerable
    {
        private readonly Workbook m_workbook;
        private readonly List<Worksheet> m_sheets = new List<Worksheet>();

        internal WorksheetCollection(Workbook workbook) { m_workbook = workbook; }

        public Worksheet Add(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A worksheet needs a name.", "name");
            if (Find(name) != null) throw new ArgumentException("A worksheet named '" + name + "' already exists.", "name");
            Worksheet sheet = new Worksheet(m_workbook, name);
            m_sheets.Add(sheet);
            return sheet;
        }

        public int Count { get { return m_sheets.Count; } }
        public Worksheet this[int index] { get { return m_sheets[index]; } }

        public Worksheet this[string name]
        {
            get
            {
                Worksheet sheet = Find(name);
                if (sheet == null) throw new KeyNotFoundException("No worksheet named '" + name + "'.");
                return sheet;
            }
        }

        public IEnumerator GetEnumerator() { return m_sheets.GetEnumerator(); }

        private Worksheet Find(string name)
        {
            return m_sheets.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>A workbook: worksheets plus the formats and fonts made for it; saved as an Office Open XML spreadsheet.</summary>
    public class Workbook
    {
        private readonly WorksheetCollection m_worksheets;

        public Workbook()
        {
            m_worksheets = new WorksheetCollection(this);
        }

        public WorksheetCollection Worksheets { get { return m_worksheets; } }

        public IWorksheetCellFormat CreateNewWorksheetCellFormat() { return new WorksheetCellFormat(); }

        public IWorkbookFont CreateNewWorkbookFont() { return new WorkbookFont(); }

        /// <summary>Writes the workbook to <paramref name="fileName"/> (whatever its extension, the content is an .xlsx spreadsheet).</summary>
        public void Save(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) Save(stream);
        }

        public void Save(Stream stream)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                if (m_worksheets.Count == 0) book.Worksheets.Add("Sheet1");
                foreach (Worksheet sheet in m_worksheets) sheet.WriteTo(book.Worksheets.Add(SheetName(sheet.Name)));
                book.SaveAs(stream);
            }
        }

        private static string SheetName(string name)
        {
            foreach (char c in new[] { ':', '\\', '/', '?', '*', '[', ']' }) name = name.Replace(c, '_');
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }
    }
}
