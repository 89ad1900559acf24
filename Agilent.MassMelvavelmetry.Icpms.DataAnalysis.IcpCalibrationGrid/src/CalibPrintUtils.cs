/*
 * Prints and previews Infragistics grids through one pair of lazily created static page and
 * printer settings, so choices made in one dialog carry over to every later print or preview in
 * the process. Those choices include landscape orientation, paper, margins and printer.
 * PrintPreviewGrid and PrintGrid each wrap the grid in a new UltraGridPrintDocument bound to those
 * shared settings and show a modal dialog. The preview dialog's own page setup request is
 * redirected to PageSetup, which shows the standard Windows Forms dialog over the same settings.
 * Exceptions raised while showing dialogs or printing are written to trace output and not
 * rethrown.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Printing;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class CalibPrintUtils
    {
        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private CalibPrintUtils() { }

        private const string CatBase = "CalibPrintUtils";
        private const string CatError = "[ERROR] " + CatBase;

        #region PageSettings used for the Print job, copy from smpDataAnalysis
        private static System.Drawing.Printing.PageSettings m_pageSettings;
        private static System.Drawing.Printing.PrinterSettings m_printerSettings;

        /// <summary>
        /// Created on first use with the shared PrinterSettings attached and landscape orientation;
        /// later reads return the same instance, so changes made through the dialogs persist
        /// between print jobs.
        /// </summary>
        private static System.Drawing.Printing.PageSettings PageSettings
        {
            get
            {
                if (m_pageSettings == null)
                {
                    m_pageSettings = new System.Drawing.Printing.PageSettings();
                    m_pageSettings.PrinterSettings = PrinterSettings;
                    m_pageSettings.Landscape = true;
                }
                return m_pageSettings;
            }
        }
        private static System.Drawing.Printing.PrinterSettings PrinterSettings
        {
            get
            {
                if (m_printerSettings == null)
                {
                    m_printerSettings = new System.Drawing.Printing.PrinterSettings();
                }
                return m_printerSettings;
            }
        }

        #endregion

        #region Print helping handlers
        private static void UltraPrintPreviewDialogHelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
        }
        /// <summary>
        /// Cancels the preview dialog's built-in page setup and runs PageSetup instead. Margins are
        /// cloned first so that a rejected dialog can put them back. When the dialog is not metric,
        /// the margins are first converted from tenths of a millimetre to display units (hundredths
        /// of an inch); for example, a margin of 100 becomes about 39.
        /// </summary>
        private static void OnPageSetupDialogDisplaying(object sender, Infragistics.Win.Printing.PageSetupDialogDisplayingEventArgs e)
        {
            e.Cancel = true;
            Infragistics.Win.Printing.UltraPrintPreviewDialog dlg = (Infragistics.Win.Printing.UltraPrintPreviewDialog)sender;
            UltraGridPrintDocument doc = (UltraGridPrintDocument)dlg.Document;
            System.Drawing.Printing.Margins savedMargins = (System.Drawing.Printing.Margins)doc.DefaultPageSettings.Margins.Clone();
            if (false == e.Dialog.EnableMetric)
                doc.DefaultPageSettings.Margins = System.Drawing.Printing.PrinterUnitConvert.Convert(doc.DefaultPageSettings.Margins, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter, System.Drawing.Printing.PrinterUnit.Display);
            // On OK the preview is invalidated so it redraws with the new settings. On any other
            // result, including the Cancel that PageSetup returns after a traced exception, the
            // saved margins are restored.
            if (DialogResult.OK == PageSetup(doc.Grid))
            {
                dlg.InvalidatePreview();
            }
            else
            {
                doc.DefaultPageSettings.Margins = savedMargins;
            }
        }
        #endregion

        #region Printing operation functions
        /// <summary>
        /// Shows a modal preview of the grid, sized like its top-level window and centred on it.
        /// When the grid has no top-level control, the dialog keeps its default size and position.
        /// The document and the dialog are both disposed when the dialog closes.
        /// </summary>
        public static void PrintPreviewGrid(UltraGrid grid)
        {
            using (UltraGridPrintDocument docGrid = new UltraGridPrintDocument())
            {
                docGrid.Grid = grid;//using this property so ultra grid will dospose itself, otherwise, just use docGrid.UltraGrid = grid.
                docGrid.DefaultPageSettings = PageSettings;
                docGrid.PrinterSettings = PrinterSettings;

                using (Infragistics.Win.Printing.UltraPrintPreviewDialog dlg = new Infragistics.Win.Printing.UltraPrintPreviewDialog())
                {
                    dlg.HelpRequested += new System.Windows.Forms.HelpEventHandler(UltraPrintPreviewDialogHelpRequested);
                    dlg.Document = docGrid;
                    Control control = grid.TopLevelControl;
                    if (control != null)
                    {
                        dlg.Size = control.Size;
                        dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    }
                    try
                    {
                        // Attached just before showing, so the page setup button inside the
                        // preview goes through OnPageSetupDialogDisplaying.
                        dlg.PageSetupDialogDisplaying += new Infragistics.Win.Printing.PageSetupDialogDisplayingEventHandler(OnPageSetupDialogDisplaying);
                        dlg.ShowDialog(grid);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    }
                }
            }
        }
        /// <summary>
        /// Shows the standard print dialog with print-to-file and page ranges enabled, and prints
        /// the grid through docGrid only when the user answers OK.
        /// </summary>
        public static void PrintGrid(bool displayDialog, UltraGrid grid)
        {
            using (UltraGridPrintDocument docGrid = new UltraGridPrintDocument())
            {
                docGrid.Grid = grid;//using this property so ultra grid will dospose itself, otherwise, just use docGrid.UltraGrid = grid.
                docGrid.PrinterSettings = PrinterSettings;
                docGrid.DefaultPageSettings = PageSettings;

                using (System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog())
                {
                    dlg.Document = docGrid;
                    dlg.AllowPrintToFile = true;
                    dlg.AllowSomePages = true;

                    if (DialogResult.OK == dlg.ShowDialog(grid.TopLevelControl))
                    {
                        try
                        {
                            grid.Print(null, docGrid);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the page setup dialog over the shared settings with orientation, paper, margins
        /// and printer all editable, and returns its result. If showing the dialog throws, the
        /// error is traced and Cancel is returned, so callers treat it as no change.
        /// </summary>
        public static DialogResult PageSetup(Control ctrl)
        {
            try
            {
                using (System.Windows.Forms.PageSetupDialog dlg = new System.Windows.Forms.PageSetupDialog())
                {
                    dlg.PageSettings = PageSettings;
                    dlg.PrinterSettings = PrinterSettings;
                    dlg.AllowOrientation = true;
                    dlg.AllowPaper = true;
                    dlg.AllowMargins = true;
                    dlg.AllowPrinter = true;

                    return dlg.ShowDialog(ctrl);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            return DialogResult.Cancel;
        }
        #endregion
    }
}
