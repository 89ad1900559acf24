#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for all parameters used for spectral peak assignments. Call the property
  /// SerializationString to get a string containg all the data or alternately call the
  /// property SummaryXML to get an xml representation of these values.
  /// </summary>
  /// <remarks> This interface is based on IParameterSet. It allows an easy copy, equal-compare
  /// and retrieval of all parameters belonging to this set.</remarks>
  public interface IPSetChromAnnotation:
    IParameterSet
  {
    //
    // Chromatogram Feature Display
    //

    /// <summary>
    /// Get or set the fill option for chromatograms.
    /// </summary>
    Boolean FillPeaks
    {
        get;
        // Applies to chromatograms; PeakFillStyle covers mass spectra.
        set;
    }

    /// <summary>
    /// Get or set the fill option for mass spectra.
    /// </summary>
    PeakFillStyle PeakFillStyle
    {
        get;
        set;
    }

     /// <summary>
     /// Boolean: A peak's baseline will be identified by a line across its range.
     /// </summary>
    Boolean DrawBaseline
     {
         get;
         set;
     }

     /// <summary>
     /// Boolean: A peak's start and end segments will be identified by marks below the start and end x-values.
     /// </summary>
     Boolean IdentifyPeakStartEnd
     {
         get;
         set;
     }

     /// <summary>
     /// Boolean: A peak's Baseline calculation points will be marked underneath the actual points.
     /// </summary>
     Boolean IdentifyBaselineCalcPoints
     {
         get;
         set;
     }

    /// <summary>
    /// Get or set the flag to color peaks based on their status.
    /// </summary>
    Boolean PeakFillByStatus
    {
        get;
        // Colors peaks by their status.
        set;
    }

    /// <summary>
    /// Get or set how highlighted peaks are annotated.
    /// </summary>
    PeakHighlightAnnotations PeakHighlightAnnotation
    {
        get;
        // Chooses how highlighted peaks are annotated.
        set;
    }

    /// <summary>
    /// Get or set if a time segment start and end should be annotated.
    /// </summary>
    TimeSegmentAnnotations TimeSegmentAnnotation
    {
        get;
        // Chooses whether the start and end of time segments are marked.
        set;
    }

    /// <summary>
    /// The line preference used for chromatogram drawing.
    /// </summary>
    LinePreference LinePreferenceType
    {
        get;
        set;
    }

       /// <summary>
       /// Turns the second title on or off.
       /// </summary>
       bool ShowSecondTitle
       {
           get;
           set;
       }


       /// <summary>
       /// Draws noise regions in bold.
       /// </summary>
       Boolean ShowNoiseRegionsInBold
       {
           get;
           set;
       }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetChromAnnotation Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetChromAnnotation other);
  }
}
