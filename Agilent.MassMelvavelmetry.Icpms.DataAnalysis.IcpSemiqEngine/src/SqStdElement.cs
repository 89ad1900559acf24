using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// This struct indicates semi-quantitative information.
  /// </summary>
  public struct SqStdElement
  {
    /// <summary>
    /// value of Atomic Number of the element
    /// </summary>
    public int atomicNumber;
    /// <summary>
    /// value of concentration of the element
    /// </summary>
    public double conc;
    /// <summary>
    /// a string of unit of concentration
    /// </summary>
    public string unit;
    /// <summary>
    /// the ratio of differences about utility with different units of an element
    /// </summary>
    public double concMultiplier;
    /// <summary>
    /// value of semi-quantitative factor for an element in a former standard sample
    /// </summary>
    public double originalFactor;
    /// <summary>
    /// value of semi-quantitative factor for an element in a latest standard sample
    /// </summary>
    public double newFactor;
    /// <summary>
    /// = newFactor / originalFactor
    /// </summary>
    public double ratio;
  };
}
