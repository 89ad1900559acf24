#region usings

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for a specialized chromatogram - IMSChromatogram.
  /// It holds a mass scan chromatogram (x-Values = time, y-Values = intensity).
  /// </summary>
  public interface IMSChromatogram : ISpectralChromatogram
  {
    /// <summary>
    /// Enables to retrieve information about the chromatogram and
    /// how it was calculated.
    /// </summary>
    IMSChromDescription Description
    {
        // Read-only. Callers change the description through its own setters.
        get;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IMSChromatogram Clone();

    /// <summary>
    /// Get or Set the contained time segments retrieved from the datafile in seconds.
    /// All Times in seconds.
    /// </summary>
    RangeCollection TimeSegments
    {
        get;
        // All times here are in seconds, unlike minute-based displays.
        set;
    }

    /// <summary>
    /// For a spectral (i.e. contains: ms details, precursor, ...) chromatogram,
    /// this function return the mass value where the expected peak base peak is contained.
    /// </summary>
    /// <param name="indexPoint">Point index where the base peak chromatogram value is requested.</param>
    /// <returns>The m/z value of the peak which is part of the requested point. If not available, zero is returned.</returns>
    Double GetBasePeakMass(Int32 indexPoint);
 }
}
