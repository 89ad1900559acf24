#region Usings

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for user settable parameter set of ChargeState assignment.
  /// </summary>
  /// <remarks>This interface is based on IParameterSet. It allows a copy, equal-compare
  /// and retrieval of all parameters belonging to this set.</remarks>
  public interface IPSetChargeStateAssignment: IParameterSet
  {
    //----------------- Process settings --------------------
    /// <summary>
    /// Get or set the alpha value (absolute offset) for peak picking.
    /// </summary>
    Double AbsoluteTolerance
    {
        get;
        // The absolute offset, used together with RelativeTolerance.
        set;
    }

    /// <summary>
    /// Get or set the beta value (relative offset) for peak picking.
    /// </summary>
    Double RelativeTolerance
    {
        get;
        // The relative offset, used together with AbsoluteTolerance.
        set;
    }

    /// <summary>
    /// Get or set a boolean to adjust the max charge state.
    /// </summary>
    Boolean LimitMaxChargeState
    {
        get;
        // When false, MaximumChargeState is not meant to limit assignment.
        set;
    }

    /// <summary>
    /// Get or set maximum allowed charge state.
    /// </summary>
    Int64 MaximumChargeState
    {
        get;
        // Applies only when LimitMaxChargeState is true.
        set;
    }

    /// <summary>
    /// Get or set abundance restriction flag.
    /// </summary>
    Boolean RestrictToC13
    {
        get;
        set;
    }

     /// <summary>
     /// Get or set DeIsotope flag.
     /// </summary>
     Boolean Deisotope
     {
         get;
         set;
     }

     /// <summary>
     /// Redo charge state assignment on changed peak list. If no changes occurred the previous result
     /// will be returned.
     /// </summary>
     Boolean RecomputeOnChangedPeakList
     {
         get;
         // When no peaks changed, the previous result is returned instead of being recomputed.
         set;
     }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetChargeStateAssignment Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetChargeStateAssignment other);
  }
}
