#region Using

using System;
using System.Data;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface to store the optional 'actuals' (additional information per chromatogram scan).
  /// </summary>
  /// <remarks>Use this interface for the description of a <c>MSChromatogram</c> 
  /// and for the 'actuals' in a <c>MassSpectrum</c>.</remarks>
  ///
  public interface IMSActualsInfo: ICloneable
  {
    /// <summary>
    /// Get or set the title.
    /// </summary>
    String Title
    {
        get;
        // Used for both chromatogram descriptions and spectrum actuals.
        set;
    }

    /// <summary>
    /// Get or set the AcquisitionTime.
    /// </summary>
    Double AcquisitionTime
    {
        get;
        // A single time value per info object.
        set;
    }

    /// <summary>
    /// Get or set the data unit.
    /// </summary>
    DataUnit DataUnit
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the data value type.
    /// </summary>
    DataValueType DataValueType
    {
        get;
        // Pairs with DataUnit to describe what the values in MSActuals are.
        set;
    }

    /// <summary>
    /// Get or set the precision type (number of digit specified e.g. by rounding and truncation).
    /// </summary>
    DisplayPrecisionType PrecisionType
    {
        get;
        // Decides how PrecisionDigits is applied, for example by rounding or by truncation.
        set;
    }

    /// <summary>
    /// Get or set the precision digits.
    /// </summary>
    Int64 PrecisionDigits
    {
        get;
        // A digit count stored as Int64, although the values are small counts.
        set;
    }

    /// <summary>
    /// Get or set the Scan Statistics.
    /// </summary>
    DataSet MSActuals
    {
        get;
        // Holds per-scan actuals as a DataSet. Clone is expected to copy it with the rest.
        set;
    }

    /// <summary>
    /// Clone one AcquisitionTime/Title/MSActuals info.
    /// </summary>
    new
    IMSActualsInfo Clone();
  }
}
