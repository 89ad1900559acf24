#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Extend the interface <c>IChromPeak</c> for msChromPeak with additional attributes.
  /// </summary>
  public interface IMsChromPeak : IChromPeak, ICloneable
  {
    /// <summary>
    /// Get or set the Accumulation time
    /// </summary>
    Double AccumulationTime
    {
        get;
        // Stored per peak, so chromatogram peaks may differ in accumulation time.
        set;
    }
  }
}
