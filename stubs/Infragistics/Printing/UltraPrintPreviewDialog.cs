// Stand-in for the Infragistics.Win.Printing print document and print preview dialog: UltraPrintDocument is a WinForms
// PrintDocument; UltraPrintPreviewDialog is a form that draws the document's pages (through the document's own print
// handlers, so no printer is needed) with print, page setup, zoom and page buttons, raising Printing and
// PageSetupDialogDisplaying (both cancellable) as the parts expect.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    /// <summary>A print document (the parts derive their own documents from it).</summary>
    public class UltraPrintDocument : PrintDocument
    {
    }

    /// <summary>The Print button of the preview was pressed; Cancel stops the dialog from printing.</summary>
    public class PrintingEventArgs : CancelEventArgs
    {
        internal PrintingEventArgs() { }
    }

    /// <summary>The page setup dialog is about to be shown; Cancel stops the preview from showing it.</summary>
    public class PageSetupDialogDisplayingEventArgs : CancelEventArgs
    {
        internal PageSetupDialogDisplayingEventArgs(PageSetupDialog dialog) { Dialog = dialog; }
        public PageSetupDialog Dialog { get; private set; }
    }

    public delegate void PageSetupDialogDisplayingEventHandler(object sender, PageSetupDialogDisplayingEventArgs e);

    /// <summary>A dialog previewing a print document.</summary>
    public class UltraPrintPreviewDialog : Form
    {
        private readonly Panel m_pagePanel;
        private readonly PictureBox m_pageBox;
        private readonly ToolStripLabel m_pageLabel;
        private readonly ToolStripComboBox m_zoom;
        private PrintDocument m_document;
        private List<Bitmap> m_pages = new List<Bitmap>();
        private int m_pageIndex;
        private bool m_pagesValid;

        public UltraPrintPreviewDialog()
        {
            Text = Resources.Customizer.GetString("PrintPreview_Caption", "Print Preview");
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;

            m_pagePanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
            m_pageBox = new PictureBox { SizeMode = PictureBoxSizeMode.StretchImage, BackColor = Color.White, Location = new Point(10, 10) };
            m_pagePanel.Controls.Add(m_pageBox);
            m_pagePanel.Resize += delegate { ShowCurrentPage(); };

            ToolStrip bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            bar.Items.Add(new ToolStripButton(Resources.Customizer.GetString("PrintPreview_Print", "Print..."), null, delegate { PrintDocument(); }));
            bar.Items.Add(new ToolStripButton(Resources.Customizer.GetString("PrintPreview_PageSetup", "Page Setup..."), null, delegate { ShowPageSetup(); }));
            bar.Items.Add(new ToolStripSeparator());
            m_zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 90 };
            m_zoom.Items.AddRange(new object[] { Resources.Customizer.GetString("PrintPreview_WholePage", "Whole page"), "50%", "75%", "100%", "150%", "200%" });
            m_zoom.SelectedIndex = 0;
            m_zoom.SelectedIndexChanged += delegate { ShowCurrentPage(); };
            bar.Items.Add(m_zoom);
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add(new ToolStripButton("|<", null, delegate { ShowPage(0); }));
            bar.Items.Add(new ToolStripButton("<", null, delegate { ShowPage(m_pageIndex - 1); }));
            m_pageLabel = new ToolStripLabel();
            bar.Items.Add(m_pageLabel);
            bar.Items.Add(new ToolStripButton(">", null, delegate { ShowPage(m_pageIndex + 1); }));
            bar.Items.Add(new ToolStripButton(">|", null, delegate { ShowPage(m_pages.Count - 1); }));
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add(new ToolStripButton(Resources.Customizer.GetString("PrintPreview_Close", "Close"), null, delegate { Close(); }));
            Controls.Add(m_pagePanel);
            Controls.Add(bar);
        }

        /// <summary>The document previewed.</summary>
        public PrintDocument Document
        {
            get { return m_document; }
            set
            {
                m_document = value;
                m_pagesValid = false;
                if (IsHandleCreated) InvalidatePreview();
            }
        }

        public event EventHandler<PrintingEventArgs> Printing;
        public event PageSetupDialogDisplayingEventHandler PageSetupDialogDisplaying;

        protected virtual void OnPrinting(PrintingEventArgs e) { if (Printing != null) Printing(this, e); }
        protected virtual void OnPageSetupDialogDisplaying(PageSetupDialogDisplayingEventArgs e) { if (PageSetupDialogDisplaying != null) PageSetupDialogDisplaying(this, e); }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Centred on a smaller owner the dialog could start above or left of the screen.
            Rectangle area = Screen.FromControl(this).WorkingArea;
            if (Top < area.Top) Top = area.Top;
            if (Left < area.Left) Left = area.Left;
            if (!m_pagesValid) InvalidatePreview();
        }

        /// <summary>Generates the preview pages again (after the document or page settings changed).</summary>
        public void InvalidatePreview()
        {
            foreach (Bitmap page in m_pages) page.Dispose();
            m_pages = m_document != null ? PageRenderer.Render(m_document) : new List<Bitmap>();
            m_pagesValid = true;
            ShowPage(Math.Min(m_pageIndex, Math.Max(0, m_pages.Count - 1)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Bitmap page in m_pages) page.Dispose();
                m_pages.Clear();
            }
            base.Dispose(disposing);
        }

        private void PrintDocument()
        {
            PrintingEventArgs e = new PrintingEventArgs();
            OnPrinting(e);
            if (e.Cancel || m_document == null) return;
            try
            {
                using (PrintDialog dialog = new PrintDialog { Document = m_document, UseEXDialog = true })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                }
                m_document.Print();
                DialogResult = DialogResult.OK;
            }
            catch (InvalidPrinterException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowPageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { Document = m_document })
            {
                PageSetupDialogDisplayingEventArgs e = new PageSetupDialogDisplayingEventArgs(dialog);
                OnPageSetupDialogDisplaying(e);
                if (e.Cancel || m_document == null) return;
                try
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) InvalidatePreview();
                }
                catch (InvalidPrinterException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ShowPage(int index)
        {
            m_pageIndex = Math.Max(0, Math.Min(index, m_pages.Count - 1));
            ShowCurrentPage();
        }

        private void ShowCurrentPage()
        {
            if (m_pageLabel == null) return;
            Bitmap page = m_pages.Count > 0 ? m_pages[m_pageIndex] : null;
            m_pageLabel.Text = string.Format(Resources.Customizer.GetString("PrintPreview_Page", "Page {0} of {1}"),
                m_pages.Count > 0 ? m_pageIndex + 1 : 0, m_pages.Count);
            m_pageBox.Image = page;
            if (page == null) { m_pageBox.Size = Size.Empty; return; }
            double zoom;
            if (m_zoom.SelectedIndex <= 0)
            {
                Size room = m_pagePanel.ClientSize;
                zoom = Math.Min((room.Width - 20) / (double)page.Width, (room.Height - 20) / (double)page.Height);
            }
            else zoom = int.Parse(((string)m_zoom.SelectedItem).TrimEnd('%')) / 100.0;
            zoom = Math.Max(zoom, 0.05);
            m_pageBox.Size = new Size((int)(page.Width * zoom), (int)(page.Height * zoom));
            m_pageBox.Location = new Point(Math.Max(10, (m_pagePanel.ClientSize.Width - m_pageBox.Width) / 2), 10);
        }
    }

    /// <summary>Draws the pages of a print document into bitmaps (one pixel per hundredth of an inch), calling the
    /// document's own print handlers, so a preview needs no installed printer.</summary>
    internal static class PageRenderer
    {
        private const int MaxPages = 1000;
        private static readonly BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        internal static List<Bitmap> Render(PrintDocument document)
        {
            List<Bitmap> pages = new List<Bitmap>();
            PageSettings settings = (PageSettings)document.DefaultPageSettings.Clone();
            PrintEventArgs begin = new PrintEventArgs();
            Call(document, "OnBeginPrint", begin);
            if (begin.Cancel) return pages;
            try
            {
                bool more = true;
                while (more && pages.Count < MaxPages)
                {
                    QueryPageSettingsEventArgs query = new QueryPageSettingsEventArgs((PageSettings)settings.Clone());
                    Call(document, "OnQueryPageSettings", query);
                    if (query.Cancel) break;
                    PageSettings page = query.PageSettings;
                    Rectangle bounds = PageBounds(page);
                    Margins m = PageMargins(page);
                    Rectangle margins = new Rectangle(m.Left, m.Top, Math.Max(1, bounds.Width - m.Left - m.Right), Math.Max(1, bounds.Height - m.Top - m.Bottom));
                    Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
                    bitmap.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        g.PageUnit = GraphicsUnit.Pixel;
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        PrintPageEventArgs e = new PrintPageEventArgs(g, margins, new Rectangle(Point.Empty, bounds.Size), page);
                        Call(document, "OnPrintPage", e);
                        if (e.Cancel) { bitmap.Dispose(); break; }
                        more = e.HasMorePages;
                    }
                    pages.Add(bitmap);
                }
            }
            finally
            {
                Call(document, "OnEndPrint", new PrintEventArgs());
            }
            return pages;
        }

        /// <summary>The page size in hundredths of an inch, turned for landscape; letter size when no printer can tell.</summary>
        private static Rectangle PageBounds(PageSettings page)
        {
            int width = 850, height = 1100;
            bool landscape = false;
            try
            {
                PaperSize size = page.PaperSize;
                if (size != null && size.Width > 0 && size.Height > 0) { width = size.Width; height = size.Height; }
            }
            catch (InvalidPrinterException) { }
            try { landscape = page.Landscape; }
            catch (InvalidPrinterException) { }
            return landscape ? new Rectangle(0, 0, height, width) : new Rectangle(0, 0, width, height);
        }

        /// <summary>The page margins; an inch each when no printer can tell.</summary>
        private static Margins PageMargins(PageSettings page)
        {
            try { return page.Margins; }
            catch (InvalidPrinterException) { return new Margins(100, 100, 100, 100); }
        }

        private static void Call(PrintDocument document, string method, EventArgs e)
        {
            MethodInfo mi = typeof(PrintDocument).GetMethod(method, Flags, null, new[] { e.GetType() }, null);
            try
            {
                mi.Invoke(document, new object[] { e });
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}

namespace Infragistics.Win.Printing.Resources
{
    using System.Collections.Generic;

    /// <summary>Replaces the texts the print preview shows (by key).</summary>
    public static class Customizer
    {
        private static readonly Dictionary<string, string> s_strings = new Dictionary<string, string>();

        public static void SetCustomizedString(string key, string value)
        {
            if (key == null) return;
            lock (s_strings) s_strings[key] = value;
        }

        internal static string GetString(string key, string defaultText)
        {
            string text;
            lock (s_strings) return s_strings.TryGetValue(key, out text) && text != null ? text : defaultText;
        }
    }
}
