using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Processing state of a batch, stored with the batch.
  /// </summary>
  public enum BatchState
  {
    ResultsNotProcessed,
    ActiveAnalysis,
    DataAnalyzed
  }

  /// <summary>
  /// How far a method is defined. Each "Defined" value includes its "Complete" bits (and
  /// CompoundsDefined the CompoundsHaveISTD bit), which are cleared for every row that lacks
  /// values.
  /// </summary>
  [Flags]
  public enum MethodState
  {
    None = 0,
    CompoundsComplete = 0x02,
    CompoundsHaveISTD = 0x04,
    CompoundsDefined = 0x01 | CompoundsComplete | CompoundsHaveISTD,
    QualifiersComplete = 0x10,
    QualifiersDefined = 0x08 | QualifiersComplete,
    CalibrationComplete = 0x40,
    CalibrationDefined = 0x20 | CalibrationComplete
  }
}
