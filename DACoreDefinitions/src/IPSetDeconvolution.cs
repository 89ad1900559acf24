#region Usings

using System;


#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for deconvolution:
  ///    Store and manage analysis parameters for deconvolution.
  /// </summary>
  public interface IPSetDeconvolution : IParameterSet
  {
    /// <summary>
    /// Get or set the Deconvolution range. Note that only
    /// the y-range is transferred to the service. x will be min/max of the spectrum.
    /// </summary>
    IRange MassRange
    {
        get;
        // Only the y-range is passed on; x is taken from the spectrum's minimum and maximum.
        set;
    }

    /// <summary>
    /// Get or set the Mass step.
    /// </summary>
    Double MassStep
    {
        get;
        // The step size on the deconvolved mass axis.
        set;
    }

    /// <summary>
    /// Get or set the SnrThreashold.
    /// </summary>
    Double SnrThreshold
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the limitation of the Mz range flag.
    /// </summary>
    Boolean LimitMzRange
    {
        get;
        // When false, MzRange is not meant to restrict the input.
        set;
    }

    /// <summary>
    /// Get or set the Mz filter range .
    /// </summary>
    IRange MzRange
    {
        get;
        // Applies only when LimitMzRange is true.
        set;
    }


    /// <summary>
    /// Get or set the isotope width type flag.
    /// </summary>
    DeconvolutionIsotopeWidthType IsotopeWidthType
    {
        get;
        // Chooses whether SpecifiedIsotopeWidth is used.
        set;
    }


    /// <summary>
    /// Get or set the specified isotope width.
    /// </summary>
    Double SpecifiedIsotopeWidth
    {
        get;
        // Used according to IsotopeWidthType.
        set;
    }


    /// <summary>
    /// Get or set the ion species.
    /// </summary>
    ICoreList<ISpeciesDefinition> IonSpecies
    {
        get;
        // The species considered in deconvolution.
        set;
    }

    /// <summary>
    /// Get or set the average mass.
    /// </summary>
    Double AverageMass
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the MinimumConsecutiveIonSet.
    /// </summary>
    Int64 MinimumConsecutiveIonSet
    {
        get;
        // An Int64 count, the minimum consecutive ion set.
        set;
    }

    /// <summary>
    /// Get or set the Minimum Protein Fit Score.
    /// </summary>
    Int64 MinimumProteinFitScore
    {
        get;
        // An Int64 score, the minimum protein fit score.
        set;
    }

    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetDeconvolution Clone();

    /// <summary>
    /// Value-based (XMLDocument based) comparison.
    /// </summary>
    Boolean Equals(IPSetDeconvolution other);
  }
}
