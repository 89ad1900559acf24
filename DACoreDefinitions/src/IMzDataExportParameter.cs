#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for mz data export parameter.
  /// </summary>
  /// <remarks>This interface is based on  ICloneable. It allows to create a deep copy
  /// of this object via the method Clone(). This is a 'stand alone' interface,
  /// as we have to assume that other parameters of this namespace could be
  /// used in our parameter there (which means that it is not of all 
  /// parameters and parameter groups available).
  /// </remarks>
  #region Code

  public interface IMzDataExportParameter : ICloneable
  {
    /// <summary>
    /// Get or set the MzDataExport parameter set.
    /// </summary>
    #region API

    IPSetMzDataExportOptions MzDataExportOptions
    {
        // Holds the export options set. The other members hold the filter and assignment sets used
        // for the export.
        get;
        set;
    }

    /// <summary>
    /// The peak filters for MS spectra, kept separate from the MS/MS filters.
    /// </summary>
    IPSetPeakFilter MsPeakFilters
    {
        get;
        set;
    }

    /// <summary>
    /// The peak filters for MS/MS spectra.
    /// </summary>
    IPSetPeakFilter MsMsPeakFilters
    {
        get;
        set;
    }

    /// <summary>
    /// The charge state assignment settings for MS spectra.
    /// </summary>
    IPSetChargeStateAssignment MsChargeStateParameters
    {
        get;
        set;
    }

    /// <summary>
    /// The charge state assignment settings for MS/MS spectra.
    /// </summary>
    IPSetChargeStateAssignment MsMsChargeStateParameters
    {
        get;
        set;
    }

    /// <summary>
    /// The TOF peak finder settings used during export.
    /// </summary>
    IPSetTofPeakFinder TofPeakFindParameters
    {
        get;
        set;
    }

    /// <summary>
    /// When true, a default name is used instead of FileName.
    /// </summary>
    Boolean UseDefaultFileName
    {
        get;
        set;
    }

    /// <summary>
    /// The output file name, used when UseDefaultFileName is false.
    /// </summary>
    String FileName
    {
        get;
        set;
    }   

    #endregion API

    /// <summary>
    /// Create a deep copy of this IMzDataExportParameter.
    /// </summary>
    IMzDataExportParameter Clone();

    /// <summary>
    /// Value-based object comparison via implemented interface (IMzDataExportParameter).
    /// </summary>
    Boolean Equals(IMzDataExportParameter other);
  }

  #endregion Code
}
