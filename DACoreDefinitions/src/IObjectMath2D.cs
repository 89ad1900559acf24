#region Usings

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for mathematical functions on <c>IFXData</c> objects.
  /// </summary>
  [CLSCompliant(false)]
  public interface IObjectMath2D
  {
    /// <summary>
    /// Return a new <c>IFXData</c> object being the sum of two other <c>IFXData</c> objects.
    /// </summary>
    IFXData Add(IFXData operand1, IFXData operand2);
    /// <summary>
    /// Return a new <c>IFXData</c> object being the difference of two other <c>IFXData</c> objects.
    /// </summary>
    IFXData Subtract(IFXData operand1, IFXData operand2);

    /// <summary>
    /// Return a new <c>IFXData</c> object being the difference of two other <c>IFXData</c> objects.
    /// </summary>
    /// <remarks>As an option negative y-values can be suppressed by setting the y-value to 0.</remarks>
    IFXData Subtract(IFXData operand1, IFXData operand2, bool supressNegativeY);

    /// <summary>
    /// Return a new <c>IFXData</c> object being the average of any number of parameters.
    /// </summary>
    IFXData Average(params IFXData[] operand1);

    /// <summary>
    /// Add a scalar to an existing <c>IFXData</c> object.
    /// </summary>
    void Add(ref IFXData operand1, float scalar);

    /// <summary>
    /// Subtract a scalar from an existing <c>IFXData</c> object.
    /// </summary>
    void Subtract(ref IFXData operand1, float scalar);

    /// <summary>
    /// Subtract a scalar from an existing <c>IFXData</c> object.
    /// </summary>
    /// <remarks>As an option negative y-values can be suppressed by setting the y-value to 0.</remarks>
    void Subtract(ref IFXData operand1, float scalar, bool suppressNegativeY);

    /// <summary>
    /// Multiply an existing <c>IFXData</c> object by a scalar.
    /// </summary>
    void Multiply(ref IFXData operand1, float scalar);
        
    /// <summary>
    /// Divide an existing <c>IFXData</c> object by a scalar.
    /// </summary>
    void Divide(ref IFXData operand1, float scalar);

    /// <summary>
    /// Remove data outside the specified range from an existing <c>IFXData</c> object.
    /// </summary>
    void Trim(ref IFXData operand1, double xmin, double xmax);

    /// <summary>
    /// Remove y-values below the specified threshold.
    /// </summary>
    void Threshold(ref IFXData operand1, float threshold);

    /// <summary>
    /// Smooth function has to be IPSetSmoothOne available (Smooth with external parameter set).
    /// </summary>
    [CLSCompliant(false)]
    void Smooth(IFXData operand1, IPSetSmoothing parameters);

    /// <summary>
    /// Add first and/or last point at beginning and/or end to <c>IFXData</c> object.
    /// </summary>
    [CLSCompliant(false)]
    void AddBoundingPoints(IFXData dataObject);

    /// <summary>
    /// Noise calculation.
    /// </summary>
    void Noise(IFXData operand, RangeCollection noiseRanges, NoiseType typeOfNoise, Double noiseMultiplier);
  }
}
