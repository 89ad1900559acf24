using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  /// <summary>
  /// Relative position of one item compared with another.
  /// </summary>
  public enum ItemOrder
    {
    /// <summary>
    /// The item comes before the one it is compared with.
    /// </summary>
    Before,
    After,
    /// <summary>
    /// Both items share the same position.
    /// </summary>
    Same,
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        Precedes = Before,
        Succeeds = After,
        FirstDependsOnSecond = 3,
    };
  }
