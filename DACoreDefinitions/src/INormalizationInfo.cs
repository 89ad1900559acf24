#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface to store and handle normalization parameter. 
  /// </summary>
  public interface INormalizationInfo : ICloneable
  {
    /// <summary>
    /// Get or set the scale factor.
    /// </summary>
    Double ScaleFactor
    {
        get;
        // The scale factor applied by normalization.
        set;
    }

    /// <summary>
    /// Get or set the normalization mode (e.g. fitted mode - normalization calculation over the whole spectrum region,
    /// or hold mode - no additional y-value calculation dependencies).
    /// </summary>
    NormalizationModes NormalizationMode
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the normalization range.
    /// </summary>
    IRange XNormalizationRange
    {
        get;
        // The x range the normalization is taken over.
        set;
    }

    /// <summary>
    /// Get or set the y-offset - always in y unit.
    /// </summary>
    double YOffset
    {
        get;
        // Always in y units.
        set;
    }

    /// <summary>
    /// Get or set the maximum y-value (needed by some analysis - independent of the XAxisType).
    /// </summary>
    Double YMax
    {
        get;
        // Independent of the x-axis type.
        set;
    }

    /// <summary>
    /// Create a deep copy of this information.
    /// </summary>
    new
        INormalizationInfo Clone();
  }
}
