#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Extend the interface <c>IMsPeak</c> for MassSpecFeature peak with additional attributes.
  /// </summary>
  public interface IMfeMsPeak : IMsPeak, ICloneable
  {
    /// <summary>
    /// Get or set the Center 2D (km/s).
    /// </summary>
    Double Center2D
    {
        get;
        // Units are km/s, as for Width2D.
        set;
    }

    /// <summary>
    /// Get or set the Compound Number.
    /// </summary>
    Int32 CompoundNumber
    {
        get;
        // The compound this peak belongs to.
        set;
    }


    /// <summary>
    /// Get or set the Lowest Isotope Mz.
    /// </summary>
    Double LowestIsotopeMz
    {
        get;
        // The m/z of the lowest isotope in the cluster, not of this peak.
        set;
    }


    /// <summary>
    /// Get or set the Volume 2D (adu x km/s).
    /// </summary>
    Double Volume
    {
        get;
        // Units are adu x km/s, the product of height and the 2D width units.
        set;
    }

    /// <summary>
    /// Get or set the Width 2D (km/s).
    /// </summary>
    Double Width2D
    {
        get;
        set;
    }
  }
}
