#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Extend the interface <c>IMsPeak</c> for ICP peak with additional attributes.
  /// </summary>
  public interface IIcpMsPeak : IMsPeak, ICloneable
  {
    /// <summary>
    /// Get or set the rejection flag.
    /// </summary>
    Boolean RejectionFlag
    {
        get;
        // A flag only. Setting it does not remove the peak from any list.
        set;
    }


    /// <summary>
    /// Get or set the Accumulation time
    /// </summary>
    Double AccumulationTime
    {
        get;
        // Stored per peak, so peaks in one list can carry different accumulation times.
        set;
    }

    /// <summary>
    /// Get or set the Ion Detector Mode
    /// </summary>
    IonDetectorMode IonDetectorMode
    {
        get;
        // Stored per peak, matching IIcpFxStore, which reports the detector mode per point.
        set;
    }

  }
}
