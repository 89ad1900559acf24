/*
 * Declares the handler signature for events that carry ProgressEventArgs.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);
  }
