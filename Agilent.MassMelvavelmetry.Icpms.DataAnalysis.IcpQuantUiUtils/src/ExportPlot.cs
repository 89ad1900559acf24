/*
 * Binds the plot-export settings to UIConfiguration. _ReadFromConfiguration loads the pane, fit,
 * zoom, page size and image format fields from ExportPlotBase, and _SaveToConfiguration writes the
 * same fields back. Each logs its entry and exit under the verbose trace condition.
 */
using System.Diagnostics;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI;

using Agilent.MassMelvavelmetry.GUI.Plot;
using p = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.Drawing.Imaging;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ExportPlot : ExportPlotBase
    {
		private const string CatBase	= "ExportPlot";
		private const string CatEnter	= "[Enter]" + CatBase;
		private const string CatFinish	= "[Finish]" + CatBase;

		public ExportPlot()
			: base()
		{
		}

		public ExportPlot(IExportPlotParameters parameters)
			: base(parameters)
		{
		}

		#region PrintPlotBase Override	
		/// <summary>
		/// Read the necessary parameters from the configuration.
		/// </summary>
		protected override void _ReadFromConfiguration()
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ReadFromConfiguration", CatEnter);

			m_allPanes		= UIConfiguration.ExportGraphicsAllPanes;
			// The stored setting is a boolean, so only FitToPage and Zoom survive a save and
			// reload; any other fit type is saved as false and reads back as Zoom.
			m_fitType		= UIConfiguration.ExportGraphicsFitToPage
								? PrintPlotFitType.FitToPage
								: PrintPlotFitType.Zoom;
			m_zoom			= UIConfiguration.ExportGraphicsScale;
			// Width and height are kept as two separate settings and combined again into one SizeF
			// here.
			m_pageSize		= new SizeF(UIConfiguration.ExportGraphicsPageWidth,
				UIConfiguration.ExportGraphicsPageHeight);
			m_imageFormat	= UIConfiguration.ExportGraphicsImageFormat;
			
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ReadFromConfiguration", CatFinish);
		}

		/// <summary>
		/// Save the necessary parameters to the configuration.
		/// </summary>
		protected override void _SaveToConfiguration()
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - _SaveToConfiguration", CatEnter);

			UIConfiguration.ExportGraphicsAllPanes		= m_allPanes;
			UIConfiguration.ExportGraphicsFitToPage		= PrintPlotFitType.FitToPage == m_fitType;
			UIConfiguration.ExportGraphicsScale			= m_zoom;
			UIConfiguration.ExportGraphicsPageWidth		= m_pageSize.Width;
			UIConfiguration.ExportGraphicsPageHeight	= m_pageSize.Height;
			UIConfiguration.ExportGraphicsImageFormat	= m_imageFormat;
			
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - _SaveToConfiguration", CatFinish);
		}
		#endregion PrintPlotBase Override
	}
}
