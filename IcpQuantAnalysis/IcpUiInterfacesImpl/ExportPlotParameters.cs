/*
 * Holds the settings for saving a plot as an image file and performs that save. The values can be
 * copied from another IExportPlotParameters, or loaded from and stored to UIConfiguration. Export
 * then renders either the whole plot control or its first selected pane into a bitmap or an EMF
 * metafile. The fit type decides the image size: Zoom scales the on-screen size by the zoom factor
 * and applies the same factor as a drawing transform, while Page converts the page size from
 * inches to pixels at the control's screen resolution. Deriving from MarshalByRefObject lets the
 * object be used by reference across application-domain boundaries.
 */
#pragma warning disable 1634, 1691

using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Parameters to export plot.
    /// </summary>
    public class ExportPlotParameters : MarshalByRefObject, IExportPlotParameters
    {
        #region IExportPlotParameters Members
        #region Field
        /// <summary>
        /// Category text passed to the trace call when Export fails.
        /// </summary>
        private const string CatError = "[ERROR] ExportPlot";

        /// <summary>
        /// Defaults for the parameterless constructor are the whole plot, no scaling, a 5 by 5 page
        /// and BMP output. m_fitType keeps its enum default, and m_filePath stays null, which makes
        /// Export return without writing anything.
        /// </summary>
        private string m_filePath;
        private bool m_allPanes = true;
        private PrintPlotFitType m_fitType;
        private float m_zoom = 1.0F;
        private SizeF m_pageSize = new SizeF(5.0F, 5.0F);
        private ImageFormat m_imageFormat = ImageFormat.Bmp;
        #endregion // Field

        #region Constructor
        /// <summary>
        /// Do NOT use.
        /// </summary>
        public ExportPlotParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportPlotParameters"/> class.
        /// </summary>
        /// <param name="parameters">The parameters to duplicate.</param>
        /// <exception cref="ArgumentNullException">parameters is null.</exception>
        public ExportPlotParameters(IExportPlotParameters parameters)
        {
            if (null == parameters)
            {
                throw new ArgumentNullException("parameters");
            }
            // All six values are copied, FilePath included, so the copy exports to the same file
            // unless that path is changed.
            m_filePath = parameters.FilePath;
            m_allPanes = parameters.AllPanes;
            m_fitType = parameters.FitType;
            m_zoom = parameters.Zoom;
            m_pageSize = parameters.PageSize; 
            m_imageFormat = parameters.ImageFormat;
        }
        #endregion // Constructor

        #region Properties

        #region FilePath
        /// <summary>
        /// Gets/Sets the path of the file to export to.
        /// </summary>
        /// <value>The path of the file to export to.</value>
        public string FilePath
        {
            get { return this.m_filePath; }
            set { this.m_filePath = value; }
        }

        #endregion // FilePath

        #region AllPanes
        /// <summary>
        /// Gets/Sets whether to export all panes or Spectrum/Chromatogram pane only.
        /// </summary>
        /// <value>
        /// true to export all panes.
        /// false to export Spectrum/Chromatogram pane only.
        /// </value>
        public bool AllPanes
        {
            get { return this.m_allPanes; }
            set { this.m_allPanes = value; }
        }

        #endregion // AllPanes

        #region FitType
        /// <summary>
        /// Gets/Sets the fit type of exporting plot.
        /// </summary>
        /// <value>The fit type of exporting plot.</value>
        public PrintPlotFitType FitType
        {
            get { return this.m_fitType; }
            set { this.m_fitType = value; }
        }

        #endregion // FitType

        #region Zoom
        /// <summary>
        /// Gets/Sets the zoom multiplier for "Fit to Zoom" mode.
        /// </summary>
        /// <value>The zoom multiplier for "Fit to Zoom" mode.</value>
        public float Zoom
        {
            // Read by Export only in Zoom mode; in Page mode the drawing is not scaled.
            get { return this.m_zoom; }
            set { this.m_zoom = value; }
        }
        #endregion // Zoom 

        #region PageSize
        /// <summary>
        /// Gets/Sets the size of page for "Fit a Page" mode.
        /// </summary>
        /// <value>The size of page for "Fit a Page" mode.</value>
        public SizeF PageSize
        {
            // Multiplied by the control's DPI in Page mode, so its units are inches; the 5 by 5
            // default at 96 DPI gives 5 × 96 = 480, and 480.5 rounds to 480 pixels per side.
            get { return this.m_pageSize; }
            set { this.m_pageSize = value; }
        }
        #endregion // PageSize

        #region ImageFormat
        /// <summary>
        /// Gets/Sets the format of the image to export.
        /// </summary>
        /// <value>The format of the image to export.</value>
        public ImageFormat ImageFormat
        {
            get { return this.m_imageFormat; }
            set { this.m_imageFormat = value; }
        }
        #endregion // ImageFormat

        #endregion // Properties

        #region Methods

        #region Export
        /// <summary>
        /// Export the specified plot control using exporting parameters.
        /// </summary>
        /// <exception cref="ArgumentNullException">plot is null.</exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public void Export(PlotControl control)
        {
            if (null == control)
            {
                throw new ArgumentNullException("control");
            }

            // A null FilePath makes Export return quietly without creating any file.
            string path = this.m_filePath;
            if (null == path)
            {
                return;
            }

            Image image = null;
            Graphics graphic = null;
            Stream stream = null;
            Matrix savedTransform = null;
            Matrix transform = null;
            Pane pane = null;

            // With AllPanes false, the first pane marked Selected is used; the later size and
            // drawing steps use that pane, so one must be selected.
            if (false == this.m_allPanes)
            {
                foreach (Pane i in control.Panes)
                {
                    if (i.Selected)
                    {
                        pane = i;
                        break;
                    }
                }
            }

            // The control's client area is the on-screen size that Zoom mode scales when exporting
            // all panes.
            Rectangle plotBounds = control.ClientRectangle;

            try
            {
                Size imageSize = Size.Empty;
                Size printSize = Size.Empty; 
                float zoom = 1.0F;

                switch (this.m_fitType)
                {
                    case PrintPlotFitType.Zoom:
                        zoom = this.m_zoom;

                        if (this.m_allPanes)
                        {
                            // Adding 0.5 before rounding nudges the size up: 410 pixels at zoom
                            // 1.25 gives 512.5 + 0.5 = 513. printSize stays the unscaled size,
                            // because the zoom transform set below enlarges the drawing to fill
                            // the larger image.
                            imageSize.Width = (int)Math.Round(plotBounds.Width * zoom + 0.5F);
                            imageSize.Height = (int)Math.Round(plotBounds.Height * zoom + 0.5F);
                            printSize = plotBounds.Size;
                        }
                        else
                        {
                            imageSize.Width = (int)Math.Round(pane.Width * zoom + 0.5F);
                            imageSize.Height = (int)Math.Round(pane.Height * zoom + 0.5F);
                            printSize = new Size(pane.Width, pane.Height);
                        }
                        break;
                    case PrintPlotFitType.Page:
                        using (Graphics graphics = control.CreateGraphics())
                        {
                            // Page mode ignores the on-screen size: inches times the screen DPI
                            // gives pixels. Zoom stays 1, so no transform is applied and the page
                            // is drawn at the full image size.
                            imageSize.Width = (int)Math.Round(this.m_pageSize.Width * graphics.DpiX + 0.5F);
                            imageSize.Height = (int)Math.Round(this.m_pageSize.Height * graphics.DpiY + 0.5F);
                            printSize = imageSize;
                        }
                        break;
                    default:
                        // Only Zoom and Page produce an image; any other fit type leaves the
                        // method before a file or image is created.
                        return; // won't be here.
                }

                // For EMF, the metafile is created over a new file stream, overwriting any
                // existing file, with the control's device context as its reference. The handle is
                // released as soon as the metafile exists, and the file is finished when image and
                // stream are disposed in finally.
                if (ImageFormat.Emf.Equals(this.m_imageFormat))
                {
                    stream = new FileStream(path, FileMode.Create, FileAccess.Write);
                    using (Graphics graphics = control.CreateGraphics())
                    {
                        IntPtr hdc = graphics.GetHdc();
                        try
                        {
                            image = new Metafile(stream, hdc, new Rectangle(0, 0, imageSize.Width, imageSize.Height), MetafileFrameUnit.Pixel);
                        }
                        finally
                        {
                            graphics.ReleaseHdc(hdc);
                        }
                    }
                }
                else
                {
                    // Other formats draw into an in-memory bitmap of the computed size, which is
                    // saved at the end.
                    image = new Bitmap(imageSize.Width, imageSize.Height);
                }

                if (null != image)
                {
                    graphic = Graphics.FromImage(image);

                    // The transform changes only when zoom differs from 1, and the original is
                    // kept so it can be put back before the Graphics is released.
                    if (1.0F != zoom)
                    {
                        savedTransform = graphic.Transform;
                        transform = savedTransform.Clone();
                        transform.Scale(zoom, zoom);
                        graphic.Transform = transform;
                    }
                }

                if (null != graphic)
                {
                    if (this.m_allPanes)
                    {
                        // Both draw calls receive the unscaled printSize; with the zoom transform
                        // applied, the output covers the whole imageSize.
                        control.DrawPageTo(graphic, new Rectangle(0, 0, printSize.Width, printSize.Height));
                    }
                    else
                    {
                        pane.DrawTo(graphic, 0, 0, printSize.Width, printSize.Height);
                    }

                    if (null != savedTransform)
                    {
                        graphic.Transform = savedTransform;
                    }

                    // Graphics and transform are disposed here and set to null, so the finally
                    // block does not release them a second time.
                    if (null != transform)
                    {
                        transform.Dispose();
                        transform = null;
                    }

                    graphic.Dispose();
                    graphic = null;
                }

                // Only a bitmap is written with Image.Save; a metafile has already been recorded
                // into the file stream.
                if (image is Bitmap)
                {
                    image.Save(path, this.m_imageFormat);
                }
            }
            catch (Exception e)
            {
                // The failure is traced under CatError and rethrown unchanged, so callers still
                // see it once the finally block has released everything.
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                // Releases whatever was created before a failure, and closes the stream last,
                // after the metafile writing into it has been disposed.
                if (null != graphic)
                {
                    if (null != savedTransform)
                    {
                        graphic.Transform = savedTransform;
                    }
                    graphic.Dispose();
                }
                if (null != transform)
                {
                    transform.Dispose();
                }
                if (null != image)
                {
                    image.Dispose();
                }
                if (null != stream)
                {
                    stream.Close();
                }
            }
        }
        #endregion // Export

        #region ReadFromConfiguration
        /// <summary>
        /// Read the export plot parameters from <see cref="UIConfiguration"/>.
        /// </summary>
        public void ReadFromConfiguration()
        {
            // Loads every setting except FilePath, which keeps its current value.
            this.m_allPanes = UIConfiguration.ExportGraphicsAllPanes;
            // The fit type is stored as a single flag: true means Page, false means Zoom.
            this.m_fitType = UIConfiguration.ExportGraphicsFitToPage ? PrintPlotFitType.Page : PrintPlotFitType.Zoom;
            this.m_zoom = UIConfiguration.ExportGraphicsScale;
            this.m_pageSize = new SizeF(UIConfiguration.ExportGraphicsPageWidth, UIConfiguration.ExportGraphicsPageHeight);
            
            this.m_imageFormat = UIConfiguration.ExportGraphicsImageFormat;
        }
        #endregion // ReadFromConfiguration

        #region SaveToConfiguration
        /// <summary>
        /// Save this export plot parameters to <see cref="UIConfiguration"/>.
        /// </summary>
        public void SaveToConfiguration()
        {
            UIConfiguration.ExportGraphicsAllPanes = this.m_allPanes;
            // Any fit type other than Page is saved as false and comes back from
            // ReadFromConfiguration as Zoom.
            UIConfiguration.ExportGraphicsFitToPage = PrintPlotFitType.Page == this.m_fitType;
            UIConfiguration.ExportGraphicsScale = this.m_zoom;
            UIConfiguration.ExportGraphicsPageWidth = this.m_pageSize.Width;
            UIConfiguration.ExportGraphicsPageHeight = this.m_pageSize.Height;
            UIConfiguration.ExportGraphicsImageFormat = this.m_imageFormat;
        }
        #endregion // SaveToConfiguration

        #endregion // Methods

        #endregion // IExportPlotParameters Members
    }
}
