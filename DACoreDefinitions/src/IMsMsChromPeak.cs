#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Extend the interface <c>IChromPeak</c> for msChromPeak with additional attributes.
  /// </summary>
  public interface IMsMsChromPeak : IChromPeak, ICloneable
  {
    /// <summary>
    /// Get or set the Accumulation time
    /// </summary>
    Double AccumulationTime
    {
        get;
        // Stored per peak, as in IMsChromPeak.
        set;
    }

    /// <summary>
    /// Get or set Start Base Position 1.
    /// </summary>
    Double Base1Start
    {
        get;
        // Four base positions, two starts and two ends, describe the baseline. Keep each start
        // paired with its end.
        set;
    }

    /// <summary>
    /// Get or set Start Base Position 2.
    /// </summary>
    Double Base2Start
    {
        get;
        set;
    }

   /// <summary>
    /// Get or set End Base Position 1.
    /// </summary>
    Double Base1End
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set End Base Position 2.
    /// </summary>
    Double Base2End
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set Maximum merge height.
    /// </summary>
    Double MaxMergeHeight
    {
        get;
        // Applies to merged peaks, together with MergedPeakCount.
        set;
    }

    /// <summary>
    /// Get or set Merged Peak Count.
    /// </summary>
    Int32 MergedPeakCount
    {
        get;
        // The number of peaks merged into this one.
        set;
    }

    /// <summary>
    /// Get or set the MF Apex Index.
    /// </summary>
    Int32 MfApexIndex
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the Peak Error flag.
    /// </summary>
    PeakErrorFlags PeakError
    {
        get;
        // A flags value, so several errors can be set at once.
        set;
    }

    /// <summary>
    /// Get or set the Peak status.
    /// </summary>
    PeakStatus PeakStatus
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the Symmetry.
    /// </summary>
    Double Symmetry
    {
        get;
        set;
    }
  }
}
