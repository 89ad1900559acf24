#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for compound database search parameter set.
  /// </summary>
  /// <remarks>This interface is based on IParameterSet. It allows a copy, equal-compare
  /// and retrieval of all parameters belonging to this set.</remarks>
  public interface IPSetCpdDbSearch :
    IParameterSet
  {
    /// <summary>
    /// Get or set the CpdDBSearchFields flag.
    /// </summary>
    CpdDbSearchFields SearchFields
    {
        get;
        // A flags value, so several search fields can be set at once.
        set;
    }

    /// <summary>
    /// Get or  set the usage of the absolute mass tolerance as option.
    /// </summary>
    Boolean UseAbsoluteMassTolerance
    {
        get;
        // When false, RelativeMassTolerance (ppm) applies instead.
        set;
    }

    /// <summary>
    /// Get or set the absolute mass tolerance in daltons.
    /// </summary>
    Double AbsoluteMassTolerance
    {
        get;
        // In daltons. It applies only when UseAbsoluteMassTolerance is true.
        set;
    }

    /// <summary>
    /// Get or set the relative mass tolerance in ppm.
    /// </summary>
    Double RelativeMassTolerance
    {
        get;
        // In ppm. For example, 5 ppm at m/z 400 allows 0.002 Da.
        set;
    }

    /// <summary>
    /// Get or set the retention time tolerance.
    /// </summary>
    Double RetentionTimeTolerance
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the flag to limit the number of hits.
    /// </summary>
    Boolean LimitNumberOfHits
    {
        get;
        // When false, MaxHits is not meant to cap the results.
        set;
    }

    /// <summary>
    /// Get or set the maximum number of hits returned.
    /// </summary>
    Int64 MaxHits
    {
        get;
        // Applies only when LimitNumberOfHits is true.
        set;
    }

    /// <summary>
    /// Get or set flag to use isotope model for ranking.
    /// </summary>
    Boolean UseIsotopeRanking
    {
        get;
        // Uses the isotope model to rank hits.
        set;
    }

    /// <summary>
    /// Get or set the number of peaks from profile information to use in search.
    /// </summary>
    Int64 MaxPeaksToSearch
    {
        get;
        // The number of profile peaks to use in the search.
        set;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetCpdDbSearch Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetCpdDbSearch other);
  }
}
