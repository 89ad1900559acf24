#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for compound report set of parameters - compound.
  /// 
  /// Note: Some friendly names specified on the property definition are used 
  /// for the TagName property of Templates/Filler objects. Do not change
  /// those names for compatibility reasons.
  /// </summary>
  public interface IPSetCompoundReportSettings : IParameterSet
  {
    /// <summary>
    /// Show the compound table.
    /// </summary>
    Boolean ShowCompoundTable
    {
        get;
        // Some friendly names are used as template tag names, so property names here must stay
        // unchanged.
        set;
    }

    /// <summary>
    /// Sort Compound Table by.
    /// </summary>
    ResultAttribute SortCpdTableBy
    {
        get;
        // The sort direction is set separately by SortIncreasing.
        set;
    }

    /// <summary>
    /// Sort Compound Table by.
    /// </summary>
    Boolean SortIncreasing
    {
        get;
        // True sorts in ascending order.
        set;
    }

    /// <summary>
    /// Show user chromatograms in case a chromatogram was extracted.
    /// </summary>
    Boolean ShowUserChromatograms
    {
        get;
        set;
    }

    /// <summary>
    /// Show Cpd chromatograms.
    /// </summary>
    Boolean ShowCpdChroms
    {
        get;
        set;
    }

    /// <summary>
    /// Show full MS spectrum of the compound (only source region spectrum).
    /// </summary>
    Boolean ShowFullMSSpectrum
    {
        get;
        // Shows only the source-region spectrum of the compound.
        set;
    }

    /// <summary>
    /// Show MS peak result table.
    /// </summary>
    Boolean ShowMSPeakTable
    {
        get;
        set;
    }

    /// <summary>
    /// Show predicted (Mfg) isotope table.
    /// </summary>
    Boolean ShowPredictedIsotopeTable
    {
        get;
        // Shows the predicted isotope table.
        set;
    }

    /// <summary>
    /// Show peak plot of the compound.
    /// </summary>
    Boolean ShowZoomedInMSSpectrum
    {
        get;
        set;
    }


    /// <summary>
    /// Get or set an additional padding around the predicted isotopes.
    /// </summary>
    double LeftZoomPadding
    {
        get;
        // Padding added on the left of the predicted isotopes in the zoomed plot.
        set;
    }

    /// <summary>
    /// Get or set an additional padding around the predicted isotopes.
    /// </summary>
    double RightZoomPadding
    {
        get;
        // Padding added on the right of the predicted isotopes in the zoomed plot.
        set;
    }

    /// <summary>
    /// Get or set the flag to control whether all predicted isotope(s/Mfg) should be plotted
    /// (or only a ghost of the first predicted isotopoe).
    /// </summary>
    Boolean OverlayIsotopePredictions
    {
        get;
        // When false, only a ghost of the first predicted isotope is drawn.
        set;
    }

    /// <summary>
    /// Show full MS spectrum of the MS/MS spectrum for the compound.
    /// </summary>
    Boolean ShowFullMSMSSpectrum
    {
        get;
        set;
    }

    /// <summary>
    /// Show MS/MS peak result table.
    /// </summary>
    Boolean ShowMSMSPeakTable
    {
        get;
        set;
    }
    /// <summary>
    /// Preset a simple but useful selection.
    /// </summary>
    void PresetSimpleSelections();

    /// <summary>
    /// Preset a standard (more advanced but useful) selection.
    /// </summary>
    void PresetStandardSelections();

    /// <summary>
    /// Activate all parameters to get a detailed report.
    /// </summary>
    void PresetDetailedSelections();

    /// <summary>
    /// Definition of a deep clone for IParameter objects.
    /// </summary>
    new
        IPSetCompoundReportSettings Clone();

    /// <summary>
    /// Value-based compare (XMLDocument based).
    /// </summary>
    Boolean Equals(IPSetCompoundReportSettings other);
  }
}
