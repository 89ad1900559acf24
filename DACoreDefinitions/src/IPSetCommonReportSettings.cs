#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for general report settings (set of parameters).
  /// </summary>
  public interface IPSetCommonReportSettings : IParameterSet
  {
    /// <summary>
    /// Get or set the orientation.
    /// </summary>
    ReportOrientationType Orientation
    {
        get;
        // The page orientation for reports.
        set;
    }

    /// <summary>
    /// Get or set the chromatogram peak limit flag.
    /// </summary>
    Boolean LimitChromPeaks
    {
        get;
        // When false, MaxChromPeaks is not meant to limit the number of peaks.
        set;
    }

    /// <summary>
    /// Get or set the maximum chromatogram peaks to be reported.
    /// </summary>
    Int64 MaxChromPeaks
    {
        get;
        // Applies only when LimitChromPeaks is true.
        set;
    }

    /// <summary>
    /// Get or set the spectrum peak limit flag.
    /// </summary>
    Boolean LimitSpectrumPeaks
    {
        get;
        // When false, MaxSpectrumPeaks is not meant to limit the number of peaks.
        set;
    }

    /// <summary>
    /// Get or set the maximum spectrum peaks to be reported.
    /// </summary>
    Int64 MaxSpectrumPeaks
    {
        get;
        // Applies only when LimitSpectrumPeaks is true.
        set;
    }

    /// <summary>
    /// Get or set the flag to hide empty columns.
    /// </summary>
    Boolean HideEmptyColumns
    {
        get;
        // Hides empty columns.
        set;
    }

    /// <summary>
    /// Get or set flag for reporting sample information and comments.
    /// </summary>
    Boolean ShowSampleInformation
    {
        get;
        // Shows sample information and comments.
        set;
    }
    /// <summary>
    /// Get or set whether to use the chromatogram plot limits.
    /// </summary>
    Boolean UseUserChromPlotLimits
    {
        get;
        // Each Use...PlotLimits flag enables the matching ...PlotLimits range below.
        set;
    }

    /// <summary>
    /// Get or set whether to use the chromatogram plot limits.
    /// </summary>
    Boolean UseCpdChromPlotLimits
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set whether to use the mass spetrum plot limits.
    /// </summary>
    Boolean UseMsSpectrumPlotLimits
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set whether to use the mass/mass spetrum plot limits.
    /// </summary>
    Boolean UseMsMsSpectrumPlotLimits
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set whether to use the Deconvoluted spetrum plot limits.
    /// </summary>
    Boolean UseDeconvolutedSpectrumPlotLimits
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set whether to use the UV spetrum plot limits.
    /// </summary>
    Boolean UseUvSpectrumPlotLimits
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the chromatogam plot limits.
    /// </summary>
    IRange UserChromPlotLimits
    {
        get;
        // Applies only when UseUserChromPlotLimits is true.
        set;
    }

    /// <summary>
    /// Get or set the chromatogam plot limits.
    /// </summary>
    IRange CpdChromPlotLimits
    {
        get;
        // Applies only when UseCpdChromPlotLimits is true.
        set;
    }

    /// <summary>
    /// Get or set the mass spectrum plot limits.
    /// </summary>
    IRange MsSpectrumPlotLimits
    {
        get;
        // Applies only when UseMsSpectrumPlotLimits is true.
        set;
    }

    /// <summary>
    /// Get or set the mass/mass spectrum plot limits.
    /// </summary>
    IRange MsMsSpectrumPlotLimits
    {
        get;
        // Applies only when UseMsMsSpectrumPlotLimits is true.
        set;
    }

    /// <summary>
    /// Get or set the Deconvoluted spectrum plot limits.
    /// </summary>
    IRange DeconvolutedSpectrumPlotLimits
    {
        get;
        // Applies only when UseDeconvolutedSpectrumPlotLimits is true.
        set;
    }

    /// <summary>
    /// Get or set the UV spectrum plot limits.
    /// </summary>
    IRange UvSpectrumPlotLimits
    {
        get;
        // Applies only when UseUvSpectrumPlotLimits is true.
        set;
    }

    /// <summary>
    /// Definition of a deep clone for IParameter objects.
    /// </summary>
    new
        IPSetCommonReportSettings Clone();

    /// <summary>
    /// Value-based compare (XMLDocument based).
    /// </summary>
    Boolean Equals(IPSetCommonReportSettings other);
   }
 }
