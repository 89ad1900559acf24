using System; using Agilent.MassMelvavelmetry.DataAnalysis; 
using System.Data;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Ordered peak container that also exposes its contents as a DataSet and tracks peak IDs
	/// separately from list positions.
	/// </summary>
	public interface IPeakList : IResult, IList<IPeak>
	{
        IResultAttributeDefinitions PeakListAttributeDefinitions { get; }
        IResultAttributeDefinitions PeakAttributeDefinitions { get; }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType);

        /// <summary>
        /// Clears one attribute on every peak; the bool result tells whether the clear was done.
        /// </summary>
        bool ClearValues(ResultAttribute peakAttribute);

        DataSet DataSet { get; }

        /*
          Sets the Labels to use for this peak list. To calculate the peak labels DAS needs to create a table with all
          attributs "Stringyfied" and then using the SQL filters pick out the appropriate strings to use for the peak labels.
        */
        void AssignLabels(List<ResultAttribute> labelAttributes);

        /// <summary>
        /// An ID survives sorting and hiding, while an index does not, so convert before storing a
        /// reference.
        /// </summary>
        int IDFromIndex(int index);
        int IndexFromID(int id);

        IPeak NewPeak { get;}  // this gets a blank peak. ID == -1
        IPeak PeakWithID(int id); // returns null if not found. Otherwise, ref to peak.

        /// <summary>
        /// Finds the peak whose attribute value is closest to the given value; ClosestType picks
        /// the matching side.
        /// </summary>
        int NearestPeak(ResultAttribute attr, Object value,ClosestType flag);

        bool IsReportable { get; set; }


        #region -------- Extension functionality ---------------------------------------------------

        /// <summary>
        /// These return peak indices, limited to peaks whose CenterX lies inside the given region.
        /// </summary>
        int PeakWithMaxAttribute(ResultAttribute attribute, IRange centerXRegion);
        int PeakWithMinAttribute(ResultAttribute attribute, IRange centerXRegion);
        List<int> PeaksWithLargestValue(ResultAttribute attribute, int numPeaks);
        List<int> MostSignificantPeaks(ResultAttribute attribute, SignificantPeaks significantPeaks, int maxNumPeaks);
        /// <summary>
        /// Returns indices of peaks that overlap the given peak.
        /// </summary>
        List<int> RemoveOverlappingPeaks(IPeak peak);

        /// Storage of the results of the Noise Calculation, a table with the attributes of:
        /// WindowStart, WindowEnd, RMSNoise, MaxNoise, Peak-PeakNoise
        IResult NoiseResults { get; set; }

        INormalizationInfo NormalizationInfo { get; set; }
        /// <summary>
        /// The out value is meaningful only when this returns true.
        /// </summary>
        bool MinBaselineAtCenterX(IRange centerXRegion, out double minValue);

        #endregion -----------------------------------------------------------------------------

        /// <summary>
        /// Typed clone; an implementation should give its peaks a new PeakList reference.
        /// </summary>
        IPeakList Clone();
	};
}
