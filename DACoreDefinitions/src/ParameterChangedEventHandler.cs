/*
 * Declares the handler signature for events that carry ParameterChangedEventArgs.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  public delegate void ParameterChangedEventHandler(object sender, ParameterChangedEventArgs args);
  }
