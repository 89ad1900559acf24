#region Using directives


#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Extend the interface <c>IMSChromatogram</c> for an ICP-MS chromatogram
  /// with the element it belongs to.
  /// </summary>
  public interface IIcpMsChromatogram : IMSChromatogram
  {
    /// <summary>
    /// get the element
    /// </summary>
    string Element
    {
      // Read-only. It names the element this ICP-MS chromatogram belongs to.
      get;
    }
  }
}
