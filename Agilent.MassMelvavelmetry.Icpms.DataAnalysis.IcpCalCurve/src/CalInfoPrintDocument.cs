/*
 * Prints calibration information for the current batch as a multi-page document, with an optional
 * first page of batch details and a table of calibration levels, then one block per filtered
 * compound on later pages. The constructor reads the level rows and compound list, then sets page
 * settings and page count; this order matters because the page settings depend on the level count.
 * Each call to OnPrintPage draws one page. It advances the shared page and compound counters, so
 * pages must be requested in sequence from page 1. For each compound, a second navigator is moved
 * to that compound. Its curve is drawn into a temporary metafile and shown beside a calibration
 * grid bitmap, with fit statistics underneath.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Layout values are plain integers in the Graphics page units of the print event, and they are
    /// adjusted for the paper kind and level count.
    /// </summary>
    internal class CalInfoPrintDocument : Infragistics.Win.Printing.UltraPrintDocument
    {
        /// <summary>
        /// Width and height passed to MetafileWrap as the size of each calibration plot; the drawn
        /// size comes back from the wrapper's Bounds.
        /// </summary>
        private const float CalBitmapWidth = 3.0f;
        private const float CalBitmapHeight = 3.5f;

        /// <summary>
        /// Page margins applied to the default page settings before any paper-specific reduction.
        /// </summary>
        private const int LeftMargin = 60;
        private const int RightMargin = 60;
        private const int TopMargin = 47;
        private const int BottomMargin = 47;

        /// <summary>
        /// Vertical gap between the top margin and the first block on a page; OnPrintPage can lower
        /// it after the header page.
        /// </summary>
        private const int DefaultStartPointY = 50;

        /// <summary>
        /// Gaps between the plot and the grid, between the plot/grid and the fit text, between text
        /// lines, and before the weighting/min-conc group.
        /// </summary>
        private const int PlotGridMargin = 3;
        private const int GridCalInfoMargin = 30;
        private const int CalInfoLineBreakY = 20;
        private const int CalInfoMarginX = 10;
        private const int CalInfoCategoryLineBreakY = 7;

        /// <summary>
        /// Space added below each compound block before the next one on the same page.
        /// </summary>
        private const int NextInformationMargin = 50;

        private const float GridLineWidth = 1.0f;

        /// <summary>
        /// Header page layout: the label-to-value column offset, the gap above the level table, its
        /// row height and the starting widths of three of its four columns.
        /// </summary>
        private const int HeaderInfoMargin = 20;
        private const int HeaderInfoLabelValueMargin = 150;
        private const int HeaderInfoTopGridMargin = 80;
        private const int HeaderInfoGridCellHeight = 20;
        private const int HeaderInfoGridDefaultWidth_Level = 50;
        private const int HeaderInfoGridDefaultWidth_SampleName = 130;
        private const int HeaderInfoGridDefaultWidth_AcqDateTime = 145;

        /// <summary>
        /// Inset of text inside the header table cells.
        /// </summary>
        private const int X_StringMargin = 5;
        private const int Y_StringMargin = 5;

        /// <summary>
        /// Level counts above which only one compound is drawn per page on Letter or A4 paper,
        /// because the header table pushes the layout too far.
        /// </summary>
        private const int LetterThresholdValue = 18;
        private const int A4ThresholdValue = 20;

        /// <summary>
        /// Curve renderer used only to draw each compound's plot into a metafile; it is owned and
        /// disposed here.
        /// </summary>
        private CalCurve m_dummyCalCurve = new CalCurve();
        /// <summary>
        /// Separate navigator built from the same presentation state, moved compound by compound
        /// during printing so that the navigator passed in stays where it is.
        /// </summary>
        private DataNavigator m_dummyDataNavigator;

        private DataNavigator m_dataNavigator;
        private Control m_control;
        private Font m_font;

        /// <summary>
        /// Working copies of layout constants, reduced in SetPageSettings and OnPrintPage for some
        /// paper kinds and level counts.
        /// </summary>
        private int m_nextInfoMargin = NextInformationMargin;
        private int m_gridCalInfoMargin = GridCalInfoMargin;
        private int m_defaultStartY = DefaultStartPointY;

        private string m_title = string.Empty;

        /// <summary>
        /// One-based number of the page being printed; it persists between OnPrintPage calls.
        /// </summary>
        private int m_currentPage = 1;

        /// <summary>
        /// Sample and compound list captured once at construction; m_currentCompoundIndex walks
        /// through this list across pages.
        /// </summary>
        private short m_sampleId;
        private List<short> m_compoundIds;
        private int m_currentCompoundIndex;
        /// <summary>
        /// m_totalPage counts the compound pages plus one when the header page is printed;
        /// OnPrintPage compares it against m_currentPage to end the job.
        /// </summary>
        private int m_drawCountPerPage;
        private int m_totalPage;

        /// <summary>
        /// When true, page 1 holds only the batch header and level table, and compounds start on
        /// page 2.
        /// </summary>
        private bool m_isDrawHeaderInfo;
        private CalHeaderInfoDataCollection m_dataCollection;
        /// <summary>
        /// Number of calibration rows for the navigator's current batch/compound/calibration; it
        /// sizes the header table and drives the page-density thresholds.
        /// </summary>
        private int m_levelCount;

        /// <summary>
        /// The navigator and top control are kept by reference and are not disposed here; only the
        /// font, dummy curve and dummy navigator are owned.
        /// </summary>
        internal CalInfoPrintDocument(DataNavigator dataNavigator, Control topControl)
        {
            m_dataNavigator = dataNavigator;
            m_dummyDataNavigator = new DataNavigator(dataNavigator.PresentationState);
            m_control = topControl;
            m_font = new Font("MS UI Gothic", 9f);

            m_sampleId = dataNavigator.SampleId;
            // Copies the filtered compound IDs into a new list so later filter changes don't alter
            // the print order or count.
            m_compoundIds = new List<short>(dataNavigator.GetFilteredCompoundIDs());

            m_isDrawHeaderInfo = CalCurveConfiguration.PrintCalInfoHeader;

            // The title is only formatted when a batch row with a data file name exists; otherwise
            // m_title stays as initialised.
            if (null != dataNavigator.CurrentBatchRow)
            {
                if (!dataNavigator.CurrentBatchRow.IsDataFileNameNull())
                {
                    m_title = string.Format(Properties.Resources.CalInfoFormat_Title, dataNavigator.CurrentBatchRow.DataFileName);
                }
            }
            // Must run before SetPageSettings, which reads m_levelCount to choose the per-page
            // count and margins.
            CreateDataCollection();
            SetPageSettings();
        }

        /// <summary>
        /// Builds default margins and then reads the configured number of compounds per page. It
        /// adapts the layout for Letter and A4 paper by level count and computes the total page
        /// count. Example on Letter: the inter-block margin becomes 50-20=30, the grid-to-text
        /// margin 30-10=20, and 19 or more levels force one compound per page.
        /// </summary>
        private void SetPageSettings()
        {
            System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings();
            pageSettings.Margins.Left = LeftMargin;
            pageSettings.Margins.Right = RightMargin;
            pageSettings.Margins.Top = TopMargin;
            pageSettings.Margins.Bottom = BottomMargin;
            base.DefaultPageSettings = pageSettings;

            // Starting per-page count from configuration, overridden to 1 below when the level
            // table is large.
            int drawCountPerPage = CalCurveConfiguration.PrintCalInfoDrawCountPerPage;

            if (DefaultPageSettings.PaperSize.Kind == PaperKind.Letter)
            {
                pageSettings.Margins.Top -= 15;
                pageSettings.Margins.Bottom -= 15;
                
                m_nextInfoMargin -= CalInfoLineBreakY;
                m_gridCalInfoMargin -= CalInfoMarginX;

                if (m_levelCount > LetterThresholdValue)
                {
                    drawCountPerPage = 1;
                }
            }
            else if (DefaultPageSettings.PaperSize.Kind == PaperKind.A4)
            {
                // On A4, more than 20 levels forces one compound per page. Exactly 20 levels
                // instead trims the top margin by 20 and the bottom by 20/4=5, and tightens the
                // spacing to 50-30=20 and 30-10=20.
                if (m_levelCount > A4ThresholdValue)
                {
                    drawCountPerPage = 1;
                }
                else if (m_levelCount > A4ThresholdValue - 1)
                {
                    pageSettings.Margins.Top -= A4ThresholdValue;
                    pageSettings.Margins.Bottom -= A4ThresholdValue / 4;

                    m_nextInfoMargin -= GridCalInfoMargin;
                    m_gridCalInfoMargin -= CalInfoMarginX;
                }
            }

            m_drawCountPerPage = drawCountPerPage;
            // Rounds up so a partial last page is counted. For example, 5 compounds at 2 per page
            // gives ceil(2.5)=3 pages, or 4 pages with the header.
            m_totalPage = Convert.ToInt32(Math.Ceiling((double)m_compoundIds.Count / (double)m_drawCountPerPage));

            if (m_isDrawHeaderInfo)
            {
                ++m_totalPage;
            }
        }

        /// <summary>
        /// Selects the calibration rows for the current context, stores their count and builds the
        /// header table data when there is at least one row. It returns false without touching the
        /// fields when there is no batch row or the select failed. With zero rows, m_dataCollection
        /// stays null and DrawHeaderInfoGrid draws no table.
        /// </summary>
        private bool CreateDataCollection()
        {
            QuantitationDataSet.BatchRow batchRow = m_dataNavigator.CurrentBatchRow;
            if (null == batchRow)
            {
                return false;
            }

            QuantitationDataSet.CalibrationRow[] rows = GetCurrentCalibrationRowArray();
            if (null == rows)
            {
                return false;
            }
            m_levelCount = rows.Length;

            if (0 != m_levelCount)
            {
                m_dataCollection = new CalHeaderInfoDataCollection(batchRow, rows);
            }
            return true;
        }

        ~CalInfoPrintDocument()
        {
        }

        /// <summary>
        /// Releases the owned font, dummy curve and dummy navigator once each and nulls them, so a
        /// second Dispose call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_font != null)
                {
                    m_font.Dispose();
                    m_font = null;
                }
                if (m_dummyCalCurve != null)
                {
                    m_dummyCalCurve.Dispose();
                    m_dummyCalCurve = null;
                }
                if (null != m_dummyDataNavigator)
                {
                    m_dummyDataNavigator.Dispose();
                    m_dummyDataNavigator = null;
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Renders one page. It clips drawing to the margin bounds and centres the title across the
        /// full page width. It then draws either the header page or up to m_drawCountPerPage
        /// compound blocks stacked down the page, followed by the page number and current time in
        /// the footer. Each compound block places the plot at the left margin and the grid to its
        /// right. The fit text goes under the grid when the grid is no taller than the plot, and
        /// otherwise under the plot at the left margin.
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            Rectangle marginBounds = Rectangle.Empty;
            // The new clip is the intersection of the margin rectangle with the existing clip; the
            // old clip is restored and the new region disposed at the end of the page.
            Region oldClip = e.Graphics.Clip; Region newClip = null;

            marginBounds = e.MarginBounds;
            newClip = new Region(e.MarginBounds);
            newClip.Intersect(oldClip);
            e.Graphics.Clip = newClip;

            SizeF stringSize = e.Graphics.MeasureString(m_title, m_font);

            int startX = Convert.ToInt32(
                (e.PageBounds.Width - stringSize.Width) / 2f);

            e.Graphics.DrawString(
                  m_title, m_font, Brushes.Black,
                  new Point(startX, marginBounds.Y));



            // The header replaces compound output only on page 1, so the first compound is drawn
            // on page 2 when the header is enabled.
            if ((m_currentPage == 1) && m_isDrawHeaderInfo)
            {
                DrawHeaderInfo(e.Graphics, marginBounds);

                // After a header with more than 17 levels, later pages start 20 units below the
                // margin instead of 50 to fit their blocks.
                if (m_levelCount > 17)
                {
                    m_defaultStartY = 20;
                }
            }
            else
            {
                int currentPointY = 0, currentPointX = 0;
                // m_currentCompoundIndex carries over from the previous page, so each page
                // continues where the last one stopped and the last page may hold fewer blocks.
                for (int drawIndex = 0; drawIndex < m_drawCountPerPage; ++drawIndex)
                {
                    if (m_currentCompoundIndex >= m_compoundIds.Count)
                    {
                        break;
                    }

                    // Moves only the dummy navigator, so the plot, grid and compound row used
                    // below all describe this compound.
                    m_dummyDataNavigator.NavigateCompound(m_sampleId, m_compoundIds[m_currentCompoundIndex]);
                    currentPointX = 0;

                    int drawPointY;
                    // The first block starts at the page offset; later blocks start where the
                    // previous block's bottom plus spacing left currentPointY.
                    if (0 == drawIndex)
                    {
                        drawPointY = marginBounds.Y + m_defaultStartY;
                    }
                    else
                    {
                        drawPointY = currentPointY;
                    }
                    currentPointY = 0;

                    string calBitmapFileName;
                    Rectangle calBitmapRect;
                    IcpCurveFit curveFit;
                    double avgSD;

                    // Also returns the curve fit and average SD that were produced while drawing
                    // the plot; DrawCalInformation uses them for the equation, R and DL lines.
                    CreateCalBitmap(out calBitmapFileName, out calBitmapRect, out curveFit, out avgSD);

                    Bitmap calBitmap = new Bitmap(calBitmapFileName);

                    e.Graphics.DrawImage(
                        calBitmap,
                        new Rectangle(
                            marginBounds.X,
                            drawPointY, calBitmapRect.Width, calBitmapRect.Height));

                    // The bitmap is disposed before the temporary file is deleted, because a GDI+
                    // Bitmap loaded from a file keeps that file open.
                    calBitmap.Dispose();

                    File.Delete(calBitmapFileName);

                    // plot_bottom is the Y of the plot's lower edge. plot_right, despite its name,
                    // holds the Y of the grid's lower edge, or 0 when there is no grid bitmap.
                    int plot_bottom = drawPointY + calBitmapRect.Height;

                    currentPointY = drawPointY + calBitmapRect.Height;

                    // The grid may use only the width left of the margin area after the plot and
                    // the 3-unit gap.
                    int gridMaxWidth = marginBounds.Width - (calBitmapRect.Width + PlotGridMargin);
                    int plot_right = 0;

                    CalibrationGrid grid = null;
                    try
                    {
                        // The grid is created hidden and added under the top control before
                        // drawing. Disposing it in finally also removes it from that parent,
                        // whether or not DrawGrid throws.
                        grid = new CalibrationGrid();
                        grid.Visible = false;
                        m_control.Controls.Add(grid);

                        Bitmap gridBitmap = grid.DrawGrid(m_dummyDataNavigator, gridMaxWidth);
                        if (null != gridBitmap)
                        {
                            e.Graphics.DrawImage(
                                gridBitmap,
                                new Rectangle(
                                    marginBounds.X + calBitmapRect.Width + PlotGridMargin, drawPointY,
                                    gridBitmap.Size.Width, gridBitmap.Size.Height));

                            plot_right = drawPointY + gridBitmap.Size.Height;
                            // Example: drawPointY=100 and a plot 336 high give plot_bottom=436. A
                            // grid 200 high gives 300≤436, so the text starts at the grid's left
                            // edge at Y=300, filling the space beside the plot. A taller grid
                            // sends the text to the left margin below the plot instead.
                            if (plot_right <= plot_bottom)
                            {
                                currentPointY = drawPointY + gridBitmap.Size.Height;
                                currentPointX = marginBounds.X + calBitmapRect.Width + PlotGridMargin;
                            }
                            else
                            {
                                currentPointX = marginBounds.X;
                            }

                            gridBitmap.Dispose();
                        }
                    }
                    finally
                    {
                        if (null != grid)
                        {
                            grid.Dispose();
                        }
                    }

                    // Moves currentPointY down past each line it draws, or leaves it unchanged for
                    // excluded or ISTD compounds.
                    DrawCalInformation(ref currentPointX, ref currentPointY, e.Graphics, curveFit, avgSD);

                    // The next block starts below whichever is lowest: the text, the plot or the
                    // grid. For example, text ending at 400 with plot_bottom 436 gives 436, then
                    // 436+50=486 with the default inter-block margin.
                    if (plot_bottom > currentPointY)
                    {
                        currentPointY = plot_bottom;
                    }
                    else if (plot_right > currentPointY)
                    {
                        currentPointY = plot_right;
                    }

                    currentPointY += m_nextInfoMargin;

                    // Advanced even when a block drew no text, so each compound is printed exactly
                    // once across the job.
                    ++m_currentCompoundIndex;
                }
            }

            string pageString =
                string.Format(Properties.Resources.CalInfoFormat_Page,
                m_currentPage);

            stringSize = e.Graphics.MeasureString(pageString, m_font);

            startX = Convert.ToInt32(
                (e.PageBounds.Width - stringSize.Width) / 2f);

            // The page label sits on the bottom line inside the margins, centred on the page
            // width; the date and time use the same Y but are right-aligned to the margin edge.
            int startY = marginBounds.Y + marginBounds.Height - (int)Math.Ceiling(stringSize.Height);

            e.Graphics.DrawString(
                pageString, m_font, Brushes.Black,
                new Point(startX, startY));

            DateTime dateTime = DateTime.Now;

            stringSize = e.Graphics.MeasureString(dateTime.ToString(), m_font);
            int dateTimeX = marginBounds.X + (marginBounds.Width - (int)Math.Ceiling(stringSize.Width));

            e.Graphics.DrawString(
                dateTime.ToString(), m_font, Brushes.Black,
                new Point(dateTimeX, startY));

            e.Graphics.Clip = oldClip;
            if (null != newClip)
            {
                newClip.Dispose();
            }
            // After printing page 4 of 4, m_currentPage becomes 5, which exceeds m_totalPage and
            // ends the job.
            ++m_currentPage;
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
        /// Draws the label/value block and then the level table beneath it, both starting at the
        /// left margin and m_defaultStartY below the top margin.
        /// </summary>
        private void DrawHeaderInfo(Graphics g, Rectangle marginBounds)
        {
            int currentPointX = marginBounds.X;
            int currentPointY = marginBounds.Y + m_defaultStartY;

            DrawHederInfoTop(g, currentPointX, ref currentPointY);

            DrawHeaderInfoGrid(g, currentPointX, currentPointY, marginBounds);
        }

        /// <summary>
        /// Writes the seven labels down one column and then returns to the starting Y to write
        /// their values 150 units to the right. It advances the ref Y past the labels and then past
        /// each value line, so the caller sees the Y below the last value line. Values are skipped
        /// when the batch row is missing or a field is null, but their rows still advance, so each
        /// value stays level with its label.
        /// </summary>
        private void DrawHederInfoTop(Graphics g, int currentPointX, ref int currentPointY)
        {
            // startPointX holds the starting Y, used to return the value column to the top of the
            // label column.
            int startPointX = currentPointY;

            //Batch:
            g.DrawString(Properties.Resources.CalInfoCaption_Batch,
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            currentPointY += CalInfoLineBreakY;

            //Analysis:
            g.DrawString(Properties.Resources.CalInfoCaption_AnalysisFile,
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            currentPointY += CalInfoLineBreakY;

            //DA Acquired:
            g.DrawString(
                CalCurveConfiguration.GetColumnCaption(
                    SchemaConsts.BatchTableName,
                    Schema.Batch.DADateTime) + ":",
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            currentPointY += CalInfoLineBreakY;

            //Calibration Title:
            g.DrawString(
                CalCurveConfiguration.GetColumnCaption(
                    SchemaConsts.BatchTableName,
                    Schema.Batch.CalibrationTitle) + ":",
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            currentPointY += CalInfoLineBreakY;


            //Calibration Method:
            g.DrawString(
                CalCurveConfiguration.GetColumnCaption(
                    SchemaConsts.BatchTableName,
                    Schema.Batch.CalibrationMethod) + ":",
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            currentPointY += CalInfoLineBreakY;


            //VIS Fit:
            g.DrawString(
                CalCurveConfiguration.GetColumnCaption(
                    SchemaConsts.BatchTableName,
                    Schema.Batch.VISFit) + ":",
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            currentPointY += CalInfoLineBreakY;


            //TuneFile Name:
            g.DrawString(
                CalCurveConfiguration.GetColumnCaption(
                    SchemaConsts.BatchTableName,
                    Schema.TargetCompound.TuneStep) + ":",
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            currentPointY += CalInfoLineBreakY;

            currentPointX += HeaderInfoLabelValueMargin;
            currentPointY = startPointX;

            QuantitationDataSet.BatchRow batchRow = m_dataNavigator.CurrentBatchRow;
            if (null == batchRow)
            {
                return;
            }


            //Batch ( directory )
            g.DrawString(m_dataNavigator.PresentationState.BatchDirectory,
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            currentPointY += CalInfoLineBreakY;

            //Analysis ( file name)
            g.DrawString(m_dataNavigator.PresentationState.BatchFileName,
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            currentPointY += CalInfoLineBreakY;

            //DA Acquired:
            if (!batchRow.IsDADateTimeNull())
            {
                g.DrawString(batchRow.DADateTime.ToString(),
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            }
            currentPointY += CalInfoLineBreakY;

            //Calibration Title
            if (!batchRow.IsCalibrationTitleNull())
            {
                g.DrawString(batchRow.CalibrationTitle,
                m_font, Brushes.Black,
                new Point(
                currentPointX,
                currentPointY));
            }
            currentPointY += CalInfoLineBreakY;

            //Calibration Method
            if (!batchRow.IsCalibrationMethodNull())
            {
                string calMethodString = batchRow.CalibrationMethod;

                // If the stored text is not a CalibrationMethod name, Enum.Parse throws and the
                // raw stored text is printed instead of the localised name.
                try
                {
                    CalibrationMethod calMethod =
                        (CalibrationMethod)Enum.Parse(
                        typeof(CalibrationMethod), calMethodString);
                    calMethodString = EnumUtils.LocalizeEnumString(calMethod);
                }
                catch
                {
                }

                g.DrawString(calMethodString,
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            }
            currentPointY += CalInfoLineBreakY;

            //VIS Fit
            if (!batchRow.IsVISFitNull() && VISCorrection(batchRow))
            {
                string visFitString = batchRow.VISFit;

                try
                {
                    VISFit visFit = (VISFit)Enum.Parse(typeof(VISFit), visFitString);
                    visFitString = EnumUtils.LocalizeEnumString(visFit);
                }
                catch
                {
                }

                g.DrawString(visFitString,
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            }
            currentPointY += CalInfoLineBreakY;

            //TuneFile Name
            if (!batchRow.IsTuneFileInfoNull())
            {
                string tuneStepInfo = batchRow.TuneFileInfo;

                // The tune information is parsed into a key/value dictionary, and steps 1 to 6 are
                // looked up by the enum name plus the step number. Each found step prints one
                // line, so missing steps leave no gap.
                if (!string.IsNullOrEmpty(tuneStepInfo))
                {
                    Dictionary<string, string> tuneStepFileDictionary =
            XmlUtil.ParseXMLMethodItem(tuneStepInfo);

                    for (int stepIndex = 1; stepIndex <= 6; ++stepIndex)
                    {
                        string tuneFileKey = TuneInfoXmlItems.TuneStep.ToString() + stepIndex.ToString();
                        if (tuneStepFileDictionary.ContainsKey(tuneFileKey))
                        {
                            // The resource format holds $(TuneStep) and $(FileName) placeholders,
                            // which are replaced textually rather than by string.Format.
                            StringBuilder tuneStepFileLine = new StringBuilder(Properties.Resources.CalInfoFormat_TuneStepFile);
                            tuneStepFileLine.Replace(
                                "$(TuneStep)",
                                stepIndex.ToString());
                            tuneStepFileLine.Replace(
                                "$(FileName)",
                                tuneStepFileDictionary[tuneFileKey]);

                            g.DrawString(tuneStepFileLine.ToString(),
                            m_font, Brushes.Black,
                            new Point(
                            currentPointX,
                            currentPointY));
                            currentPointY += CalInfoLineBreakY;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the batch's display configuration and reports whether its IncludeVisibleAxis entry
        /// is present, non-empty and parses as true. A null or empty configuration, or a missing
        /// key, gives false.
        /// </summary>
        private bool VISCorrection(QuantitationDataSet.BatchRow batchRow)
        {
            if (batchRow.IsCalibDisplayConfigNull())
            {
                return false;
            }

            string calibDispConfig = batchRow.CalibDisplayConfig;
            if (string.IsNullOrEmpty(calibDispConfig))
            {
                return false;
            }

            Dictionary<string, string> configXmlDictionary = XmlUtil.ParseXMLMethodItem(calibDispConfig);

            string configNodeName = CalibDisplayConfigXmlItems.IncludeVisibleAxis.ToString();

            string string_VisCorrection = configXmlDictionary.ContainsKey(configNodeName) ? configXmlDictionary[configNodeName] : string.Empty;

            return
                !string.IsNullOrEmpty(string_VisCorrection) &&
                Convert.ToBoolean(string_VisCorrection);
        }

        /// <summary>
        /// Draws the level table: a bordered header row plus one row per level, split into Level,
        /// Standard File Name, Sample Name and Acq. Date Time columns. The column widths are fitted
        /// to the measured text before the divider lines and cell text are drawn.
        /// </summary>
        private void DrawHeaderInfoGrid(
            Graphics g, int currentPointX,
            int currentPointY, Rectangle rect)
        {
            if (null == m_dataCollection)
            {
                return;
            }

            Pen gridPen = new Pen(Color.Black, GridLineWidth);
            // The table is inset by one line width on the left and narrowed by two line widths, so
            // the border stays inside the clip set to the margins.
            currentPointX += (int)GridLineWidth;
            currentPointY += HeaderInfoTopGridMargin;

            int gridWidth = rect.Width - ((int)GridLineWidth * 2);
            // One extra row for the caption line; for example, 5 levels give a table 20×6=120
            // units tall.
            int gridHeight = HeaderInfoGridCellHeight * (m_levelCount + 1);

            g.DrawRectangle(gridPen,
                currentPointX,
                currentPointY,
                gridWidth,
                gridHeight);

            for (int rowIndex = 0; rowIndex < (m_levelCount + 1); ++rowIndex)
            {
                int lineY = rowIndex * HeaderInfoGridCellHeight + currentPointY;

                g.DrawRectangle(gridPen,
                    currentPointX,
                    lineY,
                    gridWidth,
                    HeaderInfoGridCellHeight);
            }


            int levelWidth = HeaderInfoGridDefaultWidth_Level;
            int sampleNameWidth = HeaderInfoGridDefaultWidth_SampleName;
            int acqDateTimeWidth = HeaderInfoGridDefaultWidth_AcqDateTime;

            float maxSampleNameWidth = 0f;
            float maxDataFileNameWidth = 0f;

            foreach (CalHeaderInfoData headerInfoData in m_dataCollection)
            {
                SizeF sampleNameSize = g.MeasureString(headerInfoData.SampleName, m_font);
                if (maxSampleNameWidth < sampleNameSize.Width)
                {
                    maxSampleNameWidth = sampleNameSize.Width;
                }

                SizeF dataFileNameSize = g.MeasureString(headerInfoData.DataFileName, m_font);
                if (maxDataFileNameWidth < dataFileNameSize.Width)
                {
                    maxDataFileNameWidth = dataFileNameSize.Width;
                }
            }

            // Sample Name widens to fit its longest entry plus 10 units, and Standard File Name
            // takes whatever width remains after the other three columns.
            if (maxSampleNameWidth + 10f > sampleNameWidth)
            {
                sampleNameWidth = (int)(maxSampleNameWidth + 10f);
            }

            int dataFileNameWidth = gridWidth - levelWidth - sampleNameWidth - acqDateTimeWidth;

            // If the file names then don't fit, Sample Name goes back to its default width.
            // Example: with a grid 600 wide and a longest sample name of 180, Sample Name becomes
            // 190 and File Name 600-50-190-145=215. A longest file name of 220 needs 230, so
            // Sample Name returns to 130 and File Name to 275.
            if (maxDataFileNameWidth + 10f > dataFileNameWidth)
            {
                sampleNameWidth = HeaderInfoGridDefaultWidth_SampleName;
                dataFileNameWidth = gridWidth - levelWidth - sampleNameWidth - acqDateTimeWidth;
            }

            // The vertical dividers are drawn in column order Level, File Name, Sample Name; the
            // right edge of the last column is the outer border.
            int startPoint = currentPointX;
            currentPointX += levelWidth;

            g.DrawLine(
                gridPen,
                currentPointX,
                currentPointY,
                currentPointX,
                currentPointY + gridHeight);

            currentPointX += dataFileNameWidth;

            g.DrawLine(
                gridPen,
                currentPointX,
                currentPointY,
                currentPointX,
                currentPointY + gridHeight);

            currentPointX += sampleNameWidth;

            g.DrawLine(
                gridPen,
                currentPointX,
                currentPointY,
                currentPointX,
                currentPointY + gridHeight);

            currentPointX = startPoint;
            // Captions and cell text sit 5 units below each row line; later rows step by the cell
            // height from this baseline.
            currentPointY += Y_StringMargin;

            string caption = string.Empty;


            //Level
            caption = CalCurveConfiguration.GetColumnCaption(
                SchemaConsts.CalibrationTableName,
                Schema.Calibration.LevelName);
            SizeF captionSize = g.MeasureString(caption, m_font);
            // Captions are centred in their columns by half the spare width.
            g.DrawString(caption, m_font, Brushes.Black,
                Convert.ToInt32((levelWidth - captionSize.Width) / 2f) + currentPointX,
                currentPointY);
            currentPointX += levelWidth;

            //Standard File Name
            caption = string.Format(Properties.Resources.CalInfoFormat_StdFileName,
                CalCurveConfiguration.GetColumnCaption(
                SchemaConsts.BatchTableName,
                Schema.Batch.DataFileName));

            captionSize = g.MeasureString(caption, m_font);

            g.DrawString(caption, m_font, Brushes.Black,
                Convert.ToInt32((dataFileNameWidth - captionSize.Width) / 2f) + currentPointX,
                currentPointY);

            currentPointX += dataFileNameWidth;

            //Sample Name
            caption = CalCurveConfiguration.GetColumnCaption(
                SchemaConsts.BatchTableName,
                Schema.Batch.SampleName);

            captionSize = g.MeasureString(caption, m_font);

            g.DrawString(caption, m_font, Brushes.Black,
                Convert.ToInt32((sampleNameWidth - captionSize.Width) / 2f) + currentPointX,
                currentPointY);

            currentPointX += sampleNameWidth;

            //Acq. Date Time
            caption = CalCurveConfiguration.GetColumnCaption(
                SchemaConsts.BatchTableName,
                Schema.Batch.AcqDateTime);

            captionSize = g.MeasureString(caption, m_font);
            g.DrawString(caption, m_font, Brushes.Black,
                (
                Convert.ToInt32((acqDateTimeWidth - captionSize.Width) / 2f)) + currentPointX,
                currentPointY);

            foreach (CalHeaderInfoData headerInfoData in m_dataCollection)
            {
                currentPointX = startPoint + X_StringMargin;
                currentPointY += HeaderInfoGridCellHeight;

                //Level
                captionSize = g.MeasureString(headerInfoData.Level, m_font);

                // Level values are right-aligned inside their cell: the start X is the cell start
                // plus 5, plus the cell width minus the text width minus 5. The other columns are
                // left-aligned at the column's start.
                g.DrawString(
                    headerInfoData.Level, m_font, Brushes.Black,
                    Convert.ToInt32((levelWidth - captionSize.Width) - X_StringMargin) + currentPointX,
                    currentPointY);
                currentPointX += levelWidth;

                //Standard File Name
                g.DrawString(
                    headerInfoData.DataFileName, m_font, Brushes.Black,
                    currentPointX,
                    currentPointY);

                currentPointX += dataFileNameWidth;

                //Sample Name

                g.DrawString(
                    headerInfoData.SampleName, m_font, Brushes.Black,
                    currentPointX,
                    currentPointY);

                currentPointX += sampleNameWidth;

                //Acq. Date Time
                g.DrawString(
                    headerInfoData.AcqDateTime, m_font, Brushes.Black,
                    currentPointX,
                    currentPointY);

            }
        }

        /// <summary>
        /// Selects the calibration rows matching the navigator's current batch, compound and
        /// calibration IDs. It returns null when the select throws; the error message is written to
        /// the trace.
        /// </summary>
        private QuantitationDataSet.CalibrationRow[] GetCurrentCalibrationRowArray()
        {
            string filter = string.Format("BatchID={0} AND CompoundID={1} AND CalibrationID={2}",
                 m_dataNavigator.BatchId, m_dataNavigator.CompoundId, m_dataNavigator.CalibrationID);

            QuantitationDataSet.CalibrationRow[] rows = null;
            try
            {
                rows = (QuantitationDataSet.CalibrationRow[])m_dataNavigator.PresentationState.Context.BatchDataSet.Calibration.Select(filter);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex.Message);
            }
            return rows;
        }

        /// <summary>
        /// Writes the fit summary for the dummy navigator's current compound at the given position
        /// and moves the ref coordinates so the caller can place the next block. It writes nothing
        /// when there is no curve fit or compound row, or when the compound is flagged as an
        /// internal standard. An excluded fit gets a single localised "exclude" line.
        /// </summary>
        private void DrawCalInformation(
            ref int currentPointX, ref int currentPointY,
            Graphics g, IcpCurveFit curveFit, double avgSD)
        {
            if (null == curveFit)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow dummyCompoundRow = m_dummyDataNavigator.CurrentCompoundRow;
            if (null == dummyCompoundRow)
            {
                return;
            }

            if (!dummyCompoundRow.IsISTDFlagNull() && dummyCompoundRow.ISTDFlag)
            {
                return;
            }
            // The text is indented 10 units from the X chosen by the caller and placed the
            // grid-to-text margin below its Y.
            currentPointX += CalInfoMarginX;
            currentPointY += m_gridCalInfoMargin;

            if (dummyCompoundRow.CurveFit ==
                IcpCurveFitType.fitExclude.ToString())
            {
                g.DrawString(EnumUtils.LocalizeEnumString(IcpCurveFitType.fitExclude),
                    m_font, Brushes.Black, new Point(
                    currentPointX,
                    currentPointY));
                currentPointY += CalInfoLineBreakY;

                return;
            }

            string calibInfo;

            // If the equation can't be produced, no further lines are drawn for this compound.
            try
            {
                calibInfo = curveFit.Equation;
            }
            catch
            {
                return;
            }

            g.DrawString(calibInfo, m_font, Brushes.Black, new Point(
                currentPointX,
                currentPointY));
            currentPointY += CalInfoLineBreakY;

            calibInfo = LocalizableResIcpCalCurve.CalibCurveREqual;

            // A failure while formatting R drops only the R line, and the following lines still
            // print.
            try
            {
                calibInfo = string.Format(calibInfo + " {0}", curveFit.R.ToString(NumberFormats.GetCalRFormat()));
                g.DrawString(calibInfo, m_font, Brushes.Black, new Point(
                    currentPointX,
                    currentPointY));
                currentPointY += CalInfoLineBreakY;
            }
            catch
            {
            }

            // The detection-limit line is drawn only when the plot produced a numeric average SD,
            // since CalculateDL takes that value.
            if (!double.IsNaN(avgSD))
            {
                calibInfo = string.Format(LocalizableResIcpCalCurve.CalibCurveDLEqual + " {0}",
                    curveFit.CalculateDL(avgSD).ToString(NumberFormats.GetDlFormat()));

                g.DrawString(calibInfo, m_font, Brushes.Black, new Point(
                    currentPointX,
                    currentPointY));
                currentPointY += CalInfoLineBreakY;
            }

            if (!dummyCompoundRow.IsCurveFitBECNull())
            {
                calibInfo = string.Format(LocalizableResIcpCalCurve.CalibCurveBECEqual + " {0}",
                    dummyCompoundRow.CurveFitBEC.ToString(NumberFormats.GetBECFormat()));

                g.DrawString(calibInfo,
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));

                currentPointY += CalInfoLineBreakY;
            }

            // An extra 7-unit gap separates the fit statistics from the weighting and
            // minimum-concentration lines.
            currentPointY += CalInfoCategoryLineBreakY;

            if (!dummyCompoundRow.IsCurveFitWeightNull())
            {
                try
                {
                    IcpCurveFitWeighting weight =
                        (IcpCurveFitWeighting)
                        Enum.Parse(
                        typeof(IcpCurveFitWeighting), dummyCompoundRow.CurveFitWeight);

                    calibInfo = string.Format(
                        Properties.Resources.CalInfoCaption_Weight,
                        EnumUtils.LocalizeEnumString(weight));

                    g.DrawString(calibInfo,
                        m_font, Brushes.Black,
                        new Point(
                        currentPointX,
                        currentPointY));

                    currentPointY += CalInfoLineBreakY;
                }
                catch
                {
                }
            }

            calibInfo = string.Empty;

            // The minimum concentration is stored as text: a number is printed as is, and
            // otherwise it is parsed as a MinConc enum name. Text that is neither leaves calibInfo
            // empty, so no line is drawn.
            if (!dummyCompoundRow.IsMinimumConcentrationToReportNull())
            {
                double minConc = 0.0;

                if (double.TryParse(
                    dummyCompoundRow.MinimumConcentrationToReport,
                    out minConc))
                {
                    calibInfo = string.Format(
                        Properties.Resources.CalInfoCaption_MinConc,
                        minConc.ToString());
                }
                else
                {
                    try
                    {
                        MinConc minConcValue =
                            (MinConc)Enum.Parse(
                            typeof(MinConc),
                            dummyCompoundRow.MinimumConcentrationToReport);

                        calibInfo = string.Format(
                            Properties.Resources.CalInfoCaption_MinConc,
                            EnumUtils.LocalizeEnumString(minConcValue));
                    }
                    catch
                    {
                    }
                }
            }

            if (!string.IsNullOrEmpty(calibInfo))
            {
                g.DrawString(calibInfo,
                    m_font, Brushes.Black,
                    new Point(
                    currentPointX,
                    currentPointY));
            }
        }

        /// <summary>
        /// Creates a temporary file, and while the dummy navigator is in its print-bitmap mode it
        /// draws the current compound's calibration plot into a metafile at that path. It returns
        /// the file name, the drawn bounds, and the fit and average SD computed during drawing. The
        /// caller owns the file and must delete it.
        /// </summary>
        private void CreateCalBitmap(
            out string fileName, out Rectangle bitmapRect,
            out IcpCurveFit curveFit, out double avgSD)
        {
            // Path.GetTempFileName creates an empty uniquely named file, which MetafileWrap then
            // uses as its target.
            fileName = Path.GetTempFileName();
            bitmapRect = new Rectangle();

            try
            {
                m_dummyDataNavigator.BeginPrinCalInfoBitmapCreation();

                using (MetafileWrap metafileWrap = new MetafileWrap(
                    fileName, m_control, new SizeF(CalBitmapWidth, CalBitmapHeight)))
                {
                    // The bounds are recorded before drawing because the caller sizes the printed
                    // plot from them.
                    bitmapRect = metafileWrap.Bounds;

                    m_dummyCalCurve.DrawCalibrationTo(
                        metafileWrap.Graphics, metafileWrap.Bounds, m_dummyDataNavigator,
                        out curveFit, out avgSD);
                }
            }
            finally
            {
                // End is called in finally so the dummy navigator leaves print-bitmap mode even if
                // creating the metafile or drawing the plot throws.
                m_dummyDataNavigator.EndPrintCalInfoBitmapCreation();
            }
        }
    }
}
