using System;
using System.Diagnostics;
using System.Windows.Forms;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.GUI.Plot;


namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// The base class of plot export settings.
	/// </summary>
	public class ExportPlotBase : IExportPlotParameters
	{
		private const string CatBase = "ExportPlotBase";
		private const string CatError = "[ERROR] ExportPlotBase";

		protected string			m_filePath;
		protected bool				m_allPanes = true;
		protected PrintPlotFitType	m_fitType;
		protected float				m_zoom = 1.0f;
		protected SizeF				m_pageSize = new SizeF( 5.0f, 5.0f );
		protected ImageFormat		m_imageFormat = ImageFormat.Bmp;

		public ExportPlotBase()
		{
		}

		public ExportPlotBase( IExportPlotParameters parameters )
		{
			m_filePath		= parameters.FilePath;
			m_allPanes		= parameters.AllPanes;
			m_fitType		= parameters.FitType;
			m_zoom			= parameters.Zoom;
			m_pageSize		= parameters.PageSize;
			m_imageFormat	= parameters.ImageFormat;
		}

		/// <summary>
		/// The path and file name to which the file should be exported.
		/// </summary>
		public string FilePath
		{
			get { return m_filePath; }
			set { m_filePath = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to export all panes.
		/// </summary>
		public bool AllPanes
		{
			get { return m_allPanes; }
			set { m_allPanes = value; }
		}


		/// <summary>
		//  The fit type.
		/// </summary>
		public PrintPlotFitType FitType
		{
			get { return m_fitType; }
			set { m_fitType = value; }
		}

		/// <summary>
		/// The zoom factor.
		/// </summary>
		public float Zoom
		{
			get { return m_zoom; }
			set { m_zoom = value; }
		}

		/// <summary>
		/// The page size in inches to be used for scaling the plot.
		/// </summary>
		public SizeF PageSize
		{
			get { return m_pageSize; }
			set { m_pageSize = value; }
		}
				
		/// <summary>
		/// The image format to use if exporting is being performed from the front panel.
		/// </summary>
		/// <remarks>
		/// The range of possible values is
		/// <see cref="ImageFormat.Bmp"/>, <see cref="ImageFormat.Emf"/>.
		/// </remarks>
		public ImageFormat ImageFormat
		{
			get { return m_imageFormat; }
			set { m_imageFormat = value; }
		}
		
		public DialogResult ShowDialog( IWin32Window parent )
		{ return DialogResult.Cancel; }

		public void Export(PlotControl control)
		{
			if (m_filePath == null)
				return;

			Image image = null;
			Graphics g = null;
			Stream stream = null;
			Matrix matrixSave = null;
			Matrix matrix2 = null;
			Pane pane = null;

			if (!m_allPanes)
			{
				foreach (Pane p in control.Panes)
				{
					if (p.Selected)
					{
						pane = p;
						break;
					}
				}
			}
			Rectangle plotExtent = control.ClientRectangle;

			try
			{
				//	determine image dimension and sizing
				Size sizeImage = Size.Empty;
				Size sizePlot = Size.Empty;

				float	scale = 1.0f;

				switch (m_fitType)
				{
					case PrintPlotFitType.Zoom:
						scale = m_zoom;
						if (m_allPanes)
						{
							// Example: a 400 pixel wide extent at zoom 1.5 gives 600 plus 0.5,
							// rounded to 600 or 601 pixels.
							sizeImage.Width = (int) Math.Round( (float) plotExtent.Width * scale + 0.5F );
							sizeImage.Height = (int) Math.Round( (float) plotExtent.Height * scale + 0.5F );
							sizePlot = plotExtent.Size;
						}
						else
						{
							// Only reached with AllPanes false; if no pane is selected, pane is
							// null here and this line throws, which the catch below traces and
							// rethrows.
							sizeImage.Width = (int) Math.Round( (float) pane.Width * scale + 0.5F );							
							sizeImage.Height = (int) Math.Round( (float) pane.Height * scale + 0.5F );
							sizePlot = new Size( pane.Width, pane.Height );
						}

						break;

					case PrintPlotFitType.FitToPage:
						Graphics gScreen = control.CreateGraphics();
						try
						{
							// Page inches times screen DPI gives pixels; a 5 inch page at 96 DPI
							// yields a 480 pixel image, and the plot is drawn at that same size
							// with scale left at 1.
							sizeImage.Width = (int) Math.Round( (float) m_pageSize.Width * gScreen.DpiX + 0.5F );
							sizeImage.Height = (int) Math.Round( (float) m_pageSize.Height * gScreen.DpiY + 0.5F );
							sizePlot = sizeImage;
						}
						finally
						{
							gScreen.Dispose();
						}
						break;

					default:
						// Any other fit type exports nothing and creates no file.
						return;
				}
			
				// ImageFormat has no value equality beyond its Guid, so this compares against the
				// shared Emf instance.
				if ( m_imageFormat == ImageFormat.Emf )
				{
					// The metafile records into this stream, so the stream must stay open until
					// the image is disposed in the finally block.
					stream = new FileStream( m_filePath, FileMode.Create, FileAccess.Write );
					Graphics	gControl = control.CreateGraphics();
					try
					{
						// The reference device context sets the metafile resolution; it is
						// released right after construction because the metafile does not need it
						// afterwards.
						IntPtr hDC = gControl.GetHdc();
						try		{ image = new Metafile( stream, hDC, new Rectangle( 0, 0, sizeImage.Width, sizeImage.Height ), MetafileFrameUnit.Pixel ); }
						finally { gControl.ReleaseHdc( hDC ); }
					}
					finally { gControl.Dispose(); }
				}
				else
					image = new Bitmap(sizeImage.Width, sizeImage.Height);

				if (image != null)
				{
					g = Graphics.FromImage(image);
					// The transform is only touched when scaling, so a zoom of 1 draws directly in
					// image pixels.
					if (1.0 != scale)
					{
						matrixSave = g.Transform;
						matrix2 = matrixSave.Clone();
						matrix2.Scale(scale, scale);
						g.Transform = matrix2;
					}
				}

				if (g != null)
				{
					// The plot is drawn at its unscaled size and the transform enlarges it to fill
					// the image.
					if (m_allPanes)
						control.DrawPageTo(g, new Rectangle(0, 0, sizePlot.Width, sizePlot.Height));
					else

						pane.DrawTo(g, 0, 0, sizePlot.Width, sizePlot.Height);

					if (matrixSave != null)
						g.Transform = matrixSave;

					if (matrix2 != null)
					{
						matrix2.Dispose();
						matrix2 = null;
					}
					// Disposing the graphics before saving flushes pending drawing into the bitmap
					// or metafile.
					g.Dispose();
					g = null;
				}

				// Only bitmaps are saved here; a metafile is already written to its stream as it
				// is drawn.
				if (image is Bitmap)
					image.Save(m_filePath, m_imageFormat);
			}
			catch (System.Exception e)
			{
				Trace.WriteLineIf(ts.TraceError, e, CatError);
				throw;
			}
			finally
			{
				// Reached with g set only when drawing failed, since the normal path clears it.
				if (g != null)
				{
					if (matrixSave != null)
						g.Transform = matrixSave;
					g.Dispose();
				}
				if (matrix2 != null)
					matrix2.Dispose();
				// Disposing the metafile completes it before the stream is closed.
				if (image != null)
					image.Dispose();
				if (stream != null)
					stream.Close();
			}
		}

		void IExportPlotParameters.ReadFromConfiguration()
		{
			_ReadFromConfiguration();
		}

		void IExportPlotParameters.SaveToConfiguration()
		{
			_SaveToConfiguration();
		}

		/// <summary>
		/// Read the current settings from the application configuration.
		/// </summary>
		/// <remarks>
		/// If the subclass implements IConfigurationSectionHandler, then
		/// it must match the section name in the config to get these values.
		/// </remarks>
		protected virtual void _ReadFromConfiguration()
		{
		}

		/// <summary>
		/// Save the current settings to the application configuration.
		/// </summary>
		/// <remarks>
		/// If the subclass implements IConfigurationSectionHandler, then
		/// it must match the section name in the config to save these values.
		/// </remarks>
		protected virtual void _SaveToConfiguration()
		{
		}

	}
}
