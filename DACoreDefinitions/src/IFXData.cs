using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Read- only, holds data, that takes a single datatype.
    /// </summary>
    public interface IFXData : IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        /// <summary>
        /// The typed Clone hides ICloneable.Clone.
        /// </summary>
        IFXData Clone();

        /// <summary>
        /// Get/set (internal set), the data storage object used by this obj.
        /// </summary>
        IFXStore XYStore { get; set;}

        /// <summary>
        /// Get, the indefinite content limits of the data.
        /// </summary>
        IFXLimits Limits { get;}

        /// <summary>
        /// Get, the description of the data, (what or whose does this represent).
        /// </summary>
        IDescription Description { get;}

        /// <summary>
        /// Return the defined peak list, (normally one list on one chromtogr, but not always).
        /// </summary>
        IPeakList PeakList { get; set;}

        /// <summary>
        /// Get/Set the noise object.
        /// </summary>
        INoiseResult NoiseResult { get; set;}

        /// <summary>
        /// Get, gets the sampling period as specified by the instrument in
        /// use. Noise value is in the noise result.
        /// </summary>
        double SamplingPeriod { get; set;}

        /// <summary>
        /// Get second title
        /// </summary>
        string Title2 { get; }

        /// <summary>
        /// Clear all results from this object, except the raw data and its chromdescription object.
        /// </summary>
        bool ClearResults();

        /// <summary>
        /// Get/Set. Tell and track about the changes to XYStore.
        /// </summary>
        IXYProcessingHistory XYProcessingHistory { get; set;}

        /// <summary>
        /// Check to see if the argument is the current IDescription object
        /// for this object.
        /// </summary>
        /// <param name="description">
        /// The object to check.
        /// </param>
        /// <returns>
        /// True if it is the current description object. False otherwise.
        /// </returns>
        bool CheckDescriptionType(IDescription description);

        /// <summary>
        /// Find the x that yields the max y value within the range.
        /// </summary>
        /// <param name="range">Range over which to search for x</param>
        /// <param name="xValue">X value that gives the max y value.</param>
        bool XOfMaximumInRange(IRange range, out double xValue);

        /// <summary>
        /// Get/Set. Delay adjusted time that this data is at the detector.
        /// </summary>
        double DelayTime { get; set; }

        /// <summary>
        /// Marks data that was made instead of read.
        /// </summary>
        bool Manufactured { get;}
        void RemoveCompoundInformation();
        /// <summary>
        /// Writes the data as text with the given delimiter. appendData adds to an existing file
        /// instead of replacing it.
        /// </summary>
        void WriteFile(string filePath, string delimitor, bool appendData);

        void WriteXML(XmlWriter writer);
        INormalizationInfo NormalizationInfo { get;}
        /// <summary>
        /// Copies normalisation from another object instead of computing it.
        /// </summary>
        void CopyNormalizationInfoFrom(INormalizationInfo info);

        /// <summary>
        /// Finds the maximum y value in the range after the baseline is taken into account.
        /// </summary>
        double FindBaselineAdjustedYMax(IRange range);

        /// <summary>
        /// Get/Set the list of algorithm results for this IFXData
        /// </summary>
        IResultList ResultList { get; set; }
    }
}
