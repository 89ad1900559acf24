/*
 * Opens the output file, measures the target size against a reference control's DPI, and hands out
 * a Graphics for callers to draw on until Dispose writes and closes everything. The order in
 * Dispose matters. The Graphics is released first so that recording finishes, then the bitmap is
 * saved into the still-open stream, and only then are the metafile and the stream closed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Wraps an EMF+ dual metafile written to a file, with a Graphics object for drawing and pixel
    /// bounds taken from a size in inches. Mono's System.Drawing (libgdiplus) records nothing into a
    /// metafile; there the drawing goes to a bitmap of the same size, written to the file as PNG.
    /// </summary>
    internal class MetafileWrap : IDisposable
    {
        //Members
        private Stream m_stream;
        private Metafile m_metafile;
        private Graphics m_graphics;
        private Rectangle m_bounds;
        private Bitmap m_bitmap;
        /// <summary>
        /// Checked once per process: the Mono.Runtime type exists only under the Mono runtime.
        /// </summary>
        private static readonly bool s_canRecordMetafile = Type.GetType("Mono.Runtime") == null;

        internal MetafileWrap(string outputFile, Control referenceControl, SizeF sizeInches)
        {
            // FileMode.Create truncates an existing file of the same name.
            m_stream = new FileStream(outputFile, FileMode.Create, FileAccess.Write);

            using (Graphics controlGraphics = referenceControl.CreateGraphics())
            {
                // Pixels are inches times DPI; 4 × 3 inches at 96 DPI gives 384 × 288.
                float width = sizeInches.Width * controlGraphics.DpiX;
                float height = sizeInches.Height * controlGraphics.DpiY;
                m_bounds = new Rectangle(0, 0, (int)Math.Round(width), (int)Math.Round(height));
                if (!s_canRecordMetafile)
                {
                    // Math.Max keeps the bitmap at least 1 × 1, because Bitmap rejects a zero
                    // width or height.
                    m_bitmap = new Bitmap(Math.Max(1, m_bounds.Width), Math.Max(1, m_bounds.Height));
                    m_graphics = Graphics.FromImage(m_bitmap);
                    return;
                }

                // The metafile takes its reference resolution from the control's device context.
                // The finally block releases the HDC before controlGraphics is disposed, even if
                // the Metafile constructor throws.
                IntPtr hdc = controlGraphics.GetHdc();
                try
                {
                    // The frame uses the unrounded float sizes, while Bounds holds the rounded
                    // integers.
                    m_metafile = new Metafile(m_stream,
                        hdc,
                        new RectangleF(0, 0, width, height),
                        MetafileFrameUnit.Pixel,
                        EmfType.EmfPlusDual);
                }
                finally
                {
                    controlGraphics.ReleaseHdc(hdc);
                }
            }
            m_graphics = Graphics.FromImage(m_metafile);
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (m_graphics != null)
            {
                // Releasing the Graphics first ends recording, so the metafile content is complete
                // before it is disposed.
                m_graphics.Dispose();
                m_graphics = null;
            }
            if (m_bitmap != null)
            {
                // The PNG is written only here, so the file stays empty until Dispose runs.
                m_bitmap.Save(m_stream, ImageFormat.Png);
                m_bitmap.Dispose();
                m_bitmap = null;
            }
            if (m_metafile != null)
            {
                m_metafile.Dispose();
                m_metafile = null;
            }
            if (m_stream != null)
            {
                m_stream.Close();
                m_stream = null;
            }
        }

        #endregion

        #region Properties
        
        internal Graphics Graphics { get { return m_graphics; } }
        /// <summary>
        /// The rectangle starts at 0,0 and is measured in pixels at the reference control's DPI.
        /// </summary>
        internal Rectangle Bounds { get { return m_bounds; } }
        #endregion
    }
}
