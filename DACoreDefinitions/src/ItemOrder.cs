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
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        FirstDependsOnSecond = 3,
    };
  }
