using System; 
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// XY data with limits, units and plot defaults; it also acts as its own unit converter.
	/// </summary>
	public interface IXYData : IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
	{
        string Title { get; }

        new IXYData Clone();
        /// <summary>
        /// appendData adds to an existing file instead of replacing it.
        /// </summary>
        void WriteFile(string filePath, string delimitor, bool appendData);
        void WriteXML(XmlWriter writer);

        // Use this function to initialize the PlotPreferences object with the correct defaults.
        void InitializePlotPreferences(IPlotPreferences prefs);

        // must set/get: DrawingMode, NegateYValues, XMin, XMax, YMin, YMax, X/YUnitsAndPrecision
        DrawingMode DefaultDrawingMode { get; set; }
        /// <summary>
        /// Default for the SuppressNegative plot preference.
        /// </summary>
        bool DefaultSuppressNegativeYValues { get; set; }

		//update Xlabel when setting this one
		IDataUnits DataUnits { get; set; }

		IUnitsAndPrecision XUnitsAndPrecision { get; }
		IUnitsAndPrecision YUnitsAndPrecision { get; }

		IXYLimits Limits { get; }
		/// <summary>
		/// Number of stored points.
		/// </summary>
		int Count { get; }

        IXYStore XYStore { get; set; }
        IAcqMetaData AcquisitionMetaData { get; }

        // The following methods are to support situations where the DataUnit of X could vary between acquisition modes.
        void ConvertToXUnit(IConvertibleValueContainer valueContainer);

        /// <summary>
        /// Builds unit and precision parameter sets suited to this data.
        /// </summary>
        IPSetUnits CreatePSetUnits();
        IPSetPrecision CreatePSetPrecision();
    }
}
