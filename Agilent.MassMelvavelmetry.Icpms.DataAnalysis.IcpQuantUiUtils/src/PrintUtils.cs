/*
 * Provides static print, preview and page-setup helpers for plot controls and UltraGrids, using
 * the shared PageSettings, PrinterSettings and PrintPlotSettings values. Each preview method shows
 * a PrintPreviewDialog whose Printing handler cancels printing inside the preview and sets
 * PrintAfter. After the preview closes, the matching Print method then shows the real print dialog
 * and prints. Grid output widens every visible column by 3 before printing and narrows it by 3
 * afterwards. Failures in grid printing and page setup are traced rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.GUI.Plot;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Printing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;
using Form = System.Windows.Forms.Form;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class PrintUtils : CorePrintUtils
    {
        /// <summary>
        /// Trace categories used by the grid helpers' error and verbose messages.
        /// </summary>
        private const string CatBase = "PrintUtils";
        private const string CatError = "[ERROR] PrintUtils";
        private const string CatEnter = "[Enter]PrintUtils";
        private const string CatFinish = "[Finish]PrintUtils";

        /// <summary>
        /// Prevents a default instance of the <see cref="PrintUtils"/> class from being created.
        /// </summary>
        private PrintUtils()
        {
        }

        /// <summary>
        /// Prints the preview plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static void PrintPreviewPlot(PlotControl plot)
        {
            if (null == plot)
            {
                throw new ArgumentNullException("plot");
            }

            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                using (PlotPrintDocument printDocument = new PlotPrintDocument(plot, PrintPlotSettings))
                {
                    printDocument.DefaultPageSettings = PageSettings;
                    printDocument.PrinterSettings = PrinterSettings;
                    dialog.Document = printDocument;
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    // The Printing handler cancels printing from inside the preview; real printing
                    // happens after the dialog closes, through PrintPlot.
                    dialog.Printing += OnPrintPreviewPlotPrinting;

                    // The preview takes the size of the plot's top-level window; when the plot has
                    // none, the default size is kept and the plot itself is the owner.
                    Control topControl = plot.TopLevelControl;
                    if (null != topControl)
                    {
                        dialog.Size = topControl.Size;
                    }

                    dialog.ShowDialog(topControl ?? plot);

                    // PrintAfter is set only by the Printing handler, so closing the preview any
                    // other way prints nothing.
                    if (dialog.PrintAfter)
                    {
                        PrintPlot(true, plot);
                    }
                }
            }
        }

        /// <summary>
        /// Cancel stops the preview's own print, and setting DialogResult to OK closes the modal
        /// dialog so the caller can read PrintAfter.
        /// </summary>
        private static void OnPrintPreviewPlotPrinting(object sender, PrintingEventArgs e)
        {
            e.Cancel = true;
            PrintPreviewDialog dlg = (PrintPreviewDialog)sender;
            dlg.PrintAfter = true;
            dlg.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the built-in page setup with PageSetup on the grid, and refreshes the preview
        /// only when the user confirms.
        /// </summary>
        private static void OnPageSetupDialogDisplaying(object sender, PageSetupDialogDisplayingEventArgs e)
        {
            e.Cancel = true;
            UltraPrintPreviewDialog ultraDialog = (UltraPrintPreviewDialog)sender;
            UltraGridPrintDocument gridPrintDoc = (UltraGridPrintDocument)ultraDialog.Document;

            // In a non-metric dialog, margins are converted from tenths of a millimetre to display
            // units (hundredths of an inch); for example, 254 becomes 100.
            if (!e.Dialog.EnableMetric)
            {
                // reset the margins
                gridPrintDoc.DefaultPageSettings.Margins = PrinterUnitConvert.Convert(gridPrintDoc.DefaultPageSettings.Margins, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
            }

            // Update the preview, since the user might have changed the page settings
            if (DialogResult.OK == PageSetup(gridPrintDoc.Grid))
                ultraDialog.InvalidatePreview();
        }

        /// <summary>
        /// Called when [preview printing grid].
        /// </summary>
        /// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private static void OnPreviewPrintingGrid(object sender, PrintingEventArgs e)
        {
            // Same handling as the plot preview: the in-preview print is cancelled and PrintGrid
            // runs after the dialog closes.
            e.Cancel = true;
            PrintPreviewDialog dlg = (PrintPreviewDialog)sender;
            dlg.PrintAfter = true;
            dlg.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Previews the print grid.
        /// </summary>
        ///<param name="grid">The grid.</param>
        public static void PrintPreviewGrid(UltraGrid grid)
        {
            if (null == grid)
            {
                throw new ArgumentNullException("grid");
            }

            using (UltraGridPrintDocument gridPrintDoc = new UltraGridPrintDocument())
            {
                gridPrintDoc.Grid = grid;
                gridPrintDoc.DefaultPageSettings = PageSettings;
                gridPrintDoc.PrinterSettings = PrinterSettings;

                // A failure to widen columns is traced and ignored, and the preview still opens.
                try
                {
                    AdjustGridWidth(grid);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }

                using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                {
                    dialog.Printing += OnPreviewPrintingGrid;
                    dialog.Document = gridPrintDoc;

                    // The dialog is sized and centred on its parent only when the grid has a
                    // top-level control.
                    Control topControl = grid.TopLevelControl;
                    if (null != topControl)
                    {
                        dialog.Size = topControl.Size;
                        dialog.StartPosition = FormStartPosition.CenterParent;
                    }

                    try
                    {
                        dialog.PageSetupDialogDisplaying += OnPageSetupDialogDisplaying;

                        dialog.ShowDialog(grid);

                        // Widths are restored before PrintGrid, which widens them again itself, so
                        // columns are 3 wider during printing rather than 6.
                        RestoreGridWidth(grid);

                        if (dialog.PrintAfter)
                        {
                            PrintGrid(true, grid);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the preview or from printing are traced and not rethrown.
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the plot.
        /// </summary>
        /// <param name="displayDialog">if set to <c>true</c> [display dialog].</param>
        /// <param name="plot">The plot.</param>
        public static void PrintPlot(bool displayDialog, PlotControl plot)
        {
            if (null == plot)
            {
                throw new ArgumentNullException("plot");
            }

            PrintPlotSettings printPlotSettings = PrintPlotSettings;
            PageSettings pageSettings = PageSettings;
            // Passes the plot's pane row and column counts and its per-page row and column counts
            // (cast to int) so the dialog can lay out pages.
            PrintGraphicsDialogResult result = printPlotSettings.ShowPrintDialog(plot, pageSettings, plot.Panes.RowCount, plot.Panes.ColumnCount, (int)plot.NumRowsPerPage, (int)plot.NumColumnsPerPage);
            // Only OK prints; any other result returns without printing.
            if (PrintGraphicsDialogResult.OK == result)
            {
                using (PlotPrintDocument printDocument = new PlotPrintDocument(plot, printPlotSettings))
                {
                    // Printer settings are taken from the same PageSettings object that becomes
                    // the document's page settings.
                    printDocument.PrinterSettings = pageSettings.PrinterSettings;
                    printDocument.DefaultPageSettings = pageSettings;
                    printDocument.Print();
                }
            }
        }

        /// <summary>
        /// Prints the grid.
        /// </summary>
        /// <param name="displayDialog">if set to <c>true</c> display dialog.</param>
        /// <param name="grid">The grid.</param>
        public static void PrintGrid(bool displayDialog, UltraGrid grid)
        {
            if (null == grid)
            {
                throw new ArgumentNullException("grid");
            }

            using (UltraGridPrintDocument gridPrintDoc = new UltraGridPrintDocument())
            {
                gridPrintDoc.Grid = grid;
                gridPrintDoc.PrinterSettings = PrinterSettings;
                gridPrintDoc.DefaultPageSettings = PageSettings;
                try
                {
                    // Widening failures are traced and ignored, as in the preview.
                    AdjustGridWidth(grid);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }

                using (PrintDialog printDlg = new PrintDialog())
                {
                    using (new ControlHelpMap(printDlg, HelpIds.HIDD_COMMON_FILE_SELECT))
                    {
                        printDlg.ShowHelp = true;
                        printDlg.Document = gridPrintDoc;
                        printDlg.AllowPrintToFile = true;
                        printDlg.AllowSomePages = true;
                        printDlg.UseEXDialog = true;
                        // Both branches restore the widths, undoing the widening whether the user
                        // prints or cancels.
                        if (DialogResult.OK == printDlg.ShowDialog(grid.TopLevelControl))
                        {
                            try
                            {
                                grid.Print(null, gridPrintDoc);
                                RestoreGridWidth(grid);
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                            }
                        }
                        else
                        {
                            RestoreGridWidth(grid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the page setup.
        /// </summary>
        ///<param name="ctrl"></param>
        ///<returns></returns>
        public static DialogResult PageSetup(Control ctrl)
        {
            // Any exception is traced, and the method then returns Cancel.
            try
            {
                using (PageSetupDialog pageDlg = new PageSetupDialog())
                {
                    using (new ControlHelpMap(pageDlg, HelpIds.HIDD_PAGE_SETUP))
                    {
                        pageDlg.ShowHelp = true;
                        // The dialog edits the shared PageSettings object itself, so changes
                        // confirmed with OK carry over to later printing.
                        pageDlg.PageSettings = PageSettings;
                        pageDlg.PrinterSettings = PrinterSettings;

                        // Remember settings of page margins
                        // The page setting dialog sometimes does not get the right metric.
                        // When the page setting dialog's metric is wrong, it will reset the margin.
                        Margins margins = new Margins(PageSettings.Margins.Left, PageSettings.Margins.Right,
                                                  PageSettings.Margins.Top, PageSettings.Margins.Bottom);

                        // In metric regions each margin is scaled by 2.54 and rounded before the
                        // dialog opens; for example, a margin of 100 becomes 254.
                        if (RegionInfo.CurrentRegion.IsMetric)
                        {
                            pageDlg.PageSettings.Margins.Top = (int)Math.Round(pageDlg.PageSettings.Margins.Top * 2.54);
                            pageDlg.PageSettings.Margins.Bottom = (int)Math.Round(pageDlg.PageSettings.Margins.Bottom * 2.54);
                            pageDlg.PageSettings.Margins.Left = (int)Math.Round(pageDlg.PageSettings.Margins.Left * 2.54);
                            pageDlg.PageSettings.Margins.Right = (int)Math.Round(pageDlg.PageSettings.Margins.Right * 2.54);
                        }

                        pageDlg.AllowOrientation = true;
                        pageDlg.AllowPaper = true;
                        pageDlg.AllowMargins = true;
                        pageDlg.AllowPrinter = true;

                        DialogResult result = pageDlg.ShowDialog(ctrl);

                        // when Cancel or OK with metric changed to inch, pageDlg.PageSettings.Margins could be wronged
                        // so that the old margins setting need be restored.
                        if (result != DialogResult.OK && RegionInfo.CurrentRegion.IsMetric)
                        {
                            pageDlg.PageSettings.Margins = margins;
                        }

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            // Reached only after an exception has been traced.
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Adds 3 to every visible column in every band and leaves hidden columns alone, so 80
        /// becomes 83. RestoreGridWidth subtracts the same amount, so the two must be called in
        /// pairs while column visibility stays the same.
        /// </summary>
        private static void AdjustGridWidth(UltraGrid grid)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - AdjustGridWidth", CatEnter);

            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (!column.Hidden)
                    {
                        column.Width += 3;
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - AdjustGridWidth", CatFinish);
        }

        /// <summary>
        /// Undoes AdjustGridWidth by subtracting 3 from each visible column, for example 83 back to
        /// 80.
        /// </summary>
        private static void RestoreGridWidth(UltraGrid grid)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - RestoreGridWidth", CatEnter);

            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (!column.Hidden)
                    {
                        column.Width -= 3;
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - RestoreGridWidth", CatFinish);
        }

        #region helper class
        /// <summary>
        /// Inside PrintUtils, the name PrintPreviewDialog refers to this nested class, not to the
        /// Windows Forms type. Its ShowHelp opens the print-preview help topic.
        /// </summary>
        private class PrintPreviewDialog : PrintPreviewDialogBase
        {
            internal PrintPreviewDialog()
            {}

            protected override void ShowHelp()
            {
                UiUtilities.ShowHelpTopic(this, HelpIds.HIDD_PRINT_PREVIEW);
            }
        }
        #endregion
    }
}
