using System.Resources;
using System.Xml.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  /// <summary>
  /// Specifies what scaling should be applied to a plot's axes
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
  public enum PlotAutoscaleMode
    {
    /// <summary>
    /// Rescales only the X axis.
    /// </summary>
    [DisplayTextResourceAttribute("PlotAutoscaleMode_X")]
    X,
    [DisplayTextResourceAttribute("PlotAutoscaleMode_Y")]
    Y,
    /// <summary>
    /// Rescales both axes.
    /// </summary>
    [DisplayTextResourceAttribute("PlotAutoscaleMode_XY")]
    XY
    }
  }
