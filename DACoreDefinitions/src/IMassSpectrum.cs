#region Usings

using System;
using System.Collections.Generic;


#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for a MassSpectrum ( = XYData with additional info).
  /// </summary>
  public interface IMassSpectrum : ISpectrum
  {
    /// <summary>
    /// Get additional info about the mass (or ICP-MS) spectrum.
    /// </summary>
    IMassSpecDescription Description
    {
        // Read-only. Edit the description's members instead of replacing it.
        get;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IMassSpectrum Clone();

    /// <summary>
    /// Returns if the spectrum is a profile spectrum.
    /// </summary>
    /// <remarks>Query the IMSDetails if this spectrum is a profile spectrum.</remarks>
    bool IsProfile
    {
        // Read-only and taken from IMSDetails, so it follows the storage mode rather than being
        // set here.
        get;
    }

    /// <summary>
    /// Get or set the MS actual values.
    /// </summary>
    IMSActualsInfo MSActualsInfo
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the threshold, above which peaks considered.
    /// </summary>
    double Threshold
    {
        get;
        // Only peaks above this value are considered.
        set;
    }

    /// <summary>
    /// Get or set the selection ion list.
    /// </summary>
    List<Double> SelectionIons
    {
        get;
        // A settable list reference. Changes to the list are visible through the spectrum.
        set;
    }

    /// <summary>
    /// Checks for compatibility of given spectrum objects.
    /// </summary>
    /// <param name="candidates">The candidate spectra to test for compatibility to THIS one.</param>
    /// <returns>Returns the compatible spectrum.</returns>
    /// <remarks>Spectra are compatible (i.e. can be used in arithmetic operations) if they have
    /// at least one x-point in common.</remarks>
    IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates);

    /// <summary>
    /// Makes sure that the given spectrum is compatible with the current spectrum (e.g. to allow mathematical operations). 
    /// </summary>
    /// <param name="candidate"></param>
    void AssertIsCompatible(IMassSpectrum candidate);
  }
}
