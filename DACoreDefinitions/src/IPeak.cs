using System; using Agilent.MassMelvavelmetry.DataAnalysis; 

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// One detected peak, held by a peak list; ID stays stable while PeakNumber follows list order.
	/// </summary>
	public interface IPeak : ICloneable
	{
        IResultAttributeDefinitions ResultAttributeDefinitions { get; }

        /// <summary>
        /// Units and precision are looked up per value type; UnitChangeTypes lists the types whose
        /// units can change.
        /// </summary>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType);
        DataValueType[] UnitChangeTypes { get; }

        IPeakList PeakList { get; }

        int ID { get; } // id used consistently throughout the system
        bool Visible { get; }

        /// <summary>
        /// Determines if the item is highlighted. For display purposes.
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        /// Determines if the item is considered special.  For display/use purposes.
        /// </summary>
        bool IsSpecial { get; set; }

        /// <summary>
        /// If set, this label will be used instead of displaying the peak number.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Computed for every peak, so it needs no HasValue check, unlike the optional attributes.
        /// </summary>
        double BaselineAtCenterX { get; }  // auto generated values on every peak
        bool HasValue(ResultAttribute attribute);
        /// <summary>
        /// StartIndex and EndIndex are indices into the source data points; when ValidIndices is
        /// false they need manual adjustment.
        /// </summary>
        int StartIndex { get; set; }

        int EndIndex { get; set; }

        /// <summary>
        /// Set this to false if the start and end times require manual adjust
        /// </summary>
        bool ValidIndices { get; set; }
        double CenterX { get; set; }
        double Height { get; set; }
        double MaxY { get; set; }

        /// <summary>
        /// Returns the ordered number for this peak within the PeakList.
        /// The most accurate way to number peaks is to use the peak ID number.
        /// But this method is a convienent override for cases where we know which
        /// peak list we are dealing with.
        /// </summary>
        int PeakNumber { get; }
        /// <summary>
        /// Typed clone that hides ICloneable.Clone.
        /// </summary>
        IPeak Clone();
    }
}
