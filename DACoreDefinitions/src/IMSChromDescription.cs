#region using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for general chromatogram description (IMSChromatogram description).
  /// </summary>
  public interface IMSChromDescription : ISpectralChromDescription
  {
    /// <summary>
    /// Get or set the mass spectral (chromatogram) details.
    /// </summary>
    IMSDetails MSDetails
    {
        get;
        // Records how the chromatogram was filtered and calculated.
        set;
    }

    /// <summary>
    /// Get or set 'm/z was excluded during chromatgram calculation'.
    /// </summary>
    Boolean MzRegionsWereExcluded
    {
        get;
        // True when m/z regions were left out, so the trace is not a full-range sum.
        set;
    }

     /// <summary>
     /// Get or set the scan range (min and max scan id).
     /// </summary>
     IRange ScanRange
     {
         get;
         // The minimum and maximum scan id, not times.
         set;
     }

     /// <summary>
     /// If the chromatogram was extracted from a MS2 spectrum 
     /// (i.e. we know the ScanSegment number), we store it here.
     /// </summary>
     IRange ScanSegmentNumber
     {
         get;
         // Set only when the chromatogram came from an MS2 spectrum with a known scan segment.
         set;
     }
  }
}
