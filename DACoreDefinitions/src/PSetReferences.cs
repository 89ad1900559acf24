namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  /// <summary>
  /// Holds the current and the original parameter set.
  /// </summary>
  public struct PSetReferences
    {
    /// <summary>
    /// The parameter set as currently edited.
    /// </summary>
    public IParameterSet CurrentPSet;
    /// <summary>
    /// The parameter set as it was before editing, kept so changes can be compared or reverted.
    /// </summary>
    public IParameterSet OriginalPSet;
    }
  }
