#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface to provide details about how a mass spectrum was acquired.
  /// </summary>
  public interface IMassSpecDescription : ISpecDescription
  {
    /// <summary>
    /// Access the mass spectrum details.
    /// </summary>
    IMSDetails MSDetails
    {
        get;
        // The same IMSDetails type that chromatogram descriptions use.
        set;
    }

    /// <summary>
    /// Spectrum description.
    /// </summary>
    ICoreList<Int32> ScanIDs
    {
        get;
        // The scans the spectrum was built from.
        set;
    }
  }
}
