#region using

using System;


#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for exlude mass ranges and regions.
  /// </summary> 
  public interface IPSetExcludeMass :
    IParameterSet
  {
    /// <summary>
    /// Ranges of m/z to exclude.
    /// </summary>
    RangeCollection ExcludeMassRanges
    {
        get;
        // Applies only when ExcludeMasses is true.
        set;
    }

    /// <summary>
    /// Single m/z width in [u].
    /// </summary>
    Double SingleMzWidth
    {
        get;
        // In u (Da), while SinglePpmWidth is in ppm.
        set;
    }

    /// <summary>
    /// Single mz width in [ppm].
    /// </summary>
    Double SinglePpmWidth
    {
        get;
        // In ppm. For example, 10 ppm at m/z 500 is 0.005.
        set;
    }

    /// <summary>
    /// Get or set Asymmetric mz width low percentage [0..1].
    /// </summary>
    Double AsymmetricMzWidthLow
    {
        get;
        // A fraction in [0..1]. For example, 0.3 puts 30% of the width below the mass.
        set;
    }

    /// <summary>
    /// Get or set Asymmetric mz width high percentage [0..1].
    /// </summary>
    Double AsymmetricMzWidthHigh
    {
        get;
        // A fraction in [0..1], the upper share of the width.
        set;
    }

    /// <summary> 
    /// Get or set Expansion mode.
    /// </summary>
    SingleMzExpansionMode SingleMzExpansionMode
    {
        get;
        // Decides which of the widths above is used.
        set;
    }

    /// <summary>
    /// Get or set flag whether mass ranges are excluded.
    /// </summary>
    Boolean ExcludeMasses
    {
        get;
        // The master switch for the exclusion ranges.
        set;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetExcludeMass Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetExcludeMass other);
  }
}
