/*
 * Holds the print state shared by the application's print helpers: one page-settings, one
 * printer-settings and one plot-print-settings object, kept in static fields and created on first
 * access, so every derived helper reads and changes the same objects. PageSettings is built from
 * the PrinterSettings property, which links the page settings to the shared printer object, and
 * new page settings start in landscape. A nested abstract preview dialog turns on its help button
 * and sends both help-button clicks and F1 help requests to ShowHelp, which each derived dialog
 * must supply.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class CorePrintUtils
    {
        protected CorePrintUtils()
        {
        }

        #region Protected Base Classes

        #region PrintPreviewDialogBase

        /// <summary>
        /// Base for print preview dialogs. A subclass only has to implement ShowHelp to make help
        /// work.
        /// </summary>
        protected abstract class PrintPreviewDialogBase : UltraPrintPreviewDialog
        {
            private bool m_printAfter;

            protected PrintPreviewDialogBase()
            {
                HelpButton = true;
            }
            /// <summary>
            /// This flag is only stored here; the code that owns the dialog sets it and reads it.
            /// </summary>
            public bool PrintAfter
            {
                get
                {
                    return m_printAfter;
                }
                set
                {
                    m_printAfter = value;
                }
            }

            protected override void OnHelpButtonClicked(CancelEventArgs e)
            {
                base.OnHelpButtonClicked(e);
                // ShowHelp runs after the base handler, so any subscribers to the dialog's help
                // events are raised before the help is shown.
                ShowHelp();
            }
            protected override void OnHelpRequested(HelpEventArgs hevent)
            {
                base.OnHelpRequested(hevent);
                ShowHelp();
            }
            protected abstract void ShowHelp();
        }

        #endregion    // PrintPreviewDialogBase
        #endregion    // Protected Base Classes

        #region Constants

        private const string CatBase = "PrintUtils";
        private const string CatError = "[ERROR] PrintUtils";
        private const string CatEnter = "[Enter]PrintUtils";
        private const string CatFinish = "[Finish]PrintUtils";

        protected const int PrintAdjustedWidth = 3;

        #endregion

        #region Protected fields

        /// <summary>
        /// These backing fields are protected, so a derived class can replace them or set them to
        /// null. After a reset to null, the next read of the matching property builds new default
        /// settings.
        /// </summary>
        protected static PageSettings m_pageSettings;
        protected static PrinterSettings m_printerSettings;
        protected static PrintPlotSettings m_printPlotSettings;

        #endregion

        #region Protected properties

        protected static PageSettings PageSettings
        {
            get
            {
                if (null == m_pageSettings)
                {
                    m_pageSettings = new PageSettings();
                    // Reading the PrinterSettings property here creates the shared printer
                    // settings first if they don't exist yet. Page layout and printer choice then
                    // stay tied to the same object.
                    m_pageSettings.PrinterSettings = PrinterSettings;
					m_pageSettings.Landscape = true;
                }
                return m_pageSettings;
            }
        }

        protected static PrinterSettings PrinterSettings
        {
            get
            {
                if ( null == m_printerSettings )
                {
                    m_printerSettings = new PrinterSettings();
                }
                return m_printerSettings;
            }
        }

        protected static PrintPlotSettings PrintPlotSettings
        {
            get
            {
                if (null == m_printPlotSettings)
                {
                    m_printPlotSettings = new PrintPlotSettings();
                }
                return m_printPlotSettings;
            }
        }

        #endregion // Protected properties
    }
}
