#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for user adjustable compound processing.
  /// </summary>
  /// <remarks>This interface is based on IParameterSet. It allows a copy, equal-compare
  /// and retrieval of all parameters belonging to this set.</remarks>
  public interface IPSetCpdProcessing :
    IParameterSet
  {
    /// <summary>
    /// Get or set the determimed choice (I.e. auto, user,...).
    /// </summary>
    CpdMiningAlgorithm CpdMiningAlgorithm
    {
        get;
        set;
    }

    /// <summary>
    /// Whether accurate mass database search should be performed.
    /// </summary>
    Boolean DoDbSearch
    {
        get;
        // Turns the accurate-mass database search on or off.
        set;
    }

    /// <summary>
    /// Whether isotope modeling should be performed. Requires that DoPeakFinding be true
    /// </summary>
    Boolean DoMfg
    {
        get;
        // Requires DoPeakFinding to be true.
        set;
    }


    /// <summary>
    /// Skip peaks assigned with formula from SFG.
    /// </summary>
    Boolean SkipMfgForPeaksWithFormulas
    {
        get;
        // Skips peaks that already carry an SFG formula.
        set;
    }


    /// <summary>
    /// Get or set the flag to extract positive or negative chromatograms.
    /// </summary>
    IonPolarity ChromatogramPolarity
    {
        get;
        // Selects the polarity of the extracted chromatograms.
        set;
    }

    /// <summary>
    /// Get or set the parameter for TIC extraction.
    /// </summary>
    Boolean ExtractTIC
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the parameter for BPC extraction.
    /// </summary>
    Boolean ExtractBPC
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the parameter for range of BPC extraction.
    /// </summary>
    RangeCollection BpcMzRange
    {
        get;
        // Used only for BPC extraction.
        set;
    }

    /// <summary>
    /// Get or set the parameter for TWC extraction.
    /// </summary>
    Boolean ExtractTWC
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the parameter for signal extraction.
    /// </summary>
    Boolean ExtractSignal
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the parameter for device (i.e. DAD) extraction.
    /// </summary>
    DeviceType SignalDeviceType
    {
        get;
        // The device used when ExtractSignal is true.
        set;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetCpdProcessing Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetCpdProcessing other);
  }
}
