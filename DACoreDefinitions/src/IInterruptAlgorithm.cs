#region Using directives


#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for signaling cancel of an executing algorithm.
  /// </summary>
  public interface IInterruptAlgorithm
  {
    /// <summary>
    /// Get or set the cancel indicator.
    /// </summary>
    CancelIndicator CancelIndicator
    {
        get;
        // Settable, so a caller can hand in the indicator it will later use to request
        // cancellation.
        set;
    }

       /// <summary>
       /// Progress is reported through this event while the algorithm runs.
       /// </summary>
       event 
       ProgressEventHandler ProgressEvent;
  }
}
