/*
 * Shows an 800×600 borderless window that moves an embedded picture across a gradient background,
 * first upward and then leftward, repeating. OnLoad decodes the picture, places the window at the
 * point given to SetLocation and starts a timer. Each tick moves a shared offset one pixel and
 * requests a repaint, and OnPaintBackground draws from that offset. A mouse press or Escape sets
 * DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Borderless window that scrolls an embedded picture over a gradient background.
    /// </summary>
    public partial class Metiscr : System.Windows.Forms.Form
    {
        public Metiscr()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
       }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The stream is closed after the bitmap because a GDI+ Bitmap built from a stream
            // needs that stream open for the bitmap's whole lifetime.
            if (disposing)
            {
                if (m_timer != null)
                {
                    m_timer.Dispose();
                    m_timer = null;
                }
                if (m_bitmap != null)
                {
                    m_bitmap.Dispose();
                    m_bitmap = null;
                }
                if (m_stream != null)
                {
                    m_stream.Close();
                    m_stream = null;
                }
            }
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(292, 246);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Metiscr";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The values are read only in OnLoad, so this must be called before the form is shown;
        /// later calls do not move the window.
        /// </summary>
        internal void SetLocation(int x, int y)
        {
            m_x = x;
            m_y = y;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            byte[] data = System.Convert.FromBase64String(imgdata);
            // The stream is stored rather than disposed here because m_bitmap reads from it until
            // Dispose.
            m_stream = new System.IO.MemoryStream(
                data, false);
            m_bitmap = new Bitmap(m_stream);
            // Replaces the designer's 292×246 size, and all scrolling limits below derive from
            // this size.
            this.ClientSize = new Size(800, 600);
            this.Location = new Point(m_x, m_y);
            m_vert = true;
            // Starting at the client height puts the picture's top edge at the bottom of the
            // window, so it enters from below.
            m_pos = this.ClientSize.Height;
            m_timer = new Timer();
            m_timer.Interval = 5;   // in milliseconds
            m_timer.Tick += new EventHandler(this.OnTimerTick);
            m_timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e) 
        { 
            // Limits use the client size, not the picture size; at 800×600 the vertical pass runs
            // from 600 down to -601, then the horizontal pass runs from 800 down to -801, then it
            // restarts.
            m_pos--;
            if (m_vert)
            {
                if (m_pos < -this.ClientSize.Height)
                {
                    m_pos = this.ClientSize.Width;
                    m_vert = false;
                }
            }
            else if (m_pos < -this.ClientSize.Width)
            {
                m_pos = this.ClientSize.Height;
                m_vert = true;
            }
            // No controls draw anything, so all painting happens in OnPaintBackground.
            this.Invalidate();
        } 

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Size rect = this.ClientSize;
            using (Brush brush = new LinearGradientBrush(new Point(
                0, 0),
                new Point(rect.Width, rect.Height),
                Color.FromArgb(255, 0, 78, 152),
                Color.FromArgb(255, 0, 134, 255)))
            {
                pevent.Graphics.FillRectangle(brush, new Rectangle(
                    0, 0, rect.Width, rect.Height));
            }
            pevent.Graphics.DrawImage(
                m_bitmap, 
                m_vert ? 0 : m_pos, 
                m_vert ? m_pos : 0);
            using (Brush brush = new LinearGradientBrush(
                new Point(0, 0),
                new Point(rect.Width, rect.Height),
                Color.FromArgb(128, 255, 251, 240),
                Color.FromArgb(32, 255, 251, 240)))
            {
                // The offsets reduce to -m_pos, so the translucent overlay moves opposite to the
                // picture; with m_pos 100 vertically, the picture is at y=100 and the overlay at
                // y=-100.
                pevent.Graphics.FillRectangle(brush, new Rectangle(
                    m_vert ? 0 : rect.Width - m_pos - rect.Width,
                    m_vert ? rect.Height - m_pos - rect.Height : 0,
                    rect.Width,
                    rect.Height));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown (e);
            // Setting DialogResult closes the form when it was opened with ShowDialog, and any
            // mouse button does this.
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown (e);
            if (Keys.Escape == e.KeyCode)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
