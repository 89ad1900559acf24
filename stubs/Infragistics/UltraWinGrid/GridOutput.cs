// Stand-in for the Infragistics UltraGrid printing and exporting: UltraGridPrintDocument and UltraGrid.Print /
// PrintPreview (the grid's rows and headers drawn page by page through a WinForms PrintDocument, with the
// InitializePrint/InitializePrintPreview page settings and the draw filter), and UltraGrid.Export through an
// IUltraGridExporter. Changes the parts make to the print/export layout last for that output only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.Printing;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Options an exporter sets while a row is processed.</summary>
    public class ProcessRowParams
    {
        internal ProcessRowParams() { }

        /// <summary>Do not export the rows below the current one.</summary>
        public bool SkipDescendants { get; set; }
        /// <summary>Do not export the remaining rows at the current one's level.</summary>
        public bool SkipSiblings { get; set; }
        /// <summary>Stop the export.</summary>
        public bool TerminateExport { get; set; }
    }

    /// <summary>Receives the grid's rows one by one (UltraGrid.Export).</summary>
    public interface IUltraGridExporter
    {
        void BeginExport(UltraGridLayout exportLayout, RowsCollection rows);
        void ProcessRow(UltraGridRow row, ProcessRowParams processRowParams);
        void EndExport(bool canceled);
    }

    /// <summary>A print document that prints a grid.</summary>
    public class UltraGridPrintDocument : UltraPrintDocument
    {
        private GridPrinter m_printer;

        /// <summary>The grid printed.</summary>
        public UltraGrid Grid { get; set; }

        internal GridPrinter Printer { get { return m_printer; } set { m_printer = value; } }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (e.Cancel || Grid == null) return;
            if (m_printer == null || m_printer.Grid != Grid) m_printer = new GridPrinter(Grid, null, false);
            m_printer.Begin(this, e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (m_printer != null && !e.Cancel) m_printer.PrintPage(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            if (m_printer != null) m_printer.End();
        }
    }

    /// <summary>Draws a grid's rows page by page.</summary>
    internal sealed class GridPrinter
    {
        private readonly UltraGrid m_grid;
        private readonly bool m_preview;
        private LogicalPageLayoutInfo m_pageLayout;
        private IDisposable m_keep;
        private List<UltraGridRow> m_rows;
        private int m_next;
        private int m_page;
        private int m_pageCount;
        private bool m_eventRaised;

        internal GridPrinter(UltraGrid grid, LogicalPageLayoutInfo pageLayout, bool preview)
        {
            m_grid = grid;
            m_pageLayout = pageLayout;
            m_preview = preview;
            m_eventRaised = pageLayout != null;
        }

        internal UltraGrid Grid { get { return m_grid; } }

        internal void Begin(PrintDocument document, PrintEventArgs e)
        {
            if (m_keep == null) m_keep = m_grid.KeepLayoutDuringOutput();
            if (!m_eventRaised)
            {
                m_pageLayout = new LogicalPageLayoutInfo();
                CancelablePrintEventArgs args = new CancelablePrintEventArgs(m_grid.DisplayLayout, m_pageLayout, document);
                m_grid.RaiseInitializePrint(args);
                m_eventRaised = true;
                if (args.Cancel) { e.Cancel = true; End(); return; }
            }
            m_rows = new List<UltraGridRow>(m_grid.OutputRows());
            m_next = 0;
            m_page = 0;
            m_pageCount = 0;
            m_grid.SetPrinting(true);
        }

        internal void PrintPage(PrintPageEventArgs e)
        {
            m_page++;
            Rectangle bounds = e.MarginBounds;
            Graphics g = e.Graphics;
            int headerHeight = DrawBand(g, bounds, true, m_pageLayout.PageHeader, m_pageLayout.PageHeaderHeight,
                m_pageLayout.HasHeaderAppearance ? m_pageLayout.PageHeaderAppearance : null);
            int footerHeight = Math.Max(0, m_pageLayout.PageFooterHeight >= 0 && !string.IsNullOrEmpty(m_pageLayout.PageFooter)
                ? m_pageLayout.PageFooterHeight : (string.IsNullOrEmpty(m_pageLayout.PageFooter) ? 0 : g.MeasureString("X", m_grid.Font).ToSize().Height + 4));
            Rectangle body = new Rectangle(bounds.Left, bounds.Top + headerHeight, bounds.Width, bounds.Height - headerHeight - footerHeight);
            m_next = m_grid.PrintRows(g, body, m_rows, m_next);
            if (footerHeight > 0)
                DrawBand(g, new Rectangle(bounds.Left, bounds.Bottom - footerHeight, bounds.Width, footerHeight), false,
                    m_pageLayout.PageFooter, footerHeight, m_pageLayout.HasFooterAppearance ? m_pageLayout.PageFooterAppearance : null);
            e.HasMorePages = m_next < m_rows.Count;
            if (!e.HasMorePages) m_pageCount = m_page;
        }

        /// <summary>Draws a page header/footer text ("&lt;#&gt;" becomes the page number); returns its height.</summary>
        private int DrawBand(Graphics g, Rectangle bounds, bool top, string text, int height, Appearance appearance)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            text = text.Replace("<#>", m_page.ToString(CultureInfo.CurrentCulture)).Replace("<##>", m_pageCount > 0 ? m_pageCount.ToString(CultureInfo.CurrentCulture) : "?");
            FontData fd = appearance != null ? appearance.FontData : new FontData();
            Font font = fd.CreateFont(m_grid.Font) ?? m_grid.Font;
            try
            {
                int h = height > 0 ? height : (int)Math.Ceiling(g.MeasureString(text, font, bounds.Width).Height) + 4;
                Rectangle r = new Rectangle(bounds.Left, top ? bounds.Top : bounds.Bottom - h, bounds.Width, h);
                StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center };
                HAlign align = appearance != null ? appearance.TextHAlign : HAlign.Default;
                format.Alignment = align == HAlign.Center ? StringAlignment.Center : align == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
                Color color = appearance != null && !appearance.ForeColor.IsEmpty ? appearance.ForeColor : Color.Black;
                using (Brush brush = new SolidBrush(color)) g.DrawString(text, font, brush, r, format);
                return h;
            }
            finally
            {
                if (!ReferenceEquals(font, m_grid.Font)) font.Dispose();
            }
        }

        internal void End()
        {
            m_grid.SetPrinting(false);
            if (m_keep != null) { m_keep.Dispose(); m_keep = null; }
            m_eventRaised = m_preview;
        }
    }

    public partial class UltraGrid
    {
        /// <summary>Keeps row/column visibility, widths and positions as they are now; disposing puts them back.</summary>
        internal IDisposable KeepLayoutDuringOutput()
        {
            return new LayoutKeeper(this);
        }

        private sealed class LayoutKeeper : IDisposable
        {
            private readonly List<Action> m_restore = new List<Action>();
            private readonly UltraGrid m_grid;

            internal LayoutKeeper(UltraGrid grid)
            {
                m_grid = grid;
                foreach (UltraGridBand band in grid.DisplayLayout.Bands)
                {
                    UltraGridBand b = band;
                    bool hidden = b.Hidden;
                    m_restore.Add(() => b.Hidden = hidden);
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        UltraGridColumn c = column;
                        bool ch = c.Hidden;
                        int width = c.Width, position = c.Header.VisiblePosition;
                        UltraGridGroup group = c.Group;
                        m_restore.Add(() => { c.Hidden = ch; c.Width = width; c.Header.SetVisiblePositionDirect(position); c.Group = group; });
                    }
                    foreach (UltraGridRow row in grid.AllRowsOfBand(band, false, false))
                    {
                        UltraGridRow r = row;
                        bool rh = r.Hidden;
                        m_restore.Add(() => { if (r.Hidden != rh) r.Hidden = rh; });
                    }
                }
            }

            public void Dispose()
            {
                foreach (Action a in m_restore) a();
                m_restore.Clear();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands) band.OnLayoutChanged();
            }
        }

        /// <summary>The rows to print or export, in display order, with every band's rows below their parents (all expanded).</summary>
        internal IEnumerable<UltraGridRow> OutputRows()
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            CollectOutputRows(m_rows, result);
            return result;
        }

        private void CollectOutputRows(RowsCollection rows, List<UltraGridRow> result)
        {
            foreach (UltraGridRow row in rows.Snapshot())
            {
                if (!row.IsShown) continue;
                result.Add(row);
                UltraGridGroupByRow group = row as UltraGridGroupByRow;
                if (group != null) { CollectOutputRows(group.Rows, result); continue; }
                foreach (UltraGridBand child in ChildBandsOf(row.Band))
                {
                    if (child.Hidden || m_layout.ViewStyle == ViewStyle.SingleBand) continue;
                    CollectOutputRows(row.ChildBands[child].Rows, result);
                }
            }
        }

        internal List<UltraGridColumn> OutputColumns(UltraGridBand band) { return band.DisplayedColumns; }

        internal string GroupByRowText(UltraGridGroupByRow row) { return row.Description; }

        /// <summary>Passes the rows to <paramref name="exporter"/>: BeginExport, ProcessRow for each (in display order), EndExport.</summary>
        public void Export(IUltraGridExporter exporter)
        {
            if (exporter == null) throw new ArgumentNullException("exporter");
            using (KeepLayoutDuringOutput())
            {
                exporter.BeginExport(m_layout, m_rows);
                bool terminated = !ExportRows(exporter, m_rows);
                exporter.EndExport(terminated);
            }
        }

        /// <summary>False when the exporter asked to stop.</summary>
        private bool ExportRows(IUltraGridExporter exporter, RowsCollection rows)
        {
            foreach (UltraGridRow row in rows.Snapshot())
            {
                ProcessRowParams p = new ProcessRowParams();
                exporter.ProcessRow(row, p);
                if (p.TerminateExport) return false;
                if (!p.SkipDescendants)
                {
                    UltraGridGroupByRow group = row as UltraGridGroupByRow;
                    if (group != null)
                    {
                        if (!ExportRows(exporter, group.Rows)) return false;
                    }
                    else if (m_layout.ViewStyle != ViewStyle.SingleBand)
                    {
                        foreach (UltraGridBand child in ChildBandsOf(row.Band))
                        {
                            if (child.Hidden) continue;
                            if (!ExportRows(exporter, row.ChildBands[child].Rows)) return false;
                        }
                    }
                }
                if (p.SkipSiblings) break;
            }
            return true;
        }

        /// <summary>Prints the grid on <paramref name="printDocument"/> (after InitializePrint, which may cancel).</summary>
        public void Print(UltraGridLayout layout, PrintDocument printDocument)
        {
            Print(layout, printDocument, RowPropertyCategories.All);
        }

        public void Print(UltraGridLayout layout, PrintDocument printDocument, RowPropertyCategories rowProperties)
        {
            if (printDocument == null) throw new ArgumentNullException("printDocument");
            UltraGridPrintDocument gridDocument = printDocument as UltraGridPrintDocument;
            if (gridDocument != null)
            {
                if (gridDocument.Grid == null) gridDocument.Grid = this;
                gridDocument.Print();
                return;
            }
            GridPrinter printer = new GridPrinter(this, null, false);
            PrintEventHandler begin = (s, e) => printer.Begin(printDocument, e);
            PrintPageEventHandler page = (s, e) => printer.PrintPage(e);
            PrintEventHandler end = (s, e) => printer.End();
            printDocument.BeginPrint += begin;
            printDocument.PrintPage += page;
            printDocument.EndPrint += end;
            try { printDocument.Print(); }
            finally
            {
                printDocument.BeginPrint -= begin;
                printDocument.PrintPage -= page;
                printDocument.EndPrint -= end;
            }
        }

        /// <summary>Shows the grid in a print preview dialog (after InitializePrintPreview, which may cancel or set up the dialog).</summary>
        public void PrintPreview(UltraGridLayout layout, PrintDocument printDocument, RowPropertyCategories rowProperties)
        {
            if (printDocument == null) printDocument = new PrintDocument();
            LogicalPageLayoutInfo pageLayout = new LogicalPageLayoutInfo();
            PrintPreviewSettings settings = new PrintPreviewSettings();
            using (KeepLayoutDuringOutput())
            {
                CancelablePrintPreviewEventArgs e = new CancelablePrintPreviewEventArgs(m_layout, pageLayout, printDocument, settings);
                OnInitializePrintPreview(e);
                if (e.Cancel) return;
                GridPrinter printer = new GridPrinter(this, pageLayout, true);
                PrintEventHandler begin = (s, a) => printer.Begin(printDocument, a);
                PrintPageEventHandler page = (s, a) => printer.PrintPage(a);
                PrintEventHandler end = (s, a) => printer.End();
                printDocument.BeginPrint += begin;
                printDocument.PrintPage += page;
                printDocument.EndPrint += end;
                try
                {
                    using (UltraPrintPreviewDialog dialog = new UltraPrintPreviewDialog())
                    {
                        dialog.Document = printDocument;
                        if (!string.IsNullOrEmpty(settings.DialogCaption)) dialog.Text = settings.DialogCaption;
                        if (settings.DialogWidth > 0 && settings.DialogHeight > 0) dialog.Size = new Size(settings.DialogWidth, settings.DialogHeight);
                        dialog.StartPosition = FormStartPosition.CenterParent;
                        dialog.ShowDialog(TopLevelControl as IWin32Window ?? this);
                    }
                }
                finally
                {
                    printDocument.BeginPrint -= begin;
                    printDocument.PrintPage -= page;
                    printDocument.EndPrint -= end;
                }
            }
        }

        internal void RaiseInitializePrint(CancelablePrintEventArgs e) { OnInitializePrint(e); }

        internal void SetPrinting(bool printing)
        {
            m_printing = printing;
            OnLayoutChanged();
        }

        /// <summary>Draws rows from <paramref name="first"/> into <paramref name="body"/> (the root band's headers on top,
        /// a child band's headers where its rows start); returns the index of the first row that did not fit.</summary>
        internal int PrintRows(Graphics g, Rectangle body, List<UltraGridRow> rows, int first)
        {
            if (m_layout.Bands.Count == 0) return rows.Count;
            // Work in grid pixels, scaled down to fit the page width.
            UltraGridBand root = m_layout.Bands[0];
            EnsureLayout();
            int contentWidth = 1;
            foreach (UltraGridBand band in m_layout.Bands) if (!band.Hidden) contentWidth = Math.Max(contentWidth, PrintGeometry(band).Right);
            float scale = Math.Min(100f / 96f, body.Width / (float)contentWidth);
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            try
            {
                g.TranslateTransform(body.Left, body.Top);
                g.ScaleTransform(scale, scale);
                int height = (int)(body.Height / scale);
                int width = (int)(body.Width / scale);
                RowColRegionIntersectionUIElement area = new RowColRegionIntersectionUIElement((Control)this);
                area.Rect = new Rectangle(0, 0, width, height);
                RowColRegionIntersectionUIElement saved = m_area;
                int savedOffset = m_horizontalOffset;
                m_area = area;
                m_horizontalOffset = 0;
                try
                {
                    Rectangle clip = area.Rect;
                    int y = 0;
                    UltraGridBand lastBand = null;
                    bool rootHeaderDone = false;
                    int index = first;
                    while (index < rows.Count)
                    {
                        UltraGridRow row = rows[index];
                        int rowHeight = row.Band.RowHeight + (row is UltraGridGroupByRow ? 2 : 0);
                        // The root band's headers come once per page, a child band's where its rows start.
                        bool needsHeader = !(row is UltraGridGroupByRow) && row.Band != lastBand &&
                            (row.Band.ParentBand != null || !rootHeaderDone);
                        int headerHeight = needsHeader ? HeaderAreaHeight(row.Band) : 0;
                        if (y + headerHeight + rowHeight > height && index > first) break;
                        if (headerHeight > 0)
                        {
                            AddHeaderElements(row.Band, y, clip);
                            if (row.Band.ParentBand == null) rootHeaderDone = true;
                            y += headerHeight;
                        }
                        lastBand = row.Band;
                        if (row is UltraGridGroupByRow) AddGroupByRowElement((UltraGridGroupByRow)row, row.Band.Level, y, rowHeight, clip);
                        else AddRowElements(row, y, rowHeight, clip);
                        y += rowHeight;
                        index++;
                    }
                    foreach (UIElement element in area.ChildElements) element.Draw(g, m_drawFilter, null, Color.White);
                    return index;
                }
                finally
                {
                    m_area = saved;
                    m_horizontalOffset = savedOffset;
                    m_layoutDirty = true;
                }
            }
            finally
            {
                g.Restore(state);
            }
        }

        private BandGeometry PrintGeometry(UltraGridBand band)
        {
            return Geometry(band, band.Level);
        }
    }
}
