/*
 * Lays out and prints a landscape batch report in three sections in order: a sample list, then
 * analyte results, then ISTD results, each split into pages that fit the printable area. On the
 * first page, OnPrintPage draws the header info and runs CalculatePages, which fills per-page
 * row-count dictionaries and the page total of each section. Each later OnPrintPage call draws one
 * page; VerifyPageType then advances the section and page counters that the drawing methods read
 * on the next call. Analyte columns are grouped into tiers of five analytes. When all samples fit
 * on one page, several tiers are stacked on a page and AnalytePageNavigator turns each page's row
 * count into per-tier sample ranges. A document built with the page-calculation constructor builds
 * its data from the UI state, stops after the first page, and exposes TotalPage and BatchData.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class BatchReportDocument : Infragistics.Win.Printing.UltraPrintDocument
    {
       /// <summary>
       /// Sections in print order; VerifyPageType moves from SampleList to Analyte to ISTD and
       /// never goes back.
       /// </summary>
       enum PageType
       {
            SampleList,
            Analyte,
            ISTD
       }

        private string m_title = string.Empty;

        /// <summary>
        /// Offsets around the header, footer and client area, in the drawing units of the print
        /// graphics; LeftMargin and RightMargin also narrow the client rectangle built in
        /// OnPrintPage.
        /// </summary>
        private static int LeftMargin = 40;

        private static int RightMargin = 60;

        private static int TopMargin = 24;

        private static int BottomMargin = 45;

        /// <summary>
        /// Gap kept between the header line and the client area, and between the client area and
        /// the footer line.
        /// </summary>
        private static int TopBottomClientMargin = 24;

        private static int X_StringMargin = 5;

        private static int Y_StringMargin = 5;

        /// <summary>
        /// HeaderInfoMargin is the line step inside the header info block.
        /// </summary>
        private static int HeaderInfoMargin = 20;

        /// <summary>
        /// Gap below the header info; page calculation also reserves it above every analyte table
        /// tier, and DrawAnalyteTable adds it between stacked tiers.
        /// </summary>
        private static int HeaderInfoToGridMargin = 40;

        private static int SampleListGridCellHeight = 20;      

        /// <summary>
        /// These three start at 90, but _DrawAnalyteTable overwrites all of them with one computed
        /// width on every call, so the initial values are not what gets drawn.
        /// </summary>
        private static int AnalyteGridWidth_Conc = 90;
        private static int AnalyteGridWidth_CPSorCount = 90;
        private static int AnalyteGridWidth_RecoveryPercent = 90;
        /// <summary>
        /// _CalculateSampleListPages counts sample-list rows with GridCellHeight while
        /// DrawSampleListTable draws them with SampleListGridCellHeight, so page counts match the
        /// drawing only while both are 20.
        /// </summary>
        private static int GridCellHeight = 20;

        /// <summary>
        /// Fixed sample-list column widths. The data file column gets whatever width is left,
        /// computed in DrawSampleListTable. The Index and SampleName widths are also the first two
        /// columns of the analyte tables.
        /// </summary>
        private static int SampleListGridWidth_Index = 40;
        private static int SampleListGridWidth_Disabled = 50;
        private static int SampleListGridWidth_AcqDateTime = 145;
        private static int SampleListGridWidth_AcqDataFile;
        private static int SampleListGridWidth_Level = 50;
        private static int SampleListGridWidth_SampleName = 110;
        private static int SampleListGridWidth_SampleType = 100;
        private static int SampleListGridWidth_Dilution = 100;

        /// <summary>
        /// Analytes per tier, each taking two columns; 12 analytes give 3 tiers of 5, 5 and 2.
        /// </summary>
        private const int AnalytePerPageCount = 5;
        /// <summary>
        /// Horizontal offset from the label column to the value column in the header info.
        /// </summary>
        private const int HeaderInfoLabelValueMargin = 150;
        private const float GridLineWidth = 1;

        /// <summary>
        /// Source of the printer name, the sample and compound IDs, and the batch table.
        /// </summary>
        private IUiState m_uiState;
        private Font m_font;

        /// <summary>
        /// Absolute page number (1-based), shown in the footer and compared with m_totalPage to set
        /// HasMorePages.
        /// </summary>
        private int m_currentPage = 1;
        /// <summary>
        /// Footer total. On the first page it comes from the constructor; CalculatePages then
        /// replaces it with the computed sum.
        /// </summary>
        private int m_totalPage = 1;


        private int m_sampleListTotalPage = 1;
        /// <summary>
        /// Sample-list page number (1-based) to the count of sample rows on that page.
        /// </summary>
        Dictionary<int, int> m_pageSampleCount;

        /// <summary>
        /// Vertical pages are the pages one tier needs for all samples. Total pages cover every
        /// tier. The dictionary maps page number to row count; on stacked pages that count spans
        /// several tiers.
        /// </summary>
        private int m_analyteVerticalTotalPage = 1;
        private int m_analyteTotalTiers = 1;
        private int m_analyteTotalPage = 1;
        Dictionary<int, int> m_pageAnalyteCount;

        /// <summary>
        /// The same figures for the ISTD section, filled by the same routine.
        /// </summary>
        private int m_istdVerticalTotalPage = 1;
        private int m_istdTotalTiers = 1;
        private int m_istdTotalPage = 1;
        Dictionary<int, int> m_pageIstdCount;

        private PageType m_pageType;

        /// <summary>
        /// Section-relative page numbers, advanced by VerifyPageType and used as keys into the
        /// dictionaries above.
        /// </summary>
        private int m_currentSampleListPage = 1;
        private int m_currentAnalytePage = 1;
        private int m_currentIstdPage = 1;

        /// <summary>
        /// Tier being drawn in each section. It is passed by ref to _DrawAnalyteTable, which
        /// advances it when a tier's last sample row is drawn, so it carries over between pages.
        /// </summary>
        private int m_currentAnalyteTier = 1;
        private int m_currentIstdTier = 1;

        BatchReportBatchData m_batchData;

        /// <summary>
        /// Turns a stacked page's row count into a run of tiers, each with its sample index range.
        /// It carries m_toIndex from one page to the next, so PrepareNavi must be called once per
        /// page in page order, on one instance per section.
        /// </summary>
        class AnalytePageNavigator
        {
            /// <summary>
            /// Number of samples, which is the row count of one complete tier.
            /// </summary>
            private int m_sampleTotalCount;
            private Dictionary<int, int> m_pageAnalyteCount;
            private int m_currentPage = 1;
            private int m_crntDrawnTier = 1;
            /// <summary>
            /// m_fromIndex is where the first tier on the page starts, with 0 meaning from the
            /// start. m_toIndex is the sample index where the page's last tier ends, with 0 meaning
            /// it ended on a tier boundary. A nonzero m_toIndex left by the previous page means a
            /// tier was split across pages.
            /// </summary>
            private int m_drawnTierCountPerPage;
            private int m_fromIndex;
            private int m_toIndex;
           
            internal AnalytePageNavigator(Dictionary<int, int> pageAnalyteCount, int sampleTotalCount)
            {
                m_pageAnalyteCount = pageAnalyteCount;
                m_sampleTotalCount = sampleTotalCount;
            }

            /// <summary>
            /// Works out how many tiers appear on the page and where the first and last tiers start
            /// and end. Trace with 3 samples and page counts {1:7, 2:2}. Page 1 gets 2 full tiers
            /// plus remainder 1, so 3 tiers and m_toIndex = 1. Page 2 continues from sample 2 and
            /// takes 2 rows to finish that tier, leaving 0 full tiers and no remainder, so 1 tier
            /// and m_toIndex = 0.
            /// </summary>
            internal void PrepareNavi(int currentAnalytePage)
            {
                m_currentPage = currentAnalytePage;
                m_crntDrawnTier = 1;
                m_drawnTierCountPerPage = 0;

                int quotients;
                int beforeFillAnalyteCount = 0;

                // The previous page ended mid-tier, so the first tier here finishes it, starting
                // right after the carried end index.
                if (m_toIndex != 0)
                {
                    m_fromIndex = m_toIndex + 1;
                    m_drawnTierCountPerPage++;
                    // Rows needed to finish the carried-over tier; the full tiers and the
                    // remainder are counted from what is left after them.
                    beforeFillAnalyteCount = m_sampleTotalCount - m_toIndex;
                    quotients = (m_pageAnalyteCount[m_currentPage] - beforeFillAnalyteCount) / m_sampleTotalCount;
                    if (((m_pageAnalyteCount[m_currentPage] - (m_sampleTotalCount - m_toIndex)) % m_sampleTotalCount) != 0)
                    {
                        m_drawnTierCountPerPage++;
                    }
                }
                else
                {
                    // The page starts on a tier boundary, so its rows split into full tiers plus
                    // an optional partial last tier.
                    m_fromIndex = 0;
                    quotients = m_pageAnalyteCount[m_currentPage] / m_sampleTotalCount;
                    if (m_pageAnalyteCount[m_currentPage] % m_sampleTotalCount != 0)
                    {
                        m_drawnTierCountPerPage++;
                    }
                }
                // figure out the end index of the last tier on the page
                m_toIndex = m_pageAnalyteCount[m_currentPage] - m_sampleTotalCount * quotients - beforeFillAnalyteCount;
                m_drawnTierCountPerPage += quotients;
            }

            internal int DrawnTierCountPerPage
            {
                get
                {
                    return m_drawnTierCountPerPage;
                }
            }

            /// <summary>
            /// Gives the sample range of the current tier on the page. The first tier runs from
            /// m_fromIndex (or 1) to the end. The last tier, when there is more than one, runs from
            /// 1 to m_toIndex (or to the end when 0). Middle tiers cover all samples. When a page
            /// has a single tier, the first-tier rule applies.
            /// </summary>
            internal void GetIndexRange(ref int fromIndex, ref int toIndex)
            {
                if (m_crntDrawnTier == 1)
                {
                    if (m_fromIndex == 0)
                    {
                        fromIndex = 1;
                    }
                    else
                    {
                        fromIndex = m_fromIndex;
                    }
                    toIndex = m_sampleTotalCount;
                }
                else if (m_crntDrawnTier == m_drawnTierCountPerPage)
                {
                    if (m_toIndex == 0)
                    {
                        toIndex = m_sampleTotalCount;
                    }
                    else
                    {
                        toIndex = m_toIndex;
                    }
                    fromIndex = 1;
                }
                else
                {
                    fromIndex = 1;
                    toIndex = m_sampleTotalCount;
                }
            }

            /// <summary>
            /// Moves to the next tier on the page; DrawAnalyteTable calls it before every tier
            /// except the first.
            /// </summary>
            internal void NextTier()
            {
                m_crntDrawnTier++;
            }

        }

        /// <summary>
        /// Created by DrawAnalyteTable on the first stacked page of a section, and set back to null
        /// by VerifyPageType at each section change, so the ISTD section does not inherit the
        /// analyte section's carried index.
        /// </summary>
        private AnalytePageNavigator m_pageNavi;
        /// <summary>
        /// Set only by the page-calculation constructor; OnPrintPage then stops after laying out
        /// page 1.
        /// </summary>
        private bool m_calculatePageOnly;

        /// <summary>
        /// Printing constructor. It takes batch data already built, and the page total used in the
        /// first page's footer, which is drawn before CalculatePages runs.
        /// </summary>
        internal BatchReportDocument(IUiState uiState, BatchReportBatchData data, int totalPage)
        {
            if (data == null)
            {
                throw new System.ArgumentException("argument is null");
            }

            // Initialize resets m_totalPage to 1, so the given total must be assigned after this
            // call.
            Initialize(uiState);
            m_totalPage = totalPage;
            m_batchData = data;
        }

        /// <summary>
        /// Page-calculation constructor. Any argument other than true throws. It builds the batch
        /// data itself so the caller can read TotalPage and BatchData after printing this document.
        /// </summary>
        internal BatchReportDocument(IUiState uiState, bool calculatePage)
        {
            if (!calculatePage)
            {
                throw new ArgumentException("Invalid");
            }

            Initialize(uiState);
            m_calculatePageOnly = true;
            // StandardPrintController prints without showing a progress dialog during the
            // calculation pass.
            this.PrintController = new System.Drawing.Printing.StandardPrintController();
            CreateBatchData();
        }

        /// <summary>
        /// Shared setup for both constructors: landscape pages, the report font and title, empty
        /// page dictionaries and the target printer. The printer step reads m_uiState, so that
        /// field is set first.
        /// </summary>
        private void Initialize(IUiState uiState)
        {
            DefaultPageSettings.Landscape = true;
            m_uiState = uiState;
            // Owned by this document and released in Dispose.
            m_font = new Font("MS UI Gothic", 9);
            m_title = Resources.BatchReportTitle_FQ;

            m_totalPage = 1;

            m_pageSampleCount = new System.Collections.Generic.Dictionary<int, int>();
            m_pageAnalyteCount = new System.Collections.Generic.Dictionary<int, int>();
            m_pageIstdCount = new System.Collections.Generic.Dictionary<int, int>();

            SetPrinter();          
        }

        ~BatchReportDocument()
        {            
        }

        /// <summary>
        /// Disposes the report font only on an explicit dispose, then defers to the base document.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses the printer recorded for the last GenerateReport entry, falling back to the default
        /// page settings' printer when that name is null or empty.
        /// </summary>
        private void SetPrinter()
        {
            string printer =
                m_uiState.GenerateReport.GetPrinter(m_uiState.GenerateReport.Count - 1);
            if (string.IsNullOrEmpty(printer))
            {
                printer = DefaultPageSettings.PrinterSettings.PrinterName;
            }
            PrinterSettings.PrinterName = printer;
        }

        /// <summary>
        /// Builds m_batchData from the UI state. It uses the current sample order, or all sample
        /// IDs when no order is set, and the currently filtered compounds.
        /// </summary>
        private void CreateBatchData()
        {
            short id;
            short[] sampleIds = m_uiState.CurrentOrderedSampleIds;
            if (sampleIds.Length == 0)
            {
                sampleIds = m_uiState.AllSampleIDs;
            }

            short[] compoundIDs = m_uiState.CurrentFilteredCompoundIds;

            // Placeholders are the current batch ID and the sample ID, in that order.
            string filter = "BatchID={0} AND SampleID={1}";
            string sFilter = string.Empty;
            IDataRow[] rows;
            for (int i = 0; i < sampleIds.Length; i++)
            {
                id = sampleIds[i];
                sFilter = string.Format(filter, m_uiState.CurrentBatchId, id);
                rows = m_uiState.BatchDataSet.BatchTable.Select(sFilter);

                // A sample is added only when exactly one batch row matches; IDs with no row or
                // several rows are skipped.
                if (rows != null && rows.Length == 1)
                {
                    // The first matched row also provides the batch-level information of the
                    // report object.
                    if (m_batchData == null)
                    {
                        m_batchData = new BatchReportBatchData(rows[0], m_uiState);
                    }

                    // i + 1 is the 1-based position in the ID list, so a skipped ID leaves a gap
                    // in the numbering rather than shifting later samples.
                    m_batchData.AddSampleData(i + 1, id, rows[0], compoundIDs, m_uiState);
                }
            }
        }

        /// <summary>
        /// Fills all page dictionaries and totals. The sample list's first page gets only the
        /// height left below the header info, while analyte and ISTD pages use the full client
        /// height. The routines assume empty dictionaries and counters still at 1, which holds
        /// because OnPrintPage calls this only on page 1.
        /// </summary>
        private void CalculatePages(System.Drawing.Rectangle clientRect, int sampleListStartPosY)
        {
            _CalculateSampleListPages(clientRect, sampleListStartPosY);

            _CalculateAnalytePages(clientRect, m_pageAnalyteCount,
                m_batchData.SampleCount, m_batchData.AnalyteCount, 
                ref m_analyteTotalTiers, ref m_analyteVerticalTotalPage, ref m_analyteTotalPage);

            _CalculateAnalytePages(clientRect, m_pageIstdCount,
                m_batchData.SampleCount, m_batchData.ISTDCount,
                ref m_istdTotalTiers, ref m_istdVerticalTotalPage, ref m_istdTotalPage);
            
            m_totalPage = m_sampleListTotalPage + m_analyteTotalPage + m_istdTotalPage;
        }

        /// <summary>
        /// Splits the samples into pages. currentY starts at two rows, for the caption and the grid
        /// header. pageSampleCount runs one ahead of the rows placed. With a height of 100, rows 1
        /// to 3 reach 60, 80 and 100, and row 4 reaches 120 and overflows; the stored count is 4,
        /// so the overflowing row stays on that page and counting restarts at 1 for the next.
        /// </summary>
        private void _CalculateSampleListPages(System.Drawing.Rectangle clientRect, int sampleListStartPosY)
        {
            int currentY = GridCellHeight + GridCellHeight;// caption & grid header
            int pageSampleCount = 1;
            // Height left on page 1 below the header info, measured from the client top.
            int clientHeight = clientRect.Height - (sampleListStartPosY - clientRect.Y);
            for (int i = 1; i <= m_batchData.SampleCount; i++)
            {
                currentY += GridCellHeight;

                if (currentY > clientHeight)
                {
                    m_pageSampleCount.Add(m_sampleListTotalPage, pageSampleCount);

                    pageSampleCount = 1;
                    m_sampleListTotalPage++;
                    currentY = GridCellHeight + GridCellHeight;
                    // Pages after the first have no header info, so they use the full client
                    // height.
                    clientHeight = clientRect.Height;
                }
                else
                {
                    pageSampleCount++;
                }
            }

            // Stores the partly filled last page. If it holds no rows, because an overflow
            // happened on the final sample or there are no samples, the page total is lowered
            // instead.
            if (!m_pageSampleCount.ContainsKey(m_sampleListTotalPage))
            {
                if (pageSampleCount - 1 == 0)
                {
                    m_sampleListTotalPage--;
                }
                else
                {
                    m_pageSampleCount.Add(m_sampleListTotalPage, pageSampleCount - 1);
                }
            }
        }

        /// <summary>
        /// Pages one section (analytes or ISTDs) for the given sample and item counts. It first
        /// finds how many pages one tier needs. If there are several tiers, it recomputes the pages
        /// either with tiers stacked on shared pages or with each tier starting on its own page.
        /// Results go into the passed dictionary and ref counters.
        /// </summary>
        private static void _CalculateAnalytePages(System.Drawing.Rectangle clientRect, 
            Dictionary<int, int> pageAnalyteCount, int sampleTotalCount, int analyteCount,
            ref int analyteTotalTiers, ref int analyteVerticalTotalPage, ref int analyteTotalPage)
        {
            // Rounded up, so 12 items give 3 tiers and 0 items give 0.
            analyteTotalTiers = Convert.ToInt32(Math.Ceiling((double)analyteCount / AnalytePerPageCount));

            // Each tier reserves the gap plus two rows for its caption and header before any
            // sample rows; pagination then follows the same one-ahead count as the sample list.
            int currentY = HeaderInfoToGridMargin + (GridCellHeight * 2);// caption & grid header
            int pageSampleCount = 1;
            for (int i = 1; i <= sampleTotalCount; i++)
            {
                currentY += GridCellHeight;

                if (currentY > clientRect.Height)
                {
                    pageAnalyteCount.Add(analyteVerticalTotalPage, pageSampleCount);

                    pageSampleCount = 1;
                    analyteVerticalTotalPage++;
                    currentY = HeaderInfoToGridMargin + (GridCellHeight * 2);// caption & grid header
                }
                else
                {
                    pageSampleCount++;
                }
            }

            if (!pageAnalyteCount.ContainsKey(analyteVerticalTotalPage))
            {
                if (pageSampleCount - 1 == 0)
                {
                    analyteVerticalTotalPage--;
                }
                else
                {
                    pageAnalyteCount.Add(analyteVerticalTotalPage, pageSampleCount - 1);
                }
            }


            // All samples fit on one page, so tiers are stacked. The dictionary is rebuilt with
            // rows counted across tiers. Trace with 3 samples, 3 tiers and height 300: tier 1 ends
            // at 140 and tier 2 at 280, then tier 3's first row reaches 380 and overflows. Page 1
            // stores 7 rows (3 + 3 + 1), and page 2 stores the remaining 2.
            if (analyteTotalTiers > 1 && analyteVerticalTotalPage == 1)
            {
                currentY = 0;
                pageSampleCount = 1;

                // The vertical-page counts are discarded; pages are renumbered across all tiers.
                pageAnalyteCount.Clear();
                for (int currentTier = 1; currentTier <= analyteTotalTiers; currentTier++)
                {
                    currentY += HeaderInfoToGridMargin + (GridCellHeight * 2);
                    for (int sampleCount = 1; sampleCount <= sampleTotalCount; sampleCount++)
                    {
                        currentY += GridCellHeight;

                        if (currentY > clientRect.Height)
                        {
                            pageAnalyteCount.Add(analyteTotalPage, pageSampleCount);

                            analyteTotalPage++;
                            pageSampleCount = 1;

                            // If the overflow ends a tier, the next tier adds its own header
                            // space, so the count restarts at 0. Otherwise the continued tier
                            // needs its header repeated on the new page.
                            if (sampleCount == sampleTotalCount)
                            {
                                currentY = 0;
                            }
                            else
                            {
                                currentY = HeaderInfoToGridMargin + (GridCellHeight * 2);
                            }
                        }
                        else
                        {
                            pageSampleCount++;
                        }

                    }
                }

                if (!pageAnalyteCount.ContainsKey(analyteTotalPage))
                {
                    if (pageSampleCount - 1 == 0)
                    {
                        analyteTotalPage--;
                    }
                    else
                    {
                        pageAnalyteCount.Add(analyteTotalPage, pageSampleCount - 1);
                    }
                }

            }
            else if (analyteTotalTiers > 1 && analyteVerticalTotalPage > 1)
            {                
                // Each tier needs several pages, so every tier starts on a new page. Page numbers
                // run on across tiers: with pages of 3 and 2 rows per tier and 2 tiers, the
                // dictionary becomes {1:3, 2:2, 3:3, 4:2}.
                pageAnalyteCount.Clear();
                for (int currentTier = 1; currentTier <= analyteTotalTiers; currentTier++)
                {
                    // Opens a new page for every tier after the first; an empty tail page dropped
                    // below is balanced by this increment.
                    if (currentTier != 1)
                    {                        
                        analyteTotalPage++;
                    }     
               
                    pageSampleCount = 1;
                    currentY = 0;                    

                    currentY += HeaderInfoToGridMargin + (GridCellHeight * 2);
                    for (int sampleCount = 1; sampleCount <= sampleTotalCount; sampleCount++)
                    {
                        currentY += GridCellHeight;

                        if (currentY > clientRect.Height)
                        {
                            pageAnalyteCount.Add(analyteTotalPage, pageSampleCount);

                            analyteTotalPage++;
                            pageSampleCount = 1;
                            currentY = HeaderInfoToGridMargin + (GridCellHeight * 2);
                        }
                        else
                        {
                            pageSampleCount++;
                        }

                    }
                       
                    // Stores the tier's partial last page, or steps the page number back when that
                    // page would be empty.
                    if (!pageAnalyteCount.ContainsKey(analyteTotalPage))
                    {
                        if (pageSampleCount - 1 == 0)
                        {
                            analyteTotalPage--;
                        }
                        else
                        {
                            pageAnalyteCount.Add(analyteTotalPage, pageSampleCount - 1);
                        }
                    }
                   
                }

            }
            else
            {
                // With one tier, the total is just the vertical page count; with no items, or with
                // no samples, it is 0.
                analyteTotalPage = analyteVerticalTotalPage * analyteTotalTiers;
            }
        }

        /// <summary>
        /// Prints one page per call. It sets the clip, draws the header and footer, and derives the
        /// client area between them. On page 1 it also draws the header info and calculates all
        /// pages. It then draws the table for the current section and advances the counters.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // In calculation mode only page 1 is laid out; any further call stops the job.
            if (m_calculatePageOnly && m_currentPage != 1)
            {
                e.Cancel = true;
                e.HasMorePages = false;
                return;
            }

            Rectangle marginBounds = Rectangle.Empty, clientRect;

            // Drawing is clipped to the margin bounds intersected with the existing clip, and the
            // old clip is restored after the page is drawn.
            Region oldClip = e.Graphics.Clip;
            Region newClip = null;

            marginBounds = e.MarginBounds;
            newClip = new Region(e.MarginBounds);
            newClip.Intersect(oldClip);
            e.Graphics.Clip = newClip;

            // DrawHeader returns the y below its rule and DrawFooter the y of its rule; the client
            // area lies between them, inset by TopBottomClientMargin.
            int crntY = 0, footerTop = 0;
            DrawHeader(marginBounds, e.Graphics, ref crntY);
            DrawFooter(marginBounds, e.Graphics, ref footerTop);

            crntY += TopBottomClientMargin;
            footerTop -= TopBottomClientMargin;
            // Horizontally inset by LeftMargin and RightMargin inside the margin bounds.
            clientRect = new Rectangle(marginBounds.X + LeftMargin, crntY, marginBounds.Width - (LeftMargin + RightMargin), footerTop - crntY);

            // Only page 1 carries the header info, and the page layout is computed once here.
            // Because the footer was already drawn, page 1 shows the total passed to the
            // constructor.
            if (m_currentPage == 1)
            {
                DrawHeaderInfo(e.Graphics, clientRect.X, ref crntY);
                CalculatePages(clientRect, crntY);

                // Page totals are now known, so the calculation pass ends without drawing any
                // table.
                if (m_calculatePageOnly)
                {
                    e.Cancel = true;
                    e.HasMorePages = false;
                    return;
                }
            }

            // m_pageType and the section page counters were set by VerifyPageType at the end of
            // the previous call.
            switch (m_pageType)
            {
                case PageType.SampleList:
                    DrawSampleListTable(e.Graphics, clientRect, crntY);
                    break;
                case PageType.Analyte:
                    DrawAnalyteTable(e.Graphics, clientRect, crntY, false, ref m_currentAnalyteTier);
                    break;
                case PageType.ISTD:
                    DrawAnalyteTable(e.Graphics, clientRect, crntY, true, ref m_currentIstdTier);
                    break;
            }

            e.Graphics.Clip = oldClip;
            if (newClip != null)
            {
                newClip.Dispose();
            }

            // Advances the section counters before the absolute page; HasMorePages stays true
            // until m_currentPage passes the computed total.
            VerifyPageType();
            m_currentPage++;

            if (m_currentPage > m_totalPage)
            {
                e.HasMorePages = false;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Advances the page counter of the current section and moves on to the next section after
        /// that section's last page, clearing the navigator so the new section starts fresh. ISTD
        /// is the final section, so only its counter moves.
        /// </summary>
        private void VerifyPageType()
        {
            switch (m_pageType)
            {
                case PageType.SampleList:
                    m_currentSampleListPage++;
                    if (m_currentSampleListPage > m_sampleListTotalPage)
                    {
                        m_pageType = PageType.Analyte;
                        m_pageNavi = null;
                    }
                    break;
                case PageType.Analyte:
                    m_currentAnalytePage++;
                    if (m_currentAnalytePage > m_analyteTotalPage)
                    {
                        m_pageType = PageType.ISTD;
                        m_pageNavi = null;
                    }
                    break;
                case PageType.ISTD:
                    m_currentIstdPage++;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Draws the bold title centred across the margin width, then a 3-unit rule below it inset
        /// 5 on each side. crntPosY is returned at the rule's y.
        /// </summary>
        private void DrawHeader(Rectangle marginBounds, Graphics g, ref int crntPosY)
        {                                                    
            crntPosY = marginBounds.Y + TopMargin;
            using (Font titleFont = new Font("MS UI Gothic", 12, FontStyle.Bold))
            {
                SizeF size = g.MeasureString(m_title, titleFont);
                int crntPosX = Convert.ToInt32((marginBounds.Width - size.Width) / 2);
                g.DrawString(m_title, titleFont, Brushes.Black, new Point(crntPosX, crntPosY));            
                crntPosY += (int)Math.Ceiling((double)size.Height) + Y_StringMargin;
            }          

            g.DrawLine(new Pen(Brushes.Black, 3), marginBounds.X + 5, crntPosY, marginBounds.X + marginBounds.Width - 5, crntPosY);                      
        }

        /// <summary>
        /// Draws the "page n of total" text centred and the current time right-aligned on one
        /// baseline above BottomMargin, then a rule just above them. footerStartY is returned at
        /// the rule's y, which is the lower limit for the client area.
        /// </summary>
        private void DrawFooter(Rectangle marginBounds, Graphics g, ref int footerStartY)
        {            
            string pageIndicator = string.Format(Resources.ReportFormat_Page, m_currentPage, m_totalPage);
            SizeF size = g.MeasureString(pageIndicator, m_font);
            int crntPosX = Convert.ToInt32((marginBounds.Width - size.Width) / 2);
            footerStartY = marginBounds.Y + marginBounds.Height - (int)Math.Ceiling((double)size.Height) - BottomMargin;
            g.DrawString(pageIndicator, m_font, Brushes.Black, new Point(crntPosX, footerStartY));

            // Read on every page, so each page shows the time at which it was drawn.
            DateTime cutTime = DateTime.Now;
            size = g.MeasureString(cutTime.ToString(), m_font);
            crntPosX = marginBounds.X + ( marginBounds.Width -  (int)Math.Ceiling(size.Width)) - RightMargin;
            g.DrawString(cutTime.ToString(), m_font, Brushes.Black, new Point(crntPosX, footerStartY));

            footerStartY -= Y_StringMargin;            
            g.DrawLine(new Pen(Brushes.Black, 3), marginBounds.X + 5, footerStartY, marginBounds.X + marginBounds.Width - 5, footerStartY);            
        }

        /// <summary>
        /// Zero margins make MarginBounds cover the whole page; the layout constants in this class
        /// provide all the spacing.
        /// </summary>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {            
            e.PageSettings.Margins = margin;            
        }
        System.Drawing.Printing.Margins margin = new Margins(0, 0, 0, 0);

        /// <summary>
        /// Draws the labels and values for batch, analysis file and tune files as two columns.
        /// crntPosY returns below the value column, which can be longer than the labels when there
        /// are several tune files, plus the gap before the grid.
        /// </summary>
        private void DrawHeaderInfo(System.Drawing.Graphics g, int crntPosX, ref int crntPosY)
        {
            // Despite its name, this holds the starting y, so the value column can begin level
            // with the labels.
            int crntPosXBakup = crntPosY;
            g.DrawString(Resources.BatchReportCaption_Batch, m_font, Brushes.Black, new Point(crntPosX, crntPosY));
            crntPosY += HeaderInfoMargin;
            g.DrawString(Resources.BatchReportCaption_AnalysisFile, m_font, Brushes.Black, new Point(crntPosX, crntPosY));
            crntPosY += HeaderInfoMargin;            
            g.DrawString(CalCurveConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, TargetCompound.TuneStep)
                 + ":", m_font, Brushes.Black, new Point(crntPosX, crntPosY));
           
            crntPosY = crntPosXBakup;
            crntPosX += HeaderInfoLabelValueMargin;
            g.DrawString(m_batchData.BatchDirectory, m_font, Brushes.Black, new Point(crntPosX, crntPosY));
            crntPosY += HeaderInfoMargin;
            g.DrawString(m_batchData.AnalysisFile, m_font, Brushes.Black, new Point(crntPosX, crntPosY));
            crntPosY += HeaderInfoMargin;

            // One value line per tune file, in key order. An empty line keeps the spacing when
            // there are none.
            if (m_batchData.TuneFiles.Count != 0)
            {
                foreach (int step in m_batchData.TuneFiles.Keys)
                {

                    g.DrawString(m_batchData.TuneFiles[step], m_font, Brushes.Black, new Point(crntPosX, crntPosY));
                    crntPosY += HeaderInfoMargin;
                }                
            }
            else
            {
                g.DrawString(string.Empty, m_font, Brushes.Black, new Point(crntPosX, crntPosY));
                crntPosY += HeaderInfoMargin;
            }

            crntPosY += HeaderInfoToGridMargin;
        }

        /// <summary>
        /// Draws the sample-list grid for the current section page. Column widths depend on the
        /// longest name and file across all samples, so every page uses the same columns. The
        /// page's rows are the samples whose VisibleIndex falls in that page's range.
        /// </summary>
        private void DrawSampleListTable(Graphics g, Rectangle clientRect, int crntPosY)
        {
            int crntPosX = clientRect.X;
            Pen p = new Pen(Color.Black, GridLineWidth);
            // Row count for this page, as stored by _CalculateSampleListPages.
            int pageSampleCount = m_pageSampleCount[m_currentSampleListPage];

            crntPosX += 1;
            // The outline is shifted 1 right and made 2 narrower than the client area; its height
            // is the header row plus the data rows.
            int width = clientRect.Width - 2;
            int height = SampleListGridCellHeight * (pageSampleCount + 1);
            g.DrawRectangle(p, crntPosX, crntPosY, width, height);

            SampleListGridWidth_AcqDataFile = clientRect.Width - (40 + 50 + 145 + 50 + 110 + 100 + 100);
            int sampleNameWidth = SampleListGridWidth_SampleName;
            int fileNameWidth;

            float stringMaxLen = 0, stringLen = 0;
            float fileNameMaxLen = 0;
            SizeF textSize;
            // Measures every sample, not just this page's, so widths are the same on each page.
            foreach (BatchReportSampleData data in m_batchData)
            {
                textSize = g.MeasureString(data.SampleName, m_font);
                stringLen = textSize.Width;
                if (stringMaxLen < stringLen)
                {
                    stringMaxLen = stringLen;
                }

                textSize = g.MeasureString(data.DataFile, m_font);
                stringLen = textSize.Width;
                if (fileNameMaxLen < stringLen)
                {
                    fileNameMaxLen = stringLen;
                }
            } 

            // Widens the sample name column to fit the longest name plus padding on both sides.
            if ((stringMaxLen + (X_StringMargin * 2)) > sampleNameWidth)
            {
                sampleNameWidth = (int)(stringMaxLen + (X_StringMargin * 2));                
            }

            // The data file column takes the width left over after the other columns.
            fileNameWidth = width - 40 - 50 - SampleListGridWidth_AcqDateTime - sampleNameWidth - 100 - 50 - 100;

            // If the longest file name still does not fit, the sample name column goes back to 110
            // and the file column gets the space. With width 1000 and a 200-wide name column, the
            // file column is 315. A 350-wide file name then resets the name column, and the file
            // column becomes 405.
            if ((fileNameMaxLen + (X_StringMargin * 2)) > fileNameWidth)
            {
                sampleNameWidth = SampleListGridWidth_SampleName;
                fileNameWidth = width - 40 - 50 - SampleListGridWidth_AcqDateTime - sampleNameWidth - 100 - 50 - 100;                
            }

            //Rows
            int crntPosXTmp;
            // One cell-high box per row, the header row included, gives the horizontal lines.
            for (int i = 0; i < pageSampleCount + 1; i++)
            {
                crntPosXTmp = i * SampleListGridCellHeight + crntPosY;
                g.DrawRectangle(p, crntPosX, crntPosXTmp, width, SampleListGridCellHeight);
            }

            //Columns
            int crntPosXBackup = crntPosX;
            // Vertical separators in column order; the dilution column runs to the right edge of
            // the outline.
            crntPosX += SampleListGridWidth_Index;         
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += SampleListGridWidth_Disabled;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += SampleListGridWidth_AcqDateTime;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += fileNameWidth;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += sampleNameWidth;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += SampleListGridWidth_SampleType;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX += SampleListGridWidth_Level;            
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            crntPosX = crntPosXBackup;

            // Captions are centred in their columns, 5 below the row top; the index column has no
            // caption.
            crntPosY += Y_StringMargin;
            string caption = string.Empty;
            //Caption
            crntPosX += SampleListGridWidth_Index;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.Disabled);
            SizeF size = g.MeasureString(caption, m_font);
            g.DrawString(
                caption,
                m_font, Brushes.Black,
                Convert.ToInt32((SampleListGridWidth_Disabled - size.Width) / 2) + crntPosX,
                crntPosY);
            crntPosX += SampleListGridWidth_Disabled;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.AcqDateTime);
            size = g.MeasureString(caption, m_font);            
            g.DrawString(
                caption,
                m_font, Brushes.Black,
                Convert.ToInt32((SampleListGridWidth_AcqDateTime - size.Width) / 2) + crntPosX,
                crntPosY);
            crntPosX += SampleListGridWidth_AcqDateTime;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.DataFileName);
            size = g.MeasureString(caption, m_font);
            g.DrawString(
                caption,
                m_font, Brushes.Black, 
                Convert.ToInt32((fileNameWidth - size.Width) / 2) + crntPosX,
                crntPosY);              
            crntPosX += fileNameWidth;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.SampleName);
            size = g.MeasureString(caption, m_font); 
            g.DrawString(
                caption,
                m_font, Brushes.Black,
                Convert.ToInt32((sampleNameWidth - size.Width) / 2) + crntPosX,
                crntPosY);
            crntPosX += sampleNameWidth;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.SampleType);
            size = g.MeasureString(caption, m_font);			
            g.DrawString(
                caption,
                m_font, Brushes.Black, 
                Convert.ToInt32((SampleListGridWidth_SampleType - size.Width) / 2) + crntPosX,
                crntPosY);
            crntPosX += SampleListGridWidth_SampleType;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.LevelName);
            size = g.MeasureString(caption, m_font);
            g.DrawString(
                caption, 
                m_font, Brushes.Black,
                Convert.ToInt32((SampleListGridWidth_Level - size.Width) / 2) + crntPosX,
                crntPosY);
            crntPosX += SampleListGridWidth_Level;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.Dilution);
            size = g.MeasureString(caption, m_font); 
            g.DrawString(
                caption,
                m_font, Brushes.Black,
                Convert.ToInt32((SampleListGridWidth_Dilution - size.Width) / 2) + crntPosX,
                crntPosY);
            //Data                        
            int fromIndex = 1;
            int toIndex = 0;
            // The page's sample range is built by summing earlier page counts: with counts {1:25,
            // 2:28}, page 2 covers indexes 26 to 53.
            for (int i = 1; i <= m_currentSampleListPage; i++)
            {
                if (i > 1)
                {
                    fromIndex += m_pageSampleCount[i - 1];
                }
                toIndex += m_pageSampleCount[i];
            }

            foreach (BatchReportSampleData data in m_batchData)
            {
                // Data rows start one row below the header. The index, level and dilution are
                // right-aligned in their cells; the acquisition time and sample name are shortened
                // to fit.
                if (fromIndex <= data.VisibleIndex && toIndex >= data.VisibleIndex)
                {
                    crntPosX = crntPosXBackup + X_StringMargin;
                    crntPosY += SampleListGridCellHeight;
                    size = g.MeasureString(data.VisibleIndex.ToString(), m_font);
                    g.DrawString(data.VisibleIndex.ToString(), m_font, Brushes.Black, Convert.ToInt32(SampleListGridWidth_Index - size.Width - X_StringMargin) + crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_Index;
                    g.DrawString(data.Reject, m_font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_Disabled;
                    g.DrawString(AdjustString(data.AcqDateTime, SampleListGridWidth_AcqDateTime, g, m_font), m_font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_AcqDateTime;
                    g.DrawString(data.DataFile, m_font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += fileNameWidth;
                    g.DrawString(AdjustString(data.SampleName, sampleNameWidth, g, m_font), m_font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += sampleNameWidth;
                    g.DrawString(data.SampleType, m_font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_SampleType;
                    size = g.MeasureString(data.Level, m_font);
                    g.DrawString(data.Level, m_font, Brushes.Black, Convert.ToInt32(SampleListGridWidth_Level - size.Width - X_StringMargin) + crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_Level;
                    size = g.MeasureString(data.Dilution, m_font);
                    g.DrawString(data.Dilution, m_font, Brushes.Black, Convert.ToInt32(SampleListGridWidth_Dilution - size.Width - X_StringMargin) + crntPosX, crntPosY);
                }
            }

            p.Dispose();
        }

        /// <summary>
        /// Draws the analyte or ISTD table for the current section page, under a section caption.
        /// With stacked tiers it draws one table per tier on the page, using the navigator's
        /// ranges. Otherwise it draws a single table whose sample range comes from the page counts.
        /// </summary>
        private void DrawAnalyteTable(Graphics g, Rectangle clientRect, int crntPosY, bool isIstd, ref int currentAnalyteTier)
        {
            int crntPosX = clientRect.X;
            Pen p = new Pen(Color.Black, GridLineWidth);
            int pageAnalyteCount;
            if (isIstd)
            {
                pageAnalyteCount = m_pageIstdCount[m_currentIstdPage];
            }
            else
            {
                pageAnalyteCount = m_pageAnalyteCount[m_currentAnalytePage];
            }

            // The caption is drawn once per page and then the position moves down one row.
            string tableCaption = isIstd ? Resources.BatchReportCaption_ISTDTable : Resources.BatchReportCaption_AnayteTable;
            g.DrawString(tableCaption, m_font, Brushes.Black, crntPosX, crntPosY);
            crntPosY += SampleListGridCellHeight;

            int fromIndex = 1;
            int toIndex = 0;
            // The navigator and the range walk read a copy, so the stored page counts are left
            // unchanged.
            Dictionary<int, int> pageAnalyteCountTmp =
                isIstd ? CloneDictionary(m_pageIstdCount) : CloneDictionary(m_pageAnalyteCount);

            int currentPage = isIstd ? (m_currentIstdPage) : (m_currentAnalytePage);
            int totalTiers = isIstd ? m_istdTotalTiers : m_analyteTotalTiers;
            int verticalTotPages = isIstd ? m_istdVerticalTotalPage : m_analyteVerticalTotalPage;
            int analyteCount = isIstd ? m_batchData.ISTDCount : m_batchData.AnalyteCount;

            // Tiers stacked on shared pages (several tiers, one vertical page): the navigator
            // splits this page's rows into tiers.
            if (totalTiers > 1 && verticalTotPages == 1)
            {
                if (m_pageNavi == null)
                {
                    m_pageNavi = new AnalytePageNavigator(pageAnalyteCountTmp, m_batchData.SampleCount);
                }
                // Must run once per page, in order, since the navigator carries the previous
                // page's end index.
                m_pageNavi.PrepareNavi(currentPage);

                for (int displayedTiers = 1; displayedTiers <= m_pageNavi.DrawnTierCountPerPage; displayedTiers++)
                {
                    // Stops once every tier has been drawn.
                    if (currentAnalyteTier <= totalTiers)
                    {
                        if (displayedTiers != 1)
                        {
                            m_pageNavi.NextTier();
                        }
                        m_pageNavi.GetIndexRange(ref fromIndex, ref toIndex);

                        _DrawAnalyteTable(g, clientRect, m_batchData, m_font, isIstd, ref crntPosY, ref currentAnalyteTier, 
                            analyteCount, fromIndex, toIndex);

                        // Leaves the header gap between stacked tiers but not after the last one.
                        if (displayedTiers != m_pageNavi.DrawnTierCountPerPage)
                        {
                            crntPosY += HeaderInfoToGridMargin;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                // Pages run on through the tiers, so the summed range is wrapped back whenever it
                // passes the sample count. With 5 samples and counts {1:3, 2:2, 3:3}, page 3 first
                // reaches 6 to 8, which wraps to 1 to 3.
                for (int i = 1; i <= currentPage; i++)
                {         
                    if (i > 1)
                    {
                        fromIndex += pageAnalyteCountTmp[i - 1];                        
                    }
                    toIndex += pageAnalyteCountTmp[i];

                    if (fromIndex > m_batchData.SampleCount)
                    {
                        fromIndex = fromIndex - m_batchData.SampleCount;
                        toIndex = toIndex - m_batchData.SampleCount;
                    }
                }

                _DrawAnalyteTable(g, clientRect, m_batchData, m_font, isIstd, ref crntPosY, ref currentAnalyteTier, 
                    analyteCount, fromIndex, toIndex);
            }
        }

        /// <summary>
        /// Draws one tier of the table for samples fromIndex to toIndex. Row 1 holds the group
        /// captions, each spanning two columns, and row 2 the column captions. Then one data row is
        /// drawn per sample in range. crntPosY returns at the last row drawn, and
        /// currentAnalyteTier advances when the tier's last sample has been drawn.
        /// </summary>
        private static void _DrawAnalyteTable(Graphics g, Rectangle clientRect, BatchReportBatchData batchData, Font font, 
            bool isIstd, ref int crntPosY, ref int currentAnalyteTier, int analyteTotalCount, int fromIndex, int toIndex)
        {
            int crntPosX = clientRect.X;
            Pen p = new Pen(Color.Black, GridLineWidth);
            int pageSampleCount = toIndex - fromIndex + 1;
          
            crntPosX += 1;
            int analyteCount;
            // Items in this tier, at most five: with 12 items, tier 3 gets 12 - 10 = 2.
            if (analyteTotalCount - (currentAnalyteTier - 1) * AnalytePerPageCount > AnalytePerPageCount)
            {
                analyteCount = AnalytePerPageCount;
            }
            else
            {
                analyteCount = analyteTotalCount - (currentAnalyteTier - 1) * AnalytePerPageCount;
            }

            // Width left after the index and sample name columns is divided by 10 (five items with
            // two columns each) and rounded up. All three shared widths are set to it.
            int width = (int)Math.Ceiling((double)(clientRect.Width - SampleListGridWidth_Index - SampleListGridWidth_SampleName) / 10);

            AnalyteGridWidth_Conc = width;
            AnalyteGridWidth_CPSorCount = width;
            AnalyteGridWidth_RecoveryPercent = width;               

            // The outline covers only this tier's pairs plus a fixed 152, so a short last tier
            // draws a narrower table.
            int analyteSECtionTotalWidth = width * analyteCount * 2 + (125 + 5 + 12 + 10);
            // Two header rows plus the data rows.
            int height = GridCellHeight * (pageSampleCount + 2);
            g.DrawRectangle(p, crntPosX, crntPosY, analyteSECtionTotalWidth, height);

            //Rows
            int crntPosXTmp;
            for (int i = 0; i < pageSampleCount + 2; i++)
            {
                crntPosXTmp = i * GridCellHeight + crntPosY;
                g.DrawRectangle(p, crntPosX, crntPosXTmp, analyteSECtionTotalWidth, GridCellHeight);
            }

            //Columns
            int crntPosXBackup = crntPosX;
            crntPosX += SampleListGridWidth_Index;
            // The index separator starts at the second row, so the group caption row is open
            // across the index column.
            g.DrawLine(p, crntPosX, crntPosY + GridCellHeight, crntPosX, crntPosY + height);
            crntPosX += SampleListGridWidth_SampleName;
            g.DrawLine(p, crntPosX, crntPosY, crntPosX, crntPosY + height);
            int tmpY;
            // Separators inside each pair start at the second row, so each group caption spans its
            // two columns; separators between pairs run the full height. The last right edge is
            // the outline.
            for (int i = 0; i < analyteCount * 2 - 1; i++)
            {
                tmpY = 0;
                if (i % 2 == 0)
                {
                    crntPosX += isIstd ? AnalyteGridWidth_CPSorCount : AnalyteGridWidth_Conc;
                    tmpY = GridCellHeight;
                }
                else
                {
                    crntPosX += isIstd ? AnalyteGridWidth_RecoveryPercent : AnalyteGridWidth_CPSorCount;
                }
                g.DrawLine(p, crntPosX, crntPosY + tmpY, crntPosX, crntPosY + height);
            }

            // 1-based item range for this tier; tier 2 covers items 6 to 10.
            int fromAnalyteIndex = (currentAnalyteTier - 1) * AnalytePerPageCount + 1;
            int toAnalyteIndex = fromAnalyteIndex + analyteCount - 1;

            //Caption
            crntPosX = crntPosXBackup;
            crntPosY += Y_StringMargin;

            string caption = string.Empty;

            crntPosX += SampleListGridWidth_Index + SampleListGridWidth_SampleName;
            SizeF size;
            string[] groupCaptions;
            if (isIstd)
            {
                groupCaptions = batchData.GetISTDGroupCaption(fromAnalyteIndex, toAnalyteIndex);
            }
            else
            {
                groupCaptions = batchData.GetAnalyteGroupCaption(fromAnalyteIndex, toAnalyteIndex);
            }

            int captionWidth;
            if (isIstd)
            {
                captionWidth = AnalyteGridWidth_CPSorCount + AnalyteGridWidth_RecoveryPercent;
            }
            else
            {
                captionWidth = AnalyteGridWidth_Conc + AnalyteGridWidth_CPSorCount;
            }

            float len;
            for (int i = 0; i < analyteCount; i++)
            {
                caption = groupCaptions[i];
                size = g.MeasureString(caption, font);
                len = size.Width;               
                // Each group caption is shortened to fit its two columns if needed and centred
                // using the width actually drawn.
                g.DrawString(AdjustString(caption, captionWidth, g, font, ref len),
                    font, Brushes.Black,
                    Convert.ToInt32((captionWidth - len) / 2) + crntPosX, crntPosY);
                crntPosX += captionWidth;
            }

            // Second header row: the sample name caption, then per item either concentration and
            // response captions (analytes) or response and recovery captions (ISTDs).
            crntPosX = crntPosXBackup + SampleListGridWidth_Index;
            crntPosY += GridCellHeight;
            caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, Batch.SampleName);
            size = g.MeasureString(caption, font);
            g.DrawString(caption, font, Brushes.Black, Convert.ToInt32((SampleListGridWidth_SampleName - size.Width) / 2) + crntPosX, crntPosY);
            crntPosX += SampleListGridWidth_SampleName;

            string[] analyteCaption = null;
            if (!isIstd)
            {
                analyteCaption = batchData.GetAnalyteConcCaption(fromAnalyteIndex, toAnalyteIndex);
            }
#region headers2
            float toBeFitWidth;
            for (int i = 0; i < analyteCount * 2; i++)
            {
                if (i % 2 == 0)
                {                                      
                    if (isIstd)
                    {
                        caption = GridConfiguration.GetResponseCaption(batchData.IsSpectrum ? AnalysisMode.Spectrum.ToString() : AnalysisMode.Sum.ToString());
                        captionWidth = AnalyteGridWidth_CPSorCount;
                    }
                    else
                    {
                        caption = analyteCaption[i / 2];
                        captionWidth = AnalyteGridWidth_Conc;
                    }
                }
                else
                {
                    if (isIstd)
                    {
                        caption = Resources.BatchReportCaption_RecorveryPercent;
                        captionWidth = AnalyteGridWidth_CPSorCount;
                    }
                    else
                    {
                        caption = GridConfiguration.GetResponseCaption(batchData.IsSpectrum ? AnalysisMode.Spectrum.ToString() : AnalysisMode.Sum.ToString());
                        captionWidth = AnalyteGridWidth_CPSorCount;
                    }                   
                }

                size = g.MeasureString(caption, font);
                toBeFitWidth = size.Width;
                g.DrawString(AdjustString(caption, captionWidth, g, font, ref toBeFitWidth),
                    font, Brushes.Black,
                    Convert.ToInt32((captionWidth - toBeFitWidth) / 2) + crntPosX, crntPosY);
                crntPosX += captionWidth;
            }            
#endregion //headers2

            //Data
            foreach (BatchReportSampleData data in batchData)
            {
                // One row per sample in the range, with the index right-aligned and the name
                // shortened. Then each item in the tier's range is drawn, right-aligned in its
                // cells: concentration and response for analytes, or response and stability for
                // ISTDs.
                if (fromIndex <= data.VisibleIndex && toIndex >= data.VisibleIndex)
                {
                    crntPosX = crntPosXBackup + X_StringMargin;
                    crntPosY += GridCellHeight;
                    size = g.MeasureString(data.VisibleIndex.ToString(), font);
                    g.DrawString(data.VisibleIndex.ToString(), font, Brushes.Black, Convert.ToInt32(SampleListGridWidth_Index - size.Width - X_StringMargin) + crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_Index;
                    g.DrawString(AdjustString(data.SampleName, SampleListGridWidth_SampleName, g, font), font, Brushes.Black, crntPosX, crntPosY);
                    crntPosX += SampleListGridWidth_SampleName;

                    List<BatchReportAnalyteData> analyteDatas;
                    if (isIstd)
                    {
                        analyteDatas = data.ISTDData;
                    }
                    else
                    {
                        analyteDatas = data.AnalyteData;
                    }
                    foreach (BatchReportAnalyteData analyeData in analyteDatas)
                    {
                        if (fromAnalyteIndex <= analyeData.VisibleIndex && toAnalyteIndex >= analyeData.VisibleIndex)
                        {
                            if (!isIstd)
                            {
                                size = g.MeasureString(analyeData.Conc, font);
                                g.DrawString(analyeData.Conc, font, Brushes.Black, Convert.ToInt32(AnalyteGridWidth_Conc - size.Width - X_StringMargin) + crntPosX, crntPosY);
                                crntPosX += AnalyteGridWidth_Conc;
                            }
                            size = g.MeasureString(analyeData.CPSorCount, font);
                            g.DrawString(analyeData.CPSorCount, font, Brushes.Black, Convert.ToInt32(AnalyteGridWidth_CPSorCount - size.Width - X_StringMargin) + crntPosX, crntPosY);
                            crntPosX += AnalyteGridWidth_CPSorCount;
                            if (isIstd)
                            {
                                size = g.MeasureString(analyeData.Stability, font);
                                g.DrawString(analyeData.Stability, font, Brushes.Black, Convert.ToInt32(AnalyteGridWidth_RecoveryPercent - size.Width - X_StringMargin) + crntPosX, crntPosY);
                                crntPosX += AnalyteGridWidth_RecoveryPercent;
                            }
                        }
                    }
                }
            }

            p.Dispose();

            // A tier is complete only when its range reaches the last sample, so a tier split
            // across pages advances once.
            if (toIndex == batchData.SampleCount)
            {
                currentAnalyteTier += 1;
            }
        }

        /// <summary>
        /// Shortening without reporting the drawn width.
        /// </summary>
        private static string AdjustString(string value, int width, Graphics g, Font font)
        {
            float valueWidth = 0;
            return AdjustString(value, width, g, font, ref valueWidth);
        }

        /// <summary>
        /// Returns value unchanged when it fits within width less the padding. Otherwise it adds
        /// characters one at a time until the text overflows, drops the last three including the
        /// overflowing one, and appends the excess marker. valueWidth is updated only when the text
        /// is shortened, so callers pre-set it to the full measured width.
        /// </summary>
        private static string AdjustString(string value, int width, Graphics g, Font font, ref float valueWidth)
        {
            string adjustedString = value;
            SizeF size = g.MeasureString(value, font);

            if (size.Width + X_StringMargin >= width)
            {
                char[] eachChar = adjustedString.ToCharArray();
                StringBuilder tmpStr = new StringBuilder();
                foreach (char c in eachChar)
                {
                    tmpStr.Append(c);
                    size = g.MeasureString(tmpStr.ToString(), font);
                    if (size.Width + X_StringMargin > width)
                    {
                        tmpStr.Remove(tmpStr.Length - 3, 3);
                        tmpStr.AppendFormat(Resources.BatchReportCaption_Excess);
                        adjustedString = tmpStr.ToString();
                        valueWidth = g.MeasureString(adjustedString, font).Width;
                        break;
                    }
                }
            }

            return adjustedString;
        }

        /// <summary>
        /// Copies every key and count into a new dictionary.
        /// </summary>
        private static Dictionary<int, int> CloneDictionary(Dictionary<int, int> dict)
        {
            Dictionary<int, int> tmpDict = new Dictionary<int, int>();

            foreach (int sectionIndex in dict.Keys)
            {
                tmpDict.Add(sectionIndex, dict[sectionIndex]);
            }

            return tmpDict;
        }

        /// <summary>
        /// Page total computed during the calculation pass; the assertion limits it to documents
        /// built with the page-calculation constructor.
        /// </summary>
        internal int TotalPage
        {
            get
            {
                Debug.Assert(m_calculatePageOnly);
                return m_totalPage;
            }
        }

        /// <summary>
        /// Batch data built by CreateBatchData during the calculation pass, ready to hand to the
        /// printing constructor.
        /// </summary>
        internal BatchReportBatchData BatchData
        {
            get
            {
                Debug.Assert(m_calculatePageOnly);
                return m_batchData;
            }
        }

    }
}
