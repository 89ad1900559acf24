/*
 * Shows the native export-graphics file dialog and copies the user's choices back into an
 * IExportPlotParameters. ShowDialog collects image formats into a list, which sets the filter
 * order, and into a GUID-keyed map. It turns the list into a pipe-separated filter string and
 * fills the EXPORTGRAPHICSFILEDIALOG struct with the current zoom, page size, screen DPI and
 * option flags. When the dialog returns true, it decodes the flags and the filter index into the
 * parameters, appends the format's extension where needed, and saves the folder and size units to
 * UIConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI;
using p = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class ExportPlotDialog
    {
		#region Nested Type
		/// <summary>
		/// Holds one image format's GUID, its display description and its semicolon-separated
		/// wildcard extension list, which is shown in the dialog filter.
		/// </summary>
		private class ImageFormatInfo
		{
			private Guid	m_formatId;
			private string	m_description;
			private string	m_extention;

			internal ImageFormatInfo( ImageCodecInfo codec )
			{
				m_formatId		= codec.FormatID;
				m_description	= codec.FormatDescription;
				m_extention		= codec.FilenameExtension;
			}

			internal ImageFormatInfo( Guid formatId, string description, string extension )
			{
				m_formatId		= formatId;
				m_description	= description;
				m_extention		= extension;
			}

			internal Guid FormatId
			{
				get { return m_formatId; }
			}

			internal string Description
			{
				get { return m_description; }
			}

			internal string Extension
			{
				get { return m_extention; }
				set { m_extention = value; }
			}

			/// <summary>
			/// Get default extention which begins with '.'
			/// </summary>
			internal string GetDefaultExtention()
			{
				if ( m_extention == null )
				{
					return string.Empty;
				}
				else
				{
					// Only the first entry counts as the default, with its leading asterisk
					// removed; a list such as "*.TIF;*.TIFF" yields ".TIF".
					string[] exts = m_extention.Split( ';' );
					if ( exts.Length == 0 )
					{
						return string.Empty;
					}
					else
					{
						string trimed = exts[0];
						return trimed.TrimStart( '*' );
					}
				}
			}

			/// <summary>
			/// Appends the default extension when the path has none or a different one, compared
			/// without regard to case. With default ".PNG", "plot" becomes "plot.PNG", "plot.txt"
			/// becomes "plot.txt.PNG" and "plot.png" stays as it is; a null path is returned
			/// unchanged.
			/// </summary>
			internal string SetExtension( string filePath )
			{
				if ( filePath != null )
				{
					string specified = Path.GetExtension( filePath );
					string defExt = GetDefaultExtention();

					if ( specified == null || specified.Length == 0 )
					{
						if ( defExt != null )
						{
							filePath += defExt;
						}
					}
					else if ( !string.Equals( specified, defExt, StringComparison.OrdinalIgnoreCase ) && defExt != null )
					{
						filePath += defExt;
					}
				}

				return filePath;
			}
		}
		#endregion Nested Type

		private ExportPlotDialog()
		{
		}

		/// <summary>
		/// Show export plot dialog.
		/// </summary>
		/// <returns>Whether export is intended.</returns>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
		public static bool ShowDialog( PlotControl parent,
			IExportPlotParameters parameters )
		{ 
			Dictionary<Guid, ImageFormatInfo> map = new Dictionary<Guid,ImageFormatInfo>();
			List<ImageFormatInfo>	list = new List<ImageFormatInfo>();

			// Graphics file filter dialogs' filters can not be distinguished by
			// extension because of the equal extensions of EMF/EMF+/EMF+ Dual files.
			// So, add EMF and BMP manually.
			int index = 0;
			// EMF and BMP are added before the encoder loop, so they take the first two filter
			// positions.
			ImageFormatInfo	info = new ImageFormatInfo(ImageFormat.Emf.Guid,
				p.Resources.Filter_Emf, "*.EMF");
			map[info.FormatId] = info;
			list.Add( info );
			info = new ImageFormatInfo(ImageFormat.Bmp.Guid, 
				p.Resources.Filter_Bmp, "*.BMP");
			map[info.FormatId] = info;
			list.Add( info );

			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
			foreach ( ImageCodecInfo codec in codecs )
			{
				info = new ImageFormatInfo(codec);
				// For a format already added above, only its extension list is replaced by the
				// encoder's; the resource description and list position stay.
				if ( map.ContainsKey( info.FormatId ) )
				{
					map[ info.FormatId ].Extension = codec.FilenameExtension;
				}
				else
				{
					map.Add( info.FormatId, info );
					list.Add( info );
				}
			}

			StringBuilder filterBuff = new StringBuilder();
			for ( int i = 0; i < list.Count; i++ )
			{
				info = list[i];
				
				// Filter indices count from 1, so list item i maps to index i + 1; if no entry
				// matches the current format, index stays 0.
				if ( info.FormatId == parameters.ImageFormat.Guid )
				{
					index = i + 1;
				}

				// Each entry is written as "description (ext)|ext|", for example "PNG
				// (*.PNG)|*.PNG|", and the last entry keeps its trailing pipe too.
				filterBuff.AppendFormat(
					CultureInfo.CurrentUICulture, "{0} ({1})|{2}|", 
					info.Description, info.Extension, info.Extension );
			}

			string targetDir = UIConfiguration.ExportGraphicsLastFolder;
			if ( targetDir == null || !Directory.Exists( targetDir ) )
			{
				targetDir = string.Empty;
			}

			EXPORTGRAPHICSFILEDIALOG opt = new EXPORTGRAPHICSFILEDIALOG();
			opt.lStructSize		= Marshal.SizeOf( typeof( EXPORTGRAPHICSFILEDIALOG ) );
			opt.hwndOwner		= parent.Handle;
			opt.lpstrTitle		= p.Resources.DlgTitle_ExportGraphics;
			opt.lpstrInitialDir	= targetDir;
			opt.lpstrFilter		= filterBuff.ToString();
			opt.nFilterIndex	= index;

			opt.scale			= parameters.Zoom;
			opt.width			= parameters.PageSize.Width;
			opt.height			= parameters.PageSize.Height;

            opt.lpstrHelpFile = UiUtilities.HelpFile;
            opt.nHelpTopicId = HelpIds.HIDD_EXPORT_GRAPHICS;

			using ( Graphics g = parent.CreateGraphics() )
			{
				opt.dpix = g.DpiX;
				opt.dpiy = g.DpiY;
			}

			// Flags
			if ( 1 == parent.Panes.RowCount && 1 == parent.Panes.ColumnCount )
			{
				opt.Flags |= 0x0001;	// Disable "All Panes" check button.
			}
			else if ( !parameters.AllPanes )
			{
				opt.Flags |= 0x0004;	// "All Panes" check button as indeterminate.
			}
			
			switch ( parameters.FitType )
			{
				case PrintPlotFitType.FitToPage:
					opt.Flags |= 0x0008;	// "Fit to page" check button as checked.
					break;
				case PrintPlotFitType.Zoom:
					break;
				default:
					Debug.Assert( false );
					break;
			}

			string sizeUnitsPersist = UIConfiguration.ExportGraphicsSizeUnits;
			// A stored value other than "inches" or "cm", or none at all, sets neither unit flag.
			if ( "inches" == sizeUnitsPersist )
			{
				opt.Flags |= 0x0020;	// Inches setting.
			}
			else if ( "cm" == sizeUnitsPersist )
			{
				opt.Flags |= 0x0010;	// cm setting.
			}

			if ( NativeMethods.ShowExportGraphicsFileDialog( ref opt ) )
			{
				parameters.FilePath		= opt.lpstrFile;
				// AllPanes comes back true exactly when the indeterminate bit is clear. A
				// single-pane plot, which never sets that bit before the call, returns true unless
				// the dialog sets it.
				parameters.AllPanes		= 0 == ( 0x0004 & opt.Flags );
				parameters.FitType		= 0 == ( 0x0008 & opt.Flags ) 
											? PrintPlotFitType.Zoom 
											: PrintPlotFitType.FitToPage;
				parameters.Zoom			= opt.scale;
				parameters.PageSize		= new SizeF( opt.width, opt.height );
				// The returned index counts from 1, so entry n is list[n - 1]; an index of 0 falls
				// back to EMF.
				if ( 0 < opt.nFilterIndex )
				{
					parameters.ImageFormat	= 
						new ImageFormat( list[ opt.nFilterIndex - 1 ].FormatId );
				}
				else
				{
					parameters.ImageFormat = ImageFormat.Emf;
				}

				// To get the add'l extention which may not automatically added
				// when the opt.Flags has OFN_NOCHANGEDIR on(i.e. OFN_NO_CHANGE_DIR.)
				// This happens when the same file or one with the same extension 
				// already exists.
				if ( map.ContainsKey( parameters.ImageFormat.Guid ) )
				{
					parameters.FilePath = map[parameters.ImageFormat.Guid].SetExtension( parameters.FilePath );
				}

				UIConfiguration.ExportGraphicsLastFolder = Path.GetDirectoryName( opt.lpstrFile );
				// The units are saved back as the opposite mapping of the flags set earlier, with
				// "pixels" when neither bit is set; if both bits are set, inches wins.
				UIConfiguration.ExportGraphicsSizeUnits = 
					( 0x0020 & opt.Flags ) != 0 ? "inches" :
					( 0x0010 & opt.Flags ) != 0 ? "cm" : "pixels";

				return true;
			}
			else
			{
				return false;
			}
		}
    }
}
