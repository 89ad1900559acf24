/*
 * Prints or previews a plot control page by page, where each page is the block of panes that
 * starts at a given row and column of the plot's pane grid. OnBeginPrint rebuilds the page list
 * from the print action and the printer's range and copy settings, and cancels the job when the
 * list is empty. OnPrintPage then sets the clip and transform from the zoom mode in
 * PrintPlotSettings, has the plot draw that page's panes into the computed bounds, and moves to
 * the next page. The page list and the page index are the state the two overrides share, so they
 * rely on the framework calling begin before any page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms
{
    // Print document for printing or previewing a plot control's
    // visible segments using current print settings.
    public class PlotPrintDocument : PrintDocument
    {
        // To hold each page in the print document
        private struct Page
        {
            /// <summary>
            /// Top-left pane of the page, counted in pane rows and columns of the plot.
            /// </summary>
            private int m_startRow;
            private int m_startCol;

            internal Page(int startRow, int startCol)
            {
                m_startRow = startRow;
                m_startCol = startCol;
            }

            internal int StartRow
            {
                get { return m_startRow; }
            }

            internal int StartCol
            {
                get { return m_startCol; }
            }
        }

        private PlotControl m_plot;
        private PrintPlotSettings m_settings;
        private List<Page> m_pages;
        /// <summary>
        /// Index into m_pages of the next page to print. Each printed page advances it by one.
        /// </summary>
        private int m_currentPage;

        public PlotPrintDocument(PlotControl plot, PrintPlotSettings settings)
        {
            m_plot = plot;
            m_settings = settings;
            m_pages = new List<Page>();
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Both are reset on every begin, so printing the same document again, for example
            // after a preview, starts from the first page.
            m_pages.Clear();
            m_currentPage = 0;
            if (PrintAction.PrintToPreview == e.PrintAction)
            {
                // Print preview present all pages segments depending on the number of pages.
                SetupAllPages(true);
            }
            else
            {
                // SomePages and Selection queue no pages, so the job is cancelled below.
                switch (PrinterSettings.PrintRange)
                {
                    case PrintRange.SomePages:
                    case PrintRange.Selection:
                        // Not supported yet
                        break;
                    case PrintRange.AllPages:
                        SetupAllPages(false);
                        break;
                    case PrintRange.CurrentPage:
                        SetupCurrentPage();
                        break;
                }
            }
            // Cancels when nothing was queued, for example for SomePages or a zero copy count.
            e.Cancel = (m_currentPage >= m_pages.Count);
        }

        private void SetupAllPages(bool preview)
        {
            int panesRowCount = m_plot.Panes.RowCount;
            int panesColCount = m_plot.Panes.ColumnCount;
            int rowsPerPage = m_plot.NumRowsPerPage;
            int colsPerPage = m_plot.NumColumnsPerPage;
            // With 3 copies and Collate on, printCopies is 3 and collateCopies is 1, so pages A
            // and B print as A B A B A B. With Collate off, printCopies is 1 and collateCopies is
            // 3, giving A A A B B B. A preview always gets one copy.
            int printCopies = (preview || !PrinterSettings.Collate) ? 1 : PrinterSettings.Copies;
            int collateCopies = (preview || PrinterSettings.Collate) ? 1 : PrinterSettings.Copies;
            for (int copy = 0; copy < printCopies; copy++)
            {
                // Steps in whole pages. With 5 pane rows and 2 rows per page, pages start at rows
                // 0, 2 and 4, and the last page holds one row.
                for (int row = 0; row < panesRowCount; row += rowsPerPage)
                {
                    for (int col = 0; col < panesColCount; col += colsPerPage)
                    {
                        for (int collate = 0; collate < collateCopies; collate++)
                        {
                            m_pages.Add(new Page(row, col));
                        }
                    }
                }
            }
        }

        private void SetupCurrentPage()
        {
            // The page at the plot's first visible row and column is queued once per copy. Collate
            // has no effect, since there is only one distinct page.
            for (int copy = 0; copy < PrinterSettings.Copies; copy++)
            {
                m_pages.Add(new Page(m_plot.FirstVisibleRow, m_plot.FirstVisibleColumn));
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            Rectangle bounds = Rectangle.Empty;
            // The original clip is kept so it can be restored after drawing.
            Region clip = e.Graphics.Clip;
            Region r = null;
            switch (m_settings.ZoomType)
            {
                case PrintPlotZoomType.AdjustTo:
                    // The plot draws at its own drawing-rectangle size. The matrix scales first,
                    // then moves the origin to the top-left margin corner, then applies the
                    // existing transform. With Scale 0.5, the plot point (200,100) lands at
                    // (100,50) past that corner.
                    r = new Region(e.MarginBounds);
                    r.Intersect(clip);
                    e.Graphics.Clip = r;
                    Matrix m = new Matrix();
                    m.Scale(m_settings.Scale, m_settings.Scale);
                    m.Translate(e.MarginBounds.Left, e.MarginBounds.Top, MatrixOrder.Append);
                    m.Multiply(e.Graphics.Transform, MatrixOrder.Append);
                    e.Graphics.Transform = m;
                    bounds = this.m_plot.DrawingRectangle;
                    break;
                case PrintPlotZoomType.FitTo:
                    // Scale and Margins have been ignored, plot inches need to be converted to pixel	positions
                    bounds.X = e.MarginBounds.Left;
                    bounds.Y = e.MarginBounds.Top;
                    // Width and Height are in inches, and the page uses hundredths of an inch, so
                    // 6.5 inches gives 650 units.
                    float widthPixel = m_settings.Width * 100;      // Pixel/inch = 100
                    float heightPixel = m_settings.Height * 100;   // Pixel/inch = 100
                    bounds.Width = (int)Math.Round(widthPixel);
                    bounds.Height = (int)Math.Round(heightPixel);
                    r = new Region(bounds);
                    r.Intersect(clip);
                    e.Graphics.Clip = r;
                    break;
                case PrintPlotZoomType.FitToSheet:
                    // Scale and Margins have been ignored (assumed to be consistent with fit to sheet)
                    bounds = e.MarginBounds;
                    r = new Region(e.MarginBounds);
                    r.Intersect(clip);
                    e.Graphics.Clip = r;
                    break;
                case PrintPlotZoomType.FitToSheetWidth:
                    // Scale and Margins have been ignored (assumed to be consistent with fit to sheet width)
                    Rectangle fullBounds = this.m_plot.DrawingRectangle;
                    int fullBoundsWidth = fullBounds.Width;
                    bounds = e.MarginBounds;
                    // A plot of zero width gives zero height here, so the division below never
                    // divides by zero.
                    if (0 == fullBoundsWidth)
                    {
                        bounds.Height = 0;
                    }
                    else
                    {
                        // Keeps the plot's aspect ratio at the margin width, using integer
                        // arithmetic. A plot 800 wide and 400 high, with a margin width of 650,
                        // gives 400 * 650 / 800 = 325.
                        double scaledHeight = (fullBounds.Height * bounds.Width) / fullBounds.Width;
                        bounds.Height = (int)Math.Round(scaledHeight);
                    }
                    r = new Region(e.MarginBounds);
                    r.Intersect(clip);
                    e.Graphics.Clip = r;
                    break;
            }

            // The plot draws the panes starting at the current page's row and column into bounds,
            // inside the clip set above.
            this.m_plot.DrawPageTo(e.Graphics, bounds, m_pages[m_currentPage].StartRow, m_pages[m_currentPage].StartCol);
            e.Graphics.Clip = clip;

            // No region exists if the zoom type matched none of the cases, which leaves bounds
            // empty.
            if (null != r)
            {
                r.Dispose();
            }
            m_currentPage++;
            // Tells the framework to call again while queued pages remain.
            e.HasMorePages = m_currentPage < m_pages.Count;
        }
    }
}
