using System.Drawing;
using System.Drawing.Imaging;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Settings for exporting a plot to an image file.
    /// </summary>
    public interface IExportPlotParameters
    {
        /// <summary>
        /// The path of the file to export to.
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// true to export all panes, false to export the selected pane only.
        /// </summary>
        bool AllPanes { get; set; }

        PrintPlotFitType FitType { get; set; }

        /// <summary>
        /// The zoom multiplier used when the plot is zoomed.
        /// </summary>
        float Zoom { get; set; }

        /// <summary>
        /// The page size in inches used when the plot is fitted to a page.
        /// </summary>
        SizeF PageSize { get; set; }

        ImageFormat ImageFormat { get; set; }

        /// <summary>
        /// Loads the settings from the application configuration.
        /// </summary>
        void ReadFromConfiguration();

        /// <summary>
        /// Stores the settings in the application configuration.
        /// </summary>
        void SaveToConfiguration();
    }
}
