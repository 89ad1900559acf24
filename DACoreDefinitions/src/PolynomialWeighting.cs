using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  /// <summary>
  /// Specifies the type of weighting to be applied during polynomial curve fitting.
  /// </summary>
  public enum PolynomialWeighting
    {
    /// <summary>
    /// All points count equally in the fit.
    /// </summary>
    NoWeighting,
    Mass,
    /// <summary>
    /// Weights of the form 1/x and 1/x squared give more influence to small masses or times.
    /// </summary>
    InverseMass,
    InverseMassSquared,
    Time,
    InverseTime,
    InverseTimeSquared
    }
  }
