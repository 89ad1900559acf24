// Stand-in for the Infragistics UltraGridExcelExporter: writes the rows and headers the grid shows (bands, displayed
// columns, cell texts/values, header captions) into an Infragistics.Excel workbook and saves it with ClosedXML,
// raising the BeginExport and header/row exporting events the parts handle or override.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class BeginExportEventArgs : EventArgs
    {
        internal BeginExportEventArgs(UltraGridLayout layout, RowsCollection rows, Workbook workbook, Worksheet worksheet)
        {
            Layout = layout;
            Rows = rows;
            Workbook = workbook;
            CurrentWorksheet = worksheet;
        }

        /// <summary>The layout being exported; changes made to it here (hidden rows/columns) last for the export only.</summary>
        public UltraGridLayout Layout { get; private set; }
        public RowsCollection Rows { get; private set; }
        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
    }

    public delegate void BeginExportEventHandler(object sender, BeginExportEventArgs e);

    /// <summary>The header row of a band is about to be written at CurrentRowIndex.</summary>
    public class HeaderRowExportingEventArgs : EventArgs
    {
        internal HeaderRowExportingEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, UltraGridBand band)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            Band = band;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public UltraGridBand Band { get; private set; }
    }

    /// <summary>The header row of a band was written; CurrentRowIndex is the row after it.</summary>
    public class HeaderRowExportedEventArgs : EventArgs
    {
        internal HeaderRowExportedEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, UltraGridBand band)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            Band = band;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public UltraGridBand Band { get; private set; }
    }

    /// <summary>A header caption is about to be written at (CurrentRowIndex, CurrentColumnIndex).</summary>
    public class HeaderCellExportingEventArgs : EventArgs
    {
        internal HeaderCellExportingEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, HeaderBase header)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            GridHeader = header;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public HeaderBase GridHeader { get; private set; }
    }

    /// <summary>A header caption was written.</summary>
    public class HeaderCellExportedEventArgs : EventArgs
    {
        internal HeaderCellExportedEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, HeaderBase header)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            GridHeader = header;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public HeaderBase GridHeader { get; private set; }
    }

    /// <summary>A grid row is about to be written at CurrentRowIndex.</summary>
    public class RowExportingEventArgs : EventArgs
    {
        internal RowExportingEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, UltraGridRow gridRow)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            GridRow = gridRow;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public UltraGridRow GridRow { get; private set; }
        /// <summary>Set to skip the row.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>A grid row was written at CurrentRowIndex.</summary>
    public class RowExportedEventArgs : EventArgs
    {
        internal RowExportedEventArgs(Workbook workbook, Worksheet worksheet, int rowIndex, int columnIndex, UltraGridRow gridRow)
        {
            Workbook = workbook;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
            GridRow = gridRow;
        }

        public Workbook Workbook { get; private set; }
        public Worksheet CurrentWorksheet { get; private set; }
        /// <summary>Row being written (0-based); a handler may move it.</summary>
        public int CurrentRowIndex { get; set; }
        public int CurrentColumnIndex { get; set; }
        public UltraGridRow GridRow { get; private set; }
    }

    /// <summary>Exports a grid's displayed rows and columns to an Excel workbook.</summary>
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }

        public UltraGridExcelExporter(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public event BeginExportEventHandler BeginExport;
        public event EventHandler<HeaderRowExportingEventArgs> HeaderRowExporting;
        public event EventHandler<HeaderRowExportedEventArgs> HeaderRowExported;
        public event EventHandler<HeaderCellExportingEventArgs> HeaderCellExporting;
        public event EventHandler<HeaderCellExportedEventArgs> HeaderCellExported;
        public event EventHandler<RowExportingEventArgs> RowExporting;
        public event EventHandler<RowExportedEventArgs> RowExported;

        protected virtual void OnBeginExport(BeginExportEventArgs e) { if (BeginExport != null) BeginExport(this, e); }
        protected virtual void OnHeaderRowExporting(HeaderRowExportingEventArgs e) { if (HeaderRowExporting != null) HeaderRowExporting(this, e); }
        protected virtual void OnHeaderRowExported(HeaderRowExportedEventArgs e) { if (HeaderRowExported != null) HeaderRowExported(this, e); }
        protected virtual void OnHeaderCellExporting(HeaderCellExportingEventArgs e) { if (HeaderCellExporting != null) HeaderCellExporting(this, e); }
        protected virtual void OnHeaderCellExported(HeaderCellExportedEventArgs e) { if (HeaderCellExported != null) HeaderCellExported(this, e); }
        protected virtual void OnRowExporting(RowExportingEventArgs e) { if (RowExporting != null) RowExporting(this, e); }
        protected virtual void OnRowExported(RowExportedEventArgs e) { if (RowExported != null) RowExported(this, e); }

        /// <summary>Exports <paramref name="grid"/> to a new workbook saved as <paramref name="fileName"/>.</summary>
        public Workbook Export(UltraGrid grid, string fileName)
        {
            if (grid == null) throw new ArgumentNullException("grid");
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets.Add("Sheet1");
            Export(grid, sheet);
            workbook.Save(fileName);
            return workbook;
        }

        /// <summary>Exports <paramref name="grid"/> into <paramref name="worksheet"/> (from its first row).</summary>
        public Workbook Export(UltraGrid grid, Worksheet worksheet)
        {
            if (grid == null) throw new ArgumentNullException("grid");
            if (worksheet == null) throw new ArgumentNullException("worksheet");
            Workbook workbook = worksheet.Workbook;
            using (grid.KeepLayoutDuringOutput())
            {
                OnBeginExport(new BeginExportEventArgs(grid.DisplayLayout, grid.Rows, workbook, worksheet));
                int rowIndex = 0;
                UltraGridBand lastHeaderBand = null;
                foreach (UltraGridRow row in grid.OutputRows())
                {
                    UltraGridBand band = row.Band;
                    if (row is UltraGridGroupByRow)
                    {
                        RowExportingEventArgs ge = new RowExportingEventArgs(workbook, worksheet, rowIndex, 0, row);
                        OnRowExporting(ge);
                        if (ge.Cancel) continue;
                        WorksheetCell cell = worksheet.Rows[ge.CurrentRowIndex].Cells[Indent(band)];
                        cell.Value = grid.GroupByRowText((UltraGridGroupByRow)row);
                        cell.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        rowIndex = ge.CurrentRowIndex;
                        OnRowExported(new RowExportedEventArgs(workbook, worksheet, rowIndex, 0, row));
                        rowIndex++;
                        continue;
                    }
                    if (band != lastHeaderBand)
                    {
                        rowIndex = ExportHeaders(workbook, worksheet, band, rowIndex);
                        lastHeaderBand = band;
                    }
                    RowExportingEventArgs re = new RowExportingEventArgs(workbook, worksheet, rowIndex, Indent(band), row);
                    OnRowExporting(re);
                    if (re.Cancel) continue;
                    rowIndex = re.CurrentRowIndex;
                    int column = re.CurrentColumnIndex;
                    foreach (UltraGridColumn c in grid.OutputColumns(band))
                    {
                        UltraGridCell gridCell = row.Cells[c];
                        WorksheetCell cell = worksheet.Rows[rowIndex].Cells[column++];
                        cell.Value = ExportValue(grid, gridCell);
                    }
                    OnRowExported(new RowExportedEventArgs(workbook, worksheet, rowIndex, Indent(band), row));
                    rowIndex++;
                }
            }
            return workbook;
        }

        private static int Indent(UltraGridBand band) { return band.Level; }

        /// <summary>Numbers and dates go in as values (unless a value list or format gives them text); the rest as the shown text.</summary>
        private static object ExportValue(UltraGrid grid, UltraGridCell cell)
        {
            object value = cell.Value;
            if (value == null || value == DBNull.Value) return null;
            bool textual = cell.Column.ValueList != null || !string.IsNullOrEmpty(cell.Column.Format);
            if (!textual && (value is double || value is float || value is decimal || value is int || value is long || value is short ||
                value is DateTime || value is bool)) return value;
            return grid.FormatCellValue(cell, value);
        }

        private int ExportHeaders(Workbook workbook, Worksheet worksheet, UltraGridBand band, int rowIndex)
        {
            HeaderRowExportingEventArgs hre = new HeaderRowExportingEventArgs(workbook, worksheet, rowIndex, Indent(band), band);
            OnHeaderRowExporting(hre);
            int row = hre.CurrentRowIndex;
            int column = hre.CurrentColumnIndex;
            IWorksheetCellFormat headerFormat = workbook.CreateNewWorksheetCellFormat();
            headerFormat.Font.Bold = ExcelDefaultableBoolean.True;
            headerFormat.FillPattern = FillPatternStyle.Solid;
            headerFormat.FillPatternForegroundColor = SystemColors.Control;
            headerFormat.BottomBorderStyle = CellBorderLineStyle.Thin;
            headerFormat.BottomBorderColor = SystemColors.ControlDark;
            foreach (UltraGridColumn c in band.Layout.Grid.OutputColumns(band))
            {
                HeaderCellExportingEventArgs hce = new HeaderCellExportingEventArgs(workbook, worksheet, row, column, c.Header);
                OnHeaderCellExporting(hce);
                WorksheetCell cell = worksheet.Rows[hce.CurrentRowIndex].Cells[hce.CurrentColumnIndex];
                cell.Value = c.Header.Caption;
                cell.CellFormat.SetFormatting(headerFormat);
                OnHeaderCellExported(new HeaderCellExportedEventArgs(workbook, worksheet, hce.CurrentRowIndex, hce.CurrentColumnIndex, c.Header));
                row = hce.CurrentRowIndex;
                column = hce.CurrentColumnIndex + 1;
            }
            HeaderRowExportedEventArgs hrd = new HeaderRowExportedEventArgs(workbook, worksheet, row + 1, Indent(band), band);
            OnHeaderRowExported(hrd);
            return hrd.CurrentRowIndex;
        }
    }
}
