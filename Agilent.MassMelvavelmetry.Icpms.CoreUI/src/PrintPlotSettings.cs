/*
 * Holds the plot print options (zoom mode, scale, and the fit-to width and height in inches) and
 * edits them together with the printer settings through a native print dialog. ShowPrintDialog
 * copies the printer state and these options into a PRINTGRAPHICSDIALOG structure as flag bits and
 * fields, calls NativeMethods.PrintGraphicsDialog, and on Apply or Print copies the dialog's
 * choices back into both the printer settings and this object. Width and Height have no setter, so
 * they change only through that dialog or the first-use defaults it computes.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class PrintPlotSettings
    {
        private PrintPlotZoomType m_zoom;
        private float m_scale;
        private float m_width;
        private float m_height;
        /// <summary>
        /// Count of page ranges the dialog reported, passed back to it on the next call along with
        /// the buffer below.
        /// </summary>
        private int m_nPageRanges;
        /// <summary>
        /// A fixed buffer of 16 ranges that the native dialog can fill. Its length is passed with
        /// it, so the dialog knows its capacity.
        /// </summary>
        private PRINTPAGERANGE[] m_pageRanges;

        public PrintPlotSettings()
        {
            // Defaults to drawing at the plot's own size, with scale 1. Width and height stay 0
            // until the first dialog call.
            m_zoom = PrintPlotZoomType.AdjustTo;
            m_scale = 1.0f;
            m_pageRanges = new PRINTPAGERANGE[16];
        }

        public PrintPlotZoomType ZoomType
        {
            get
            {
                return m_zoom;
            }
            set
            {
                m_zoom = value;
            }
        }

        public float Scale
        {
            get
            {
                return m_scale;
            }
            set
            {
                m_scale = value;
            }
        }

        public float Width { get { return m_width; } }
        public float Height { get { return m_height; } }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public PrintGraphicsDialogResult ShowPrintDialog(IWin32Window parent, PageSettings pageSettings, int nRows, int nCols, int nVisibleRows, int nVisibleCols)
        {
            if (null == parent)
            {
                throw new ArgumentNullException("parent");
            }
            if (null == pageSettings)
            {
                throw new ArgumentNullException("pageSettings");
            }

            PrinterSettings printerSettings = pageSettings.PrinterSettings;
            // Zero means not yet set, so the default is the printable paper width. PaperSize and
            // Margins are in hundredths of an inch, so a paper width of 850 with two margins of
            // 100 gives (850 - 200) / 100 = 6.5 inches.
            if (0 == m_width)
            {
                m_width = (pageSettings.PaperSize.Width - pageSettings.Margins.Left - pageSettings.Margins.Right) / 100.0f;
            }
            if (0 == m_height)
            {
                m_height = (pageSettings.PaperSize.Height - pageSettings.Margins.Top - pageSettings.Margins.Bottom) / 100.0f;
            }
            PRINTGRAPHICSDIALOG dlg = new PRINTGRAPHICSDIALOG();
            // The native structure must carry its own marshalled size.
            dlg.lStructSize = Marshal.SizeOf(typeof(PRINTGRAPHICSDIALOG));
            dlg.hwndOwner = parent.Handle;
            // Measurements are shown in inches unless the current region uses metric. SetFlag only
            // adds bits, so each false value leaves its bit clear in the new structure.
            SetFlag(!System.Globalization.RegionInfo.CurrentRegion.IsMetric, ref dlg, PGDFLAGS.PGD_UNIT_INCHES);
            SetFlag(printerSettings.Collate, ref dlg, PGDFLAGS.PGD_COLLATE);
            SetFlag(printerSettings.PrintToFile, ref dlg, PGDFLAGS.PGD_PRINTTOFILE);
            // Selection and any other range set no range flag.
            switch(printerSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_ALLPAGES;
                    break;
                case PrintRange.CurrentPage:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_CURRENTPAGE;
                    break;
                case PrintRange.SomePages:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_SOMEPAGES;
                    break;
            }
            switch (m_zoom)
            {
                case PrintPlotZoomType.AdjustTo:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_ADJUSTTO;
                    break;
                case PrintPlotZoomType.FitTo:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_FITTO;
                    break;
                case PrintPlotZoomType.FitToSheet:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_FITTOSHEET;
                    break;
                case PrintPlotZoomType.FitToSheetWidth:
                    dlg.Flags |= (uint)PGDFLAGS.PGD_FITTOSHEETWIDTH;
                    break;
            }
            dlg.nPaneCols = nCols;
            dlg.nPaneRows = nRows;
            dlg.nVisibleCols = nVisibleCols;
            dlg.nVisibleRows = nVisibleRows;
            dlg.nCopies = printerSettings.Copies;
            dlg.nPageRanges = m_nPageRanges;
            // These calls return global memory copies of the printer's device data. Those copies
            // go to the dialog and are freed in the finally block.
            dlg.hDevMode = printerSettings.GetHdevmode();
            dlg.hDevNames = printerSettings.GetHdevnames();
            dlg.scale = m_scale;
            dlg.width = m_width;
            dlg.height = m_height;
            try
            {
                // Passing the first element by ref hands the dialog the start of the range buffer,
                // and the length limits how many ranges it may write.
                int result = NativeMethods.PrintGraphicsDialog(ref dlg, ref m_pageRanges[0], m_pageRanges.Length);
                PrintGraphicsDialogResult printResult = (PrintGraphicsDialogResult)result;
                // Any other result leaves both the printer settings and this object unchanged.
                if ((PrintGraphicsDialogResult.Apply == printResult) || (PrintGraphicsDialogResult.Print == printResult))
                {
                    printerSettings.SetHdevmode(dlg.hDevMode);
                    printerSettings.SetHdevnames(dlg.hDevNames);
                    printerSettings.Copies = (short)dlg.nCopies;
                    printerSettings.Collate = GetFlag(dlg, PGDFLAGS.PGD_COLLATE);
                    printerSettings.PrintToFile = GetFlag(dlg, PGDFLAGS.PGD_PRINTTOFILE);
                    // The order of checks decides ties: if several range bits are set, AllPages
                    // wins. If none is set, PrintRange keeps its earlier value. The zoom checks
                    // below work the same way.
                    if (GetFlag(dlg, PGDFLAGS.PGD_ALLPAGES))
                    {
                        printerSettings.PrintRange = PrintRange.AllPages;
                    }
                    else if (GetFlag(dlg, PGDFLAGS.PGD_CURRENTPAGE))
                    {
                        printerSettings.PrintRange = PrintRange.CurrentPage;
                    }
                    else if (GetFlag(dlg, PGDFLAGS.PGD_SOMEPAGES))
                    {
                        printerSettings.PrintRange = PrintRange.SomePages;
                    }
                    if (GetFlag(dlg, PGDFLAGS.PGD_ADJUSTTO))
                    {
                        m_zoom = PrintPlotZoomType.AdjustTo;
                    }
                    else if (GetFlag(dlg, PGDFLAGS.PGD_FITTO))
                    {
                        m_zoom = PrintPlotZoomType.FitTo;
                    }
                    else if (GetFlag(dlg, PGDFLAGS.PGD_FITTOSHEET))
                    {
                        m_zoom = PrintPlotZoomType.FitToSheet;
                    }
                    else if (GetFlag(dlg, PGDFLAGS.PGD_FITTOSHEETWIDTH))
                    {
                        m_zoom = PrintPlotZoomType.FitToSheetWidth;
                    }
                    m_scale = dlg.scale;
                    m_width = dlg.width;
                    m_height = dlg.height;
                    m_nPageRanges = dlg.nPageRanges;
                }
                return printResult;
            }
            finally
            {
                // Runs on every path, including exceptions from the native call, so the device
                // memory is always released.
                Marshal.FreeHGlobal(dlg.hDevMode);
                Marshal.FreeHGlobal(dlg.hDevNames);
            }
        }

        private static void SetFlag(bool value, ref PRINTGRAPHICSDIALOG dlg, PGDFLAGS flag)
        {
            if (value)
            {
                dlg.Flags |= (uint)flag;
            }
        }

        /// <summary>
        /// True when any bit of the given flag is set in the structure.
        /// </summary>
        private static bool GetFlag(PRINTGRAPHICSDIALOG dlg, PGDFLAGS flag)
        {
            return 0 != ((uint)flag & dlg.Flags);
        }
    }
}
