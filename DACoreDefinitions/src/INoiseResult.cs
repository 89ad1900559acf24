using System;
using System.Xml;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for a signal to noise ratio result.
  /// </summary>
  /// <remarks>This information has been traditionally reported in reports.</remarks>
  /// 
  public interface INoiseResult: ICloneable, IResult
  {

    /// <summary>
    /// Get or set the NoiseType.
    /// </summary>
    NoiseType NoiseType
    {
        get;
        // Together with NoiseMultiplier and NoiseRegions, this describes how NoiseValue was
        // obtained.
        set;
    }

    /// <summary>
    /// Get or set the NoiseMultiplier.
    /// </summary>
    Double NoiseMultiplier
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the signal type to indicate that number represents S/N or Noise.
    /// </summary>
    ResultAttribute SignalType
    {
        get;
        // Tells whether the number is a signal-to-noise ratio or a noise value.
        set;
    }

    /// <summary>
    /// Get or set the zeroed Regions.
    /// </summary>
    RangeCollection NoiseRegions
    {
        get;
        // The ranges used for the noise calculation.
        set;
    }

    /// <summary>
    /// Get or set the NoiseValue.
    /// </summary>
    Double NoiseValue
    {
        get;
        // The result value. Its meaning follows SignalType.
        set;
    }

    /// <summary>
    /// Clone one Noise result.
    /// </summary>
    new
    INoiseResult Clone();

    /// <summary>
    /// Write the data as xml.
    /// </summary>
    /// <param name="writer"></param>
    void WriteXML(XmlWriter writer);

  }

 }
